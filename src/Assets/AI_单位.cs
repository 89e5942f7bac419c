/*
 * Holds the shared state of one battle unit (health, armor, knockback resistance, team, status
 * timers and speed multipliers) and presents it each frame. Update recomputes the multipliers
 * through 状态, then drives animator speed, the death flag, both health-bar scales and the sprite
 * sort order. FixedUpdate flips the health bar with the unit and, for units flagged 小动物, steers
 * toward a point offset from a flag. Other components call 受伤 to deal damage and knockback, and
 * read 状态_移动速度 and 状态_攻击速度 to scale their own movement and cooldowns.
 */
using UnityEngine;
using UnityEngine.UI;

public class AI_单位 : MonoBehaviour
{
    public Rigidbody2D Data_Rig;
    public Animator Data_Ani;
    public Transform Data_武器节点;
    public Transform Data_防具节点;

    public Transform 旗帜;
    /// <summary>
    /// Offset added to the flag position to form the patrol target in 巡逻.
    /// </summary>
    public Vector2 旗帜点;
    public int 队伍;
    public Text 队伍文本;

    public SpriteRenderer 图像;
    public SpriteRenderer 武器;
    public SpriteRenderer 防具;

    public 类型_动物 属性_动物类型;
    public 类型_武器 属性_武器类型;
    public 类型_防具 属性_防具类型;

    public float 击退抗性;
    public float 护甲;

    public bool 小动物;

    public string 标签;

    public float 生命值上限;
    /// <summary>
    /// Trailing health value that Update eases toward 生命值 and draws as the transition bar.
    /// </summary>
    public float 生命值显示;
    public float 生命值;
    public float 速度;

    public bool 大型单位;

    private float 巡逻时间;
    /// <summary>
    /// Game-scaled seconds between re-reading the flag position in 巡逻.
    /// </summary>
    private float 巡逻时间间隔 = .1f;

    public AI_单位 目标;
    public Vector2 巡逻点;

    public Transform 生命值条;
    public Image 生命值条_生命值;
    public Image 生命值条_过渡值;

    public bool 可装备大型武器;
    public float 属性加成_手枪攻击间隔;
    public float 属性加成_手枪攻击间隔乘数 = 1;

    public float 属性加成_近战攻击间隔;

    public bool 状态_静止;

    /// <summary>
    /// Reset to 1 by 状态 every frame and then reduced by active effects; both are 0 while stunned.
    /// </summary>
    public float 状态_移动速度 = 1;
    public float 状态_攻击速度 = 1;

    public bool 状态_步枪开火减速;

    /// <summary>
    /// 受伤 sets this to 0.25 and 状态 counts it down by game-scaled time, tinting the sprites red
    /// meanwhile.
    /// </summary>
    public float 状态_受伤;
    public float 状态_眩晕;

    public void 受伤(float 伤害, float 击退, Transform 攻击者)
    {
        // Random.Range(0, 5) returns one of 0–4, so a cat ignores about one hit in five entirely:
        // no tint, damage or knockback.
        if (属性_动物类型 == 类型_动物.猫咪 && Random.Range(0, 5) == 1)
        {
            return;
        }
        状态_受伤 = .25f;

        // Armor reduces damage, but a landed hit always costs at least 1: damage 5 against armor 2
        // costs 3, and damage 2 against armor 2 costs 1.
        if (伤害 - 护甲 > 1)
        {
            生命值 -= 伤害 - 护甲;
        }
        else
        {
            生命值 -= 1;
        }

        if (生命值 < 0)
        {
            生命值 = 0;
        }

        // Pushes away from the attacker; if both positions coincide the normalized vector is zero
        // and no force results.
        Vector2 方向 = (transform.position - 攻击者.position).normalized;
        // Resistance is subtracted first, then the result is clamped to 0–10: knockback 14 with
        // resistance 2 gives 10, and 1 with resistance 3 gives 0.
        击退 -= 击退抗性;
        if (击退 < 0)
        {
            击退 = 0;
        }
        if (击退 > 10)
        {
            击退 = 10;
        }
        Data_Rig.AddForce(方向 * 击退, ForceMode2D.Impulse);


    }
    public void 死亡()
    {
        Destroy(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Starting the patrol point at the spawn position keeps a patrolling unit in place until
        // the first interval in 巡逻 elapses.
        巡逻点 = transform.position;
        // Syncing here keeps the transition bar from sliding in from zero.
        生命值显示 = 生命值;

        if (队伍文本 != null)
        {
            队伍文本.text = 队伍.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Multipliers must be fresh before the animator speed below uses them.
        状态();

        if (生命值 > 0)
        {
            Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度;
        }
        else
        {
            // At zero health the collider is turned off, and the animator runs at plain game speed
            // so a stun multiplier of 0 cannot freeze the death animation.
            Collider2D col = transform.GetComponent<Collider2D>();
            if (col != null)
            {
                col.enabled = false;
            }
            Data_Ani.speed = Mannger_游戏管理器.GetMannger.游戏速度;
        }


        if (生命值 <= 0)
        {
            Data_Ani.SetBool("death", true);
        }

        // Bars scale by health fraction, so 30 of 120 gives 0.25; 生命值上限 must be nonzero.
        生命值条_生命值.transform.localScale = new Vector3(生命值 / 生命值上限, 1, 1);
        生命值条_过渡值.transform.localScale = new Vector3(生命值显示 / 生命值上限, 1, 1);
        // Not scaled by game speed: each frame closes about 2·deltaTime of the remaining gap, so
        // the transition bar lags behind and then catches up.
        生命值显示 = Mathf.Lerp(生命值显示, 生命值, Time.deltaTime * 2);

        if (图像 != null)
        {
            // Lower units draw in front; y dominates (×100) and x breaks ties (×10). At (1.5, −2)
            // the body gets 200 + 15 = 215, the armor 216 and the weapon 217.
            图像.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10);
        }
        if (武器 != null)
        {
            武器.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10) + 2;
        }
        if (防具 != null)
        {
            防具.sortingOrder = (int)(-transform.position.y * 100) + (int)(transform.position.x * 10) + 1;
        }
    }

    /// <summary>
    /// Because both multipliers start from 1 each call, an effect only lasts while its condition
    /// holds. Stun assigns 0, so a later halving still leaves 0. A pig holding a large weapon that
    /// is also slowed by rifle fire moves at 0.5 × 0.5 = 0.25.
    /// </summary>
    public void 状态()
    {
        //状态更新
        状态_攻击速度 = 1;
        状态_移动速度 = 1;

        // For a pig with a weapon sprite, that sprite's object must carry an AI_武器.
        if (属性_动物类型 == 类型_动物.猪 && 武器 != null && 武器.GetComponent<AI_武器>().大型武器)
        {
            状态_移动速度 *= .5f;
        }
        if (状态_眩晕 > 0)
        {
            状态_眩晕 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
            状态_攻击速度 = 0;
            状态_移动速度 = 0;
        }

        if (状态_步枪开火减速)
        {
            状态_移动速度 *= .5f;
        }

        if (状态_受伤 > 0)
        {
            状态_受伤 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
            if (图像 != null)
            {
                图像.color = new Color(1, .25f, .25f);
            }
            if (武器 != null)
            {
                武器.color = new Color(1, .25f, .25f);
            }
        }
        else
        {
            if (图像 != null)
            {
                图像.color = new Color(1, 1, 1);
            }
            if (武器 != null)
            {
                武器.color = new Color(1, 1, 1);
            }
        }
    }

    private void FixedUpdate()
    {
        // The x scale takes the sign of the unit's own scale at 1/100 size, so the bar flips
        // whenever the unit turns.
        生命值条.transform.localScale = new Vector3(transform.localScale.x * .01f, .01f, .01f);

        if (生命值 > 0)
        {
            if (小动物)
            {
                巡逻();
            }
        }
    }

    private void 巡逻()
    {
        // The timer advances by movement multiplier too, so a stunned unit stops refreshing its
        // target.
        if (巡逻时间 < 巡逻时间间隔)
        {
            巡逻时间 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度;
        }
        if (巡逻时间 >= 巡逻时间间隔)
        {
            巡逻时间 = 0;
            巡逻点 = (Vector2)旗帜.transform.position + 旗帜点;
        }

        // Within 0.02 units the unit snaps onto the point and stops walking instead of pushing
        // further.
        if (Vector2.Distance(transform.position, 巡逻点) > .02f)
        {
            状态_静止 = false;
            Vector2 方向 = (巡逻点 - (Vector2)transform.position).normalized;

            // The facing flip is done through the x scale sign.
            if (方向.x > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

            Data_Rig.AddForce(方向 * 速度 * Mannger_游戏管理器.GetMannger.游戏速度 * 状态_移动速度);

            Data_Ani.SetBool("walk", true);
        }
        else
        {
            状态_静止 = true;
            transform.position = 巡逻点;
            Data_Ani.SetBool("walk", false);
        }
    }
}
