/*
 * Holds the booking (Buchung) being entered in a dialog and keeps it in step with the values the
 * dialog binds to: income or expense, category, account and amount. Each setter stores its value,
 * writes it into CurrentTransaction if one exists, and raises a change notification.
 * CreateNewTransaction must run with Account set before any booking exists to receive these edits.
 * Commands, messages, booking creation and the split view model are virtual hooks with empty or
 * null defaults for derived dialogs. Validate and DoSetFocus share the _isBetragMissing flag, so
 * focus can jump back to the amount field after a failed check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Dialogs.SplitDialog;
using Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog;
using Rendazo.MeinGeld.Services.Export;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Shared;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using UI.Controls;
using IFileAccess = Rendazo.MeinGeld.Services.FileAccess.IFileAccess;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    public class BelegerfassungBaseViewModel : DialogBaseViewModel
    {
        private Baum _baum;
        private Kategorie _selectedKategorie;
        private EinnahmeAusgabe _selectedType;
        /// <summary>
        /// Starts with the expense label, matching the label SelectedType sets for Ausgabe.
        /// </summary>
        private string _label = "_Empfänger:";
        private bool _ausgabe;
        private Buchung _currentTransaction;
        private IEnumerable<Empfaenger> _empfaenger;
        private Empfaenger _selectedEmpfaenger;
        private Konto _account;
        private decimal _betrag;
        private string _splitButtonContent;
        private Zahlungsweg _selectedZahlungsweg;
        private IList<Vorlage> _vorlagen;
        private Vorlage _selectedVorlage;
        private IEnumerable<Konto> _konten;
        private bool _isBse;
        private bool _isKategorieFocused;
        private bool _isEmpfaengerFocused;
        private bool _isBetragFocused;
        /// <summary>
        /// Set by Validate when the amount is zero. DoSetFocus reads it once and then clears it.
        /// </summary>
        private bool _isBetragMissing;

        public Baum Baum
        {
            get
            {
                return _baum;
            }

            set
            {
                // Returns early on an unchanged value, so re-assigning the same tree raises no
                // notification.
                if (value == _baum)
                {
                    return;
                }

                _baum = value;
                OnPropertyChanged(null, "Baum");
            }
        }

        public bool KategorienAvailable
        {
            get
            {
                // Read from the license configuration on every get. The value is not cached and
                // raises no change notification of its own.
                return LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Categories);
            }
        }

        public Kategorie SelectedKategorie
        {
            get
            {
                return _selectedKategorie;
            }

            set
            {
                if (value == _selectedKategorie)
                {
                    return;
                }

                // Keeps the previous category's VAT rate so the code can tell whether the booking
                // still carries that rate or the user changed it.
                var oldMwstSatz = _selectedKategorie?.MwstSatz;
                _selectedKategorie = value;
                // The new category's rate is taken in two cases: the category has a rate and the
                // booking rate is 0, or the booking still holds the old category's rate. Example:
                // old category 19, booking 19, new category 7 gives a booking rate of 7. If the
                // user had typed 16, the rate stays 16. With no previous category, the old rate is
                // null and never equals the booking rate, so only the zero case applies.
                if (_selectedKategorie != null &&
                    CurrentTransaction != null
                    && ((_selectedKategorie.MwstSatz != null
                         && CurrentTransaction.MWSTSatz == 0)
                        || oldMwstSatz == CurrentTransaction.MWSTSatz))
                {
                    // A new category without a rate yields 0. So switching from a taxed category
                    // whose rate the booking still carries resets the booking rate to 0.
                    var mwst = _selectedKategorie.MwstSatz ?? 0;
                    // Writes only when the rate actually differs.
                    if (Math.Abs(CurrentTransaction.MWSTSatz - mwst) > 0)
                    {
                        CurrentTransaction.MWSTSatz = mwst;
                    }
                }

                OnPropertyChanged(null, "SelectedKategorie");
            }
        }

        public EinnahmeAusgabe SelectedType
        {
            get
            {
                return _selectedType;
            }

            set
            {
                // There is no equality guard, so every assignment recomputes Label and Ausgabe,
                // rewrites Vorgang and notifies, even for the same value.
                _selectedType = value;
                // The underscore marks the WPF access key of the label.
                Label = _selectedType == EinnahmeAusgabe.Ausgabe ? "_Empfänger:" : "Auftragg_eber:";
                Ausgabe = _selectedType == EinnahmeAusgabe.Ausgabe;

                if (CurrentTransaction != null)
                {
                    // Reads _ausgabe, which the Ausgabe setter on the line above has just updated.
                    CurrentTransaction.Vorgang = _ausgabe ? "Ausgabe" : "Einnahme/Gutschrift";
                }

                OnPropertyChanged(null, "SelectedType");
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
                OnPropertyChanged(null, "Label");
            }
        }

        public bool Ausgabe
        {
            get
            {
                return _ausgabe;
            }

            set
            {
                _ausgabe = value;
                OnPropertyChanged(null, "Ausgabe");
            }
        }

        public Buchung CurrentTransaction
        {
            get
            {
                return _currentTransaction;
            }

            set
            {
                _currentTransaction = value;
                OnPropertyChanged(null, "CurrentTransaction");
            }
        }

        public IEnumerable<Empfaenger> Empfaenger
        {
            get
            {
                return _empfaenger;
            }

            set
            {
                _empfaenger = value;
                OnPropertyChanged(null, "Empfaenger");
            }
        }

        public Empfaenger SelectedEmpfaenger
        {
            get
            {
                return _selectedEmpfaenger;
            }

            set
            {
                _selectedEmpfaenger = value;
                OnPropertyChanged(null, "SelectedEmpfaenger");
            }
        }

        public Konto Account
        {
            get
            {
                return _account;
            }

            set
            {
                _account = value;
                if (CurrentTransaction != null)
                {
                    // Choosing an account replaces the booking's VAT rate with the account
                    // default, overriding any rate a category set earlier. If there is no booking
                    // yet, the account is only stored; CreateNewTransaction applies its default
                    // later.
                    CurrentTransaction.Konto = _account;

                    // wenn neues Konto angeben wird, dann verwende auch die vorgegebenen Steuereinstellungen
                    CurrentTransaction.MWSTSatz = _account?.MwstVorgabe ?? 0;
                }

                OnPropertyChanged(null, "Account");
            }
        }

        public decimal Betrag
        {
            get
            {
                return _betrag;
            }

            set
            {
                // Compares the raw input with the stored magnitude. Entering -12.50 while 12.50 is
                // stored passes this guard and flips the type, while the amount stays 12.50.
                if (value == _betrag)
                {
                    return;
                }

                // A negative amount swaps expense and income, and only the magnitude is kept.
                // Example: -20 entered as Ausgabe becomes Einnahme with Betrag 20.
                if (value < 0)
                {
                    if (SelectedType == EinnahmeAusgabe.Ausgabe)
                    {
                        SelectedType = EinnahmeAusgabe.Einnahme;
                    }
                    else if (SelectedType == EinnahmeAusgabe.Einnahme)
                    {
                        SelectedType = EinnahmeAusgabe.Ausgabe;
                    }
                }

                _betrag = Math.Abs(value);
                // Rounded to two places by DoRound before it is written to the booking.
                _betrag = _betrag.DoRound(2);

                if (CurrentTransaction != null)
                {
                    CurrentTransaction.Betrag = _betrag;
                }

                // The split control gets the new total only when splits already exist.
                if (SplitDialogViewModel != null && SplitDialogViewModel.ControlViewModel.HasSplits)
                {
                    SplitDialogViewModel.ControlViewModel.Betrag = _betrag;
                }

                OnPropertyChanged(null, "Betrag");
            }
        }

        public DelegateCommand<object> ShowCategorySelectionCommand { get; set; }

        public DelegateCommand<object> ShowAdressenCommand { get; set; }

        public DelegateCommand<object> ShowCurrencyCalculatorCommand { get; set; }

        public DelegateCommand<object> SplitCommand { get; set; }

        public DelegateCommand<object> ShowKontenCommand { get; set; }

        public string SplitButtonContent
        {
            get
            {
                return _splitButtonContent;
            }

            set
            {
                if (value == _splitButtonContent)
                {
                    return;
                }

                _splitButtonContent = value;
                OnPropertyChanged(null, "SplitButtonContent");
            }
        }

        public bool SplitButtonVisible
        {
            get
            {
                // Visibility depends only on the split feature license.
                return LicenseService.ProduktConfig.Features.IsAllowed(BookingFeatures.SplittingOfBookings);
            }
        }

        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1124:DoNotUseRegions", Justification = "Reviewed. Suppression is OK here.")]
        #region Zahlungsweg - Banküberweisung, Lastschrift, Dauerauftrag, Euro-Scheck, Auswertung

        public Zahlungsweg SelectedZahlungsweg
        {
            get
            {
                return _selectedZahlungsweg;
            }

            set
            {
                _selectedZahlungsweg = value;
                OnPropertyChanged(null, "SelectedZahlungsweg");
            }
        }
        #endregion

        #region Vorlage

        public IList<Vorlage> Vorlagen
        {
            get
            {
                return _vorlagen;
            }

            set
            {
                // Skips the notification when the same list, or one Equals calls equal, is
                // assigned again.
                if (!Equals(value, _vorlagen))
                {
                    _vorlagen = value;
                    OnPropertyChanged(null, "Vorlagen");
                }
            }
        }

        public Vorlage SelectedVorlage
        {
            get
            {
                return _selectedVorlage;
            }

            set
            {
                if (value == _selectedVorlage)
                {
                    return;
                }

                _selectedVorlage = value;
                OnPropertyChanged(null, "SelectedVorlage");
            }
        }

        public int MaxLengthVorlage
        {
            get
            {
                return 255;
            }
        }

        #endregion

        #region Account

        public IEnumerable<Konto> Konten
        {
            get
            {
                return _konten;
            }

            set
            {
                _konten = value;
                OnPropertyChanged(null, "Konten");
            }
        }
        #endregion

        public bool IsBse
        {
            get
            {
                return _isBse;
            }

            set
            {
                if (value == _isBse)
                {
                    return;
                }

                _isBse = value;
                OnPropertyChanged(null, "IsBse");
            }
        }

        public bool ShowCurrencyCalculator
        {
            get
            {
                // Hidden while IsBse is true, whatever the license allows.
                return !IsBse && LicenseService.ProduktConfig.Features.IsAllowed(DevisenFeatures.BookingInOtherCurrency);
            }
        }

        /// <summary>
        /// Created per booking by CreateNewTransaction through GetSplitControlViewModel and
        /// disposed in Dispose. It may be null, so Betrag and SetSplitButtonContent check it first.
        /// </summary>
        public ISplitDialog SplitDialogViewModel { get; set; }

        /// <summary>
        /// The three focus flags are bound to the view. They skip unchanged values, so DoSetFocus
        /// clears them all first; otherwise a second focus request for the same field would raise
        /// no notification.
        /// </summary>
        public bool IsKategorieFocused
        {
            get
            {
                return _isKategorieFocused;
            }

            set
            {
                if (value == _isKategorieFocused)
                {
                    return;
                }

                _isKategorieFocused = value;
                OnPropertyChanged(null, "IsKategorieFocused");
            }
        }

        public bool IsEmpfaengerFocused
        {
            get
            {
                return _isEmpfaengerFocused;
            }

            set
            {
                if (value == _isEmpfaengerFocused)
                {
                    return;
                }

                _isEmpfaengerFocused = value;
                OnPropertyChanged(null, "IsEmpfaengerFocused");
            }
        }

        public bool IsBetragFocused
        {
            get
            {
                return _isBetragFocused;
            }

            set
            {
                if (value == _isBetragFocused)
                {
                    return;
                }

                _isBetragFocused = value;
                OnPropertyChanged(null, "IsBetragFocused");
            }
        }
        
        public BelegerfassungBaseViewModel()
        {
            // The delegates bind to virtual methods, so each command runs a derived class's
            // override.
            ShowAdressenCommand = new DelegateCommand<object>(ShowAdressen);
            ShowKontenCommand = new DelegateCommand<object>(ShowKonten);
            ShowCurrencyCalculatorCommand = new DelegateCommand<object>(ShowCurrencyCalculatorDialog_Execute);
            ShowCategorySelectionCommand = new DelegateCommand<object>(ShowCategorySelection_Execute);
            SplitCommand = new DelegateCommand<object>(Split_Execute);
        }

        protected virtual void Split_Execute(object obj) { }

        protected virtual void ShowCategorySelection_Execute(object obj) { }

        protected virtual void ShowCurrencyCalculatorDialog_Execute(object obj) { }

        protected virtual void ShowKonten(object obj) { }

        protected virtual void ShowAdressen(object obj) { }

        /// <summary>
        /// Factory hook that CreateNewTransaction calls. Derived dialogs can return their own
        /// Buchung.
        /// </summary>
        protected virtual Buchung CreateBuchung()
        {
            return new Buchung();
        }
        
        protected void SetFocus()
        {
            // Queues DoSetFocus on the calling thread's dispatcher at ApplicationIdle priority, so
            // it runs after higher-priority work already queued there.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                new Action(DoSetFocus), DispatcherPriority.ApplicationIdle);
        }

        private void DoSetFocus()
        {
            IsKategorieFocused = false;
            IsEmpfaengerFocused = false;
            IsBetragFocused = false;

            // After a failed amount check, focus goes to the amount once. The flag is then
            // cleared, so the next request uses the normal order.
            if (_isBetragMissing)
            {
                _isBetragMissing = false;
                IsBetragFocused = true;
                return;
            }

            // With categories licensed, the category field gets focus first; otherwise the
            // recipient field does.
            if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Categories))
            {
                IsKategorieFocused = true;
            }
            else
            {
                IsEmpfaengerFocused = true;
            }
        }

        protected void UnregisterEvents()
        {
            if (CurrentTransaction != null)
            {
                // Detaches the Valuta handler that CreateNewTransaction attached.
                CurrentTransaction.PropertyChanged -= OnCurrentTransaction_PropertyChanged;
            }
        }

        protected void SetSplitButtonContent()
        {
            if (SplitDialogViewModel != null && SplitDialogViewModel.ControlViewModel.HasSplits)
            {
                // Example: three splits give ">> Split bearbeiten (3 Splittbuchungen)". The count
                // is formatted with the invariant culture.
                SplitButtonContent = ">> Split bearbeiten ("
                                     + SplitDialogViewModel.ControlViewModel.Splitbuchungen.Count
                                         .ToString(CultureInfo.InvariantCulture) + " Splittbuchungen)";
            }
            else
            {
                SplitButtonContent = ">> Betrag splitten";
            }
        }

        protected void CreateNewTransaction()
        {
            // Kept so the new booking can take over the previous booking's value date.
            var oldTransaction = CurrentTransaction;

            // The handler works on CurrentTransaction, not on the sender. Left attached, date
            // changes on the old booking would overwrite the new booking's booking date.
            if (CurrentTransaction != null)
            {
                CurrentTransaction.PropertyChanged -= OnCurrentTransaction_PropertyChanged;
            }

            // Without an account nothing is created. The old booking stays current, but its
            // handler is already detached.
            if (Account != null)
            {
                CurrentTransaction = CreateBuchung();

                CurrentTransaction.MWSTSatz = Account.MwstVorgabe ?? 0;
                if (oldTransaction != null)
                {
                    // The time part is dropped, so consecutive entries keep the same day.
                    CurrentTransaction.Valuta = oldTransaction.Valuta.Date;
                }
                else
                {
                    CurrentTransaction.Valuta = DateTime.Today;
                }

                // Set explicitly, because the handler that mirrors Valuta is attached only further
                // down.
                CurrentTransaction.Buchungsdatum = CurrentTransaction.Valuta;
                CurrentTransaction.ArtEnum = Buchungsart.Unbekannt;
                CurrentTransaction.Buchungstyp = 3;
                CurrentTransaction.Vorgang = SelectedType == EinnahmeAusgabe.Ausgabe ? "Ausgabe" : "Einnahme/Gutschrift";
                // All five category slots start at 0.
                CurrentTransaction.KategorieID1 = 0;
                CurrentTransaction.KategorieID2 = 0;
                CurrentTransaction.KategorieID3 = 0;
                CurrentTransaction.KategorieID4 = 0;
                CurrentTransaction.KategorieID5 = 0;

                // Attached after the setup assignments, so only later Valuta edits reach the
                // handler.
                CurrentTransaction.PropertyChanged += OnCurrentTransaction_PropertyChanged;
                // Each new booking gets a fresh split view model from the hook; the default null
                // means no splitting.
                SplitDialogViewModel = GetSplitControlViewModel();
            }
        }

        /// <summary>
        /// Returning null disables splitting. Every caller of SplitDialogViewModel checks for null.
        /// </summary>
        protected virtual ISplitDialog GetSplitControlViewModel()
        {
            return null;
        }

        protected void OnCurrentTransaction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the booking date equal to the value date whenever the value date changes.
            if (e.PropertyName == "Valuta")
            {
                CurrentTransaction.Buchungsdatum = CurrentTransaction.Valuta;
            }
        }

        /// <summary>
        /// The checks run in order: no booking fails silently, a missing account shows a message, a
        /// non-zero amount passes. Only a zero amount sets the focus flag. Betrag is stored as a
        /// magnitude, so comparing with 0 is enough.
        /// </summary>
        protected bool Validate()
        {
            if (CurrentTransaction == null)
            {
                return false;
            }

            if (Account == null)
            {
                ShowKontoWaehlenMessage();
                return false;
            }

            if (CurrentTransaction.Betrag != 0)
            {
                // On success, focus is reset at ContextIdle priority, so the next entry starts in
                // the category or recipient field.
                Dispatcher.CurrentDispatcher.BeginInvoke(
                    new Action(DoSetFocus), DispatcherPriority.ContextIdle);
                return true;
            }

            ShowBetragAngebenMessage();
            // Validate does not move focus itself on this path. The next DoSetFocus run sends
            // focus to the amount.
            _isBetragMissing = true;
            return false;
        }

        protected virtual void ShowBetragAngebenMessage() { }

        protected virtual void ShowKontoWaehlenMessage() { }

        protected override void Dispose(bool disposing)
        {
            // The split view model is disposed and released only on explicit disposal, before the
            // base class cleans up.
            if (disposing)
            {
                if (SplitDialogViewModel != null)
                {
                    SplitDialogViewModel.Dispose();
                    SplitDialogViewModel = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
