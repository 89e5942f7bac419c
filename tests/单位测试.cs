/*
 * Tests a unit's damage, armour, knockback, dodging, slowing, stun, walking to its flag point,
 * armour pieces and the pause at game speed zero. Each test starts from the fresh scene that 场景测试
 * builds and steps time with 场景.运行.
 */
using UnityEngine;
using Xunit;

public class 单位测试 : 场景测试
{
    [Fact]
    public void 单位受伤变红被击退_生命值为零时死亡()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子);
        Transform 攻击者 = 场景.物体("攻击者", null, -1, 0);
        场景.运行(.2f);
        // The attacker stands at x = -1, so the knockback of 5 pushes the unit along +x. The unit
        // starts at 40 health, so 10 damage leaves 30.
        d.受伤(10, 5, 攻击者);
        Assert.Equal(30, d.生命值);
        Assert.Equal(5, d.Data_Rig.velocity.x, 3);
        场景.运行(帧);
        // One frame later the sprite shows the hit tint, and the health bar's x scale reads 30 /
        // 40 = .75; half a second later the tint is gone.
        Assert.Equal(new Color(1, .25f, .25f), d.图像.color);
        Assert.Equal(.75f, d.生命值条_生命值.transform.localScale.x);
        场景.运行(.5f);
        Assert.Equal(new Color(1, 1, 1), d.图像.color);

        // A 100-point hit kills: the collider turns off and the weapon node resets at once. The
        // object is still there a frame later and is destroyed within a second.
        d.受伤(100, 0, 攻击者);
        场景.运行(帧);
        Assert.False(d.GetComponent<Collider2D>().enabled);
        Assert.Equal(Quaternion.identity, d.Data_武器节点.rotation);
        Assert.False(d == null);
        场景.运行(1);
        Assert.True(d == null);
    }

    [Fact]
    public void 护甲后至少扣一_击退减抗性限于零到十()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子);
        Transform 攻击者 = 场景.物体("攻击者", null, 0, -1);
        d.护甲 = 5;
        d.击退抗性 = 3;
        // The hit of 3 minus armour 5 is -2, but at least 1 is taken, so health goes 40 → 39.
        // Knockback 20 minus resistance 3 is 17, capped at 10, and it points along +y because the
        // attacker is below.
        d.受伤(3, 20, 攻击者);
        Assert.Equal(39, d.生命值);
        Assert.Equal(10, d.Data_Rig.velocity.y, 3);
        d.Data_Rig.velocity = Vector2.zero;
        // 8 - 5 = 3 brings health to 36, and knockback 2 - 3 = -1 is raised to 0.
        d.受伤(8, 2, 攻击者);
        Assert.Equal(36, d.生命值);
        Assert.Equal(0, d.Data_Rig.velocity.magnitude);
    }

    [Fact]
    public void 只有猫咪会躲开()
    {
        AI_单位 猫 = 动物(类型_动物.猫咪, 类型_武器.棍子);
        AI_单位 猪 = 动物(类型_动物.猪, 类型_武器.棍子, y: 3);
        猫.生命值 = 猪.生命值 = 1000;
        // Each hit that lands costs 1.
        for (int i = 0; i < 1000; i++)
        {
            猫.受伤(1, 0, 旗帜);
            猪.受伤(1, 0, 旗帜);
        }
        // The cat's final health means 120 to 280 of its 1000 hits missed. The pig took every hit
        // and ends at exactly 0.
        Assert.InRange(猫.生命值, 120, 280);
        Assert.Equal(0, 猪.生命值);
    }

    [Fact]
    public void 猪拿大型武器减速_眩晕时不动不攻()
    {
        AI_单位 猪 = 动物(类型_动物.猪, 类型_武器.大锤);
        AI_单位 羊 = 动物(类型_动物.绵羊, 类型_武器.大锤, y: 3);
        场景.运行(帧);
        // With the sledgehammer the pig moves at half speed, while the sheep with the same weapon
        // keeps full speed.
        Assert.Equal(.5f, 猪.状态_移动速度);
        Assert.Equal(1, 羊.状态_移动速度);
        // A stun of 1 s zeroes movement and attack speed while it lasts.
        猪.状态_眩晕 = 1;
        场景.运行(.5f);
        Assert.Equal(0, 猪.状态_移动速度);
        Assert.Equal(0, 猪.状态_攻击速度);
        // After 1.1 s in total the stun is over, and the values return to .5 and 1.
        场景.运行(.6f);
        Assert.Equal(.5f, 猪.状态_移动速度);
        Assert.Equal(1, 猪.状态_攻击速度);
    }

    [Fact]
    public void 小动物走到旗帜点站好()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子, y: 1);
        // The unit's flag point is (0, 1); it is moved away to (-3, -2).
        d.transform.position = new Vector3(-3, -2);
        场景.运行(1);
        Assert.False(d.状态_静止);
        // It is still walking after 1 s and must stand still within .02 of the point inside 20 s.
        场景.运行(20, () => d.状态_静止);
        Assert.True(d.状态_静止);
        Assert.True(Vector2.Distance(d.transform.position, new Vector2(0, 1)) <= .02f);
    }

    [Fact]
    public void 防具_水桶加护甲_花环站着回血_牛仔帽加快手枪()
    {
        AI_单位 桶 = 动物(类型_动物.猪, 类型_武器.棍子, 类型_防具.水桶);
        AI_单位 花 = 动物(类型_动物.猪, 类型_武器.棍子, 类型_防具.花环, 3);
        AI_单位 帽 = 动物(类型_动物.猪, 类型_武器.手枪, 类型_防具.牛仔帽, 6);
        AI_单位 枪 = 动物(类型_动物.猪, 类型_武器.手枪, y: 9);
        花.生命值 = 30;
        场景.运行(1);
        // The bucket gives 2 armour and 2 knockback resistance. The garland heals about 2 a second
        // while standing. The cowboy hat cuts the pistol's interval from 1 to .75.
        Assert.Equal(2, 桶.护甲);
        Assert.Equal(2, 桶.击退抗性);
        Assert.InRange(花.生命值, 31.8f, 32.1f);
        Assert.Equal(.75f, 帽.武器.GetComponent<AI_武器_手枪>().攻击间隔_上限, 3);
        Assert.Equal(1, 枪.武器.GetComponent<AI_武器_手枪>().攻击间隔_上限, 3);

        // Healing stops at the 40 maximum.
        花.生命值 = 39.5f;
        场景.运行(1);
        Assert.Equal(40, 花.生命值);

        // Moved off its point, the unit walks, and the garland heals nothing while it does.
        花.生命值 = 30;
        花.transform.position = new Vector3(-5, 3);
        场景.运行(1);
        Assert.False(花.状态_静止);
        Assert.Equal(30, 花.生命值);
    }

    [Fact]
    public void 游戏速度为零时一切停住_索敌分散到各帧()
    {
        // At game speed zero the scene is stepped, but nothing may change.
        Mannger_游戏管理器.GetMannger.游戏速度 = 0;
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子, 类型_防具.花环);
        d.transform.position = new Vector3(-3, 0);
        d.生命值 = 20;
        AI_单位 小虫 = 虫("小虫", 1, 0);
        场景.运行(帧);
        // After the first frame the next target search is due one frame on, at 2 × 帧.
        Assert.Equal(2 * 帧, Mannger_游戏管理器.GetMannger.检测_时间点, 4);
        // Two seconds later positions, the bug's attack timer, animation speed and health are all
        // unchanged.
        场景.运行(2);
        Assert.Equal(-3, d.transform.position.x);
        Assert.Equal(1, 小虫.transform.position.x);
        Assert.Equal(0, 小虫.GetComponent<AI_单位_小虫>().攻击间隔);
        Assert.Equal(0, d.Data_Ani.speed);
        Assert.Equal(20, d.生命值);
    }
}
