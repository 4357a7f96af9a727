/*
 * Declares a BudgetDetail row: a key, a nullable BudgetID, an optional StartDatum, a Typ code, a
 * decimal Betrag and a byte array.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBudgetDetailPlain
    {
		int BudgetDetailID { get;set; }
		int? BudgetID { get;set; }
		DateTime? StartDatum { get;set; }
		int? Typ { get;set; }
		decimal? Betrag { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
