using Microsoft.Win32;

namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Dateiauswahl des Programms.
    /// </summary>
    public static partial class FileDialog
    {
        /// <summary>
        /// Fragt nach dem Pfad, unter dem gespeichert wird.
        /// </summary>
        /// <param name="defaultExt">Standard-Endung (z. B. ".pdf")</param>
        /// <param name="filter">Filter der Dateitypen (z. B. "PDF Dateien(*.pdf)|*.pdf")</param>
        /// <returns>der gewählte Pfad; leer, wenn der Benutzer abbricht</returns>
        public static string Save(string defaultExt, string filter)
        {
            var dialog = new SaveFileDialog
            {
                DefaultExt = defaultExt,
                Filter = filter,
                AddExtension = true,
                OverwritePrompt = true
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }
    }
}
