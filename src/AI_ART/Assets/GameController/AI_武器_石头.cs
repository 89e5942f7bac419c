/*
 * A ranged weapon that uses the projectile base behaviour unchanged.
 */
using UnityEngine;

public class AI_武器_石头 : AI_武器_投射物
{

}
