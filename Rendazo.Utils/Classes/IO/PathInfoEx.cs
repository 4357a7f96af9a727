using System;
using System.IO;

namespace Rendazo.Utils.Classes.IO
{
    /// <summary>
    /// Hilfen für Dateipfade.
    /// </summary>
    public static class PathInfoEx
    {
        /// <summary>
        /// Pfad von <paramref name="path"/> relativ zum Ordner <paramref name="basePath"/>; liegt er auf einem anderen Laufwerk, der volle Pfad
        /// </summary>
        public static string GetRelativePath(string basePath, string path)
        {
            var baseUri = new Uri(AppendSeparator(Path.GetFullPath(basePath)));
            var pathUri = new Uri(Path.GetFullPath(path));
            if (baseUri.Scheme != pathUri.Scheme)
            {
                return path;
            }

            var relative = Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }

        private static string AppendSeparator(string path)
        {
            return path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) ? path : path + Path.DirectorySeparatorChar;
        }
    }
}
