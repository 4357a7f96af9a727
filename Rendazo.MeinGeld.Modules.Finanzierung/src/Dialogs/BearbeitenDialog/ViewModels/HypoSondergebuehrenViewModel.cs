/*
 * Dialog page view model titled "Sondergebühren". It passes that title to BearbeitenBaseViewModel
 * and keeps the given HypoViewModel in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoSondergebuehrenViewModel: BearbeitenBaseViewModel
    {
        public HypoSondergebuehrenViewModel(HypoViewModel data) :
          base("Sondergebühren")
        {
            Data = data;
        }

        public HypoViewModel Data { get; set; }
    }
}
