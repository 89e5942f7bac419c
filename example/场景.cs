/*
 * Builds the battle scene in code in place of Unity scenes and prefabs: player animals with weapon
 * and armour children, enemy and bullet prefabs kept as assets, and a spawner with per-wave enemy
 * counts. 新场景 goes first, since it clears the engine's objects, resources and layer settings; 运行
 * then advances the engine in fixed .02 s frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// 战斗场景: 按脚本读取的结构搭建, 代替Unity的场景与预制体
public static class 场景
{
    public const int 层_玩家 = 8, 层_敌人 = 9, 层_玩家子弹 = 10, 层_敌人子弹 = 11;
    public const float 帧 = .02f;

    //攻击力, 攻击范围, 攻击间隔_上限, 击退, 大型武器, 武器旋转
    static (float, float, float, float, bool, bool) 武器数值(类型_武器 类型) => 类型 switch
    {
        类型_武器.棍子 => (4, 1.2f, .8f, 2, false, false),
        类型_武器.菜刀 => (6, 1, .6f, 1, false, false),
        类型_武器.大锤 => (8, 1.2f, 1.5f, 4, true, false),
        类型_武器.巨斧 => (10, 1.4f, 1.6f, 3, true, false),
        类型_武器.草叉 => (5, 1.6f, 1, 2, false, false),
        类型_武器.木盾 => (2, 1, 1, 3, false, false),
        类型_武器.石头 => (3, 4, 1.2f, 1, false, true),
        类型_武器.手枪 => (4, 5, 1, 1, false, true),
        _ => (8, 7, 2, 2, false, true),
    };

    public static void 新场景()
    {
        Engine.Clear();
        GameObject g = new GameObject("管理器");
        // Adding to a live object sends Awake at once, so Mannger_游戏管理器.GetMannger is set before
        // any unit is built.
        g.AddComponent<Mannger_游戏管理器>();
        g.AddComponent<Data_商店>();
        // A side's bullets raise no trigger with that side's own units, only with the other
        // side's.
        Physics2D.IgnoreLayerCollision(层_玩家子弹, 层_玩家);
        Physics2D.IgnoreLayerCollision(层_敌人子弹, 层_敌人);
    }

    public static Transform 物体(string 名字, Transform 父, float x = 0, float y = 0)
    {
        Transform t = new GameObject(名字).transform;
        t.parent = 父;
        // The parent is set first, so x and y are relative to 父; with a null parent they are world
        // coordinates.
        t.localPosition = new Vector3(x, y);
        return t;
    }

    public static void 运行(float 秒, Func<bool> 结束 = null)
    {
        // 结束 is checked before each frame, so 运行(1) takes about 50 steps and 运行(600, f) ends at
        // the first frame where f holds.
        for (float t = 0; t < 秒 && (结束 == null || !结束()); t += 帧)
        {
            Engine.Step(帧);
        }
    }

    // 单位的共同部分: 刚体, 碰撞体, 动画, 生命值条
    static AI_单位 单位(GameObject g, float 生命值, float 速度, float 半径)
    {
        Rigidbody2D 刚体 = g.AddComponent<Rigidbody2D>();
        刚体.drag = 10;
        g.AddComponent<Collider2D>().radius = 半径;
        Animator 动画 = g.AddComponent<Animator>();
        // Playing death sends 死亡 to the unit's scripts .4 s in; the clip ends at .5 s.
        动画.AddClip("death", .5f, .4f, "死亡");
        g.AddComponent<AudioSource>();
        AI_单位 d = g.AddComponent<AI_单位>();
        d.Data_Rig = 刚体;
        d.Data_Ani = 动画;
        d.图像 = g.AddComponent<SpriteRenderer>();
        d.生命值上限 = d.生命值 = 生命值;
        d.速度 = 速度;
        d.生命值条 = 物体("生命值条", g.transform, 0, .6f);
        d.生命值条_生命值 = 物体("生命值", d.生命值条).gameObject.AddComponent<Image>();
        d.生命值条_过渡值 = 物体("过渡值", d.生命值条).gameObject.AddComponent<Image>();
        return d;
    }

    public static Transform 旗帜(float x, float y) => 物体("旗帜", null, x, y);

    public static AI_单位 动物(类型_动物 动物类型, 类型_武器 武器类型, 类型_防具 防具类型, Transform 旗帜, Vector2 旗帜点)
    {
        GameObject g = new GameObject(动物类型.ToString()) { tag = "玩家单位", layer = 层_玩家 };
        g.transform.position = 旗帜.position + (Vector3)旗帜点;
        AI_单位 d = 单位(g, 40, 10, .3f);
        d.小动物 = true;
        d.旗帜 = 旗帜;
        d.旗帜点 = 旗帜点;
        d.属性_动物类型 = 动物类型;
        d.属性_武器类型 = 武器类型;
        d.属性_防具类型 = 防具类型;
        Transform 身体 = 物体("身体", g.transform);
        d.Data_武器节点 = 物体("武器节点", 身体);
        d.Data_防具节点 = 物体("防具节点", 身体);
        d.武器 = 武器(武器类型, d.Data_武器节点).GetComponent<SpriteRenderer>();
        if (防具类型 != 类型_防具.无)
        {
            GameObject 防具 = 物体(防具类型.ToString(), d.Data_防具节点).gameObject;
            d.防具 = 防具.AddComponent<SpriteRenderer>();
            // The armour script is looked up by name, so 水桶 adds AI_防具_水桶.
            防具.AddComponent(typeof(AI_防具).Assembly.GetType("AI_防具_" + 防具类型));
        }
        return d;
    }

    static GameObject 武器(类型_武器 类型, Transform 武器节点)
    {
        GameObject g = 物体(类型.ToString(), 武器节点).gameObject;
        g.AddComponent<SpriteRenderer>();
        // The attack clip's event at .15 s sends 事件 with the argument 伤害.
        g.AddComponent<Animator>().AddClip("attack", .3f, .15f, "事件", "伤害");
        g.AddComponent<AudioSource>();
        // The concrete class is only known at run time (手枪 gives AI_武器_手枪), so its fields are set
        // through dynamic.
        dynamic w = g.AddComponent(typeof(AI_武器).Assembly.GetType("AI_武器_" + 类型));
        (w.攻击力, w.攻击范围, w.攻击间隔_上限, w.击退, w.大型武器, w.武器旋转) = 武器数值(类型);
        w.攻击间隔 = w.攻击间隔_上限;
        if (w is AI_武器_投射物)
        {
            w.投射物 = 子弹(层_玩家子弹, 8, 10, 0);
        }
        return g;
    }

    public static GameObject 子弹(int 层, float 速度, float 重力速度, float 攻击力)
    {
        GameObject g = new GameObject("子弹") { asset = true, layer = 层 };
        Collider2D 碰撞体 = g.AddComponent<Collider2D>();
        碰撞体.isTrigger = true;
        碰撞体.radius = .2f;
        AI_子弹 s = g.AddComponent<AI_子弹>();
        s.图像 = 物体("图像", g.transform);
        s.生命值 = 1;
        s.速度 = 速度;
        s.重力速度 = 重力速度;
        s.攻击力 = 攻击力;
        s.击退 = 1;
        return g;
    }

    // 敌人预制体: 小虫, 尖虫, 装甲虫, 喷口虫
    public static GameObject 敌人(string 种类)
    {
        GameObject g = new GameObject(种类) { asset = true, tag = "敌人", layer = 层_敌人 };
        // 装甲虫 gets 30 health and radius .45, and 尖虫 gets speed 6; any other kind gets 10 health,
        // speed 8 and radius .3.
        AI_单位 d = 单位(g, 种类 == "装甲虫" ? 30 : 10, 种类 == "尖虫" ? 6 : 8, 种类 == "装甲虫" ? .45f : .3f);
        d.Data_Ani.AddClip("attack", .3f, .15f, "伤害");
        d.大型单位 = 种类 == "装甲虫";
        d.护甲 = d.大型单位 ? 2 : 0;
        // The switch below sets 攻击力, 攻击范围, 攻击间隔_上限, 视野 and 击退; 小虫 and any unlisted kind take the
        // last row (2, .8, 1, 6, 1).
        dynamic 虫 = g.AddComponent(typeof(AI_单位).Assembly.GetType("AI_单位_" + 种类));
        (虫.攻击力, 虫.攻击范围, 虫.攻击间隔_上限, 虫.视野, 虫.击退) = 种类 switch
        {
            "尖虫" => (3, .8f, 1.2f, 6, 2),
            "装甲虫" => (8, 1, 2, 6, 3),
            "喷口虫" => (0, 3.5f, 2, 6, 0),
            _ => (2, .8f, 1, 6, 1),
        };
        if (种类 == "喷口虫")
        {
            虫.投射物 = 子弹(层_敌人子弹, 6, 8, 5);
        }
        return g;
    }

    static Data_刷怪器 刷怪器(GameObject g)
    {
        Data_刷怪器 s = g.AddComponent<Data_刷怪器>();
        s.敌人1 = 敌人("小虫");
        s.敌人2 = 敌人("尖虫");
        s.敌人3 = 敌人("装甲虫");
        s.敌人4 = 敌人("喷口虫");
        s.波数_最大波数 = 2;
        // Each list holds one count per wave index; index 0 is 3 小虫 and nothing else.
        s.波数_敌人数量1.AddRange(new[] { 3, 3, 4 });
        s.波数_敌人数量2.AddRange(new[] { 0, 2, 4 });
        s.波数_敌人数量3.AddRange(new[] { 0, 0, 1 });
        s.波数_敌人数量4.AddRange(new[] { 0, 1, 2 });
        s.波数_敌人出击间隔上限 = 1;
        return s;
    }

    // 刷怪器在旗帜右边, 以及资源"刷怪器_第1波"
    public static Data_刷怪器 刷怪器(Transform 旗帜)
    {
        Data_刷怪器 s = 刷怪器(new GameObject("刷怪器"));
        // Three spawn points sit 10 units right of the flag: level with it, 2 above and 2 below.
        s.敌人出现位置 = 物体("敌人出现位置", null, 旗帜.position.x + 10, 旗帜.position.y);
        s.敌人出现位置2 = 物体("敌人出现位置2", null, 旗帜.position.x + 10, 旗帜.position.y + 2);
        s.敌人出现位置3 = 物体("敌人出现位置3", null, 旗帜.position.x + 10, 旗帜.position.y - 2);
        // A second spawner built the same way is registered as a resource; because it is an asset,
        // it never runs itself.
        Resources.Add("刷怪器_第1波", 刷怪器(new GameObject("刷怪器_第1波") { asset = true }).gameObject);
        return s;
    }
}
