namespace Rendazo.Kontoticker.Interfaces
{
    /// <summary>
    /// Eine Buchung des Kontotickers.
    /// </summary>
    public interface IKontoTickerBuchung
    {
        /// <summary>
        /// ID der Buchung im Kontoticker
        /// </summary>
        int BuchungId { get; }

        /// <summary>
        /// Hash der Buchung, über den sie einer abgerufenen Buchung zugeordnet wird
        /// </summary>
        string Hash { get; }
    }
}
