// Stands in for the Facebook SDK's FBSettings: the one setting the code changes.
public class FBSettings
{
	public static bool FrictionlessRequests { get; set; }
}
