/*
 * Backs a dialog that either creates a new data vault (DtMode.Neu) or opens an existing one
 * (DtMode.Oeffnen), collecting a name or file path and a PIN entered twice. Setting the mode
 * resets both PIN fields and the name, and the file picker fills the name from an open or save
 * dialog. Ok_Execute validates the input, and when opening with the password-saving setting on, it
 * first tries the vault through the LetsTrade adapter before handing over to the base dialog's
 * Ok_Execute.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
    public sealed class DatentresorverwaltungViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Fallback folder for the file dialogs: the save dialog always starts here, the open
        /// dialog only when DtName is empty.
        /// </summary>
        private readonly string _defaultDtDir;
        private bool _isTextBoxEnable;
        private DtMode _selectedMode;
        private string _pin1;
        private string _pin2;
        private string _dtName;

        /// <summary>
        /// OldDtName is assigned before SelectedMode because the mode setter copies OldDtName into
        /// DtName for any mode other than Neu; in the reverse order DtName would start as null.
        /// </summary>
        public DatentresorverwaltungViewModel(DtMode type, string oldDtName, string defaultdtDir)
        {
            _defaultDtDir = defaultdtDir;
            OldDtName = oldDtName;
            SelectedMode = type;
            ShowFileOpenCommand = new DelegateCommand<object>(ShowFileOpen_Execute);
        }

        public DelegateCommand<object> ShowFileOpenCommand { get; set; }

        public string ProductName => LicenseService.ProduktConfig.ProduktName;

        public bool IsTextBoxEnable
        {
            get => _isTextBoxEnable;
            set
            {
                _isTextBoxEnable = value;
                OnPropertyChanged("IsTextBoxEnable", "IsTextBoxEnable");
            }
        }

        public DtMode SelectedMode
        {
            get => _selectedMode;

            set
            {
                _selectedMode = value;
                // The name box is editable only when creating a new vault.
                IsTextBoxEnable = _selectedMode == DtMode.Neu;
                // Every mode change discards both PIN entries, so a PIN typed under one mode never
                // carries over to another.
                Pin1 = string.Empty;
                Pin2 = string.Empty;
                if (_selectedMode == DtMode.Neu)
                {
                    DtName = string.Empty;
                }
                else
                {
                    DtName = OldDtName;
                }

                OnPropertyChanged(null, "SelectedMode");
                // PasswordEnable is computed from SelectedMode, so its change has to be raised
                // here as well.
                OnPropertyChanged("PasswordEnable", "SelectedMode");
            }
        }

        public string OldDtName { get; set; }

        public string Pin1
        {
            get => _pin1;
            set
            {
                _pin1 = value;
                OnPropertyChanged(null, "Pin1");
            }
        }

        public string Pin2
        {
            get => _pin2;
            set
            {
                _pin2 = value;
                OnPropertyChanged(null, "Pin2");
            }
        }

        public string DtName
        {
            get => _dtName;
            set
            {
                _dtName = value;
                OnPropertyChanged(null, "DtName");
            }
        }

        /// <summary>
        /// Reads and writes ProgrammEinstellungen.SaveDTPassword directly instead of a field, so
        /// toggling it here changes that setting itself.
        /// </summary>
        public bool SaveInProgramm
        {
            get => ProgrammEinstellungen.SaveDTPassword;
            set
            {
                ProgrammEinstellungen.SaveDTPassword = value;
                OnPropertyChanged(null, "SaveInProgramm");
                OnPropertyChanged("PasswordEnable", "SaveInProgramm");
            }
        }

        /// <summary>
        /// Example: Neu gives true whatever the setting; Oeffnen with SaveInProgramm off gives
        /// false.
        /// </summary>
        public bool PasswordEnable => SelectedMode == DtMode.Neu || SaveInProgramm;

        public override void Ok_Execute(Window obj)
        {
            // Applies in every mode: a two-character name such as "ab" is rejected, while "abc"
            // passes.
            if (string.IsNullOrEmpty(DtName) || DtName.Length < 3)
            {
                HinweisProvider.Show(HinweisKonstanten.HDatentresornameMind3StellenLang);
                return;
            }

            if (SelectedMode == DtMode.Neu)
            {
                // Only a minimum length of 8 is checked. Both fields are cleared after any failed
                // PIN check, so the user has to retype both.
                if (string.IsNullOrEmpty(Pin1) || Pin1.Length < 8)
                {
                    HinweisProvider.Show(HinweisKonstanten.HDatentresorkennwortMin8Max23Stellen);
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    return;
                }

                if (!Pin1.Equals(Pin2))
                {
                    HinweisProvider.Show(HinweisKonstanten.HKennwortDoppelFalsch);
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    return;
                }
            }
            else if (SelectedMode == DtMode.Oeffnen && SaveInProgramm)
            {
                // Opening with the saving setting off skips every PIN check and the adapter call
                // and goes straight to the base handler.
                if (string.IsNullOrEmpty(Pin1) || Pin1.Length < 8)
                {
                    HinweisProvider.Show(HinweisKonstanten.HDatentresorkennwortMin8Max23Stellen);
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    return;
                }

                if (!Pin1.Equals(Pin2))
                {
                    HinweisProvider.Show(HinweisKonstanten.HKennwortDoppelFalsch);
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    return;
                }

                // The adapter is cast to IMGDatentresorAdapter and asked to open the vault named
                // by DtName with Pin1; any nonzero result is reported as a wrong password.
                int result = ((IMGDatentresorAdapter)LetsTradeApp.Instance.GetAdapter()).Open(DtName, Pin1);
                if (result != 0)
                {
                    HinweisProvider.Show(HinweisKonstanten.HKennwortDatentresorFalsch);
                    Pin1 = string.Empty;
                    Pin2 = string.Empty;
                    return;
                }

            }
            // Reached only when every check for the current mode has passed.
            base.Ok_Execute(obj);
        }

        private void ShowFileOpen_Execute(object obj)
        {
            if (SelectedMode == DtMode.Oeffnen)
            {
                // Uses the folder of the current DtName when one is set; a bare name without a
                // folder part makes GetDirectoryName return an empty string.
                var defaultDirectory = _defaultDtDir;
                if (!string.IsNullOrEmpty(DtName))
                {
                    defaultDirectory = System.IO.Path.GetDirectoryName(DtName);
                }

                var fileName = FileDialog.Open(
                    ".trs",
                    "TRS-Dateien (.trs)|*.trs",
                    DtName,
                    defaultDirectory);

                // A cancelled dialog returns an empty name, which leaves DtName unchanged.
                if (!string.IsNullOrEmpty(fileName))
                {
                    DtName = fileName;
                }
            }
            else
            {
                // Any mode other than Oeffnen gets a save dialog that always starts empty in the
                // default folder.
                var fileName = FileDialog.Save(
                    ".trs",
                    "TRS-Dateien (.trs)|*.trs",
                    string.Empty,
                    _defaultDtDir);

                if (!string.IsNullOrEmpty(fileName))
                {
                    DtName = fileName;
                }

            }
        }
    }
}
