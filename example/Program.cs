/*
 * Reads a lineup of animal:weapon[:armour] arguments and an optional round count, using four
 * default entries if the lineup is empty, and builds the scene from them. It then runs waves,
 * printing each survivor's health after a wave, and stops once no player unit remains or a wave
 * lasts 600 seconds.
 */
using System;
using System.Linq;
using UnityEngine;

// 用法: example [动物:武器[:防具] ...] [--回合 N]
int 回合数 = 3;
var 阵容 = args.ToList();
int i = 阵容.IndexOf("--回合");
if (i >= 0)
{
    回合数 = int.Parse(阵容[i + 1]);
    阵容.RemoveRange(i, 2);
}
if (阵容.Count == 0)
{
    阵容.AddRange(new[] { "猫咪:巨斧:水桶", "乌龟:手枪:牛仔帽", "猪:大锤", "绵羊:草叉:花环" });
}

场景.新场景();
Transform 旗帜 = 场景.旗帜(0, 0);
for (int n = 0; n < 阵容.Count; n++)
{
    string[] 部分 = 阵容[n].Split(':');
    // Units line up vertically, centred on the flag: four entries get y offsets of -1.5, -0.5, 0.5
    // and 1.5.
    场景.动物(Enum.Parse<类型_动物>(部分[0]), Enum.Parse<类型_武器>(部分[1]), 部分.Length > 2 ? Enum.Parse<类型_防具>(部分[2]) : 类型_防具.无,
        旗帜, new Vector2(0, n - (阵容.Count - 1) / 2f));
}
Data_刷怪器 刷怪器 = 场景.刷怪器(旗帜);
场景.运行(1);

for (int 回合 = 1; 回合 <= 回合数; 回合++)
{
    Console.WriteLine("第" + Data_商店.GetMannger.属性_波数 + "波开始");
    刷怪器.开始();
    场景.运行(600, () => !刷怪器.波数_激活);
    GameObject[] 剩下 = GameObject.FindGameObjectsWithTag("玩家单位");
    foreach (GameObject g in 剩下)
    {
        AI_单位 d = g.GetComponent<AI_单位>();
        Console.WriteLine("  " + g.name + " " + d.属性_武器类型 + " " + d.属性_防具类型 + ": " + MathF.Round(d.生命值, 1) + "/" + d.生命值上限);
    }
    if (刷怪器.波数_激活)
    {
        Console.WriteLine("600秒内未分胜负");
    }
    if (剩下.Length == 0 || 刷怪器.波数_激活)
    {
        break;
    }
}
