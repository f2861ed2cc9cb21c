/// <summary>
/// One page of the hint diary: mKey is the player store key that holds "Y" once the page is
/// bought; the texts are already looked up through LO.
/// </summary>
public class HintData
{
	public string mKey = string.Empty;
	public string mTitle = string.Empty;
	public string mDate = string.Empty;
	public string mBody = string.Empty;
}
