/*
 * Backs the split booking dialog. It copies the amount, recipient, category name and purpose of a
 * splittable record into bindable properties, and it builds the grid view model that edits the
 * individual split parts. The grid view model uses the default unit of work and is disposed
 * together with the dialog. The inherited OK and Cancel commands are exposed to ISplitDialog
 * callers through explicit interface members.
 */
using System;
using System.Windows;
using Rendazo.ApplicationModel.Commands;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    /// <summary>
    /// The constraint to ISplitablePoco is what lets the constructor read Betrag, Empfaenger,
    /// Kategorie1, Verwendungszweck and Konto from any record type.
    /// </summary>
    public class SplitbuchungDialogViewModel<T> : DialogBaseViewModel, ISplitDialog where T : ISplitablePoco
    {
        #region Fields

        private T _poco;
        private decimal _betrag;
        private string _empfaenger;
        private string _kategorie;
        private string _verwendungszweck;
        SplitbuchungBaseViewModel _controlViewModel;

        #endregion Fields

        #region Constructor

        public SplitbuchungDialogViewModel(T splitablePoco)
        {
            Poco = splitablePoco;
            SetBetrag(splitablePoco.Betrag);
            Empfaenger = splitablePoco.Empfaenger;
            // A record without Kategorie1 leaves Kategorie null rather than empty.
            Kategorie = splitablePoco.Kategorie1 != null ? splitablePoco.Kategorie1.Kategoriename : null;
            Verwendungszweck = splitablePoco.Verwendungszweck;

            // The grid view model gets the same record and account, the container's default unit
            // of work, and true for fromDialog. This dialog owns it and releases it in Dispose.
            _controlViewModel = new SplitbuchungGridControlViewModel(splitablePoco, DataProviderContainer.DefaultUnitOfWork, splitablePoco.Konto, true);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// With SplitInvertieren on, the sign is kept. Otherwise the absolute value is used, so
        /// -25.00 becomes 25.00. A null amount becomes 0 in both cases.
        /// </summary>
        public void SetBetrag(decimal? betrag)
        {
            if (Configurations.Einstellungen.ProgrammEinstellungen.SplitInvertieren)
            {
                Betrag = betrag ?? 0;
            }
            else
            {
                Betrag = Math.Abs(betrag ?? 0);
            }
        }

        /// <summary>
        /// The grid view model is released only on an explicit dispose. Nulling the field makes a
        /// second Dispose call skip it, and it also makes ControlViewModel return null afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_controlViewModel != null)
                {
                    _controlViewModel.Dispose();
                    _controlViewModel = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Public Properties

        public T Poco
        {
            get => _poco;
            set
            {
                _poco = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the string properties below, this setter raises PropertyChanged on every
        /// assignment, even when the value does not change.
        /// </summary>
        public decimal Betrag
        {
            get => _betrag;
            set
            {
                _betrag = value;
                OnPropertyChanged();
            }
        }

        public string Empfaenger
        {
            set
            {
                // PropertyChanged is raised only when the text actually differs, so rebinding the
                // same value causes no notification.
                if (value != _empfaenger)
                {
                    _empfaenger = value;
                    OnPropertyChanged();
                }
            }

            get => _empfaenger;
        }

        public string Kategorie
        {
            set
            {
                if (value != _kategorie)
                {
                    _kategorie = value;
                    OnPropertyChanged();
                }
            }

            get => _kategorie;
        }

        public string Verwendungszweck
        {
            set
            {
                if (value != _verwendungszweck)
                {
                    _verwendungszweck = value;
                    OnPropertyChanged();
                }
            }
            get => _verwendungszweck;
        }

        public SplitbuchungBaseViewModel ControlViewModel => _controlViewModel;

        #endregion Public Properties

#pragma warning disable CA1033 // Interface methods should be callable by child types
        /// <summary>
        /// Forwards to the OkCommand inherited from DialogBaseViewModel, so setting it through the
        /// interface replaces the base command itself.
        /// </summary>
        DelegateCommandReplacement<Window> ISplitDialog.OkCommand
        {
            get => OkCommand;
            set => OkCommand = value; 
        }

        DelegateCommandReplacement<Window> ISplitDialog.CancelCommand
        {
            get => CancelCommand; 
            set => CancelCommand = value;
        }
#pragma warning restore CA1033 // Interface methods should be callable by child types
    }
}
