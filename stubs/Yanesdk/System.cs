// Stand-in for Yanesdk (the game SDK, not to be had): cached objects, files and archives.
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Yanesdk.System
{
    /// <summary>A resource that may be lost and loaded again.</summary>
    public class CachedObject
    {
        public bool IsLost { get; protected set; }
    }

    /// <summary>
    /// Reads a folder that stands as a password-protected zip: "dat/jam" may be "dat/jam" + ZipExtName.
    /// </summary>
    public class FileArchiverZip
    {
        public string Pass { get; set; }
        public string ZipExtName { get; set; }

        /// <summary>The file's bytes from an archive standing for one of its folders, or null.</summary>
        public byte[] Read(string path)
        {
            string[] parts = path.Split('/');
            for (int i = parts.Length - 1; i > 0; i--)
            {
                string folder = string.Join("/", parts, 0, i);
                if (!File.Exists(folder + ZipExtName)) continue;
                string inner = string.Join("/", parts, i, parts.Length - i);
                using (ZipFile zip = ZipFile.Read(folder + ZipExtName))
                {
                    ZipEntry e = zip[inner] ?? zip[path];
                    if (e == null) continue;
                    MemoryStream ms = new MemoryStream();
                    e.ExtractWithPassword(ms, Pass);
                    return ms.ToArray();
                }
            }
            return null;
        }
    }

    /// <summary>Reads a path from the file if it exists, else from the registered archives.</summary>
    public static class FileSys
    {
        static readonly List<FileArchiverZip> archivers = new List<FileArchiverZip>();

        public static void AddArchiver(FileArchiverZip a) { archivers.Add(a); }

        /// <summary>The file's bytes, or null where neither the file nor an archive holds it.</summary>
        public static byte[] Read(string path)
        {
            path = path.Replace('\\', '/');
            while (path.StartsWith("./")) path = path.Substring(2);
            if (File.Exists(path)) return File.ReadAllBytes(path);
            foreach (FileArchiverZip a in archivers)
            {
                byte[] data = a.Read(path);
                if (data != null) return data;
            }
            return null;
        }
    }

    public static class StringConv
    {
        /// <summary>value right-aligned in a field of digits characters, leading zeros as spaces.</summary>
        public static string ToDecZeroSuppress(int value, int digits)
        {
            return value.ToString().PadLeft(digits);
        }
    }
}
