/*
 * Carries the settings that WaehrungsRechnerDialogViewModel.Init copies into its properties;
 * CurrencyCache and CurrencyCalculator must be set, because Init and the conversions use them
 * without null checks.
 */
using System;

using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.WaehrungsRechner
{
    public class WaehrungsRechnerInitParameter
    {
        public bool AccountCurrencyIsFix { get; set; }

        public Waehrung AccountCurrency { get; set; }

        public Waehrung TargetCurrency { get; set; }

        public IWaehrungsCache CurrencyCache { get; set; }

        public IWaehrungsCalculator CurrencyCalculator { get; set; }

        public DateTime ExchangeRateDate { get; set; }

        public decimal AccountCurrencyValue { get; set; }

        public bool SaveIndependentFromDayExchangeRate { get; set; }

        public bool SaveAsDayExchangeRate { get; set; }

        public bool OnlyCurrenciesWithExchangeRate { get; set; }
    }
}
