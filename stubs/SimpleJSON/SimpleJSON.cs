// Stand-in for the SimpleJSON library's namespace, written for this project: one game file says
// `using SimpleJSON;` but uses none of its types, so the namespace only has to exist.
namespace SimpleJSON
{
	internal static class NamespacePlaceholder
	{
	}
}
