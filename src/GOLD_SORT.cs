/// <summary>
/// How a money label is aligned.
/// </summary>
public enum GOLD_SORT
{
	LEFT = 0,
	CENTER
}
