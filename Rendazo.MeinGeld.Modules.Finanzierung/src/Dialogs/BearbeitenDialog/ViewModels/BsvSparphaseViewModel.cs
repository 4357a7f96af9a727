/*
 * Serves as the "Sparphase" page of the editing dialog. It passes that header to the base page
 * model and exposes the supplied Bausparvertrag view model directly as Data for binding.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using DevExpress.Xpf.Core;
using static Rendazo.Utils.Classes.Extensions.DoubleExtensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class BsvSparphaseViewModel : BearbeitenBaseViewModel
    {
        public BsvSparphaseViewModel(BausparvertragViewModel bausparvertragViewModel)
            : base("Sparphase")
        {
            Data = bausparvertragViewModel;
        }

        public BausparvertragViewModel Data { get; set; }
    }
}
