using System;
using System.Collections.Generic;
using System.Linq;
using LT5Banking.Interface;
using LT5Banking.Response;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.WertpapierHelper
{
    /// <summary>
    /// Hilfen für die Wertpapierkurse.
    /// </summary>
    public class WertpapierUtils
    {
        #region Fields

        /// <summary>
        /// So viele Wertpapiere fragt eine Kursaktualisierung höchstens ab.
        /// </summary>
        public const int MaxWertpapiere = 100;

        #endregion

        #region events

        /// <summary>
        /// Ein Schritt der Kursaktualisierung ist erledigt
        /// </summary>
        public event EventHandler ReportProgress;

        /// <summary>
        /// Anzahl der Schritte der Kursaktualisierung
        /// </summary>
        public event EventHandler<MaxProgressEventArgs> ReportMaxProgress;

        #endregion

        #region public

        /// <summary>
        /// Scheinkonto, über das die Aktualisierung der Wertpapierkurse in der Kontenauswahl gewählt wird (wird nicht gespeichert)
        /// </summary>
        public Konto CreateDummyWpKonto()
        {
            return new Konto { KontoID = MeinGeldKonstanten.WERTPAPIERE_FAKEACCOUNT_ID, Kontoname = "Wertpapierkurse aktualisieren" };
        }

        /// <summary>
        /// Aktualisiert die Kurse der Wertpapiere (mit ISIN oder WKN; mit <paramref name="nurGehaltene"/> nur die in einem Depot
        /// gehaltenen) über den Kursdienst des Banking-Kerns, höchstens <see cref="MaxWertpapiere"/>, die gehaltenen zuerst. Jeder
        /// gelieferte Kurs wird als Kurs seines Tages gespeichert (ein Kurs desselben Tages wird ersetzt).
        /// </summary>
        public QueryResult AktualisiereWertpapierKurse(bool nurGehaltene)
        {
            var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
            var wertpapiere = unitOfWork.GetRepository<Wertpapier>().GetAll().Where(w => !string.IsNullOrEmpty(w.ISIN) || !string.IsNullOrEmpty(w.WKN)).ToList();
            // Gehalten ist ein Wertpapier, wenn die letzte Order eines Depots einen Bestand hat.
            var gehalteneIds = unitOfWork.GetRepository<DepotOrder>().GetAll()
                .GroupBy(o => new { o.WertpapierID, o.KontoID })
                .Where(g => g.OrderByDescending(o => o.OrderDatum).ThenByDescending(o => o.DepotOrderID).First().Bestand.GetValueOrDefault() != 0)
                .Select(g => g.Key.WertpapierID)
                .ToList();
            var gehaltene = wertpapiere.Where(w => gehalteneIds.Contains(w.WertpapierID)).ToList();
            var nichtGehaltene = nurGehaltene ? new List<Wertpapier>() : wertpapiere.Except(gehaltene).ToList();
            var abzufragen = gehaltene.Concat(nichtGehaltene).ToList();
            var result = new QueryResult
            {
                Count = abzufragen.Count,
                Gehaltene = gehaltene.Count,
                NichtGehaltene = nichtGehaltene.Count,
                MoreThanLimit = abzufragen.Count > MaxWertpapiere
            };
            abzufragen = abzufragen.Take(MaxWertpapiere).ToList();
            ReportMaxProgress?.Invoke(this, new MaxProgressEventArgs(abzufragen.Count));

            var adapter = LetsTradeApp.Instance.GetAdapter();
            var request = adapter.CreateGetSecurityPricesRequest();
            request.Securities = abzufragen.Select(w => string.IsNullOrEmpty(w.ISIN) ? w.WKN : w.ISIN).ToArray();
            var response = adapter.GetSecurityPrices(request, out _);
            request.Dispose();
            result.LtResult = response;
            if (response.TransactionResult != (int)LT5Banking.Response.TransactionResult.Ok)
            {
                return result;
            }

            foreach (var wertpapier in abzufragen)
            {
                var eintrag = response.Items.FirstOrDefault(i => (!string.IsNullOrEmpty(wertpapier.ISIN) && i.ISIN == wertpapier.ISIN)
                                                                 || (!string.IsNullOrEmpty(wertpapier.WKN) && i.WKN == wertpapier.WKN));
                if (eintrag?.PricePerUnit?.Amount != null && eintrag.PricePerUnit.Amount.Value > 0m)
                {
                    var kursdatum = eintrag.DateOfPrice.Date;
                    var kurs = wertpapier.Kurs.FirstOrDefault(k => k.Kursdatum == kursdatum);
                    if (kurs == null)
                    {
                        kurs = unitOfWork.CreateObject<Kur>();
                        kurs.Kursdatum = kursdatum;
                        kurs.Wertpapier = wertpapier;
                    }
                    kurs.Kurs = eintrag.PricePerUnit.Amount.Value;
                    kurs.KursWaehrung = eintrag.PricePerUnit.Amount.Currency ?? wertpapier.Waehrung;
                    wertpapier.KursVomKursdienst = true;
                }
                ReportProgress?.Invoke(this, EventArgs.Empty);
            }

            unitOfWork.Save();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Ergebnis einer Aktualisierung der Wertpapierkurse.
    /// </summary>
    public class QueryResult
    {
        /// <summary>
        /// Antwort des Kursdienstes
        /// </summary>
        public IGetSecurityPricesResponse LtResult { get; set; }

        /// <summary>
        /// Es waren mehr Wertpapiere abzufragen, als der Kursdienst auf einmal liefert
        /// </summary>
        public bool MoreThanLimit { get; set; }

        /// <summary>
        /// Anzahl der abgefragten gehaltenen Wertpapiere
        /// </summary>
        public int Gehaltene { get; set; }

        /// <summary>
        /// Anzahl der abgefragten nicht gehaltenen Wertpapiere
        /// </summary>
        public int NichtGehaltene { get; set; }

        /// <summary>
        /// Anzahl der Wertpapiere
        /// </summary>
        public int Count { get; set; }
    }
}
