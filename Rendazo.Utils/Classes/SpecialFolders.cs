using System;
using System.IO;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Die Ordner des Programms. Die Klasse ist partial: weitere Bereiche stehen in eigenen Dateien SpecialFolders.&lt;Bereich&gt;.cs.
    /// </summary>
    public static partial class SpecialFolders
    {
        #region Ordner

        /// <summary>
        /// Der Ordner der Datentresore zur Datenbankdatei <paramref name="datenbankDatei"/>: "Datentresor" neben der Datei.
        /// </summary>
        public static string GetDatentresorDirectory(string datenbankDatei)
        {
            return CreateIfMissing(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(datenbankDatei)) ?? string.Empty, "Datentresor"));
        }

        /// <summary>
        /// Der Dokumentenordner des Programms in den Dokumenten des Benutzers.
        /// </summary>
        public static string GetDocumentDirectoryForDatabase()
        {
            return CreateIfMissing(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MeinGeld", "Dokumente"));
        }

        /// <summary>
        /// Der Arbeits- und Protokollordner der Onlinebanking-Komponente in den lokalen Anwendungsdaten.
        /// </summary>
        public static string GetLetsTradeLogDirectory()
        {
            return CreateIfMissing(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MeinGeld", "LetsTrade"));
        }

        /// <summary>
        /// Ein Unterordner <paramref name="name"/> im temporären Ordner des Programms; mit <paramref name="anlegen"/> wird er angelegt.
        /// </summary>
        public static string GetTempPath(string name, bool anlegen)
        {
            var pfad = Path.Combine(Path.GetTempPath(), "MeinGeld", name);
            return anlegen ? CreateIfMissing(pfad) : pfad;
        }

        #endregion

        #region private

        private static string CreateIfMissing(string pfad)
        {
            Directory.CreateDirectory(pfad);
            return pfad;
        }

        #endregion
    }
}
