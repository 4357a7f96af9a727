namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    /// <summary>PoCo Klasse BausparSonder für die Tabelle dbo.BausparSonder</summary>
    public class BausparSonder : BausparSonderBase, IBausparSonderPlain
    {
        #region Fields
        private int _BausparSonderID;
        private int? _BausparID;
        private int? _Posten;
        private System.DateTime? _Datum;
        private decimal? _Betrag;
        private int? _Periode;
        private int? _Anzahl;
        private string _sComment;
        /// <summary>Maximale Größe (Anzahl Zeichen) des Feldes sComment</summary>
        public const int CsCommentMaxLength = 255;
        private byte[] _SSMA_TimeStamp;

        public const string CFieldBausparSonderID = "BausparSonderID";
        public const string CFieldBausparID = "BausparID";
        public const string CFieldPosten = "Posten";
        public const string CFieldDatum = "Datum";
        public const string CFieldBetrag = "Betrag";
        public const string CFieldPeriode = "Periode";
        public const string CFieldAnzahl = "Anzahl";
        public const string CFieldsComment = "sComment";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        private Bauspar _Bauspar;
        private bool _settingFK;
        #endregion

        #region Constructor
        ///<summary>Erstellt eine Instanz der Klasse BausparSonder</summary>
        public BausparSonder()
            : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>Prüft, ob die Entity bereits eine Id besitzt.</summary>
        /// <returns>True, falls die Entity eine Id besitzt</returns>
        public override bool HasId()
        {
            // Besides persisted entities, a new entity counts as having an id once a positive id
            // was assigned or drawn, so a new entity whose id is still zero or negative reports no
            // id.
            return !this.IsNew || this._BausparSonderID > 0;
        }

        /// <summary>Ruft die primäre Id der Entity ab</summary>
        /// <returns>Die primäre Id der Entity</returns>
        public override int GetId()
        {
            return this.BausparSonderID;
        }

        /// <summary>{NullProperty}</summary>
        public virtual int BausparSonderID
        {
            get
            {
                // A new entity draws its id lazily on first read, so reading this property, or
                // GetId, on a new entity has the side effect of storing the id from GetNextId; a
                // loaded entity keeps whatever value it holds, even zero.
                if (this._BausparSonderID <= 0 && this.IsNew)
                {
                    this._BausparSonderID = this.GetNextId(this._BausparSonderID);
                }
                return this._BausparSonderID;
            }
            set
            {
                if (this._BausparSonderID != value)
                {
                    this.BeginEdit(CFieldBausparSonderID);
                    this._BausparSonderID = value;
                    this.OnPropertyChanged(null, CFieldBausparSonderID);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual int? BausparID
        {
            get
            {
                return this._BausparID;
            }
            set
            {
                try
                {
                    // The flag stays set for the whole assignment, including the navigation reset
                    // below, so FixupBauspar does not write BausparID back to null in the middle
                    // of this change; finally clears it even if BeginEdit or a handler throws.
                    this._settingFK = true;
                    if (this._BausparID != value)
                    {
                        this.BeginEdit(CFieldBausparID);
                        // Reading Bauspar here may load the parent through the repository; a
                        // loaded parent whose id differs from the new key is dropped so navigation
                        // and key never point at different contracts.
                        if (this.Bauspar != null)
                        {
                            if (this.Bauspar.BausparID != value)
                            {
                                // Setting the navigation to null runs FixupBauspar, which removes
                                // this entity from the old parent's BausparSonders collection.
                                this.Bauspar = null;
                            }
                        }
                        this._BausparID = value;
                        this.OnPropertyChanged(null, CFieldBausparID);
                    }
                }
                finally
                {
                    this._settingFK = false;
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual int? Posten
        {
            get
            {
                return this._Posten;
            }
            set
            {
                if (this._Posten != value)
                {
                    this.BeginEdit(CFieldPosten);
                    this._Posten = value;
                    this.OnPropertyChanged(null, CFieldPosten);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual System.DateTime? Datum
        {
            get
            {
                return this._Datum;
            }
            set
            {
                // A stored DateTime.MinValue is always rewritten, even when the incoming value is
                // equal, so the clamp below replaces it with MinPocoDate.
                if ((this._Datum.HasValue && this._Datum.HasValue && this._Datum.Value == DateTime.MinValue) || this._Datum != value)
                {
                    this.BeginEdit(CFieldDatum);
                    // Dates outside the MinPocoDate to MaxPocoDate range are clamped rather than
                    // rejected, so a caller may read back a different value than it assigned; null
                    // passes through unchanged.
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    this._Datum = value;
                    this.OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual decimal? Betrag
        {
            get
            {
                return this._Betrag;
            }
            set
            {
                if (this._Betrag != value)
                {
                    this.BeginEdit(CFieldBetrag);
                    this._Betrag = value;
                    this.OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual int? Periode
        {
            get
            {
                return this._Periode;
            }
            set
            {
                if (this._Periode != value)
                {
                    this.BeginEdit(CFieldPeriode);
                    this._Periode = value;
                    this.OnPropertyChanged(null, CFieldPeriode);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual int? Anzahl
        {
            get
            {
                return this._Anzahl;
            }
            set
            {
                if (this._Anzahl != value)
                {
                    this.BeginEdit(CFieldAnzahl);
                    this._Anzahl = value;
                    this.OnPropertyChanged(null, CFieldAnzahl);
                }
            }
        }

        /// <summary>{NullProperty}</summary>
        public virtual string sComment
        {
            get
            {
                return this._sComment;
            }
            set
            {
                if (this._sComment != value)
                {
                    this.BeginEdit(CFieldsComment);
                    // CheckStringLength receives the value by ref and may replace it before it is
                    // stored, so the stored comment can differ from the assigned one.
                    this.CheckStringLength(this.sCommentMaxLength, ref value, CFieldsComment);
                    this._sComment = value;
                    this.OnPropertyChanged(null, CFieldsComment);
                }
            }
        }

        /// <summary>Ruft die Maximal zulässige Länge der Eigenschaft sComment ab</summary>
        public int sCommentMaxLength
        {
            get { return CsCommentMaxLength; }
        }

        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        public bool SetsCommentSafe(string newContent)
        {
            return this.SetsCommentSafe(newContent, false);
        }

        /// <summary>Setzt die Eigenschaft sComment und stellt sicher, dass die zulässige Länge nicht überschritten wird</summary>
        /// <param name="newContent">Der zu setzende Inhalt</param>
        /// <param name="exceptOnCut">Soll eine Exception Werfen, falls der Inhalt gekürzt werden müsste</param>
        /// <returns>True gibt zurück, dass der Inhalt für diese Eigenschaft um mindestens 1 Zeichen abgeschnitten wurde, False bedeutet, dass der Inhalt unverändert in die Eigenschaft übertragen wurde</returns>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            bool requiredCut;
            // The comment is cut to at most 255 characters; for example a 300 character text keeps
            // its first 255 and returns true.
            string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CsCommentMaxLength, out requiredCut);
            // When an exception is requested it is thrown before assignment, so the stored comment
            // stays unchanged.
            if (requiredCut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = CFieldsComment, MaxLength = CsCommentMaxLength };
            this.sComment = cutString;
            return requiredCut;
        }

        /// <summary>{NullProperty}</summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return this._SSMA_TimeStamp;
            }
            set
            {
                // Arrays are compared by content, not by reference, so assigning an equal copy of
                // the timestamp raises no edit or change notification.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(this._SSMA_TimeStamp, value))
                {
                    this.BeginEdit(CFieldSSMA_TimeStamp);
                    this._SSMA_TimeStamp = value;
                    this.OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion

        #region Methods
        protected override PocoBase CreatePoco()
        {
            return new BausparSonder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached parent is dropped after restoring state, because the restored BausparID
            // may no longer match it; the next read of Bauspar loads it again.
            this._Bauspar = null;
        }

        #region RowVersion
        protected override UInt64 GetRowVersion()
        {
            // The row version is kept as the SSMA_TimeStamp byte array and converted to and from a
            // 64-bit number for the base class.
            return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
            this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }
        #endregion

        /// <summary>Setzt die abhängigen Sets/Collections zurück. Achtung: Die Eigenschaften für die Navigation werden auf App-Ebene nicht zurückgesetzt</summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading Bauspar may load the parent from the repository if it is not cached.
            var bauspar = this.Bauspar;
            if (bauspar != null)
            {
                bauspar.ResetBausparSonders();
            }
        }

        /// <summary>Kopiert die PoCo Eigenschaften in das übergebene Objekt</summary>
        /// <param name="destination">Das Ziel in das kopiert werden soll &lt;&gt; null (Nothing in Visual Basic)</param>
        public override void CopyTo(IPocoBase destination)
        {
            var poco = destination as BausparSonder;
            // Only another BausparSonder is accepted; null and other types both raise
            // InvalidCastException.
            if (destination == null || poco == null)
                throw new System.InvalidCastException();

            // Fields are copied directly, bypassing the setters, so no edit tracking, change
            // notification, date clamping or length check runs on the destination, and the cached
            // parent navigation is not copied. The timestamp array reference is shared, not
            // cloned.
            poco._BausparSonderID = this._BausparSonderID;
            poco._BausparID = this._BausparID;
            poco._Posten = this._Posten;
            poco._Datum = this._Datum;
            poco._Betrag = this._Betrag;
            poco._Periode = this._Periode;
            poco._Anzahl = this._Anzahl;
            poco._sComment = this._sComment;
            poco._SSMA_TimeStamp = this._SSMA_TimeStamp;
        }
        #endregion Methods

        #region Index
        /// <summary>Feldindex für die Eigenschaft BausparSonderID (BausparSonderID)</summary>
        public static int IdxBausparSonderID { get; private set; }
        /// <summary>Feldindex für die Eigenschaft BausparID (BausparID)</summary>
        public static int IdxBausparID { get; private set; }
        /// <summary>Feldindex für die Eigenschaft Posten (Posten)</summary>
        public static int IdxPosten { get; private set; }
        /// <summary>Feldindex für die Eigenschaft Datum (Datum)</summary>
        public static int IdxDatum { get; private set; }
        /// <summary>Feldindex für die Eigenschaft Betrag (Betrag)</summary>
        public static int IdxBetrag { get; private set; }
        /// <summary>Feldindex für die Eigenschaft Periode (Periode)</summary>
        public static int IdxPeriode { get; private set; }
        /// <summary>Feldindex für die Eigenschaft Anzahl (Anzahl)</summary>
        public static int IdxAnzahl { get; private set; }
        /// <summary>Feldindex für die Eigenschaft sComment (sComment)</summary>
        public static int IdxsComment { get; private set; }
        /// <summary>Feldindex für die Eigenschaft SSMA_TimeStamp (SSMA_TimeStamp)</summary>
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>Liefert das Dictionary für die Feldindexe</summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The column ordinals are resolved once per process and stored statically, so every
            // reader used later must return the columns in the same order as the first one.
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
                throw new ArgumentNullException("reader");

            // The registered cleanup clears the dictionary so the ordinals are resolved again from
            // the next reader.
            CleanupList.Add(
                new PocoClassCleanup(
                    () =>
                    {
                        CFieldIdxDict = null;
                    }
                )
            );

            // GetOrdinal throws if a column is missing, which leaves a partly filled dictionary
            // that later calls will not rebuild.
            CFieldIdxDict = new Dictionary<string, int>();
            IdxBausparSonderID = reader.GetOrdinal(CFieldBausparSonderID);
            CFieldIdxDict.Add(CFieldBausparSonderID, IdxBausparSonderID);
            IdxBausparID = reader.GetOrdinal(CFieldBausparID);
            CFieldIdxDict.Add(CFieldBausparID, IdxBausparID);
            IdxPosten = reader.GetOrdinal(CFieldPosten);
            CFieldIdxDict.Add(CFieldPosten, IdxPosten);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
            IdxPeriode = reader.GetOrdinal(CFieldPeriode);
            CFieldIdxDict.Add(CFieldPeriode, IdxPeriode);
            IdxAnzahl = reader.GetOrdinal(CFieldAnzahl);
            CFieldIdxDict.Add(CFieldAnzahl, IdxAnzahl);
            IdxsComment = reader.GetOrdinal(CFieldsComment);
            CFieldIdxDict.Add(CFieldsComment, IdxsComment);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            var pocoReader = new PocoDataReader(reader);
            // Values go straight into the fields, so loading raises no edit tracking or change
            // notifications.
            pocoReader.SetValue(ref this._BausparSonderID, IdxBausparSonderID);
            pocoReader.SetValue(ref this._BausparID, IdxBausparID);
            pocoReader.SetValue(ref this._Posten, IdxPosten);
            pocoReader.SetValue(ref this._Datum, IdxDatum);
            pocoReader.SetValue(ref this._Betrag, IdxBetrag);
            pocoReader.SetValue(ref this._Periode, IdxPeriode);
            pocoReader.SetValue(ref this._Anzahl, IdxAnzahl);
            pocoReader.SetValue(ref this._sComment, IdxsComment);
            pocoReader.SetValue(ref this._SSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region NavigationProps
        /// <summary>FK Eigenschaft für die Navigation zur assoziierten Klasse Bauspar</summary>
        public virtual Bauspar Bauspar
        {
            get
            {
                // While the setter holds lockBauspar, or without a UnitOfWork, the cached value is
                // returned as is; this prevents recursion when FixupBauspar reads the property.
                if (!this.lockBauspar && this.UnitOfWork != null)
                {
                    // The parent is reloaded whenever the cache is empty or belongs to a different
                    // key, so changing BausparID invalidates the cached parent on the next read.
                    if (this._Bauspar == null || this._Bauspar.BausparID != this.BausparID)
                    {
                        if (!this.BausparID.HasValue)
                        {
                            this._Bauspar = null;
                            return null;
                        }
                        this._Bauspar = this.GetRepository<Bauspar>().GetById(this.BausparID.Value);
                    }
                }
                return this._Bauspar;
            }
            set
            {
                // The old parent is read before locking, so it may be loaded from the repository
                // and is then unlinked by FixupBauspar.
                var old = this.Bauspar;
                if (!ReferenceEquals(old, value))
                {
                    this.lockBauspar = true;
                    try
                    {
                        this.BeginEdit("");
                        this._Bauspar = value;
                        this.FixupBauspar(old);
                        this.OnPropertyChanged(null, "Bauspar");
                    }
                    finally
                    {
                        this.lockBauspar = false;
                    }
                }
            }
        }

        /// <summary>Eigenschaft um die vorgeladene Navigation setzen zu können</summary>
        public Bauspar PreloadBauspar
        {
            get { return this._Bauspar; }
            set { this._Bauspar = value; }
        }

        /// <summary>Sorgt dafür, dass bei Abfrage der Navigations-Eigenschaften keine Endlosschleifen entstehen.</summary>
        private bool lockBauspar = false;

        /// <summary>Bei einer Änderung der FK Eigenschaft, bzw. einer Änderung der PK Eigenschaft der 1 : n assoziierte Entitys entfernen bzw. in eine neue Sammlung einfügen</summary>
        /// <param name="previousValue">Das vorherige Objekt der Navigation</param>
        protected void FixupBauspar(Bauspar previousValue)
        {
            if (previousValue != null && previousValue.BausparSondersNotNull)
            {
                previousValue.BausparSonders.Remove(this);
            }
            if (this.Bauspar != null)
            {
                this.Bauspar.BausparSonders.Add(this);
                // Assigning a parent copies its key into BausparID; the BausparID setter then
                // keeps this parent because the ids match.
                if (this.BausparID != this.Bauspar.BausparID) { this.BausparID = this.Bauspar.BausparID; }
            }
            else if (!this._settingFK)
            {
                // Clearing the navigation also clears the key, except when the key setter itself
                // cleared the navigation, where the new key value must survive.
                this.BausparID = null;
            }
        }

        /// <summary>Fügt die Entity dem Repository der aktuellen UnitOfWork hinzu</summary>
        public override void AddToRepository()
        {
            if (this.UnitOfWork != null)
            {
                var poco = this.GetRepository<BausparSonder>();
                if(poco != null)
                    poco.Add(this);
            }
        }
        
        /// <summary>Mit Null belegen der Navigationsproperties (foreign keys), damit der Constraint beim Speichern nicht verletzt wird.</summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();

            // Clearing the parent also removes this entity from the parent's collection and,
            // through FixupBauspar, sets BausparID to null.
            this.Bauspar = null;
        }

        /// <summary>Liefer alle 1 : n assoziierten Entities</summary>
        /// <param name="type">Typ der Beziehung(en) die zurückgegeben werden sollen</param>
        /// <param name="skipNullSets">Soll nicht geladene Navigation nicht einbezogen werden</param>
        /// <returns>Alle in Beziehung stehenden PoCo - Objekte</returns>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var list = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // The parent is listed only when a key is set; Entity may still be null if it
                // cannot be loaded.
                if (this.BausparID.HasValue)
                    list.Add(new LinkedEntity() { Entity = this.Bauspar, IsSet = false, Name = "Bauspar", Id = this.BausparID, IdName = CFieldBausparID });
            }
            return list;
        }
        #endregion NavigationProps
    }
}
