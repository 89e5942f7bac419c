/*
 * Tests the animals' weapons. It covers melee targeting and timing, how the animal type and shield
 * change a weapon, and the sledgehammer's stun and pitchfork's bonus against large units. It also
 * covers the giant axe's area hit, dropping a target, ranged fire and the rifle's slowdown, and
 * bullets' arcs and sides.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class 武器测试 : 场景测试
{
    /// <summary>
    /// Steps the scene for up to 5 s, until every given target has lost some health.
    /// </summary>
    static void 运行到被打(params AI_单位[] 靶子们)
    {
        场景.运行(5, () => 靶子们.All(d => d.生命值 < d.生命值上限));
    }

    [Fact]
    public void 近战武器面向最近的敌人按间隔攻击()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子);
        // The target at -.9 is within the stick's reach and the one at -1.1 is not.
        AI_单位 远 = 靶子(-1.1f);
        AI_单位 近 = 靶子(-.9f);
        运行到被打(近);
        float 第一下 = Time.time;
        Assert.Equal(96, 近.生命值);
        Assert.Equal(100, 远.生命值);
        Assert.Equal(-1, d.transform.localScale.x);
        // The stick hits for 4, the pig turns to face left, and the second hit lands .8 s after
        // the first.
        场景.运行(5, () => 近.生命值 < 96);
        Assert.Equal(.8f, Time.time - 第一下, 1);
        Assert.Equal(92, 近.生命值);
    }

    [Fact]
    public void 动物改变近战武器_木盾加护甲()
    {
        AI_单位 猫 = 动物(类型_动物.猫咪, 类型_武器.棍子);
        AI_单位 龟 = 动物(类型_动物.乌龟, 类型_武器.棍子, y: 3);
        AI_单位 羊 = 动物(类型_动物.绵羊, 类型_武器.木盾, y: 6);
        场景.运行(帧);
        // Against the stick's .8 interval, the cat is .15 faster, with animation speed 1.15, and
        // the turtle is .25 slower.
        Assert.Equal(.65f, 猫.武器.GetComponent<AI_武器_棍子>().攻击间隔_上限, 3);
        Assert.Equal(1.15f, 猫.武器.GetComponent<Animator>().speed, 3);
        Assert.Equal(1.05f, 龟.武器.GetComponent<AI_武器_棍子>().攻击间隔_上限, 3);
        Assert.Equal(5, 羊.武器.GetComponent<AI_武器_木盾>().击退);
        // The wooden shield has knockback 5 and gives its bearer 2 armour.
        Assert.Equal(2, 羊.护甲);
    }

    [Fact]
    public void 大锤只眩晕非大型单位_草叉只对大型单位加成()
    {
        动物(类型_动物.猪, 类型_武器.大锤);
        动物(类型_动物.猪, 类型_武器.大锤, y: 10);
        动物(类型_动物.猪, 类型_武器.草叉, y: 20);
        动物(类型_动物.猪, 类型_武器.草叉, y: 30);
        AI_单位[] 靶 = { 靶子(1, 0), 靶子(1, 10), 靶子(1, 20), 靶子(1, 30) };
        // Targets 1 and 3 are large: one faces a sledgehammer and one a pitchfork.
        靶[1].大型单位 = 靶[3].大型单位 = true;
        场景.运行(帧);
        运行到被打(靶);
        // Only the normal-sized target is stunned, for about 1.5 s less the time already gone.
        Assert.InRange(靶[0].状态_眩晕, 1.4f, 1.5f);
        Assert.Equal(0, 靶[1].状态_眩晕);
        // The pitchfork deals 5 to a normal unit and 13 to a large one. It also pushes the large
        // one back more than twice as fast.
        Assert.Equal(95, 靶[2].生命值);
        Assert.Equal(87, 靶[3].生命值);
        Assert.True(靶[3].Data_Rig.velocity.x > 2 * 靶[2].Data_Rig.velocity.x);
    }

    [Fact]
    public void 巨斧砍中范围内所有敌人_三个之后只有四分之一()
    {
        动物(类型_动物.猪, 类型_武器.巨斧);
        // Five targets lie on the unit circle around the pig, at angles 0 to 4 radians.
        AI_单位[] 靶 = Enumerable.Range(0, 5).Select(i => 靶子(MathF.Cos(i), MathF.Sin(i))).ToArray();
        场景.运行(5, () => 靶.Any(d => d.生命值 < 100));
        // Three targets take 10, and the rest take a quarter, 2.5.
        Assert.Equal(new float[] { 90, 90, 90, 97.5f, 97.5f }, 靶.Select(d => d.生命值).OrderBy(h => h));
    }

    [Fact]
    public void 目标超出一点五倍范围就放弃_不选死去的敌人()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子);
        AI_武器_棍子 棍子 = d.武器.GetComponent<AI_武器_棍子>();
        // The dead target is nearer, yet the stick must choose the live one.
        AI_单位 死 = 靶子(.5f);
        死.生命值 = 0;
        AI_单位 活 = 靶子(1);
        场景.运行(.5f);
        Assert.Same(活, 棍子.目标);
        // Velocity is zeroed so knockback does not carry the target on. At 1.7 the target is kept,
        // and at 1.9 it is dropped.
        活.transform.position = new Vector3(1.7f, 0);
        活.Data_Rig.velocity = Vector2.zero;
        场景.运行(帧);
        Assert.Same(活, 棍子.目标);
        活.transform.position = new Vector3(1.9f, 0);
        场景.运行(帧);
        Assert.Null(棍子.目标);
    }

    [Fact]
    public void 远程武器向目标发射子弹_步枪装弹时减速()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.手枪);
        AI_单位 枪 = 动物(类型_动物.猪, 类型_武器.步枪, y: 10);
        AI_单位 靶1 = 靶子(3);
        AI_单位 靶2 = 靶子(6, 10);
        // The pistol hits the target at x = 3 for 4, with the pig facing right.
        运行到被打(靶1);
        Assert.Equal(96, 靶1.生命值);
        Assert.Equal(1, d.transform.localScale.x);
        运行到被打(靶2);
        // Two frames after its hit for 8, the rifle's bearer is marked as slowed and moves at .5.
        场景.运行(帧 * 2);
        Assert.Equal(92, 靶2.生命值);
        Assert.True(枪.状态_步枪开火减速);
        Assert.Equal(.5f, 枪.状态_移动速度);
    }

    [Fact]
    public void 子弹呈弧线飞行落地消失()
    {
        // The bullet flies right with upward height speed 5, and its image's local y shows its
        // height.
        AI_子弹 s = UnityEngine.Object.Instantiate(场景.子弹(场景.层_玩家子弹, 8, 10, 4), new Vector3(0, 0), Quaternion.identity).GetComponent<AI_子弹>();
        s.方向 = new Vector2(1, 0);
        s.高度速度 = 5;
        float 最高 = 0;
        // It must peak between 1 and 1.5 and vanish on landing at about 1 s.
        场景.运行(3, () => { 最高 = Math.Max(最高, s.图像.localPosition.y); return s == null; });
        Assert.True(s == null);
        Assert.InRange(最高, 1, 1.5f);
        Assert.InRange(Time.time, .9f, 1.1f);
    }

    [Fact]
    public void 子弹只打另一方()
    {
        AI_单位 猪 = 动物(类型_动物.猪, 类型_武器.棍子, y: 10);
        AI_单位 虫 = 靶子(20);
        // Each bullet is spawned on the pig and on the bug in turn.
        GameObject 玩家子弹 = 场景.子弹(场景.层_玩家子弹, 0, 0, 4);
        GameObject 敌人子弹 = 场景.子弹(场景.层_敌人子弹, 0, 0, 5);
        foreach (GameObject 子弹 in new[] { 玩家子弹, 敌人子弹 })
        {
            foreach (AI_单位 d in new[] { 猪, 虫 })
            {
                AI_子弹 s = UnityEngine.Object.Instantiate(子弹, d.transform.position, Quaternion.identity).GetComponent<AI_子弹>();
                s.高度 = 1;
                场景.运行(帧 * 2);
                // A bullet must survive over its own side and be gone after touching the other.
                Assert.Equal(d == 猪 ? 子弹 == 玩家子弹 : 子弹 == 敌人子弹, s != null);
            }
        }
        // Only the enemy bullet hit the pig, 40 → 35, and only the player bullet hit the bug, 100
        // → 96.
        Assert.Equal(35, 猪.生命值);
        Assert.Equal(96, 虫.生命值);
    }
}
