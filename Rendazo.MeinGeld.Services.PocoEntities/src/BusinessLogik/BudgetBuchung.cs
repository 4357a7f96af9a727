/*
 * Budget line for evaluations whose inherited Betrag always equals the budgeted minus the booked
 * amount, recomputed whenever either side is set; it reports itself as used in evaluations and
 * starts with KontoID 0.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities.BusinessLogik
{
    public class BudgetBuchung : AuswertungBuchung
    {
        private decimal _betragBudgetiert;
        private decimal _betragGebucht;

        public BudgetBuchung() 
        {
            KontoID = 0;
        }

        /// <summary>
        /// Example: BetragBudgetiert 500 and BetragGebucht 320 give Betrag 180, and booking 600
        /// gives -100. A value written straight to Betrag is overwritten on the next set of either
        /// amount.
        /// </summary>
        private void RecalcBetrag()
        {
            Betrag = BetragBudgetiert - BetragGebucht;
        }

        public decimal BetragBudgetiert
        {
            get
            {
                return _betragBudgetiert;
            }
            set
            {
                _betragBudgetiert = value;
                RecalcBetrag();
            }
        }

        public decimal BetragGebucht
        {
            get
            {
                return _betragGebucht;
            }
            set
            {
                _betragGebucht = value;
                RecalcBetrag();
            }
        }

        public Budget Budget { get; set; }

        public Boolean UseInAuswertung
        {
            get
            {
                return true;
            }
        }

        public bool WithPrognose { get; set; }
    }
}
