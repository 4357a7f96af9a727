namespace Rendazo.Utils.Classes
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using Rendazo.Utils.Interfaces;

    /// <summary>
    /// Das Standardprotokoll des Programms; schreibt über <see cref="Trace"/>, so dass jeder eingetragene
    /// TraceListener die Einträge erhält.
    /// </summary>
    public static partial class DefaultLogging
    {
        #region Methoden

        /// <summary>
        /// Protokolliert eine Ausnahme mit Stack.
        /// </summary>
        public static void Log(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            Log(RendazoLoggingCategory.Exception, exception.ToString());
        }

        /// <summary>
        /// Protokolliert einen Text unter einer Kategorie.
        /// </summary>
        public static void Log(RendazoLoggingCategory category, string message)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, category, message));
        }

        /// <summary>
        /// Protokolliert die Meldung eines Fehlers.
        /// </summary>
        public static void LogExceptionMessage(string message)
        {
            Log(RendazoLoggingCategory.Exception, message);
        }

        #endregion Methoden
    }
}
