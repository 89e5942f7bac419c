/*
 * Tests the enemy bugs: the walking small bug, the charging spike bug, the distant spitter and the
 * armoured bug's area hit. It also tests a spawner running its waves, then scaling them for the
 * next round, and defeat being logged a single time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class 敌人测试 : 场景测试
{
    [Fact]
    public void 小虫没有目标就向左走_看见动物就靠近攻击()
    {
        AI_单位 d = 靶子(0, 0, "玩家单位");
        AI_单位 小虫 = 虫("小虫", 10, 0);
        // With no animal in sight the bug walks left, ending 1 s later between 9 and 9.9 with no
        // target.
        场景.运行(1);
        Assert.InRange(小虫.transform.position.x, 9, 9.9f);
        Assert.Null(小虫.GetComponent<AI_单位_小虫>().目标);
        // The first hit on the animal costs 2, and the bug stops .5 to 1.05 away from it.
        场景.运行(20, () => d.生命值 < 100);
        Assert.Equal(98, d.生命值);
        Assert.Same(d, 小虫.GetComponent<AI_单位_小虫>().目标);
        Assert.InRange(小虫.transform.position.x, .5f, 1.05f);
    }

    [Fact]
    public void 尖虫三倍力冲锋_喷口虫远远吐子弹()
    {
        AI_单位 靶1 = 靶子(0, 0, "玩家单位");
        AI_单位 靶2 = 靶子(0, 20, "玩家单位");
        AI_单位 尖虫 = 虫("尖虫", 5, 0);
        AI_单位 喷口虫 = 虫("喷口虫", 5, 20);
        场景.运行(.5f);
        // Half a second in, the spike bug is already charging left at 1.6 to 1.8.
        Assert.InRange(-尖虫.Data_Rig.velocity.x, 1.6f, 1.8f);
        // The spitter's shot costs 5, and it must still be further right than x = 3 when the hit
        // lands.
        场景.运行(10, () => 靶2.生命值 < 100);
        Assert.Equal(95, 靶2.生命值);
        Assert.True(喷口虫.transform.position.x > 3);
    }

    [Fact]
    public void 装甲虫打中范围内所有单位_三个之后只有四分之一()
    {
        AI_单位 装甲虫 = 虫("装甲虫", 0, 0);
        // Five targets lie on a circle of radius .9 around the armoured bug, at angles 0 to 4
        // radians.
        AI_单位[] 靶 = Enumerable.Range(0, 5).Select(i => 靶子(.9f * MathF.Cos(i), .9f * MathF.Sin(i), "玩家单位")).ToArray();
        场景.运行(5, () => 靶.Any(d => d.生命值 < 100));
        // Three targets take the full 8 and the other two take a quarter of it, 2.
        Assert.Equal(new float[] { 92, 92, 92, 98, 98 }, 靶.Select(d => d.生命值).OrderBy(h => h));
    }

    [Fact]
    public void 刷怪器一个个出怪_清完一波出下一波_最后一波后按波数加强下一轮()
    {
        // Three pigs with giant axes clear each wave.
        动物(类型_动物.猪, 类型_武器.巨斧, y: -1);
        动物(类型_动物.猪, 类型_武器.巨斧);
        动物(类型_动物.猪, 类型_武器.巨斧, y: 1);
        Data_刷怪器 s = 场景.刷怪器(旗帜);
        // The first list puts two bugs in wave 0, none in wave 1 and one in wave 2; the other
        // lists add nothing.
        s.波数_敌人数量1 = new() { 2, 0, 1 };
        s.波数_敌人数量2 = new() { 0, 0, 0 };
        s.波数_敌人数量3 = new() { 0, 0, 0 };
        s.波数_敌人数量4 = new() { 0, 0, 0 };
        s.开始();
        // Wave 0's two bugs come one by one: one is out after 1.5 s and both after 2.5 s.
        场景.运行(1.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("敌人"));
        场景.运行(1);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("敌人").Length);
        Assert.Equal(0, s.波数_当前波数);
        // Wave 1 is empty, so once wave 2 is reached its single bug appears.
        场景.运行(60, () => s.波数_当前波数 == 2);
        Assert.Single(GameObject.FindGameObjectsWithTag("敌人"));
        场景.运行(60, () => !s.波数_激活);
        // After the last wave the spawner stops, the shop's wave rises to 2 and every list is
        // rewritten for the next round.
        Assert.Equal(2, Data_商店.GetMannger.属性_波数);
        Assert.Equal(new[] { 4, 4, 5 }, s.波数_敌人数量1);
        Assert.Equal(new[] { 0, 2, 1 }, s.波数_敌人数量2);
        Assert.Equal(new[] { 0, -4, 0 }, s.波数_敌人数量3);
        Assert.Equal(new[] { 0, 1, 1 }, s.波数_敌人数量4);
    }

    [Fact]
    public void 没有玩家单位时只失败一次()
    {
        AI_单位 d = 动物(类型_动物.猪, 类型_武器.棍子);
        Data_刷怪器 s = 场景.刷怪器(旗帜);
        // Debug.Log writes to the console, so the console output is captured to count the defeat
        // lines, then restored before the asserts.
        TextWriter 控制台 = Console.Out;
        StringWriter 输出 = new StringWriter();
        Console.SetOut(输出);
        s.开始();
        场景.运行(1);
        d.受伤(100, 0, 旗帜);
        场景.运行(3);
        Console.SetOut(控制台);
        // The scene runs 3 s after the only animal dies, yet "游戏失败" appears on exactly one line,
        // and the spawner is left inactive.
        Assert.Single(输出.ToString().Split('\n'), l => l.Trim() == "游戏失败");
        Assert.False(s.波数_激活);
    }
}
