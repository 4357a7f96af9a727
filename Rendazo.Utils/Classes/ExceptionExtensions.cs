namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Protokollieren einer Ausnahme als Erweiterungsmethode (<c>ex.Log()</c>).
    /// </summary>
    public static partial class ExceptionExtensions
    {
        /// <summary>
        /// Protokolliert die Ausnahme im Standardprotokoll.
        /// </summary>
        public static void Log(this Exception exception)
        {
            DefaultLogging.Log(exception);
        }
    }
}
