// Stands in for the Facebook SDK's FB class. No Facebook sign-in service is rebuilt here: the user is
// never logged in, and Login and AppRequest call back at once with an error result.
using System.Collections.Generic;

public delegate void FacebookDelegate(FBResult result);

public class FB
{
	const string NotAvailable = "Facebook sign-in is not available here (no sign-in service is provided)";

	public static bool IsLoggedIn { get { return false; } }

	// Empty while nobody is logged in, as in the SDK.
	public static string UserId { get { return ""; } }

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		if (callback != null) callback(new FBResult("", NotAvailable));
	}

	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null,
		int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		if (callback != null) callback(new FBResult("", NotAvailable));
	}
}
