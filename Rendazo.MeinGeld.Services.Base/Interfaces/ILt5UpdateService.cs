using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types.Update;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Prüft und installiert Aktualisierungen der Onlinebanking-Komponente.
    /// </summary>
    public interface ILt5UpdateService
    {
        /// <summary>
        /// Fortschritt der Installation
        /// </summary>
        event EventHandler<InstallProgressEventArgs> InstallProgress;

        /// <summary>
        /// Grund, aus dem die letzte Aktualisierung nicht ausgeführt wurde
        /// </summary>
        ExceptionType ExceptionType { get; }

        /// <summary>
        /// Fehlertext der letzten Aktualisierung
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Der Fehler der letzten Aktualisierung ist nur eine Warnung
        /// </summary>
        bool ErrorIsWarning { get; }

        /// <summary>
        /// Die anstehende Aktualisierung muss installiert werden
        /// </summary>
        bool BankingUpdateIsMandatory { get; }

        /// <summary>
        /// Aktualisierungen werden ohne Rückfrage installiert
        /// </summary>
        bool BankingUpdatesAutomatischInstallieren { get; }

        /// <summary>
        /// Prüft auf eine Aktualisierung und installiert sie; true, wenn die Komponente danach aktuell ist
        /// </summary>
        Task<bool> CheckAndInstallUpdate(bool install);

        /// <summary>
        /// true, wenn für die Bank eine Aktualisierung der Komponente vorliegt
        /// </summary>
        Task<bool> CheckUpdateForBank(string blz);
    }
}
