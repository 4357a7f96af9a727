namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Fehler beim Abgleich einer Buchung mit dem Bankumsatz.
    /// </summary>
    public enum AbgleichErrorTypes
    {
        Keiner = 0,
        BetragAbweichend = 1,
        DatumAbweichend = 2,
        NichtGefunden = 3,
    }
}
