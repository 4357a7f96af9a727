using System.IO;
using Microsoft.Win32;
using Rendazo.MeinGeld.Services.Configurations;

namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Dateiauswahl des Onlinebankings (Schlüsseldateien, Datentresor).
    /// </summary>
    public static partial class FileDialog
    {
        /// <summary>
        /// Fragt nach einer vorhandenen Datei; der Ordner der Auswahl wird unter <paramref name="key"/> für das nächste Mal gemerkt.
        /// </summary>
        /// <returns>der gewählte Pfad; leer, wenn der Benutzer abbricht</returns>
        public static string OpenFile(string filter, string key)
        {
            var fileName = Open(string.Empty, filter, string.Empty, Config.GetStringProperty(nameof(FileDialog), key, string.Empty));
            if (!string.IsNullOrEmpty(fileName))
            {
                Config.SetProperty(Config.Scope.User, nameof(FileDialog), key, Path.GetDirectoryName(fileName));
            }

            return fileName;
        }

        /// <summary>
        /// Fragt nach einer vorhandenen Datei.
        /// </summary>
        /// <returns>der gewählte Pfad; leer, wenn der Benutzer abbricht</returns>
        public static string Open(string defaultExt, string filter, string fileName, string initialDirectory)
        {
            var dialog = new OpenFileDialog
            {
                DefaultExt = defaultExt,
                Filter = filter,
                FileName = fileName,
                InitialDirectory = initialDirectory,
                CheckFileExists = true
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }

        /// <summary>
        /// Fragt nach dem Pfad, unter dem gespeichert wird.
        /// </summary>
        /// <returns>der gewählte Pfad; leer, wenn der Benutzer abbricht</returns>
        public static string Save(string defaultExt, string filter, string fileName, string initialDirectory)
        {
            var dialog = new SaveFileDialog
            {
                DefaultExt = defaultExt,
                Filter = filter,
                FileName = fileName,
                InitialDirectory = initialDirectory,
                AddExtension = true,
                OverwritePrompt = true
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }
    }
}
