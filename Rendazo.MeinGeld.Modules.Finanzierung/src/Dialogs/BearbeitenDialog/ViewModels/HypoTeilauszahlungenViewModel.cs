/*
 * Dialog page view model titled "Teilauszahlungen". Its Data is typed as ITeilauszahlungProvider
 * rather than HypoViewModel, so any implementer of that interface can back the page.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Interfaces;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoTeilauszahlungenViewModel: BearbeitenBaseViewModel
    {
        public HypoTeilauszahlungenViewModel(ITeilauszahlungProvider data) :
          base("Teilauszahlungen")
        {
            Data = data;
        }

        public ITeilauszahlungProvider Data { get; set; }
    }
}
