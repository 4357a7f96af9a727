using System;

namespace Rendazo.MeinGeld.Services.FileAccess
{
    /// <summary>
    /// Die geöffnete Datenbankdatei des Programms.
    /// </summary>
    public partial interface IFileAccess
    {
        /// <summary>
        /// Pfad der Datenbankdatei
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Kennwort der Datenbankdatei
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Die Datei wurde geöffnet oder geschlossen
        /// </summary>
        event EventHandler<FileEventArgs> FileEvent;

        /// <summary>
        /// Das Kennwort der Datei wurde geändert
        /// </summary>
        event EventHandler<PasswordChangedEventArgs> UserPasswordChangedEvent;
    }

    /// <summary>
    /// Was mit der Datenbankdatei geschah.
    /// </summary>
    public enum FileEventReason
    {
        /// <summary>
        /// Die Datei wurde geöffnet
        /// </summary>
        Open,

        /// <summary>
        /// Die Datei wird geschlossen
        /// </summary>
        Close
    }

    /// <summary>
    /// Ereignis an der Datenbankdatei.
    /// </summary>
    public class FileEventArgs : EventArgs
    {
        public FileEventArgs(FileEventReason reason)
        {
            Reason = reason;
        }

        /// <summary>
        /// Was geschah
        /// </summary>
        public FileEventReason Reason { get; }
    }

    /// <summary>
    /// Das Kennwort der Datenbankdatei wurde geändert.
    /// </summary>
    public class PasswordChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Das bisherige Kennwort
        /// </summary>
        public string OldUserPassword { get; set; }

        /// <summary>
        /// Das neue Kennwort
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// Das Kennwort des Datentresors wurde mitgeändert
        /// </summary>
        public bool DtPasswordChangedToo { get; set; }
    }
}
