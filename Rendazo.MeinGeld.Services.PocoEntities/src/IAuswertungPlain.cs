/*
 * Declares the read/write settings of one Auswertung record: mostly nullable ints, flags, decimals
 * and dates, plus several strings named as lists. Each string property has two SetXSafe overloads
 * returning bool, one with an exceptOnCut flag, and the implementing class decides their
 * behaviour. The int key is the only value-type member that cannot be null, so every other setting
 * can report that no value was stored.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IAuswertungPlain
    {
        /// <summary>
        /// A non-nullable key whose default value is 0.
        /// </summary>
        int AuswertungID { get; set; }

        /// <summary>
        /// ParentID is nullable, so HasValue distinguishes "no parent stored" from an id of 0.
        /// </summary>
        Nullable<int> ParentID { get; set; }

        Nullable<int> ReportID { get; set; }

        System.String Name { get; set; }

        bool SetNameSafe(System.String newContent);

        bool SetNameSafe(System.String newContent, bool exceptOnCut);

        System.String Beschreibung { get; set; }

        bool SetBeschreibungSafe(System.String newContent);

        bool SetBeschreibungSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> Diagrammtyp { get; set; }

        /// <summary>
        /// Each Zeige... flag has three states. ZeigeAlleWerte ?? false treats null as false, while
        /// ZeigeAlleWerte != false treats null as true, so the chosen test decides what an unset
        /// flag does.
        /// </summary>
        Nullable<bool> ZeigeAlleWerte { get; set; }

        Nullable<int> TopXWerte { get; set; }

        Nullable<int> BarModel { get; set; }

        Nullable<int> PieModel { get; set; }

        Nullable<int> DonutModel { get; set; }

        Nullable<bool> ZeigeLabel { get; set; }

        /// <summary>
        /// Radius, MarkerGroesse and Transparenz are plain nullable decimals. The interface
        /// enforces no range on them, so any bounds checks belong to the caller or the implementer.
        /// </summary>
        Nullable<decimal> Radius { get; set; }

        Nullable<bool> ZeigeMarker { get; set; }

        Nullable<decimal> MarkerGroesse { get; set; }

        Nullable<int> MarkerModel { get; set; }

        Nullable<bool> ZeigeSpiegelung { get; set; }

        Nullable<bool> ZeigeUnterschiedlicheFarben { get; set; }

        Nullable<bool> Rotiere { get; set; }

        Nullable<decimal> Transparenz { get; set; }

        Nullable<bool> Animiere { get; set; }

        Nullable<bool> ZeigeGitterlinien { get; set; }

        Nullable<int> Sortierung { get; set; }

        Nullable<int> Zeitraum { get; set; }

        Nullable<int> Zeitraum2 { get; set; }

        /// <summary>
        /// The interface does not require ZeitraumVon to precede ZeitraumBis. ZeitraumVon &lt;=
        /// ZeitraumBis is false when either value is null, so test HasValue before treating the
        /// pair as a range.
        /// </summary>
        Nullable<System.DateTime> ZeitraumVon { get; set; }

        Nullable<System.DateTime> ZeitraumBis { get; set; }

        Nullable<System.DateTime> Zeitraum2Von { get; set; }

        Nullable<System.DateTime> Zeitraum2Bis { get; set; }

        Nullable<int> Buchungsdatumstyp { get; set; }

        Nullable<int> Betragsfilter { get; set; }

        /// <summary>
        /// No order is enforced between Betragswert and BetragswertMax. For example, 50m &gt; null
        /// is false, and so is 50m &lt;= null, so both bounds need a null check before use.
        /// </summary>
        Nullable<decimal> Betragswert { get; set; }

        Nullable<decimal> BetragswertMax { get; set; }

        Nullable<int> Betragsart { get; set; }

        Nullable<bool> EinschrAnw { get; set; }

        /// <summary>
        /// The interface fixes no format for the text in the ...Liste strings. Any parsing rule
        /// lives outside this contract.
        /// </summary>
        System.String EmpfaengerListe { get; set; }

        bool SetEmpfaengerListeSafe(System.String newContent);

        bool SetEmpfaengerListeSafe(System.String newContent, bool exceptOnCut);

        Nullable<bool> ZeigeUnbekannt { get; set; }

        System.String KontenListe { get; set; }

        bool SetKontenListeSafe(System.String newContent);

        bool SetKontenListeSafe(System.String newContent, bool exceptOnCut);

        System.String DepotListe { get; set; }

        bool SetDepotListeSafe(System.String newContent);

        bool SetDepotListeSafe(System.String newContent, bool exceptOnCut);

        Nullable<bool> ZeigeGewinne { get; set; }

        Nullable<bool> ZeigeVerluste { get; set; }

        Nullable<bool> ZeigeAenderungen { get; set; }

        System.String KategorieListe { get; set; }

        bool SetKategorieListeSafe(System.String newContent);

        bool SetKategorieListeSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> Kategorietyp { get; set; }

        Nullable<bool> ZeigeKeine { get; set; }

        Nullable<bool> ZeigeSplit { get; set; }

        Nullable<bool> ZeigeUmbuchungen { get; set; }

        System.String StandortListe { get; set; }

        bool SetStandortListeSafe(System.String newContent);

        bool SetStandortListeSafe(System.String newContent, bool exceptOnCut);

        System.String Buchungsart { get; set; }

        bool SetBuchungsartSafe(System.String newContent);

        bool SetBuchungsartSafe(System.String newContent, bool exceptOnCut);

        Nullable<decimal> Mwst { get; set; }

        System.String Suchtext { get; set; }

        bool SetSuchtextSafe(System.String newContent);

        bool SetSuchtextSafe(System.String newContent, bool exceptOnCut);

        System.String SucheInListe { get; set; }

        bool SetSucheInListeSafe(System.String newContent);

        bool SetSucheInListeSafe(System.String newContent, bool exceptOnCut);

        System.String KennzeichnungListe { get; set; }

        bool SetKennzeichnungListeSafe(System.String newContent);

        bool SetKennzeichnungListeSafe(System.String newContent, bool exceptOnCut);

        System.String FahrzeugListe { get; set; }

        bool SetFahrzeugListeSafe(System.String newContent);

        bool SetFahrzeugListeSafe(System.String newContent, bool exceptOnCut);

        Nullable<bool> FasseZusammen { get; set; }

        /// <summary>
        /// Arrays compare by reference with ==, so compare the timestamp's contents when checking
        /// two records.
        /// </summary>
        byte[] SSMA_TimeStamp { get; set; }
    }
}
