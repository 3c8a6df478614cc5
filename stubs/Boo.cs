// Stand-in for the Boo runtime that compiled UnityScript calls; no registry serves it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
