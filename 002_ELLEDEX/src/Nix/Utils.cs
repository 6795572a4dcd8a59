namespace Nix.Text
{
	public static class Utils
	{
		/// <summary>The number padded with zeros to four digits, as ELLEDEX.Common.int2String000000 does to six.</summary>
		public static string int2String0000(int i) { return i.ToString("0000"); }
	}
}

namespace Nix.Maths
{
	public static class Utils
	{
		/// <summary>Where value lies between min and max, in percent.</summary>
		public static float getPercent(float max, float value, float min) { return (value - min) * 100f / (max - min); }
	}
}
