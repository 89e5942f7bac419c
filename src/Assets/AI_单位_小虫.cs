/*
 * Drives a melee enemy on top of the AI_单位 on the same object. Target search runs on a repeating
 * timer rather than every physics step. Start schedules 获取敌人 at the manager's 检测_时间点 offset and
 * 检测_时间间隔 period, then advances that shared offset so later units scan at different moments. While
 * the unit lives, FixedUpdate only moves and triggers the attack animation. 伤害 applies the hit and
 * plays a sound, and is not called within this class.
 */
using UnityEngine;

public class AI_单位_小虫 : MonoBehaviour
{
    AI_单位 Data;
    AudioSource Data_Audio;

    public float 攻击力;
    public float 攻击范围;
    public float 攻击间隔_上限;
    public float 攻击间隔;
    public float 视野;
    public float 击退;

    public AI_单位 目标;

    public AudioClip[] 音效_攻击;

    // Start is called before the first frame update
    void Start()
    {
        Mannger_游戏管理器 a = Mannger_游戏管理器.GetMannger;
        // The first scan waits 检测_时间点 seconds; each Start then bumps the shared offset by this
        // frame's deltaTime and resets it to 0 once it passes 检测_时间上限. With offset 0.29, a 0.02
        // frame and a limit of 0.3, the next unit's offset becomes 0.31, which wraps to 0.
        InvokeRepeating("获取敌人", a.检测_时间点, a.检测_时间间隔);
        a.检测_时间点 += Time.deltaTime;
        if (a.检测_时间点 > a.检测_时间上限)
        {
            a.检测_时间点 = 0;
        }

        Data = transform.GetComponent<AI_单位>();
        Data_Audio = transform.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        // Only movement and attack run per step; 目标 comes from the scheduled scan.
        if (Data.生命值 > 0)
        {
            if (Data != null)
            {
                攻击();
            }
        }
    }

    public void 伤害()
    {
        if (目标 != null)
        {
            // The hit lands only if the target is still within 1.25× attack range when 伤害 runs, so
            // with range 1 anything up to 1.25 away is still struck.
            if (Vector3.Distance(transform.position, 目标.transform.position) < 攻击范围 * 1.25f)
            {
                // The target's 受伤 applies armor, the dodge roll and clamped knockback away from
                // this transform.
                目标.受伤(攻击力, 击退, transform);
                if (音效_攻击.Length != 0)
                {
                    // Integer Random.Range excludes the upper bound, so any clip can be chosen; an
                    // empty array skips the sound.
                    Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                    Data_Audio.Play();
                }
            }
        }
    }

    private void 攻击()
    {
        if (攻击间隔 < 攻击间隔_上限)
        {
            // The cooldown fills with game-scaled time times the attack multiplier, so stun halts
            // it.
            攻击间隔 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_攻击速度;
        }

        if (目标 != null)
        {
            if (目标.生命值 > 0)
            {
                Data.目标 = 目标;

                Vector2 方向 = (目标.transform.position - transform.position).normalized;

                if (方向.x > 0)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(-1, 1, 1);
                }

                // Outside 攻击范围 the unit walks toward the target; inside, it stops and fires the
                // trigger once the cooldown is full.
                if (Vector2.Distance(transform.position, 目标.transform.position) > 攻击范围)
                {
                    Data.Data_Rig.AddForce(方向 * Data.速度 * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_移动速度);
                    Data.Data_Ani.SetBool("walk", true);
                }
                else
                {
                    if (攻击间隔 >= 攻击间隔_上限)
                    {
                        攻击间隔 = 0;
                        Data.Data_Ani.SetTrigger("attack");
                    }
                    Data.Data_Ani.SetBool("walk", false);
                }
            }
            else
            {
                // A dead target is dropped from both fields until the next scheduled scan finds
                // another.
                Data.目标 = null;
                目标 = null;
            }
        }
        else
        {
            // With no target the unit advances toward negative x, facing left.
            Vector2 方向 = new Vector2(-1, 0);

            if (方向.x > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

            Data.Data_Rig.AddForce(方向 * Data.速度 * Mannger_游戏管理器.GetMannger.游戏速度 * Data.状态_移动速度);
            Data.Data_Ani.SetBool("walk", true);
        }
    }

    private void 获取敌人()
    {
        // Keeps the current target unless a living unit within 视野 is nearer; it never clears the
        // target.
        GameObject[] baseEnemy = GameObject.FindGameObjectsWithTag("玩家单位");
        if (baseEnemy.Length != 0)
        {
            for (int i = 0; i < baseEnemy.Length; i++)
            {
                if (Vector2.Distance(transform.position, baseEnemy[i].transform.position) < 视野)
                {
                    AI_单位 d = baseEnemy[i].GetComponent<AI_单位>();
                    if (d != null)
                    {
                        if (d.生命值 > 0)
                        {
                            if (目标 == null)
                            {
                                目标 = d;
                            }
                            else
                            {
                                if (Vector2.Distance(transform.position, baseEnemy[i].transform.position) < Vector2.Distance(transform.position, 目标.transform.position))
                                {
                                    目标 = d;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
