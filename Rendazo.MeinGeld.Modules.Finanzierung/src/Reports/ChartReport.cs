using System;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Reports
{
    /// <summary>
    /// Druckt das Diagramm einer Auswertung, so wie es im Auswertungsbereich der Ansicht
    /// angezeigt wird.
    /// </summary>
    public class ChartReport : IDisposable
    {
        #region Member

        private ContentPresenter _auswertung;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="auswertung">der Bereich der Ansicht, der das Diagramm zeigt</param>
        public ChartReport(ContentPresenter auswertung)
        {
            _auswertung = auswertung;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fragt den Drucker ab und druckt den Auswertungsbereich.
        /// </summary>
        public void ShowReport()
        {
            if (_auswertung == null)
            {
                return;
            }

            var printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                printDialog.PrintVisual(_auswertung, "Finanzierung - Auswertung");
            }
        }

        public void Dispose()
        {
            _auswertung = null;
        }

        #endregion
    }
}
