/*
 * Edits the interest-rate schedule (Zinsstaffel) of the HypoViewModel held in Data through three
 * commands: add, change and delete an entry. The selected entry and CurrentZinssatz decide which
 * commands are enabled, so each setter and execute method re-raises CanExecuteChanged on the
 * commands its state affects. The constructor sets the start date and its lower bound to
 * Vertragsabschluss. It then subscribes to Data's PropertyChanged, so any later change of
 * CurrentZBeginn re-evaluates the add command.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class HypoZinswechselViewModel : BearbeitenBaseViewModel
    {
        private double _currentZinssatz;
        private TFoerderZahlung _selectedFoerderZahlung;

        public HypoZinswechselViewModel(HypoViewModel hypoVarViewModel) : base("Zinswechsel")
        {
            Data = hypoVarViewModel;
            ZinssatzHinzufuegenCommand = new DelegateCommand<object>(ZinssatzHinzufuegen_Execute, ZinssatzHinzufuegen_CanExecute);
            ZinssatzAendernCommand = new DelegateCommand<object>(ZinssatzAendern_Execute, ZinssatzAendern_CanExecute);
            ZinssatzLoeschenCommand = new DelegateCommand<object>(ZinssatzLoeschen_Execute, ZinssatzLoeschen_CanExecute);
            // These writes happen before the subscription below, so they do not reach
            // OnDataPropertyChanged.
            Data.CurrentZBeginnMin = Data.Vertragsabschluss;
            Data.CurrentZBeginn = Data.Vertragsabschluss;
            Data.PropertyChanged += OnDataPropertyChanged;
        }

        private void OnDataPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a start-date change is forwarded here; changes to Zinsstaffel re-raise the add
            // command through the selection setter and the delete path.
            if (e.PropertyName == nameof(Data.CurrentZBeginn))
            {
                ZinssatzHinzufuegenCommand.RaiseCanExecuteChanged();
            }
        }

        public double CurrentZinssatz
        {
            get => _currentZinssatz;
            set
            {
                _currentZinssatz = value;
                OnPropertyChanged(null, nameof(CurrentZinssatz));
                // Re-raised because the change command is enabled only while CurrentZinssatz
                // differs from the selected entry's Prozent.
                ZinssatzAendernCommand?.RaiseCanExecuteChanged();
            }
        }

        public TFoerderZahlung SelectedFoerderZahlung
        {
            get => _selectedFoerderZahlung;
            set
            {
                _selectedFoerderZahlung = value;
                // On deselection the editor fields keep their last values, but all three commands
                // are still re-evaluated.
                if (value != null)
                {
                    CurrentZinssatz = value.rTFoerderung.WohnPraem;
                    Data.CurrentZBeginn = value.rTFoerderung.Jahr;
                }

                ZinssatzHinzufuegenCommand.RaiseCanExecuteChanged();
                ZinssatzLoeschenCommand.RaiseCanExecuteChanged();
                ZinssatzAendernCommand.RaiseCanExecuteChanged();
            }
        }

        private bool ZinssatzHinzufuegen_CanExecute(object arg)
        {
            // Each Datum may appear at most once. Example: with Vertragsabschluss 2020-01-01 and
            // an entry at 2021-01-01, a start of 2021-01-01 disables adding, while 2022-01-01
            // enables it.
            return Data.CurrentZBeginn >= Data.Vertragsabschluss && !Data.Zinsstaffel.Any(t => t.Datum == Data.CurrentZBeginn);
        }

        private void ZinssatzHinzufuegen_Execute(object obj)
        {
            var tmp = new TFoerderZahlung(null);
            tmp.Prozent = CurrentZinssatz;
            tmp.Datum = Data.CurrentZBeginn;
            Data.Zinsstaffel.Add(tmp);
            // Selecting the new entry re-raises all commands, and adding now becomes disabled
            // because its date exists.
            SelectedFoerderZahlung = tmp;
        }

        private bool ZinssatzAendern_CanExecute(object arg)
        {
            // Equals compares the doubles exactly, so 2.5 against 2.5 disables the command, while
            // 2.5 against 2.51 enables it.
            return SelectedFoerderZahlung != null &&
                   !SelectedFoerderZahlung.Prozent.Equals(CurrentZinssatz);
        }

        private void ZinssatzAendern_Execute(object obj)
        {
            SelectedFoerderZahlung.Prozent = CurrentZinssatz;
        }

        private bool ZinssatzLoeschen_CanExecute(object arg)
        {
            return SelectedFoerderZahlung != null || Data.Zinsstaffel.Count == 1;
        }

        private void ZinssatzLoeschen_Execute(object obj)
        {
            Data.Zinsstaffel.Remove(SelectedFoerderZahlung);
            // Removing an entry frees its date, so adding at that date may become possible again.
            ZinssatzHinzufuegenCommand.RaiseCanExecuteChanged();
            // The last remaining entry becomes selected, which loads its values into the editor
            // fields; on an empty list no new selection is made.
            if (Data.Zinsstaffel.Count > 0)
            {
                SelectedFoerderZahlung = Data.Zinsstaffel.Last();
            }
        }

        public HypoViewModel Data { get; set; }

        public DelegateCommand<object> ZinssatzHinzufuegenCommand { get; set; }

        public DelegateCommand<object> ZinssatzAendernCommand { get; set; }

        public DelegateCommand<object> ZinssatzLoeschenCommand { get; set; }
    }
}
