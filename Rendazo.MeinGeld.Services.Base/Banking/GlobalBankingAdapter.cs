/*
 * Process-wide singleton that holds one LtBankingAdapter and hands it out for every bank contact.
 */
using Rendazo.Banking.Adapter.Interfaces;

namespace Rendazo.Banking.Adapter
{
    /// <summary>
    /// Liefert den Banking-Adapter eines Bankkontakts. Alle Kontakte werden über den Banking-Kern bedient.
    /// </summary>
    public class GlobalBankingAdapter
    {
        #region Fields

        private static readonly GlobalBankingAdapter _instance = new GlobalBankingAdapter();

        private readonly IBankingAdapterBase _ltAdapter = new LtBankingAdapter();

        #endregion

        #region Properties

        public static GlobalBankingAdapter Instance => _instance;

        #endregion

        #region Public Methods

        /// <summary>
        /// The contact is ignored, so null is accepted. Every contact gets the same adapter
        /// instance, which therefore shares its state across all of them.
        /// </summary>
        public IBankingAdapterBase GetAdapter(IBankContact contact)
        {
            return _ltAdapter;
        }

        #endregion
    }
}
