/*
 * Builds a fixed, in-memory catalogue of entity set descriptions and answers lookups against it.
 * The constructor creates an empty list and then fills it through Init with one ModelSetInfo per
 * entity type, each carrying five strings and a Type, with the same third string in every row.
 * Callers can enumerate the catalogue in insertion order through either GetEnumerator. They can
 * also ask GetNameOfPrimaryColumn for the PKColumnName of the first entry whose TableName equals a
 * given string. Nothing after the constructor changes the list, so every instance holds the same
 * rows in the same order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities;

/// <summary>
/// Each instance builds its own copy of the catalogue, so constructing many of them repeats the
/// whole Init work and allocation.
/// </summary>
public class ModelSetInfos : IModelSetInfos
{
	#region Fields (1)

	/// <summary>
	/// Backing store for the catalogue. Being readonly, it can only be assigned in the constructor,
	/// and it leaves the class only as enumerators, so Init is its only writer.
	/// </summary>
	private readonly List<IModelSetInfo> _list;

	#endregion Fields

	#region Constructors (1)

	/// <summary>
	/// Initializes a new instance of the ModelSetInfos class.
	/// </summary>
	public ModelSetInfos()
	{
		// The list must exist before Init runs, because Init only calls Add on it; swapping these
		// two lines would throw a NullReferenceException.
		_list = new List<IModelSetInfo>();
		// Init runs once per instance, from here only, so the catalogue is complete before any
		// caller can enumerate or query it.
		Init();
	}

	#endregion Constructors

	#region IEnumerable<IModelSetInfo> Members

	/// <summary>
	/// The attribute only silences the code-analysis rule CA1062 for this method and has no effect
	/// at run time.
	/// </summary>
	[SuppressMessage("", "CA1062:Argument 1 is null", Justification = "CodeAnalysis findet nicht, dass Argument 1 definitiv nicht null sein kann.")]
	public IEnumerator<IModelSetInfo> GetEnumerator()
	{
		// Items come out in the order Init added them. A List enumerator fails if the list changes
		// mid-iteration, but nothing in this class modifies the list after construction.
		return _list.GetEnumerator();
	}

	#endregion IEnumerable<IModelSetInfo> Members

	#region IEnumerable Members

	/// <summary>
	/// Explicit implementation for the non-generic IEnumerable, used when the object is enumerated
	/// without a type argument. It returns the same list enumerator, so both views see identical
	/// items.
	/// </summary>
	IEnumerator IEnumerable.GetEnumerator()
	{
		return _list.GetEnumerator();
	}
	#endregion IEnumerable Members

	#region IModelSetInfos Members

	public string GetNameOfPrimaryColumn(string tableName)
	{
		// Linear scan over every entry, comparing with string ==, which is ordinal and
		// case-sensitive. If several entries share a TableName, only the first one added is ever
		// matched. A null tableName matches only an entry whose TableName is also null.
		IModelSetInfo modelSetInfo = _list.FirstOrDefault(i => i.TableName == tableName);
		// An unknown name yields string.Empty rather than null, so callers cannot tell a missing
		// table from an entry whose key column name is empty. For example, "konto" would miss an
		// entry whose TableName is "Konto".
		if (modelSetInfo == null)
		{
			return string.Empty;
		}
		// Example: for an entry with TableName "Konto" and PKColumnName "KontoID",
		// GetNameOfPrimaryColumn("Konto") returns "KontoID" with its casing exactly as stored.
		return modelSetInfo.PKColumnName;
	}
	#endregion IModelSetInfos Members

	#region Methods (1)

	// Private Methods (1)

	private void Init()
	{
		// Each row passes five strings and the entity Type. In every row the fourth string equals
		// the name of the type given to typeof, while the first and second strings sometimes
		// differ from it. Code that relies on one of these strings therefore cannot assume the
		// others match.
		_list.Add(new ModelSetInfo("Adresse", "AdresseSet", "MeinGeldDBCEModel", "Adresse", "AdresseID", typeof(Adresse)));
		_list.Add(new ModelSetInfo("Anwendung", "AnwendungSet", "MeinGeldDBCEModel", "Anwendung", "AnwendungID", typeof(Anwendung)));
		_list.Add(new ModelSetInfo("Ausgangskorb", "Ausgangskorbs", "MeinGeldDBCEModel", "Ausgangskorb", "AusgangskorbID", typeof(Ausgangskorb)));
		// The fifth string here is "Id", while the neighbouring rows use names ending in "ID".
		// Since stored values are returned verbatim, these remain distinct strings under exact
		// comparison.
		_list.Add(new ModelSetInfo("AuswertungNeu", "AuswertungNeuSet", "MeinGeldDBCEModel", "AuswertungNeu", "Id", typeof(AuswertungNeu)));
		_list.Add(new ModelSetInfo("Auswertung", "Auswertungs", "MeinGeldDBCEModel", "Auswertung", "AuswertungID", typeof(Auswertung)));
		_list.Add(new ModelSetInfo("AutoKatMapping", "AutoKatMapping", "MeinGeldDBCEModel", "AutoKatMapping", "AutoKatMappingID", typeof(AutoKatMapping)));
		_list.Add(new ModelSetInfo("Bankverbindung", "BankverbindungSet", "MeinGeldDBCEModel", "Bankverbindung", "BankverbindungID", typeof(Bankverbindung)));
		_list.Add(new ModelSetInfo("Baum", "Baums", "MeinGeldDBCEModel", "Baum", "BaumID", typeof(Baum)));
		_list.Add(new ModelSetInfo("BausparFoerder", "BausparFoerders", "MeinGeldDBCEModel", "BausparFoerder", "BausparFoerderID", typeof(BausparFoerder)));
		_list.Add(new ModelSetInfo("Bauspar", "Bauspars", "MeinGeldDBCEModel", "Bauspar", "BausparID", typeof(Bauspar)));
		_list.Add(new ModelSetInfo("BausparSonder", "BausparSonders", "MeinGeldDBCEModel", "BausparSonder", "BausparSonderID", typeof(BausparSonder)));
		// This row uses a bare "ID" as its fifth string, a third spelling next to "Id" and the
		// longer names ending in ID.
		_list.Add(new ModelSetInfo("Bauspartarife", "Bauspartarife", "MeinGeldDBCEModel", "Bauspartarife", "ID", typeof(Bauspartarife)));
		_list.Add(new ModelSetInfo("Bericht", "Berichts", "MeinGeldDBCEModel", "Bericht", "BerichtID", typeof(Bericht)));
		_list.Add(new ModelSetInfo("BestandsdepotOrder", "BestandsdepotOrder", "MeinGeldDBCEModel", "BestandsdepotOrder", "BestandsdepotOrderID", typeof(BestandsdepotOrder)));
		_list.Add(new ModelSetInfo("Branche", "Branches", "MeinGeldDBCEModel", "Branche", "BrancheID", typeof(Branche)));
		_list.Add(new ModelSetInfo("Browserfavorit", "BrowserfavoritSet", "MeinGeldDBCEModel", "Browserfavorit", "BrowserfavoritID", typeof(Browserfavorit)));
		_list.Add(new ModelSetInfo("BSEBuchung", "BSEBuchungs", "MeinGeldDBCEModel", "BSEBuchung", "BSEBuchungID", typeof(BSEBuchung)));
		_list.Add(new ModelSetInfo("BSEDokument", "BSEDokuments", "MeinGeldDBCEModel", "BSEDokument", "BSEDokumentID", typeof(BSEDokument)));
		_list.Add(new ModelSetInfo("BSEMerkzettel", "BSEMerkzettels", "MeinGeldDBCEModel", "BSEMerkzettel", "BSEMerkzettelID", typeof(BSEMerkzettel)));
		_list.Add(new ModelSetInfo("BSETankQuittung", "BSETankQuittungs", "MeinGeldDBCEModel", "BSETankQuittung", "BSETankQuittungID", typeof(BSETankQuittung)));
		_list.Add(new ModelSetInfo("BSEVerbrauch", "BSEVerbrauch", "MeinGeldDBCEModel", "BSEVerbrauch", "BSEVerbrauchID", typeof(BSEVerbrauch)));
		_list.Add(new ModelSetInfo("BSVorFoerder", "BSVorFoerders", "MeinGeldDBCEModel", "BSVorFoerder", "HypoFoerderID", typeof(BSVorFoerder)));
		_list.Add(new ModelSetInfo("BSVor", "BSVors", "MeinGeldDBCEModel", "BSVor", "HypoID", typeof(BSVor)));
		_list.Add(new ModelSetInfo("BSVorSonder", "BSVorSonders", "MeinGeldDBCEModel", "BSVorSonder", "HypoSonderID", typeof(BSVorSonder)));
		_list.Add(new ModelSetInfo("Buchung", "Buchungs", "MeinGeldDBCEModel", "Buchung", "BuchungID", typeof(Buchung)));
		// Here the first two strings are identical, while other rows add a suffix such as Set or s
		// to the second. No single rule derives one from the other.
		_list.Add(new ModelSetInfo("Budget", "Budget", "MeinGeldDBCEModel", "Budget", "BudgetID", typeof(Budget)));
		_list.Add(new ModelSetInfo("BudgetDetail", "BudgetDetail", "MeinGeldDBCEModel", "BudgetDetail", "BudgetDetailID", typeof(BudgetDetail)));
		_list.Add(new ModelSetInfo("BudgetZuordnung", "BudgetZuordnung", "MeinGeldDBCEModel", "BudgetZuordnung", "BudgetZuordnungID", typeof(BudgetZuordnung)));
		_list.Add(new ModelSetInfo("CarMaFahrtenbuch", "CarMaFahrtenbuches", "MeinGeldDBCEModel", "CarMaFahrtenbuch", "FahrtenbuchID", typeof(CarMaFahrtenbuch)));
		_list.Add(new ModelSetInfo("CarMaKostenerfassung", "CarMaKostenerfassungs", "MeinGeldDBCEModel", "CarMaKostenerfassung", "KostenID", typeof(CarMaKostenerfassung)));
		// The fifth string "VertragID" also appears in the Vertrag row. These column names are
		// therefore not unique across entries and cannot be used to find a row in reverse.
		_list.Add(new ModelSetInfo("CarMaVertrag", "CarMaVertrags", "MeinGeldDBCEModel", "CarMaVertrag", "VertragID", typeof(CarMaVertrag)));
		_list.Add(new ModelSetInfo("CarMaWartung", "CarMaWartungs", "MeinGeldDBCEModel", "CarMaWartung", "WartungID", typeof(CarMaWartung)));
		_list.Add(new ModelSetInfo("DepotBuchung", "DepotBuchungs", "MeinGeldDBCEModel", "DepotBuchung", "DepotBuchungID", typeof(DepotBuchung)));
		_list.Add(new ModelSetInfo("DepotOrder", "DepotOrders", "MeinGeldDBCEModel", "DepotOrder", "DepotOrderID", typeof(DepotOrder)));
		_list.Add(new ModelSetInfo("DokumentArt", "DokumentArts", "MeinGeldDBCEModel", "DokumentArt", "DokumentArtID", typeof(DokumentArt)));
		_list.Add(new ModelSetInfo("DokumentInOrdner", "DokumentInOrdners", "MeinGeldDBCEModel", "DokumentInOrdner", "DokumentInOrdnerID", typeof(DokumentInOrdner)));
		_list.Add(new ModelSetInfo("DokumentKeyword", "DokumentKeywords", "MeinGeldDBCEModel", "DokumentKeyword", "DokumentKeywordID", typeof(DokumentKeyword)));
		_list.Add(new ModelSetInfo("DokumentOrdner", "DokumentOrdners", "MeinGeldDBCEModel", "DokumentOrdner", "DokumentOrdnerID", typeof(DokumentOrdner)));
		_list.Add(new ModelSetInfo("Dokument", "Dokuments", "MeinGeldDBCEModel", "Dokument", "DokumentID", typeof(Dokument)));
		_list.Add(new ModelSetInfo("DokumentZuordnung", "DokumentZuordnungs", "MeinGeldDBCEModel", "DokumentZuordnung", "DokumentZuordnungID", typeof(DokumentZuordnung)));
		_list.Add(new ModelSetInfo("Druckvorlage", "Druckvorlages", "MeinGeldDBCEModel", "Druckvorlage", "DruckvorlageID", typeof(Druckvorlage)));
		_list.Add(new ModelSetInfo("Erinnerung", "Erinnerungs", "MeinGeldDBCEModel", "Erinnerung", "ErinnerungID", typeof(Erinnerung)));
		_list.Add(new ModelSetInfo("ErrorReport", "ErrorReports", "MeinGeldDBCEModel", "ErrorReport", "ReportID", typeof(ErrorReport)));
		_list.Add(new ModelSetInfo("Favorit", "Favorit", "MeinGeldDBCEModel", "Favorit", "FavoritID", typeof(Favorit)));
		_list.Add(new ModelSetInfo("Filter", "Filters", "MeinGeldDBCEModel", "Filter", "FilterID", typeof(Filter)));
		_list.Add(new ModelSetInfo("FPlanMaster", "FPlanMasters", "MeinGeldDBCEModel", "FPlanMaster", "FPlanMasterID", typeof(FPlanMaster)));
		_list.Add(new ModelSetInfo("Gehaltsrechner", "Gehaltsrechners", "MeinGeldDBCEModel", "Gehaltsrechner", "GehaltsrechnerID", typeof(Gehaltsrechner)));
		// The first string is "Hinweis", but the type and the fourth string are "Hinwei". A lookup
		// keyed on one form will not find the other, since the only comparison in this class is
		// exact.
		_list.Add(new ModelSetInfo("Hinweis", "Hinweis", "MeinGeldDBCEModel", "Hinwei", "HinweisID", typeof(Hinwei)));
		_list.Add(new ModelSetInfo("HypoTarife", "HypoTarife", "MeinGeldDBCEModel", "HypoTarife", "Index", typeof(HypoTarife)));
		_list.Add(new ModelSetInfo("HypothFoerder", "HypothFoerders", "MeinGeldDBCEModel", "HypothFoerder", "HypothFoerderID", typeof(HypothFoerder)));
		_list.Add(new ModelSetInfo("Hypoth", "Hypoths", "MeinGeldDBCEModel", "Hypoth", "HypothID", typeof(Hypoth)));
		_list.Add(new ModelSetInfo("HypothSonder", "HypothSonders", "MeinGeldDBCEModel", "HypothSonder", "HypothSonderID", typeof(HypothSonder)));
		_list.Add(new ModelSetInfo("Info", "Infoes", "MeinGeldDBCEModel", "Info", "InfoID", typeof(Info)));
		_list.Add(new ModelSetInfo("KategorieMuster", "KategorieMusterSet", "MeinGeldDBCEModel", "KategorieMuster", "Id", typeof(KategorieMuster)));
		_list.Add(new ModelSetInfo("Kategorie", "Kategories", "MeinGeldDBCEModel", "Kategorie", "KategorieID", typeof(Kategorie)));
		_list.Add(new ModelSetInfo("Kennzeichnung", "Kennzeichnungs", "MeinGeldDBCEModel", "Kennzeichnung", "KennzeichnungID", typeof(Kennzeichnung)));
		_list.Add(new ModelSetInfo("KeywordDokumentArt", "KeywordDokumentArts", "MeinGeldDBCEModel", "KeywordDokumentArt", "KeywordDokumentArtID", typeof(KeywordDokumentArt)));
		_list.Add(new ModelSetInfo("Keyword", "Keywords", "MeinGeldDBCEModel", "Keyword", "KeywordID", typeof(Keyword)));
		_list.Add(new ModelSetInfo("KeywordVertragstyp", "KeywordVertragstyps", "MeinGeldDBCEModel", "KeywordVertragstyp", "KeywordVertragstypID", typeof(KeywordVertragstyp)));
		_list.Add(new ModelSetInfo("Kontakt", "KontaktSet", "MeinGeldDBCEModel", "Kontakt", "KontaktID", typeof(Kontakt)));
		_list.Add(new ModelSetInfo("Kontenauswahl", "KontenauswahlSet", "MeinGeldDBCEModel", "Kontenauswahl", "KontenauswahlID", typeof(Kontenauswahl)));
		_list.Add(new ModelSetInfo("Kontengruppen", "Kontengruppens", "MeinGeldDBCEModel", "Kontengruppen", "KontengruppenID", typeof(Kontengruppen)));
		_list.Add(new ModelSetInfo("Konto", "Kontoes", "MeinGeldDBCEModel", "Konto", "KontoID", typeof(Konto)));
		_list.Add(new ModelSetInfo("Kontotyp", "Kontotyps", "MeinGeldDBCEModel", "Kontotyp", "KontotypID", typeof(Kontotyp)));
		// This row has the same split as the Hinweis row: "Kurs" against the type Kur. The
		// Lebens/Leben and WaehrungKurs/WaehrungKur rows follow the same pattern.
		_list.Add(new ModelSetInfo("Kurs", "Kurs", "MeinGeldDBCEModel", "Kur", "KursID", typeof(Kur)));
		_list.Add(new ModelSetInfo("Land", "Lands", "MeinGeldDBCEModel", "Land", "LandID", typeof(Land)));
		_list.Add(new ModelSetInfo("Lebens", "Lebens", "MeinGeldDBCEModel", "Leben", "LebensID", typeof(Leben)));
		_list.Add(new ModelSetInfo("LebensFoerder", "LebensFoerders", "MeinGeldDBCEModel", "LebensFoerder", "LebensFoerderID", typeof(LebensFoerder)));
		_list.Add(new ModelSetInfo("LogDBPflege", "LogDBPflege", "MeinGeldDBCEModel", "LogDBPflege", "LogDBPflegeID", typeof(LogDBPflege)));
		_list.Add(new ModelSetInfo("OnlineHistory", "OnlineHistories", "MeinGeldDBCEModel", "OnlineHistory", "OnlineHistoryID", typeof(OnlineHistory)));
		_list.Add(new ModelSetInfo("OnlineName", "OnlineNameSet", "MeinGeldDBCEModel", "OnlineName", "OnlineNameID", typeof(OnlineName)));
		_list.Add(new ModelSetInfo("PerformanceLog", "PerformanceLog", "MeinGeldDBCEModel", "PerformanceLog", "PerformanceLogID", typeof(PerformanceLog)));
		// Unlike most rows, the fifth string here is "Datum" rather than a name ending in ID.
		// Similar exceptions are "Index", "Modul" and "Id".
		_list.Add(new ModelSetInfo("PEX", "PEX", "MeinGeldDBCEModel", "PEX", "Datum", typeof(PEX)));
		_list.Add(new ModelSetInfo("Platz", "Platzs", "MeinGeldDBCEModel", "Platz", "PlatzID", typeof(Platz)));
		_list.Add(new ModelSetInfo("ProgrammMeldung", "ProgrammMeldungs", "MeinGeldDBCEModel", "ProgrammMeldung", "ProgrammMeldungID", typeof(ProgrammMeldung)));
		_list.Add(new ModelSetInfo("Quittung", "Quittungen", "MeinGeldDBCEModel", "Quittung", "QuittungID", typeof(Quittung)));
		_list.Add(new ModelSetInfo("Regelverwaltung", "Regelverwaltungs", "MeinGeldDBCEModel", "Regelverwaltung", "RegelverwaltungID", typeof(Regelverwaltung)));
		_list.Add(new ModelSetInfo("ScreenParser", "ScreenParsers", "MeinGeldDBCEModel", "ScreenParser", "ScreenParserID", typeof(ScreenParser)));
		_list.Add(new ModelSetInfo("Segment", "Segments", "MeinGeldDBCEModel", "Segment", "SegmentID", typeof(Segment)));
		_list.Add(new ModelSetInfo("SepaBankseitigeEmpfaenger", "SepaBankseitigeEmpfaengers", "MeinGeldDBCEModel", "SepaBankseitigeEmpfaenger", "SepaBankseitigeEmpfaengerID", typeof(SepaBankseitigeEmpfaenger)));
		_list.Add(new ModelSetInfo("StartseitenBlock", "StartseitenBloecke", "MeinGeldDBCEModel", "StartseitenBlock", "StartseitenBlockID", typeof(StartseitenBlock)));
		_list.Add(new ModelSetInfo("Startseite", "Startseites", "MeinGeldDBCEModel", "Startseite", "StartseiteID", typeof(Startseite)));
		// The fifth string starts in lower case. Because GetNameOfPrimaryColumn returns stored
		// values unchanged, callers that compare it with other names get the lower-case form.
		_list.Add(new ModelSetInfo("Steuerschaetzer", "Steuerschaetzers", "MeinGeldDBCEModel", "Steuerschaetzer", "steuerjahrID", typeof(Steuerschaetzer)));
		_list.Add(new ModelSetInfo("Termin", "Termins", "MeinGeldDBCEModel", "Termin", "TerminID", typeof(Termin)));
		_list.Add(new ModelSetInfo("Userdaten", "Userdatens", "MeinGeldDBCEModel", "Userdaten", "UserdatenID", typeof(Userdaten)));
		_list.Add(new ModelSetInfo("UserFilter", "UserFilterSet", "MeinGeldDBCEModel", "UserFilter", "Id", typeof(UserFilter)));
		_list.Add(new ModelSetInfo("VDAutoBenzin", "VDAutoBenzins", "MeinGeldDBCEModel", "VDAutoBenzin", "VDAutoBenzinID", typeof(VDAutoBenzin)));
		_list.Add(new ModelSetInfo("VDAutoTyp", "VDAutoTyps", "MeinGeldDBCEModel", "VDAutoTyp", "VDAutoTypID", typeof(VDAutoTyp)));
		_list.Add(new ModelSetInfo("VdSwhDaten", "VdSwhDatens", "MeinGeldDBCEModel", "VdSwhDaten", "AbleseID", typeof(VdSwhDaten)));
		_list.Add(new ModelSetInfo("VdSwhGrundwert", "VdSwhGrundwerts", "MeinGeldDBCEModel", "VdSwhGrundwert", "GrundwertID", typeof(VdSwhGrundwert)));
		_list.Add(new ModelSetInfo("VdSwhZaehler", "VdSwhZaehlers", "MeinGeldDBCEModel", "VdSwhZaehler", "ZaehlerId", typeof(VdSwhZaehler)));
		// typeof(Version) binds by normal C# name lookup, which searches this namespace and its
		// enclosing namespaces before the imported ones. A Version type declared here therefore
		// wins over any same-named imported type.
		_list.Add(new ModelSetInfo("Version", "Versions", "MeinGeldDBCEModel", "Version", "Modul", typeof(Version)));
		_list.Add(new ModelSetInfo("Versionshistorie", "Versionshistories", "MeinGeldDBCEModel", "Versionshistorie", "VersionshistorieID", typeof(Versionshistorie)));
		_list.Add(new ModelSetInfo("Vertrag", "Vertraege", "MeinGeldDBCEModel", "Vertrag", "VertragID", typeof(Vertrag)));
		_list.Add(new ModelSetInfo("VertragKeyword", "VertragKeywords", "MeinGeldDBCEModel", "VertragKeyword", "VertragKeywordID", typeof(VertragKeyword)));
		_list.Add(new ModelSetInfo("Vertragstyp", "Vertragstyps", "MeinGeldDBCEModel", "Vertragstyp", "VertragstypID", typeof(Vertragstyp)));
		_list.Add(new ModelSetInfo("VertragZuordnung", "VertragZuordnungs", "MeinGeldDBCEModel", "VertragZuordnung", "VertragZuordnungID", typeof(VertragZuordnung)));
		_list.Add(new ModelSetInfo("Vorlage", "Vorlages", "MeinGeldDBCEModel", "Vorlage", "VorlageID", typeof(Vorlage)));
		_list.Add(new ModelSetInfo("WaehrungKurs", "WaehrungKurs", "MeinGeldDBCEModel", "WaehrungKur", "WaehrungKursID", typeof(WaehrungKur)));
		_list.Add(new ModelSetInfo("Waehrung", "Waehrungs", "MeinGeldDBCEModel", "Waehrung", "WaehrungID", typeof(Waehrung)));
		_list.Add(new ModelSetInfo("Wertpapier", "Wertpapiers", "MeinGeldDBCEModel", "Wertpapier", "WertpapierID", typeof(Wertpapier)));
		// As the last row, this entry ends the enumeration order. When adding rows, a repeated
		// table name would leave the later row unreachable through GetNameOfPrimaryColumn, because
		// FirstOrDefault stops at the first match.
		_list.Add(new ModelSetInfo("Zeitraum", "Zeitraums", "MeinGeldDBCEModel", "Zeitraum", "ZeitraumID", typeof(Zeitraum)));
	}
	#endregion Methods
}
