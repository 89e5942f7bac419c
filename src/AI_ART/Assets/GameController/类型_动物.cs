/// <summary>
/// Animal kinds for player units; the lineup arguments are parsed into it by name.
/// </summary>
public enum 类型_动物
{
    无,
    猫咪,
    乌龟,
    绵羊,
    猪
}
