using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using LT5Banking.Interface;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    /// <summary>
    /// Basis aller Aufträge des Auftrag-senden-Dialogs: hält Konto, Ausgangskorb-Eintrag und Status eines Auftrags,
    /// führt ihn über <see cref="Ausfuehren"/> aus und stellt den Unterklassen die Auswertung der Bankantworten,
    /// die Historie und die Statusmeldungen bereit.
    /// </summary>
    public abstract class AuftragBase : INotifyPropertyChanged
    {
        #region Konstanten

        /// <summary>
        /// Überschrift, wenn der Anwender die Ausführung abgebrochen hat
        /// </summary>
        protected const string AusfuehrungUnterbrochen = "Ausführung unterbrochen";

        /// <summary>
        /// Hinweis, dass der abgebrochene Auftrag im Auftragscenter liegen bleibt
        /// </summary>
        protected const string TransaktionLiegtImAuftragscenter = "Die Transaktion liegt weiterhin im Auftragscenter.";

        /// <summary>
        /// Überschrift, wenn die Bank den Auftrag abgelehnt hat
        /// </summary>
        protected const string AuftragKonnteNichtGesendetWerden = "Der Auftrag konnte nicht gesendet werden";

        /// <summary>
        /// Hinweis, dass der abgelehnte Auftrag im Auftragscenter hinterlegt ist
        /// </summary>
        protected const string AuftragImAuftragscenterHinterlegt = "Der Auftrag wurde im Auftragscenter hinterlegt.";

        /// <summary>
        /// Maximale Länge einer Verwendungszweckzeile im Inlandszahlungsverkehr
        /// </summary>
        private const int VerwendungszweckZeilenLaenge = 27;

        /// <summary>
        /// Maximale Anzahl der Verwendungszweckzeilen im Inlandszahlungsverkehr
        /// </summary>
        private const int VerwendungszweckMaxZeilen = 14;

        /// <summary>
        /// Ergebniscode der Onlinebanking-Komponente für einen ausgeführten Auftrag
        /// </summary>
        private const int LtResultOk = (int)global::LT5Banking.Response.TransactionResult.Ok;

        /// <summary>
        /// Ergebniscode der Onlinebanking-Komponente, wenn der Anwender die PIN- oder TAN-Abfrage abgebrochen hat
        /// </summary>
        private const int LtResultCanceled = (int)global::LT5Banking.Response.TransactionResult.Canceled;

        #endregion

        #region private fields

        private string _bezeichnung;
        private string _resultString;
        private string _statusMeldung;
        private string _errorCode;
        private StatusType _status;
        private bool _disableClose;
        private IUnitOfWork _unitOfWork;

        #endregion

        #region ctor

        /// <summary>
        /// Auftrag ohne Eintrag im Ausgangskorb (Abfragen)
        /// </summary>
        protected AuftragBase(Konto konto, TransactionType type)
            : this(konto, type, null)
        {
        }

        /// <summary>
        /// Auftrag zu einem Konto und einem Eintrag im Ausgangskorb
        /// </summary>
        protected AuftragBase(Konto konto, TransactionType type, Ausgangskorb korb)
        {
            Konto = konto;
            Type = type;
            Korb = korb;
            Container = DataProviderContainer.Resolve<IUnityContainer>();
            Status = StatusType.Waiting;
        }

        #endregion

        #region events

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fragt beim Dialog an, ob die Bankverbindung nach dem Auftrag gehalten werden soll und mit welchen Dialogparametern
        /// </summary>
        public event EventHandler<HoldConnectionEventArgs> GetHoldConnectionParameters;

        /// <summary>
        /// Gibt die Dialogparameter der Bank nach dem Auftrag an den Dialog zurück
        /// </summary>
        public event EventHandler<SaveHoldConnectionEventArgs> SaveHoldConnectionParameters;

        #endregion

        #region properties

        /// <summary>
        /// Konto des Auftrags
        /// </summary>
        public Konto Konto { get; set; }

        /// <summary>
        /// Eintrag im Ausgangskorb, null bei Abfragen
        /// </summary>
        public Ausgangskorb Korb { get; }

        /// <summary>
        /// Geschäftsvorfall des Auftrags
        /// </summary>
        public TransactionType Type { get; }

        /// <summary>
        /// Der Unity-Container des Programms
        /// </summary>
        public IUnityContainer Container { get; }

        /// <summary>
        /// Die UnitOfWork, in der der Auftrag seine Änderungen speichert
        /// </summary>
        public IUnitOfWork UnitOfWork
        {
            get => _unitOfWork ??= DataProviderContainer.DefaultUnitOfWork;
            set => _unitOfWork = value;
        }

        /// <summary>
        /// Repository des Ausgangskorbs
        /// </summary>
        public IEntityRepository<Ausgangskorb> AusgangskorbRepository => UnitOfWork.GetRepository<Ausgangskorb>();

        /// <summary>
        /// Anzeigename des Auftrags
        /// </summary>
        public string Bezeichnung
        {
            get => _bezeichnung;
            set
            {
                if (value != _bezeichnung)
                {
                    _bezeichnung = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Ergebnistext des Auftrags
        /// </summary>
        public string ResultString
        {
            get => _resultString;
            set
            {
                if (value != _resultString)
                {
                    _resultString = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Aktuelle Statusmeldung während der Ausführung
        /// </summary>
        public string StatusMeldung
        {
            get => _statusMeldung;
            private set
            {
                if (value != _statusMeldung)
                {
                    _statusMeldung = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Fehlertext des Auftrags
        /// </summary>
        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                if (value != _errorCode)
                {
                    _errorCode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Interner Status des Auftrags
        /// </summary>
        public StatusType Status
        {
            get => _status;
            set
            {
                if (value != _status)
                {
                    _status = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Solange gesetzt, darf der Dialog nicht geschlossen werden
        /// </summary>
        public bool DisableClose
        {
            get => _disableClose;
            set
            {
                if (value != _disableClose)
                {
                    _disableClose = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Wurde der Auftrag abgebrochen
        /// </summary>
        public bool IsCanceled { get; private set; }

        /// <summary>
        /// Braucht der Auftrag eine TAN
        /// </summary>
        public virtual bool IsTanOrder => true;

        /// <summary>
        /// Braucht der Auftrag eine PIN
        /// </summary>
        public virtual bool IsPinOrder => true;

        /// <summary>
        /// Zeigt der Dialog für diesen Auftrag das Ziffernfeld
        /// </summary>
        public virtual bool IsNumPadActive => true;

        /// <summary>
        /// Zeigt der Dialog die Option, das Kennwort des Datentresors zu speichern
        /// </summary>
        public virtual bool ShowSaveTresorPin => false;

        /// <summary>
        /// Kann nach dem Auftrag ein Beleg gedruckt werden
        /// </summary>
        public virtual bool ValidForBelegdruck => false;

        /// <summary>
        /// Müssen die Ereignisse der Onlinebanking-Komponente vor dem Auftrag abgemeldet werden
        /// </summary>
        public virtual bool UnregisterLtEvents => false;

        /// <summary>
        /// Beschriftung der Bestätigungsschaltfläche
        /// </summary>
        public virtual string DefaultButtonContent => "Senden";

        /// <summary>
        /// Bezeichnung des Geheimnisses, das der Auftrag abfragt
        /// </summary>
        public virtual string PinBezeichnung => "PIN";

        #endregion

        #region Ausführung

        /// <summary>
        /// Führt den Auftrag aus und setzt danach den Status, soweit der Auftrag ihn nicht selbst gesetzt hat.
        /// </summary>
        public async Task<TransactionResult> Ausfuehren()
        {
            Status = StatusType.InProgress;
            SetStatusMeldung("Verbindungsaufbau");
            TransactionResult result;
            try
            {
                result = await Senden().ConfigureAwait(true);
            }
            catch (Exception e)
            {
                result = HandleException(e);
            }

            switch (result)
            {
                case TransactionResult.Ok:
                    if (!IsFinalStatus(Status))
                    {
                        Status = StatusType.Ready;
                    }
                    break;
                case TransactionResult.Canceled:
                    if (Status != StatusType.Skip)
                    {
                        Status = StatusType.Cancel;
                    }
                    break;
                default:
                    if (Status != StatusType.Warning)
                    {
                        Status = StatusType.Error;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Räumt den Auftrag nach dem Schließen des Dialogs auf.
        /// </summary>
        public void Clean()
        {
            InternalClean();
            GetHoldConnectionParameters = null;
            SaveHoldConnectionParameters = null;
        }

        /// <summary>
        /// Bricht den Auftrag ab.
        /// </summary>
        public virtual void Cancel()
        {
            IsCanceled = true;
        }

        /// <summary>
        /// Sendet den Auftrag. Die Basis hat nichts zu senden und meldet Erfolg.
        /// </summary>
        protected virtual Task<TransactionResult> Senden()
        {
            return MakeTask(HandleOkay());
        }

        /// <summary>
        /// Gibt die Daten des Auftrags frei.
        /// </summary>
        protected virtual void InternalClean()
        {
        }

        #endregion

        #region Auswertung der Antworten

        /// <summary>
        /// Ergebnis einer Antwort der Onlinebanking-Komponente: 0 ist Erfolg, der Abbruch durch den Anwender ist Canceled, alles andere ein Fehler.
        /// </summary>
        protected TransactionResult GetTransactionResult(IBaseResponse response)
        {
            if (UserCanceled(response))
            {
                return TransactionResult.Canceled;
            }

            return ErrorOccured(response) ? TransactionResult.Error : TransactionResult.Ok;
        }

        /// <summary>
        /// Ergebnis einer Antwort des Banking-Adapters
        /// </summary>
        protected TransactionResult GetTransactionResult(IBankingBaseResponse response)
        {
            if (response == null)
            {
                return TransactionResult.Error;
            }

            switch (response.Status)
            {
                case BankingResponseResult.Error:
                    return TransactionResult.Error;
                case BankingResponseResult.Canceled:
                    return TransactionResult.Canceled;
                default:
                    return TransactionResult.Ok;
            }
        }

        /// <summary>
        /// Ist bei der Ausführung ein Fehler aufgetreten (auch ein Abbruch durch den Anwender)
        /// </summary>
        protected bool ErrorOccured(IBaseResponse response)
        {
            return response == null || response.TransactionResult != LtResultOk;
        }

        /// <summary>
        /// Hat der Anwender die Ausführung abgebrochen (PIN- oder TAN-Abfrage abgebrochen)
        /// </summary>
        protected bool UserCanceled(IBaseResponse response)
        {
            return IsCanceled || response != null && response.TransactionResult == LtResultCanceled;
        }

        /// <summary>
        /// Fehlerbehandlung einer Antwort der Onlinebanking-Komponente
        /// </summary>
        protected Task<TransactionResult> HandleErrorAsync(IBaseResponse response)
        {
            return MakeTask(HandleError(response?.Message));
        }

        /// <summary>
        /// Fehlerbehandlung einer Antwort des Banking-Adapters
        /// </summary>
        protected Task<TransactionResult> HandleErrorAsync(IBankingBaseResponse response)
        {
            return MakeTask(HandleError(response?.Message));
        }

        /// <summary>
        /// Der Auftrag war erfolgreich
        /// </summary>
        protected TransactionResult HandleOkay()
        {
            if (!IsFinalStatus(Status))
            {
                Status = StatusType.Ready;
            }

            SetStatusMeldung(string.Empty);
            return TransactionResult.Ok;
        }

        /// <summary>
        /// Bei der Ausführung ist eine Ausnahme aufgetreten
        /// </summary>
        protected TransactionResult HandleException(Exception exception)
        {
            DefaultLogging.Log(exception);
            return HandleError(exception.Message);
        }

        /// <summary>
        /// Bei der Ausführung ist eine Ausnahme aufgetreten
        /// </summary>
        protected Task<TransactionResult> HandleExceptionAsync(Exception exception)
        {
            return MakeTask(HandleException(exception));
        }

        /// <summary>
        /// Das Ergebnis als erledigte Aufgabe
        /// </summary>
        protected Task<TransactionResult> MakeTask(TransactionResult result)
        {
            return Task.FromResult(result);
        }

        /// <summary>
        /// Der Anwender hat das Öffnen des Datentresors abgebrochen
        /// </summary>
        protected Task<TransactionResult> SetOpenTresorCancelConfigurations()
        {
            Status = StatusType.Cancel;
            ResultString = "Der Datentresor wurde nicht geöffnet.";
            SetStatusMeldung(AusfuehrungUnterbrochen);
            return MakeTask(TransactionResult.Canceled);
        }

        private TransactionResult HandleError(string message)
        {
            Status = StatusType.Error;
            ErrorCode = string.IsNullOrEmpty(message) ? "Unbekannter Fehler" : message;
            ResultString = ErrorCode;
            SetStatusMeldung("Fehler");
            LogBusiness(Bezeichnung + ": " + ErrorCode);
            return TransactionResult.Error;
        }

        private static bool IsFinalStatus(StatusType status)
        {
            return status == StatusType.Ready || status == StatusType.Warning || status == StatusType.Skip
                   || status == StatusType.Cancel || status == StatusType.Error;
        }

        #endregion

        #region Bankverbindung

        /// <summary>
        /// Holt beim Dialog die Parameter der gehaltenen Bankverbindung
        /// </summary>
        protected HoldConnectionEventArgs InvokeGetHoldConnectionParametersEvent()
        {
            var e = new HoldConnectionEventArgs();
            GetHoldConnectionParameters?.Invoke(this, e);
            return e;
        }

        /// <summary>
        /// Gibt die Dialogparameter der Bank an den Dialog zurück
        /// </summary>
        protected void InvokeSaveHoldConnectionParametersEvent(IDialogParameters dialogParameters)
        {
            SaveHoldConnectionParameters?.Invoke(this, new SaveHoldConnectionEventArgs { DialogParameters = dialogParameters });
        }

        /// <summary>
        /// Übernimmt einen von der Onlinebanking-Komponente geänderten Bankkontakt (z. B. neue Bankparameter) in den Kontakt des Kontos;
        /// gespeichert wird mit dem Auftrag.
        /// </summary>
        protected void CheckChangeContacts(IBaseResponse response)
        {
            Konto?.CheckAndSaveContact(response, false);
        }

        /// <summary>
        /// Das Sicherheitsverfahren (TAN-Verfahren), mit dem der Auftrag gesendet wird
        /// </summary>
        protected string GetTanMethod(Ausgangskorb korb)
        {
            return (korb?.Konto ?? Konto)?.Sicherheitsfunktion;
        }

        /// <summary>
        /// Teilt den Verwendungszweck in Zeilen zu 27 Zeichen (höchstens 14 Zeilen)
        /// </summary>
        protected List<string> GetPurposeList(Ausgangskorb korb)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(korb?.AkText))
            {
                return result;
            }

            foreach (var zeile in korb.AkText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                for (var i = 0; i < zeile.Length && result.Count < VerwendungszweckMaxZeilen; i += VerwendungszweckZeilenLaenge)
                {
                    result.Add(zeile.Substring(i, Math.Min(VerwendungszweckZeilenLaenge, zeile.Length - i)));
                }
            }

            return result;
        }

        #endregion

        #region Buchung

        /// <summary>
        /// Nach dem erfolgreichen Senden wird die Buchung des Ausgangskorbs zur Überweisung
        /// </summary>
        protected void HandleBuchungForOk(Buchung buchung = null)
        {
            buchung ??= Korb?.Buchung;
            if (buchung == null)
            {
                return;
            }

            buchung.Buchungstyp = (int)BuchungsTyp.Ueberweisung;
            buchung.ManuellErwartet = false;
        }

        /// <summary>
        /// Nach einem Fehler bleibt die Buchung des Ausgangskorbs eine manuell erwartete Buchung
        /// </summary>
        protected void HandleBuchungForError()
        {
            if (Korb?.Buchung != null)
            {
                Korb.Buchung.ManuellErwartet = true;
            }
        }

        #endregion

        #region Historie und Meldungen

        /// <summary>
        /// Schreibt das Ergebnis einer Antwort in die Onlinehistorie
        /// </summary>
        protected void AddToHistory(IBaseResponse response, Ausgangskorb korb = null)
        {
            string info = korb != null ? GetInfoForHistory(korb) : response?.Message;
            string fehlerstatus = !ErrorOccured(response) ? "OK" : UserCanceled(response) ? "Abgebrochen" : "Fehler";
            WriteHistory(Konto?.Kontoname, fehlerstatus, info, response?.Message);
        }

        /// <summary>
        /// Schreibt einen Text in die Onlinehistorie
        /// </summary>
        protected void AddToHistory(string text, string source, bool isError)
        {
            WriteHistory(source, isError ? "Fehler" : "OK", text, null);
        }

        /// <summary>
        /// Angaben zum Auftrag für die Onlinehistorie
        /// </summary>
        protected virtual string GetInfoForHistory(Ausgangskorb korb)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}Betrag: {2:N2} {3}", korb.AkEmpfName, Environment.NewLine, korb.AkBetrag, korb.AkBetragWK);
        }

        /// <summary>
        /// Zeigt die Meldung der Bank zur verwendeten TAN in der Statusleiste
        /// </summary>
        protected void ShowUsedTanMessage(IBaseResponse response)
        {
            if (IsTanOrder && !string.IsNullOrEmpty(response?.Message))
            {
                StatusbarProvider.ShowMessage(HistoryMessageType.Information, Konto?.KontoID, Bezeichnung, response.Message);
            }
        }

        /// <summary>
        /// Meldet den erfolgreichen Versand in der Statusleiste
        /// </summary>
        protected void ShowSuccessMessage()
        {
            StatusbarProvider.ShowMessage(HistoryMessageType.Success, Konto?.KontoID, Bezeichnung, "Der Auftrag wurde erfolgreich gesendet.");
        }

        /// <summary>
        /// Setzt die Statusmeldung des Auftrags
        /// </summary>
        protected void SetStatusMeldung(string meldung)
        {
            StatusMeldung = meldung;
        }

        /// <summary>
        /// Schreibt einen Eintrag ins Fachlog
        /// </summary>
        protected void LogBusiness(string text)
        {
            DefaultLogging.Log(RendazoLoggingCategory.Business, text);
        }

        /// <summary>
        /// Löst PropertyChanged aus (der erste Parameter wird nicht ausgewertet)
        /// </summary>
        protected void OnPropertyChanged(string sender, string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Löst PropertyChanged aus
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void WriteHistory(string konto, string fehlerstatus, string info, string text2)
        {
            var eintrag = UnitOfWork.CreateObject<OnlineHistory>();
            eintrag.Datum = DateTime.Now;
            eintrag.SetKontoSafe(konto ?? string.Empty);
            eintrag.SetAktionSafe(Bezeichnung ?? Type.ToString());
            eintrag.SetFehlerstatusSafe(fehlerstatus);
            eintrag.Info = info;
            eintrag.MText2 = text2;
            UnitOfWork.GetRepository<OnlineHistory>().Add(eintrag);
        }

        #endregion
    }
}
