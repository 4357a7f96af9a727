/*
 * Decides whether a TransactionType is a SEPA direct debit by looking it up in a fixed static set.
 * This part of the partial SepaUtils class does not use the IBAN and BIC helpers beside it.
 */
namespace Rendazo.Utils.Classes
{
    using System.Collections.Generic;
    using Rendazo.MeinGeld.LetsTrade.Constanten;

    /// <summary>
    /// Geschäftsvorfälle, die SEPA-Lastschriften sind.
    /// </summary>
    public static partial class SepaUtils
    {
        /// <summary>
        /// The set is built once, when the type is initialized. A direct-debit type counts only if
        /// it is listed here; any other value, including one added to the enum later, makes
        /// IsSepaLastschrift return false.
        /// </summary>
        private static readonly HashSet<TransactionType> SepaLastschriften = new HashSet<TransactionType>
        {
            TransactionType.SepaLastschrift,
            TransactionType.SEPALastschriftEinrichten,
            TransactionType.SEPABasisLastschriftEinrichten,
            TransactionType.SepaBasisLastschriftEinreichen,
            TransactionType.SepaEilLastschriftEinreichen,
            TransactionType.SepaFirmenLastschriftEinreichen,
            TransactionType.SepaGiroCoreAlt01FirstLastschrift,
            TransactionType.SepaNonSepaFirstLastschriftB2B,
            TransactionType.KM_SZ_SEPA_Lastschrift,
            TransactionType.KM_SF_SEPA_Sammeleinzug,
            TransactionType.AusgangAuftragLastschriftIBAN,
            TransactionType.AusgangSammelLastschriftIBAN,
            TransactionType.AusgangTauftragLastschriftIBAN,
            TransactionType.ExternerSepaLastschrift,
        };

        /// <summary>
        /// true, wenn der Geschäftsvorfall eine SEPA-Lastschrift ist (einzeln, als Sammler oder terminiert).
        /// </summary>
        public static bool IsSepaLastschrift(TransactionType vorgang)
        {
            // A HashSet lookup by hash, so the cost stays constant as entries are added.
            return SepaLastschriften.Contains(vorgang);
        }
    }
}
