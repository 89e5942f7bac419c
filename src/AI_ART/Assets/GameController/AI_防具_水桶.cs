/*
 * In Start, adds 2 armour and 2 knockback resistance to the owning unit once.
 */
using UnityEngine;

public class AI_防具_水桶 : AI_防具
{
    private void Start()
    {
        防具节点 = transform.parent;
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
        Data.护甲 += 2;
        Data.击退抗性 += 2;
    }

    void Update()
    {

    }
}
