/*
 * Declares a BudgetZuordnung row that pairs a nullable BudgetID with a nullable KategorieID and a
 * nullable MitUnterkategorien flag.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBudgetZuordnungPlain
    {
		int BudgetZuordnungID { get;set; }
		int? BudgetID { get;set; }
		int? KategorieID { get;set; }
		bool? MitUnterkategorien { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
