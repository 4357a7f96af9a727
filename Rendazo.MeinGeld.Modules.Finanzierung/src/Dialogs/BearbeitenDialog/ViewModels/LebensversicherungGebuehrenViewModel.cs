/*
 * Serves as the "Gebühren" page of the life-insurance editing dialog. It hands that header to the
 * base page model and exposes the supplied Lebensversicherung view model as Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using DevExpress.Xpf.Core;
using static Rendazo.Utils.Classes.Extensions.DoubleExtensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class LebensversicherungGebuehrenViewModel : BearbeitenBaseViewModel
    {

        public LebensversicherungGebuehrenViewModel(LebensversicherungViewModel data )
            :base("Gebühren")
        {
            Data = data;

        }

        public LebensversicherungViewModel Data { get;  set; }
    }
}
