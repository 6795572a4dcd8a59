using System;

namespace Nix.Text.Json
{
	public static class DrarevioJson
	{
		public static object Deserialize(string json) { return null; }
	}
}
