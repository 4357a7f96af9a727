using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region

    #endregion

    /// <summary>
    ///     Baumobjekt
    /// </summary>
    public class BaumPlain : IBaumPlain
    {
        #region Interface

        /// <inheritdoc />
        public virtual int BaumID { get; set; }

        /// <inheritdoc />
        public virtual string Baumbezeichnung { get; set; }

        /// <inheritdoc />
        public bool SetBaumbezeichnungSafe( string newContent )
        {
            // Delegates with exceptOnCut false, so this overload never throws.
            return SetBaumbezeichnungSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetBaumbezeichnungSafe( string newContent, bool exceptOnCut )
        {
            // No length limit applies in the plain class: the value is stored as given and false
            // is returned, whatever exceptOnCut says.
            Baumbezeichnung = newContent;
            return false;
        }

        /// <inheritdoc />
        public virtual int? Fest { get; set; }

        /// <inheritdoc />
        public virtual byte[] SSMA_TimeStamp { get; set; }

        /// <inheritdoc />
        public virtual int? Typ { get; set; }

        #endregion

        /// <summary>
        ///     Kopiert die Eigenschaften von <paramref name="source" /> in <paramref name="destination"/>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> or <paramref name="destination"/> is <c>null</c></exception>
        public static void Copy( IBaumPlain source, IBaumPlain destination )
        {
            Copy( source, destination, false );
        }

        /// <summary>
        ///     Kopiert die Eigenschaften von <paramref name="source" /> in <paramref name="destination"/>
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="exceptOnCut">If <c>true</c> an exception was thrown if a string value had to be cut</param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> or <paramref name="destination"/> is <c>null</c></exception>
        public static void Copy( IBaumPlain source, IBaumPlain destination, bool exceptOnCut )
        {
            if ( source == null )
            {
                throw new ArgumentNullException( "source" );
            }
            if ( destination == null )
            {
                throw new ArgumentNullException( "destination" );
            }

            // The id is copied first, before the other values.
            destination.BaumID = source.BaumID;
            // Goes through the Safe setter so that a Baum destination cuts to 50 characters, or
            // throws when exceptOnCut is true.
            destination.SetBaumbezeichnungSafe( source.Baumbezeichnung, exceptOnCut );
            destination.Fest = source.Fest;
            // The timestamp array is shared between source and destination, not copied.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            destination.Typ = source.Typ;
            // Only POCO destinations have dependent sets to reset; for a plain destination this
            // step is skipped.
            if ( destination is IPocoBase destinationPoco )
            {
                // reset all fixups
                destinationPoco.ResetDependendSets();
            }
        }
    }
}
