/*
 * Dialog page view model titled "Sondertilgungen". It passes that title to BearbeitenBaseViewModel
 * and keeps the given HypoViewModel in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoSondertilgungenViewModel: BearbeitenBaseViewModel
    {
        public HypoSondertilgungenViewModel(HypoViewModel data) : base("Sondertilgungen")
        {
            Data = data;
        }

        public HypoViewModel Data { get; set; }
    }
}
