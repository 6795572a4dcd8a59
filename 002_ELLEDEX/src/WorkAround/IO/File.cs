namespace WorkAround.IO
{
	public static class File
	{
		public static string ReadAllText(string path) { return ""; }
		public static void WriteAllText(string path, string contents) { }
	}
}
