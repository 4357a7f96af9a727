/*
 * Computes the "Überblick" figures of a TilgungsdarlehenViewModel from its KreditTilgObject,
 * following the same steps as HypoUeberblickViewModel with three differences. FillValues returns
 * early when HypoObject is null, Anfangsrate always comes from CalcRateStart, and FestFuer and
 * Label depend only on ZinsFestSchreibung and Abloesung, with no variable-rate flag. The
 * constructor loads the values and runs FillValues once, and FillValuesIntern reruns it.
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
    public class TilgungsdarlehenUeberblickViewModel: HypoUeberblickBaseViewModel
    {
        #region Constructor
      
        /// <summary>
        /// GetValues runs before HypoObject is taken from data.KreditTilgObject, and HypoObject is
        /// set before FillValues reads it. Hiding ZinsTilgung and Laufzeit happens after the
        /// figures are computed.
        /// </summary>
        public TilgungsdarlehenUeberblickViewModel(TilgungsdarlehenViewModel data, IUnityContainer container, bool showInfo = true) : base("Überblick", container)
        {
            HasDetails = true;

            data.GetValues();

            Data = data;
            HypoObject = data.KreditTilgObject;

            FillValues();
            ShowInfo = showInfo;
            if (!showInfo)
            {
                Data.HideZinsTilgung = true;
                Data.HideLaufzeit = true;
            }
        }

        #endregion


        public void FillValues()
        {
            try
            {
                // A null HypoObject leaves every figure unchanged instead of throwing into the
                // catch.
                if (HypoObject == null)
                    return;

                HypoObject.BuildHypos();

                DarlehensbetragInklGeb = HypoObject.HypoKredit.GetAZSum();

                // All locals start at zero or empty because C# requires ref arguments to be
                // definitely assigned.
                double vNomBetrag = 0.0, vGesAufwand = 0.0, vRestSchuld = 0.0;
                double vGesKZins = 0.0, vGesKGeb = 0.0, vGesSonder = 0.0, vGesKZinsBer = 0.0;
                double vGesKTilg = 0.0;
                double vGesKFilg = 0.0;
                double vGesAuszahlung = 0.0;

                double vBarwert = 0.00;
                string vRestsculdDatum = "", vEndDatum = "";
                int anfangsTilgung = 0;

                // Barwert auf Tag des Kredits
                vBarwert = HypoObject.HypoKredit.CalcBarwert(FinanzGlobals.GlobalBarZins);
                Barwert = vBarwert;

                HypoObject.HypoKredit.GetSummary(ref vNomBetrag, ref vGesAuszahlung, ref vRestSchuld, ref vGesAufwand, ref vGesKFilg, ref vGesKZins, ref vGesKGeb, ref vGesKTilg, ref vGesSonder,
                                                  ref vGesKZinsBer, ref vRestsculdDatum, ref vEndDatum);

                Bezeichnung = HypoObject.HypoDarlehen.Bezeichnung;
                 
                // Both date strings are parsed with the current culture. A mismatch throws, is
                // logged, and leaves every later property at its previous value.
                Start = DateTime.Parse(vRestsculdDatum, CultureInfo.CurrentCulture);
                Ende = DateTime.Parse(vEndDatum, CultureInfo.CurrentCulture);
                NomBetrag = vNomBetrag;

                // vBarwert and anfangsTilgung go by ref. anfangsTilgung reaches GetAbloeseRate
                // below, and vBarwert may change after Barwert has already copied it.
                Anfangsrate = HypoObject.HypoKredit.CalcRateStart(ref vBarwert, ref anfangsTilgung);
                AnfangsrateLabel = EnumHelper.ConvertEnumToString(HypoObject.HypoDarlehen.RatenTermin);

                Nominalzins = HypoObject.HypoDarlehen.NominalZins;

                // Only a positive ZinsFestSchreibung shows FestFuer. The value is divided by 360
                // as a float with two decimals, so 5400 gives 15.00.
                if (HypoObject.HypoKredit.ZinsFestSchreibung>0)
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


                // With Abloesung, the value comes from GetAbloeseRate under "Ablösebetrag";
                // otherwise it comes from GetRateNachZB. RateNZinsbindung is set in both branches.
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

                // vBarwert is reused as scratch, so Barwert keeps its earlier value. The second
                // Effz call takes the global GlobalAIBD365 setting.
                vBarwert = HypoObject.HypoKredit.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
                EffektivzinsAlt = vBarwert;
                vBarwert = HypoObject.HypoKredit.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
                Effektivzins = vBarwert;
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so construction completes with whatever
                // properties were set before the failure.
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
    }
}
