/*
 * Manages rebookings ("Umbuchungen"), which are bookings moved onto a counter account, optionally
 * mirrored by a linked counter booking there. Creating one follows the pattern Pre…, then a
 * dialog, then Handle…. PreDoUmbuchung validates the selection and shows the dialog,
 * HandleUmbuchung applies the returned RebookingHelper through MakeUmbuchung, and undo and delete
 * work the same way through the undo dialog and HandleUndoUmbuchung. Counter bookings are found
 * through the Delete Helper methods: first the navigation property, then the stored ID, then a
 * field comparison over Buchungen. Amount changes are pushed onto linked counter bookings, with
 * currency conversion and split rebalancing.
 */
namespace Rendazo.MeinGeld.Services.Buchungsgrid.Model
{
    using Rendazo.Utils.Classes;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using System.Linq;
    using System.Windows.Media.Imaging;
    using Rendazo.ApplicationModel.Services;
    using Rendazo.ApplicationModel.Workflows;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.Dialogs.SplitDialog;
    using Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog;
    using Rendazo.MeinGeld.Services.Hinweise;
    using Rendazo.MeinGeld.Services.Interfaces;
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Holds no state of its own apart from the undo dialog's remembered window size, so the
    /// injected properties must be set before the instance methods are called.
    /// </summary>
    public class UmbuchungsModel
    {
        /// <summary>
        /// Used only to resolve the named popup service for the undo dialog.
        /// </summary>
        public IUnityContainer Container { get; set; }
        /// <summary>
        /// Supplies the Konto repository, new Buchung objects for balancing split parts, Save, and
        /// the context for the rebooking dialog.
        /// </summary>
        public IUnitOfWork UnitOfWork { get; set; }
        /// <summary>
        /// The booking set searched for counter bookings and split siblings, and the set from which
        /// counter bookings are deleted; lookups that use it without a null check expect it to be
        /// set.
        /// </summary>
        public IActiveEntities<Buchung> Buchungen { get; set; }

        /// <summary>
        /// Used by the Convert… helpers; MakeSplittUmbuchungen also overwrites it with the instance
        /// it resolves.
        /// </summary>
        public IWaehrungsCalculator WaehrungsCalculator { get; set; }

        /// <summary>
        /// Enables rebooking only for a non-empty selection of at most 100 bookings in which no
        /// booking is already a rebooking or has split parts; for example, 101 selected bookings
        /// give false.
        /// </summary>
        public static bool CanHandleUmbuchung(IEnumerable<Buchung> selectedEntities)
        {
            // Count() and Any() enumerate the sequence several times, so a lazily built selection
            // is evaluated more than once.
            if (selectedEntities == null || !selectedEntities.Any() || selectedEntities.Count() > 100 || selectedEntities.Any(b => b.IsUmbuchung || b.SplitCount > 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only checks for a non-null, non-empty selection; the kind of each booking is left to the
        /// undo dialog and handlers.
        /// </summary>
        public static bool CanHandleUndoUmbuchung(IEnumerable<Buchung> selectedEntities)
        {
            if (selectedEntities == null || !selectedEntities.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the counter accounts chosen for split items: it creates new rebookings or
        /// relinks an existing counter booking with a recalculated amount, then recalculates all
        /// account balances once at the end.
        /// </summary>
        public void MakeSplittUmbuchungen(ObservableCollection<SplitItem> splitbuchungen, bool withGegenBuchung, bool fromDialog, bool edit)
        {
            // Loaded before the loop so that every account's balance can be recalculated after all
            // items are processed.
            var konten = UnitOfWork.GetRepository<Konto>().GetAll();
            var repository = DataProviderContainer.Resolve<IWaehrungsCalculator>();
            WaehrungsCalculator = repository;
            foreach (var item in splitbuchungen)
            {
                if (item.Buchung is Buchung buchung)
                {
                    // A new rebooking is made when not editing, or when the item has a counter
                    // account but no counter booking yet; when editing with no counter account,
                    // the item is left unchanged.
                    if ((item.GegenKonto != null && item.GegenBuchung == null) || !edit)
                    {
                        // Passes save false so nothing is persisted per item; from the dialog each
                        // item's own flag decides whether a counter booking is created, otherwise
                        // the shared withGegenBuchung flag does.
                        this.MakeUmbuchung(item.GegenKonto, buchung, fromDialog ? item.GegenBuchungErzeugen : withGegenBuchung, false);
                    }
                    else if (item.GegenKonto != null && item.GegenBuchung != null)
                    {
                        // Links both bookings in both directions so that each side can reach the
                        // other and the other's account.
                        buchung.GegenKonto = item.GegenKonto;
                        buchung.GegenBuchung = item.GegenBuchung;
                        buchung.GegenBuchung.GegenKonto = buchung.Konto;
                        buchung.GegenBuchung.GegenBuchung = buchung;
                        // The counter amount keeps the sign of its current amount but takes the
                        // magnitude from the item; for example, item Betrag -40 with counter
                        // Betrag 35 converts 40 × 1 = 40.
                        int signGegenbuchung = Math.Sign(buchung.GegenBuchung.Betrag);
                        // Without a calculator the method returns at once, so later items and the
                        // final balance recalculation are not processed.
                        if (repository == null)
                        {
                            return;
                        }

                        // A manually set rate on the counter booking converts between the two
                        // bookings' Kurs values; otherwise the rate is looked up by Valuta date
                        // and the two accounts' currencies.
                        if (item.GegenBuchung.KursManuell)
                        {
                            item.GegenBuchung.Betrag =
                                repository.ConvertFremdwaehrungToFremdwaehrung(Math.Abs(item.Betrag) * signGegenbuchung, buchung.Kurs, item.GegenBuchung.Kurs, true, 2);
                        }
                        else if (buchung.Konto != null && item.GegenBuchung.Konto != null)
                        {
                            item.GegenBuchung.Betrag =
                                repository.ConvertFremdwaehrungToFremdwaehrung(Math.Abs(item.Betrag) * signGegenbuchung, buchung.Valuta, buchung.Konto.Waehrung, item.GegenBuchung.Konto.Waehrung, true);
                        }
                    }
                }
            }

            // Recomputes balances because the rebookings and amount changes above alter the
            // accounts' totals.
            if (konten.Any())
            {
                foreach (var konto in konten)
                {
                    konto.CalculateAccountBalance(false);
                }
            }
        }

        /// <summary>
        /// Combines the dialog step and the apply step; false means the selection was rejected or
        /// the dialog returned nothing.
        /// </summary>
        public bool DoUmbuchung(IEnumerable<Buchung> buchungen)
        {
            var dlgResult = this.PreDoUmbuchung(buchungen);
            if (dlgResult == null)
            {
                return false;
            }

            return this.HandleUmbuchung(dlgResult, buchungen);
        }

        /// <summary>
        /// Returns null without showing a dialog for an empty or invalid selection; otherwise shows
        /// the rebooking dialog for the distinct source accounts.
        /// </summary>
        public RebookingHelper PreDoUmbuchung(IEnumerable<Buchung> buchungen)
        {
            if (buchungen == null || !buchungen.Any())
            {
                return null;
            }

            if (!IsBuchungValidForUmbuchung(buchungen))
            {
                return null;
            }

            // Distinct so that a multi-selection from one account passes that account only once to
            // the dialog.
            var konten = buchungen.Select(b => b.Konto).Distinct();
            DateTime? buchungsdatum = null;
            decimal? betrag = null;

            // Date and home-currency amount are prefilled only for a single booking; with several
            // selected both stay null.
            if (buchungen.Count() == 1)
            {
                var buchung = buchungen.First();
                buchungsdatum = buchung.Buchungsdatum;
                betrag = buchung.BetragHauswaehrung;
            }
            return this.ShowUmbuchungsDialog(konten, buchungsdatum, betrag);
        }

        /// <summary>
        /// Applies the dialog result to each booking: rebook to the chosen counter account, then
        /// link a chosen counter booking; nothing is saved here.
        /// </summary>
        public bool HandleUmbuchung(RebookingHelper dlgResult, IEnumerable<Buchung> buchungen)
        {
            if (dlgResult == null)
            {
                throw new ArgumentNullException("dlgResult");
            }
            // If the dialog named neither a counter account nor a counter booking, nothing changes
            // and the result is true.
            if (dlgResult.Gegenkonto != null || dlgResult.Gegenbuchung != null)
            {
                foreach (var buchung in buchungen)
                {
                    if (dlgResult.Gegenkonto != null)
                    {
                        // save false, so the caller's unit of work decides when changes are
                        // persisted.
                        this.MakeUmbuchung(dlgResult.Gegenkonto, buchung, dlgResult.GegenbuchungErzeugen, false);
                    }

                    Buchung gegenbuchung = dlgResult.Gegenbuchung;

                    // A Cancel result stops the loop and returns false, but bookings already
                    // processed in earlier iterations keep their changes.
                    if (!HandleUmbuchungWithGegenbuchungResult(buchung, gegenbuchung, dlgResult.ValidateType, true))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Links a chosen existing booking as counter booking; with a null booking or counter
        /// booking it does nothing and returns true, and only a Cancel result returns false.
        /// </summary>
        public static bool HandleUmbuchungWithGegenbuchungResult(Buchung buchung, Buchung gegenbuchung, ValidateGegenbuchungType result, bool markAsUmbuchung)
        {
            if (gegenbuchung != null && buchung != null)
            {
                // Cancel is checked before any change, so a rejected validation leaves both
                // bookings untouched.
                if (result == ValidateGegenbuchungType.Cancel)
                {
                    return false;
                }

                if (markAsUmbuchung)
                {
                    buchung.MakeUmbuchung(gegenbuchung.Konto);
                }

                // For NewGegenbuchung the counter booking's previous partner loses its back link,
                // so the old pair is broken before the new one is formed.
                if (result == ValidateGegenbuchungType.NewGegenbuchung)
                {
                    gegenbuchung.GegenBuchung.GegenBuchung = null;
                }

                // The link is set in both directions, and the counter booking's counter account
                // becomes this booking's account.
                gegenbuchung.GegenBuchung = buchung;
                gegenbuchung.GegenKonto = buchung.Konto;
                buchung.GegenBuchung = gegenbuchung;
            }

            return true;
        }

        /// <summary>
        /// Opens the rebooking dialog for a single split's account, and lets the caller hide the
        /// option to create a counter booking.
        /// </summary>
        public RebookingHelper DoUmbuchungForSplitt(
            Konto konto,
            DateTime? buchungsdatum,
            decimal? betragHauswaehrung, 
            bool gegenbuchungErzeugenVisible)
        {
            return this.ShowUmbuchungsDialog(new[] { konto }, buchungsdatum, betragHauswaehrung, gegenbuchungErzeugenVisible);
        }

        /// <summary>
        /// Any booking whose KategorieID1 equals 1 shows the HUmbuchenVonSplittbuchungen notice and
        /// blocks the whole selection.
        /// </summary>
        internal static bool IsBuchungValidForUmbuchung(IEnumerable<Buchung> buchungen)
        {
            if (buchungen.Any(b => b.KategorieID1 == 1))
            {
                HinweisProvider.Show(HinweisKonstanten.HUmbuchenVonSplittbuchungen);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disposes the dialog view model after ShowDialog has returned its result.
        /// </summary>
        private RebookingHelper ShowUmbuchungsDialog(
            IEnumerable<Konto> konten,
            DateTime? buchungsdatum,
            decimal? betragHauswaehrung,
            bool gegenbuchungErzeugenVisible = true)
        {
            using (var model = new UmbuchungDialogViewModel(konten, buchungsdatum, betragHauswaehrung, UnitOfWork, gegenbuchungErzeugenVisible))
            {
                return UmbuchungDialogViewModel.ShowDialog(model);
            }
        }

        /// <summary>
        /// Turns a booking into a rebooking to konto and optionally creates a counter booking; a
        /// null konto makes it a no-op, and save defaults to true although the callers here pass
        /// false.
        /// </summary>
        internal void MakeUmbuchung(Konto konto, Buchung buchung, bool withGegenBuchung, bool save = true)
        {
            if (konto == null)
            {
                return;
            }

            buchung.MakeUmbuchung(konto);
            if (withGegenBuchung)
            {
                // A counter booking is created only for accounts that are reconciled at some level
                // or are offline accounts; otherwise the flag is ignored.
                if (konto.AbgleichGenauigkeitEnum != AbgleichGenauigkeitStufe.keinAbgleich || konto.IsOfflineKonto)
                {
                    buchung.CreateGegenbuchung(konto);
                }
            }

            // The counter account's balance is recalculated at once; the source account's balance
            // is not recalculated here.
            konto.CalculateAccountBalance(false);

            if (save)
            {
                this.Save();
            }
        }

        /// <summary>
        /// Asks the user for confirmation before an existing booking is assigned as counter
        /// booking, and returns how HandleUmbuchungWithGegenbuchungResult should link it.
        /// </summary>
        public static ValidateGegenbuchungType ValidateAndHandleGegenbuchungZuweisen(Konto konto, Buchung gegenbuchung)
        {
            if (gegenbuchung == null)
            {
                throw new ArgumentNullException("gegenbuchung");
            }

            // A rebooking without a partner that points to a different account needs confirmation;
            // after a Yes the checks continue below.
            if (gegenbuchung.IsUmbuchungWithoutGegenbuchung)
            {
                if (gegenbuchung.GegenkontoID != konto.KontoID && HinweisProvider.Show(HinweisKonstanten.HUmbuchungZuAnderemKonto, gegenbuchung.GegenKonto.Kontoname) != HinweisResult.Yes)
                {
                    return ValidateGegenbuchungType.Cancel;
                }
            }
            // A booking that already has a partner can be reassigned only after a Yes, and then
            // NewGegenbuchung tells the caller to break the old link.
            if (gegenbuchung.IsUmbuchungWithGegenbuchung)
            {
                if (HinweisProvider.Show(HinweisKonstanten.HBuchungHatGegenbuchung) != HinweisResult.Yes)
                {
                    return ValidateGegenbuchungType.Cancel;
                }

                return ValidateGegenbuchungType.NewGegenbuchung;
            }

            // Any other booking can simply be linked.
            return ValidateGegenbuchungType.UpdateGegenbuchung;
        }

        /// <summary>
        /// Does nothing when no unit of work is set.
        /// </summary>
        private void Save()
        {
            if (UnitOfWork != null)
            {
                this.UnitOfWork.Save();
            }
        }
        /// <summary>
        /// Shows the undo dialog and applies its choice; a Cancel choice leaves every booking
        /// unchanged.
        /// </summary>
        public void UndoUmbuchung(IEnumerable<Buchung> buchungen)
        {
            var result = this.PreUndoUmbuchung(buchungen);
            if (result == DeleteUmbuchungResults.Cancel)
            {
                return;
            }
            this.HandleUndoUmbuchung(result, buchungen);
        }

        /// <summary>
        /// A null list gives Cancel without a dialog; a single booking shows its details and its
        /// counter booking, while an empty or multi-booking list shows the generic dialog.
        /// </summary>
        public DeleteUmbuchungResults PreUndoUmbuchung(IEnumerable<Buchung> buchungen)
        {
            if (buchungen == null)
            {
                return DeleteUmbuchungResults.Cancel;
            }

            Buchung buchung = null;
            if (buchungen.Count() == 1)
            {
                buchung = buchungen.First();
            }

            return this.ShowUmbuchungRueckgaengigDialog(buchung);
        }

        /// <summary>
        /// Undoes each booking; a counter booking that shares its SplittID with at least one other
        /// booking in Buchungen goes through the split handling, and every other booking through
        /// the single-booking undo.
        /// </summary>
        public void HandleUndoUmbuchung(DeleteUmbuchungResults result, IEnumerable<Buchung> buchungen)
        {
            if (buchungen == null)
            {
                throw new ArgumentNullException("buchungen");
            }

            foreach (var umbuchung in buchungen)
            {
                var umbuchungMitSplittPartner = false;
                // Bookings without a partner never enter the split check and always take the plain
                // undo path.
                if (umbuchung.IsUmbuchungWithGegenbuchung)
                {
                    var gegenbuchungFromFields = this.ErmittleGegenbuchung(umbuchung);

                    if (gegenbuchungFromFields != null)
                    {
                        if (gegenbuchungFromFields.SplittID.HasValue)
                        {
                            var gegenbuchungHasSameSplittId = gegenbuchungFromFields.SplittID.Value;
                            if (this.Buchungen != null)
                            {
                                // More than one booking with the same SplittID means the counter
                                // booking belongs to a split with siblings, so it is reset rather
                                // than undone.
                                var haveMoreThanOne = this.Buchungen.Where(c => c.SplittID == gegenbuchungHasSameSplittId).Count() > 1;
                                if (haveMoreThanOne)
                                {
                                    // Fall splitts mit Gegenkonto
                                    umbuchungMitSplittPartner = true;
                                    this.HandleUndoUmbuchungSplitt(umbuchung, result);
                                }
                            }
                        }
                    }
                }

                // The flag keeps a booking from being processed by both the split handling and the
                // plain undo.
                if (!umbuchungMitSplittPartner)
                {
                    this.HandleUndoUmbuchung(umbuchung, result);
                }
            }
        }

        /// <summary>
        /// Remembers the undo dialog's window size under the dialog's name, with 530 and 470 as the
        /// initial size arguments.
        /// </summary>
        private readonly PopupSizeManager _popupSizeManager = new PopupSizeManager(nameof(UndoUmbuchungDialog), 530, 470);

        /// <summary>
        /// Shows the undo dialog and returns the chosen action only when the dialog closes with
        /// true; any other close gives Cancel.
        /// </summary>
        private DeleteUmbuchungResults ShowUmbuchungRueckgaengigDialog(Buchung buchung)
        {
            // Resolved by name, so a registration under the UndoUmbuchungDialog name must exist in
            // Container.
            var popupService = Container.Resolve<IPopupService>(nameof(UndoUmbuchungDialog));
            BitmapFrame icon = null;
            // The icon is optional; if the URI cannot be created the dialog opens without one.
            if (Uri.TryCreate("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute, out var uriSource))
            {
                icon = BitmapFrame.Create(uriSource);
            }

            // CanResize together with ClosingAction lets a size the user changes be stored and
            // reused the next time the dialog opens.
            var popupArgs = new PopupArgs("Umbuchung rückgängig machen")
            {
                CanResize = true,
                WindowSize = _popupSizeManager.GetWindowSize(),
                Icon = icon,
                ClosingAction = OnUndoDialogClosed
            };
            DeleteUmbuchungDialogViewModel model = null;

            try
            {
                if (buchung == null)
                {
                    model = new DeleteUmbuchungDialogViewModel();
                }
                else
                {
                    var gegenbuchungFromFields = this.ErmittleGegenbuchung(buchung);
                    model = new DeleteUmbuchungDialogViewModel(buchung, gegenbuchungFromFields);
                }

                // ShowViewModelInDialog returns a nullable bool, so a null or false result falls
                // through to Cancel.
                var result = popupService.ShowViewModelInDialog(model, popupArgs);
                if (result == true)
                {
                    return model.Result;
                }
            }
            finally
            {
                // Disposed in finally so the view model is released whether the dialog returns a
                // result, is cancelled or throws.
                model?.Dispose();
            }

            return DeleteUmbuchungResults.Cancel;
        }

        /// <summary>
        /// Stores the closing window's actual size in the size manager for the next GetWindowSize
        /// call.
        /// </summary>
        private void OnUndoDialogClosed(IPopupService popup)
        {
            if (popup is null)
            {
                return;
            }
            this._popupSizeManager.SetWindowSize(popup.GetActualWindowSize());
        }

        /// <summary>
        /// Undoes one rebooking according to the chosen action; a null booking or any other result,
        /// such as Cancel, changes nothing.
        /// </summary>
        internal void HandleUndoUmbuchung(Buchung buchung, DeleteUmbuchungResults result)
        {
            if (buchung == null)
            {
                return;
            }

            // Delete removes the counter booking from Buchungen before undoing this booking; if
            // Buchungen is null the counter booking stays.
            if (result == DeleteUmbuchungResults.Delete)
            {
                var gegenbuchungFromFields = this.ErmittleGegenbuchung(buchung);
                if (gegenbuchungFromFields != null && this.Buchungen != null)
                {
                    this.Buchungen.Delete(gegenbuchungFromFields);
                }

                buchung.UndoUmbuchung();
            }
            else if (result == DeleteUmbuchungResults.Update)
            {
                // Update breaks the link on both sides but undoes only this booking, so the former
                // counter booking stays a rebooking without a partner.
                if (buchung.GegenBuchung != null)
                {
                    buchung.GegenBuchung.GegenBuchung = null;
                }

                buchung.GegenBuchung = null;
                buchung.UndoUmbuchung();
            }
            else if (result == DeleteUmbuchungResults.UpdateAndUndo)
            {
                // UpdateAndUndo breaks the link and undoes both bookings.
                if (buchung.GegenBuchung != null)
                {
                    buchung.GegenBuchung.GegenBuchung = null;
                    buchung.GegenBuchung.UndoUmbuchung();
                }

                buchung.GegenBuchung = null;
                buchung.UndoUmbuchung();
            }
        }

        /// <summary>
        /// Counterpart of HandleUndoUmbuchung for bookings linked to a split part: instead of
        /// UndoUmbuchung, the affected bookings are marked again as Splittbuchung and lose their
        /// counter account.
        /// </summary>
        internal void HandleUndoUmbuchungSplitt(Buchung buchung, DeleteUmbuchungResults result)
        {
            // Update resets only this booking; the counter booking loses its back link but keeps
            // its counter account and Vorgang.
            if (result == DeleteUmbuchungResults.Update)
            {
                if (buchung.GegenBuchung != null)
                {
                    buchung.GegenBuchung.GegenBuchung = null;
                }

                buchung.GegenBuchung = null;
                buchung.GegenKonto = null;
                // Vorgang is stored as text, so the enum name is written.
                buchung.Vorgang = Buchungsart.Splittbuchung.ToString();
            }
            else if (result == DeleteUmbuchungResults.UpdateAndUndo)
            {
                if (buchung.GegenBuchung != null)
                {
                    buchung.GegenBuchung.GegenBuchung = null;
                    buchung.GegenBuchung.GegenKonto = null;
                    buchung.GegenBuchung.Vorgang = Buchungsart.Splittbuchung.ToString();
                }

                buchung.GegenBuchung = null;
                buchung.GegenKonto = null;
                buchung.Vorgang = Buchungsart.Splittbuchung.ToString();
            }
            else if (result == DeleteUmbuchungResults.Delete && buchung.GegenBuchung != null)
            {
                // Delete turns the counter split part back into a plain split part: links, purpose
                // and both categories are cleared, and Vorgang is set to Splittbuchung.
                buchung.GegenBuchung.GegenBuchung = null;
                buchung.GegenBuchung.GegenKonto = null;
                buchung.GegenBuchung.Vorgang = Buchungsart.Splittbuchung.ToString();
                buchung.GegenBuchung.Verwendungszweck = string.Empty;
                buchung.GegenBuchung.KategorieID1 = 0;
                buchung.GegenBuchung.KategorieID2 = 0;
                // A part that has a main booking takes the date, type, address, recipient and
                // account from that main booking.
                if (buchung.GegenBuchung.SplittID.HasValue)
                {
                    buchung.GegenBuchung.Buchungsdatum = buchung.GegenBuchung.SplittHauptBuchung.Buchungsdatum;
                    buchung.GegenBuchung.Buchungstyp = buchung.GegenBuchung.SplittHauptBuchung.Buchungstyp;
                    buchung.GegenBuchung.Adresse = buchung.GegenBuchung.SplittHauptBuchung.Adresse;
                    buchung.GegenBuchung.Empfaenger = buchung.GegenBuchung.SplittHauptBuchung.Empfaenger;
                    buchung.GegenBuchung.Konto = buchung.GegenBuchung.SplittHauptBuchung.Konto;
                }

                buchung.GegenBuchung = null;
                buchung.GegenKonto = null;
                buchung.Vorgang = Buchungsart.Splittbuchung.ToString();
            }
        }

        /// <summary>
        /// Same result as CheckSplittAndBuchungenForUmbuchung.
        /// </summary>
        public static bool ContainsUmbuchungen(IEnumerable<Buchung> buchungen)
        {
            return CheckSplittAndBuchungenForUmbuchung(buchungen);
        }

        /// <summary>
        /// True as soon as any booking, or any part in a booking's SplittBuchungSet, is a
        /// rebooking; the search stops at the first match.
        /// </summary>
        public static bool CheckSplittAndBuchungenForUmbuchung(IEnumerable<Buchung> buchungen)
        {
            var containsSplittUmbuchung = false;
            foreach (var item in buchungen)
            {
                // The inner break only leaves the parts loop; the check below then stops the outer
                // loop too.
                if (item.SplittBuchungSet != null)
                {
                    foreach (var splittBuchung in item.SplittBuchungSet)
                    {
                        if (splittBuchung.IsUmbuchung)
                        {
                            containsSplittUmbuchung = true;
                            break;
                        }
                    }
                }

                if (item.IsUmbuchung || containsSplittUmbuchung)
                {
                    containsSplittUmbuchung = true;
                    break;
                }
            }

            return containsSplittUmbuchung;
        }

        /// <summary>
        /// Handles deleting a selection that contains rebookings, including split parts that are
        /// rebookings; true means the user chose an action, false means Cancel or no rebooking was
        /// found.
        /// </summary>
        public bool HandleDelete(IEnumerable<Buchung> buchungen)
        {
            var aktionsvariante = DeleteUmbuchungResults.Cancel;
            var umbuchungsModelSplitt = new UmbuchungSplittModel();

            // Collects direct rebookings first, then the split parts that UmbuchungSplittModel
            // reports for the same selection.
            var umbuchungen = buchungen.Where(b => b.IsUmbuchung).ToList();
            var splittLoeschInformationMitUmbuchung = umbuchungsModelSplitt.AddSplittBuchungenToList(buchungen);
            umbuchungen.AddRange(splittLoeschInformationMitUmbuchung);

            // One rebooking gets the detailed dialog; with none no dialog is shown and the result
            // stays Cancel.
            if (umbuchungen.Count == 1)
            {
                aktionsvariante = this.DeleteOneUmbuchung(umbuchungen);
            }
            else if (umbuchungen.Count > 1)
            {
                // For several rebookings the generic dialog is shown, and its one choice applies
                // to all of them.
                aktionsvariante = this.ShowUmbuchungRueckgaengigDialog(null);

                // A split-aware pass is needed only when the choice is Delete and some counter
                // booking carries a SplittID.
                var splittbuchungszusatz = this.SplittbuchungenVorhanden(aktionsvariante, umbuchungen, out var gegenbuchungListe);

                if (splittbuchungszusatz)
                {
                    var updateMitDeleteSplitts = new Dictionary<Buchung, List<Buchung>>();

                    // Counter bookings that are split parts are gathered into
                    // updateMitDeleteSplitts by UmbuchungSplittModel; all others are undone
                    // directly.
                    foreach (var gegenbuchungPair in gegenbuchungListe)
                    {
                        var gegenbuchung = gegenbuchungPair.Value;
                        if (gegenbuchung != null)
                        {
                            // Bookings without a counter booking, or whose counter booking has no
                            // SplittID, take the direct undo path.
                            if (gegenbuchung.SplittID.HasValue)
                            {
                                updateMitDeleteSplitts = umbuchungsModelSplitt.GetResetetSplittBuchungen(gegenbuchungPair, gegenbuchungListe, this.Buchungen, updateMitDeleteSplitts);
                                continue;
                            }
                        }

                        this.HandleUndoUmbuchung(gegenbuchungPair.Key, aktionsvariante);
                    }

                    // Processes the gathered split parts in one call, using the unit of work, the
                    // currency calculator and Buchungen.
                    umbuchungsModelSplitt.DeleteSplittBuchungen(updateMitDeleteSplitts, this.UnitOfWork, this.WaehrungsCalculator, this.Buchungen);
                }
                else
                {
                    // Without split counter bookings each rebooking is undone with the same chosen
                    // action; Cancel leaves them unchanged.
                    foreach (var umbuchung in umbuchungen)
                    {
                        this.HandleUndoUmbuchung(umbuchung, aktionsvariante);
                    }
                }
            }

            // Any chosen action other than Cancel counts as handled.
            return aktionsvariante != DeleteUmbuchungResults.Cancel;
        }

        /// <summary>
        /// Pairs each rebooking with its counter booking, which may be null, and reports whether
        /// any counter booking has a SplittID; for any result other than Delete the list stays
        /// empty and false is returned.
        /// </summary>
        private bool SplittbuchungenVorhanden(DeleteUmbuchungResults result, List<Buchung> umbuchungen, out List<KeyValuePair<Buchung, Buchung>> gegenbuchungListe)
        {
            gegenbuchungListe = new List<KeyValuePair<Buchung, Buchung>>();
            var splittbuchungenZusetzen = false;
            if (result == DeleteUmbuchungResults.Delete)
            {
                foreach (var umbuchung in umbuchungen)
                {
                    var gegenbuchung = this.ErmittleGegenbuchung(umbuchung);
                    if (gegenbuchung != null)
                    {
                        // Fall splitts mit Gegenkonto
                        if (gegenbuchung.SplittID.HasValue)
                        {
                            splittbuchungenZusetzen = true;
                        }
                    }
                    gegenbuchungListe.Add(new KeyValuePair<Buchung, Buchung>(umbuchung, gegenbuchung));
                }
            }
       
            return splittbuchungenZusetzen;
        }


        /// <summary>
        /// Shows the detailed undo dialog for the single rebooking, then applies the choice, with
        /// the same split check as HandleUndoUmbuchung.
        /// </summary>
        private DeleteUmbuchungResults DeleteOneUmbuchung(List<Buchung> umbuchungen)
        {
            var aktionsvariante = this.ShowUmbuchungRueckgaengigDialog(umbuchungen.First());

            var updateMitDeleteSplitt = false;

            // The split check runs only for bookings flagged as having a counter booking; others
            // take the plain undo path.
            if (umbuchungen.First().IsUmbuchungWithGegenbuchung)
            {
                var gegenbuchungFromFields = this.ErmittleGegenbuchung(umbuchungen.First());

                if (gegenbuchungFromFields.SplittID.HasValue)
                {
                    var gegenbuchungHasSameSplittId = gegenbuchungFromFields.SplittID.Value;
                    if (this.Buchungen != null)
                    {
                        // As in HandleUndoUmbuchung, only a SplittID shared by more than one
                        // booking in Buchungen selects the split handling.
                        var haveMoreThanOne = this.Buchungen.Where(c => c.SplittID == gegenbuchungHasSameSplittId).Count() > 1;
                        if (haveMoreThanOne)
                        {
                            // Fall splitts mit Gegenkonto
                            updateMitDeleteSplitt = true;
                            this.HandleUndoUmbuchungSplitt(umbuchungen.First(), aktionsvariante);
                        }
                    }
                }
            }

            // Returns the dialog result even when the undo step changed nothing, so HandleDelete
            // can report whether an action was chosen.
            if (!updateMitDeleteSplitt)
            {
                this.HandleUndoUmbuchung(umbuchungen.First(), aktionsvariante);
            }

            return aktionsvariante;
        }

        #region Delete Helper

        /// <summary>
        /// Candidate counter bookings are those on another account whose counter account is this
        /// booking's account.
        /// </summary>
        internal Buchung ErmittleGegenbuchung(Buchung buchung)
        {
            // Deferred query: it is evaluated only if the field-based search below is reached.
            var buchungenOperative =
                this.Buchungen.Where(
                    c =>
                        c.KontoID != buchung.KontoID && c.GegenkontoID == buchung.KontoID);
            return this.GetGegenBuchungOfOtherAccountsFromFields(buchung, buchungenOperative);
        }

        /// <summary>
        /// Finds the counter booking in three steps: the navigation property, then a lookup of
        /// GegenBuchungID in Buchungen, then a field match among filteredBuchung; the result is
        /// null if all three fail.
        /// </summary>
        public Buchung GetGegenBuchungOfOtherAccountsFromFields(Buchung originalBuchung, IEnumerable<Buchung> filteredBuchung)
        {
            Buchung gegenBuchung = null;

            if (originalBuchung.GegenBuchung != null)
            {
                gegenBuchung = originalBuchung.GegenBuchung;
            }

            if (gegenBuchung == null)
            {
                if (originalBuchung.GegenBuchungID.HasValue)
                {
                    gegenBuchung = this.Buchungen.FirstOrDefault(b => b.BuchungID == originalBuchung.GegenBuchungID);
                }
            }

            if (gegenBuchung == null)
            {
                gegenBuchung = this.GetGegenbuchungFromFields(filteredBuchung, originalBuchung);
            }

            return gegenBuchung;
        }

        /// <summary>
        /// Returns the first candidate that passes CheckIfGegenbuchung, so with several matches the
        /// order of the sequence decides.
        /// </summary>
        public Buchung GetGegenbuchungFromFields(IEnumerable<Buchung> buchungen, Buchung originalBuchung)
        {
            Buchung gegenbuchung = null;
            foreach (var buchung in buchungen)
            {
                if (CheckIfGegenbuchung(buchung, originalBuchung))
                {
                    gegenbuchung = buchung;
                    break;
                }
            }

            return gegenbuchung;
        }

        /// <summary>
        /// Treats buchung as the counter booking when the purpose text, booking date and value date
        /// (both compared without time) match and the amount is exactly negated; for example
        /// original Betrag 50 and candidate -50 on the same dates match.
        /// </summary>
        public bool CheckIfGegenbuchung(Buchung buchung, Buchung originalBuchung)
        {
            if (buchung == null || originalBuchung == null)
            {
                return false;
            }

            var valutaBuchung = buchung.Valuta.Date;
            var buchungsdatumBuchng = buchung.Buchungsdatum.Date;
            var valutaOriginalbuchung = originalBuchung.Valuta.Date;
            var buchungsdatumOriginalbuchung = originalBuchung.Buchungsdatum.Date;

            // Only candidates with a SplittID of null or 0 can match, so split parts are never
            // found this way.
            var fieldsSame = buchung.Verwendungszweck == originalBuchung.Verwendungszweck &&
                             buchungsdatumBuchng == buchungsdatumOriginalbuchung &&
                             valutaBuchung == valutaOriginalbuchung &&
                                   buchung.Betrag == -1 * originalBuchung.Betrag && (buchung.SplittID == 0 || buchung.SplittID == null);

            // A candidate already linked to a different booking is rejected even if all fields
            // match.
            if (buchung.GegenBuchung is object && (!(buchung.GegenBuchung.BuchungID ==
                originalBuchung.BuchungID)))
            {
                fieldsSame = false;
            }

            return fieldsSame;
        }

        /// <summary>
        /// True when a linked rebooking's home-currency amount no longer mirrors its counter
        /// booking's: for example 100 against -100 gives false, 100 against 100 or 100 against -90
        /// gives true.
        /// </summary>
        public static bool ContainsUmbuchungForSave(IEnumerable<Buchung> buchungen)
        {
            return buchungen.Any(b => b.IsUmbuchungWithGegenbuchung && (Math.Abs(b.BetragHauswaehrung) != Math.Abs(b.GegenBuchung.BetragHauswaehrung) ||
                Math.Sign(b.BetragHauswaehrung) == Math.Sign(b.GegenBuchung.BetragHauswaehrung)));
        }

        /// <summary>
        /// Pushes changed amounts onto linked counter bookings, but only after the user confirms;
        /// without modified amounts or linked bookings no notice is shown.
        /// </summary>
        public void CheckBetragsaenderungen(IActiveEntities<Buchung> buchungen)
        {
            var buchungenMitGeaendertemBetrag = this.ErmittleBuchungMitBetragsaenderung(buchungen);
            if (!buchungenMitGeaendertemBetrag.Any())
            {
                return;
            }

            var buchungenMitGegenbuchung = this.ErmittleBuchungenMitGegenbuchung(buchungenMitGeaendertemBetrag);
            if (!buchungenMitGegenbuchung.Any())
            {
                return;
            }

            // A single confirmation covers every affected booking.
            if (this.CheckGegenbuchungAktualisieren())
            {
                this.GegenbuchungAktualisieren(buchungenMitGegenbuchung);
            }
        }

        /// <summary>
        /// Picks the modified entities whose changed properties include Betrag, using the change
        /// tracking of the active entity set.
        /// </summary>
        internal IEnumerable<Buchung> ErmittleBuchungMitBetragsaenderung(IActiveEntities<Buchung> buchungen)
        {
            var buchungenMitGeaendertemBetrag = new List<Buchung>();
            foreach (var buchung in buchungen.GetModifiedEntities())
            {
                // Matches on the property name, so only changes to Betrag itself count.
                if (buchungen.GetModifiedProperties(buchung).Contains(nameof(Buchung.Betrag)))
                {
                    buchungenMitGeaendertemBetrag.Add(buchung);
                }
            }

            return buchungenMitGeaendertemBetrag;
        }

        /// <summary>
        /// Deferred filter; it is evaluated each time the result is enumerated.
        /// </summary>
        internal IEnumerable<Buchung> ErmittleBuchungenMitGegenbuchung(IEnumerable<Buchung> buchungen)
        {
            return buchungen.Where(b => b.IsUmbuchungWithGegenbuchung);
        }

        /// <summary>
        /// Returns true only for a Yes answer to the BetragAnGegenbuchungAendern notice.
        /// </summary>
        internal bool CheckGegenbuchungAktualisieren()
        {
            var result = HinweisProvider.Show(HinweisKonstanten.BetragAnGegenbuchungAendern);
            return result == HinweisResult.Yes;
        }

        /// <summary>
        /// Sets each counter booking's amount to the negated, currency-converted amount of its
        /// booking, keeps split totals balanced by adding a part for any difference, and
        /// recalculates the counter account's balance.
        /// </summary>
        internal void GegenbuchungAktualisieren(IEnumerable<Buchung> buchungen)
        {
            foreach (var buchung in buchungen)
            {
                // Same currency needs no conversion: Betrag 120 becomes -120. Otherwise the
                // conversion depends on which side holds the home currency.
                decimal betragNeu;
                // Betrag aktualisieren
                if (buchung.Konto.Waehrung == buchung.GegenBuchung.Konto.Waehrung)
                {
                    betragNeu = decimal.Negate(buchung.Betrag);
                }
                else if (buchung.Konto.Waehrung.HausWaehrung == true)
                {
                    betragNeu = this.ConvertHauswaehrungToFremdwaehrung(buchung);
                }
                else if (buchung.GegenBuchung.Konto.Waehrung.HausWaehrung == true)
                {
                    betragNeu = this.ConvertFremdwaehrungToHauswaehrung(buchung);
                }
                else
                {
                    betragNeu = this.ConvertFremdwaehrungToFremdwaehrung(buchung);
                }

                buchung.GegenBuchung.Betrag = betragNeu;

                // Home-currency amounts are refreshed after Betrag changes so that both stay
                // consistent.
                buchung.GegenBuchung.SetHauswaehrungsBetraege();
                // If the counter booking is a split part, its siblings may no longer add up to the
                // main booking's amount.
                if (buchung.GegenBuchung.SplittID.HasValue)
                {
                    decimal betragSplitt;
                    betragSplitt = 0;
                    if (buchung.GegenBuchung.SplittHauptBuchung != null && buchung.GegenBuchung.SplittHauptBuchung.SplittBuchungSet != null)
                    {
                        foreach (var splittBuchung in buchung.GegenBuchung.SplittHauptBuchung.SplittBuchungSet)
                        {
                            betragSplitt = splittBuchung.Betrag + betragSplitt;
                        }

                        // A difference is covered by a new part: a main amount of 100 with parts
                        // 60 and 30 adds a part of 10.
                        if (betragSplitt != buchung.GegenBuchung.SplittHauptBuchung.Betrag)
                        {
                            var diff = buchung.GegenBuchung.SplittHauptBuchung.Betrag - betragSplitt;

                            var splitt = this.UnitOfWork.CreateObject<Buchung>();
                            splitt.Betrag = diff;
                            splitt.KontoID = buchung.GegenBuchung.SplittHauptBuchung.KontoID;
                            splitt.MWSTSatz = buchung.GegenBuchung.SplittHauptBuchung.MWSTSatz;
                            splitt.Kurs = buchung.GegenBuchung.SplittHauptBuchung.Kurs;
                            splitt.KursManuell = buchung.GegenBuchung.SplittHauptBuchung.KursManuell;
                            splitt.KategorieID1 = 0;
                            splitt.KategorieID2 = buchung.GegenBuchung.SplittHauptBuchung.KategorieID2;
                            // The new part's SplittID is set to the rebooking's BuchungID.
                            splitt.SplittID = buchung.BuchungID;
                            splitt.SetHauswaehrungsBetraege();
                            buchung.GegenBuchung.SplittHauptBuchung.SplittBuchungSet.Add(splitt);
                        }
                    } 
                }

                // If the counter booking itself has parts, they are balanced against its new
                // amount in the same way.
                if (buchung.GegenBuchung.SplittBuchungSet != null && buchung.GegenBuchung.SplittBuchungSet.Any())
                {
                    decimal betragSplitt;
                    betragSplitt = 0;
                    foreach (var splittBuchung in buchung.GegenBuchung.SplittBuchungSet)
                    {
                        betragSplitt = splittBuchung.Betrag + betragSplitt;
                    }

                    // For example, a counter booking changed to -80 with parts -50 and -20 gets a
                    // new part of -10.
                    if (betragSplitt != buchung.GegenBuchung.Betrag)
                    {
                        var diff = buchung.GegenBuchung.Betrag - betragSplitt;
                        var splitt = this.UnitOfWork.CreateObject<Buchung>();
                        splitt.Betrag = diff;
                        splitt.KontoID = buchung.GegenBuchung.KontoID;
                        splitt.MWSTSatz = buchung.GegenBuchung.MWSTSatz;
                        splitt.Kurs = buchung.GegenBuchung.Kurs;
                        splitt.KursManuell = buchung.GegenBuchung.KursManuell;
                        splitt.KategorieID1 = 0;
                        splitt.KategorieID2 = buchung.GegenBuchung.KategorieID2;
                        splitt.SplittID = buchung.BuchungID;
                        buchung.GegenBuchung.SplittBuchungSet.Add(splitt);
                    }
                }
                // Only the counter account's balance is recalculated here.
                buchung.GegenBuchung.Konto.CalculateAccountBalance(false);
            }
        }

        /// <summary>
        /// Used when the booking's account holds the home currency: the negated amount is converted
        /// into the counter account's currency, with the booking's own Kurs if set manually,
        /// otherwise with the rate for its Valuta date.
        /// </summary>
        internal decimal ConvertHauswaehrungToFremdwaehrung(Buchung buchung)
        {
            var betrag = decimal.Negate(buchung.Betrag);

            decimal betragNeu;
            if (buchung.KursManuell)
            {
                betragNeu = this.WaehrungsCalculator.ConvertHauswaehrungToFremdwaehrung(
                                betrag,
                                buchung.Kurs,
                                true,
                                2);
            }
            else
            {
                betragNeu = this.WaehrungsCalculator.ConvertHauswaehrungToFremdwaehrung(
                                betrag,
                                buchung.Valuta,
                                buchung.GegenBuchung.Konto.Waehrung,
                                true);
            }

            return betragNeu;
        }

        /// <summary>
        /// Used when the counter account holds the home currency: the negated amount is converted
        /// from the booking account's currency, with the manual Kurs or the rate for the Valuta
        /// date.
        /// </summary>
        internal decimal ConvertFremdwaehrungToHauswaehrung(Buchung buchung)
        {
            var betrag = decimal.Negate(buchung.Betrag);

            decimal betragNeu;
            if (buchung.KursManuell)
            {
                betragNeu = this.WaehrungsCalculator.ConvertFremdwaehrungToHauswaehrung(
                                betrag,
                                buchung.Kurs,
                                true,
                                2);
            }
            else
            {
                betragNeu = this.WaehrungsCalculator.ConvertFremdwaehrungToHauswaehrung(
                                betrag,
                                buchung.Valuta,
                                buchung.Konto.Waehrung,
                                true);
            }

            return betragNeu;
        }

        /// <summary>
        /// Used when neither account holds the home currency; it always looks up the rate by Valuta
        /// date and both currencies, even when KursManuell is set.
        /// </summary>
        internal decimal ConvertFremdwaehrungToFremdwaehrung(Buchung buchung)
        {
            var betrag = decimal.Negate(buchung.Betrag);

            return this.WaehrungsCalculator.ConvertFremdwaehrungToFremdwaehrung(
                            betrag,
                            buchung.Valuta,
                            buchung.Konto.Waehrung,
                            buchung.GegenBuchung.Konto.Waehrung,
                            true);
        }

        #endregion Delete Helper
    }
}
