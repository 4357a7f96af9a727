using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services
{
    /// <summary>
    /// Meldungen der Statusleiste: jede Meldung wird als <see cref="ProgrammMeldung"/> gespeichert (die Meldungshistorie)
    /// und an die Statusleiste weitergereicht.
    /// </summary>
    public static partial class StatusbarProvider
    {
        #region events

        /// <summary>
        /// Eine neue Meldung für die Statusleiste
        /// </summary>
        public static event EventHandler<StatusbarMessageEventArgs> MessageShown;

        #endregion

        #region ShowMessage

        /// <summary>
        /// Zeigt eine Meldung mit Überschrift
        /// </summary>
        public static void ShowMessage(HistoryMessageType type, int? kontoId, string header)
        {
            ShowMessage(type, kontoId, header, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Zeigt eine Meldung mit Überschrift und Text
        /// </summary>
        public static void ShowMessage(HistoryMessageType type, int? kontoId, string header, string meldung)
        {
            ShowMessage(type, kontoId, header, meldung, string.Empty, true);
        }

        /// <summary>
        /// Zeigt eine Meldung mit Überschrift und Text; <paramref name="anzeigen"/> = false legt sie nur in der Historie ab
        /// </summary>
        public static void ShowMessage(HistoryMessageType type, int? kontoId, string header, string meldung, bool anzeigen)
        {
            ShowMessage(type, kontoId, header, meldung, string.Empty, anzeigen);
        }

        /// <summary>
        /// Zeigt eine Meldung mit Überschrift, Text und Details
        /// </summary>
        public static void ShowMessage(HistoryMessageType type, int? kontoId, string header, string meldung, string details)
        {
            ShowMessage(type, kontoId, header, meldung, details, true);
        }

        /// <summary>
        /// Zeigt eine Meldung mit Überschrift, Text und Details; <paramref name="anzeigen"/> = false legt sie nur in der Historie ab
        /// </summary>
        public static void ShowMessage(HistoryMessageType type, int? kontoId, string header, string meldung, string details, bool anzeigen)
        {
            DefaultLogging.Log(RendazoLoggingCategory.Information, header + " " + meldung + " " + details);
            try
            {
                SpeichereMeldung(type, kontoId, header, meldung, details, anzeigen);
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }

            if (anzeigen)
            {
                MessageShown?.Invoke(null, new StatusbarMessageEventArgs(type, kontoId, header, meldung, details));
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Speichert die Meldung in einer eigenen Arbeitseinheit, damit offene Änderungen des Aufrufers nicht mitgespeichert werden.
        /// </summary>
        private static void SpeichereMeldung(HistoryMessageType type, int? kontoId, string header, string meldung, string details, bool anzeigen)
        {
            var provider = DataProviderContainer.UnitOfWorkProvider;
            if (provider == null)
            {
                return;
            }

            var unitOfWork = provider.GetUnitOfWork(nameof(StatusbarProvider), NotificationMethod.ForceDetail);
            var eintrag = unitOfWork.CreateObject<ProgrammMeldung>();
            eintrag.Datum = DateTime.Now;
            eintrag.Klasse = (int)type;
            eintrag.Header = Utils.Classes.Utils.CutStringToLength(header ?? string.Empty, ProgrammMeldung.CHeaderMaxLength, out _);
            eintrag.Meldung = meldung;
            eintrag.Details = details;
            eintrag.KontoID = kontoId;
            eintrag.Gelesen = false;
            eintrag.Angezeigt = anzeigen;
            unitOfWork.GetRepository<ProgrammMeldung>().Add(eintrag);
            unitOfWork.Save();
        }

        #endregion
    }

    /// <summary>
    /// Eine Meldung der Statusleiste.
    /// </summary>
    public class StatusbarMessageEventArgs : EventArgs
    {
        public StatusbarMessageEventArgs(HistoryMessageType type, int? kontoId, string header, string meldung, string details)
        {
            Type = type;
            KontoId = kontoId;
            Header = header;
            Meldung = meldung;
            Details = details;
        }

        public HistoryMessageType Type { get; }

        public int? KontoId { get; }

        public string Header { get; }

        public string Meldung { get; }

        public string Details { get; }
    }
}
