/*
 * Local file helpers for the download cache and saved data. Writing creates the missing folders
 * and replaces the file.
 */
using System;
using System.IO;
using System.Text;

public static class FileTools
{
    public static void Write(string path, string content)
    {
        WriteFile(Encoding.UTF8.GetBytes(content), path);
    }

    public static void WriteFile(byte[] bytes, string path)
    {
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllBytes(path, bytes);
    }

    /// <summary>
    /// Returns the file's bytes, or null when there is no such file; onError, when given, is told
    /// the missing path.
    /// </summary>
    public static byte[] ReadFile(string path, Action<string> onError)
    {
        if (!File.Exists(path))
        {
            if (onError != null)
            {
                onError(path);
            }
            return null;
        }
        return File.ReadAllBytes(path);
    }
}
