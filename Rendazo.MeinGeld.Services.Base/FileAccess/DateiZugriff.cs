using System;

namespace Rendazo.MeinGeld.Services.FileAccess
{
    /// <summary>
    /// Die Datenbankdatei, die das Programm beim Start geöffnet hat.
    /// </summary>
    public class DateiZugriff : IFileAccess
    {
        public DateiZugriff(string filename, string password)
        {
            Filename = filename;
            Password = password;
        }

        /// <inheritdoc />
        public string Filename { get; }

        /// <inheritdoc />
        public string Password { get; }

        /// <inheritdoc />
        public event EventHandler<FileEventArgs> FileEvent;

        /// <inheritdoc />
        public event EventHandler<PasswordChangedEventArgs> UserPasswordChangedEvent;
    }
}
