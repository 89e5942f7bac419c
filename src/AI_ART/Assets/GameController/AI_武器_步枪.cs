/*
 * Sets the unit's 状态_步枪开火减速 whenever the cooldown is below its cap.
 */
using UnityEngine; 

public class AI_武器_步枪 : AI_武器_投射物
{
    public void Update()
    {
        base.Update();

        if (攻击间隔 < 攻击间隔_上限)
        {
            // This is true from a shot until the cooldown refills.
            Data.状态_步枪开火减速 = true;
        }
        else
        {
            Data.状态_步枪开火减速 = false;
        }
    }
}
