/*
 * Reconciles a securities account (Konto) against a portfolio statement from the LetsTrade5
 * interface, and books any differences as new securities, prices and depot orders. The public
 * HandlePortfolio first stamps the account with the statement date and balance. If the license
 * allows it, it then builds a HandlePortfolioData snapshot of which securities currently have a
 * nonzero holding. Statement entries are merged per security and checked against the final balance
 * to choose how prices are derived. Each entry is then matched to a security, priced, and turned
 * into a buy or sell order for the quantity difference. Securities still held but missing from the
 * statement are closed with a full sell order. The price and currency methods sit in instance
 * fields that later steps may downgrade; each public call reloads them from the account.
 */
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;
using LT5Banking.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Executes necessary changes in database after LetsTrade5 response.
    /// </summary>
    public class PortfolioTransactionHelper
    {
        /// <summary>
        /// Snapshot of one security's most recent depot order on this account. Handled becomes true
        /// once a statement entry has been matched to the security, so the unmatched ones can be
        /// closed afterwards.
        /// </summary>
        internal class WertpapierForAbgleich
        {
            public Wertpapier Wertpapier { get; set; }
            public decimal Bestand { get; set; }
            public decimal Kurs { get; set; }
            public decimal Wechselkurs { get; set; }
            public bool Handled { get; set; }
        }

        /// <summary>
        /// Per-run context handed to the handlers. The holding map is computed once in the
        /// constructor, so orders added during the run change neither WertpapierCount nor the set
        /// of positions that can still be closed.
        /// </summary>
        internal class HandlePortfolioData : ISupportData
        {
            /// <summary>
            /// Keyed by WertpapierID, with one entry per security whose latest order on this
            /// account has a nonzero holding. Because the dictionary is sorted, unhandled positions
            /// come out in ascending ID order.
            /// </summary>
            private readonly SortedDictionary<int, WertpapierForAbgleich> _wertpapiereInDepot;

            public HandlePortfolioData(
                IActiveEntities<Wertpapier> wertpapiereAe, 
                IActiveEntities<DepotOrder> depotordersAe, 
                IEnumerable<Waehrung> waehrungenAe, 
                IPortfListEntry[] statementEntries, 
                Konto konto,
                IUnitOfWork unitOfWork,
                IBalance finalBalance)
            {
                WertpapiereAe = wertpapiereAe;
                DepotordersAe = depotordersAe;
                WaehrungenAe = waehrungenAe;
                StatementEntries = statementEntries;
                Konto = konto;
                UnitOfWork = unitOfWork;
                FinalBalance = finalBalance;

                // Has to run after Konto and DepotordersAe are assigned, because
                // GetWertpapiereInDepot filters the orders by Konto.KontoID.
                _wertpapiereInDepot = GetWertpapiereInDepot();
            }

            public IActiveEntities<Wertpapier> WertpapiereAe { get; private set; }

            public IActiveEntities<DepotOrder> DepotordersAe { get; private set; }

            public IEnumerable<Waehrung> WaehrungenAe { get; private set; }

            public IPortfListEntry[] StatementEntries { get; private set; }

            public Konto Konto { get; private set; }

            public IUnitOfWork UnitOfWork { get; private set; }

            public IBalance FinalBalance { get; private set; }

            /// <summary>
            /// Counts the securities that held a position before this run, not the orders or
            /// securities the run creates.
            /// </summary>
            public int WertpapierCount { get { return _wertpapiereInDepot.Count; } }

            /// <summary>
            /// Builds a new list rather than exposing the map, so the caller can add depot orders
            /// while it iterates over the result.
            /// </summary>
            public IList<WertpapierForAbgleich> GetUnhandledWertpapiere()
            {
                var retVal = new List<WertpapierForAbgleich>();

                foreach (var wp in _wertpapiereInDepot.Values)
                {
                    if (!wp.Handled)
                    {
                        retVal.Add(wp);
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Uses the unit of work's factory when one is set, and otherwise falls back to the
            /// parameterless constructor.
            /// </summary>
            public TEntity CreateObject<TEntity>() where TEntity : class, IPocoBase, new()
            {
                if (UnitOfWork != null)
                {
                    return UnitOfWork.CreateObject<TEntity>();
                }

                return new TEntity();
            }

            /// <summary>
            /// Securities that are not in the map, such as ones created in this run or ones whose
            /// holding was already zero, are ignored without error.
            /// </summary>
            public void SetHandled(Wertpapier wertpapier)
            {
                WertpapierForAbgleich wp;
                if (_wertpapiereInDepot.TryGetValue(wertpapier.WertpapierID, out wp))
                {
                    wp.Handled = true;
                }
            }

            /// <summary>
            /// Only the most recent order of each security counts: the latest OrderDatum, with ties
            /// broken by the highest DepotOrderID. For example, two orders on the same day with IDs
            /// 7 and 9 give the Bestand of order 9. A latest Bestand of 0 means the position is
            /// closed, so it is left out and will not be closed again.
            /// </summary>
            private SortedDictionary<int, WertpapierForAbgleich> GetWertpapiereInDepot()
            {
                var retVal = new SortedDictionary<int, WertpapierForAbgleich>();
                foreach (var group in DepotordersAe.Where(order => order.KontoID == Konto.KontoID)
                    .GroupBy(order => order.WertpapierID))
                {
                    var last = group.ToList().OrderByDescending(order => order.OrderDatum).ThenByDescending(order => order.DepotOrderID).First();
                    if (last.Bestand != 0)
                    {
                        var wp = new WertpapierForAbgleich
                        {
                            Wertpapier = last.Wertpapier,
                            Bestand = last.Bestand.GetValueOrDefault(),
                            Kurs = last.Kurs.GetValueOrDefault(),
                            Wechselkurs = last.WechselKurs.GetValueOrDefault(),
                            Handled = false
                        };

                        retVal.Add(wp.Wertpapier.WertpapierID, wp);
                    }
                }

                return retVal;
            }
        }
        /// <summary>
        /// Lets the Erzeuge helpers create entities through either the unit of work or a plain
        /// constructor, without depending on the rest of the context.
        /// </summary>
        internal interface IPocoCreator
        {
            TEntity CreateObject<TEntity>() where TEntity : class, IPocoBase, new();
        }

        /// <summary>
        /// The view of the run context that the overridable handlers receive. SetHandled and
        /// GetUnhandledWertpapiere share the holding map.
        /// </summary>
        internal interface ISupportData : IPocoCreator
        {
            IActiveEntities<Wertpapier> WertpapiereAe { get; }

            IActiveEntities<DepotOrder> DepotordersAe { get; }

            IEnumerable<Waehrung> WaehrungenAe { get; }

            Konto Konto { get; }

            IUnitOfWork UnitOfWork { get; }

            void SetHandled(Wertpapier wertpapier);

            IList<WertpapierForAbgleich> GetUnhandledWertpapiere();
        }

        private const decimal Epsilon = 0.00001M;
        private IUnitOfWork _unitOfWork;
        private HandlePortfolioMethod _handlePortfolioMethod;
        private HandleDevisenMethod _handleDevisenMethod;

        /// <summary>
        /// Entry point for one account and one statement. It mutates the konto entity and adds
        /// entities through the unit of work. Persisting those changes is left to the caller.
        /// </summary>
        public void HandlePortfolio(IUnitOfWork unitOfWork, IPortfListResponse accountPortfolioSet, Konto konto)
        {
            // The two method settings are copied into fields because CheckNominalWert and GetKurs
            // may downgrade them during this run. Copying them here restores the account's own
            // settings on every call.
            _unitOfWork = unitOfWork;
            _handlePortfolioMethod = konto.HandlePortfolioMethodEnum;
            _handleDevisenMethod = konto.HandleDevisenMethodEnum;

            // The account metadata and balance are written before the license check, so they are
            // updated even when no securities or orders are processed.
            konto.LUAbfrage = DateTime.Today;
            konto.LetzteAktualisierungAm = DateTime.Now;
            // Statement dates earlier than DateUtils.SqlCeMinDate are clamped to that minimum.
            konto.SaldoVom = accountPortfolioSet.StatementPeriod.Date < DateUtils.SqlCeMinDate ? DateUtils.SqlCeMinDate : accountPortfolioSet.StatementPeriod.Date;
            if (accountPortfolioSet.FinalAmount != null && accountPortfolioSet.FinalAmount.Amount != null)
            {
                konto.Bankkontostand = accountPortfolioSet.FinalAmount.Amount.Value;
            }

            // Without this feature the method stops here, so no securities, prices or orders are
            // created.
            if (!LicenseAccess.LicenseService.ProduktConfig.Features.IsAllowed(LicenseAccess.BasicFeatures.Belege_via_LetsTrade))
            {
                return;
            }

            var data = CreateData(accountPortfolioSet, konto);

            HandlePortfolio(data);

            // Receives the number of positions held before the run, as counted when the data was
            // built.
            konto.NewItemsCount = data.WertpapierCount;
        }

        /// <summary>
        /// Overridable, so a derived class can supply its own entity sets instead of the unit of
        /// work's active entities.
        /// </summary>
        internal virtual PortfolioTransactionHelper.HandlePortfolioData CreateData(IPortfListResponse accountPortfolioSet, Konto konto)
        {
            return new HandlePortfolioData(
                _unitOfWork.CreateActiveEntities<Wertpapier>(),
                _unitOfWork.CreateActiveEntities<DepotOrder>(),
                _unitOfWork.CreateActiveEntities<Waehrung>(),
                accountPortfolioSet.StatementEntries,
                konto,
                _unitOfWork,
                accountPortfolioSet.FinalAmount);
        }

        /// <summary>
        /// The order of steps matters. Entries are merged first so that each security is processed
        /// once. CheckNominalWert runs before any price is derived because it may switch the price
        /// method. Unhandled positions are closed last, after every matching entry has called
        /// SetHandled.
        /// </summary>
        internal void HandlePortfolio(HandlePortfolioData data)
        {
            var hauswaehrungKuerzel = GetHauswaehrungKuerzel(data.WaehrungenAe);
            var accountPortfolioResponses = CollectAccountPortfolioResponses(data.StatementEntries, hauswaehrungKuerzel);

            CheckNominalWert(data, accountPortfolioResponses.ToList());

            if (Configurations.Einstellungen.ProgrammEinstellungen.LoggingLog)
            {
                DefaultLogging.Log(Utils.Interfaces.RendazoLoggingCategory.Functional, "Abgleich Wertpapiere...");
            }

            foreach (var accountPortfolioResponse in accountPortfolioResponses)
            {
                HandleSingleResponse(data, hauswaehrungKuerzel, accountPortfolioResponse);
            }

            foreach (var wp in data.GetUnhandledWertpapiere())
            {
                HandleUnhandledWertpapier(data, wp);
            }
        }

        /// <summary>
        /// Sums the values of the merged entries and compares them with the statement's final
        /// balance. When any entry lacks a value, or the sum is more than 10% off, the price method
        /// falls back to Kurs_verwenden (price per unit). Example: a balance of 1000 gives a
        /// tolerance of 100, so a total of 1050 keeps the method and 1150 switches it. Without a
        /// balance, saldo and tolerance are both 0, so any nonzero total switches.
        /// </summary>
        private void CheckNominalWert(HandlePortfolioData data, List<IPortfListEntry> accountPortfolioResponses)
        {
            var saldo = 0m;
            var epsilon = 0m;

            if (data != null && data.FinalBalance != null && data.FinalBalance.Amount != null)
            {
                saldo = data.FinalBalance.Amount.Value;
                epsilon = saldo * 0.1M;
            }

            var totalValue = 0M;
            foreach (var eintrag in accountPortfolioResponses)
            {
                if (eintrag.Value != null && eintrag.Value.Amount != null)
                {
                    totalValue += eintrag.Value.Amount.Value;
                }
                else
                {
                    _handlePortfolioMethod = HandlePortfolioMethod.Kurs_verwenden;
                    return;
                }
            }

            if (Math.Abs((totalValue - saldo)) > epsilon)
            {
                _handlePortfolioMethod = HandlePortfolioMethod.Kurs_verwenden;
            }
        }

        /// <summary>
        /// An entry counts as foreign when either exchange currency or the unit price currency is
        /// set and differs from the home currency, compared case-insensitively. Empty currencies
        /// never make it foreign.
        /// </summary>
        private bool IsFremdwaehrung(IPortfListEntry accountPortfolioResponse, string hauswaehrungsKuerzel)
        {
            if ((!string.IsNullOrEmpty(accountPortfolioResponse.ExchangeFirstCurrency) && accountPortfolioResponse.ExchangeFirstCurrency.ToUpperInvariant() != hauswaehrungsKuerzel.ToUpperInvariant())
                || (!string.IsNullOrEmpty(accountPortfolioResponse.ExchangeSecondCurrency) && accountPortfolioResponse.ExchangeSecondCurrency.ToUpperInvariant() != hauswaehrungsKuerzel.ToUpperInvariant()))
            {
                return true;
            }

            if (accountPortfolioResponse.PricePerUnit != null && accountPortfolioResponse.PricePerUnit.Amount != null && !string.IsNullOrEmpty(accountPortfolioResponse.PricePerUnit.Amount.Currency) && accountPortfolioResponse.PricePerUnit.Amount.Currency.ToUpperInvariant() != hauswaehrungsKuerzel.ToUpperInvariant())
            {
                return true;
            }

            return false;
        }

        // normalisiere so, dass Tauschkurs von Fremdwährung aus gesehen in EUR berücksichtigt wird
        /// <returns>Gibt true zurück, wenn Fremdwährung korrekt angegeben ist</returns>
        private bool NormiereFremdwaehrung(IPortfListEntry accountPortfolioResponse, string hauswaehrungsKuerzel)
        {
            // Returns true only when the entry is foreign and its exchange rate comes from the
            // response, whether given directly or derived. A false result tells
            // HandleSingleResponse not to store the rate.
            var retVal = true;

            if (!IsFremdwaehrung(accountPortfolioResponse, hauswaehrungsKuerzel))
            {
                return false;
            }

            // Turns the rate around so the home currency comes first. Example: First USD, Second
            // EUR, rate 1.1 becomes First EUR, Second USD, rate about 0.909.
            if (accountPortfolioResponse.ExchangeRate > 0.00001M && accountPortfolioResponse.ExchangeFirstCurrency.ToUpperInvariant() != hauswaehrungsKuerzel.ToUpperInvariant() && accountPortfolioResponse.ExchangeSecondCurrency.ToUpperInvariant() == hauswaehrungsKuerzel.ToUpperInvariant())
            {
                // wechsle erste und zweite Währung und kehre Wechelkurs um
                var temp = accountPortfolioResponse.ExchangeFirstCurrency;
                accountPortfolioResponse.ExchangeFirstCurrency = accountPortfolioResponse.ExchangeSecondCurrency;
                accountPortfolioResponse.ExchangeSecondCurrency = temp;
                accountPortfolioResponse.ExchangeRate = 1 / accountPortfolioResponse.ExchangeRate;
            }

            // Umkehren inverts the rate once more after the swap, so in the example 0.909 goes
            // back to 1.1.
            if (accountPortfolioResponse.ExchangeRate > 0.00001M && _handleDevisenMethod == HandleDevisenMethod.Umkehren)
            {
                accountPortfolioResponse.ExchangeRate = 1 / accountPortfolioResponse.ExchangeRate;
            }

            // When no rate is given but the unit price is foreign and the value is in the home
            // currency, the rate is derived from both. Example: a price of 50 USD per piece and 10
            // pieces valued at 400 EUR give 50 / (400 / 10) = 1.25. If price, value or quantity is
            // zero, the rate stays zero and the fallback below takes over.
            if (Math.Abs(accountPortfolioResponse.ExchangeRate) < 0.00001M && accountPortfolioResponse.PricePerUnit != null && accountPortfolioResponse.PricePerUnit.Amount != null && !string.IsNullOrEmpty(accountPortfolioResponse.PricePerUnit.Amount.Currency) && accountPortfolioResponse.PricePerUnit.Amount.Currency.ToUpperInvariant() != hauswaehrungsKuerzel.ToUpperInvariant()
                && accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null && !string.IsNullOrEmpty(accountPortfolioResponse.Value.Amount.Currency) && accountPortfolioResponse.Value.Amount.Currency.ToUpperInvariant() == hauswaehrungsKuerzel.ToUpperInvariant())
            {
                accountPortfolioResponse.ExchangeFirstCurrency = hauswaehrungsKuerzel;
                accountPortfolioResponse.ExchangeSecondCurrency = accountPortfolioResponse.PricePerUnit.Amount.Currency;
                var pricePerPiece = accountPortfolioResponse.PricePerUnit.Amount.Value;
                var piecesPerOrder = accountPortfolioResponse.SecuritiesQuantity;
                var exchangePerOrder = accountPortfolioResponse.Value.Amount.Value;
                if (Math.Abs(pricePerPiece) > 0.00001M && Math.Abs(exchangePerOrder) > 0.00001M && Math.Abs(piecesPerOrder) > 0.00001M)
                {
                    accountPortfolioResponse.ExchangeRate = pricePerPiece / (exchangePerOrder / piecesPerOrder);
                }
            }

            // Fallback: when no usable rate exists, or the settings ask for the database, the
            // currency cache's rate for today is used. If the second currency is unknown, the rate
            // becomes 1.
            if (accountPortfolioResponse.ExchangeRate < 0.00001m || _handleDevisenMethod == HandleDevisenMethod.Datenbank_verwenden)
            {
                var waehrungsCache = DataProviderContainer.Resolve<IWaehrungsCache>();
                var waehrung = waehrungsCache.WaehrungByKuerzel(accountPortfolioResponse.ExchangeSecondCurrency);
                if (waehrung != null)
                {
                    accountPortfolioResponse.ExchangeRate = waehrungsCache.GetKursValueByDate(waehrung, DateTime.Today);
                }
                else
                {
                    accountPortfolioResponse.ExchangeRate = 1;
                }
                // Marks the rate as not taken from the response, so it is not written back into
                // the cache.
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Uses the Kuerzel of the currency flagged as home currency, and "EUR" when none is
        /// flagged.
        /// </summary>
        private string GetHauswaehrungKuerzel(IEnumerable<Waehrung> waehrungen)
        {
            var euro = GetHauswaehrung(waehrungen);
            if (euro != null)
            {
                return euro.Kuerzel;
            }

            return "EUR";
        }

        /// <summary>
        /// Closes a position that the statement no longer lists. It books a sale of the full last
        /// holding with a new Bestand of 0, so a last Bestand of 25 gives a Verkauf with Nennwert
        /// -25. Overridable, so a derived class can react differently.
        /// </summary>
        internal virtual void HandleUnhandledWertpapier(ISupportData data, WertpapierForAbgleich wp)
        {
            if (Configurations.Einstellungen.ProgrammEinstellungen.LoggingLog)
            {
                var sb = new StringBuilder();
                sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "Wertpapier nicht in Anfrage: {0} (Id: {1} ISIN {2})\n", wp.Wertpapier.Wertpapiername, wp.Wertpapier.WertpapierID, wp.Wertpapier.ISIN);
                DefaultLogging.Log(Utils.Interfaces.RendazoLoggingCategory.Functional, sb.ToString());
            }

            // Reuses today's price when the security already has one. Otherwise it creates a new
            // price from the last order's Kurs in the security's currency.
            var kurs = wp.Wertpapier.Kurs.FirstOrDefault(k => k.Kursdatum == DateTime.Today);
            if (kurs == null)
            {
                kurs = ErzeugeKurs(data, wp.Kurs, wp.Wertpapier.Waehrung);
                kurs.Wertpapier = wp.Wertpapier;
            }

            // The last order's exchange rate is carried over. Because the quantity is always
            // nonzero here, ErzeugeDepotOrder returns an order unless the holding rounds below its
            // threshold.
            var depotOrder = ErzeugeDepotOrder(data, data.Konto, DateTime.Now, -wp.Bestand, 1, 0, kurs.Kurs, wp.Wechselkurs, wp.Wertpapier.Waehrung);

            if (depotOrder != null)
            {
                data.DepotordersAe.Add(depotOrder);
                depotOrder.Wertpapier = wp.Wertpapier;
            }
        }

        /// <summary>
        /// When price services are preferred, the bank's price is only written for securities whose
        /// price did not come from a price service; a null flag counts as not from a service.
        /// Otherwise the bank's price is always written.
        /// </summary>
        internal bool BankKursEintragen(Wertpapier wertpapier)
        {
            if (Configurations.Einstellungen.ProgrammEinstellungen.KursdiensteBevorzugtAbrufen)
            {
                return !wertpapier.KursVomKursdienst.GetValueOrDefault();
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Processes one merged entry. The steps are: normalise the currency, find or create the
        /// security, set today's price, store the exchange rate, book the quantity difference as an
        /// order, and mark the security as handled.
        /// </summary>
        internal virtual void HandleSingleResponse(ISupportData data, string hauswaehrungKuerzel, IPortfListEntry accountPortfolioResponse)
        {
            if (accountPortfolioResponse == null || data == null || data.WertpapiereAe == null)
            {
                if (Configurations.Einstellungen.ProgrammEinstellungen.LoggingLog)
                {
                    DefaultLogging.Log(Utils.Interfaces.RendazoLoggingCategory.Functional, "Daten fehlerhaft, Datensatz übersprungen");
                }

                return;
            }

            // Runs before the lookup and mutates the entry's currencies and rate. GetKurs and the
            // order further down read the mutated values.
            var hasValidFW = NormiereFremdwaehrung(accountPortfolioResponse, hauswaehrungKuerzel);

            Wertpapier wertpapier;
            Kur kurs = null;
            var kursDatum = DateTime.Today;
            Wertpapier tWertpapier = null;
            var exchangeRate = 1M;

            var checkIsin = false;
            var checkWkn = false;
            var checkName = false;

            // Wertpapier bestimmen
            if (!string.IsNullOrEmpty(accountPortfolioResponse.ISIN))
            {
                checkIsin = true;
                // ISIN is matched first, and exactly (case-sensitive).
                tWertpapier = data.WertpapiereAe.FirstOrDefault(wp => !string.IsNullOrEmpty(wp.ISIN) && wp.ISIN == accountPortfolioResponse.ISIN);
            }

            if (tWertpapier == null && !string.IsNullOrEmpty(accountPortfolioResponse.WKN))
            {
                checkWkn = true;
                // A WKN match is accepted only when one side has no ISIN, so two securities with
                // different ISINs but the same WKN are not confused.
                tWertpapier = data.WertpapiereAe.FirstOrDefault(wp => !string.IsNullOrEmpty(wp.WKN) && wp.WKN == accountPortfolioResponse.WKN && (string.IsNullOrEmpty(wp.ISIN) || string.IsNullOrEmpty(accountPortfolioResponse.ISIN) /* Absicherung doppelte Einträge */));
            }

            // The name is used only when the entry has neither ISIN nor WKN. An entry whose ISIN
            // or WKN simply finds no match creates a new security instead.
            if (tWertpapier == null && string.IsNullOrEmpty(accountPortfolioResponse.WKN) && string.IsNullOrEmpty(accountPortfolioResponse.ISIN))
            {
                checkName = true;
                tWertpapier = data.WertpapiereAe.FirstOrDefault(wp => wp.Wertpapiername == accountPortfolioResponse.IdentificationOfSecurities);
            }

            // Wertpapier erzeugen bzw. Wertpapier updaten
            if (tWertpapier == null)
            {
                if (Configurations.Einstellungen.ProgrammEinstellungen.LoggingLog)
                {
                    var sb = new StringBuilder();
                    sb.AppendLine("Wertpapier nicht gefunden");
                    sb.AppendLine("  Response ISIN: " + accountPortfolioResponse.ISIN);
                    sb.AppendLine("  Response WKN: " + accountPortfolioResponse.WKN);
                    sb.AppendLine("  Response Name: " + accountPortfolioResponse.IdentificationOfSecurities);
                    sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "  CheckISIN: {0}, CheckWKN: {1}, CheckName: {2}\n", checkIsin, checkWkn, checkName);
                    DefaultLogging.Log(Utils.Interfaces.RendazoLoggingCategory.Functional, sb.ToString());
                }

                // Wertpapier ist noch nicht vorhanden, also neu erstellen
                wertpapier = ErzeugeWertpapier(data, accountPortfolioResponse, hauswaehrungKuerzel);

                var wert = GetKurs(accountPortfolioResponse, hauswaehrungKuerzel, wertpapier);

                kurs = ErzeugeKurs(data, wert, wertpapier.Waehrung);
                kurs.Wertpapier = wertpapier;

                // Added to WertpapiereAe so that the lookup sees it. Duplicate entries were
                // already merged, so each security normally arrives only once.
                data.WertpapiereAe.Add(wertpapier);
            }
            else
            {
                // vorhandenes Wertpapier updaten
                wertpapier = tWertpapier;

                // When the bank price may not be written, kurs stays null. The exchange rate step
                // is then skipped, and the order is booked with no price and a rate of 1.
                if (BankKursEintragen(wertpapier))
                {
                    if (Configurations.Einstellungen.ProgrammEinstellungen.LoggingLog)
                    {
                        var sb = new StringBuilder();
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "Wertpapier gefunden: {0} (ID {1} ISIN {2}){3}", wertpapier.Wertpapiername, wertpapier.WertpapierID, wertpapier.ISIN, Environment.NewLine);
                        sb.AppendLine("  Response ISIN: " + accountPortfolioResponse.ISIN);
                        sb.AppendLine("  Response WKN: " + accountPortfolioResponse.WKN);
                        sb.AppendLine("  Response Name: " + accountPortfolioResponse.IdentificationOfSecurities);
                        sb.AppendFormat(System.Globalization.CultureInfo.CurrentCulture, "  CheckISIN: {0}, CheckWKN: {1}, CheckName: {2}\n", checkIsin, checkWkn, checkName);
                        DefaultLogging.Log(Utils.Interfaces.RendazoLoggingCategory.Functional, sb.ToString());
                    }

                    var wert = GetKurs(accountPortfolioResponse, hauswaehrungKuerzel, wertpapier);
                    // A zero price leaves the existing prices untouched and creates no new one.
                    if (Math.Abs(wert) > 0.00001M)
                    {
                        // Updates today's existing price in place rather than adding a second
                        // price for the same date.
                        kurs = tWertpapier.Kurs.FirstOrDefault(k => k.Kursdatum == kursDatum);
                        if (kurs == null)
                        {
                            kurs = ErzeugeKurs(data, wert, wertpapier.Waehrung);
                            kurs.Wertpapier = wertpapier;
                        }
                        else
                        {
                            if (Math.Abs(wert) > 0.00001M)
                            {
                                kurs.Kurs = GetKurs(accountPortfolioResponse, hauswaehrungKuerzel, wertpapier);
                            }
                        }
                    }
                }
            }

            // Devisenkurs erzeugen
            if (kurs != null && kurs.KursWaehrung != hauswaehrungKuerzel)
            {
                // The response rate, already normalised, becomes the order's exchange rate
                // whenever the price is in a foreign currency.
                exchangeRate = accountPortfolioResponse.ExchangeRate;
                // Kurs in DM?
                if (kurs.KursWaehrung == "DM")
                {
                    // The currency code "DM" is rewritten to "DEM" on the price, so the currency
                    // lookup below can match it.
                    kurs.KursWaehrung = "DEM";
                }

                if (kurs.KursWaehrung == "DEM")
                {
                    // For DEM a fixed rate of 1.95583 replaces the response's rate.
                    exchangeRate = 1.95583M;
                }

                // The rate is only stored in the currency cache when it is positive, not 1, and
                // comes from the response. Rates that came from the cache fallback are therefore
                // not written back.
                if (exchangeRate > 0.00001M && exchangeRate != 1 && hasValidFW)
                {
                    var waehrung = GetWaehrungforKursWaehrung(data.WaehrungenAe, kurs.KursWaehrung);
                    if (waehrung != null)
                    {
                        DataProviderContainer.Resolve<IWaehrungsCache>().SetKursForDate(waehrung, kursDatum, exchangeRate);
                    }
                    else
                    {
                        LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "HandlePortfolio: Währung '{0}' existiert nicht!", kurs.KursWaehrung));
                    }
                }
            }

            // Ordererstellung
            DepotOrder order = null;
            // The filter compares the Wertpapier navigation property rather than WertpapierID.
            var depotOrders = GetVorhandeneDepotOrdersZuWertpapier(data.DepotordersAe, wertpapier, data.Konto)
                .ToList();

            decimal? chart = null;
            if (kurs != null)
            {
                chart = kurs.Kurs;
            }

            if (depotOrders.Any())
            {
                // Sorting by date and then by ID makes Last() the most recent order, which is the
                // same rule GetWertpapiereInDepot uses.
                depotOrders = depotOrders.OrderBy(o => o.OrderDatum).ThenBy(o => o.DepotOrderID).ToList();
                var bestand = depotOrders.Last().Bestand;
                if (bestand != null && bestand > 0)
                {
                    // Both quantities are rounded to 6 decimals before subtracting, so tiny
                    // differences book no order. Example: a last holding of 100 and a statement
                    // quantity of 120 give a buy of 20 with a new Bestand of 120. A statement
                    // quantity of 80 gives a sell of -20, and equal quantities give no order.
                    var diffNennwert = Math.Round(accountPortfolioResponse.SecuritiesQuantity,6) - Math.Round(bestand.Value,6);
                    if (diffNennwert != 0)
                    {
                        order = ErzeugeDepotOrder(data, data.Konto, accountPortfolioResponse.DateOfPrice, diffNennwert, 1, accountPortfolioResponse.SecuritiesQuantity, chart, exchangeRate, wertpapier.Waehrung);
                    }
                }
                else
                {
                    // Depotposition ist geschlossen, also natürlich nicht richtig, aber was solls
                    order = ErzeugeDepotOrder(data, data.Konto, accountPortfolioResponse.DateOfPrice, accountPortfolioResponse.SecuritiesQuantity, 1, accountPortfolioResponse.SecuritiesQuantity, chart, exchangeRate, wertpapier.Waehrung);
                }
            }
            else
            {
                // With no earlier order, the whole statement quantity is booked as the opening
                // position. A zero quantity returns null from ErzeugeDepotOrder, so nothing is
                // added.
                order = ErzeugeDepotOrder(data, data.Konto, accountPortfolioResponse.DateOfPrice, accountPortfolioResponse.SecuritiesQuantity, 1, accountPortfolioResponse.SecuritiesQuantity, chart, exchangeRate, wertpapier.Waehrung);
            }

            if (order != null)
            {
                // The order is added before its Wertpapier is set. Both happen before the next
                // entry is processed.
                data.DepotordersAe.Add(order);
                order.Wertpapier = wertpapier;
            }

            // Wertpapier als bearbeitet markieren
            data.SetHandled(wertpapier);
        }

        /// <summary>
        /// Derives the price per unit that is stored as Kurs. Any downgrade of the method here
        /// stays in effect for the rest of the run.
        /// </summary>
        private decimal GetKurs(IPortfListEntry accountPortfolioResponse, string hauswaehrung, Wertpapier wertpapier)
        {
            if (accountPortfolioResponse == null)
            {
                return 0;
            }

            decimal wert = 0M;

            // A quantity of 0 would divide by zero in the value formula, so the method falls back
            // to the unit price. A Kursfaktor of exactly 0 does the same, while a null factor does
            // not.
            if (accountPortfolioResponse.SecuritiesQuantity == 0M || wertpapier.Kursfaktor == 0M)
            {
                _handlePortfolioMethod = HandlePortfolioMethod.Kurs_verwenden;
            }

            // Value-based price: value × rate / quantity × Kursfaktor, where a null factor counts
            // as 1. Example: a value of 980 in the security's currency for quantity 1000 with
            // factor 100 gives 0.98 × 100 = 98.
            if (_handlePortfolioMethod == HandlePortfolioMethod.Wert_berechnen || _handlePortfolioMethod == HandlePortfolioMethod.Wert_verwenden)
            {
                if (accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null)
                {
                    // The currency comparison is case-sensitive. When the value is in a different
                    // currency from the security, it is converted with the response's normalised
                    // rate.
                    var fremdwaehrung = accountPortfolioResponse.Value.Amount.Currency != wertpapier.Waehrung;
                    if (Math.Abs(accountPortfolioResponse.Value.Amount.Value) > 0.000001M)
                    {
                        var exchangeRate = 1M;

                        if (fremdwaehrung)
                        {
                            exchangeRate = accountPortfolioResponse.ExchangeRate;
                        }

                        var wertpapierWert = (accountPortfolioResponse.Value.Amount.Value * exchangeRate) / accountPortfolioResponse.SecuritiesQuantity;

                        wert = wertpapierWert * wertpapier.Kursfaktor.GetValueOrDefault(1);
                        return wert;
                    }
                }
                else
                {
                    // A missing value downgrades Wert_berechnen to the unit price. Wert_verwenden
                    // stays as it is, and the method then returns 0, as it also does for a zero
                    // value.
                    if (_handlePortfolioMethod == HandlePortfolioMethod.Wert_berechnen)
                    {
                        _handlePortfolioMethod = HandlePortfolioMethod.Kurs_verwenden;
                    }
                }
            }

            if (_handlePortfolioMethod == HandlePortfolioMethod.Kurs_verwenden && accountPortfolioResponse.PricePerUnit != null && accountPortfolioResponse.PricePerUnit.Amount != null)
            {
                wert = accountPortfolioResponse.PricePerUnit.Amount.Value;
            }

            return wert;
        }

        /// <summary>
        /// Overridable so that a derived class can capture errors instead of logging them.
        /// </summary>
        internal virtual void LogError(string errorText)
        {
            DefaultLogging.LogExceptionMessage(errorText);
        }

        /// <summary>
        /// Merges entries that describe the same security, using the same ISIN, WKN and name rules
        /// as the lookup. The first entry is mutated in place. Example: two entries with one ISIN
        /// and 5 pieces worth 500 and 3 pieces worth 300 become one entry with 8 pieces worth 800.
        /// If either value is missing, the merged value becomes null, which later makes
        /// CheckNominalWert choose Kurs_verwenden. A null array gives an empty result.
        /// </summary>
        internal IPortfListEntry[] CollectAccountPortfolioResponses(IPortfListEntry[] entries, string hauswaehrungsKuerzel)
        {
            var retVal = new List<IPortfListEntry>();

            if (entries != null)
            {
                for (int i = 0; i < entries.Length; i++)
                {
                    var accountPortfolioResponse = entries[i];
                    IPortfListEntry add = null;
                    if (!string.IsNullOrEmpty(accountPortfolioResponse.ISIN))
                    {
                        add = retVal.FirstOrDefault(wp => !string.IsNullOrEmpty(wp.ISIN) && wp.ISIN == accountPortfolioResponse.ISIN);
                    }

                    if (add == null && !string.IsNullOrEmpty(accountPortfolioResponse.WKN))
                    {
                        add = retVal.FirstOrDefault(wp => !string.IsNullOrEmpty(wp.WKN) && wp.WKN == accountPortfolioResponse.WKN && (string.IsNullOrEmpty(wp.ISIN) || string.IsNullOrEmpty(accountPortfolioResponse.ISIN) /* Absicherung doppelte Einträge */));
                    }

                    if (add == null && string.IsNullOrEmpty(accountPortfolioResponse.WKN) && string.IsNullOrEmpty(accountPortfolioResponse.ISIN))
                    {
                        add = retVal.FirstOrDefault(wp => wp.IdentificationOfSecurities == accountPortfolioResponse.IdentificationOfSecurities);
                    }

                    if (add != null)
                    {
                        add.SecuritiesQuantity += accountPortfolioResponse.SecuritiesQuantity;
                        if (add.Value != null && add.Value.Amount != null && accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null)
                        {
                            add.Value.Amount.Value += accountPortfolioResponse.Value.Amount.Value;
                        }
                        else
                        {
                            add.Value = null;
                        }
                    }
                    else
                    {
                        retVal.Add(accountPortfolioResponse);
                    }
                }
            }

            return retVal.ToArray();
        }

        #region kapselungs-methoden
        /// <summary>
        /// Case-sensitive match on Kuerzel. The first currency found wins, and null is returned
        /// when there is none.
        /// </summary>
        internal virtual Waehrung GetWaehrungforKursWaehrung(IEnumerable<Waehrung> waehrungAe, string kursWaehrung)
        {
            return waehrungAe.FirstOrDefault(w => w.Kuerzel == kursWaehrung);
        }

        /// <summary>
        /// Returns the first currency flagged as home currency, or null. GetHauswaehrungKuerzel
        /// supplies the "EUR" fallback.
        /// </summary>
        internal virtual Waehrung GetHauswaehrung(IEnumerable<Waehrung> waehrungAe)
        {
            return waehrungAe.FirstOrDefault(w => w.HausWaehrung == true);
        }
        #endregion

        #region grundlagen
        private IEnumerable<DepotOrder> GetVorhandeneDepotOrdersZuWertpapier(IEnumerable<DepotOrder> depotOrders, Wertpapier wertpapierZurVerarbeitung, Konto depot)
        {
            return depotOrders.Where(dep => dep.KontoID == depot.KontoID && dep.Wertpapier == wertpapierZurVerarbeitung);
        }

        /// <summary>
        /// Builds a plain business order with every fee and tax set to zero and MittKaufDevKurs set
        /// to 1. It returns null for a quantity below 0.0000001 in magnitude, so every caller
        /// checks for null.
        /// </summary>
        private DepotOrder ErzeugeDepotOrder(IPocoCreator creator, Konto konto, DateTime orderDatum, decimal nennwert, int nennwert2, decimal neuerBestand, decimal? kurs, decimal wechselkurs, string waehrung)
        {
            var mittKaufDevKurs = 1;
            if (Math.Abs(nennwert) < 0.0000001M)
            {
                return null;
            }

            var f = creator.CreateObject<DepotOrder>();
            // Order date and value date are both set to today's date.
            orderDatum = DateTime.Today;
            f.Konto = konto;
            f.OrderHistoryTyp = OrderHistoryTyp.BusinessOrder;
            // The sign of the quantity decides the type: positive books a Kauf, negative a
            // Verkauf.
            f.OrderTypEnum = nennwert > 0.0M ? OrderTyp.Kauf : OrderTyp.Verkauf;
            f.OrderDatum = orderDatum;
            f.Valuta = orderDatum;
            f.Nennwert = nennwert;
            f.Nennwert2 = nennwert2;
            f.Bestand = neuerBestand;
            f.Waehrung = waehrung;
            f.Kurs = kurs;
            f.MittKaufKurs = kurs;
            f.MittKaufDevKurs = mittKaufDevKurs;
            f.WechselKurs = wechselkurs;
            f.Courtage = 0.0M;
            f.Gebuehren = 0.0M;
            f.Spesen = 0.0M;
            f.FremdSpesen = 0.0M;
            f.Stueckzinsen = 0.0M;
            f.Zwischengewinn = 0.0M;
            f.ZASt = 0.0M;
            f.SolZ = 0.0M;
            f.OSTyp = 0;
            f.Kurs2 = 0.0M;
            f.KESt = 0.0M;
            f.KOSt = 0.0M;
            f.QSt_Anrechenbar = 0.0M;
            f.QSt_Erstattbar = 0.0M;
            f.Dividendenanteil = 0.0M;
            f.Kirchensteuer = 0.0M;
            f.Abgeltungssteuer = 0.0M;
            return f;
        }

        /// <summary>
        /// Estimates the price factor as quantity × unit price / value. A bond quoted in percent,
        /// 1000 nominal at 98 worth 980, gives 1000 × 98 / 980 = 100. A share, 10 pieces at 50
        /// worth 500, gives 10 × 50 / 500 = 1. If any of the three is zero, or the entry is null,
        /// the factor is 1.
        /// </summary>
        private decimal GetKursfaktor(IPortfListEntry accountPortfolioResponse)
        {
            if (accountPortfolioResponse == null)
            {
                return 1.0M;
            }

            var stueck = accountPortfolioResponse.SecuritiesQuantity;
            var stueckKurs = 0.0M;
            if (accountPortfolioResponse.PricePerUnit != null && accountPortfolioResponse.PricePerUnit.Amount != null)
            {
                stueckKurs = accountPortfolioResponse.PricePerUnit.Amount.Value;
            }

            var stueckWert = 0.0M;
            if (accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null)
            {
                stueckWert = accountPortfolioResponse.Value.Amount.Value;
            }

            if (stueck != 0M && stueckKurs != 0M && stueckWert != 0M)
            {
                return stueck * stueckKurs / stueckWert;
            }
            else
            {
                return 1M;
            }
        }

        /// <summary>
        /// Creates a price dated today. The caller has to attach it to its security through the
        /// Wertpapier property.
        /// </summary>
        private Kur ErzeugeKurs(IPocoCreator creator, decimal value, string waehrung)
        {
            var neuerKurs = creator.CreateObject<Kur>();
            neuerKurs.Kursdatum = DateTime.Today;
            neuerKurs.Kurs = value;
            neuerKurs.KursWaehrung = waehrung;
            return neuerKurs;
        }

        private Wertpapier ErzeugeWertpapier(IPocoCreator creator, IPortfListEntry accountPortfolioResponse, string hauswaehrung)
        {
            // Securities quoted in percent get factor 100 and all others factor 1. GetKurs
            // multiplies the per-unit value by this factor.
            var faktor100 = 100;
            var faktor1 = 1;

            var wertpapier = creator.CreateObject<Wertpapier>();
            wertpapier.WKN = accountPortfolioResponse.WKN;
            wertpapier.ISIN = accountPortfolioResponse.ISIN;
            wertpapier.Wertpapiername = accountPortfolioResponse.IdentificationOfSecurities;
            // The currency is taken from the unit price first, then from the value.
            wertpapier.Waehrung = accountPortfolioResponse.PricePerUnit != null && accountPortfolioResponse.PricePerUnit.Amount != null ? accountPortfolioResponse.PricePerUnit.Amount.Currency : null;
            if (wertpapier.Waehrung == null && accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null)
            {
                wertpapier.Waehrung = accountPortfolioResponse.Value.Amount.Currency;
            }
            var istProzentNotiert = false;
            // A unit price currency of "PCT" marks a percent-quoted bond. The real currency is
            // then taken from the value, and it may be null.
            if (wertpapier.Waehrung != null && wertpapier.Waehrung.ToUpperInvariant() == "PCT")
            {
                istProzentNotiert = true;
                wertpapier.WertpapierTypEnum = Wertpapiertyp.Anleihe;
                wertpapier.Kursfaktor = faktor100;
                wertpapier.Waehrung = accountPortfolioResponse.Value != null && accountPortfolioResponse.Value.Amount != null ? accountPortfolioResponse.Value.Amount.Currency : null;
            }

            // When no currency can be found at all, the home currency is used.
            if (string.IsNullOrEmpty(wertpapier.Waehrung))
            {
                wertpapier.Waehrung = hauswaehrung;
            }

            // A "PCT" bond stays a bond. Otherwise a factor over 10 marks a bond unless the method
            // is Kurs_verwenden.
            if (istProzentNotiert || (GetKursfaktor(accountPortfolioResponse) > 10 && _handlePortfolioMethod != HandlePortfolioMethod.Kurs_verwenden))
            {
                wertpapier.WertpapierTypEnum = Wertpapiertyp.Anleihe;
                wertpapier.Kursfaktor = faktor100;
            }
            else
            {
                wertpapier.WertpapierTypEnum = Wertpapiertyp.Aktie;
                wertpapier.Kursfaktor = faktor1;
            }

            // Runs after Kursfaktor is set, because the value-based price in GetKurs multiplies by
            // it.
            wertpapier.AktKurs = GetKurs(accountPortfolioResponse, hauswaehrung, wertpapier);
            return wertpapier;
        }
        #endregion
    }
}
