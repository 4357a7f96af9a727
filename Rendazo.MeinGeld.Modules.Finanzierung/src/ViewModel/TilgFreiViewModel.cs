/*
 * View-model state for an interest-only (tilgungsfrei) loan building block, built on the shared
 * mortgage view model. Init picks the loan object from a Hypoth or BSVor block, or creates a new
 * one, and stores the same object in both KreditTilgFreiObject and the base KreditHypoObject.
 * GetValues copies the stored loan data into bindable properties, and SetValues writes them back;
 * each then calls the base version. SetKreditObject puts the object back onto whichever block type
 * Baustein is.
 */
namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
    using Microsoft.Practices.Unity;

    public class TilgFreiViewModel : HypoViewModel
    {
        /// <summary>
        /// The flags cut the shared mortgage form down to the variable, interest-only case: only
        /// the end-of-term interest input stays visible, and the four Hide flags suppress output
        /// fields.
        /// </summary>
        public TilgFreiViewModel(IUnityContainer container, IBaustein baustein, string bezeichnung)
            : base(container, baustein, bezeichnung)
        {
            IsZinskonditionenEinlesenVisible = false;
            IsZinszahlungenVisible = false;
            IsAnfangstilgungVisible = false;
            IsTilgungsfreiVisible = false;
            IsRateProMonatVisible = false;
            IsKritischerZinsDialogVisible = false;
            IsEndfälligeZinsverrechnungVisible = true;
            IsHoeheDerErstenRateVisible = false;
            IsVariabel = true;
            IsTilgFrei = true;

            // Ausgabefelder
            this.HideCriticalZins = true;
            this.HideLaufzeit = true;
            this.HideZinsTilgung = true;
            this.HideNominalbetrag = true;
        }

        public override string FileName
        {
            get
            {
                return "TilgungsfreiesDarlehenHilfe.xml";
            }
        }

        /// <summary>
        /// The base class also holds this object as KreditHypoObject, so base and derived code read
        /// and write the same data.
        /// </summary>
        public IKreditTilgFreiObject KreditTilgFreiObject { get; set; }

        /// <summary>
        /// Any other block type, or null, counts as a new loan. It gets a fresh object named after
        /// the bezeichnung argument, whereas existing loans take their name from the stored
        /// HypoDarlehen.
        /// </summary>
        public override void Init(IBaustein baustein, string bezeichnung)
        {
            var hypo = baustein as Hypoth;
            var bmg = baustein as BSVor;
            if (hypo == null && bmg == null)
            {
                this.KreditTilgFreiObject = new KreditTilgFreiObject(bezeichnung);
                this.Bezeichnung = bezeichnung;

                // Without this assignment, GetValues and SetValues would act on a different or
                // missing KreditHypoObject.
                this.KreditHypoObject = this.KreditTilgFreiObject;
                this.BezeichnungMaxLength = 100;
                return;
            }

            if (hypo != null)
            {
                this.BezeichnungMaxLength = 100;
                this.KreditTilgFreiObject = hypo.HypoTilgFrei;
            }
            else
            {
                this.BezeichnungMaxLength = 100;
                this.KreditTilgFreiObject = bmg.HypoTilgFrei;
            }

            this.Bezeichnung = this.KreditTilgFreiObject.HypoDarlehen.Bezeichnung;

            this.KreditHypoObject = this.KreditTilgFreiObject;
        }

        public override void SetValues()
        {
            KreditHypoObject.HypoDarlehen.ZinsEndfaellig = EndfaelligesDatum;

            KreditHypoObject.HypoDarlehen.CAPGebuehrDEM = CapPraemie;
            KreditHypoObject.HypoDarlehen.CAPGebuehrProz = CapPraemieProzent;
            KreditHypoObject.HypoDarlehen.CAPGebMitFinanz = CapPraemieMitfinanziert;
            KreditHypoObject.HypoDarlehen.CAPGebAbschlag = CapPraemmieAlsAbschlag;

            // Clearing first means repeated saves replace the interest steps rather than appending
            // duplicates. For example, two steps saved twice still give two.
            KreditHypoObject.HypoDarlehen.DatumZinsen.Clear();
            foreach (TFoerderZahlung staffel in Zinsstaffel)
            {
                KreditHypoObject.HypoDarlehen.DatumZinsen.Add(staffel);
            }

            // The base call runs after the derived fields are copied.
            base.SetValues();
        }

        public override void GetValues()
        {
            EndfaelligesDatum = KreditHypoObject.HypoDarlehen.ZinsEndfaellig;

            CapPraemie = KreditHypoObject.HypoDarlehen.CAPGebuehrDEM;
            CapPraemieProzent = KreditHypoObject.HypoDarlehen.CAPGebuehrProz;
            CapPraemieMitfinanziert = KreditHypoObject.HypoDarlehen.CAPGebMitFinanz;
            CapPraemmieAlsAbschlag = KreditHypoObject.HypoDarlehen.CAPGebAbschlag;

            #region Zinsstaffeln aus File einlesen

            // A new collection is assigned rather than clearing the existing one, so each load
            // starts from exactly the stored steps.
            Zinsstaffel = new System.Collections.ObjectModel.ObservableCollection<TFoerderZahlung>();
            foreach (TFoerderZahlung staffel in KreditHypoObject.HypoDarlehen.DatumZinsen)
            {
                Zinsstaffel.Add(staffel);
            }

            #endregion
            base.GetValues();
        }
        
        /// <summary>
        /// When Baustein is neither Hypoth nor BSVor, nothing is written back.
        /// </summary>
        public override void SetKreditObject()
        {
            Hypoth hypo = Baustein as Hypoth;

            if (hypo != null)
            {
                hypo.HypoTilgFrei = this.KreditTilgFreiObject;
            }
            else
            {
                BSVor bmg = Baustein as BSVor;
                if (bmg != null)
                {
                    bmg.HypoTilgFrei = this.KreditTilgFreiObject;
                }
            }
        }
    }
}
