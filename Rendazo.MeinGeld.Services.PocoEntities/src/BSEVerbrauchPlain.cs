using System;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

////////////////////////////////////////////////////////////////////////////
//
//  ALL CHANGES WILL BE LOST WHEN FILE IS GENERATED AGAIN
//
//
// File:  BSEVerbrauchPlain.cs
// Represents a file with a C# POCO plain class definition for the table BSEVerbrauch.
//
//     Created on 17.11.2021 21:04:22 
//
//////////////////////////////////////////////////////////////////////////////


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    ///<summary>
    /// Represents a POCO plain class entity for the table/view BSEVerbrauch.
    ///
    ///</summary>
    [Serializable()]
    public class BSEVerbrauchPlain : IBSEVerbrauchPlain
    {

        #region Fields and Properties


        /// <summary>
        /// Property wrapper for database field: BSEVerbrauchID, PrimaryKey: True
        /// </summary>
        public virtual int BSEVerbrauchID {get; set;}

        /// <summary>
        /// Property wrapper for database field: ZaehlerID
        /// </summary>
        public virtual int? ZaehlerID {get; set;}

        /// <summary>
        /// Property wrapper for database field: Zaehler, MaximalLength: 64
        /// </summary>
        public virtual string Zaehler {get; set;}
        /// <summary>
        /// Method to copy a string in a save way for database field: Zaehler
        /// </summary>
        /// <param name="newContent">The new content that is to be filled into a field.</param>
        /// <returns>Returns always false.</returns>
        public bool SetZaehlerSafe(string newContent)
        {
            return SetZaehlerSafe( newContent, false);
        }
        /// <summary>
        /// Method to copy a string in a save way for database field: Zaehler
        /// </summary>
        /// <param name="newContent">The new content that is to be filled into a field.</param>
        /// <param name="exceptOnCut">Not used.</param>
        /// <returns>Returns always false.</returns>
        public bool SetZaehlerSafe(string newContent, bool exceptOnCut)
        {
            // The plain type does no length check either; the value is assigned unchanged and the
            // call always returns false.
            Zaehler = newContent;
            return false;
        }

        /// <summary>
        /// Property wrapper for database field: Datum
        /// </summary>
        public virtual DateTime? Datum {get; set;}

        /// <summary>
        /// Property wrapper for database field: ZaehlerAnzeige
        /// </summary>
        public virtual decimal? ZaehlerAnzeige {get; set;}

        /// <summary>
        /// Property wrapper for database field: Versorgerablese
        /// </summary>
        public virtual bool? Versorgerablese {get; set;}

        /// <summary>
        /// Property wrapper for database field: Notiz, MaximalLength: 256
        /// </summary>
        public virtual string Notiz {get; set;}
        /// <summary>
        /// Method to copy a string in a save way for database field: Notiz
        /// </summary>
        /// <param name="newContent">The new content that is to be filled into a field.</param>
        /// <returns>Returns always false.</returns>
        public bool SetNotizSafe(string newContent)
        {
            return SetNotizSafe( newContent, false);
        }
        /// <summary>
        /// Method to copy a string in a save way for database field: Notiz
        /// </summary>
        /// <param name="newContent">The new content that is to be filled into a field.</param>
        /// <param name="exceptOnCut">Not used.</param>
        /// <returns>Returns always false.</returns>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            // Notiz is assigned unchanged, whatever its length compared with the 256 characters
            // noted for the column, and the call always returns false.
            Notiz = newContent;
            return false;
        }

        /// <summary>
        /// Property wrapper for database field: Verbrauch
        /// </summary>
        public virtual decimal? Verbrauch {get; set;}

        /// <summary>
        /// Property wrapper for database field: ZaehlerOffsetChanged
        /// </summary>
        public virtual bool? ZaehlerOffsetChanged {get; set;}

        /// <summary>
        /// Property wrapper for database field: SSMA_TimeStamp, PrimaryKey: True
        /// </summary>
        public virtual byte[] SSMA_TimeStamp {get; set;}

        #endregion


        /// <summary>
        /// Copys all the 'PrimaryKey' and 'default' values as well as the navigation properties (if any) from the source to the destination plain object.
        /// </summary>
        /// <param name="source">The source from which to copy all values.</param>
        /// <param name="destination">The destination to which to copy all values.</param>
        public static void Copy(IBSEVerbrauchPlain source, IBSEVerbrauchPlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>
        /// Copys all the 'PrimaryKey' and 'default' values as well as the navigation properties (if any) from the source to the destination plain object.
        /// </summary>
        /// <param name="source">The source from which to copy all values.</param>
        /// <param name="destination">The destination to which to copy all values.</param>
        /// <param name="exceptOnCut">Passed on to the safe string setters.</param>
        public static void Copy(IBSEVerbrauchPlain source, IBSEVerbrauchPlain destination, bool exceptOnCut)
        {
            // Both arguments are checked before anything is written, so a null argument leaves the
            // destination untouched.
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            if (destination == null)
                throw new ArgumentNullException(nameof(destination));

            // The destination's own setters do the work, so when it is a BSEVerbrauch the copy
            // counts as edits and Datum is clamped to the PocoBase range.
            destination.BSEVerbrauchID = source.BSEVerbrauchID;
            destination.ZaehlerID = source.ZaehlerID;
            // exceptOnCut is handed to the string setters, which do not use it, so neither
            // overload of Copy behaves differently.
            destination.SetZaehlerSafe(source.Zaehler, exceptOnCut);
            destination.Datum = source.Datum;
            destination.ZaehlerAnzeige = source.ZaehlerAnzeige;
            destination.Versorgerablese = source.Versorgerablese;
            destination.SetNotizSafe(source.Notiz, exceptOnCut);
            destination.Verbrauch = source.Verbrauch;
            destination.ZaehlerOffsetChanged = source.ZaehlerOffsetChanged;
            // The array is passed on by reference, so source and destination share one timestamp
            // array.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

            // When the destination is a full entity, its dependent sets are reset after the copy
            // so that no cached related entities are kept from before.
            if (destination is IPocoBase destinationPoco)
            {
                destinationPoco.ResetDependendSets();
            }
        }
    } // class BSEVerbrauchPlain
}
