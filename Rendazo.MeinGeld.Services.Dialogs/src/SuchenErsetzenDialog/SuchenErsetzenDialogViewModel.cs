/*
 * View model for a search-and-replace dialog that holds the search text, the replacement text and
 * a flag named Regulaer, each exposed as a bindable property on top of DialogBaseViewModel.
 */
using Rendazo.MeinGeld.Services.Base.BaseViewModel;

namespace Rendazo.MeinGeld.Services.Dialogs.SuchenErsetzenDialog
{
    public class SuchenErsetzenDialogViewModel : DialogBaseViewModel
    {
        #region Properties

        private string _suchText;

        public string SuchText
        {
            get
            {
                return _suchText;
            }
            // Each setter assigns and then calls OnPropertyChanged without comparing old and new
            // values, so every assignment raises a notification, even one that leaves the value
            // unchanged.
            set
            {
                _suchText = value;
                OnPropertyChanged();
            }
        }

        private string _ersatzText;

        public string ErsatzText
        {
            get
            {
                return _ersatzText;
            }
            set
            {
                _ersatzText = value;
                OnPropertyChanged();
            }
        }

        private bool _regulaer;

        public bool Regulaer
        {
            get
            {
                return _regulaer;
            }
            set
            {
                _regulaer = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        public SuchenErsetzenDialogViewModel()
        {
        }
    }
}
