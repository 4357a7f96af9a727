/*
 * Drives a currency calculator dialog that links three amounts: the account currency, the domestic
 * (home) currency and a target currency. Changing the account or target amount or rate converts
 * through the domestic amount to the other side using IWaehrungsCalculator, while changing the
 * date or a selected currency reloads rates from IWaehrungsCache with help from
 * WaehrungsRechnerModel. A single _calculating flag is shared by every refresh path and several
 * setters: while it is set, the refresh methods return at once, which stops a computed assignment
 * from starting a conversion back the other way. Init runs from the constructor and must assign
 * the two services before any setter that reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.WaehrungsRechner
{
    public class WaehrungsRechnerDialogViewModel : DialogBaseViewModel
    {
        private IWaehrungsCache _currencyCache;
        private IWaehrungsCalculator _currencyCalculator;
        /// <summary>
        /// Re-entrancy guard: true while Init or a refresh step is writing properties, so setters
        /// that call the refresh methods do nothing until the outer step clears it.
        /// </summary>
        private bool _calculating;
        private List<Waehrung> _currencies;
        private Waehrung _selectedAccountCurrency;
        private decimal _accountCurrencyValue;
        private decimal _accountCurrencyExchangeRate;
        private Waehrung _selectedDomesticCurrency;
        private decimal _domesticCurrencyValue;
        private decimal _domesticCurrencyExchangeRate;
        private Waehrung _selectedTargetCurrency;
        private decimal _targetCurrencyValue;
        private decimal _targetCurrencyExchangeRate;
        private DateTime _exchangeRateDate;
        private bool _onlyCurrenciesWithExchangeRate;
        private bool _saveAsDayExchangeRate;
        private bool _saveIndependentFromDayExchangeRate;
        private bool _accountCurrencyEnabled;
        private bool _accountCurrencyExchangeRateEnabled;
        private bool _targetCurrencyExchangeRateEnabled;
        private DateTime _accountCurrencyExchangeRateDate;
        private DateTime _targetCurrencyExchangeRateDate;
        private bool _showDateOfTargetExchangeRate;
        private bool _showDateOfAccountExchangeRate;
        private bool _showSaveAsDayExchangeRateAndSaveIndependentFrom;
        /// <summary>
        /// Helper for rate dates, editability flags and reselection; the shown code gives it no
        /// state, and one instance is reused.
        /// </summary>
        private readonly WaehrungsRechnerModel _waehrungsrechnerModel = new WaehrungsRechnerModel();

        public WaehrungsRechnerDialogViewModel(WaehrungsRechnerInitParameter waehrungsRechnerInitParameter)
        {
            Init(waehrungsRechnerInitParameter);
        }

        /// <summary>
        /// Holds the guard during all assignments, so conversions and target-rate lookups triggered
        /// by the setters return early. SelectedAccountCurrency still looks up its rate, but
        /// against the ExchangeRateDate that is only assigned two lines later. After the guard is
        /// cleared, RefreshExchangeRatesByDate reloads all rates for the real date and converts
        /// once from the account amount.
        /// </summary>
        public void Init(WaehrungsRechnerInitParameter waehrungsRechnerInitParameter)
        {
            _calculating = true;

            _currencyCache = waehrungsRechnerInitParameter.CurrencyCache;
            _currencyCalculator = waehrungsRechnerInitParameter.CurrencyCalculator;
            AccountCurrencyFix = waehrungsRechnerInitParameter.AccountCurrencyIsFix;
            // Full list ordered by Kuerzel; it is rebuilt later in Init if
            // OnlyCurrenciesWithExchangeRate is set to true.
            Currencies = _currencyCache.Waehrungen.OrderBy(w => w.Kuerzel).ToList();

            // The cache must already be assigned above, because this setter and the following ones
            // read _currencyCache.
            SelectedDomesticCurrency = _currencyCache.Hauswaehrung;
            SelectedAccountCurrency = waehrungsRechnerInitParameter.AccountCurrency;
            SelectedTargetCurrency = waehrungsRechnerInitParameter.TargetCurrency;
            ExchangeRateDate = waehrungsRechnerInitParameter.ExchangeRateDate;
            // The account currency picker is editable exactly when the account currency is not
            // fixed.
            AccountCurrencyEnabled = !waehrungsRechnerInitParameter.AccountCurrencyIsFix;
            AccountCurrencyValue = waehrungsRechnerInitParameter.AccountCurrencyValue;
            SaveIndependentFromDayExchangeRate = waehrungsRechnerInitParameter.SaveIndependentFromDayExchangeRate;
            SaveAsDayExchangeRate = waehrungsRechnerInitParameter.SaveAsDayExchangeRate;
            // Set last so a filtered list is built after both currencies are selected and can keep
            // them through GetSelectedItem.
            OnlyCurrenciesWithExchangeRate = waehrungsRechnerInitParameter.OnlyCurrenciesWithExchangeRate;

            _calculating = false;
            RefreshExchangeRatesByDate(ExchangeRateDate);
        }

        /// <summary>
        /// Converts account amount to domestic amount to target amount, using the domestic currency
        /// as the intermediate step. Returns unchanged while another step holds the guard, or when
        /// either rate is zero, so the amounts stay as they were until both rates are known.
        /// Setting TargetCurrencyValue here would call RefreshOtherCurrenciesFromTargetCurrency,
        /// which the guard stops from recomputing the account amount.
        /// </summary>
        internal void RefreshOtherCurrenciesFromAccountCurrency()
        {
            if (_calculating || AccountCurrencyExchangeRate == decimal.Zero || TargetCurrencyExchangeRate == decimal.Zero)
            {
                return;
            }

            _calculating = true;
            DomesticCurrencyValue = _currencyCalculator.ConvertFremdwaehrungToHauswaehrung(
                AccountCurrencyValue, AccountCurrencyExchangeRate, false, 2);
            TargetCurrencyValue = _currencyCalculator.ConvertHauswaehrungToFremdwaehrung(
                DomesticCurrencyValue, TargetCurrencyExchangeRate, false, 2);
            _calculating = false;
        }

        /// <summary>
        /// Mirror of the account path: target amount to domestic amount to account amount, with the
        /// same guard and zero-rate checks; reached when the target amount or target rate changes.
        /// </summary>
        internal void RefreshOtherCurrenciesFromTargetCurrency()
        {
            if (_calculating || TargetCurrencyExchangeRate == decimal.Zero || AccountCurrencyExchangeRate == decimal.Zero)
            {
                return;
            }

            _calculating = true;
            DomesticCurrencyValue = _currencyCalculator.ConvertFremdwaehrungToHauswaehrung(
                TargetCurrencyValue, TargetCurrencyExchangeRate, false, 2);
            AccountCurrencyValue = _currencyCalculator.ConvertHauswaehrungToFremdwaehrung(
                DomesticCurrencyValue, AccountCurrencyExchangeRate, false, 2);
            _calculating = false;
        }

        /// <summary>
        /// Reloads every rate, rate date and editability flag for the given date under the guard,
        /// so each rate setter skips its own conversion, then converts once from the account
        /// amount. It is called by the ExchangeRateDate setter and at the end of Init.
        /// </summary>
        internal void RefreshExchangeRatesByDate(DateTime date)
        {
            if (_calculating)
            {
                return;
            }

            _calculating = true;
            // The rate and its date are fetched even when no account currency is selected; only
            // the flags below are skipped for null and then keep their previous values.
            AccountCurrencyExchangeRate = _currencyCache.GetKursValueByDate(SelectedAccountCurrency, date);
            AccountCurrencyExchangeRateDate =
                _waehrungsrechnerModel.GetExchangeRateDateForDate(_currencyCache, SelectedAccountCurrency, date);
            if (SelectedAccountCurrency != null)
            {
                AccountCurrencyExchangeRateEnabled =
                    _waehrungsrechnerModel.IsCurrencyExchangeRateEnabled(SelectedAccountCurrency, _currencyCache, date);
                // The rate date is shown for an editable rate and also for EWU currencies; EWU is
                // compared with true, so a null EWU counts as false.
                ShowDateOfAccountExchangeRate = AccountCurrencyExchangeRateEnabled || SelectedAccountCurrency.EWU == true;
            }
            DomesticCurrencyExchangeRate = _currencyCache.GetKursValueByDate(SelectedDomesticCurrency, date);
            TargetCurrencyExchangeRate = _currencyCache.GetKursValueByDate(SelectedTargetCurrency, date);
            TargetCurrencyExchangeRateDate =
                _waehrungsrechnerModel.GetExchangeRateDateForDate(_currencyCache, SelectedTargetCurrency, date);
            if (SelectedTargetCurrency != null)
            {
                TargetCurrencyExchangeRateEnabled =
                    _waehrungsrechnerModel.IsCurrencyExchangeRateEnabled(SelectedTargetCurrency, _currencyCache, date);
                ShowDateOfTargetExchangeRate = TargetCurrencyExchangeRateEnabled || SelectedTargetCurrency.EWU == true;
            }
            _calculating = false;

            // Must run after the guard is cleared, or it would return at once.
            RefreshOtherCurrenciesFromAccountCurrency();
        }

        /// <summary>
        /// Items for the currency pickers; the reference check notifies only when a different list
        /// is assigned, not when the current list is changed in place.
        /// </summary>
        public List<Waehrung> Currencies
        {
            get => _currencies;
            set
            {
                if (_currencies == value)
                {
                    return;
                }

                _currencies = value;
                OnPropertyChanged(nameof(Currencies));
            }
        }

        /// <summary>
        /// Unlike the target setter, this setter does not check the guard: it always reloads the
        /// rate, editability and rate date for the new currency at ExchangeRateDate. The rate goes
        /// through AccountCurrencyExchangeRate, which converts from the account side when the rate
        /// changed and no guard is held. A null selection is stored and announced but leaves every
        /// dependent value unchanged.
        /// </summary>
        public Waehrung SelectedAccountCurrency
        {
            get => _selectedAccountCurrency;
            set
            {
                if (_selectedAccountCurrency == value)
                {
                    return;
                }

                _selectedAccountCurrency = value;
                OnPropertyChanged(nameof(SelectedAccountCurrency));

                if (value == null)
                {
                    return;
                }

                AccountCurrencyExchangeRate = _currencyCache.GetKursValueByDate(value, ExchangeRateDate);
                AccountCurrencyExchangeRateEnabled =
                    _waehrungsrechnerModel.IsCurrencyExchangeRateEnabled(value, _currencyCache, ExchangeRateDate);
                AccountCurrencyExchangeRateDate =
                    _waehrungsrechnerModel.GetExchangeRateDateForDate(_currencyCache, value, ExchangeRateDate);

                ShowDateOfAccountExchangeRate = AccountCurrencyExchangeRateEnabled || value.EWU == true;
                // The save options are hidden for EWU currencies and the home currency; a null
                // flag does not hide them.
                ShowSaveAsDayExchangeRateAndSaveIndependentFrom = value.EWU != true && value.HausWaehrung != true;
            }
        }

        /// <summary>
        /// Editing the account amount recomputes the domestic and target amounts; setting the same
        /// value again neither notifies nor converts.
        /// </summary>
        public decimal AccountCurrencyValue
        {
            get => _accountCurrencyValue;
            set
            {
                if (_accountCurrencyValue == value)
                {
                    return;
                }

                _accountCurrencyValue = value;
                OnPropertyChanged(nameof(AccountCurrencyValue));
                RefreshOtherCurrenciesFromAccountCurrency();
            }
        }

        /// <summary>
        /// A changed account rate, typed or looked up, reruns the account-side conversion.
        /// </summary>
        public decimal AccountCurrencyExchangeRate
        {
            get => _accountCurrencyExchangeRate;
            set
            {
                if (_accountCurrencyExchangeRate == value)
                {
                    return;
                }

                _accountCurrencyExchangeRate = value;
                OnPropertyChanged(nameof(AccountCurrencyExchangeRate));
                RefreshOtherCurrenciesFromAccountCurrency();
            }
        }

        /// <summary>
        /// Only the domestic rate is reloaded; no amount is recomputed here.
        /// </summary>
        public Waehrung SelectedDomesticCurrency
        {
            get => _selectedDomesticCurrency;
            set
            {
                if (_selectedDomesticCurrency == value)
                {
                    return;
                }

                _selectedDomesticCurrency = value;
                OnPropertyChanged(nameof(SelectedDomesticCurrency));

                DomesticCurrencyExchangeRate = _currencyCache.GetKursValueByDate(value, ExchangeRateDate);
            }
        }

        /// <summary>
        /// Written by the two conversion methods; setting it directly converts nothing.
        /// </summary>
        public decimal DomesticCurrencyValue
        {
            get => _domesticCurrencyValue;
            set
            {
                if (_domesticCurrencyValue == value)
                {
                    return;
                }

                _domesticCurrencyValue = value;
                OnPropertyChanged(nameof(DomesticCurrencyValue));
            }
        }

        /// <summary>
        /// The conversion methods do not read this rate; it is only set and announced.
        /// </summary>
        public decimal DomesticCurrencyExchangeRate
        {
            get => _domesticCurrencyExchangeRate;
            set
            {
                if (_domesticCurrencyExchangeRate == value)
                {
                    return;
                }

                _domesticCurrencyExchangeRate = value;
                OnPropertyChanged(nameof(DomesticCurrencyExchangeRate));
            }
        }

        /// <summary>
        /// Announces the new selection even while the guard is held, as during Init, but loads
        /// rates only when no other step holds it.
        /// </summary>
        public Waehrung SelectedTargetCurrency
        {
            get => _selectedTargetCurrency;
            set
            {
                if (_selectedTargetCurrency == value)
                {
                    return;
                }

                _selectedTargetCurrency = value;
                OnPropertyChanged(nameof(SelectedTargetCurrency));

                if (_calculating)
                {
                    return;
                }

                if (value != null)
                {
                    try
                    {
                        // Holding the guard keeps the rate setter from converting from the target
                        // side; finally clears it even if a lookup throws.
                        _calculating = true;

                        TargetCurrencyExchangeRate = _currencyCache.GetKursValueByDate(value, ExchangeRateDate);
                        TargetCurrencyExchangeRateEnabled =
                            _waehrungsrechnerModel.IsCurrencyExchangeRateEnabled(value, _currencyCache, ExchangeRateDate);
                        TargetCurrencyExchangeRateDate =
                            _waehrungsrechnerModel.GetExchangeRateDateForDate(
                                _currencyCache, value, ExchangeRateDate);

                        ShowDateOfTargetExchangeRate =
                            TargetCurrencyExchangeRateEnabled ? true : value.EWU == true;
                    }
                    finally
                    {
                        _calculating = false;
                    }
                }

                // Converts from the account side, so the account amount stays and the target
                // amount follows the new currency; for a null selection this runs with the
                // previous target rate.
                RefreshOtherCurrenciesFromAccountCurrency();
            }
        }

        /// <summary>
        /// Editing the target amount converts back through the domestic amount, so the account
        /// amount changes too.
        /// </summary>
        public decimal TargetCurrencyValue
        {
            get => _targetCurrencyValue;
            set
            {
                if (_targetCurrencyValue == value)
                {
                    return;
                }

                _targetCurrencyValue = value;
                OnPropertyChanged(nameof(TargetCurrencyValue));
                RefreshOtherCurrenciesFromTargetCurrency();
            }
        }

        /// <summary>
        /// A changed target rate converts from the target side, keeping the target amount and
        /// recomputing the account amount; RefreshExchangeRatesByDate and the target currency
        /// setter hold the guard around this assignment so they can convert from the account side
        /// instead.
        /// </summary>
        public decimal TargetCurrencyExchangeRate
        {
            get => _targetCurrencyExchangeRate;
            set
            {
                if (_targetCurrencyExchangeRate == value)
                {
                    return;
                }

                _targetCurrencyExchangeRate = value;
                OnPropertyChanged(nameof(TargetCurrencyExchangeRate));
                RefreshOtherCurrenciesFromTargetCurrency();
            }
        }

        /// <summary>
        /// A new date reloads every rate and rate date for that date and then converts from the
        /// account amount.
        /// </summary>
        public DateTime ExchangeRateDate
        {
            get => _exchangeRateDate;
            set
            {
                if (_exchangeRateDate == value)
                {
                    return;
                }

                _exchangeRateDate = value;
                OnPropertyChanged(nameof(ExchangeRateDate));
                RefreshExchangeRatesByDate(value);
            }
        }

        /// <summary>
        /// Switches the picker list between all currencies and those with rates plus the home
        /// currency, then reselects both currencies through GetSelectedItem.
        /// </summary>
        public bool OnlyCurrenciesWithExchangeRate
        {
            get => _onlyCurrenciesWithExchangeRate;
            set
            {
                if (_onlyCurrenciesWithExchangeRate == value)
                {
                    return;
                }

                // The field is stored before the list is rebuilt, while the change itself is
                // announced only after both selections are restored.
                _onlyCurrenciesWithExchangeRate = value;
                var oldAccountCurrency = SelectedAccountCurrency;
                var oldTargetCurrency = SelectedTargetCurrency;

                if (value)
                {
                    Currencies = _currencyCache.WaehrungenMitKursenInklHauswaehrung.ToList();

                    // The current account currency is kept in the filtered list even without a
                    // rate, so its selection survives; the target currency has no such guarantee
                    // and falls back to the first entry when absent.
                    if (!Currencies.Contains(oldAccountCurrency))
                    {
                        Currencies.Add(oldAccountCurrency);
                    }

                    // Sorting yields a new list, so this assignment notifies, whereas the Add
                    // above changed the list in place without notification.
                    Currencies = Currencies.OrderBy(w => w.Kuerzel).ToList();
                }
                else
                {
                    Currencies = _currencyCache.Waehrungen.OrderBy(w => w.Kuerzel).ToList();
                }

                // Going through the setters reloads rates only for a selection that actually
                // changed; an unchanged one returns early.
                SelectedAccountCurrency = _waehrungsrechnerModel.GetSelectedItem(Currencies, oldAccountCurrency);
                SelectedTargetCurrency = _waehrungsrechnerModel.GetSelectedItem(Currencies, oldTargetCurrency);

                OnPropertyChanged(nameof(OnlyCurrenciesWithExchangeRate));
            }
        }

        public bool SaveAsDayExchangeRate
        {
            get => _saveAsDayExchangeRate;
            set
            {
                if (_saveAsDayExchangeRate == value)
                {
                    return;
                }

                _saveAsDayExchangeRate = value;
                OnPropertyChanged(nameof(SaveAsDayExchangeRate));
            }
        }

        public bool SaveIndependentFromDayExchangeRate
        {
            get => _saveIndependentFromDayExchangeRate;
            set
            {
                if (_saveIndependentFromDayExchangeRate == value)
                {
                    return;
                }

                _saveIndependentFromDayExchangeRate = value;
                OnPropertyChanged(nameof(SaveIndependentFromDayExchangeRate));
            }
        }

        public bool AccountCurrencyEnabled
        {
            get => _accountCurrencyEnabled;
            set
            {
                if (_accountCurrencyEnabled == value)
                {
                    return;
                }

                _accountCurrencyEnabled = value;
                OnPropertyChanged(nameof(AccountCurrencyEnabled));
            }
        }

        /// <summary>
        /// Plain property without change notification; Init copies its negation to
        /// AccountCurrencyEnabled.
        /// </summary>
        public bool AccountCurrencyFix { get; set; }

        public bool AccountCurrencyExchangeRateEnabled
        {
            get => _accountCurrencyExchangeRateEnabled;
            set
            {
                if (_accountCurrencyExchangeRateEnabled == value)
                {
                    return;
                }

                _accountCurrencyExchangeRateEnabled = value;
                OnPropertyChanged(nameof(AccountCurrencyExchangeRateEnabled));
            }
        }

        public bool TargetCurrencyExchangeRateEnabled
        {
            get => _targetCurrencyExchangeRateEnabled;
            set
            {
                if (_targetCurrencyExchangeRateEnabled == value)
                {
                    return;
                }

                _targetCurrencyExchangeRateEnabled = value;
                OnPropertyChanged(nameof(TargetCurrencyExchangeRateEnabled));
            }
        }

        /// <summary>
        /// DateTime.MinValue when the model finds no rate or the rate carries no date.
        /// </summary>
        public DateTime AccountCurrencyExchangeRateDate
        {
            get => _accountCurrencyExchangeRateDate;
            set
            {
                if (_accountCurrencyExchangeRateDate == value)
                {
                    return;
                }

                _accountCurrencyExchangeRateDate = value;
                OnPropertyChanged(nameof(AccountCurrencyExchangeRateDate));
            }
        }

        public DateTime TargetCurrencyExchangeRateDate
        {
            get => _targetCurrencyExchangeRateDate;
            set
            {
                if (_targetCurrencyExchangeRateDate == value)
                {
                    return;
                }

                _targetCurrencyExchangeRateDate = value;
                OnPropertyChanged(nameof(TargetCurrencyExchangeRateDate));
            }
        }

        public bool ShowDateOfTargetExchangeRate
        {
            get => _showDateOfTargetExchangeRate;
            set
            {
                if (value == _showDateOfTargetExchangeRate)
                {
                    return;
                }

                _showDateOfTargetExchangeRate = value;
                OnPropertyChanged(nameof(ShowDateOfTargetExchangeRate));
            }
        }

        public bool ShowDateOfAccountExchangeRate
        {
            get => _showDateOfAccountExchangeRate;
            set
            {
                if (value == _showDateOfAccountExchangeRate)
                {
                    return;
                }

                _showDateOfAccountExchangeRate = value;
                OnPropertyChanged(nameof(ShowDateOfAccountExchangeRate));
            }
        }

        /// <summary>
        /// Set only by the SelectedAccountCurrency setter, so a date change leaves it at its last
        /// value.
        /// </summary>
        public bool ShowSaveAsDayExchangeRateAndSaveIndependentFrom
        {
            get => _showSaveAsDayExchangeRateAndSaveIndependentFrom;
            set
            {
                if (value == _showSaveAsDayExchangeRateAndSaveIndependentFrom)
                {
                    return;
                }

                _showSaveAsDayExchangeRateAndSaveIndependentFrom = value;
                OnPropertyChanged(nameof(ShowSaveAsDayExchangeRateAndSaveIndependentFrom));
            }
        }
    }
}
