/*
 * Dialog page view model titled "Grunddaten" for a LebensversicherungViewModel, which it exposes
 * as Data. The title goes to BearbeitenBaseViewModel.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class LebensversicherungGrunddatenViewModel : BearbeitenBaseViewModel
    {
        public LebensversicherungGrunddatenViewModel(LebensversicherungViewModel lebensversicherungViewModel) :
            base("Grunddaten")
        {
            Data = lebensversicherungViewModel;
        }

        public LebensversicherungViewModel Data { get; set; }
    }
}
