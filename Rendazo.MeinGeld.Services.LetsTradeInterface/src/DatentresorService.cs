/*
 * Stores and opens the password vault (Datentresor) that keeps account login PINs, through the
 * adapter from LetsTradeApp.Instance cast to IMGDatentresorAdapter. The vault file path and the
 * vault password live in user-scope configuration under the "Datentresor" module. The path is kept
 * relative to the directory of the open data file, and the password is encrypted with that data
 * file's password. Most account operations first call OpenDt(), which opens the vault silently
 * with the stored password, then call the adapter and Save() only when the adapter reports
 * success. Event handlers on IFileAccess close the vault when the data file closes and re-encrypt
 * the stored password when the data file password changes.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;
    using Rendazo.ApplicationModel.Services;
    using Rendazo.MeinGeld.LetsTrade.Contracts;
    using Rendazo.MeinGeld.Services.Base.Consts;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.Configurations;
    using Rendazo.MeinGeld.Services.FileAccess;
    using Rendazo.MeinGeld.Services.Hinweise;
    using Rendazo.MeinGeld.Services.Interfaces;
    using Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs;
    using Rendazo.MeinGeld.Services.LicenseAccess;
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.UI.Controls;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.IO;
    using Rendazo.Utils.Interfaces;
    using Microsoft.Practices.Unity;
    using Microsoft.Win32;
    using Config = Rendazo.MeinGeld.Services.Configurations.Config;
    using ProgrammEinstellungen = Rendazo.MeinGeld.Services.Configurations.Einstellungen.ProgrammEinstellungen;

    /// <summary>
    /// Interface zu LETS TRADE Datentresor
    /// </summary>
    public class DatentresorService : IDatentresorService
    {
        /// <summary>
        /// Static, so it is shared by every instance; a constructor call with a null container
        /// keeps the container stored by an earlier instance.
        /// </summary>
        private static IUnityContainer _unityContainer;

        /// <summary>
        /// Configuration section name used for every vault setting read or written here, including
        /// the legacy "Name" key read in CreateOrInitDt.
        /// </summary>
        private const string Module = "Datentresor";

        /// <summary>
        /// Holds the vault password as written by SetPassword: encrypted with the data file
        /// password, or empty when the PIN is not to be saved. Decrypt it only through GetPassword.
        /// </summary>
        private string DatentresorKennwort
        {
            get => Config.GetStringProperty(Module, "Kennwort", string.Empty);
            set => Config.SetProperty(Config.Scope.User, Module, "Kennwort", value);
        }

        /// <summary>
        /// Vault file path relative to the directory of the open data file; GetDatentresorDatei
        /// turns it back into a full path.
        /// </summary>
        private string DatentresorFile
        {
            get => Config.GetStringProperty(Module, "DatentresorFile", string.Empty);
            set => Config.SetProperty(Config.Scope.User, Module, "DatentresorFile", value);
        }

        /// <summary>
        /// Set once CreateOrInitDt has tried to create the default vault, so that it is not tried
        /// again, even when that creation failed.
        /// </summary>
        private bool DatentresorTryInit
        {
            get => Config.GetBoolProperty(Module, "TryInit", false);
            set => Config.SetProperty(Config.Scope.User, Module, "TryInit", value);
        }

        /// <summary>
        /// Returns false instead of throwing when the adapter is null, does not implement
        /// IMGDatentresorAdapter, or IsOpen throws, because the bare catch turns every such case
        /// into "not open".
        /// </summary>
        public bool IsDtOpen
        {
            get
            {
                var adapter = LetsTradeApp.Instance.GetAdapter();

                try
                {
                    return ((IMGDatentresorAdapter) adapter).IsOpen();
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Subscribes to password-change and file events only when IFileAccess is registered;
        /// without it the vault is neither closed nor re-keyed automatically.
        /// </summary>
        public DatentresorService(IUnityContainer container)
        {
            if (container != null)
            {
                _unityContainer = container;
            }

            if (_unityContainer.IsRegistered<IFileAccess>())
            {
                var fileAccess = _unityContainer.Resolve<IFileAccess>();
                fileAccess.UserPasswordChangedEvent += OnPasswordChanged;
                fileAccess.FileEvent += OnFileEventChanged;
            }
        }

        /// <summary>
        /// Resolves the stored relative path against the data file's directory. For example, data
        /// file C:\Daten\Haushalt with stored "Tresor\a.trs" gives C:\Daten\Tresor\a.trs. It
        /// returns an empty string when nothing is stored, when the data file has no directory, or
        /// when any step throws.
        /// </summary>
        public string GetDatentresorDatei()
        {
            try
            {
                if (string.IsNullOrEmpty(DatentresorFile))
                {
                    return string.Empty;
                }

                var path = Path.GetDirectoryName(_unityContainer.Resolve<IFileAccess>().Filename);
                if (!string.IsNullOrEmpty(path))
                {
                    return Path.GetFullPath(Path.Combine(path, DatentresorFile));
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores the new file relative to the data file's directory, so the vault path follows the
        /// data file when the data file is moved.
        /// </summary>
        public void SetDatentresorDatei(string newFilename)
        {
            var path = Path.GetDirectoryName(_unityContainer.Resolve<IFileAccess>().Filename);
            DatentresorFile = PathInfoEx.GetRelativePath(path, newFilename);
        }

        /// <summary>
        /// Gibt einen Tresor eintrag zurück
        /// </summary>
        public string GetPinSilent(Konto konto)
        {
            // Reads a PIN without any dialog: if the vault cannot be opened from the stored
            // password, or holds no matching entry, the result is an empty string.
            if (konto == null)
            {
                throw new ArgumentNullException(nameof(konto));
            }

            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                return string.Empty;
            }

            // Opens silently; because OpenDt() swallows failures, the IsDtOpen check below decides
            // whether to continue.
            OpenDt();

            if (!IsDtOpen)
            {
                return string.Empty;
            }

            // Access type code passed to the adapter: 0 for chip-disk access, 1 for every other
            // type. The same mapping is repeated in every account method here.
            var type = konto.GetLtAccessType().IsChipDisk ? 0 : 1;
            if (((IMGDatentresorAdapter) adapter).IsPinAvailable(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC))
            {
                return ((IMGDatentresorAdapter) adapter).GetPin(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC);
            }

            return string.Empty;
        }

        /// <summary>
        /// Setzt das Verzeichnis des Datentresors und das Tresorpasswort.
        /// </summary>
        /// <param name="selectedDt">Name des Datentresors.</param>
        /// <param name="dtPassword">Datentresorpasswort.</param>
        /// <param name="savePin">Passwort speichern ja/nein</param>
        public void SetTresor(string selectedDt, string dtPassword, bool savePin)
        {
            // An empty selection clears the stored vault path instead of storing a relative path
            // to nothing.
            if (!string.IsNullOrEmpty(selectedDt))
            {
                var path = Path.GetDirectoryName(_unityContainer.Resolve<IFileAccess>().Filename);
                DatentresorFile = PathInfoEx.GetRelativePath(path, selectedDt);
            }
            else
            {
                DatentresorFile = string.Empty;
            }

            // When the PIN is not to be saved, the stored password is cleared, so later silent
            // opens via OpenDt() do nothing.
            if (savePin)
            {
                SetPassword(dtPassword);
            }
            else
            {
                SetPassword(string.Empty);
            }
        }

        /// <summary>
        /// Datentresor vom Anwender zu öffnen, das gebrauchte Passwort kommt aber aus der Datei, gibt true wenn etwas getan wurde, also nicht dt disabled etc.
        /// </summary>
        /// <param name="errorCode">Wert des Fehlers</param>
        /// <returns>true wenn Versuch unternommen wurde, ansonsten false.</returns>
        public bool OpenDtByUser(out int errorCode)
        {
            // -1 means no open was attempted, or no usable stored password was found.
            errorCode = -1;

            // Returns false only when vault use is switched off or the vault is already open;
            // every other path returns true.
            if (!ProgrammEinstellungen.SaveLoginDataInDT)
            {
                return false;
            }

            if (IsDtOpen)
            {
                return false;
            }

            // A missing file reports error code 1 without calling the adapter.
            if (!File.Exists(GetDatentresorDatei()))
            {
                // Datei nicht gefunden
                errorCode = 1;
                return true;
            }

            if (!ProgrammEinstellungen.SaveDTPassword)
            {
                return true;
            }

            // Returns res != 0: a successful open (adapter code 0) yields false with errorCode 0,
            // and any other code yields true with that code. A stored password that is empty or
            // fails to decrypt yields true with -1.
            var password = GetPassword();
            if (!string.IsNullOrEmpty(password))
            {
                var res = OpenDt(password);
                errorCode = res;
                return res != 0;
            }

            return true;
        }

        /// <summary>
        /// Öffnet den Datentresor in eigenem Fenster.
        /// </summary>
        /// <param name="mode">Modus in dem der Dialog arbeiten soll</param>
        public void DatentresorverwaltungOeffnen(DtMode mode)
        {
            // The popup service is resolved by the registration name
            // "DatentresorverwaltungDialog", and the dialog's default folder is the vault
            // directory derived from the data file name.
            var popupService = _unityContainer.Resolve<IPopupService>("DatentresorverwaltungDialog");
            var args = new PopupArgs
            {
                ShowInTaskbar = false,
                Title = "Datentresorverwaltung",
                CanResize = false,
                Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
            };

            var path = SpecialFolders.GetDatentresorDirectory(_unityContainer.Resolve<IFileAccess>().Filename);
            using (var viewModel = new DatentresorverwaltungViewModel(mode, GetDatentresorDatei(), path))
            {
                var r = popupService.ShowViewModelInDialog(viewModel, args);
                // A false or null dialog result is a cancel and changes no settings.
                if (r == false || !r.HasValue)
                {
                    return;
                }

                // Confirming the dialog always switches vault use on, whether a vault is created
                // or selected.
                ProgrammEinstellungen.SaveLoginDataInDT = true;

                try
                {
                    if (viewModel.SelectedMode == DtMode.Neu)
                    {
                        // useDefaultDir is false, so DtName is used as the full file path and not
                        // combined with the default vault directory.
                        var erfolg = GenerateDt(viewModel.DtName, viewModel.Pin1, false, viewModel.SaveInProgramm);
                        var showOpenDlg = false;
                        if (erfolg)
                        {
                            StatusbarProvider.ShowMessage(HistoryMessageType.Success, null, "Der Datentresor wurde erfolgreich erstellt.");
                            showOpenDlg = true;
                        }
                        else
                        {
                            StatusbarProvider.ShowMessage(HistoryMessageType.Failure, null, "Bei der Erstellung des Datentresors ist ein Fehler aufgetreten.");
                        }

                        if (showOpenDlg)
                        {
                            DatentresorAnzeigen();
                        }
                    }
                    else
                    {
                        // The adapter is fetched before closing, and the same instance then opens
                        // the newly selected file.
                        var adapter = LetsTradeApp.Instance.GetAdapter();
                        DatentresorSchliessen(false);

                        // Stores the selection first; when the PIN is not saved the method returns
                        // here and leaves the vault closed.
                        SetTresor(viewModel.DtName, viewModel.Pin1, viewModel.SaveInProgramm);
                        if (!viewModel.SaveInProgramm)
                        {
                            return;
                        }

                        // Only codes 0 and 2 produce a status message; any other code is silent.
                        var errorcode = ((IMGDatentresorAdapter) adapter).Open(GetDatentresorDatei(), viewModel.Pin1);
                        if (errorcode == 0)
                        {
                            StatusbarProvider.ShowMessage(HistoryMessageType.Success, null, "Der Datentresor wurde erfolgreich geöffnet.");
                        }

                        if (errorcode == 2)
                        {
                            StatusbarProvider.ShowMessage(HistoryMessageType.Failure, null, "Beim Öffnen des Datentresors ist ein Fehler aufgetreten.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    DefaultLogging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public void DatentresorOeffnen()
        {
            // Passes null so the vault dialog opens without a preselected account.
            this.DatentresorOeffnen(null);
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public void DatentresorOeffnen(Konto konto)
        {
            try
            {
                // Tries a silent open before the dialog; any exception is logged and the dialog is
                // not shown.
                OpenDt();
                DatentresorAnzeigen(konto);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Schließt den Datentresor.
        /// </summary>
        public void DatentresorSchliessen(bool showMessage)
        {
            // Not wrapped in try/catch, so adapter failures reach the caller; FreeDt catches them.
            var adapter = (IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter();
            adapter.Close();

            if (showMessage)
            {
                StatusbarProvider.ShowMessage(HistoryMessageType.Success, null, "Der Datentresor wurde geschlossen.");
            }
        }

        /// <summary>
        /// Validiert ein Password im Datentresor.
        /// </summary>
        /// <param name="name">Name des Datentresors.</param>
        /// <param name="password">Passwort des Datentesors.</param>
        /// <returns>true ist valid.</returns>
        public bool IsPasswordValid(string name, string password)
        {
            // Validation calls the adapter's Open with the given file and password; only result
            // code 0 counts as valid, and exceptions count as invalid.
            try
            {
                var adapter = LetsTradeApp.Instance.GetAdapter();
                return ((IMGDatentresorAdapter) adapter).Open(name, password) == 0;
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public void DatentresorAnzeigen()
        {
            this.DatentresorAnzeigen(null);
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public void DatentresorAnzeigen(Konto konto)
        {
            try
            {
                // The dialog gets the full path and the decrypted password, which is null when
                // passwords are not saved, plus the account name when an account is given.
                var filename = GetDatentresorDatei();
                var password = GetPassword();

                DatentresorNet.DatentresorFactory.ShowDialog(filename, password, konto?.Kontoname);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Soll der Aufrufer für das Hinzufügen und Löschen eines Kontos die folgenden beiden Funktionen aufrufen muss?
        /// </summary>
        public bool AddDeleteAccountInDt(Konto konto)
        {
            // Returns true when vault use is on and the account is non-null, and either the vault
            // is already open or a stored password exists so that OpenDt() can open it without
            // asking.
            if (!ProgrammEinstellungen.SaveLoginDataInDT || konto == null)
            {
                return false;
            }

            if (IsDtOpen)
            {
                return true;
            }

            return !string.IsNullOrEmpty(GetPassword());
        }

        /// <summary>
        /// Fügt das Konto im Datentresor zum aktuellen Datentresor hinzu.
        /// </summary>
        public void KontoInDtUebernehmen(Konto konto, bool showMessage)
        {
            try
            {
                if (konto == null)
                {
                    return;
                }

                // CheckKonto opens the vault as a side effect; an existing entry is not added
                // again, and the user is only offered to open the vault.
                if (CheckKonto(konto))
                {
                    if (!showMessage)
                    {
                        return;
                    }

                    if (HinweisProvider.Show(HinweisKonstanten.HKontotypExistiertDatentresorOeffnen, "Konto") == HinweisResult.Yes)
                    {
                        DatentresorOeffnen();
                    }

                    return;
                }

                OpenDt();
                var type = konto.GetLtAccessType().IsChipDisk ? 0 : 1;
                // The entry is added with an empty PIN and no flag; only a successful add is saved
                // to the vault file.
                var ergebnis = ((IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter()).AddAccount(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC, string.Empty, false);

                if (ergebnis)
                {
                    Save();
                }

                if (!showMessage)
                {
                    return;
                }

                // The hint shown depends on the result. Answering Yes opens the vault dialog with
                // this account preselected.
                if (HinweisProvider.Show(ergebnis ? HinweisKonstanten.HKontotypInDatentresorUebernommenOeffnen : HinweisKonstanten.HKontotypNichtUebernommenDatentresorOeffnen, "Konto") == HinweisResult.Yes)
                {
                    DatentresorOeffnen(konto);
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Writes a PIN without asking the user: it adds the account if it is missing, otherwise
        /// replaces the PIN of the existing entry. The file is saved only on success, and errors
        /// are only logged.
        /// </summary>
        public void KontoInDtUebernehmen(Konto konto, string pin)
        {
            try
            {
                if (konto == null)
                {
                    return;
                }

                OpenDt();
                var type = konto.GetLtAccessType().IsChipDisk ? 0 : 1;

                var adapter = LetsTradeApp.Instance.GetAdapter();
                bool ergebnis;
                if (!((IMGDatentresorAdapter) adapter).IsAccountAvailable(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC))
                {
                    ergebnis = ((IMGDatentresorAdapter) adapter).AddAccount(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC, pin, false);
                }
                else
                {
                    ergebnis = ((IMGDatentresorAdapter) adapter).ChangePin(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC, pin);
                }

                if (ergebnis)
                {
                    Save();
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Entfernt das Konto im Datentresor vom aktuellen Datentresor.
        /// </summary>
        public void KontoAusDtEntfernen(Konto konto, bool showMessage)
        {
            try
            {
                if (konto == null)
                {
                    return;
                }

                OpenDt();
                var type = konto.GetLtAccessType().IsChipDisk ? 0 : 1;
                // The entry is matched by name, account number, BLZ, currency, access type, IBAN
                // and BIC, so all of them must equal the stored values.
                var ergebnis = ((IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter()).RemoveAccount(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC);
                if (ergebnis)
                {
                    Save();
                }

                if (!showMessage)
                {
                    return;
                }

                // Unlike the add path, Yes opens the vault dialog without preselecting the removed
                // account.
                if (HinweisProvider.Show(ergebnis ? HinweisKonstanten.HKontotypEntferntDatentresorOeffnen : HinweisKonstanten.HKontotypNichtEntferntDatentresorOeffnen, "Konto") == HinweisResult.Yes)
                {
                    DatentresorOeffnen();
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Ändert das Konto im Datentresor im aktuellen Datentresor.
        /// </summary>
        public void KontoImDtAendern(Konto oldValues, Konto newValues)
        {
            // Does nothing when either account is null; the vault file is saved only when the
            // adapter reports a change.
            try
            {
                if (oldValues == null || newValues == null)
                {
                    return;
                }

                OpenDt();
                var oldType = oldValues.GetLtAccessType().IsChipDisk ? 0 : 1;
                var newType = newValues.GetLtAccessType().IsChipDisk ? 0 : 1;

                // Both the old and the new entry are given the fixed currency code "EUR" instead
                // of Waehrung.Kuerzel, which the other account methods pass.
                if (((IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter()).ChangeAccount(oldValues.Kontoname, oldValues.Kontonummer, oldValues.BLZ, "EUR", oldType, oldValues.IBAN, oldValues.BIC, newValues.Kontoname,
                        newValues.Kontonummer, newValues.BLZ, "EUR", newType, newValues.IBAN, newValues.BIC))
                {
                    Save();
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public void OpenDt()
        {
            try
            {
                // Entry and exit are logged under the All category; the early return when the
                // vault is already open logs its own exit.
                DefaultLogging.Log(RendazoLoggingCategory.All, $"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType?.ToString()} betreten");
                if (IsDtOpen)
                {
                    DefaultLogging.Log(RendazoLoggingCategory.All, $"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType?.ToString()} verlassen, da schon offen");
                    return;
                }

                var adapter = LetsTradeApp.Instance.GetAdapter();
                var password = GetPassword();
                // Without a stored password nothing is attempted, and the adapter's result code is
                // discarded. Callers check IsDtOpen afterwards instead.
                if (!string.IsNullOrEmpty(password))
                {
                    ((IMGDatentresorAdapter) adapter).Open(GetDatentresorDatei(), password);
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(RendazoLoggingCategory.All, $"{MethodBase.GetCurrentMethod().DeclaringType?.ToString()} OpenDT Exception");
                DefaultLogging.Log(ex);
            }

            DefaultLogging.Log(RendazoLoggingCategory.All, $"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType?.ToString()} verlassen");
        }

        /// <summary>
        /// Öffnet den Datentresor.
        /// </summary>
        public int OpenDt(string dtPin)
        {
            // Returns -1 for an empty PIN without touching the adapter; otherwise it returns the
            // adapter's code, where 0 means opened. Exceptions are not caught here.
            var adapter = LetsTradeApp.Instance.GetAdapter();

            var result = -1;
            if (!string.IsNullOrEmpty(dtPin))
            {
                result = ((IMGDatentresorAdapter) adapter).Open(GetDatentresorDatei(), dtPin);
            }

            return result;
        }

        /// <summary>
        /// Freigabe der benutzerbezogenen Ressourcen
        /// </summary>
        public void FreeDt()
        {
            // Closing errors are only logged, so releasing resources never throws.
            try
            {
                DatentresorSchliessen(false);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Datentresor erzeugen und öffnen.
        /// </summary>
        public void CreateOrInitDt()
        {
            try
            {
                // Creates a vault only when none has been tried before and no legacy vault name is
                // configured. For example, TryInit false and "Name" empty creates a default vault
                // named after the data file, while a stored "Name" is mapped to its file instead.
                if (!ProgrammEinstellungen.SaveLoginDataInDT)
                {
                    return;
                }

                var oldDtName = Config.GetStringProperty(Module, "Name", string.Empty);
                if (!DatentresorTryInit && string.IsNullOrEmpty(oldDtName))
                {
                    var dtName = GetTresorName();
                    // The default vault uses the fixed PIN from CommonConsts and stores it.
                    // TryInit is set afterwards even if creation failed, because GenerateDt
                    // reports failure by its return value rather than by an exception.
                    GenerateDefaultDt(dtName);
                    DatentresorTryInit = true;
                }
                else
                {
                    MapDtNameToDtFile(oldDtName);
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// Migrates a vault known only by name: it runs only when no file path is stored yet and a
        /// legacy name exists.
        /// </summary>
        private void MapDtNameToDtFile(string oldDtName)
        {
            // Behandung für Datentresor mit Name statt mit Dateiname
            if (string.IsNullOrEmpty(DatentresorFile) && !string.IsNullOrEmpty(oldDtName))
            {
                var filename = _unityContainer.Resolve<IFileAccess>().Filename;
                var path = Path.GetDirectoryName(filename);
                // First looks for "<name>.trs" in the vault directory derived from the data file.
                var trsfilename = Path.Combine(SpecialFolders.GetDatentresorDirectory(filename), oldDtName + ".trs");
                if (!File.Exists(trsfilename))
                {
                    // Falls back to the "Filename" value under a per-name registry key of the
                    // current user. Registry.GetValue returns null when the key is missing and the
                    // given default (empty string) when only the value is missing.
                    var result = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Wiso\LetsTrade\DT\" + oldDtName, "Filename", string.Empty);
                    if (result != null)
                    {
                        trsfilename = result.ToString();
                    }
                }

                // Stores nothing unless the resolved file really exists, so the migration is tried
                // again on the next call.
                if (!string.IsNullOrEmpty(trsfilename) && File.Exists(trsfilename))
                {
                    var relativePath = PathInfoEx.GetRelativePath(path, trsfilename);
                    DatentresorFile = relativePath;
                }
            }
        }

        public bool CheckKonto(Konto konto)
        {
            try
            {
                if (konto == null)
                {
                    return false;
                }

                // Opens silently first; if the vault stays closed, the adapter call may throw,
                // which is logged and reported as false.
                OpenDt();
                var type = konto.GetLtAccessType().IsChipDisk ? 0 : 1;
                return ((IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter()).IsAccountAvailable(konto.Kontoname, konto.Kontonummer, konto.BLZ, konto.Waehrung.Kuerzel, type, konto.IBAN, konto.BIC);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return false;
            }
        }

        private string GetTresorName()
        {
            try
            {
                var fileAccess = _unityContainer.Resolve<IFileAccess>();
                // Base name is the data file name without extension, prefixed with "usb_" for the
                // stick configuration.
                var dtName = Path.GetFileNameWithoutExtension(fileAccess.Filename) ?? string.Empty;
                if (ProductConfigurationManager.Instance.IsStick)
                {
                    dtName = "usb_" + dtName;
                }

                // If the vault directory does not exist, GetFiles throws, and the method logs the
                // error and returns an empty string.
                var files = Directory.GetFiles(SpecialFolders.GetDatentresorDirectory(fileAccess.Filename));
                if (files.Any())
                {
                    var count = 0;
                    foreach (var filename in files)
                    {
                        // Counts files whose name without extension equals the base name, so
                        // "Haushalt.trs" and "Haushalt.bak" count as two.
                        if (Path.GetFileNameWithoutExtension(filename) == dtName)
                        {
                            count++;
                        }
                    }

                    if (count > 0)
                    {
                        // Searches upward for the first free numbered name. For example, files
                        // Haushalt.trs and Haushalt(2).trs give count 1; "Haushalt(2)" is taken,
                        // so count becomes 2, and the result is "Haushalt(3)".
                        while (files.Any(f => Path.GetFileNameWithoutExtension(f) == $"{dtName}({count + 1})"))
                        {
                            count++;
                        }

                        dtName = $"{dtName}({count + 1})";
                    }
                }

                return dtName;
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
                return string.Empty;
            }
        }

        public void SetPassword(string password)
        {
            try
            {
                // Empty input clears the setting. Anything else is stored RC4-encrypted with the
                // current data file password as key, so it can only be read back while that same
                // password is active.
                if (string.IsNullOrEmpty(password))
                {
                    DatentresorKennwort = string.Empty;
                }
                else
                {
                    var fileAccess = _unityContainer.Resolve<IFileAccess>();
                    DatentresorKennwort = Rc4Provider.EncryptRc4Password(password, fileAccess.Password);
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        public string GetPassword()
        {
            // Returns null when passwords are not saved, even if an encrypted value is still
            // stored.
            if (!ProgrammEinstellungen.SaveDTPassword)
            {
                return null;
            }

            return GetPassword(DatentresorKennwort);
        }

        /// <summary>
        /// Decrypts with the password of the currently open data file.
        /// </summary>
        public string GetPassword(string pw)
        {
            var fileAccess = _unityContainer.Resolve<IFileAccess>();
            return GetPassword(fileAccess.Password, pw);
        }

        private string GetPassword(string key, string pw)
        {
            try
            {
                // An empty stored value gives null, and a failed decryption gives an empty string.
                // Callers test with string.IsNullOrEmpty, so both mean "no password".
                if (string.IsNullOrEmpty(pw))
                {
                    return null;
                }

                return Rc4Provider.DecryptRc4Password(pw, key);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Generiert einen Datentresor mit gegebenem Namen im vorgegebenen Verzeichnis
        /// </summary>
        private void GenerateDefaultDt(string filename)
        {
            // Creates the vault in the default directory with the fixed PIN from CommonConsts and
            // saves that PIN.
            this.GenerateDt(filename, CommonConsts.PrivatePassword, true, true);
        }

        private bool GenerateDt(string name, string pin, bool useDefaultDir, bool savePin)
        {
            try
            {
                var adapter = LetsTradeApp.Instance.GetAdapter();

                // An open vault is closed first, because the adapter's Generate replaces the vault
                // it currently holds.
                if (IsDtOpen)
                {
                    DatentresorSchliessen(false);
                }

                var filename = _unityContainer.Resolve<IFileAccess>().Filename;
                var path = Path.GetDirectoryName(filename);

                string newDtName;
                if (useDefaultDir)
                {
                    newDtName = Path.Combine(SpecialFolders.GetDatentresorDirectory(filename), name + ".trs");
                }
                else
                {
                    newDtName = name;
                }

                ((IMGDatentresorAdapter) adapter).Generate();
                // Only SaveAs code 0 counts as success; only then are the relative path and the
                // password stored. Any other code or any exception falls through to the hint and
                // returns false.
                if (((IMGDatentresorAdapter) adapter).SaveAs(newDtName, pin) == 0)
                {
                    DatentresorFile = PathInfoEx.GetRelativePath(path, newDtName);

                    if (savePin)
                    {
                        SetPassword(pin);
                    }
                    else
                    {
                        SetPassword(string.Empty);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }

            // Es ist ein Fehler aufgetreten, der Datentresor konnte nicht erstellt werden
            HinweisProvider.Show(HinweisKonstanten.HKeinDatentresorErstellt);
            return false;
        }

        public void CheckCloseDt()
        {
            // Closes the vault only when the program setting asks for closing after each
            // transaction.
            if (ProgrammEinstellungen.CloseDtAfterTransaction)
            {
                DatentresorSchliessen(false);
            }
        }

        /// <summary>
        /// Speichert den aktuellen Datentresor.
        /// </summary>
        private void Save()
        {
            // Writes the vault currently held by the adapter; callers invoke this only after the
            // adapter reports a successful change.
            var adapter = (IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter();
            adapter.Save();
        }

        private void OnFileEventChanged(object sender, FileEventArgs e)
        {
            // Closes the vault when the data file closes, since its stored path and password are
            // tied to that data file.
            if (e.Reason == FileEventReason.Close)
            {
                DatentresorSchliessen(false);
            }
        }

        private void OnPasswordChanged(object source, PasswordChangedEventArgs e)
        {
            try
            {
                // Decrypts the stored vault password with the old data file password. When it
                // equals that old password, the vault is re-keyed to the new one, and
                // e.DtPasswordChangedToo tells the sender.
                var pw = GetPassword(e.OldUserPassword, DatentresorKennwort);
                if (pw == e.OldUserPassword && ((IMGDatentresorAdapter) LetsTradeApp.Instance.GetAdapter()).ChangePassword(GetDatentresorDatei(), pw, e.UserPassword) == 0)
                {
                    pw = e.UserPassword;
                    e.DtPasswordChangedToo = true;
                }

                // Stores the result again through SetPassword, which encrypts with the password
                // IFileAccess reports at that moment. A null or empty result clears the stored
                // vault password.
                SetPassword(pw);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }
    }
}
