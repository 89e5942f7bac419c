/*
 * Drives a ranged weapon. Start, the staggered search, the leash and the facing logic follow the
 * melee weapon. 伤害 differs: instead of hitting directly, it spawns a bullet aimed at the target.
 * Only the turtle's cooldown change applies here. FixedUpdate runs 攻击 while the owning unit is
 * alive and otherwise plays the stand animation. This class never calls 伤害; 攻击 only sets the
 * "attack" trigger.
 */
using UnityEngine;
 
public class AI_武器_投射物 : AI_武器
{
    private protected Animator Data_Ani;
    private protected AudioSource Data_Audio;
    private protected AI_单位 Data;

    public float 攻击力;
    public float 攻击范围;
    public float 攻击间隔_上限;
    public float 攻击间隔;
    public float 击退;
    public AI_单位 目标 = null;

    public GameObject 投射物;

    public AudioClip[] 音效_攻击;

    public void Start()
    {
        Mannger_游戏管理器 游戏管理器 = Mannger_游戏管理器.GetMannger;
        // Repeated searches start at the manager's rotating offset, which advances per weapon and
        // wraps at 检测_时间上限.
        InvokeRepeating("获取敌人", 游戏管理器.检测_时间点, 游戏管理器.检测_时间间隔);
        游戏管理器.检测_时间点 += Time.deltaTime;
        if (游戏管理器.检测_时间点 > 游戏管理器.检测_时间上限)
        {
            游戏管理器.检测_时间点 = 0;
        }
        武器节点 = transform.parent;
        Data_Ani = GetComponent<Animator>();
        Data_Audio = GetComponent<AudioSource>();
        // The owning AI_单位 must be three parents above the weapon.
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();

        if (Data.属性_动物类型 == 类型_动物.乌龟)
        {
            攻击间隔_上限 += 0.25f;
        }
    }

    public void Update()
    {
        Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度;
    }

    void FixedUpdate()
    {
        if (Data.生命值 > 0)
        {
            if (Data != null)
            {
                攻击();
            }
        }
        else
        {
            Data_Ani.Play("武器_" + Data.属性_武器类型 + "_stand");
        }
    }

    public virtual void 伤害()
    {
        // Unlike the melee version, the target's distance is not rechecked before firing.
        if (目标 != null)
        { 
            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
            // The bullet starts at the unit's position rather than the weapon's. Its 目标 is set to
            // the target's GameObject.
            AI_子弹 脚本 = Instantiate(投射物, Data.transform.position, Quaternion.identity).GetComponent<AI_子弹>();
            脚本.攻击力 = 攻击力;
            脚本.方向 = (目标.transform.position - Data.transform.position).normalized;
            脚本.高度 = 0.25f;
            // The launch height speed is distance ÷ 速度 × (重力速度 ÷ 2) − 高度, using the bullet's own
            // 速度 and 重力速度. Example: distance 4, 速度 8 and 重力速度 10 give 4/8 × 5 − 0.25 = 2.25.
            脚本.高度速度 = Vector2.Distance(目标.transform.position, Data.transform.position) / 脚本.速度 * (脚本.重力速度 / 2) - 脚本.高度;
            脚本.目标 = 目标.gameObject;
        }
    }

    public void 攻击()
    {
        if (攻击间隔 < 攻击间隔_上限)
        {
            // The cooldown grows with game speed and attack speed; an attack resets it to 0.
            攻击间隔 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_攻击速度;
        }

        if (目标 != null)
        {
            // A target beyond 1.5× range is released, so the next search can pick a new one.
            if (Vector2.Distance(Data.transform.position, 目标.transform.position) > 攻击范围 * 1.5f)
            {
                Data.目标 = null;
                目标 = null;
                return;
            }

            if (目标.生命值 > 0)
            {
                Data.目标 = 目标;
                if ((目标.transform.position - Data.transform.position).normalized.x > 0)
                {
                    Data.transform.localScale = new Vector3(1,1,1);
                }
                else
                {
                    Data.transform.localScale = new Vector3(-1, 1, 1);
                }

                // An attack starts only within the plain 攻击范围, which is tighter than the 1.5×
                // leash.
                if (Vector2.Distance(Data.transform.position, 目标.transform.position) <= 攻击范围)
                {
                    if (攻击间隔 >= 攻击间隔_上限)
                    {
                        攻击间隔 = 0;
                        Data_Ani.SetTrigger("attack");
                    }
                }

            }
            else
            {
                Data.目标 = null;
                目标 = null;
            }

            if (武器旋转 && 目标 != null)
            {
                Vector2 方向 = (目标.transform.position - Data.transform.position).normalized;
                // With the unit mirrored by localScale.x = −1, adding ±90 cancels the side, so a
                // target level with the unit gives 0 degrees.
                float 角度 = Vector2.SignedAngle(Vector2.up, 方向) + Data.transform.localScale.x * 90;
                武器节点.rotation = Quaternion.Euler(0, 0, 角度);
            }


        }
        else
        {
            武器节点.rotation = Quaternion.identity;
        }
    }

    void 获取敌人()
    {

        // The nearest living enemy within 攻击范围 of the unit wins. Distances between candidates are
        // compared from the weapon's own position.
        if (Data.生命值 > 0)
        {
            GameObject[] AllObjects = GameObject.FindGameObjectsWithTag("敌人");

            if (AllObjects.Length > 0)
            {
                for (int i = 0; i < AllObjects.Length; i++)
                {
                    if (Vector2.Distance(Data.transform.position, AllObjects[i].transform.position) < 攻击范围)
                    {
                        AI_单位 脚本 = AllObjects[i].GetComponent<AI_单位>();

                        if (脚本 != null && 脚本.生命值 > 0)
                        {
                            if (目标 == null)
                            {
                                目标 = 脚本;
                            }
                            else
                            {
                                if (Vector2.Distance(transform.position, AllObjects[i].transform.position) < Vector2.Distance(transform.position, 目标.transform.position))
                                {
                                    目标 = 脚本;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
