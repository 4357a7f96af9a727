/*
 * Dialog page view model titled "Grunddaten". It keeps the given HypoViewModel in Data and adds a
 * nullable Anfangstilgung of its own, stored in a local field rather than in Data.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoGrunddatenViewModel : BearbeitenBaseViewModel
    {
        private double? _anfangstilgung;

        #region Constructor

        public HypoGrunddatenViewModel(HypoViewModel data) :
            base("Grunddaten")
        {
            Data = data;
        }

        #endregion

        #region Properties

        public HypoViewModel Data { get; set; }

        public double? Anfangstilgung
        {
            get { return _anfangstilgung; }
                
            set 
            {
                // The store and OnPropertyChanged are skipped when EqualsWithDelta reports a
                // match, so writing the same value again raises no change notification.
                if (value.EqualsWithDelta(_anfangstilgung))
                    return;
                
                _anfangstilgung = value;
                OnPropertyChanged();

            }
        }


        #endregion
    }
}
