/*
 * Applies the unit's pistol cooldown multiplier to the cooldown cap once, on the first Update.
 */
using UnityEngine; 

public class AI_武器_手枪 : AI_武器_投射物
{

    public bool 属性修正;

    public void Update()
    {
        base.Update();
        if (属性修正 == false)
        {
            属性修正 = true;
            // This runs after Start, so it includes changes made in Start, such as the cowboy
            // hat's ×0.75.
            攻击间隔_上限 *= Data.属性加成_手枪攻击间隔乘数;
        }
    }

}
