/*
 * Keeps, for one scheduled order (Termin), a cached list of future forecast bookings for the
 * liquidity forecast. The list is generated lazily up to a requested end date and extended forward
 * on demand. Changes to the Termin arrive through InformAfterSave, are collected in a static
 * NotificationBuffer shared by all instances, grouped per instance and handled on a Task.
 * AfterSave then uses the modified property names to do nothing, patch existing bookings through
 * delegates, or regenerate the list. GeneriertBis records how far generation has reached,
 * _updateLock serialises all list changes, and IsReady stays false while a recalculation is
 * pending.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    /// <summary>
    /// Klasse, um für einen Termin eine liste der zukünftigen Buchungen vorzuhalten (Für Liquiditätsprognose)
    /// </summary>
    public class TerminPrognose
    {
        /// <summary>
        /// Properties whose change discards every booking and regenerates them up to the previous
        /// GeneriertBis, because they affect dates, accounts or which bookings exist at all.
        /// </summary>
        private static readonly string[] RecreateFields = {
            "StartDatum",
            "NextTermin",
            "EndDatum",
            "KontoID",
            "EmpfAdresseID",
            "Type",
            "MWSTSatz",
            "GegenkontoID",
            "EmpfBLZ",
            "EmpfKontonummer",
            "Empfaenger",
            "Turnus",
            "WocheMonat",
            "AnfangsTag",
            "Status",
            "Location",
            "LiquidActive",
            "KategorieID1"
        };

        /// <summary>
        /// Shared by every instance and configured with a NotificationDelay of 100, which
        /// SetNotificationDelay can change; batches reach the static NotificationFired.
        /// </summary>
        private static readonly NotificationBuffer<NotificationInfo> NotificationBuffer = new NotificationBuffer<NotificationInfo>(NotificationFired) { NotificationDelay = 100 };

        /// <summary>
        /// Null until the first generation and again after Clear, so every reader must handle null.
        /// </summary>
        private List<IAuswertungBuchung> _buchungen;

        /// <summary>
        /// Invoked only when AfterSave actually changed the list, and only after _updateLock has
        /// been released.
        /// </summary>
        private readonly Action<Termin> _callTerminPrognoseChanged;

        /// <summary>
        /// Flags telling whether the main booking and the counter booking are in a foreign currency
        /// and must be converted to the home currency.
        /// </summary>
        internal class UmrechnenParameter
        {
            #region Properties

            internal bool Umrechnen => KontoUmrechnen || GegenkontoUmrechnen;

            internal bool KontoUmrechnen;

            internal bool GegenkontoUmrechnen;

            #endregion Properties
        }

        /// <summary>
        /// Refreshed by UpdateUmrechnenParameter in the constructor and at every AfterSave.
        /// </summary>
        private readonly UmrechnenParameter _umrechnen;

        /// <summary>
        /// Properties whose change keeps the existing bookings; CheckModifiedProperties maps them
        /// to update delegates that patch the values in place.
        /// </summary>
        private static readonly string[] UpdateFields = {
            "Betrag",
            "KategorieID2",
            "KategorieID3",
            "KategorieID4",
            "KategorieID5",
            "Notiz",
            "Fixkosten",
            "LiquidBetrag",
            "LiquidStart",
            "LiquidEnd",
            "LiquidProzent",
            "Verwendungszweck"
        };

        /// <summary>
        /// SqlCeMinDate means nothing has been generated yet, and SqlCeMaxDate means the series is
        /// complete and is never extended.
        /// </summary>
        public DateTime GeneriertBis { get; private set; }

        public DateTime NaechsteAusfuehrung { get; private set; }

        /// <summary>
        /// Filled by CheckModifiedProperties and consumed, then cleared, by UpdateExisting.
        /// </summary>
        public IList<UpdateField> UpdateFieldDelegates { get; }

        /// <summary>
        /// Guards only the IsReady flag, so IsReady can be read while another thread holds
        /// _updateLock during a long generation.
        /// </summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Serialises AfterSave, UpdateToEnd and BuchungenFuerPrognose; C# lock is re-entrant on
        /// the same thread, so BuchungenFuerPrognose can call UpdateToEnd while holding it.
        /// </summary>
        private readonly object _updateLock = new object();

        /// <summary>
        /// Set by both UpdateList overloads and read by AfterSave to decide whether to fire the
        /// change callback.
        /// </summary>
        private bool _listUpdated;

        private bool _isReady;

        /// <summary>
        /// False from InformAfterSave until the buffered recalculation finishes;
        /// BuchungenFuerPrognose returns null during that time.
        /// </summary>
        public bool IsReady
        {
            get { lock (_lockObj) { return _isReady; } }
            private set { lock (_lockObj) { _isReady = value; } }
        }

        #region Constructor

        /// <summary>
        /// Order matters: Termin must be assigned before UpdateUmrechnenParameter reads its
        /// accounts, and Clear sets GeneriertBis to the minimum date so the first UpdateToEnd
        /// generates from scratch. A null Termin leaves the instance not ready.
        /// </summary>
        public TerminPrognose(Termin termin, Action<Termin> callTerminPrognoseChanged)
        {
            Termin = termin;
            _callTerminPrognoseChanged = callTerminPrognoseChanged;
            _umrechnen = new UmrechnenParameter();
            UpdateFieldDelegates = new List<UpdateField>();
            // Both flags start out false, so this call subscribes to exchange-rate changes
            // whenever either account is in a foreign currency.
            UpdateUmrechnenParameter();
            Clear();
            IsReady = Termin != null;
        }

        #endregion Constructor

        public static void SetNotificationDelay(int ms) => NotificationBuffer.NotificationDelay = ms;

        /// <summary>
        /// Wie nach ReloadFromDataBase oder nach dem Speichern des Termins in db informieren
        /// </summary>
        public void InformAfterSave(IStateInfo stateInfo)
        {
            IsReady = false;
            NotificationBuffer.AddNotification(new NotificationInfo(this, stateInfo));
        }

        /// <summary>
        /// Groups a buffered batch by instance, so each TerminPrognose handles all of its queued
        /// notifications in one pass, each group on its own Task.
        /// </summary>
        private static void NotificationFired(object _, IEnumerable<NotificationInfo> notificationInfos)
        {
            foreach (var group in notificationInfos.GroupBy(info => info.TerminPrognose).ToList())
            {
                Task.Run(() => group.Key.NotificationFired(group.Select(info => info.StateInfo).ToList()));
            }
        }

        /// <summary>
        /// Merges the modified property names of every queued state and removes duplicates before
        /// classifying them.
        /// </summary>
        private void NotificationFired(IEnumerable<IStateInfo> stateInfos)
        {
            // Batches from the buffer run on separate Task.Run threads and must not rebuild
            // _buchungen at the same time; AfterSave serialises them under a lock.
            var modifiedProperties = stateInfos.SelectMany(s => s.ModifiedProperties).Distinct().ToList();
            AfterSave(modifiedProperties);
        }

        public void AfterSave(IList<string> modifiedProperties)
        {
            lock (_updateLock)
            {
                UpdateUmrechnenParameter();
                // Drops the list without firing the callback when the Termin no longer takes part,
                // is deleted, or was never queried. A never-queried forecast (GeneriertBis at the
                // minimum date) is therefore not built here but waits for the first UpdateToEnd.
                if (!Termin.UseTerminInPrognose(Termin) || GeneriertBis <= DateUtils.SqlCeMinDate || Termin.IsDeleted)
                {
                    Clear();
                    IsReady = true;
                    return;
                }

                _listUpdated = false;
                UpdateList(modifiedProperties);
                if (!_listUpdated)
                {
                    return;
                }
            }
            // Runs after _updateLock has been released and only when the branch above did not
            // return early.
            _callTerminPrognoseChanged?.Invoke(Termin);
        }

        public Termin Termin { get; }

        /// <summary>
        /// Enumerable der Buchungen bis zum angegebenen Zeitpunkt (inklusiv), liegt der Zeitpunkt nach GeneriertBis, wird zuerst UpdateToEnd() aufgerufen und erst dann die Buchungen ausgeliefert.
        /// </summary>
        public IEnumerable<IAuswertungBuchung> BuchungenFuerPrognose(DateTime endDate)
        {
            lock (_updateLock)
            {
                UpdateToEnd(endDate);
                if (!IsReady)
                {
                    // wenn während der Berechnung sich etwas geändert hat dann wird nochmal neu berechnet, deshalb auch nochmal die Bedingung hier.
                    return null;
                }

                // ToList copies the filtered result, so callers can enumerate it while another
                // thread later modifies _buchungen.
                return _buchungen?.Where(b => b.ValutaDate <= endDate).ToList();
            }
        }

        /// <summary>
        /// Restores the "nothing generated" state, so the next generation starts from the Termin's
        /// first due date.
        /// </summary>
        private void Clear()
        {
            _buchungen = null;
            GeneriertBis = DateUtils.SqlCeMinDate;
            NaechsteAusfuehrung = DateUtils.SqlCeMinDate;
        }

        /// <summary>
        /// Extends only forward. With GeneriertBis at 31 March and endDate 30 June, only bookings
        /// dated after 31 March up to 30 June are appended; the current count lets UpdateList
        /// detect whether anything was added.
        /// </summary>
        public void UpdateToEnd(DateTime endDate)
        {
            lock (_updateLock)
            {
                if (!Termin.UseTerminInPrognose(Termin))
                {
                    Clear();
                    return;
                }

                if (endDate > GeneriertBis)
                {
                    UpdateList(endDate, _buchungen?.Count ?? 0);
                }
            }
        }

        /// <summary>
        /// Keeps IsReady false while the bookings are being patched or rebuilt.
        /// </summary>
        private void UpdateList(IList<string> modifiedProperties)
        {
            IsReady = false;
            var result = CheckModifiedProperties(modifiedProperties);
            switch (result)
            {
                // Patches the values in place with the delegates that CheckModifiedProperties
                // selected.
                case CheckModifiedPropertiesResult.Update:
                    UpdateExisting();
                    break;

                // Rebuilds up to the same horizon as before, so the list keeps its coverage. Clear
                // resets GeneriertBis, so every booking is generated again rather than only the
                // new tail.
                case CheckModifiedPropertiesResult.Recreate:
                    var endDate = GeneriertBis;
                    var vorher = _buchungen?.Count ?? 0;
                    Clear();
                    UpdateList(endDate, vorher);
                    // Counts as a change whenever the old or new list was non-empty, since the
                    // contents can differ even with equal counts: 12 bookings before and 12 after
                    // still fires the callback.
                    _listUpdated = _listUpdated || vorher > 0 || _buchungen.Count > 0;
                    break;

                case CheckModifiedPropertiesResult.Nothing:
                    break;
            }
            IsReady = true;
        }

        /// <summary>
        /// Generates the bookings dated after GeneriertBis up to endDate, then moves GeneriertBis
        /// forward.
        /// </summary>
        private void UpdateList(DateTime endDate, int vorher)
        {
            _buchungen ??= new List<IAuswertungBuchung>();
            BuchungenGenerieren(endDate);
            // Change detection here compares counts only.
            _listUpdated = _buchungen.Count != vorher;

            // A one-off order, or a series whose EndDatum falls on or before endDate, is complete.
            // For example, EndDatum 15 May with endDate 30 June sets the maximum date, so later
            // calls never regenerate.
            if ((Termin.Turnus ?? 0) == 0 || Termin.EndDatum.HasValue && Termin.EndDatum.Value.Date <= endDate)
            {
                GeneriertBis = DateUtils.SqlCeMaxDate;
            }
            else
            {
                GeneriertBis = endDate;
            }
        }

        /// <summary>
        /// Dispatches on the order type; types not listed here produce no bookings. When a counter
        /// account is set, a second call creates the mirrored counter bookings.
        /// </summary>
        private void BuchungenGenerieren(DateTime endDate)
        {
            var today = DateUtil.Today;
            var istGegenBuchung = Termin.GegenKonto != null;
            switch (Termin.TypeEnum)
            {
                case OrderType.DauerBuchung:
                case OrderType.RechnungsBuchung:
                case OrderType.Gutschrift:
                case OrderType.Ueberweisung:
                case OrderType.Dauerauftrag:
                    DoDauerauftrag(endDate, false, today);
                    if (istGegenBuchung)
                        DoDauerauftrag(endDate, true, today);
                    break;

                case OrderType.Einzugsermaechtigung:
                case OrderType.Basislastschrift:
                case OrderType.BankSeitigerEingang:
                case OrderType.BankSeitigeUeberweisung:
                case OrderType.B2BLastschrift:
                case OrderType.UeberweisungAuslandAus:
                case OrderType.Terminueberweisung:
                    DoTerminauftrag(false);
                    if (istGegenBuchung)
                        DoTerminauftrag(true);
                    break;

                case OrderType.Termin:
                    CheckAutomatischerKredit(endDate);
                    break;
            }
        }

        /// <summary>
        /// Handles a recurring order by walking NextTermin forward up to the earlier of EndDatum
        /// and endDate; an order with no Turnus (null or 0) is handled as a one-off order.
        /// </summary>
        private void DoDauerauftrag(DateTime endDate, bool istGegenBuchung, DateTime today)
        {
            // Orders that come from the bank only count when CheckExtAuftrag succeeds.
            if (Termin.VonBank == true && !Termin.CheckExtAuftrag())
            {
                return;
            }

            if ((Termin.Turnus ?? 0) == 0)
            {
                DoTerminauftrag(istGegenBuchung);
                return;
            }

            var nextTermin = Termin.NextTermin;
            if (!nextTermin.HasValue)
            {
                return;
            }

            var letzterBuchbarerTag = (Termin.EndDatum.HasValue && Termin.EndDatum.Value < endDate) ? Termin.EndDatum.Value : endDate;
            // Example: today is 10 June 00:00 and GeneriertBis is the minimum date, so startdatum
            // is one tick before that and a due date of 10 June still counts. When Nachfragen is
            // true, earlier due dates are kept as well.
            var startdatum = GeneriertBis > today ? GeneriertBis : today.AddTicks(-1);
            while (nextTermin.HasValue && nextTermin <= letzterBuchbarerTag)
            {
                if (Termin.Nachfragen == true || nextTermin > startdatum)
                {
                    AddAuswertungBuchung(Termin, nextTermin.Value, istGegenBuchung);
                }

                // Missing WocheMonat, Turnus and AnfangsTag values fall back to false, 1 and 1.
                nextTermin = DateUtil.BerechneNaechsteAusfuehrung(nextTermin.Value, Termin.WocheMonat ?? false, Termin.Turnus ?? 1, Termin.AnfangsTag ?? 1, true);
            }
        }

        /// <summary>
        /// Produces at most one booking, dated at NextTermin or otherwise StartDatum (date part
        /// only), and none once LetzteAusfuehrung is set.
        /// </summary>
        private void DoTerminauftrag(bool istGegenbuchung)
        {
            if (Termin.LetzteAusfuehrung != null)
                return;

            var datum = Termin.NextTermin?.Date ?? Termin.StartDatum?.Date;
            if (datum.HasValue)
            {
                AddAuswertungBuchung(Termin, datum.Value, istGegenbuchung);
            }
        }

        private void AddAuswertungBuchung(Termin termin, DateTime naechsteAusfuehrung, bool istGegenbuchung)
        {
            // Skips dates already covered by an earlier generation, so extending the horizon never
            // duplicates bookings.
            if (naechsteAusfuehrung <= GeneriertBis)
                return;

            if (istGegenbuchung)
            {
                //Gegenbuchung wird auch in UpdateBetrag gemacht allerdings wird dort das behandeln von SplitterTermine genauer genommen als hier, was beim erstellen des Objektes
                //bei der Berechnung des Betrages zu NullReferences führt, wenn Liquiditätsverlauf.UpdateTerminUndAbhaengigesUpdate() ausgeführt wird.
                var result = CreateAuswertungBuchung(termin, naechsteAusfuehrung, true);
                UpdateBetrag(result);
                UpdateVerwendungszweck(result);
                _buchungen.Add(result);
            }
            else
            {
                var result = CreateAuswertungBuchung(termin, naechsteAusfuehrung, false);
                _buchungen.Add(result);

                // wenn SplittTerminSet vorhanden, dann von jedem weiteren Term eine AuswertungBuchung erzeugen (als SplittBuchung von result)
                if (termin.SplittTerminSet.Any())
                {
                    var liste = new List<IAuswertungBuchung>();
                    foreach (var splitter in termin.SplittTerminSet)
                    {
                        var buchung = CreateAuswertungBuchung(splitter, naechsteAusfuehrung, false);
                        buchung.SplittID = result.ID;
                        buchung.AuswertungSplittHauptBuchung = result;
                        liste.Add(buchung);
                        _buchungen.Add(buchung);
                    }
                    result.AuswertungSplittBuchungSet = liste;
                    // Counter bookings for split terms recurse with istGegenbuchung true, which
                    // takes the other branch and so never recurses further.
                    foreach (var splitter in termin.SplittTerminSet)
                    {
                        if (splitter.GegenKonto != null)
                        {
                            AddAuswertungBuchung(splitter, naechsteAusfuehrung, true);
                        }
                    }
                }
                else if (result.IsSplitKategorie)
                {
                    // Es wurde ein Split für den Termin eingestellt, es gibt aber keine Splitter-Verknüpfungen
                    // => Kategorie 1 = 0 wegen Kategoriecheck in IsValid
                    result.KategorieID1 = 0;
                }
                // Runs after the split children are attached, so UpdateBetrag can distribute the
                // amount over them.
                UpdateBetragUndVerwendungszweck(result);
            }
        }

        private void UpdateBetragUndVerwendungszweck(IAuswertungBuchung buchung)
        {
            UpdateBetrag(buchung);
            UpdateVerwendungszweck(buchung);
            if (buchung.AuswertungSplittBuchungSet != null)
            {
                foreach (var splitBuchung in buchung.AuswertungSplittBuchungSet)
                {
                    UpdateVerwendungszweck(splitBuchung);
                }
            }
        }

        /// <summary>
        /// Copies the Termin's data into a new booking of type Prognose, with both value date and
        /// booking date set to naechsteAusfuehrung.
        /// </summary>
        private static IAuswertungBuchung CreateAuswertungBuchung(Termin termin, DateTime naechsteAusfuehrung, bool istGegenbuchung)
        {
            var gegenkonto = termin.GegenKonto;
            var konto = termin.Konto;
            var kategorie1 = termin.Kategorie1;

            var result = new AuswertungBuchung
            {
                Adresse = termin.Adresse,
                AdresseID = termin.EmpfAdresseID,
                Termin = termin,                    //wegen StatusForegroundBrush in der View
                TerminID = termin.TerminID,
                SplittID = 0,
                Valuta = naechsteAusfuehrung,
                Buchungsdatum = naechsteAusfuehrung,
                Buchungstyp = (int)BuchungsTyp.Prognose,
                Kategorie1 = kategorie1,
                Kategorie2 = termin.Kategorie2,
                Kategorie3 = termin.Kategorie3,
                Kategorie4 = termin.Kategorie4,
                Kategorie5 = termin.Kategorie5,
                KategorieID1 = termin.KategorieID1 ?? 0,
                KategorieID2 = termin.KategorieID2 ?? 0,
                KategorieID3 = termin.KategorieID3 ?? 0,
                KategorieID4 = termin.KategorieID4 ?? 0,
                KategorieID5 = termin.KategorieID5 ?? 0,
                IstAutomatischeGegenbuchung = istGegenbuchung,
                Art = (int)termin.GetBuchungsartForBuchung(),
                PrognoseType = PrognoseBuchungType.Normal,
                Notiz = termin.Notiz,
                MWSTSatz = termin.MWSTSatz ?? 0,
                Fixkosten = kategorie1?.Fixkosten ?? false,
                Vertrag = termin.Vertrag
            };

            // A counter booking swaps the accounts and uses the fixed automatic counter-booking
            // category. Its recipient data comes from the original account, preferring BIC over
            // BLZ, IBAN over the account number, and the address's SpeichernUnter over the account
            // name.
            if (istGegenbuchung)
            {
                result.Konto = gegenkonto;
                result.KontoID = gegenkonto?.KontoID;
                result.GegenKonto = konto;
                result.GegenkontoID = termin.KontoID;
                result.Kategorie1 = Termin.KategorieAutomatischeGegenbuchung;
                result.KategorieID1 = result.Kategorie1.KategorieID;
                result.EmpfBLZ = string.IsNullOrWhiteSpace(konto?.BIC) ? konto?.BLZ : konto.BIC;
                result.EmpfKontonummer = string.IsNullOrWhiteSpace(konto?.IBAN) ? konto?.Kontonummer : konto.IBAN;
                result.Empfaenger = (konto?.Adresse != null) ? konto.Adresse.SpeichernUnter : konto?.Kontoname;
            }
            else
            {
                result.Konto = konto;
                result.KontoID = termin.KontoID;
                result.GegenKonto = gegenkonto;
                result.GegenkontoID = gegenkonto?.KontoID;
                result.EmpfBLZ = termin.EmpfBLZ;
                result.EmpfKontonummer = termin.EmpfKontonummer;
                result.Empfaenger = termin.Empfaenger;
            }
            if (result.GegenkontoID.HasValue)
                result.GegenBuchungID = -result.ID;    //unique negative id

            return result;
        }

        /// <summary>
        /// Does nothing without the ErweiterteAutomatik feature or a resolvable ICheckTermine;
        /// bookings on or before GeneriertBis are filtered out to avoid duplicates.
        /// </summary>
        private void CheckAutomatischerKredit(DateTime endDate)
        {
            if (!LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.ErweiterteAutomatik) ||
                DataProviderContainer.Resolve<IUnityContainer>()?.Resolve<ICheckTermine>() is not { } checkTermine)
                return;

            var buchungList = checkTermine.DoAutomatischerKreditForPrognose(Termin, endDate)
                .Where(b => b.ValutaDate > GeneriertBis)
                .ToList();
            // _buchungen is non-null here because UpdateList creates it before generating.
            _buchungen.AddRange(buchungList);
        }

        /// <summary>
        /// Applies each delegate to every main booking, skipping split children at the top level.
        /// When a delegate returns true, it is also applied to that booking's split children. The
        /// delegates are cleared afterwards so they run only once.
        /// </summary>
        private void UpdateExisting()
        {
            if (_buchungen == null || !_buchungen.Any() || UpdateFieldDelegates.Count == 0)
                return;
            _listUpdated = true;
            // Distinct prevents a delegate that was added twice from running twice on the same
            // booking.
            var updateFields = UpdateFieldDelegates.Distinct().ToList();
            foreach (var buchung in _buchungen.Where(b => b.AuswertungSplittHauptBuchung == null))
            {
                foreach (var updateField in updateFields)
                {
                    var update = updateField.Invoke(buchung);
                    if (update && buchung.AuswertungSplittBuchungSet != null)
                    {
                        foreach (var splittBuchung in buchung.AuswertungSplittBuchungSet)
                        {
                            updateField(splittBuchung);
                        }
                    }
                }
            }

            UpdateFieldDelegates.Clear();
        }

        #region Update Feldwerte

        /// <summary>
        /// Computes the amount with BerechneEvWertsteigerung at the value date (0 when that yields
        /// null) and negates it for counter bookings. If the amount differs from the Termin's
        /// stored Betrag, split amounts are scaled proportionally and rounded to two decimals;
        /// otherwise each split keeps its own Betrag.
        /// </summary>
        private bool UpdateBetrag(IAuswertungBuchung buchung)
        {
            var termin = buchung.Termin ?? Termin;
            var betrag = termin.BerechneEvWertsteigerung(buchung.Valuta) ?? 0;
            buchung.Betrag = buchung.IstAutomatischeGegenbuchung ? -betrag : betrag;
            UpdateBetragHauswaehrung(buchung);

            if (buchung.AuswertungSplittBuchungSet != null)
            {
                var gleichMitHauptBuchung = termin.Betrag != betrag;
                var restBetrag = betrag;
                IAuswertungBuchung lastBuchung = null;
                foreach (var splittBuchung in buchung.AuswertungSplittBuchungSet)
                {
                    if (gleichMitHauptBuchung)
                    {
                        // Example: Termin.Betrag 3 with computed amount 1 and three splits of 1
                        // gives 0.33 each; the remaining 0.01 is added to the last split, making
                        // it 0.34.
                        splittBuchung.Betrag = ((splittBuchung.Termin.Betrag ?? 0) * betrag / (Termin.Betrag ?? 1)).DoRound(2);
                        lastBuchung = splittBuchung;
                    }
                    else
                    {
                        splittBuchung.Betrag = splittBuchung.Termin.Betrag ?? 0;
                    }
                    restBetrag -= splittBuchung.Betrag;
                    UpdateBetragHauswaehrung(splittBuchung);
                }
                if (restBetrag != 0 && lastBuchung != null)
                {
                    // evtl. auftretende Rundungsdifferenz auf letzten Splitter schlagen
                    lastBuchung.Betrag += restBetrag;
                    UpdateBetragHauswaehrung(lastBuchung);
                }
            }
            // Returns false, so UpdateExisting does not reapply this to split children; their
            // amounts are already set above.
            return false;
        }

        /// <summary>
        /// Converts only the side whose account is in a foreign currency, using the booking's own
        /// Konto currency; for a counter booking that Konto is the counter account.
        /// </summary>
        private void UpdateBetragHauswaehrung(IAuswertungBuchung buchung)
        {
            if (_umrechnen.Umrechnen)
            {
                if (_umrechnen.KontoUmrechnen && !buchung.IstAutomatischeGegenbuchung ||
                    _umrechnen.GegenkontoUmrechnen && buchung.IstAutomatischeGegenbuchung)
                {
                    buchung.BetragHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(buchung.Betrag, buchung.Valuta, buchung.Konto.Waehrung, true);
                }
                else
                {
                    buchung.BetragHauswaehrung = buchung.Betrag;
                }
            }
            else
            {
                buchung.BetragHauswaehrung = buchung.Betrag;
            }
        }

        /// <summary>
        /// Each field updater returns true, so UpdateExisting also applies it to the split
        /// children.
        /// </summary>
        private bool UpdateKategorie1(IAuswertungBuchung buchung)
        {
            buchung.KategorieID1 = buchung.Termin.KategorieID1 ?? 0;
            buchung.Kategorie1 = buchung.Termin.Kategorie1;
            return true;
        }

        private bool UpdateKategorie2(IAuswertungBuchung buchung)
        {
            buchung.KategorieID2 = buchung.Termin.KategorieID2 ?? 0;
            buchung.Kategorie2 = buchung.Termin.Kategorie2;
            return true;
        }

        private bool UpdateKategorie3(IAuswertungBuchung buchung)
        {
            buchung.KategorieID3 = buchung.Termin.KategorieID3 ?? 0;
            buchung.Kategorie3 = buchung.Termin.Kategorie3;
            return true;
        }

        private bool UpdateKategorie4(IAuswertungBuchung buchung)
        {
            buchung.KategorieID4 = buchung.Termin.KategorieID4 ?? 0;
            buchung.Kategorie4 = buchung.Termin.Kategorie4;
            return true;
        }

        private bool UpdateKategorie5(IAuswertungBuchung buchung)
        {
            buchung.KategorieID5 = buchung.Termin.KategorieID5 ?? 0;
            buchung.Kategorie5 = buchung.Termin.Kategorie5;
            return true;
        }

        /// <summary>
        /// A parameterised purpose is filled from Valuta, Betrag and MWSTSatz, so it must run after
        /// UpdateBetrag; the delegate lists always add it after UpdateBetrag.
        /// </summary>
        private bool UpdateVerwendungszweck(IAuswertungBuchung buchung)
        {
            buchung.Verwendungszweck = buchung.Termin.VerwendungszweckHasParameter
                ? buchung.Termin.GetVerwendungszweckParameterWerte(buchung.Valuta, buchung.Betrag, buchung.MWSTSatz)
                : buchung.Termin.Verwendungszweck;
            return true;
        }

        private bool UpdateNotiz(IAuswertungBuchung buchung)
        {
            buchung.Notiz = buchung.Termin.Notiz;
            return true;
        }

        private bool UpdateFixkosten(IAuswertungBuchung buchung)
        {
            buchung.Fixkosten = buchung.Termin.Fixkosten;
            return true;
        }

        #endregion Update Feldwerte

        /// <summary>
        /// Resets the delegate list, then classifies the change. A plain Termin type is always
        /// rebuilt, and a RecreateFields match takes precedence over any UpdateFields match.
        /// </summary>
        public CheckModifiedPropertiesResult CheckModifiedProperties(IList<string> modifiedProperties)
        {
            UpdateFieldDelegates.Clear();
            if (Termin?.TypeEnum == OrderType.Termin)
                return CheckModifiedPropertiesResult.Recreate;     //Termine die nur den Betrag ändern können.

            if (modifiedProperties.Intersect(RecreateFields).Any())
            {
                return CheckModifiedPropertiesResult.Recreate;
            }
            var modif = modifiedProperties.Intersect(UpdateFields).ToList();
            if (modif.Any())
            {
                // Bei Änderungen von simplen Feldern muss die gesamte Liste erneuert werden!
                if (modif.Contains("Betrag"))
                {
                    // A Betrag change also refreshes the purpose, because the parameterised
                    // purpose receives the amount.
                    UpdateFieldDelegates.Add(UpdateBetrag);
                    UpdateFieldDelegates.Add(UpdateVerwendungszweck);
                }

                if (modif.Contains("KategorieID1"))
                {
                    UpdateFieldDelegates.Add(UpdateKategorie1);
                }

                if (modif.Contains("KategorieID2"))
                {
                    UpdateFieldDelegates.Add(UpdateKategorie2);
                }

                if (modif.Contains("KategorieID3"))
                {
                    UpdateFieldDelegates.Add(UpdateKategorie3);
                }

                if (modif.Contains("KategorieID4"))
                {
                    UpdateFieldDelegates.Add(UpdateKategorie4);
                }

                if (modif.Contains("KategorieID5"))
                {
                    UpdateFieldDelegates.Add(UpdateKategorie5);
                }

                if (modif.Contains("Notiz"))
                {
                    UpdateFieldDelegates.Add(UpdateNotiz);
                }

                if (modif.Contains("Fixkosten"))
                {
                    UpdateFieldDelegates.Add(UpdateFixkosten);
                }

                // These fields are handled like a Betrag change; the Contains checks keep the
                // delegates from being added twice.
                if (modif.Contains("LiquidBetrag") || modif.Contains("LiquidStart") || modif.Contains("LiquidEnd") || modif.Contains("LiquidProzent"))
                {
                    if (!UpdateFieldDelegates.Contains(UpdateBetrag)) UpdateFieldDelegates.Add(UpdateBetrag);
                    if (!UpdateFieldDelegates.Contains(UpdateVerwendungszweck)) UpdateFieldDelegates.Add(UpdateVerwendungszweck);
                }

                if (modif.Contains("Verwendungszweck") || modif.Contains("MWSTSatz"))
                {
                    if (!UpdateFieldDelegates.Contains(UpdateVerwendungszweck)) UpdateFieldDelegates.Add(UpdateVerwendungszweck);
                }

                return CheckModifiedPropertiesResult.Update;
            }

            return CheckModifiedPropertiesResult.Nothing;
        }

        /// <summary>
        /// Nothing leaves the list untouched, Update patches it in place, and Recreate rebuilds it.
        /// </summary>
        public enum CheckModifiedPropertiesResult { Nothing, Update, Recreate }

        #region UmrechnenParameter

        /// <summary>
        /// Recomputes both currency flags and attaches or detaches the exchange-rate handler only
        /// when the combined flag flips, so the handler is never attached twice. Without a
        /// UnitOfWork, no subscription changes.
        /// </summary>
        private void UpdateUmrechnenParameter()
        {
            var umrechnenBool = _umrechnen.Umrechnen;
            _umrechnen.KontoUmrechnen = Termin?.Konto != null && Termin.Konto.Waehrung.HausWaehrung != true;
            _umrechnen.GegenkontoUmrechnen = Termin?.GegenKonto != null && Termin.GegenKonto.Waehrung.HausWaehrung != true;

            if ((Termin?.UnitOfWork != null) && (umrechnenBool != _umrechnen.Umrechnen))
            {
                var kurRepository = Termin.UnitOfWork.GetRepository<Kur>();
                if (_umrechnen.Umrechnen)
                {
                    kurRepository.ObjectSetChanged += DevisenObjectSetChanged;
                }
                else
                {
                    kurRepository.ObjectSetChanged -= DevisenObjectSetChanged;
                }
            }
        }

        /// <summary>
        /// Any update to exchange rates is fed in as a Betrag change, which recomputes amounts and
        /// home-currency values through the Update path.
        /// </summary>
        private void DevisenObjectSetChanged(object sender, Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces.ObjectSetChangedEventArgs e)
        {
            if (e.ObjectSetChangedType == Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces.ObjectSetChangedTypes.Update)
            {
                var stateInfo = new TerminPrognoseStateInfo
                {
                    State = EntityState.Modified,
                    Entity = Termin,
                    ModifiedProperties = new List<string> { "Betrag" }
                };
                InformAfterSave(stateInfo);
            }
        }

        /// <summary>
        /// Minimal IStateInfo used to push exchange-rate changes through the same notification path
        /// as saves of the Termin.
        /// </summary>
        private class TerminPrognoseStateInfo : IStateInfo
        {
            public EntityState State { get; set; }

            public IPocoBase Entity { get; set; }

            public List<string> ModifiedProperties { get; set; }
        }


        #endregion
    }
}
