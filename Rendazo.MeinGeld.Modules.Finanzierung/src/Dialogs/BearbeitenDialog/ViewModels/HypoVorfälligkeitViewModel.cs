/*
 * Dialog page view model titled "Vorfälligkeit". It passes that title to BearbeitenBaseViewModel
 * and keeps the given HypoViewModel in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoVorfälligkeitViewModel: BearbeitenBaseViewModel
    {
        public HypoVorfälligkeitViewModel(HypoViewModel data) : base("Vorfälligkeit")
        {
            Data = data;
        }

        public HypoViewModel Data { get; set; }
    }
}
