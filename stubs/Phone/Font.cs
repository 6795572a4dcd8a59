// Stand-in for the plugin's Java class up/Font, a text renderer: a blank RGBA texture whose size follows the text and font size.
namespace up
{
	public static class Font
	{
		static int width, height;

		public static byte[] makeTexture(string text, float size, int color, int borders)
		{
			width = (int)System.Math.Ceiling(text.Length * size * 0.6f) + 2 * borders;
			height = (int)System.Math.Ceiling(size * 1.2f) + 2 * borders;
			return new byte[width * height * 4];
		}

		public static int getLastTextureWidth() { return width; }
		public static int getLastTextureHeight() { return height; }
	}
}
