// Stand-in for the UC game SDK's C# side: its log helper and the orientation setting.
public enum UCOrientation
{
    PORTRAIT = 0,
    LANDSCAPE = 1
}

public static class UCGameSdk
{
    public static void log(string msg)
    {
        UnityEngine.Debug.Log("UCGameSdk: " + msg);
    }
}
