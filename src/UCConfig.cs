/// <summary>
/// Mutable static settings for the UC SDK: numeric ids, server id, login verification URL,
/// orientation, feature flags, and session and account strings.
/// </summary>
public static class UCConfig
{
	public static int cpId = 0;
	public static int gameId = 0;
    public static string serverId = "0";
	public static string accountVerifySessionUrl = "http://203.0.113.10:9001/game/interface/login.php";
	public static UCOrientation orientation = UCOrientation.LANDSCAPE;
	public static bool enablePayHistory = true;
	public static bool enableUserChange = true;
	public static string sid = string.Empty;
    public static string accountId = string.Empty;
}
