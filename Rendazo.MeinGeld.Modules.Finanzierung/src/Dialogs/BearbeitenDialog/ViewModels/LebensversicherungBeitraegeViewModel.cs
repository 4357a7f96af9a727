/*
 * Serves as the "Beiträge" page of the life-insurance editing dialog. It passes that header to the
 * base page model and exposes the given Lebensversicherung view model as Data, so the page binds
 * directly to it.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Properties;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using DevExpress.Xpf.Core;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class LebensversicherungBeitraegeViewModel : BearbeitenBaseViewModel
    {
        public LebensversicherungBeitraegeViewModel(LebensversicherungViewModel lebensversicherungViewModel)
            : base("Beiträge")
        {

            Data = lebensversicherungViewModel;

        }

        public LebensversicherungViewModel Data { get; set; }
    }
}
