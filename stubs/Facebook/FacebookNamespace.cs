// Stands in for the Facebook SDK's namespace, which the code only names in a using directive.
namespace Facebook
{
	// A namespace exists only with a type in it; nothing uses this one.
	internal class FacebookNamespaceMarker { }
}
