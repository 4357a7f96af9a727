using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Struktur für Auswertung von Buchungen, die neben dem
    /// Hauptobjekt einer Buchung auch Splitt-Buchungen enthalten kann.
    /// </summary>
    public interface IAuswertungBuchung : IAuswertungBuchungNonNullProperties
    {
        /// <summary>
        /// Tree key and parent key are long, while ID is int. Keep the tree keys unique across main
        /// and split bookings.
        /// </summary>
        long TreeviewKeyField { get; }

        /// <summary>
        /// used by TreeListView control and by BudgetVerwaltung/TimeSeriesInspector
        /// </summary>
        long TreeviewParentId { get; }

        int ID { get; }

        int BuchungID { get; set; }

        int? KontoID { get; set; }

        int? GegenkontoID { get; set; }

        /// <summary>
        /// Three separate transfer flags: with and without a counter-booking. Do not derive one
        /// from another.
        /// </summary>
        bool IsUmbuchung { get; }

        bool IsUmbuchungWithGegenbuchung { get; }

        bool IsUmbuchungWithoutGegenbuchung { get; }

        string GegenbuchungKontoName { get; }

        int? AdresseID { get; set; }

        string EmpfBLZ { get; set; }

        string EmpfKontonummer { get; set; }

        string Empfaenger { get; set; }

        string AnstehendeZahlungenString { get; }

        string Vorgang { get; set; }

        /// <summary>
        /// Five category slots. The ...NonNull variants in the base interface give int values for
        /// grouping.
        /// </summary>
        int KategorieID1 { get; set; }

        int KategorieID2 { get; set; }

        int KategorieID3 { get; set; }

        int KategorieID4 { get; set; }

        int KategorieID5 { get; set; }

        decimal MWSTSatz { get; set; }

        string Verwendungszweck { get; set; }
        string VerwendungszweckOhneUmbrueche { get; }

        string Notiz { get; set; }

        /// <summary>
        /// 0 = Einnahme, 1 = Ausgabe, 2 = Waehrungstausch
        /// </summary>
        int Buchungstyp { get; set; }

        /// <summary>
        /// 0 = Scheck, 1 = Lastschrift, 2 = UEberweisung, 3 Barauslage, 9 Sonstiges
        /// wird in ConnectionString der Bankschnittstelle verwendet
        /// </summary>
        int Art { get; set; }

        /// <summary>
        /// Wird für Gruppenverarbeitung verwendet, zusammen gehoerende Buchungen
        /// haben dieselbe SplittID
        /// </summary>
        int? SplittID { get; set; }

        decimal? Stand { get; set; }

        int? KennzeichnungID { get; set; }

        string TextSchluessel { get; set; }

        string TSErgaenzung { get; set; }

        bool KursManuell { get; set; }

        /// <summary>
        /// Rate for this booking. KursManuell marks it as entered by hand.
        /// </summary>
        decimal Kurs { get; set; }

        int? GegenBuchungID { get; set; }

        int? ErinnerungID { get; set; }

        int? TerminID { get; set; }

        decimal? StandHauswaehrung { get; set; }

        /// <summary>
        /// Property wird von Queries gesetzt, die Felder von Konto zu Buchung joinen
        /// </summary>
        string Kontoname { get; }

        int? SteuerRelevanz { get; }

        /// <summary>
        /// Anzahl der Dokumente, die dieser Buchung zugeordnet sind
        /// </summary>
        int AnzahlDokumente { get; }

        bool Legitimiert { get; set; }

        bool Gelesen { get; set; }

        /// <summary>
        /// Property muss von den Queries gefüllt sein
        /// </summary>
        string WaehrungKuerzel { get; }

        string BuchNummer { get; }

        bool Ausgabe { get; }

        /// <summary>
        /// Wie viele Splitts hat eine Buchung
        /// </summary>
        int SplitCount { get; }

        decimal Netto { get; }

        decimal Haben { get; }

        decimal Soll { get; }

        decimal HabenHauswaehrung { get; }

        decimal SollHauswaehrung { get; }

        decimal MWSTHauswaehrung { get; }

        decimal NettoHauswaehrung { get; }

        /// <summary>
        /// Wird zum Einlesen verwendet,
        /// damit keine Prioblemme mit Umbuchungen in ein
        /// Fremdwährungs-Konto auftreten müssen.
        /// </summary>
        bool IstAutomatischeGegenbuchung { get; }

        /// <summary>
        /// name of the referenced category belonging to KategorieID1
        /// </summary>
        string Kategoriename { get; }

        /// <summary>
        /// für Splitbuchungen evtl. mit 'Splitt|" am Anfang
        /// </summary>
        string KategorienameWithUmbuchung { get; }

        bool IsSplitKategorie { get; }

        string KategorieNamen { get; }

        string AdresseName { get; }

        string GruppeAlleEintraege { get; }

        string Kontotyp { get; }

        string KennzeichnungText { get; }

        /// <summary>
        /// Forecast kind. It lets forecast bookings be told apart from real ones.
        /// </summary>
        PrognoseBuchungType PrognoseType { get; }

        string CreditorID { get; set; }
        string MandateReference { get; set; }
        string EndToEndID { get; set; }
        string CustomerReference { get; set; }
        string DeviatingClient { get; set; }
        string DifferentOriginator { get; set; }
        string OriginatorID { get; set; }

        string KontoauszugNr { get; set; }

        Konto Konto { get; set; }

        bool UseInAuswertung { get; }

        Konto GegenKonto { get; set; }

        Adresse Adresse { get; set; }

        /// <summary>
        /// liefert alle untergeordneten Buchungen, wenn diese Buchung Hauptbuchung ist
        /// </summary>
        FixupCollection<Buchung> SplittBuchungSet { get; }

        Buchung SplittHauptBuchung { get; set; }

        Erinnerung Erinnerung { get; set; }

        Kategorie Kategorie1 { get; set; }

        Kategorie Kategorie2 { get; set; }

        Kategorie Kategorie3 { get; set; }

        Kategorie Kategorie4 { get; set; }

        Kategorie Kategorie5 { get; set; }

        string Kategorie1Name { get; }

        string Kategorie2Name { get; }

        string Kategorie3Name { get; }

        string Kategorie4Name { get; }

        string Kategorie5Name { get; }

        int? SteuerkategorieId { get; }

        Kategorie Steuerkategorie { get; }

        Kennzeichnung Kennzeichnung { get; set; }

        Termin Termin { get; set; }

        Buchung GegenBuchung { get; set; }

        void RaisePropertyChanged(string propertyName);

        /// <summary>
        /// Overload with a tax year next to a parameterless one. The result is exposed through
        /// Ansetzbar.
        /// </summary>
        decimal CalcAnsetzbar(int steuerjahr);

        void CalcAnsetzbar();

        decimal Ansetzbar { get; }

        bool MitAbschreibung { get; }

        decimal BetragVorschau { get; }

        decimal BetragHauswaehrung { get; set; }

        DateTime Buchungsdatum { get; set; }

        DateTime Valuta { get; set; }

        decimal Betrag { get; set; }

        /// <summary>
        /// Rounded views of amount, net, debit, credit and balance; sum the unrounded values and
        /// round afterwards.
        /// </summary>
        decimal BetragRounded { get; }

        decimal BetragHauswaehrungRounded { get; }

        decimal MWSTRounded { get; }

        decimal HabenRounded { get; }

        decimal NettoRounded { get; }

        decimal SollRounded { get; }

        decimal? StandRounded { get; }

        decimal? StandHauswaehrungRounded { get; }

        decimal NettoHauswaehrungRounded { get; }

        string Kontogruppierung { get; }

        string AdresseSpeichernUntern { get; }

        string ValutaDisplayText { get; }

        string BuchungsdatumDisplayText { get; }

        string AuswertungsdatumDisplayText { get; }

        bool IsDepotBuchung { get; }

        /// <summary>
        /// DateTime views of Valuta and Buchungsdatum, plus the date used for evaluation.
        /// </summary>
        DateTime ValutaDate { get; }

        DateTime BuchungsdatumDate { get; }

        DateTime Auswertungsdatum { get; }

        bool Fixkosten { get; set; }

        string FixkostenText { get; }

        IEnumerable<IAuswertungBuchung> AuswertungSplittBuchungSet { get; set; }

        IAuswertungBuchung AuswertungSplittHauptBuchung { get; set; }

        IAuswertungBuchung AuswertungGegenBuchung { get; set; }

        Vertrag Vertrag { get; }
        Vertragstyp Vertragstyp { get; }
    }

    /// <summary>
    /// Properties of IAuswertungBuchung for which a non null
    /// implementation is required
    /// </summary>
    public interface IAuswertungBuchungNonNullProperties
    {
        bool LegitimiertNonNull { get; }
        bool GelesenNonNull { get; }
        int KennzeichnungIdNonNull { get; }
        int AdresseIdNonNull { get; }
        int KategorieId1NonNull { get; }
        int KategorieId2NonNull { get; }
        int KategorieId3NonNull { get; }
        int KategorieId4NonNull { get; }
        int KategorieId5NonNull { get; }
        bool KontoAktivNonNull { get; }
        int SteuerkategorieIdNonNull { get; }
    }
}
