// Stand-in for the Boo runtime library's top namespace (Boo.Lang), written for this project: some game files
// say `using Boo.Lang;` but use none of its types, so the namespace only has to exist.
namespace Boo.Lang
{
	internal static class NamespacePlaceholder
	{
	}
}
