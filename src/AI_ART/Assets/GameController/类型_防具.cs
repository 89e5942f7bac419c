/// <summary>
/// Armour kinds; 无 gives no armour, and any other value adds the AI_防具_ component of its name.
/// </summary>
public enum 类型_防具
{
    无,
    水桶,
    花环,
    牛仔帽
}
