/*
 * Helpers for the currency calculator that read IWaehrungsCache: whether a currency is the home
 * currency, whether it has a rate for a date and which date that rate carries, whether its rate
 * may be edited, and which list entry to select. Each cache-based check answers false or
 * DateTime.MinValue for a null cache or currency instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.WaehrungsRechner
{
    public class WaehrungsRechnerModel
    {
        public bool IsHauswaehrung(IWaehrungsCache currencyCache, Waehrung waehrung)
        {
            if (currencyCache == null || waehrung == null)
            {
                return false;
            }

            return currencyCache.Hauswaehrung == waehrung;
        }

        public bool HasExchangeRate(IWaehrungsCache currencyCache, Waehrung waehrung, DateTime kursDatum)
        {
            if (currencyCache == null || waehrung == null)
            {
                return false;
            }

            return currencyCache.GetKursByDate(waehrung, kursDatum) != null;
        }

        public DateTime GetExchangeRateDateForDate(IWaehrungsCache currencyCache, Waehrung waehrung, DateTime kursDatum)
        {
            if (currencyCache == null || waehrung == null)
            {
                return DateTime.MinValue;
            }

            var kurs = currencyCache.GetKursByDate(waehrung, kursDatum);

            // A rate without Datum also yields DateTime.MinValue.
            return kurs == null 
                ? DateTime.MinValue 
                : kurs.Datum ?? DateTime.MinValue;
        }

        public Waehrung GetSelectedItem(List<Waehrung> currenciesList, Waehrung currencyToCheck)
        {
            // Keeps currencyToCheck when the list contains it, otherwise the first entry; an empty
            // list gives null.
            return currenciesList.Contains(currencyToCheck)
                ? currencyToCheck
                : currenciesList.FirstOrDefault();
        }

        /// <summary>
        /// True only for a non-home currency with a rate on that date whose EWU is exactly false; a
        /// null EWU gives false, and so does a null currency, because HasExchangeRate fails before
        /// EWU is read.
        /// </summary>
        public bool IsCurrencyExchangeRateEnabled(Waehrung currency, IWaehrungsCache cache, DateTime exchangeRateDate)
        {
            return !IsHauswaehrung(cache, currency) &&
                   HasExchangeRate(cache, currency, exchangeRateDate) &&
                   currency.EWU == false;
        }
    }
}
