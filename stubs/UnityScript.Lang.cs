// Stand-in for the UnityScript runtime (UnityScript.Lang), which no registry here serves: only
// the member that the game's scripts call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static float parseFloat (int value)
		{
			return value;
		}
	}
}
