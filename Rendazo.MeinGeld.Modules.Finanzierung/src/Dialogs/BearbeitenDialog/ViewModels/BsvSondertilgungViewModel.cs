/*
 * Serves as the "Sondertilgung" page of the editing dialog. It hands that header to the base page
 * model and exposes the given Bausparvertrag view model as Data, so the page binds to the
 * contract's own properties.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using DevExpress.Xpf.Core;
using static Rendazo.Utils.Classes.Extensions.DoubleExtensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class BsvSondertilgungViewModel : BearbeitenBaseViewModel
    {
        public BsvSondertilgungViewModel(BausparvertragViewModel bausparvertragViewModel)
            : base("Sondertilgung")
        {
            Data = bausparvertragViewModel;
        }

        public BausparvertragViewModel Data { get; set; }

    }
}
