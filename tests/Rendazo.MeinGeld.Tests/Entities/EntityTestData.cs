using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Test data: currencies and accounts in a unit of work.
    /// </summary>
    internal static class EntityTestData
    {
        /// <summary>
        /// A currency; <paramref name="kurs"/> units per unit of the home currency.
        /// </summary>
        internal static Waehrung Waehrung(IUnitOfWork unitOfWork, string kuerzel, decimal kurs)
        {
            var waehrung = unitOfWork.CreateObject<Waehrung>();
            waehrung.Kuerzel = kuerzel;
            waehrung.Symbol = kuerzel;
            waehrung.Kurs = kurs;
            unitOfWork.GetRepository<Waehrung>().Add(waehrung);
            return waehrung;
        }

        /// <summary>
        /// The home currency EUR of the store.
        /// </summary>
        internal static Waehrung Euro(IUnitOfWork unitOfWork)
        {
            return unitOfWork.GetRepository<Waehrung>().Single(w => w.HausWaehrung == true);
        }

        /// <summary>
        /// An active offline current account in the given currency.
        /// </summary>
        internal static Konto Konto(IUnitOfWork unitOfWork, string name, Waehrung waehrung)
        {
            var konto = unitOfWork.CreateObject<Konto>();
            konto.Kontoname = name;
            konto.KontotypID = (int)AccountType.Girokonto;
            konto.KontoAktiv = true;
            konto.OnlineZugang = 0;
            konto.Kontostand = 0;
            konto.Waehrung = waehrung;
            unitOfWork.GetRepository<Konto>().Add(konto);
            return konto;
        }

        /// <summary>
        /// A booking on the account.
        /// </summary>
        internal static Buchung Buchung(IUnitOfWork unitOfWork, Konto konto, DateTime valuta, decimal betrag)
        {
            var buchung = unitOfWork.CreateObject<Buchung>();
            buchung.Konto = konto;
            buchung.Valuta = valuta;
            buchung.Buchungsdatum = valuta;
            buchung.Betrag = betrag;
            unitOfWork.GetRepository<Buchung>().Add(buchung);
            return buchung;
        }
    }
}
