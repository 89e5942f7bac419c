/*
 * In Start, multiplies the unit's pistol cooldown multiplier by 0.75 once.
 */
using UnityEngine;

public class AI_防具_牛仔帽 : AI_防具
{
    private void Start()
    {
        防具节点 = transform.parent;
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
        Data.属性加成_手枪攻击间隔乘数 *= 0.75f;
    }

    void Update()
    {

    }
}
