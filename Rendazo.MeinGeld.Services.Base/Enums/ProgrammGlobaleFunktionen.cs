namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Globale Funktion eines Favoriten (Spalte Favorit.Bereich).
    /// </summary>
    public enum ProgrammGlobaleFunktionen
    {
        Undefined = 0,
        Umsatzabfrage = 1,
        NeueBuchung = 2,
        NeueUeberweisung = 3,
        Datensicherung = 4,
        Einstellungen = 5,
    }
}
