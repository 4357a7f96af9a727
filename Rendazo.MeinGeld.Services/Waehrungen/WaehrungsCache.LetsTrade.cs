/*
 * Fetches exchange rates for the program's currencies from the banking core's rate service and
 * stores each one as the rate of its day. AktualisiereWaehrungen picks the currencies (only those
 * of active accounts, or all foreign ones). It sends one request based on the home currency's code
 * and matches each currency to its item in the response by code. It then writes each positive rate
 * through SetKursForDate, reporting progress once per currency. All writes go into the unit of
 * work returned by the factory, and saving is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.Waehrungen
{
    /// <summary>
    /// Was das Onlinebanking von den Währungen braucht.
    /// </summary>
    public partial class WaehrungsCache
    {
        #region events

        /// <inheritdoc />
        public event EventHandler ReportProgress;

        /// <inheritdoc />
        public event EventHandler<MaxProgressEventArgs> ReportMaxProgress;

        #endregion

        #region Währungen

        /// <inheritdoc />
        public Waehrung WaehrungByKuerzel(string kuerzel)
        {
            // Matches the code ignoring case and returns the first match, or null if there is
            // none. Each call reads all currencies from the repository again.
            return Waehrungen.FirstOrDefault(w => string.Equals(w.Kuerzel, kuerzel, StringComparison.OrdinalIgnoreCase));
        }

        /// <inheritdoc />
        public void SetKursForDate(Waehrung waehrung, DateTime datum, decimal kurs)
        {
            var unitOfWork = _unitOfWork();
            // Matches on the currency ID and the calendar day only, so a rate fetched at 10:00 and
            // another at 16:00 on the same day share one entry, and the later call overwrites the
            // earlier rate.
            var eintrag = Kurse.FirstOrDefault(k => k.WaehrungID == waehrung.WaehrungID && k.Datum.HasValue && k.Datum.Value.Date == datum.Date);
            if (eintrag == null)
            {
                // The new entry is created by the same unit of work it is added to. Its date is
                // stored without the time, so the day comparison above finds it on the next call.
                eintrag = unitOfWork.CreateObject<WaehrungKur>();
                eintrag.Waehrung = waehrung;
                eintrag.Datum = datum.Date;
                unitOfWork.GetRepository<WaehrungKur>().Add(eintrag);
            }

            // Runs for both new and existing entries, so an existing rate for that day is
            // replaced.
            eintrag.Kurs = kurs;
        }

        /// <inheritdoc />
        public IEnumerable<Waehrung> GetUsedCurrencies()
        {
            // Keeps active accounts whose currency is set and is not the home currency. Distinct
            // turns several accounts in the same currency into one entry.
            return _unitOfWork().GetRepository<Konto>().GetAll()
                .Where(k => k.KontoAktiv == true && k.Waehrung != null && k.Waehrung.HausWaehrung != true)
                .Select(k => k.Waehrung)
                .Distinct()
                .ToList();
        }

        #endregion

        #region Kursdienst

        /// <inheritdoc />
        public bool AktualisiereWaehrungen(bool nurGehaltene)
        {
            // Same update, discarding both counts.
            return AktualisiereWaehrungen(nurGehaltene, out _, out _);
        }

        /// <inheritdoc />
        /// <remarks>
        /// Die Kurse kommen vom Kursdienst des Banking-Kerns (Einheiten der Währung je Einheit der Hauswährung); jeder gelieferte Kurs
        /// wird als Kurs seines Tages gespeichert. Gespeichert wird die Arbeitseinheit vom Aufrufer.
        /// </remarks>
        public bool AktualisiereWaehrungen(bool nurGehaltene, out int anzahl, out int aktualisiert)
        {
            // ToList fixes the selection, so the count, the request and the loop all use the same
            // currencies. Without nurGehaltene, home and pseudo currencies are excluded. With it,
            // only the home currency is filtered out, by GetUsedCurrencies.
            var waehrungen = (nurGehaltene ? GetUsedCurrencies() : Waehrungen.Where(w => w.HausWaehrung != true && w.Pseudowaehrung != true)).ToList();
            anzahl = waehrungen.Count;
            aktualisiert = 0;
            // The maximum equals the number of currencies because the loop below raises
            // ReportProgress exactly once per currency, whether or not a rate arrived.
            ReportMaxProgress?.Invoke(this, new MaxProgressEventArgs(anzahl));

            var adapter = LetsTradeApp.Instance.GetAdapter();
            var request = adapter.CreateGetExchangeRatesRequest();
            // If no home currency is stored, the request uses the code EUR as its base.
            request.BaseCurrency = HauswaehrungKuerzel ?? "EUR";
            request.Currencies = waehrungen.Select(w => w.Kuerzel).ToArray();
            var response = adapter.GetExchangeRates(request, out var message);
            request.Dispose();
            // On failure the warning is logged with the service's message and false is returned.
            // At that point anzahl is already set, aktualisiert stays 0, and no progress steps are
            // reported.
            if (response.TransactionResult != (int)TransactionResult.Ok)
            {
                DefaultLogging.Log(RendazoLoggingCategory.Warning, "Kursaktualisierung: " + message);
                return false;
            }

            foreach (var waehrung in waehrungen)
            {
                // A response item belongs to a currency when its second currency equals the
                // currency's code, ignoring case.
                var eintrag = response.Items.FirstOrDefault(i => string.Equals(i.ExchangeSecondCurrency, waehrung.Kuerzel, StringComparison.OrdinalIgnoreCase));
                // Missing and non-positive rates are skipped and not counted. With 5 currencies
                // and 4 positive rates returned, anzahl is 5 and aktualisiert is 4, and the method
                // still returns true.
                if (eintrag != null && eintrag.ExchangeRate > 0m)
                {
                    // DateOfPrice may carry a time; SetKursForDate keeps only its day.
                    SetKursForDate(waehrung, eintrag.DateOfPrice, eintrag.ExchangeRate);
                    aktualisiert++;
                }
                ReportProgress?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        #endregion
    }
}
