/*
 * Declares a Budget record: an int key, nullable Typ and Zeitraum codes, nullable flags, and the
 * strings Beschreibung and Bezeichnung with their SetXSafe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBudgetPlain
    {
		int BudgetID { get;set; }
		int? Typ { get;set; }
		int? Zeitraum { get;set; }
		/// <summary>
		/// Each bool? member here has three states: true, false and null.
		/// </summary>
		bool? EinAusVerrechnen { get;set; }
		bool? UeberschreitenIsGruen { get;set; }
		string Beschreibung { get;set; }
		bool SetBeschreibungSafe(string newContent);
		bool SetBeschreibungSafe(string newContent, bool exceptOnCut);
		string Bezeichnung { get;set; }
		bool SetBezeichnungSafe(string newContent);
		bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
		bool? PrognoseBeruecksichtigen { get;set; }
	}
}
