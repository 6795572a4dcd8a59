/*
 * Forwards whole-file text reads and writes unchanged to System.IO.File.
 */
namespace WorkAround.IO
{
	public static class File
	{
		public static string ReadAllText(string path) { return System.IO.File.ReadAllText(path); }
		public static void WriteAllText(string path, string contents) { System.IO.File.WriteAllText(path, contents); }
	}
}
