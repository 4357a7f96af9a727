namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Programmgruppe eines Favoriten (Spalte Favorit.Gruppe).
    /// </summary>
    public enum ProgrammGruppe
    {
        Undefined = 0,
        Konten = 1,
        Zahlungsverkehr = 2,
        Auswertungen = 3,
        Verwaltung = 4,
        Extras = 5,
    }
}
