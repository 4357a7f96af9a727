using System;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan {
    /// <summary>
    /// Interface für den <see cref="ITanGenerator"/>,<br/>
    /// falls sich die Größe des Dialogs ändern soll
    /// </summary>
    public interface ISizeableTanGenerator {
        /// <summary>
        /// Gibt der Dialog um zu zeigen das er größer werden soll
        /// </summary>
        event EventHandler<EventArgs> EnlargeDialog;

        /// <summary>
        /// Implementieren, wenn man den Dialog
        /// </summary>
        /// <param name="args">alte und neue Größe</param>
        void EnlargeTanGenerator(System.Windows.SizeChangedEventArgs args);
    }
}
