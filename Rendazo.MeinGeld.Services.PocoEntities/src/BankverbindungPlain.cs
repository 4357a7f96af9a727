/*
 * Plain in-memory implementation of IBankverbindungPlain, with every value held in an
 * auto-property and no change tracking. Its Set...Safe methods store the given string unchanged,
 * ignore exceptOnCut and always return false, because this class enforces no length limit. The
 * static Copy methods move all values from any IBankverbindungPlain to any other. Strings go
 * through the destination's own Safe setters, so a destination that enforces lengths decides
 * whether to cut or throw. If the destination is also an IPocoBase, Copy ends by calling
 * ResetDependendSets.
 */
using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region

    #endregion

    /// <summary>
    ///     Bankverbindung
    /// </summary>
    public class BankverbindungPlain : IBankverbindungPlain
    {
        #region Interface

        /// <inheritdoc />
        public virtual int BankverbindungID { get; set; }

        /// <inheritdoc />
        public virtual int? AdresseID { get; set; }

        /// <inheritdoc />
        public virtual string Kontonummer { get; set; }

        /// <inheritdoc />
        public bool SetKontonummerSafe( string newContent )
        {
            // Delegates with exceptOnCut false, so callers of this overload can never get an
            // exception from this class.
            return SetKontonummerSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetKontonummerSafe( string newContent, bool exceptOnCut )
        {
            // Null and strings of any length are stored as given; false tells the caller that
            // nothing was cut.
            Kontonummer = newContent;
            return false;
        }

        /// <inheritdoc />
        public virtual string BLZ { get; set; }

        /// <inheritdoc />
        public bool SetBLZSafe( string newContent )
        {
            return SetBLZSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetBLZSafe( string newContent, bool exceptOnCut )
        {
            // Same as for Kontonummer: no length check, and exceptOnCut has no effect.
            BLZ = newContent;
            return false;
        }

        /// <inheritdoc />
        public virtual string IBAN { get; set; }

        /// <inheritdoc />
        public bool SetIBANSafe( string newContent )
        {
            return SetIBANSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetIBANSafe( string newContent, bool exceptOnCut )
        {
            // IBAN is stored unchanged; the false return means "not shortened".
            IBAN = newContent;
            return false;
        }

        /// <inheritdoc />
        public virtual string BIC { get; set; }

        /// <inheritdoc />
        public bool SetBICSafe( string newContent )
        {
            return SetBICSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetBICSafe( string newContent, bool exceptOnCut )
        {
            // BIC is stored unchanged; the false return means "not shortened".
            BIC = newContent;
            return false;
        }

        /// <inheritdoc />
        public virtual bool? Abbuchungserlaubnis { get; set; }

        /// <inheritdoc />
        public virtual bool? AlsEmpfaengerVerwenden { get; set; }

        /// <inheritdoc />
        public virtual bool? IstBevorzugteBV { get; set; }

        /// <inheritdoc />
        public virtual bool? IbanBicBerechnet { get; set; }

        /// <inheritdoc />
        public virtual byte[] SSMA_TimeStamp { get; set; }

        #endregion

        /// <summary>
        ///     Kopiert die Eigenschaften von <paramref name="source" /> in <paramref name="destination"/>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> or <paramref name="destination"/> is <c>null</c></exception>
        public static void Copy( IBankverbindungPlain source, IBankverbindungPlain destination )
        {
            // Uses exceptOnCut false, so a destination whose Safe setters shorten values cuts
            // silently instead of throwing.
            Copy( source, destination, false );
        }

        /// <summary>
        ///     Kopiert die Eigenschaften von <paramref name="source" /> in <paramref name="destination"/>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="exceptOnCut">If <c>true</c> an exception was thrown if a string value had to be cut</param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> or <paramref name="destination"/> is <c>null</c></exception>
        public static void Copy( IBankverbindungPlain source, IBankverbindungPlain destination,
                                 bool exceptOnCut )
        {
            // Both arguments are checked before anything is written, so a null argument leaves the
            // destination untouched.
            if ( source == null )
            {
                throw new ArgumentNullException( "source" );
            }
            if ( destination == null )
            {
                throw new ArgumentNullException( "destination" );
            }

            destination.BankverbindungID = source.BankverbindungID;
            destination.AdresseID = source.AdresseID;
            // The bool returned by each Safe setter (whether it cut) is discarded. With
            // exceptOnCut true, a setter that throws stops Copy part way, and the fields assigned
            // above it keep their new values.
            destination.SetKontonummerSafe( source.Kontonummer, exceptOnCut );
            destination.SetBLZSafe( source.BLZ, exceptOnCut );
            destination.SetIBANSafe( source.IBAN, exceptOnCut );
            destination.SetBICSafe( source.BIC, exceptOnCut );
            destination.Abbuchungserlaubnis = source.Abbuchungserlaubnis;
            destination.AlsEmpfaengerVerwenden = source.AlsEmpfaengerVerwenden;
            destination.IstBevorzugteBV = source.IstBevorzugteBV;
            destination.IbanBicBerechnet = source.IbanBicBerechnet;
            // The array reference is handed to the setter as is; this method makes no copy of the
            // bytes.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Runs only after every value has been written. Destinations that are not IPocoBase
            // skip this step.
            if ( destination is IPocoBase destinationPoco )
            {
                // reset all fixups
                destinationPoco.ResetDependendSets();
            }
        }
    }
}
