/*
 * Describes a plan that combines several credits. Credits are added with FPlanAddKredit and kept
 * in FPlanKredite, and KreditBauObject clears that list and adds its phases again on each rebuild.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Ein Finanzierungsplan aus mehreren Krediten: ihre Zahlungen je Zeitraum, Mischeffektivzins
    /// und Barwert.
    /// </summary>
    public interface IFPlan
    {
        string FPlanBez { get; set; }

        List<IHypo> FPlanKredite { get; }

        ArrayList FinanzPlanLst { get; }

        TZahlungsList FinanzPlanBarwertLst { get; }

        bool JanuarFlag { get; set; }

        void FPlanAddKredit(IHypo kredit);

        void FPlanBuildPlan(int monate);

        TFPZahlungDetailList FPlanDetail(int datum, int monate);

        TFPZahlung GetFPfirstZahlung();

        /// <summary>
        /// Results come back through ref parameters, so the caller must pass initialised variables,
        /// the two date strings included.
        /// </summary>
        void GetSummary(ref double effAuszahlung, ref double gesAufwand, ref double restSchuld, ref double zinsen, ref double gebuehren,
            ref double auszahlungen, ref string startDatum, ref string endDatum);

        double CalcMischEffz();

        double CalcBarwert(double zins);
    }
}
