using System.Collections.Generic;
using System.Threading;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.Utils.Interfaces;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Der exklusive Zugriff auf die Onlinebanking-Komponente (J8), über den benannten Mutex, den auch der Kontoticker nimmt.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class ExklusiverZugriffTests
    {
        /// <summary>
        /// Solange ein anderer den Mutex hält, bekommt das Programm keinen Zugriff; danach schon, und der Kontoticker
        /// wird angehalten und nach der Freigabe wieder gestartet.
        /// </summary>
        [Fact]
        public void AndererHalter_SperrtZugriff_NachFreigabeZugriffMitKontotickerPause()
        {
            using var store = new TestStore();
            var meldungen = new List<bool>();
            store.Container.Resolve<ISubscriberListContainer>().Published += (s, e) => meldungen.Add(((KontotickerStatusArgs)e).Start);

            using (var gehalten = new ManualResetEventSlim())
            using (var freigeben = new ManualResetEventSlim())
            {
                var halter = new Thread(() =>
                {
                    using (var mutex = new Mutex(false, RequestLetstradeAccess.MutexForLetstrade))
                    {
                        mutex.WaitOne();
                        gehalten.Set();
                        freigeben.Wait();
                        mutex.ReleaseMutex();
                    }
                });
                halter.Start();
                gehalten.Wait();

                Assert.False(RequestLetstradeAccess.Instance.GetExclusiveLetstrade());

                freigeben.Set();
                halter.Join();
            }

            Assert.True(RequestLetstradeAccess.Instance.GetExklusiveLetradeForMg());
            RequestLetstradeAccess.Instance.OpenLetstradeFromMgForOthers();

            Assert.Equal(new[] { false, true }, meldungen);
        }
    }
}
