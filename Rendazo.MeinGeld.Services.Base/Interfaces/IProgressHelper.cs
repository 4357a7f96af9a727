using System;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Meldet den Fortschritt einer Verarbeitung an ihren Aufrufer.
    /// </summary>
    public interface IProgressHelper
    {
        /// <summary>
        /// Der Fortschritt hat sich geändert
        /// </summary>
        event EventHandler<ProgressChangedBaseEventArgs> ProgressChanged;

        /// <summary>
        /// Meldet den aktuellen Schritt von <paramref name="max"/> Schritten
        /// </summary>
        void RaiseProgressChanged(int max, int current);
    }
}
