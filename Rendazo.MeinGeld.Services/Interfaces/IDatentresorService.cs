using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Der Datentresor der Onlinebanking-Komponente: hält die PINs der Konten, geschützt durch ein Kennwort.
    /// </summary>
    public interface IDatentresorService
    {
        /// <summary>
        /// Ist der Datentresor geöffnet
        /// </summary>
        bool IsDtOpen { get; }

        /// <summary>
        /// Pfad der Datentresordatei
        /// </summary>
        string GetDatentresorDatei();

        /// <summary>
        /// Öffnet den Datentresor mit dem gespeicherten Kennwort, falls eingestellt
        /// </summary>
        void OpenDt();

        /// <summary>
        /// Öffnet den Datentresor mit dem Kennwort; 0 bei Erfolg, sonst ein Fehlercode
        /// </summary>
        int OpenDt(string dtPin);

        /// <summary>
        /// Speichert das Kennwort des Datentresors in den Einstellungen
        /// </summary>
        void SetPassword(string password);

        /// <summary>
        /// Steht das Konto im Datentresor
        /// </summary>
        bool CheckKonto(Konto konto);

        /// <summary>
        /// Übernimmt das Konto in den Datentresor
        /// </summary>
        void KontoInDtUebernehmen(Konto konto, bool showMessage);

        /// <summary>
        /// Übernimmt das Konto mit der PIN in den Datentresor
        /// </summary>
        void KontoInDtUebernehmen(Konto konto, string pin);
    }
}
