// Stand-in for the Boo runtime (Boo.Lang), which no registry here serves: only the member that
// the game's scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + on a string and any value: the two joined as text.
		public static string op_Addition (string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
