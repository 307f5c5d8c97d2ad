//五行编号,与FiveElementsManager相同:1金
public class FIVE_ELEMENT
{
	/// <summary>
	/// Must stay equal to the JIN value in FiveElementsManager.
	/// </summary>
	public const int JIN = 1;
}
