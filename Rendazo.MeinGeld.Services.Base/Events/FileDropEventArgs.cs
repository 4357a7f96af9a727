using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Rendazo.MeinGeld.Services.Events
{
    /// <summary>
    /// Prüft beim Ziehen über ein Fenster, ob die gezogenen Daten abgelegt werden dürfen: nur Dateien.
    /// </summary>
    public class StartFileDropEventArgs : EventArgs
    {
        /// <summary>Dürfen die Daten abgelegt werden?</summary>
        public bool DropAllowed { get; set; }

        /// <summary>
        /// Argumente für die gezogenen Daten: abgelegt werden dürfen Dateien.
        /// </summary>
        public static StartFileDropEventArgs CreateFromDragEventArg(DragEventArgs e)
        {
            return new StartFileDropEventArgs { DropAllowed = e?.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop) };
        }
    }

    /// <summary>
    /// Auf ein Fenster abgelegte Dateien.
    /// </summary>
    public class FileDropEventArgs : EventArgs
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public FileDropEventArgs(IEnumerable<string> files)
        {
            Files = files.ToList();
        }

        /// <summary>Pfade der abgelegten Dateien</summary>
        public IList<string> Files { get; }

        /// <summary>
        /// Argumente für die abgelegten Dateien; null, wenn keine Dateien abgelegt wurden.
        /// </summary>
        public static FileDropEventArgs FromDragEventArgs(DragEventArgs e)
        {
            var files = e?.Data?.GetData(DataFormats.FileDrop) as string[];
            return files == null || files.Length == 0 ? null : new FileDropEventArgs(files);
        }
    }
}
