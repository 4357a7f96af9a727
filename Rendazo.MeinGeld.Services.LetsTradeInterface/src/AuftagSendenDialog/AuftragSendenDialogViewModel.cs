using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using LT5Banking.Callback;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan;
using LT5Banking.Interface;
using SharedLib.ViewModels.TransferWizard;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog
{
    /// <summary>
    /// ViewModel des <see cref="AuftragSendenDialog"/>: führt die Aufträge der Reihe nach aus und hält die Bankverbindung
    /// eines Kontakts offen, solange noch ein Auftrag desselben Kontakts folgt.
    /// </summary>
    public class AuftragSendenDialogViewModel : DialogBaseViewModel
    {
        #region private fields

        private readonly Dictionary<string, IDialogParameters> _dialogParameter = new Dictionary<string, IDialogParameters>();
        private AuftragBase _selectedAuftrag;
        private bool _isCapLockActiv;
        private bool _isRunning;
        private bool _isFinished;
        private bool _abbruch;
        private string _zusammenfassung;
        private ITanGenerator _tanGenerator;
        private string _tan;
        private bool _tanAbgebrochen;
        private readonly ManualResetEventSlim _tanEingegeben = new ManualResetEventSlim();

        #endregion

        #region ctor

        /// <summary>
        /// Dialog für die übergebenen Aufträge; null-Einträge werden übergangen.
        /// </summary>
        public AuftragSendenDialogViewModel(IEnumerable<AuftragBase> auftraege)
        {
            Auftraege = new ObservableCollection<AuftragBase>(auftraege.Where(a => a != null));
            _selectedAuftrag = Auftraege.FirstOrDefault();
            TanBestaetigenCommand = new DelegateCommand<object>(TanBestaetigen_Execute);
        }

        #endregion

        #region properties

        /// <summary>
        /// Die zu sendenden Aufträge in ihrer Reihenfolge
        /// </summary>
        public ObservableCollection<AuftragBase> Auftraege { get; }

        /// <summary>
        /// Der gerade ausgeführte Auftrag
        /// </summary>
        public AuftragBase SelectedAuftrag
        {
            get => _selectedAuftrag;
            set
            {
                if (value != _selectedAuftrag)
                {
                    _selectedAuftrag = value;
                    OnPropertyChanged(null, nameof(SelectedAuftrag));
                }
            }
        }

        /// <summary>
        /// Ist die Feststelltaste aktiv (Hinweis an der Kennworteingabe)
        /// </summary>
        public bool IsCapLockActiv
        {
            get => _isCapLockActiv;
            set
            {
                if (value != _isCapLockActiv)
                {
                    _isCapLockActiv = value;
                    OnPropertyChanged(null, nameof(IsCapLockActiv));
                }
            }
        }

        /// <summary>
        /// Werden gerade Aufträge ausgeführt
        /// </summary>
        public bool IsRunning
        {
            get => _isRunning;
            private set
            {
                if (value != _isRunning)
                {
                    _isRunning = value;
                    OnPropertyChanged(null, nameof(IsRunning));
                }
            }
        }

        /// <summary>
        /// Sind alle Aufträge abgearbeitet
        /// </summary>
        public bool IsFinished
        {
            get => _isFinished;
            private set
            {
                if (value != _isFinished)
                {
                    _isFinished = value;
                    OnPropertyChanged(null, nameof(IsFinished));
                }
            }
        }

        /// <summary>
        /// Ergebnis aller Aufträge nach der Ausführung
        /// </summary>
        public string Zusammenfassung
        {
            get => _zusammenfassung;
            private set
            {
                if (value != _zusammenfassung)
                {
                    _zusammenfassung = value;
                    OnPropertyChanged(null, nameof(Zusammenfassung));
                }
            }
        }

        /// <summary>
        /// Der TAN-Generator der laufenden TAN-Abfrage; null, solange keine TAN gefragt ist
        /// </summary>
        public ITanGenerator TanGenerator
        {
            get => _tanGenerator;
            private set
            {
                if (value != _tanGenerator)
                {
                    _tanGenerator = value;
                    OnPropertyChanged(null, nameof(TanGenerator));
                }
            }
        }

        /// <summary>
        /// Die eingegebene TAN
        /// </summary>
        public string Tan
        {
            get => _tan;
            set
            {
                if (value != _tan)
                {
                    _tan = value;
                    OnPropertyChanged(null, nameof(Tan));
                }
            }
        }

        /// <summary>
        /// Bestätigt die eingegebene TAN
        /// </summary>
        public DelegateCommand<object> TanBestaetigenCommand { get; }

        /// <summary>
        /// Anzahl der erfolgreichen Aufträge
        /// </summary>
        public int AnzahlErfolgreich => Auftraege.Count(a => a.Status == StatusType.Ready || a.Status == StatusType.Warning);

        /// <summary>
        /// Anzahl der fehlgeschlagenen Aufträge
        /// </summary>
        public int AnzahlFehler => Auftraege.Count(a => a.Status == StatusType.Error);

        #endregion

        #region Ausführung

        /// <summary>
        /// Führt die Aufträge nacheinander aus. Nach einem Abbruch werden die übrigen Aufträge übersprungen.
        /// </summary>
        /// <param name="mainWindow">Hauptfenster, vor dem der Dialog steht</param>
        public async Task StarteAbfragen(Window mainWindow)
        {
            if (IsRunning || IsFinished)
            {
                return;
            }

            IsRunning = true;
            LetsTradeCallback.TanAbfrage = FrageTan;
            try
            {
                foreach (var auftrag in Auftraege.ToList())
                {
                    if (_abbruch)
                    {
                        auftrag.Status = StatusType.Skip;
                        continue;
                    }

                    SelectedAuftrag = auftrag;
                    auftrag.GetHoldConnectionParameters += OnGetHoldConnectionParameters;
                    auftrag.SaveHoldConnectionParameters += OnSaveHoldConnectionParameters;
                    try
                    {
                        var result = await auftrag.Ausfuehren().ConfigureAwait(true);
                        if (result == TransactionResult.Canceled && auftrag.IsCanceled)
                        {
                            _abbruch = true;
                        }
                    }
                    finally
                    {
                        auftrag.GetHoldConnectionParameters -= OnGetHoldConnectionParameters;
                        auftrag.SaveHoldConnectionParameters -= OnSaveHoldConnectionParameters;
                    }
                }
            }
            finally
            {
                LetsTradeCallback.TanAbfrage = null;
                IsRunning = false;
                IsFinished = true;
                Zusammenfassung = $"{AnzahlErfolgreich} von {Auftraege.Count} Aufträgen erfolgreich ausgeführt.";
                OnPropertyChanged(null, nameof(AnzahlErfolgreich));
                OnPropertyChanged(null, nameof(AnzahlFehler));
            }
        }

        /// <summary>
        /// Die Verbindung bleibt offen, wenn nach diesem Auftrag noch einer desselben Bankkontakts folgt.
        /// </summary>
        private void OnGetHoldConnectionParameters(object sender, HoldConnectionEventArgs e)
        {
            var auftrag = (AuftragBase)sender;
            var kontaktId = auftrag.Konto?.KontaktID;
            if (string.IsNullOrEmpty(kontaktId))
            {
                return;
            }

            var index = Auftraege.IndexOf(auftrag);
            e.HoldConnection = Auftraege.Skip(index + 1).Any(a => a.Konto?.KontaktID == kontaktId);
            if (_dialogParameter.TryGetValue(kontaktId, out var parameter))
            {
                e.DialogParameters = parameter;
            }
        }

        private void OnSaveHoldConnectionParameters(object sender, SaveHoldConnectionEventArgs e)
        {
            var kontaktId = ((AuftragBase)sender).Konto?.KontaktID;
            if (string.IsNullOrEmpty(kontaktId))
            {
                return;
            }

            if (e.DialogParameters == null)
            {
                _dialogParameter.Remove(kontaktId);
            }
            else
            {
                _dialogParameter[kontaktId] = e.DialogParameters;
            }
        }

        /// <summary>
        /// Die Onlinebanking-Komponente fragt (auf dem Thread des Auftrags) nach der TAN: der Dialog zeigt den passenden
        /// TAN-Generator und wartet auf die Eingabe oder den Abbruch.
        /// </summary>
        private bool FrageTan(IQueryTanArgs args)
        {
            using (var tanArgs = new QueryTanArgs
            {
                Account = args.Account,
                Contact = args.Contact,
                ChallengeText = args.ChallengeText,
                TwoStepName = args.TwoStepName,
                TwoStepId = args.TwoStepId,
                StartCode = args.StartCode,
                PhotoTanData = args.PhotoTanData,
                PhotoTanMimeType = args.PhotoTanMimeType,
                OptTanCode = args.OptTanCode,
                VersionOpticalTan = args.VersionOpticalTan
            })
            {
                ITanGenerator generator = tanArgs.PhotoTanData != null
                    ? new PhotoTanViewModel(tanArgs)
                    : !string.IsNullOrEmpty(tanArgs.OptTanCode)
                        ? new FlickerCodeViewModel(tanArgs)
                        : (ITanGenerator)new DefaultTanViewModel(tanArgs);
                generator.Init();

                Tan = string.Empty;
                _tanAbgebrochen = false;
                _tanEingegeben.Reset();
                TanGenerator = generator;
                SelectedAuftrag.Status = StatusType.QueryTan;
                _tanEingegeben.Wait();
                TanGenerator = null;
                generator.Dispose();

                args.Aborted = _tanAbgebrochen;
                args.Tan = Tan;
                return !_tanAbgebrochen;
            }
        }

        private void TanBestaetigen_Execute(object obj)
        {
            _tanEingegeben.Set();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Schließen erst, wenn alle Aufträge abgearbeitet sind
        /// </summary>
        public override bool Ok_CanExecute(Window arg)
        {
            return IsFinished;
        }

        /// <summary>
        /// Bricht den laufenden Auftrag ab und überspringt die übrigen; nach dem Ende schließt es den Dialog.
        /// </summary>
        public override void Cancel_Execute(Window obj)
        {
            if (IsRunning)
            {
                _abbruch = true;
                SelectedAuftrag?.Cancel();
                _tanAbgebrochen = true;
                _tanEingegeben.Set();
                return;
            }

            base.Cancel_Execute(obj);
        }

        /// <summary>
        /// Solange ein Auftrag das Schließen sperrt (z. B. die Installation eines Updates), kann nicht abgebrochen werden
        /// </summary>
        public override bool Cancel_CanExecute(Window arg)
        {
            return SelectedAuftrag == null || !SelectedAuftrag.DisableClose;
        }

        /// <summary>
        /// Gibt die Aufträge frei
        /// </summary>
        public override void OnClosed(bool? result)
        {
            foreach (var auftrag in Auftraege)
            {
                auftrag.Clean();
            }

            base.OnClosed(result);
        }

        #endregion
    }
}
