/*
 * After the melee setup in base Start, adds 2 armour to the unit.
 */
using UnityEngine; 

public class AI_武器_木盾 : AI_武器_主_近战
{
    public void Start()
    {
        base.Start();
        Data.护甲 += 2;
    } 

    void Update()
    {
    }
}
