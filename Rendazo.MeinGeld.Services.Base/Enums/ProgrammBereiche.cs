/*
 * Program areas of a persistent favourite, stored in Favorit.Bereich, which also holds
 * ProgrammGlobaleFunktionen numbers; the favourite's type decides which applies.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Programmbereich eines dauerhaften Favoriten (Spalte Favorit.Bereich).
    /// </summary>
    public enum ProgrammBereiche
    {
        Undefined = 0,
        Startseite = 1,
        Kontenuebersicht = 2,
        Buchungen = 3,
        Termine = 4,
        Auswertungen = 5,
        Budgets = 6,
        Finanzierung = 7,
        Wertpapiere = 8,
        Adressen = 9,
        Dokumente = 10,
        Vertraege = 11,
    }
}
