/*
 * Swings at every 敌人-tagged unit within 1.05× 攻击范围 of the weapon, whatever the current target or
 * the units' health. The first three units found take full 攻击力 and any after that take a quarter.
 * Knockback is measured from the weapon.
 */
using UnityEngine;
 
public class AI_武器_巨斧 : AI_武器_主_近战
{
    public void 伤害()
    {
        if (音效_攻击.Length > 0)
        {
            Data_Audio.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
            Data_Audio.Play();
        }

        GameObject[] 所有对象 = GameObject.FindGameObjectsWithTag("敌人");

        if (所有对象.Length > 0)
        {
            int 击中数量 = 0;

            for (int i = 0; i < 所有对象.Length; i++)
            {
                if (Vector3.Distance(transform.position, 所有对象[i].transform.position) < 攻击范围 * 1.05f)
                {
                    AI_单位 脚本 = 所有对象[i].GetComponent<AI_单位>();
                    if (脚本 != null)
                    {
                        // With five units in reach and 攻击力 20, three take 20 and two take 5.
                        if (击中数量 >= 3)
                        {
                            脚本.受伤(攻击力 * .25f, 击退, transform);
                        }
                        else
                        {
                            脚本.受伤(攻击力, 击退, transform);
                        }

                        击中数量++;
                    }
                }
            }
        }
 


    }


}
