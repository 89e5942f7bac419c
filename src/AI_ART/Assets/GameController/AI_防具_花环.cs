/*
 * Heals a living unit while 状态_静止 is set, then clamps to 生命值上限.
 */
using UnityEngine;

public class AI_防具_花环 : AI_防具
{

    private void Start()
    {
        防具节点 = transform.parent;
        Data = transform.parent.parent.parent.GetComponent<AI_单位>();
    }

    void Update()
    {
        if (Data.生命值 > 0 && Data.状态_静止)
        {
            // Heals 2 per second at game speed 1, so 0.5 seconds at speed 2 restore 2.
            Data.生命值 += 2 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
            if (Data.生命值 > Data.生命值上限)
            {
                Data.生命值 = Data.生命值上限;
            }
        }
    }
}
