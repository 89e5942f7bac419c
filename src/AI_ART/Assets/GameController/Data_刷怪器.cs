/*
 * Runs enemy waves. Each frame, 判定下一波 checks for defeat or the end of a sub-wave, and 敌人出击 spawns.
 * 开始 sets both flags. When all enemies are gone after spawning stops, the index 波数_当前波数 advances
 * and spawning resumes. After the last index, the round ends: the counts are reloaded from a
 * Resources prefab, scaled by the shop's 属性_波数, and the spawner waits for 开始 again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_刷怪器 : MonoBehaviour
{
    public GameObject 敌人1;
    public GameObject 敌人2;
    public GameObject 敌人3;
    public GameObject 敌人4;
    
    public Transform 敌人出现位置;
    public Transform 敌人出现位置2;
    public Transform 敌人出现位置3; 

    public int 波数_当前波数;
    public int 波数_最大波数;
    public List<int> 波数_敌人数量1 = new List<int>();
    public List<int> 波数_敌人数量2 = new List<int>();
    public List<int> 波数_敌人数量3 = new List<int>();
    public List<int> 波数_敌人数量4 = new List<int>();
    public float 波数_敌人出击间隔;
    public float 波数_敌人出击间隔上限;
    public bool 波数_敌人出击;
    public bool 波数_激活;

    //初始化
    void Start()
    {
         
    }

    void Update()
    {
        判定下一波();
        敌人出击();
    }

    public void 判定下一波()
    {


        // The run is lost when no 玩家单位-tagged object remains. Clearing 波数_激活 makes this report
        // only once.
        if (波数_激活 && GameObject.FindGameObjectsWithTag("玩家单位").Length == 0)
        {
            Data_商店.GetMannger.游戏失败();
            波数_激活 = false;
            return;
        }




        // A sub-wave counts as finished only when spawning has stopped and no 敌人-tagged object
        // remains.
        if (波数_敌人出击 == false && 波数_激活 && GameObject.FindGameObjectsWithTag("敌人").Length == 0)
        {
            // Indexes 0 through 波数_最大波数 are all spawned: the last index increments to 最大波数, plays
            // that sub-wave, and the next check ends the round. Each count list needs 最大波数 + 1
            // entries.
            if (波数_当前波数 >= 波数_最大波数)
            {
                波数_当前波数 = 0;

                Data_商店.GetMannger.开始下一波();

                //获取下一波的数据
                Data_刷怪器 脚本 = Resources.Load<GameObject>("刷怪器_第1波").GetComponent<Data_刷怪器>();
                敌人1 = 脚本.敌人1;
                敌人2 = 脚本.敌人2;
                敌人3 = 脚本.敌人3;
                敌人4 = 脚本.敌人4;
                波数_最大波数 = 脚本.波数_最大波数;
                // The counts are replaced with fresh copies, because spawning decrements these
                // lists in place.
                波数_敌人数量1.RemoveRange(0, 波数_敌人数量1.Count);
                波数_敌人数量2.RemoveRange(0, 波数_敌人数量2.Count);
                波数_敌人数量3.RemoveRange(0, 波数_敌人数量3.Count);
                波数_敌人数量4.RemoveRange(0, 波数_敌人数量4.Count);
                波数_敌人数量1.AddRange(脚本.波数_敌人数量1);
                波数_敌人数量2.AddRange(脚本.波数_敌人数量2);
                波数_敌人数量3.AddRange(脚本.波数_敌人数量3);
                波数_敌人数量4.AddRange(脚本.波数_敌人数量4);
                波数_激活 = false;


                // With integer division and 属性_波数 6, type 1 gains 5 everywhere; type 2 gains 2 at
                // [1] and −1 at [2]; type 3 gains −2 at [1] and 1 at [2]; type 4 gains 0 at [2].
                // Any list used here needs at least three entries.
                if (敌人1 != null)
                {
                    for (int i = 0; i < 波数_敌人数量1.Count; i++)
                    {
                        波数_敌人数量1[i] += Data_商店.GetMannger.属性_波数 - 1;
                    } 
                }

                if (敌人2 != null)
                {
                    波数_敌人数量2[1] += Data_商店.GetMannger.属性_波数 / 2 - 1;
                    波数_敌人数量2[2] += (Data_商店.GetMannger.属性_波数 / 2) - 4;
                }

                if (敌人3 != null)
                {
                    波数_敌人数量3[2] += Data_商店.GetMannger.属性_波数 / 2 - 2;
                    波数_敌人数量3[1] += (Data_商店.GetMannger.属性_波数 / 2) - 5;
                }

                if (敌人4 != null)
                {
                    波数_敌人数量4[2] += Data_商店.GetMannger.属性_波数 / 5 - 1;
                }
            }
            else
            {
                波数_当前波数 += 1;
                波数_敌人出击 = true;
            }
        }
    }

    public void 敌人出击()
    {


        // The timer uses plain frame time, not game speed.
        波数_敌人出击间隔 += Time.deltaTime;
        // Each tick, every type with a positive count spawns one unit, so up to four can appear at
        // once. Zero or negative counts spawn nothing.
        if (波数_敌人出击 && 波数_敌人出击间隔 >= 波数_敌人出击间隔上限)
        {
            bool 结束波次 = true;
            //出击的敌人有4类
            if (敌人1 != null && 波数_敌人数量1[波数_当前波数]>0)
            {
                // The integer Random.Range gives a vertical offset of −2, −1, 0 or 1.
                Instantiate(敌人1, 敌人出现位置.position + new Vector3(0, Random.Range(-2,2),0), Quaternion.identity);
                波数_敌人出击间隔 = 0;
                波数_敌人数量1[波数_当前波数] -= 1;
                结束波次 = false;
            }

            if (敌人2 != null && 波数_敌人数量2[波数_当前波数] > 0)
            {
                Instantiate(敌人2, 敌人出现位置2.position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                波数_敌人出击间隔 = 0;
                波数_敌人数量2[波数_当前波数] -= 1;
                结束波次 = false;
            }

            if (敌人3 != null && 波数_敌人数量3[波数_当前波数] > 0)
            {
                Instantiate(敌人3, 敌人出现位置3.position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                波数_敌人出击间隔 = 0;
                波数_敌人数量3[波数_当前波数] -= 1;
                结束波次 = false;
            }

            if (敌人4 != null && 波数_敌人数量4[波数_当前波数] > 0)
            {
                // Type 4 shares the first spawn point.
                Instantiate(敌人4, 敌人出现位置.position + new Vector3(0, Random.Range(-2, 2), 0), Quaternion.identity);
                波数_敌人出击间隔 = 0;
                波数_敌人数量4[波数_当前波数] -= 1;
                结束波次 = false;
            }

             // When no type spawned, spawning stops, which lets 判定下一波 move on once the field is
             // clear.
             if (结束波次)
            {
                波数_敌人出击 = false;
            }
        }
    }

    public void 开始()
    {
        // This also restarts waves after a round end cleared 波数_激活.
        波数_敌人出击 = true;
        波数_激活 = true;
    }


}
