using System.IO;

public static class IOUtil
{
    /// <summary>
    /// Paths always use '/' as their separator.
    /// </summary>
    public static string Separator(string path)
    {
        return path.Replace('\\', '/');
    }

    public static string Combine(params string[] paths)
    {
        return Separator(Path.Combine(paths));
    }

    /// <summary>
    /// Makes sure the folder of the file exists before the file is written.
    /// </summary>
    public static void CheckFileAndCreateDirWhenNeeded(string filePath)
    {
        string dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }
}

public static class Util
{
    /// <summary>
    /// The bytes of a downloaded script file, as stored.
    /// </summary>
    public static byte[] GetEncryptBytes(string path)
    {
        return File.ReadAllBytes(path);
    }
}

public static class StringUtil
{
    /// <summary>
    /// True for the four dot-separated parts of an IPv4 address, each 0 to 255.
    /// </summary>
    public static bool isIp(string[] parts)
    {
        if (parts == null || parts.Length != 4)
            return false;
        foreach (var part in parts)
        {
            int value;
            if (part.Length == 0 || part.Length > 3 || !int.TryParse(part, out value) || value < 0 || value > 255)
                return false;
        }
        return true;
    }
}

public static class GameConfig
{
    /// <summary>
    /// Base URL of the download server. Runs and tests point it at a server on this machine.
    /// </summary>
    public static string cdn = "http://127.0.0.1:8080";
}
