using System.Collections.Generic;

namespace Rendazo.Kontoticker.Interfaces
{
    /// <summary>
    /// Ein Konto des Kontotickers mit den Buchungen, die der Ticker bereits geholt hat.
    /// </summary>
    public interface IKontoTickerKonto
    {
        /// <summary>
        /// Die Buchungen des Tickers
        /// </summary>
        IEnumerable<IKontoTickerBuchung> Buchungen { get; }
    }
}
