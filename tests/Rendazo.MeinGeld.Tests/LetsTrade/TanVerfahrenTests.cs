using System.Linq;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Auswahl des TAN-Verfahrens (J5) aus den Verfahren, die die Onlinebanking-Komponente anbietet.
    /// </summary>
    public class TanVerfahrenTests
    {
        /// <summary>
        /// Die Liste beginnt mit den beiden Platzhaltern und enthält danach die Verfahren des Kerns; das im Konto
        /// gespeicherte Sicherheitsverfahren findet sein Verfahren.
        /// </summary>
        [Fact]
        public void Verfahrensliste_MitPlatzhaltern_GespeichertesVerfahrenWirdGefunden()
        {
            var helper = new TanMethodHelper();

            var verfahren = helper.CreateTanMethodSet(null, null, true).ToList();

            Assert.Equal(new[] { "Wie im Kontakt", "Vor dem Versenden auswählen", "pushTAN", "chipTAN optisch" }, verfahren.Select(v => v.Display));
            Assert.Equal("chipTAN optisch", helper.GetSelectedTanMethod(verfahren, "911").Display);
            Assert.Null(helper.GetSelectedTanMethod(verfahren, string.Empty));
        }
    }
}
