/*
 * Carries a category's values as plain settable properties with no change tracking, navigation or
 * length checks, and copies them between any two IKategoriePlain instances. The Safe setters store
 * the text unchanged and report that nothing was cut. Copy is the only method with logic: it
 * routes the string properties through the destination's Safe setters so a destination with limits
 * can enforce them, and lets an IPocoBase destination reset its dependent sets.
 */
using System;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region IKategoriePlain - Interface for plain ("dumb") object

    public class KategoriePlain : IKategoriePlain
    {
        #region IKategoriePlain
        public virtual Int32 KategorieID { get; set; }

        public virtual Int32? SortierID { get; set; }

        public virtual Int32? BaumID { get; set; }

        public virtual String Kategoriename { get; set; }

        public Boolean SetKategorienameSafe(String newContent)
        {
            return SetKategorienameSafe(newContent, false);
        }

        /// <summary>
        /// Stores the value as is and returns false; exceptOnCut is ignored, so this never throws.
        /// </summary>
        public Boolean SetKategorienameSafe(String newContent, Boolean exceptOnCut)
        {
            this.Kategoriename = newContent;
            return false;
        }

        public virtual String Kategoriebezeichnung { get; set; }

        public Boolean SetKategoriebezeichnungSafe(String newContent)
        {
            return SetKategoriebezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Same as SetKategorienameSafe: nothing is cut and false is returned.
        /// </summary>
        public Boolean SetKategoriebezeichnungSafe(String newContent, Boolean exceptOnCut)
        {
            this.Kategoriebezeichnung = newContent;
            return false;
        }

        public virtual Int32? KategorieIDBaum2 { get; set; }

        public virtual Int32? KategorieIDBaum3 { get; set; }

        public virtual Int32? KategorieIDBaum4 { get; set; }

        public virtual Int32? KategorieIDBaum5 { get; set; }

        public virtual Decimal? MwstSatz { get; set; }

        public virtual Int32? ZeitraumMonat { get; set; }

        public virtual Int32? Vorzeichen { get; set; }

        public virtual Int32? Startseite { get; set; }

        public virtual Int32? FahrzeugID { get; set; }

        public virtual Int32? VerbraucherID { get; set; }

        public virtual String Kennzahl { get; set; }

        public Boolean SetKennzahlSafe(String newContent)
        {
            return SetKennzahlSafe(newContent, false);
        }

        /// <summary>
        /// Same pass-through behaviour for Kennzahl.
        /// </summary>
        public Boolean SetKennzahlSafe(String newContent, Boolean exceptOnCut)
        {
            this.Kennzahl = newContent;
            return false;
        }

        public virtual Int32? Folge { get; set; }

        public virtual Int32? Ident { get; set; }

        public virtual Int32? TC_LeftID { get; set; }

        public virtual Int32? TC_RightID { get; set; }

        public virtual byte[] SSMA_TimeStamp { get; set; }

        public virtual bool? SteuerRelevant { get; set; }

        public virtual bool? Inaktiv { get; set; }

        public virtual bool Fixkosten { get; set; }

        #endregion

        #region Copy

        public static void Copy(IKategoriePlain source, IKategoriePlain destination)
        {
            Copy(source, destination, false);
        }

        public static void Copy(IKategoriePlain source, IKategoriePlain destination, Boolean exceptOnCut)
        {
            // A null source or destination throws before anything is written.
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException("destination");
            }
            destination.KategorieID = source.KategorieID;
            destination.SortierID = source.SortierID;
            destination.BaumID = source.BaumID;
            // Kategoriename, Kategoriebezeichnung and Kennzahl go through the destination's Safe
            // setters, so an implementation with limits can cut them or, with exceptOnCut, throw;
            // properties already copied stay copied.
            destination.SetKategorienameSafe(source.Kategoriename, exceptOnCut);
            destination.SetKategoriebezeichnungSafe(source.Kategoriebezeichnung, exceptOnCut);
            destination.KategorieIDBaum2 = source.KategorieIDBaum2;
            destination.KategorieIDBaum3 = source.KategorieIDBaum3;
            destination.KategorieIDBaum4 = source.KategorieIDBaum4;
            destination.KategorieIDBaum5 = source.KategorieIDBaum5;
            destination.MwstSatz = source.MwstSatz;
            destination.ZeitraumMonat = source.ZeitraumMonat;
            destination.Vorzeichen = source.Vorzeichen;
            destination.Startseite = source.Startseite;
            destination.FahrzeugID = source.FahrzeugID;
            destination.VerbraucherID = source.VerbraucherID;
            destination.SetKennzahlSafe(source.Kennzahl, exceptOnCut);
            destination.Folge = source.Folge;
            destination.Ident = source.Ident;
            destination.TC_LeftID = source.TC_LeftID;
            destination.TC_RightID = source.TC_RightID;
            // The array reference is shared, not cloned.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            destination.SteuerRelevant = source.SteuerRelevant;
            destination.Inaktiv = source.Inaktiv;
            destination.Fixkosten = source.Fixkosten;
            // A destination that is also IPocoBase drops its dependent cached sets after its
            // values changed.
            var pocoDestination = destination as IPocoBase;
            if (pocoDestination != null)
            {
                pocoDestination.ResetDependendSets();
            }
        }

        #endregion
    }

    #endregion
}
