/*
 * Declares get/set properties for a record keyed by KategorieID, mostly nullable ints and
 * decimals. Each of its three strings has paired Set...Safe overloads, and Fixkosten is the only
 * non-nullable bool.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKategoriePlain
    {
        int KategorieID { get; set; }
        int? SortierID { get; set; }
        int? BaumID { get; set; }
        string Kategoriename { get; set; }
        bool SetKategorienameSafe(string newContent);
        bool SetKategorienameSafe(string newContent, bool exceptOnCut);
        string Kategoriebezeichnung { get; set; }
        bool SetKategoriebezeichnungSafe(string newContent);
        bool SetKategoriebezeichnungSafe(string newContent, bool exceptOnCut);
        /// <summary>
        /// The numbered series KategorieIDBaum2 to KategorieIDBaum5 sits beside BaumID, and all are
        /// int?, so any level may be unset.
        /// </summary>
        int? KategorieIDBaum2 { get; set; }
        int? KategorieIDBaum3 { get; set; }
        int? KategorieIDBaum4 { get; set; }
        int? KategorieIDBaum5 { get; set; }
        decimal? MwstSatz { get; set; }
        int? ZeitraumMonat { get; set; }
        int? Vorzeichen { get; set; }
        int? Startseite { get; set; }
        int? FahrzeugID { get; set; }
        int? VerbraucherID { get; set; }
        string Kennzahl { get; set; }
        bool SetKennzahlSafe(string newContent);
        bool SetKennzahlSafe(string newContent, bool exceptOnCut);
        int? Folge { get; set; }
        int? Ident { get; set; }
        int? TC_LeftID { get; set; }
        int? TC_RightID { get; set; }
        byte[] SSMA_TimeStamp { get; set; }
        bool? SteuerRelevant { get; set; }
        bool? Inaktiv { get; set; }
        /// <summary>
        /// Fixkosten cannot hold null, unlike SteuerRelevant and Inaktiv, so mapping it from a
        /// nullable source needs a fallback value.
        /// </summary>
        bool Fixkosten { get; set; }


    }
}
