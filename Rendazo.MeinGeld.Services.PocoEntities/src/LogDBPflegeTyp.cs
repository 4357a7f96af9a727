/*
 * Enumerates entity kinds as explicit int codes 0 to 16. Unbekannt is 0, so it is also the value
 * of a field of this type that has not been set.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public enum LogDBPflegeTyp : int
    {
        Unbekannt = 0,
        Buchung = 1,
        Adresse = 2,
        Termin = 3,
        Kategorie = 4,
        Konto = 5,
        Bericht = 6,
        Regel = 7,
        Ausgangskorb = 8,
        BudgetDetail = 9,
        BudgetZuordnung = 10,
        Budget = 11,
        DokumentArt = 12,
        Keyword = 13,
        KeywordDokumentArt = 14,
        Umbuchung = 15,
        Tankbeleg = 16,
    }
}
