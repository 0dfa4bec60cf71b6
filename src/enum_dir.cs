/// <summary>
/// Eight compass directions in clockwise order from up, with each diagonal between its two sides.
/// </summary>
public enum enum_dir
{
    up,
    up_right,
    right,
    down_right,
    down,
    down_left,
    left,
    up_left
}
