namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Modul, für das eine Kontenauswahl gespeichert ist.
    /// </summary>
    public enum KontoAuswahlModule
    {
        Nichts = 0,
        NichtDefiniert = 1,
        Kontenuebersicht = 2,
        Auswertung = 3,
        Prognose = 4,
        Startseite = 5,
    }
}
