namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Tan
{
    using System;
    using LT5Banking.Callback;
    using LT5Banking.Interface;

    /// <inheritdoc />
    /// <summary>
    /// Quelle: Quickstart-LT-5 Adapter-V1300.pdf
    ///         32 Methodenaufrufe IQueryTanArgs
    ///         Tabelle 111: Attribute von IQueryTanArgs
    /// </summary>
    public class QueryTanArgs : IQueryTanArgs, IDisposable
    {
        /// <inheritdoc />
        /// <summary>
        /// Quelle: Quickstart-LT-5 Adapter-V1300.pdf
        ///         15.1 Methodenaufrufe IAccount
        ///         Tabelle 32: H1 Methoden von IAccount
        /// </summary>
        public IAccount Account { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Quelle: Quickstart-LT-5 Adapter-V1300.pdf
        ///         37.1 Methodenaufrufe IContact
        ///         Tabelle 141: H1 Methoden von IContact
        /// </summary>
        public IContact Contact { get; set; }

        /// <inheritdoc />
        public string ChallengeText { get; set; }

        /// <inheritdoc />
        public string TanListNumber { get; set; }

        /// <inheritdoc />
        public string PhotoTanMimeType { get; set; }

        /// <inheritdoc />
        public string TwoStepName { get; set; }

        /// <inheritdoc />
        public string TwoStepId { get; set; }

        /// <inheritdoc />
        public string StartCode { get; set; }

        /// <inheritdoc />
        public int? OpticalTanVersion { get; set; }

        /// <inheritdoc />
        public string Bde1 { get; set; }

        /// <inheritdoc />
        public string Bde2 { get; set; }

        /// <inheritdoc />
        public string Bde3 { get; set; }

        /// <inheritdoc />
        public string AdditionalInfo { get; set; }

        /// <inheritdoc />
        public object AdditionalData { get; set; }

        /// <inheritdoc />
        public byte[] PhotoTanData { get; set; }

        /// <inheritdoc />
        public string OptTanCode { get; set; }

        /// <inheritdoc />
        public bool Aborted { get; set; }

        /// <inheritdoc />
        public string Tan { get; set; }

        /// <inheritdoc />
        public string WarningText { get; set; }

        /// <inheritdoc />
        public int VersionOpticalTan { get; set; }

        /// <summary>
        /// Runs Dispose(false) only when Dispose was never called. Dispose(bool) releases nothing
        /// here, so this only keeps the pattern for subclasses.
        /// </summary>
        ~QueryTanArgs()
        {
            Dispose(false);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is suppressed, so Dispose(bool) does not run
            // a second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
