using System.Windows;
using Rendazo.MeinGeld.Services.Configurations;

namespace Rendazo.MeinGeld.Services
{
    /// <summary>
    /// Merkt sich die Größe eines Dialogs (je Schlüssel) in den Einstellungen des Benutzers.
    /// </summary>
    public class PopupSizeManager
    {
        #region Fields

        private const string Section = "PopupSize";
        private readonly string _key;
        private readonly double _defaultWidth;
        private readonly double _defaultHeight;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="key">Name des Dialogs</param>
        /// <param name="defaultWidth">Breite, solange keine gespeichert ist</param>
        /// <param name="defaultHeight">Höhe, solange keine gespeichert ist</param>
        public PopupSizeManager(string key, double defaultWidth, double defaultHeight)
        {
            _key = key;
            _defaultWidth = defaultWidth;
            _defaultHeight = defaultHeight;
        }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Die gespeicherte Größe, sonst die Standardgröße.
        /// </summary>
        public Size GetWindowSize()
        {
            double width = Config.GetDoubleProperty(Section, _key + ".Width", _defaultWidth);
            double height = Config.GetDoubleProperty(Section, _key + ".Height", _defaultHeight);
            return new Size(width > 0 ? width : _defaultWidth, height > 0 ? height : _defaultHeight);
        }

        /// <summary>
        /// Speichert die Größe (eine leere Größe wird nicht gespeichert).
        /// </summary>
        public void SetWindowSize(Size size)
        {
            if (size.IsEmpty || size.Width <= 0 || size.Height <= 0)
            {
                return;
            }
            Config.SetProperty(Config.Scope.User, Section, _key + ".Width", size.Width);
            Config.SetProperty(Config.Scope.User, Section, _key + ".Height", size.Height);
        }

        #endregion
    }
}
