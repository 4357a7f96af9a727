/*
 * A settable data holder for a plan, ids, a type, category ids and two booking flags.
 */
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model {
    /// <summary>
    /// No defaults are set, so ints start at 0 and bools at false.
    /// </summary>
    public class Finanzierung {
        public FPlanMaster FPlan { get; set; }
        public int KreditId { get; set; }
        public int KreditTyp { get; set; }
        public int KreditKategorieId { get; set; }
        public int ZinskategorieId { get; set; }
        public bool HistorischeBuchungen { get; set; }
        public bool KreditAutomatischBuchen { get; set; }
    }
}
