/*
 * Computes the "Überblick" figures for a HypoViewModel from its KreditHypoObject. The constructor
 * loads Data's values, takes that object as HypoObject and runs FillValues once. FillValues
 * rebuilds the object, then reads Barwert, the summary totals, the start and end dates,
 * Anfangsrate, the fixed-rate period, the rate or payoff after it, the Kontofuehrung label and two
 * Effz results from HypoKredit into base properties. FillValuesIntern reruns the same computation,
 * and exceptions are logged rather than propagated.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Unity;
using System;
using System.Globalization;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoUeberblickViewModel: HypoUeberblickBaseViewModel
    {
        #region Constructor
      
        /// <summary>
        /// Order matters: GetValues runs before Data and HypoObject are taken, and HypoObject must
        /// be set before FillValues dereferences it. When showInfo is false, ZinsTilgung and
        /// Laufzeit are hidden on Data only after the figures are computed.
        /// </summary>
        public HypoUeberblickViewModel(HypoViewModel data, IUnityContainer container, bool showInfo = true) : base("Überblick", container)
        {
            HasDetails = true;

            data.GetValues();

            Data = data;
            HypoObject = Data.KreditHypoObject;

            FillValues();
            ShowInfo = showInfo;
            if (!showInfo)
            {
                Data.HideZinsTilgung = true;
                Data.HideLaufzeit = true;
            }
        }

        #endregion
        #region Methoden
        
        public void FillValues()
        {
            try
            {
                // BuildHypos runs before any HypoKredit query on every call of FillValues.
                HypoObject.BuildHypos();

                DarlehensbetragInklGeb = HypoObject.HypoKredit.GetAZSum();
                
                // All locals start at zero or empty because C# requires ref arguments to be
                // definitely assigned.
                double barWert = 0.0, vNomBetrag = 0.0, vGesAufwand = 0.0, vRestSchuld = 0.0;
                double vGesKZins = 0.0, vGesKGeb = 0.0, vGesSonder = 0.0, vGesKZinsBer = 0.0;
                double vGesKTilg = 0.0;
                double vGesKFilg = 0.0;
                double vGesAuszahlung = 0.0;
                string vRestsculdDatum = "", vEndDatum = "";
                int anfangsTilgung = 0;
                 
                // Barwert auf Tag des Kredits
                barWert = HypoObject.HypoKredit.CalcBarwert(FinanzGlobals.GlobalBarZins);
                
                Barwert = barWert;
                
                HypoObject.HypoKredit.GetSummary(ref vNomBetrag, ref vGesAuszahlung, ref vRestSchuld, ref vGesAufwand, ref vGesKFilg, ref vGesKZins, ref vGesKGeb, ref vGesKTilg, ref vGesSonder,
                                                  ref vGesKZinsBer, ref vRestsculdDatum, ref vEndDatum);

                Bezeichnung = HypoObject.HypoDarlehen.Bezeichnung;

                // Both dates arrive as strings and are parsed with the current culture. A string
                // in another format throws, the catch logs it, and every property after this line
                // keeps its previous value.
                Start = DateTime.Parse(vRestsculdDatum, CultureInfo.CurrentCulture);
                Ende = DateTime.Parse(vEndDatum, CultureInfo.CurrentCulture);
                NomBetrag = vNomBetrag;

                if (!Data.IsTilgFrei)
                {
                    // anfangsTilgung goes by ref here and later into GetAbloeseRate, so whatever
                    // this call writes reaches that call. barWert may also change here, after
                    // Barwert has already copied it.
                    Anfangsrate = HypoObject.HypoKredit.CalcRateStart(ref barWert, ref anfangsTilgung);
                    AnfangsrateLabel = EnumHelper.ConvertEnumToString(HypoObject.HypoDarlehen.RatenTermin);
                }
                else
                {
                    // Both ref parameters alias barWert, so Anfangsrate gets whichever value the
                    // call leaves there last.
                    HypoObject.HypoKredit.ZinsRateVor_NachBindung(ref barWert, ref barWert);
                    Anfangsrate = barWert;
                    AnfangsrateLabel = EnumHelper.ConvertEnumToString(HypoObject.HypoDarlehen.Termin);
                }

                Nominalzins = HypoObject.HypoDarlehen.NominalZins;
                
                // FestFuer is shown only for a positive ZinsFestSchreibung on a non-variable
                // credit. The value is divided by 360 as a float and formatted with two decimals,
                // so 3600 gives 10.00, or 10,00 under a German culture.
                if (HypoObject.HypoKredit.ZinsFestSchreibung>0 && !HypoObject.Variabel)
                {
                    FestFuer = (((float) HypoObject.HypoKredit.ZinsFestSchreibung)/ 360).ToString("N2", CultureInfo.CurrentCulture);
                    FestFuerVisible = true;
                }
                else
                {
                    FestFuerVisible = false;
                }

                
                GesZinsen = vGesKZins;
                Bereitstellungszinsen = vGesKZinsBer;
                GesGebuehren = vGesKGeb;
                GesSonderzahlung = vGesSonder;
                GesAuszahlung = vGesAuszahlung;
                GesAufwand = vGesAufwand;

                Laufzeit = HypoObject.HypoKredit.GetLaufzeitTxt();
                Restschuld = vRestSchuld;


                // Non-variable credits get "Rate n. Zinsbindung" from GetRateNachZB, or
                // "Ablösebetrag" from GetAbloeseRate when Abloesung is set. Variable credits get
                // "Ablösebetrag" either way; without Abloesung, RateNZinsbindung is left at its
                // earlier value.
                if (!HypoObject.Variabel)
                {
                    if (!HypoObject.HypoKredit.Abloesung)
                    {
                        Label = "Rate n. Zinsbindung";
                        RateNZinsbindung = HypoObject.HypoKredit.GetRateNachZB();
                    }
                    else
                    {
                        Label = "Ablösebetrag";
                        RateNZinsbindung = HypoObject.HypoKredit.GetAbloeseRate(ref anfangsTilgung);
                    }
                }
                else
                {
                    if (HypoObject.HypoKredit.Abloesung)
                    {
                        Label = "Ablösebetrag";
                        RateNZinsbindung = HypoObject.HypoKredit.GetAbloeseRate(ref anfangsTilgung);
                    }
                    else
                    {
                        Label = "Ablösebetrag";
                    }
                 }
               
                // Codes 0 to 4 map to a fixed display label, and any other code shows "?".
                switch (HypoObject.HypoKredit.UseUsance)
                {
                    case 0: Kontofuehrung = "360 / 360 (GE)";
                        break;
                    case 1: Kontofuehrung = "aktuell / 365 (UK)";
                        break;
                    case 2: Kontofuehrung = "aktuell / 360 (FR)";
                        break;
                    case 3: Kontofuehrung = "aktuell / 365,25 (DK)";
                        break;
                    case 4: Kontofuehrung = "aktuell / aktuell (US)";
                        break;
                    default: Kontofuehrung = "?";
                        break;
                }

                // barWert is reused as scratch here, so the Barwert property set earlier does not
                // change. The two Effz calls differ in their flags, and the second one takes the
                // global GlobalAIBD365 setting.
                barWert = HypoObject.HypoKredit.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
                EffektivzinsAlt = barWert;
                barWert = HypoObject.HypoKredit.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
                Effektivzins = barWert;
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the constructor still completes.
                // Properties set before the failure keep their new values.
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// Base-class hook that delegates to FillValues, so both paths compute the same figures.
        /// </summary>
        protected override void FillValuesIntern()
        {
            FillValues();
        }

        #endregion
    }
}
