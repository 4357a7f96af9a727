/*
 * Serves as the "Vertragsangaben" page of the editing dialog. It passes that header to the base
 * page model and exposes the given Bausparvertrag view model as Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class BsvVertragsangabenViewModel : BearbeitenBaseViewModel
    {
        public BsvVertragsangabenViewModel(BausparvertragViewModel bausparvertragViewModel)
            : base("Vertragsangaben")
        {
            Data = bausparvertragViewModel;
        }

        public BausparvertragViewModel Data { get; set; }

    }
}
