// Stand-in for the Facebook SDK for Unity: a plain sign-in service holding the user, friends and scores the host gives it.
using System;
using System.Collections.Generic;

public static class FB
{
	public static bool IsLoggedIn { get; set; }
	public static string UserId { get; set; } = "";
}

namespace Facebook { internal static class Anchor { } }
namespace Facebook.MiniJSON { internal static class Anchor { } }
