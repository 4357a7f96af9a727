using System;
using System.Data.Common;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Plain data carrier with the same fields as the entity, without tracking or length limits.
    /// </summary>
    public class BestandsdepotOrderPlain : IBestandsdepotOrderPlain
    {
        #region Properties
        #region BestandsdepotOrderID
        /// <summary>
        /// Die Id des Bestandsdepot-Orders
        /// </summary>
        public virtual int BestandsdepotOrderID { get; set; }

        #endregion // BestandsdepotOrderID

        #region KontoID
        /// <summary>
        /// Die Id des Konto.
        /// </summary>
        public virtual int? KontoID { get; set; }

        #endregion // KontoID

        #region Objektbezeichnung
        /// <summary>
        /// Bezeichnung des Bestandsvorganges
        /// </summary>
        public virtual string Objektbezeichnung { get; set; }

        /// <summary>
        /// Safeversion, gibt true zurück, wenn string wegen der Länge gekürzt werden muss.
        /// </summary>
        /// <param name="newContent"></param>
        /// <returns></returns>
        public bool SetObjektbezeichnungSafe(string newContent)
        {
            return SetObjektbezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Safeversion, gibt true zurück, wenn string wegen der Länge gekürzt werden muss.
        /// </summary>
        /// <param name="newContent"></param>
        /// <returns></returns>
        public bool SetObjektbezeichnungSafe(string newContent, bool exceptOnCut)
        {            
            // Stores the text unchanged and never reports a cut; exceptOnCut has no effect here.
            Objektbezeichnung = newContent;
            return false;
        }
        #endregion // Objektbezeichnung

        #region Bemerkung
        /// <summary>
        /// Bemerkung zum ausgewählten Objekt
        /// </summary>
        public virtual string Bemerkung { get; set; }

        /// <summary>
        /// Safeversion, gibt true zurück, wenn string wegen der Länge gekürzt werden muss.
        /// </summary>
        /// <param name="newContent"></param>
        /// <returns></returns>
        public bool SetBemerkungSafe(string newContent)
        {
            return SetBemerkungSafe(newContent, false);
        }

        /// <summary>
        /// Safeversion, gibt true zurück, wenn string wegen der Länge gekürzt werden muss.
        /// </summary>
        /// <param name="newContent"></param>
        /// <returns></returns>
        public bool SetBemerkungSafe(string newContent, bool exceptOnCut)
        {
            // As with Objektbezeichnung, nothing is shortened and the result is always false.
            Bemerkung = newContent;
            return false;
        }
        #endregion // Bemerkung

        #region Datum
        /// <summary>
        /// Einzelbuchungsdatum, optional bei Gesamt- oder Saldobuchungen
        /// </summary>
        public virtual DateTime? Datum { get; set; }

        #endregion // Datum

        #region Bestand
        /// <summary>
        /// Bestand der Position
        /// </summary>
        public virtual decimal? Bestand { get; set; }

        #endregion // Bestand

        #region Einzelwert
        /// <summary>
        /// Einzelwert.
        /// </summary>
        public virtual decimal? Einzelwert { get; set; }
        #endregion // Einzelwert

        #region Gesamtwert
        /// <summary>
        /// Der Gesamtwert
        /// </summary>
        public virtual decimal? Gesamtwert { get; set; }

        #endregion // Gesamtwert

        #region SSMA_TimeStamp
        /// <summary>
        /// TimeStamp (nach Normierung)
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }

        #endregion // SSMA_TimeStamp
        #endregion // Properties

        #region CopyMethods
        /// <summary>
		/// Kopiert alle relevanten Felder.
		/// </summary>
		/// <param name="source">Quelle.</param>
        /// <param name="destination">Ziel.</param>
		public static void Copy(IBestandsdepotOrderPlain source, IBestandsdepotOrderPlain destination)
		{
            Copy(source, destination, false);
        }

        /// <summary>
		/// Kopiert alle relevanten Felder.
		/// </summary>
		/// <param name="source">Quelle.</param>
        /// <param name="destination">Ziel.</param>
        public static void Copy(IBestandsdepotOrderPlain source, IBestandsdepotOrderPlain destination, bool exceptOnCut)
        {    
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            
            // The order does not matter for plain objects, but for an entity the text goes through
            // the Safe setters, so too long text is cut or, with exceptOnCut, throws after the id
            // and KontoID are already written.
            destination.BestandsdepotOrderID = source.BestandsdepotOrderID;
            destination.KontoID = source.KontoID;
            destination.SetObjektbezeichnungSafe(source.Objektbezeichnung, exceptOnCut);
            destination.SetBemerkungSafe(source.Bemerkung, exceptOnCut);
            destination.Datum = source.Datum;
            destination.Bestand = source.Bestand;
            destination.Einzelwert = source.Einzelwert;
            destination.Gesamtwert = source.Gesamtwert;
            // The timestamp array is assigned by reference, so source and destination share it.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // A tracked destination must have its account's dependent set reset so it reflects the
            // copied values.
            if (destination is IPocoBase)
            {
                (destination as IPocoBase).ResetDependendSets();
            }    
        }
        #endregion
    }
}
