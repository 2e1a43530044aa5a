using System.Diagnostics;
using System.IO;
using System.Reflection;

static class AppUtils
{
    public static string GetModuleFolder()
    {
        // This library's own folder, not the host's, with a trailing backslash.
        return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";
    }

    /// <summary>
    /// Opens a document of this library's folder, given by its path relative to that folder, with
    /// the program the system has for it. Throws when it cannot.
    /// </summary>
    public static void ShowDocument(string relativePath)
    {
        string path = (GetModuleFolder() + relativePath).Replace('\\', Path.DirectorySeparatorChar);
        if (!File.Exists(path))
            throw new FileNotFoundException("The document " + path + " was not found.", path);
        Process.Start(path);
    }
}
