/*
 * Holds the wave count on a static instance set in Awake; advancing a wave adds one and logs it,
 * and defeat only logs.
 */
using UnityEngine;

public class Data_商店 : MonoBehaviour
{
    public static Data_商店 GetMannger;

    public int 属性_波数 = 1;

    void Awake()
    {
        GetMannger = this;
    }

    public void 开始下一波()
    {
        属性_波数 += 1;
        Debug.Log("胜利, 下一波: 第" + 属性_波数 + "波");
    }

    public void 游戏失败()
    {
        Debug.Log("游戏失败");
    }
}
