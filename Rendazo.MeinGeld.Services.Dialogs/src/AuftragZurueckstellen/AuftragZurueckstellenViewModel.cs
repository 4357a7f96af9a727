/*
 * Defers outgoing orders to a chosen send date. The dialog edits a date and a count of days from
 * today, and each setter updates the other's backing field so both stay in step. On OK the date is
 * turned into a send date, where today means none, and written to each given entry, to its Sammler
 * and to every entry of that Sammler, each also getting status 4. The default unit of work is
 * saved only when it reports changes.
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
    public class AuftragZurueckstellenViewModel : DialogBaseViewModel
    {
        private DateTime _selectedDate;
        /// <summary>
        /// Days from today to _selectedDate; kept in step by both setters.
        /// </summary>
        private int _counter;

        public IUnitOfWork UnitOfWork { get; set; }

        public AuftragZurueckstellenViewModel(IEnumerable<Ausgangskorb> ausgangskorb)
        {
            Ausgangskorb = ausgangskorb;

            UnitOfWork = DataProviderContainer.DefaultUnitOfWork;

            // Setze das heutige Datum als default
            SelectedDate = DateTime.Now;
        }

        public IEnumerable<Ausgangskorb> Ausgangskorb { get; set; }

        public DateTime SelectedDate
        {
            get
            {
                return _selectedDate;
            }
            set
            {
                // Past dates and unchanged values are ignored, so the field keeps its previous
                // date.
                if (value == _selectedDate || value.Date < DateTime.Now.Date)
                {
                    return;
                }

                _selectedDate = value;

                OnPropertyChanged("SelectedDate", "SelectedDate");

                // Both sides use .Date, so time of day is dropped: today the 10th and a pick of
                // the 13th give 3.
                var daysFromToday = _selectedDate.Date - DateTime.Now.Date;
                _counter = daysFromToday.Days;
                OnPropertyChanged("Counter", "SelectedDate");
            }
        }

        public int Counter
        {
            get
            {
                return _counter;
            }
            set
            {
                // Negative day counts are ignored.
                if (_counter == value || value < 0)
                {
                    return;
                }

                _counter = value;
                OnPropertyChanged(null, "Counter");

                // Writes the backing field directly so the SelectedDate setter does not recompute
                // the counter; the new date carries the current time of day, which OK ignores by
                // comparing only .Date.
                _selectedDate = DateTime.Now.AddDays(value);
                OnPropertyChanged("SelectedDate", "Counter");
            }
        }

        public override void Ok_Execute(Window obj)
        {
            // Today clears the send date. A date valid when chosen can lie in the past by the time
            // OK is pressed, so it is raised to today; later dates are used as they are.
            if (SelectedDate.Date == DateTime.Today)
            {
                Delay(null);
            }
            else if (SelectedDate.Date < DateTime.Today)
            {
                Delay(DateTime.Today);
            }
            else
            {
                Delay(SelectedDate);
            }

            // The changes made by Delay are written only through this save; without it they stay
            // pending in the unit of work.
            if (UnitOfWork.Changed())
            {
                UnitOfWork.Save();
            }

            base.Ok_Execute(obj);
        }

        /// <summary>
        /// Set the Delay-Time in the selected Ausgangskorb for each Ausgangskorb and if there is a sammler for the sammler too
        /// Change the Status too
        /// </summary>
        /// <param name="delayTime">the selected Date-Time</param>
        private void Delay(DateTime? delayTime)
        {
            // For an entry with a Sammler, the Sammler's members are updated first, then the
            // Sammler, then the entry itself.
            foreach (var ak in Ausgangskorb)
            {
                if (ak.Sammler != null)
                {
                    foreach (var sk in ak.Sammler.SammlerSet)
                    {
                        SetDelay(sk, delayTime);
                    }

                    SetDelay(ak.Sammler, delayTime);
                }

                SetDelay(ak, delayTime);
            }
        }

        /// <summary>
        /// Set the Delay-Time and the State and update the Booking-Valuta-Date
        /// </summary>
        /// <param name="ausgangskorb">The Ausgangskorb to update</param>
        /// <param name="delayTime">The Delay-Time to set</param>
        private void SetDelay(Ausgangskorb ausgangskorb, DateTime? delayTime)
        {
            // A null delayTime removes any send date.
            ausgangskorb.Sendedatum = delayTime;
            ausgangskorb.AkAktiv = 4;

            // Only for these two transaction types, and only when a booking exists, is the
            // booking's Valuta moved as well; it takes SelectedDate itself, not the adjusted
            // delayTime.
            if (ausgangskorb.Buchung != null
                && (ausgangskorb.VorgangEnum == TransactionType.AmpelAuftragStartZeitpunktEntfernt
                    || ausgangskorb.VorgangEnum == TransactionType.AmpelAuftragStartDatumAngepasst))
            {
                ausgangskorb.Buchung.Valuta = SelectedDate;
            }
        }
    }
}
