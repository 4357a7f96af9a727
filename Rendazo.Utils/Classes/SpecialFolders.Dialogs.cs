using System;
using System.IO;

namespace Rendazo.Utils.Classes
{
    public static partial class SpecialFolders
    {
        /// <summary>
        /// Der Standardordner der Datenbank: "MeinGeld" in den Dokumenten des Benutzers; mit <paramref name="anlegen"/> wird er angelegt.
        /// </summary>
        public static string GetDefaultDatabaseDirectory(bool anlegen)
        {
            var pfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MeinGeld");
            return anlegen ? CreateIfMissing(pfad) : pfad;
        }
    }
}
