using System;
using System.IO;

namespace Rendazo.MeinGeld.Services.Configurations
{
    /// <summary>
    /// Auskunft über die installierte Ausgabe des Programms.
    /// </summary>
    public class ProductConfigurationManager
    {
        private static readonly Lazy<ProductConfigurationManager> _instance = new Lazy<ProductConfigurationManager>(() => new ProductConfigurationManager());

        /// <summary>
        /// Die Konfiguration des laufenden Programms
        /// </summary>
        public static ProductConfigurationManager Instance => _instance.Value;

        /// <summary>
        /// Läuft das Programm von einem Wechseldatenträger (USB-Stick-Ausgabe)
        /// </summary>
        public bool IsStick
        {
            get
            {
                var root = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory);
                return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Removable;
            }
        }
    }
}
