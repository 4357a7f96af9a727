/*
 * Shows the repayment table of one selected loan component as rows in Collection. Like the chart
 * views, it ignores notifications until _init is set at the end of its constructor. After that, it
 * rebuilds the rows whenever SelectedIntervall or Details changes.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class TilgungsplanViewModel : TilgungsplanBaseViewModel
    {
        private readonly bool _init;

        public TilgungsplanViewModel(IHypo baustein, IFPlan finanzplan, IUnityContainer container, DialogHelper dialogHelper)
            : base(finanzplan, baustein, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = true;
            IsFPlan = false;
            _init = true;
        }

        protected override void SetHeaderText() => AuswertungsText = "Tilgungsplan: " + GetBausteinDescription(SelectedAnsicht) + " - " + SelectedAnsicht.KreditBez;

        protected override void SetCollection()
        {
            // With the Alle placeholder selected, the previous rows remain in place.
            if (SelectedAnsicht.KreditBez == Alle)
            {
                return;
            }

            // Clearing first keeps rows of an earlier component or interval from mixing with the
            // new ones, which are produced from the selection, Details and SelectedIntervall
            // together.
            Collection.Clear();
            Collection.AddRange(FinanzUtils.GetTilgungsplanItems(SelectedAnsicht, Details, SelectedIntervall));
        }

        public override void OnPropertyChanged(string name)
        {
            if (!_init)
            {
                return;
            }

            if (name == nameof(SelectedIntervall) || name == nameof(Details))
            {
                SetCollection();
            }

            base.OnPropertyChanged(name);
        }
    }
}
