/*
 * Base for the test classes. The constructor empties the global scene and puts a flag at the
 * origin. The helpers place animals on that flag's column at a chosen y, bugs from the enemy
 * prefabs, and bugs turned into still targets.
 */
using UnityEngine;
using Xunit;

// 场景是全局的: 测试依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class 场景测试
{
    protected const float 帧 = 场景.帧;
    protected Transform 旗帜;

    protected 场景测试()
    {
        场景.新场景();
        旗帜 = 场景.旗帜(0, 0);
    }

    protected AI_单位 动物(类型_动物 动物类型, 类型_武器 武器类型, 类型_防具 防具类型 = 类型_防具.无, float y = 0)
    {
        return 场景.动物(动物类型, 武器类型, 防具类型, 旗帜, new Vector2(0, y));
    }

    protected static AI_单位 虫(string 种类, float x, float y = 0)
    {
        return UnityEngine.Object.Instantiate(场景.敌人(种类), new Vector3(x, y), Quaternion.identity).GetComponent<AI_单位>();
    }

    // 不动的靶子: 脚本关掉的小虫
    protected static AI_单位 靶子(float x, float y = 0, string 标签 = "敌人")
    {
        // With its script disabled the bug neither moves nor attacks. Its layer follows the tag so
        // that only the other side's bullets hit it, and 100 health makes each loss easy to read.
        AI_单位 d = 虫("小虫", x, y);
        d.GetComponent<AI_单位_小虫>().enabled = false;
        d.gameObject.tag = 标签;
        d.gameObject.layer = 标签 == "敌人" ? 场景.层_敌人 : 场景.层_玩家;
        d.生命值 = d.生命值上限 = 100;
        return d;
    }
}
