/*
 * Dialog page view model titled "Gebühren". It passes that title to BearbeitenBaseViewModel and
 * keeps the given HypoViewModel in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoGebuehrenViewModel: BearbeitenBaseViewModel
    {
        public HypoGebuehrenViewModel(HypoViewModel data) :
           base("Gebühren")
        {
            Data = data;
        }

        public HypoViewModel Data { get; set; }
    }
}
