using System.Windows;

using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;

using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
    /// <summary>
    /// Dialog asking what should happen to the matching counter-booking when a transfer booking is
    /// deleted. Result holds the button that closed it and is Cancel by default.
    /// </summary>
    public class DeleteUmbuchungDialogViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// These texts are assigned to SubHeaderKey as they are, so the property carries the
        /// displayed text and not a lookup key.
        /// </summary>
        private const string GegenbuchungExist = "Zu dieser Buchung gehört eine Gegenbuchung. Wie möchten Sie mit der Gegenbuchung verfahren?";

        private const string GegenbuchungNotExist = "Die Gegenbuchung konnte nicht eindeutig ermittelt werden. Bitte bestimmen und löschen Sie ggf. die Gegenbuchung manuell oder brechen Sie den Löschvorgang ab.";

        private const string DeleteTransactions = "Zu diesen Buchungen gehören Gegenbuchungen. Wie möchten Sie mit diesen Gegenbuchungen verfahren?";

        private string _subHeaderKey;
        private Buchung _buchung;
        private Buchung _gegenbuchung;
        private bool _chooseOptions;
        private bool _showBuchung;
        private bool _showGegenbuchung;
        private bool _showinfoPanel;

        /// <summary>
        /// Key des Sub-Headers
        /// </summary>
        public string SubHeaderKey
        {
            get
            {
                return _subHeaderKey;
            }
            set
            {
                if (value == SubHeaderKey)
                {
                    return;
                }

                _subHeaderKey = value;
                OnPropertyChanged(nameof(SubHeaderKey));
            }
        }

        /// <summary>
        /// die zu löschende Buchung
        /// </summary>
        public Buchung Buchung
        {
            get
            {
                return _buchung;
            }
            set
            {
                if (value == _buchung)
                {
                    return;
                }

                _buchung = value;
                OnPropertyChanged(nameof(Buchung));
            }
        }

        /// <summary>
        /// die zugehörige Gegenbuchung
        /// </summary>
        public Buchung Gegenbuchung
        {
            get
            {
                return _gegenbuchung;
            }
            set
            {
                if (value == _gegenbuchung)
                {
                    return;
                }

                _gegenbuchung = value;
                OnPropertyChanged(nameof(Gegenbuchung));
            }
        }

        /// <summary>
        /// kennzeichnet, ob die Gegenbuchung betrachtet wird
        /// </summary>
        public bool ChooseOptions
        {
            get
            {
                return _chooseOptions;
            }
            set
            {
                _chooseOptions = value;
                OnPropertyChanged(nameof(ChooseOptions));
            }
        }

        /// <summary>
        /// kennzeichnet, ob die Anzeige der Buchung sichtbar geschaltet werden soll
        /// </summary>
        public bool ShowBuchung
        {
            get
            {
                return _showBuchung;
            }
            set
            {
                _showBuchung = value;
                OnPropertyChanged(nameof(ShowBuchung));
            }
        }

        /// <summary>
        /// kennzeichnet, ob die Anzeige der Gegenbuchung sichtbar geschaltet werden soll
        /// </summary>
        public bool ShowGegenbuchung
        {
            get
            {
                return _showGegenbuchung;
            }
            set
            {
                _showGegenbuchung = value;
                OnPropertyChanged(nameof(ShowGegenbuchung));
            }
        }

        /// <summary>
        /// kennzeichnet, ob der Info-Text sichtbar geschaltet bzw. angezeigt werden soll
        /// </summary>
        public bool ShowInfoPanel
        {
            get
            {
                return _showinfoPanel;
            }
            set
            {
                _showinfoPanel = value;
                OnPropertyChanged(nameof(ShowInfoPanel));
            }
        }


        /// <summary>
        /// eingestelltes Ergebnis des Dialogs (welcher Button hat mich geschlossen)
        /// </summary>
        public DeleteUmbuchungResults Result { get; set; }

        /// <summary>
        /// DelegateCommand for showing dialog
        /// </summary>
        public DelegateCommand<object> ShowDialogCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for delete-operation
        /// </summary>
        public DelegateCommand<object> DeleteCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for choosing option 'keep'
        /// </summary>
        public DelegateCommand<object> BeibehaltenCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for choosing option 'reset'
        /// </summary>
        public DelegateCommand<object> ZuruecksetzenCommand { get; private set; }

        /// <summary>
        /// DelegateCommand for choosing option 'skip'
        /// </summary>
        public DelegateCommand<object> UeberspringenCommand { get; private set; }


        /// <summary>
        /// The parameterless form serves deleting several bookings at once: no single booking is
        /// displayed, and options are offered for all counter-bookings.
        /// </summary>
        public DeleteUmbuchungDialogViewModel()
        {
            // ShowDialogCommand, DeleteCommand and UeberspringenCommand are not assigned here, so
            // they stay null.
            BeibehaltenCommand = new DelegateCommand<object>(Beibehalten);
            ZuruecksetzenCommand = new DelegateCommand<object>(Zuruecksetzen);

            ChooseOptions = true;
            ShowBuchung = false;
            ShowGegenbuchung = false;

            SubHeaderKey = DeleteTransactions;
            Result = DeleteUmbuchungResults.Cancel;
        }

        /// <summary>
        /// Single-booking form. Whether a counter-booking was passed decides between offering the
        /// options and showing the info text that it must be found manually.
        /// </summary>
        public DeleteUmbuchungDialogViewModel(Buchung buchung, Buchung gegenbuchung) : this()
        {
            Buchung = buchung;
            Gegenbuchung = gegenbuchung;

            ShowBuchung = true;

            if (Gegenbuchung != null)
            {
                ShowGegenbuchung = true;
                ChooseOptions = true;
                SubHeaderKey = GegenbuchungExist;
            }
            else
            {
                ShowGegenbuchung = false;
                ChooseOptions = false;
                // ShowInfoPanel is set only on this path; every other path keeps its default of
                // false.
                ShowInfoPanel = true;
                SubHeaderKey = GegenbuchungNotExist;
            }

            // Reset because the property setters above run before the dialog is shown; the result
            // stays Cancel until a button sets it.
            Result = DeleteUmbuchungResults.Cancel;
        }


        /// <summary>
        /// OK means deleting the counter-booking as well, so Delete is recorded before the base
        /// class closes the dialog.
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            Result = DeleteUmbuchungResults.Delete;
            base.Ok_Execute(obj);
        }

        public override void Cancel_Execute(Window obj)
        {
            Result = DeleteUmbuchungResults.Cancel;
            base.Cancel_Execute(obj);
        }

        /// <summary>
        /// Both option commands close through the base OK path, so the dialog ends as confirmed
        /// while Result carries the chosen option in the names UmbuchungsModel acts on: keeping the
        /// counter-booking cuts the link only (Update), resetting also turns the counter-booking back
        /// into a normal booking (UpdateAndUndo). The parameter must be the Window, otherwise null
        /// is passed.
        /// </summary>
        private void Beibehalten(object obj)
        {
            Result = DeleteUmbuchungResults.Update;
            base.Ok_Execute(obj as Window);
        }

        private void Zuruecksetzen(object obj)
        {
            Result = DeleteUmbuchungResults.UpdateAndUndo;
            base.Ok_Execute(obj as Window);
        }
    }
}
