/// <summary>
/// Player facts. SEX matches the sex the servers send: 0 is male, any other value female.
/// </summary>
public class PLAYERINFO
{
	public enum SEX
	{
		Male = 0
	}
}
