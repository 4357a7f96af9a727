/*
 * Edits a variable-rate loan part. Init chooses the KreditHypoObject, and GetValues and SetValues
 * copy the cap premium fields and the Zinsstaffel rows between that object's HypoDarlehen and the
 * view properties before deferring to the base class. SetKreditObject stores the object back on a
 * Hypoth building block.
 */
using Microsoft.Practices.Unity;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class HypoVarViewModel : HypoViewModel
    {
        public HypoVarViewModel(IUnityContainer container,
            IBaustein baustein, string bezeichnung)
            : base(container, baustein, bezeichnung)
        {
            IsVariabel = true;
            HideCriticalZins = true;
            HideZinsTilgung = true;
        }

        public override string FileName { get { return "HypoVarHilfe.xml"; } }

        public override void Init(IBaustein baustein, string bezeichnung)
        {
            // A baustein that is not a Hypoth, null included, gets a new KreditHypoObject named by
            // the argument. A Hypoth's existing HypoVar is used instead, and its stored name
            // replaces the argument.
            var hypoth = baustein as Hypoth;
            if (hypoth == null)
            {
                KreditHypoObject = new KreditHypoObject(bezeichnung, true);
                Bezeichnung = bezeichnung;
            }
            else
            {
                KreditHypoObject = hypoth.HypoVar;
                Bezeichnung = KreditHypoObject.HypoDarlehen.Bezeichnung;
            }

            BezeichnungMaxLength = 100;
        }

        public override void SetValues()
        {
            KreditHypoObject.HypoDarlehen.CAPGebuehrDEM = CapPraemie;
            KreditHypoObject.HypoDarlehen.CAPGebuehrProz = CapPraemieProzent;
            KreditHypoObject.HypoDarlehen.CAPGebMitFinanz = CapPraemieMitfinanziert;
            KreditHypoObject.HypoDarlehen.CAPGebAbschlag = CapPraemmieAlsAbschlag;

            ((System.Collections.ArrayList)KreditHypoObject.HypoDarlehen.DatumZinsen).Clear();
            // DatumZinsen is cleared first so that it ends up holding exactly the Zinsstaffel rows
            // in order; without the clear, every save would append them again.
            foreach (TFoerderZahlung zahlung in Zinsstaffel)
            {
                KreditHypoObject.HypoDarlehen.DatumZinsen.Add(zahlung);
            }

            base.SetValues();
        }

        public override void GetValues()
        {
            CapPraemie = KreditHypoObject.HypoDarlehen.CAPGebuehrDEM;
            CapPraemieProzent = KreditHypoObject.HypoDarlehen.CAPGebuehrProz;
            CapPraemieMitfinanziert = KreditHypoObject.HypoDarlehen.CAPGebMitFinanz;
            CapPraemmieAlsAbschlag = KreditHypoObject.HypoDarlehen.CAPGebAbschlag;

            Zinsstaffel = new System.Collections.ObjectModel.ObservableCollection<TFoerderZahlung>();
            // The cast throws InvalidCastException if DatumZinsen is not an ArrayList.
            foreach (TFoerderZahlung zahlung in (System.Collections.ArrayList)KreditHypoObject.HypoDarlehen.DatumZinsen)
            {
                Zinsstaffel.Add(zahlung);
            }
            base.GetValues();
        }

        public override void SetKreditObject()
        {
            // If Baustein is not a Hypoth, nothing is stored.
            var hypoth = Baustein as Hypoth;
            if (hypoth != null)
            {
                hypoth.HypoVar = KreditHypoObject;
            }
        }
    }
}
