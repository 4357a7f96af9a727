using System;
using System.Linq;
using Rendazo.Banking.Adapter;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Mitteilungen der Bank (J13), die mit Salden- und Umsatzabfragen kommen.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class BankmitteilungenTests
    {
        /// <summary>
        /// Eine Mitteilung wird einmal als Info übernommen, auch wenn die Bank sie bei der nächsten Abfrage wieder schickt;
        /// eine neue Mitteilung kommt hinzu.
        /// </summary>
        [Fact]
        public void GleicheMitteilung_WirdNurEinmalUebernommen_NeueKommtHinzu()
        {
            using var store = new TestStore();
            var konto = EntityTestData.Konto(store.UnitOfWork, "Girokonto", EntityTestData.Euro(store.UnitOfWork));
            var helper = new TransactionServicesHelper(store.UnitOfWork);
            var mitteilung = new BankNote { Subject = "Neue AGB", Message = "Ab 1. März gelten neue AGB.", ValidFrom = DateTime.Today };

            helper.AddBankInfo(new IBankNote[] { mitteilung }, konto);
            helper.AddBankInfo(new IBankNote[] { mitteilung }, konto);
            Assert.Single(store.UnitOfWork.GetRepository<Info>().GetAll());

            helper.AddBankInfo(new IBankNote[] { new BankNote { Subject = "Wartung", Message = "Am Sonntag kein Onlinebanking.", ValidFrom = DateTime.Today } }, konto);
            Assert.Equal(2, store.UnitOfWork.GetRepository<Info>().GetAll().Count());
        }
    }
}
