using System;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog {
    /// <summary>
    /// Interface für den TanGenerator
    /// </summary>
    public interface ITanGenerator : IDisposable {
        /// <summary>
        /// In manchen Fällen tut der CTor nicht die Arbeit sondern Init()<br/>
        /// Korrekt wäre zwar diese Arbeit <c>ctor-son</c>, aber es ist manchmal anpassungsfähiger das nicht zu machen ^^
        /// </summary>
        /// <remarks>
        /// Früher war das ein Hack. Wenn ein <c>TAN Generator</c> keine Arbeit im <c>ctor</c> macht, dann muss <see cref="Init()"/> vorher aufgerufen werden
        /// </remarks>
        void Init();
        /// <summary>
        /// Beschreibung des TAN-Generators
        /// </summary>
        /// <remarks>
        /// wird ein zusätzlicher TextBlock am rechten Rand hinzugefügt
        /// </remarks>
        string Description { get; }
    }
}
