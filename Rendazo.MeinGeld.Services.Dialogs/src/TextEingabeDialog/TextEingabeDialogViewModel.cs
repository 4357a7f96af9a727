/*
 * Asks the user for a line of text in a modal dialog. The static InputText helpers resolve a named
 * popup service, show a fresh view model seeded with the default value and return what the user
 * typed. The busy state is set to Editing while the dialog is open.
 */
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.Utils.Interfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;


namespace Rendazo.MeinGeld.Services.Dialogs.TextEingabeDialog
{
    public class TextEingabeDialogViewModel : DialogBaseViewModel
    {
        #region Properties

        private string _eingabeText;

        public string EingabeText
        {
            get
            {
                return _eingabeText;
            }
            set
            {
                _eingabeText = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Konstruktor

        public TextEingabeDialogViewModel()
        {
        }

        #endregion Konstruktor

        public static string InputText(string title)
        {
            return InputText(title, "");
        }

        public static string InputText(string title, string defaultValue)
        {
            // If the container or the service named "DatenImportTextEingabe" resolves to null, the
            // method returns an empty string and shows nothing.
            var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>()?.Resolve<IPopupService>("DatenImportTextEingabe");

            var popupArgs = new PopupArgs(title) { CanResize = false, WindowSize = new Size(350, 200), ShowInTaskbar = false };

            if (popupService is null)
            {
                return string.Empty;
            }
            using (var vm = new TextEingabeDialogViewModel())
            {
                vm.EingabeText = defaultValue;

                DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.Editing, null);
                try
                {
                    var returnVal = popupService.ShowViewModelInDialog(vm, popupArgs);
                    // Only a true dialog result returns the text; false or null gives an empty
                    // string, so callers cannot tell a cancel from an empty entry.
                    return returnVal == true ? vm.EingabeText : string.Empty;
                }
                finally
                {
                    // Pop sits in finally so the Editing state is removed even if showing the
                    // dialog throws.
                    DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.Editing);
                }
            }
        }
    }
}
