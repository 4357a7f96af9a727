/*
 * Asks the user for the PIN of one banking account in a modal popup and can store the entered PIN
 * in the data vault service. ShowDialog builds the view model from the query arguments, shows it
 * through the named popup service and returns the bound Pin only when the dialog ends with true.
 * The constructor fills the read-only display fields, looks up the matching local Konto and opens
 * the vault. Ok_Execute later uses both of these to save the PIN before the dialog closes.
 */
using System;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using LT5Banking.Callback;
using LT5Banking.Interface;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
    public class PinDialogViewModel : DialogBaseViewModel
    {
        #region Members
        readonly Konto _konto;
        readonly IDatentresorService _datentresorService;
        Boolean _isCapLockActiv;
        #endregion Members
        #region Statics
        /// <summary>
        /// Returns null when the dialog is cancelled or closed without a true result, so callers
        /// must treat null as "no PIN" and not as an empty PIN.
        /// </summary>
        public static String ShowDialog(IQueryPinArgs queryPinArgs)
        {
            var popupService = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>(DialogConst.PinDialog);
            var popupArgs = new PopupArgs("PIN eingeben")
            {
                WindowSize = new Size(300, 210),
                CanResize = false,
            };

            // The view model is disposed when the using block ends, which is after Pin has been
            // read.
            using (var dialogContext = new PinDialogViewModel(queryPinArgs))
            {
                if (popupService.ShowViewModelInDialog(dialogContext, popupArgs) == true)
                {
                    return dialogContext.Pin;
                }
            }
            return null;
        }
        #endregion Statics

        PinDialogViewModel(IQueryPinArgs queryPinArgs)
        {
            // The program's own account name wins, and the product name is used only when that
            // name is null.
            Kontoname = queryPinArgs.Account.ProgramAccountName ?? queryPinArgs.Account.ProductName;
            ShowKontoname = !String.IsNullOrEmpty(Kontoname);
            Iban = queryPinArgs.Account.IBAN;
            ShowIban = !String.IsNullOrEmpty(Iban);
            Kontakt = queryPinArgs.Contact?.Displayname;
            ShowKontakt = !String.IsNullOrEmpty(Kontakt);
            _konto = GetAccount(queryPinArgs.Account);

            var unity = DataProviderContainer.Resolve<IUnityContainer>();
            _datentresorService = unity.Resolve<IDatentresorService>();
            // The vault is opened here so that IsDtOpen in the next line shows whether saving can
            // be offered.
            _datentresorService.OpenDt();
            // The save option is shown only when a local account was found, the vault is open and
            // the program setting allows storing login data.
            ShowSaveInDt = _konto != null && _datentresorService.IsDtOpen && ProgrammEinstellungen.SaveLoginDataInDT;
        }

        Konto GetAccount(IAccount account)
        {
            // Without a program account name there is nothing to match, so no local account is
            // used and saving stays unavailable.
            if (!String.IsNullOrEmpty(account.ProgramAccountName))
            {
                // Matches on Kontoname equality with the program account name and takes the first
                // hit.
                return DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().FirstOrDefault(k => k.Kontoname == account.ProgramAccountName);
            }

            return null;
        }

        public String Pin
        {
            get;
            set;
        }

        public String Kontoname { get; }

        public Boolean ShowKontoname { get; }

        public String Iban { get; }

        public Boolean ShowIban { get; }

        public String Kontakt { get; }

        public Boolean ShowKontakt { get; }

        public Boolean SaveInDt
        {
            get;
            set;
        }

        public Boolean ShowSaveInDt { get; }

        public Boolean IsCapLockActiv
        {
            get
            {
                return _isCapLockActiv;
            }
            set
            {
                // Notifies the view only when the value really changes.
                if (value != _isCapLockActiv)
                {
                    _isCapLockActiv = value;
                    OnPropertyChanged(null, "IsCapLockActiv");
                }
            }
        }

        public override void Ok_Execute(Window obj)
        {
            // Stores the PIN only when the user ticked the option, typed something and a local
            // account exists; in every case the dialog then closes through the base handler.
            if (SaveInDt && !string.IsNullOrEmpty(Pin) && _konto != null)
            {
                _datentresorService?.KontoInDtUebernehmen(_konto, Pin);
            }

            base.Ok_Execute(obj);
        }
    }
}
