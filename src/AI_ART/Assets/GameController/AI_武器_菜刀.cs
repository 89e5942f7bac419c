/*
 * A melee weapon that uses the melee base behaviour unchanged.
 */
using UnityEngine; 

public class AI_武器_菜刀 : AI_武器_主_近战
{ 
}
