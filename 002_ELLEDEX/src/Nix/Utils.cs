namespace Nix.Text
{
	public static class Utils
	{
		public static string int2String0000(int i) { return i.ToString(); }
	}
}

namespace Nix.Maths
{
	public static class Utils
	{
		public static float getPercent(float max, float value, float min) { return 0; }
	}
}
