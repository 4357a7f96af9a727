namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    /// <summary>PlainInterface für PoCo Klasse BausparSonder für die Tabelle dbo.BausparSonder</summary>
    public partial interface IBausparSonderPlain
    {
        #region Properties
        int? Posten { get; set; }
        System.DateTime? Datum { get; set; }
        decimal? Betrag { get; set; }
        int? Periode { get; set; }
        int? Anzahl { get; set; }
        string sComment { get; set; }
        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        bool SetsCommentSafe(string newContent);
        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <param name="exceptOnCut">Soll eine Exception Werfen, falls der Inhalt gekürzt werden müsste</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        bool SetsCommentSafe(string newContent, bool exceptOnCut);
        #endregion
    }

    /// <summary>PlainKlasse für PoCo Klasse BausparSonder für die Tabelle dbo.BausparSonder</summary>
    public class BausparSonderPlain : IBausparSonderPlain
    {
        #region Ctor
        /// <summary>Erstellt eine Instanz der Klasse BausparSonderPlain</summary>
        public BausparSonderPlain()
            : base()
        {
        }
        #endregion

        #region Methods
        /// <summary>Kopiert die Felder des sourceItems in das destItem</summary>
        /// <param name="source">Quellobjekt &lt;&gt; null (Nothing in VB)</param>
        /// <param name="destination">Zielobjekt &lt;&gt; null (Nothing in VB)</param>
        public static void Copy(IBausparSonderPlain source, IBausparSonderPlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>Kopiert die Felder des sourceItems in das destItem</summary>
        /// <param name="source">Quellobjekt &lt;&gt; null (Nothing in VB)</param>
        /// <param name="destination">Zielobjekt &lt;&gt; null (Nothing in VB)</param>
        /// <param name="exceptOnCut">Soll eine Exception Werfen, falls der Inhalt gekürzt werden müsste</param>
        public static void Copy(IBausparSonderPlain source, IBausparSonderPlain destination, bool exceptOnCut)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (destination == null)
                throw new ArgumentNullException("destination");

            destination.BausparSonderID = source.BausparSonderID;
            destination.BausparID = source.BausparID;
            destination.Posten = source.Posten;
            destination.Datum = source.Datum;
            destination.Betrag = source.Betrag;
            destination.Periode = source.Periode;
            destination.Anzahl = source.Anzahl;
            // The comment goes through SetsCommentSafe so a BausparSonder destination enforces its
            // 255 character limit, either cutting the text or throwing when exceptOnCut is true;
            // the id and timestamp are copied too, so the destination takes over the source's
            // identity and row version.
            destination.SetsCommentSafe(source.sComment, exceptOnCut);
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Entity destinations also reset their dependent sets, so the parent's collection is
            // rebuilt after the key may have changed.
            var pocoBase = destination as IPocoBase;
            if (pocoBase != null)
                pocoBase.ResetDependendSets();
        }
        #endregion Methods

        #region Properties
        public virtual int BausparSonderID { get; set; }
        public virtual int? BausparID { get; set; }
        public virtual int? Posten { get; set; }
        public virtual System.DateTime? Datum { get; set; }
        public virtual decimal? Betrag { get; set; }
        public virtual int? Periode { get; set; }
        public virtual int? Anzahl { get; set; }
        public virtual string sComment { get; set; }
        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        public bool SetsCommentSafe(string newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <param name="exceptOnCut">Soll eine Exception Werfen, falls der Inhalt gekürzt werden müsste</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            // The plain class has no length limit, so the text is stored unchanged and the method
            // always reports that nothing was cut, even when exceptOnCut is true.
            this.sComment = newContent;
            return false;
        }
        public virtual byte[] SSMA_TimeStamp { get; set; }
        #endregion Properties
    }
}
