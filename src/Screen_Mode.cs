/// <summary>
/// Holds four public integers describing one screen mode and has no behavior of its own.
/// </summary>
public class Screen_Mode
{
	public int x_size;
	public int y_size;
	public int refresh_rate;
	public int index;
}
