/*
 * Holds a reminder record as a plain object with nullable dates, interval and type fields, and
 * copies those fields between any two IErinnerungPlain implementations. The two display properties
 * compute their text on every read through ErinnerungHelper, passing this instance. Writes to them
 * go into the protected Dummy property and do not change what is read back. Copy writes every
 * value field except ErinnerungID onto the destination, then lets a destination that is also an
 * IPocoBase reset its dependent sets.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class ErinnerungPlain : IErinnerungPlain
    {
        /// <summary>
        /// Receives whatever is assigned to the display properties; nothing in this class reads it
        /// back.
        /// </summary>
        protected object Dummy { get; private set; }
        public string DisplayMeldung
        {
            // The text is computed afresh on each get, so it reflects later changes to Meldung or
            // the date fields.
            get { return Rendazo.MeinGeld.Services.PocoEntities.HelperClasses.ErinnerungHelper.DisplayMeldung(this); }
            set { this.Dummy = value; }
        }
        public string DisplayMeldungForKalender
        {
            get { return Rendazo.MeinGeld.Services.PocoEntities.HelperClasses.ErinnerungHelper.DisplayMeldungForKalender(this); }
            set { this.Dummy = value; }
        }
        public virtual int ErinnerungID { get; set; }
        public virtual System.Nullable<System.DateTime> FaelligAm { get; set; }
        public virtual System.Nullable<bool> WocheMonat { get; set; }
        public virtual System.Nullable<int> Turnus { get; set; }
        public virtual string Meldung { get; set; }
        /// <summary>
        /// Shorthand that passes false for exceptOnCut.
        /// </summary>
        public bool SetMeldungSafe(string newContent)            {
            return this.SetMeldungSafe(newContent, false);
        }
        public bool SetMeldungSafe(string newContent, bool exceptOnCut)            {
            this.Meldung = newContent;
            return false;
        }
        public virtual System.Nullable<int> Typ { get; set; }
        public virtual System.Nullable<System.DateTime> ErinnernAm { get; set; }
        public virtual System.Nullable<System.DateTime> StartDatum { get; set; }
        public virtual System.Nullable<System.DateTime> EndDatum { get; set; }
        public virtual System.Nullable<System.DateTime> Erledigt { get; set; }
        public virtual System.Nullable<int> KlonID { get; set; }
        public virtual System.Nullable<int> ExecuteCounter { get; set; }
        public virtual byte[] SSMA_TimeStamp { get; set; }
        /// <summary>
        /// Kopiert den Inhalt der Properties (ohne die IDs und Beziehungen) von einem IErinnerungPlain Objekt zu einem anderen.
        /// </summary>
        /// <param name="source">Das Quellobjekt</param>
        /// <param name="destination">Das Zielobjekt</param>
        public static void Copy(IErinnerungPlain source, IErinnerungPlain destination)
        {
            // Same as the three-argument overload with exceptOnCut set to false.
            ErinnerungPlain.Copy(source, destination, false);
        }
        /// <summary>
        /// Kopiert den Inhalt der Properties (ohne die IDs und Beziehungen) von einem IErinnerungPlain Objekt zu einem anderen.
        /// </summary>
        /// <param name="source">Das Quellobjekt</param>
        /// <param name="destination">Das Zielobjekt</param>
        public static void Copy(IErinnerungPlain source, IErinnerungPlain destination, bool exceptOnCut)
        {
            #region Parameterprüfung
            // Both checks run before any write, so a null argument leaves the destination
            // untouched.
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException("destination");
            }
            #endregion Parameterprüfung
            #region Inhalt kopieren
            // ErinnerungID is not copied, so the destination keeps its own key.
            destination.FaelligAm = source.FaelligAm;
            destination.WocheMonat = source.WocheMonat;
            destination.Turnus = source.Turnus;
            // Meldung goes through the destination's own SetMeldungSafe rather than the setter, so
            // each implementation applies its own handling, with exceptOnCut passed through.
            destination.SetMeldungSafe(source.Meldung, exceptOnCut);
            destination.Typ = source.Typ;
            destination.ErinnernAm = source.ErinnernAm;
            destination.StartDatum = source.StartDatum;
            destination.EndDatum = source.EndDatum;
            destination.Erledigt = source.Erledigt;
            destination.KlonID = source.KlonID;
            destination.ExecuteCounter = source.ExecuteCounter;
            // Only the array reference is assigned, so source and destination share the same
            // byte[] afterwards.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            #endregion Inhalt kopieren
            #region Beziehungen
            // Only destinations that also implement IPocoBase get their dependent sets reset; any
            // other destination just receives the values.
            Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IPocoBase pocoBase = destination as Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IPocoBase;
            if (pocoBase != null)
            {
                pocoBase.ResetDependendSets();
            }
            #endregion Beziehungen
        }
    }
}
