namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Der Tilgungsplan eines Kredits oder Sparplans: die Buchungen (WorkLst), aus denen BuildPlan
    /// den Plan (PlanLst) und die Zahlungsströme für Effektivzins und Barwert (EffLst) bildet.
    /// Beträge sind Bewegungen auf dem Kreditkonto: Schulden negativ, Zahlungen positiv.
    /// </summary>
    public interface IHypo
    {
        #region Eigenschaften

        /// <summary>Name des Kredits.</summary>
        string KreditBez { get; set; }

        /// <summary>Art des Plans; bestimmt, wie die Anfangstilgung die Raten bildet.</summary>
        TKreditType KreditType { get; set; }

        /// <summary>Variabel verzinstes Darlehen.</summary>
        bool IsHypoVariabel { get; set; }

        /// <summary>Restschuld zum Ende der Zinsbindung ablösen (der Plan endet dort).</summary>
        bool Abloesung { get; set; }

        /// <summary>Zinsbindung in Tagen (30/360) ab der ersten Buchung.</summary>
        int ZinsFestSchreibung { get; set; }

        /// <summary>Rate nach der Zinsbindung auf die Restschuld neu bilden.</summary>
        bool RateRestschuld { get; set; }

        /// <summary>Zinstage-Methode (ZinstagMode, 0 bis 4).</summary>
        int UseUsance { get; set; }

        /// <summary>Die Zeilen des Plans (nach BuildPlan).</summary>
        TZahlungsList PlanLst { get; }

        /// <summary>Die Buchungen, aus denen der Plan gebildet wird.</summary>
        TZahlungsList WorkLst { get; }

        /// <summary>Die Zahlungsströme für Effektivzins und Barwert (nach BuildPlan).</summary>
        TZahlungsList EffLst { get; }

        #endregion

        #region Methoden

        void SchreibeBuchung(TBuchungstyp typ, TBuchungsIntervall intervall, TBuchungsArt art, int anzahl, DateTime datum, double betrag, string comment = "");

        void BuildPlan(int monate);

        void GetSummary(ref double nomBetrag, ref double gesAuszahlung, ref double restSchuld, ref double gesAufwand, ref double gesZins,
            ref double gesKZins, ref double gesKGeb, ref double gesKTilg, ref double gesSonder, ref double gesKZinsBer,
            ref string startDatum, ref string endDatum);

        double CalcBarwert(double zins);

        double Effz(bool alteMethode, bool aibd365, bool noTeilAusz);

        double GetRestschuld(int datum);

        double GetRestschuldKTO(int datum);

        double GetAbloeseRate(ref int datum);

        bool NomZinsByRS(double restschuld, int datum, ref double tilgung, ref double nomZins);

        double FindNomByEffz(double effz, bool alteMethode);

        double? FindTilgProz(int monate, ref double rate);

        int FindIndexByTyp(int typ);

        double GetRenditeNomZ(double auszahlung);

        void GetGesZahlungAT(int datum, ref double rate, ref double tilgung, ref double zins, ref double auszahlung);

        void GetGesZahlung(ref double aufwand, ref double gebuehren, ref double zins, ref double sondertilgung);

        bool FindZinsTilg(DateTime datum, ref double tilgung, ref double zins, ref double betrag);

        TBuchungSmallList FindNextBuchung(DateTime datum);

        DateTime GetMinSparDate(double guthaben, int monateMindestens);

        double GetBestRate(int datum, double guthaben);

        double GetAZSum();

        double CalcRateStart(ref double tilgung, ref int datum);

        void ZinsRateVor_NachBindung(ref double rateVor, ref double rateNach);

        string GetLaufzeitTxt();

        double GetRateNachZB();

        void FindCriticalZins(double abloeseGebuehr, DateTime abloeseTermin, ref double kritischerZins, ref double zins);

        void KillVE();

        #endregion
    }
}
