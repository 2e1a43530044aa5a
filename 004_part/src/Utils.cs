using System.IO;
using System.Reflection;

static class Utils
{
    public static string GetDllDir()
    {
        // This library's own folder, not the host's, with a trailing backslash.
        string s = Assembly.GetExecutingAssembly().Location;
        return Path.GetDirectoryName(s) + @"\";
    }
}
