/*
 * Hits the current target with no range check and raises its 状态_眩晕 to 1.5 unless the target is a
 * 大型单位.
 */
using UnityEngine; 

public class AI_武器_大锤 : AI_武器_主_近战
{
    public override void 伤害()
    {
        if (目标 != null)
        {
            目标.受伤(攻击力, 击退, Data.transform);
            if (目标.状态_眩晕 < 1.5f && 目标.大型单位 == false)
            {
                目标.状态_眩晕 = 1.5f;
            }

            if (音效_攻击.Length > 0)
            {
                Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                Data_Audio.Play();
            }
        }
    }
}
