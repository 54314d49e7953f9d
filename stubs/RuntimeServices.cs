// Stand-in for Boo.Lang.Runtime (the Boo.Lang package is not served): only the string addition the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) { return left + right; }
	}
}
