using System;

namespace Rendazo.MeinGeld.Services.LicenseAccess
{
    /// <summary>
    /// Wird geworfen, wenn ein Auftrag eine Funktion braucht, die die Lizenz nicht erlaubt.
    /// </summary>
    [Serializable]
    public class LicenseAccessFeatureNotAllowedException : Exception
    {
        public LicenseAccessFeatureNotAllowedException(string message)
            : base(message)
        {
        }
    }
}
