namespace Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types.Update
{
    /// <summary>
    /// Grund, aus dem die Aktualisierung des Banking-Kerns nicht ausgeführt wurde.
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>Keine Ausnahme.</summary>
        None = 0,

        /// <summary>Die Aktualisierung wurde übergangen; die Kontoeinrichtung darf trotzdem starten.</summary>
        StartAddKonto = 1
    }
}
