/*
 * Dialog page view model titled "Kontoführung". It passes that title to BearbeitenBaseViewModel
 * and keeps the given HypoViewModel in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoKontofuehrungViewModel: BearbeitenBaseViewModel
    {
        public HypoKontofuehrungViewModel(HypoViewModel data) :
           base("Kontoführung") 
        {
            Data = data;
        }

        public HypoViewModel Data { get; set; }
    }
}
