/*
 * Registers itself in Awake as the static GetMannger instance and holds game-speed and
 * target-search timing settings.
 */
using UnityEngine;

public class Mannger_游戏管理器 : MonoBehaviour
{
    public static Mannger_游戏管理器 GetMannger;

    public float 游戏速度 = 1;

    //索敌分散到不同帧
    public float 检测_时间点;
    public float 检测_时间间隔 = .1f;
    public float 检测_时间上限 = .1f;

    void Awake()
    {
        GetMannger = this;
    }
}
