/*
 * Like the melee hit, it needs the target within 1.25× range. Against a 大型单位 it adds 8 to both
 * damage and knockback: with 攻击力 10 and 击退 3, it deals 18 with knockback 11.
 */
using UnityEngine; 

public class AI_武器_草叉 : AI_武器_主_近战
{
    public virtual void 伤害()
    { 
        if (目标 != null && Vector3.Distance(transform.position, 目标.transform.position) < 攻击范围 * 1.25f)
        {
            float bonus_攻击力 = 0;
            float bonus_击退 = 0;
            if (目标.大型单位)
            {
                bonus_攻击力 = 8;
                bonus_击退 = 8;
            }

            目标.受伤(攻击力 + bonus_攻击力, 击退 + bonus_击退, Data.transform);

            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
        }
    }
}
