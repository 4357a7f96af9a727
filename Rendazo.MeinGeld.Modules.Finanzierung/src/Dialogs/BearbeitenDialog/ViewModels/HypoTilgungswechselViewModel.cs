/*
 * Edits the Tilgungsstaffel list of a HypoViewModel through three DelegateCommands: add an entry
 * built from CurrentTilgungssatz and Data.CurrentBeginn, change the selected entry's Prozent, or
 * delete the selected entry. Selecting an entry copies its values into those two editing fields. A
 * change to the selection, to the rate or a CurrentBeginn notification from Data re-evaluates the
 * commands whose CanExecute reads that value.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Linq;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoTilgungswechselViewModel: BearbeitenBaseViewModel
    {
        private double _currentTilgungssatz;
        private TFoerderZahlung _selectedFoerderZahlung;

        public HypoTilgungswechselViewModel(HypoViewModel data) :
            base("Tilgungswechsel") 
        {
            Data = data;

            // The commands are created first because the SelectedFoerderZahlung setter and
            // OnDataPropertyChanged call them without a null check.
            TilgungssatzHinzufuegenCommand = new DelegateCommand<object>(TilgungssatzHinzufuegen_Execute, TilgungssatzHinzufuegen_CanExecute);
            TilgungssatzAendernCommand = new DelegateCommand<object>(TilgungssatzAendern_Execute, TilgungssatzAendern_CanExecute);
            TilgungssatzLoeschenCommand = new DelegateCommand<object>(TilgungssatzLoeschen_Execute, TilgungssatzLoeschen_CanExecute);

            // Both values start at Taggenau, so the lower bound in Hinzufuegen_CanExecute is met
            // at first.
            Data.CurrentBeginnMin = Data.Taggenau;
            Data.CurrentBeginn = Data.Taggenau;
            // The subscription comes after the two assignments above, so those first writes never
            // reach OnDataPropertyChanged.
            Data.PropertyChanged += OnDataPropertyChanged;
        }

        private void OnDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Hinzufuegen_CanExecute is the only CanExecute that reads CurrentBeginn, so only the
            // add command is refreshed here.
            if (e.PropertyName == "CurrentBeginn")
                TilgungssatzHinzufuegenCommand.RaiseCanExecuteChanged();
        }

        public HypoViewModel Data { get; set; }
        public DelegateCommand<object> TilgungssatzHinzufuegenCommand { get; set; }
        public DelegateCommand<object> TilgungssatzAendernCommand { get; set; }
        public DelegateCommand<object> TilgungssatzLoeschenCommand { get; set; }

        public double CurrentTilgungssatz
        {
            get { return _currentTilgungssatz; }
            set
            {
                _currentTilgungssatz = value;
                OnPropertyChanged(null, nameof(CurrentTilgungssatz));
                // The change command compares this rate with the selected entry's Prozent, so it
                // is re-evaluated on every write. The null-conditional call tolerates a command
                // that does not exist yet.
                TilgungssatzAendernCommand?.RaiseCanExecuteChanged();
            }
        }

        public TFoerderZahlung SelectedFoerderZahlung
        {
            get { return _selectedFoerderZahlung; }
            set 
            { 
                _selectedFoerderZahlung = value;

                // A null selection leaves the rate and the start as they are, but all three
                // commands are still refreshed.
                if(value != null)
                {
                    CurrentTilgungssatz = value.rTFoerderung.WohnPraem;
                    Data.CurrentBeginn = value.rTFoerderung.Jahr;
                }
               

                TilgungssatzHinzufuegenCommand.RaiseCanExecuteChanged();
                TilgungssatzLoeschenCommand.RaiseCanExecuteChanged();
                TilgungssatzAendernCommand.RaiseCanExecuteChanged();
            }
        }

     
        #region TilgungssatzHinzufuegen
        private bool TilgungssatzHinzufuegen_CanExecute(object arg)
        {
            // Adding needs a start no earlier than Taggenau and no Tilgungsstaffel entry with that
            // Datum. A start equal to Taggenau passes, while choosing an existing entry's date
            // disables the command.
            return Data.CurrentBeginn >= Data.Taggenau && !Data.Tilgungsstaffel.Any(t=>t.Datum == Data.CurrentBeginn);
        }

        private void TilgungssatzHinzufuegen_Execute(object obj)
        {
            var newTilgungssatz = new TFoerderZahlung();
            newTilgungssatz.Prozent = CurrentTilgungssatz;
            newTilgungssatz.Datum = Data.CurrentBeginn;
            Data.Tilgungsstaffel.Add(newTilgungssatz);
            // Selecting the new entry runs the SelectedFoerderZahlung setter. The setter reloads
            // the editing fields from the entry's rTFoerderung and refreshes all three commands.
            SelectedFoerderZahlung = newTilgungssatz;
        }
        #endregion

        #region TilgungssatzAendern
        private bool TilgungssatzAendern_CanExecute(object arg)
        {
            // Uses exact double Equals with no tolerance. With Prozent 2.0, a rate of 2.0 disables
            // the command and 2.5 enables it.
            if (SelectedFoerderZahlung != null)
                return !SelectedFoerderZahlung.Prozent.Equals(CurrentTilgungssatz);
            return false;
        }

        private void TilgungssatzAendern_Execute(object obj)
        {
            // The selected entry is updated in place, and its Datum and list position stay the
            // same.
            SelectedFoerderZahlung.Prozent = CurrentTilgungssatz;
        }
        #endregion

        #region TilgungssatzLoeschen
        private bool TilgungssatzLoeschen_CanExecute(object arg)
        {
            // Deleting is enabled when something is selected, or when the list holds exactly one
            // entry even with no selection.
            return SelectedFoerderZahlung != null || Data.Tilgungsstaffel.Count == 1;
        }

        private void TilgungssatzLoeschen_Execute(object obj)
        {
            Data.Tilgungsstaffel.Remove(SelectedFoerderZahlung);
            // Removal frees the entry's Datum, which can make adding possible again. That is why
            // the add command is re-evaluated before the selection moves.
            TilgungssatzHinzufuegenCommand.RaiseCanExecuteChanged();
            // When entries remain, the last one in list order becomes the selection, which reloads
            // the editing fields.
            if (Data.Tilgungsstaffel.Count > 0)
                SelectedFoerderZahlung = Data.Tilgungsstaffel.Last();
        }
        #endregion
    }
}
