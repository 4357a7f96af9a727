using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types.Update;
using Rendazo.MeinGeld.Services.Interfaces;

namespace Rendazo.MeinGeld.Services.Base
{
    /// <summary>
    /// Aktualisierung der Onlinebanking-Komponente. Die Komponente dieses Programms bringt keinen Aktualisierungsdienst mit:
    /// es liegt nie eine Aktualisierung vor, die Komponente gilt damit als aktuell.
    /// </summary>
    public class Lt5UpdateService : ILt5UpdateService
    {
        /// <inheritdoc />
        public event EventHandler<InstallProgressEventArgs> InstallProgress;

        /// <inheritdoc />
        public ExceptionType ExceptionType { get; private set; }

        /// <inheritdoc />
        public string ErrorMessage { get; private set; }

        /// <inheritdoc />
        public bool ErrorIsWarning { get; private set; }

        /// <inheritdoc />
        public bool BankingUpdateIsMandatory => false;

        /// <inheritdoc />
        public bool BankingUpdatesAutomatischInstallieren => false;

        /// <inheritdoc />
        public Task<bool> CheckAndInstallUpdate(bool install)
        {
            ExceptionType = ExceptionType.None;
            ErrorMessage = string.Empty;
            ErrorIsWarning = false;
            InstallProgress?.Invoke(this, new InstallProgressEventArgs("Die Onlinebanking-Komponente ist aktuell.", 100));
            return Task.FromResult(true);
        }

        /// <inheritdoc />
        public Task<bool> CheckUpdateForBank(string blz)
        {
            return Task.FromResult(false);
        }
    }
}
