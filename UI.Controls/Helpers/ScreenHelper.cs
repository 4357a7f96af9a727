using System.Windows;

namespace Rendazo.UI.Controls.Helpers
{
    /// <summary>
    /// Größe des Arbeitsbereichs des Bildschirms.
    /// </summary>
    public static class ScreenHelper
    {
        /// <summary>Höhe des Arbeitsbereichs</summary>
        public static double GetScreenHeight() => SystemParameters.WorkArea.Height;

        /// <summary>Breite des Arbeitsbereichs</summary>
        public static double GetScreenWidth() => SystemParameters.WorkArea.Width;
    }
}
