using System;
using System.Linq;
using LT5Banking.Interface;
using LT5Banking.Response;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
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
        /// Aktualisiert die Kurse der Wertpapiere über den Kursdienst. Dieses Programm hat keinen Zugang zu einem Kursdienst:
        /// die Antwort meldet für die zu aktualisierenden Wertpapiere einen Fehler, ohne Kurse zu speichern.
        /// </summary>
        public QueryResult AktualisiereWertpapierKurse(bool nurGehaltene)
        {
            var wertpapiere = DataProviderContainer.DefaultUnitOfWork.GetRepository<Wertpapier>().GetAll().ToList();
            ReportMaxProgress?.Invoke(this, new MaxProgressEventArgs(wertpapiere.Count));
            return new QueryResult
            {
                Count = wertpapiere.Count,
                LtResult = new SecurityPricesResponseImpl
                {
                    TransactionResult = (int)LT5Banking.Response.TransactionResult.TechnicalError,
                    Message = "Es ist kein Kursdienst erreichbar."
                }
            };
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

    /// <summary>
    /// Antwort einer Kursabfrage.
    /// </summary>
    public class SecurityPricesResponseImpl : BaseResponseImpl, IGetSecurityPricesResponse
    {
        /// <inheritdoc />
        public IPortfListEntry[] Items { get; set; } = new IPortfListEntry[0];
    }
}
