using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Utils = Rendazo.Utils.Classes.Utils;

    // ReSharper disable RedundantUsingDirective
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    // ReSharper disable InconsistentNaming
    // ReSharper disable PartialMethodWithSinglePart
    // ReSharper disable RedundantNameQualifier

    /// <summary>
    /// There are no comments for Rendazo.MeinGeld.Services.PocoEntities.BSEDokument.  
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class BSEDokument : BSEDokumentBase, IBSEDokumentPlain
    {
        /// <summary>
        /// Backing field for the key. It stays 0 or negative until a new instance first reads
        /// BSEDokumentID, which then assigns a value through GetNextId.
        /// </summary>
        private int _bSEDokumentID;
        private string _name;
        public const int CNameMaxLength = 255;
        private string _dateiname;
        public const int CDateinameMaxLength = 255;
        private string _dateiExt;
        public const int CDateiExtMaxLength = 25;
        private string _servername;
        public const int CServernameMaxLength = 255;
        private DateTime? _datum;
        private DateTime? _erfasst;
        private bool? _original;
        private string _notiz;
        public const int CNotizMaxLength = 255;
        private int? _dokumentArtID;
        private byte[] _sSMA_TimeStamp;
        private bool _settingFK;

        #region static Members

        public const string CFieldBSEDokumentID = "BSEDokumentID";
        public const string CFieldName = "Name";
        public const string CFieldDateiname = "Dateiname";
        public const string CFieldDateiExt = "DateiExt";
        public const string CFieldServername = "Servername";
        public const string CFieldDatum = "Datum";
        public const string CFieldErfasst = "Erfasst";
        public const string CFieldOriginal = "Original";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldDokumentArtID = "DokumentArtID";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        /// <summary>
        /// A loaded row always counts as having an id. A new instance counts only once its key is
        /// positive, so a key assigned by GetNextId also counts.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _bSEDokumentID > 0;
        }

        public override int GetId()
        {
            return BSEDokumentID;
        }

        /// <summary>
        /// There are no comments for BSEDokumentID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "BSEDokumentID")]
        public virtual int BSEDokumentID
        {
            get
            {
                // Reading the key has a side effect: on a new instance with a key of zero or less,
                // the first read assigns one through GetNextId and stores it. Later reads return
                // that same value.
                if (_bSEDokumentID <= 0 && IsNew)
                {
                    _bSEDokumentID = GetNextId(_bSEDokumentID);
                }
                return _bSEDokumentID;
            }
            set
            {
                // Change tracking runs only when the value really changes. BeginEdit comes before
                // the field is written so the edit can record the value as it was before the
                // change.
                if (_bSEDokumentID != value)
                {
                    BeginEdit<BSEDokument>(CFieldBSEDokumentID);
                    _bSEDokumentID = value;
                    OnPropertyChanged(null, CFieldBSEDokumentID);
                }
            }
        }
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Setting an equal value does nothing, so no edit is started and no change event
                // is raised.
                if (_name != value)
                {
                    BeginEdit<BSEDokument>(CFieldName);
                    // CheckStringLength takes the value by ref and may replace it before it is
                    // stored, so the stored text can differ from what the caller passed. The limit
                    // is NameMaxLength, which is 255.
                    CheckStringLength(NameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }


        /// <summary>
        /// Setzt die maximale Länge für Name auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public int NameMaxLength
        {
            get
            {
                return CNameMaxLength;
            }
        }
        /// <summary>
        /// Setzt die maximale Länge für Name auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Name auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Cuts the text to 255 characters. wasCut reports whether anything was removed.
            string newText = Utils.CutStringToLength(newContent, CNameMaxLength, out wasCut);
            // With exceptOnCut set, the exception is thrown before Name is assigned, so an
            // over-long value leaves the property unchanged. Without it, the cut text is stored
            // and true is returned.
            if(wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException {PropertyName = CFieldName, MaxLength = CNameMaxLength};
            }
            Name = newText;
            return wasCut;
        }
        /// <summary>
        /// There are no comments for Dateiname in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string Dateiname
        {
            get
            {
                return _dateiname;
            }
            set
            {
                if (_dateiname != value)
                {
                    BeginEdit<BSEDokument>(CFieldDateiname);
                    // The limit here is 255, the same as for Name.
                    CheckStringLength(DateinameMaxLength, ref value, CFieldDateiname);
                    _dateiname = value;
                    OnPropertyChanged(null, CFieldDateiname);
                }
            }
        }


        /// <summary>
        /// Setzt die maximale Länge für Dateiname auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public int DateinameMaxLength
        {
            get
            {
                return CDateinameMaxLength;
            }
        }
        /// <summary>
        /// Setzt die maximale Länge für Dateiname auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateinameSafe(string newContent)
        {
            return SetDateinameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Dateiname auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateinameSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Cuts to 255 characters. The return value tells the caller whether anything was
            // removed.
            string newText = Utils.CutStringToLength(newContent, CDateinameMaxLength, out wasCut);
            // Throws before assigning, so a rejected value never reaches Dateiname.
            if(wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException {PropertyName = CFieldDateiname, MaxLength = CDateinameMaxLength};
            }
            Dateiname = newText;
            return wasCut;
        }
        /// <summary>
        /// There are no comments for DateiExt in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string DateiExt
        {
            get
            {
                return _dateiExt;
            }
            set
            {
                if (_dateiExt != value)
                {
                    BeginEdit<BSEDokument>(CFieldDateiExt);
                    // The limit for the extension is only 25 characters, much shorter than the
                    // other text columns. For example, 30 characters of input keep only the first
                    // 25.
                    CheckStringLength(DateiExtMaxLength, ref value, CFieldDateiExt);
                    _dateiExt = value;
                    OnPropertyChanged(null, CFieldDateiExt);
                }
            }
        }


        /// <summary>
        /// Setzt die maximale Länge für DateiExt auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public int DateiExtMaxLength
        {
            get
            {
                return CDateiExtMaxLength;
            }
        }
        /// <summary>
        /// Setzt die maximale Länge für DateiExt auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateiExtSafe(string newContent)
        {
            return SetDateiExtSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für DateiExt auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateiExtSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Cuts to 25 characters. A 40-character extension is stored as its first 25
            // characters, and the method returns true.
            string newText = Utils.CutStringToLength(newContent, CDateiExtMaxLength, out wasCut);
            if(wasCut && exceptOnCut)
            {
                // Throws before DateiExt is assigned, so the old value stays in place.
                throw new StringPropertyToLongException {PropertyName = CFieldDateiExt, MaxLength = CDateiExtMaxLength};
            }
            DateiExt = newText;
            return wasCut;
        }
        /// <summary>
        /// There are no comments for Servername in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string Servername
        {
            get
            {
                return _servername;
            }
            set
            {
                if (_servername != value)
                {
                    BeginEdit<BSEDokument>(CFieldServername);
                    // The limit for the server name is 255.
                    CheckStringLength(ServernameMaxLength, ref value, CFieldServername);
                    _servername = value;
                    OnPropertyChanged(null, CFieldServername);
                }
            }
        }


        /// <summary>
        /// Setzt die maximale Länge für Servername auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public int ServernameMaxLength
        {
            get
            {
                return CServernameMaxLength;
            }
        }
        /// <summary>
        /// Setzt die maximale Länge für Servername auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetServernameSafe(string newContent)
        {
            return SetServernameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Servername auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetServernameSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Cuts to 255 characters and reports through the return value whether anything was
            // cut.
            string newText = Utils.CutStringToLength(newContent, CServernameMaxLength, out wasCut);
            if(wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException {PropertyName = CFieldServername, MaxLength = CServernameMaxLength};
            }
            Servername = newText;
            return wasCut;
        }
        /// <summary>
        /// There are no comments for Datum in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual DateTime? Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                // The change runs not only when the value differs but also whenever the stored
                // value is DateTime.MinValue. Setting a date again over a stored MinValue
                // therefore still goes through the clamping and starts an edit.
                if (_datum == System.DateTime.MinValue || _datum != value)
                {
                    BeginEdit<BSEDokument>(CFieldDatum);
                    // Null is stored as it is. Only real dates are clamped.
                    if(value.HasValue)
                    {
                        // Dates outside the PocoBase range are clamped to the nearest bound
                        // instead of being rejected. A date before MinPocoDate is stored as
                        // MinPocoDate, and one after MaxPocoDate as MaxPocoDate.
                        if(value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if(value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }
        /// <summary>
        /// There are no comments for Erfasst in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual DateTime? Erfasst
        {
            get
            {
                return _erfasst;
            }
            set
            {
                // Same rule as Datum: a stored MinValue always lets the assignment through, so it
                // can be clamped.
                if (_erfasst == System.DateTime.MinValue || _erfasst != value)
                {
                    BeginEdit<BSEDokument>(CFieldErfasst);
                    if(value.HasValue)
                    {
                        // The value is clamped to MinPocoDate through MaxPocoDate. Null is stored
                        // unchanged.
                        if(value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if(value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _erfasst = value;
                    OnPropertyChanged(null, CFieldErfasst);
                }
            }
        }
        /// <summary>
        /// There are no comments for Original in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual bool? Original
        {
            get
            {
                return _original;
            }
            set
            {
                // Nullable comparison: null, true and false are three distinct values, and going
                // from null to false counts as a change.
                if (_original != value)
                {
                    BeginEdit<BSEDokument>(CFieldOriginal);
                    _original = value;
                    OnPropertyChanged(null, CFieldOriginal);
                }
            }
        }
        /// <summary>
        /// There are no comments for Notiz in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual string Notiz
        {
            get
            {
                return _notiz;
            }
            set
            {
                if (_notiz != value)
                {
                    BeginEdit<BSEDokument>(CFieldNotiz);
                    // The limit for the note is 255.
                    CheckStringLength(NotizMaxLength, ref value, CFieldNotiz);
                    _notiz = value;
                    OnPropertyChanged(null, CFieldNotiz);
                }
            }
        }


        /// <summary>
        /// Setzt die maximale Länge für Notiz auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public int NotizMaxLength
        {
            get
            {
                return CNotizMaxLength;
            }
        }
        /// <summary>
        /// Setzt die maximale Länge für Notiz auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNotizSafe(string newContent)
        {
            return SetNotizSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Notiz auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Cuts to 255 characters. With exceptOnCut set, the exception is thrown before Notiz
            // is written.
            string newText = Utils.CutStringToLength(newContent, CNotizMaxLength, out wasCut);
            if(wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException {PropertyName = CFieldNotiz, MaxLength = CNotizMaxLength};
            }
            Notiz = newText;
            return wasCut;
        }
        /// <summary>
        /// There are no comments for DokumentArtID in the schema.
        /// </summary>
        /// <remarks> 
        /// </remarks>
        public virtual int? DokumentArtID
        {
            get
            {
                return _dokumentArtID;
            }
            set
            {
                try {
                     // While this flag is set, FixupDokumentArt does not reset the foreign key to
                     // null. Without it, clearing the navigation property below would erase the id
                     // being assigned.
                     _settingFK = true;
                    if (_dokumentArtID != value)
                    {
                        BeginEdit<BSEDokument>(CFieldDokumentArtID);
                        // A cached DokumentArt that no longer matches the new id is dropped. The
                        // next read of DokumentArt then loads the matching entity.
                        if (DokumentArt != null && DokumentArt.DokumentArtID != value)
                        {
                             DokumentArt = null;
                        }
                        _dokumentArtID = value;
                        OnPropertyChanged(null, CFieldDokumentArtID);
                    }
                 }
                 finally  {
                     // The flag is reset in finally so that an exception from BeginEdit or the
                     // fixup cannot leave it stuck at true.
                     _settingFK = false; 
                 }
            }
        }
        /// <summary>
        /// There are no comments for SSMA_TimeStamp in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares content, not references. A new array with the same bytes is not counted
                // as a change, and null equals only null.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BSEDokument>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        /// <summary>
        /// Interne Methode.
        /// </summary>
        /// <remarks>
        /// Erzeugt eine neue BSEDokument-Instanz.
        /// Dies wird zB. benötigt, wenn AcceptChanged aufgerufen wird (die kopierten Daten stehen dann in einer
        /// neuen Instanz, die eigentliche Instanz ist wieder im OriginalState)
        /// </remarks>
        protected override PocoBase CreatePoco()
        {
            // Returns an empty instance of this class. The base class needs it when it has to hold
            // a copy of the data.
            return new BSEDokument();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached DokumentArt is dropped after a restore, so the getter loads it again to
            // match the restored DokumentArtID.
            _dokumentArt = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is stored as a byte array and exchanged with the base class as a
            // ulong.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property setter, so a different version starts an edit and raises a
            // change event.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // The parent's set of documents is told to reset. Reading DokumentArt here may load
            // the parent from the repository.
            var dokumentArt = DokumentArt;
            if (dokumentArt != null)
            {
                dokumentArt.ResetBSEDokuments();
            }
        }
        /// <summary>
        /// Interne Methode.
        /// </summary>
        /// <param name="destination">Das Zielobjekt</param>
        /// <remarks>
        /// Übernimmt alle, cloned editierbare Daten auf das übergebene Objekt.
        /// </remarks>
        public override void CopyTo(IPocoBase destination)
        {
            // The is check also fails for null, so a null destination raises InvalidCastException
            // as well, not ArgumentNullException.
            var dest = destination as BSEDokument;
            if (!(destination is BSEDokument))
            {
                throw new  InvalidCastException();
            }
            // Fields are written directly, so the destination gets no BeginEdit, no change events
            // and no length or date checks.
            dest._bSEDokumentID = _bSEDokumentID;
            dest._name = _name;
            dest._dateiname = _dateiname;
            dest._dateiExt = _dateiExt;
            dest._servername = _servername;
            dest._datum = _datum;
            dest._erfasst = _erfasst;
            dest._original = _original;
            dest._notiz = _notiz;
            dest._dokumentArtID = _dokumentArtID;
            // The array is shared, not copied, so both instances refer to the same timestamp
            // bytes.
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// There are no comments for BSEDokumentID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxBSEDokumentID        { get; private set; }
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxName        { get; private set; }
        /// <summary>
        /// There are no comments for Dateiname in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxDateiname        { get; private set; }
        /// <summary>
        /// There are no comments for DateiExt in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxDateiExt        { get; private set; }
        /// <summary>
        /// There are no comments for Servername in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxServername        { get; private set; }
        /// <summary>
        /// There are no comments for Datum in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxDatum        { get; private set; }
        /// <summary>
        /// There are no comments for Erfasst in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxErfasst        { get; private set; }
        /// <summary>
        /// There are no comments for Original in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxOriginal        { get; private set; }
        /// <summary>
        /// There are no comments for Notiz in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxNotiz        { get; private set; }
        /// <summary>
        /// There are no comments for DokumentArtID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxDokumentArtID        { get; private set; }
        /// <summary>
        /// There are no comments for SSMA_TimeStamp in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static int IdxSSMA_TimeStamp        { get; private set; }
        /// <summary>
        /// Shared by all instances of the class. It maps column names to reader ordinals and is
        /// filled once by InitFieldIdxDict.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
  
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built only once per class. Later readers are assumed to return the columns in the
            // same positions as the first one.
            if (CFieldIdxDict != null) return;
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // Registers a cleanup that clears the dictionary, so the next load builds it again
            // from a new reader.
            CleanupList.Add(new PocoClassCleanup(() => {CFieldIdxDict = null;}));
            CFieldIdxDict = new Dictionary<string,int>();
                // GetOrdinal throws when a column is missing from the result set. That happens
                // after the dictionary has already been assigned, so it is then left partly
                // filled.
                IdxBSEDokumentID = reader.GetOrdinal(CFieldBSEDokumentID);
                CFieldIdxDict.Add(CFieldBSEDokumentID, IdxBSEDokumentID);
                IdxName = reader.GetOrdinal(CFieldName);
                CFieldIdxDict.Add(CFieldName, IdxName);
                IdxDateiname = reader.GetOrdinal(CFieldDateiname);
                CFieldIdxDict.Add(CFieldDateiname, IdxDateiname);
                IdxDateiExt = reader.GetOrdinal(CFieldDateiExt);
                CFieldIdxDict.Add(CFieldDateiExt, IdxDateiExt);
                IdxServername = reader.GetOrdinal(CFieldServername);
                CFieldIdxDict.Add(CFieldServername, IdxServername);
                IdxDatum = reader.GetOrdinal(CFieldDatum);
                CFieldIdxDict.Add(CFieldDatum, IdxDatum);
                IdxErfasst = reader.GetOrdinal(CFieldErfasst);
                CFieldIdxDict.Add(CFieldErfasst, IdxErfasst);
                IdxOriginal = reader.GetOrdinal(CFieldOriginal);
                CFieldIdxDict.Add(CFieldOriginal, IdxOriginal);
                IdxNotiz = reader.GetOrdinal(CFieldNotiz);
                CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
                IdxDokumentArtID = reader.GetOrdinal(CFieldDokumentArtID);
                CFieldIdxDict.Add(CFieldDokumentArtID, IdxDokumentArtID);
                IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
                CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The Idx properties used below are valid only after the dictionary has been built.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            PocoDataReader dataReader =
            new PocoDataReader(reader);
                // Fields are written directly from the reader, so loading raises no change events
                // and starts no edits. Text and dates from the database are not cut or clamped.
                dataReader.SetValue(ref _bSEDokumentID, IdxBSEDokumentID);
                dataReader.SetValue(ref _name, IdxName);
                dataReader.SetValue(ref _dateiname, IdxDateiname);
                dataReader.SetValue(ref _dateiExt, IdxDateiExt);
                dataReader.SetValue(ref _servername, IdxServername);
                dataReader.SetValue(ref _datum, IdxDatum);
                dataReader.SetValue(ref _erfasst, IdxErfasst);
                dataReader.SetValue(ref _original, IdxOriginal);
                dataReader.SetValue(ref _notiz, IdxNotiz);
                dataReader.SetValue(ref _dokumentArtID, IdxDokumentArtID);
                dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #region Navigation Properties

#pragma warning disable 1591, 419

        /// <summary>
        /// While set, the getter skips its lazy reload. This keeps the value being assigned in the
        /// setter from being replaced by a repository lookup during fixup.
        /// </summary>
        private bool lockDokumentArt = false;
        private DokumentArt _dokumentArt;
        public virtual DokumentArt DokumentArt
        {
            get
            {
                // The parent is loaded or cleared only when a UnitOfWork exists and the cache
                // disagrees with DokumentArtID. That is the case when the cache is empty but an id
                // is set, when the cache is set but the id is null, or when the ids differ.
                if (!lockDokumentArt && UnitOfWork != null &&
                    (_dokumentArt == null && (DokumentArtID.HasValue) ||
                     (_dokumentArt != null && ((!DokumentArtID.HasValue) || (_dokumentArt.DokumentArtID != DokumentArtID)))))
                {
                    if(!DokumentArtID.HasValue) {
                    _dokumentArt = null;
                    return null;
                    } else {
                    var id = DokumentArtID.GetValueOrDefault();
                    // Loads the parent by id from the repository. The result is cached until the
                    // id changes or the state is restored.
                    _dokumentArt = GetRepository<DokumentArt>().GetById(id);
                    }
                }
                return _dokumentArt;
            }
            set
            {
                // The previous value is read through the getter, so it may first be loaded from
                // the repository.
                DokumentArt previousValue = DokumentArt;
                if (previousValue != value)
                {
                    lockDokumentArt = true;
                    try{
                    // An empty field name is passed because the navigation property is not one of
                    // the column fields.
                    BeginEdit<BSEDokument>("");
                    _dokumentArt = value;
                    // Keeps both sides in step: the parent's set of documents and DokumentArtID
                    // are updated to match the new value.
                    FixupDokumentArt(previousValue);
                    OnPropertyChanged(null, "DokumentArt");
                    }
                    finally {
                        lockDokumentArt = false;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the cached parent directly, without change tracking, fixup or the foreign key. The
        /// caller must make sure it matches DokumentArtID.
        /// </summary>
        public DokumentArt PreloadDokumentArt
        {
            get { return _dokumentArt; }
            set {  _dokumentArt = value; }
        }
	protected void FixupDokumentArt(DokumentArt previousValue)
	{
        // The set is only touched if the old parent has already created it, which avoids creating
        // it just to remove this item.
        if (previousValue != null && previousValue.BSEDokumentsNotNull)
        {
            previousValue.BSEDokuments.Remove(this);
        }

        if (DokumentArt != null)
        {
            DokumentArt.BSEDokuments.Add(this);
                // Updates the foreign key only when it differs, so no needless edit or event is
                // raised.
                if (DokumentArtID != DokumentArt.DokumentArtID)
                {
                DokumentArtID = DokumentArt.DokumentArtID;
                }
        }
        else if(!_settingFK)
        {
            DokumentArtID = null;
        }
	}
#pragma warning restore 1591, 419
        #endregion
        public override void AddToRepository()
        {
            // Without a UnitOfWork or repository the call does nothing, and no error is raised.
            if(UnitOfWork == null) {
                return;
            }
            var rep = GetRepository<BSEDokument>();
            if(rep == null) {
                return;
            }
            rep.Add(this);
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Setting the parent to null removes this document from the parent's set and clears
            // DokumentArtID.
            DokumentArt = null;
        }

        public override IEnumerable<ILinkedEntity>  GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Only the parent link is reported, and only when a foreign key is set. This entity
            // has no child sets.
            if(type == LinkedEntityType.Parents || type == LinkedEntityType.All) {
                if(DokumentArtID.HasValue) {
                // Reading DokumentArt here may load the parent from the repository.
                result.Add(new LinkedEntity{Entity = DokumentArt, IsSet = false, Name = "DokumentArt", Id = DokumentArtID, IdName = CFieldDokumentArtID});
                }
            }
            return result;
        }
        // Default constructor (for code generated inheritance)!
        public BSEDokument() {}
    }

    /// <summary>
    /// There are no comments for Rendazo.MeinGeld.Services.PocoEntities.BSEDokumentBase.
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class BSEDokumentBase : PocoBase
    {
        static BSEDokumentBase()
        {
            // Registers DokumentArt once per class as a navigation property in the base class.
            AddNavProp("DokumentArt");
        }
    }

    /// <summary>
    /// A simple data holder with no change tracking. Its Safe setters store the text as it is,
    /// never cut it and always return false.
    /// </summary>
    public class BSEDokumentPlain : IBSEDokumentPlain
    {
        /// <summary>
        /// There are no comments for BSEDokumentID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual int BSEDokumentID { get; set; }
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual string Name { get; set; }

        /// <summary>
        /// Setzt die maximale Länge für Name auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Name auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            // Stores the text without any length check, so exceptOnCut has no effect here.
            Name = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for Dateiname in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual string Dateiname { get; set; }

        /// <summary>
        /// Setzt die maximale Länge für Dateiname auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateinameSafe(string newContent)
        {
            return SetDateinameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Dateiname auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateinameSafe(string newContent, bool exceptOnCut)
        {
            Dateiname = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for DateiExt in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual string DateiExt { get; set; }

        /// <summary>
        /// Setzt die maximale Länge für DateiExt auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateiExtSafe(string newContent)
        {
            return SetDateiExtSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für DateiExt auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetDateiExtSafe(string newContent, bool exceptOnCut)
        {
            DateiExt = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for Servername in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual string Servername { get; set; }

        /// <summary>
        /// Setzt die maximale Länge für Servername auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetServernameSafe(string newContent)
        {
            return SetServernameSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Servername auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetServernameSafe(string newContent, bool exceptOnCut)
        {
            Servername = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for Datum in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual DateTime? Datum { get; set; }
        /// <summary>
        /// There are no comments for Erfasst in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual DateTime? Erfasst { get; set; }
        /// <summary>
        /// There are no comments for Original in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual bool? Original { get; set; }
        /// <summary>
        /// There are no comments for Notiz in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual string Notiz { get; set; }

        /// <summary>
        /// Setzt die maximale Länge für Notiz auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.  
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNotizSafe(string newContent)
        {
            return SetNotizSafe(newContent, false);
        }
        /// <summary>
        /// Setzt die maximale Länge für Notiz auf die Länge der zugrundeliegenden Datenbankspalte (falls diese nicht unbegrenzt ist) ab und setzt den Wert anschließend.
        /// </summary>
        /// <remarks>
        /// Der letztendlich eingetragene Text kann der Rückgabe entnommen werden.
        /// </remarks>
        public bool SetNotizSafe(string newContent, bool exceptOnCut)
        {
            Notiz = newContent;
            return false;
        }
        /// <summary>
        /// There are no comments for DokumentArtID in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual int? DokumentArtID { get; set; }
        /// <summary>
        /// There are no comments for SSMA_TimeStamp in the schema.
        /// </summary>
        /// <remarks>
        /// </remarks> 
        public virtual byte[] SSMA_TimeStamp { get; set; }
        public static void Copy(IBSEDokumentPlain source, IBSEDokumentPlain destination)
        {
            Copy(source, destination, false);
        }
        public static void Copy(IBSEDokumentPlain source, IBSEDokumentPlain destination, bool exceptOnCut)
        {
            // Both arguments are checked before anything is copied, so a null argument leaves the
            // destination unchanged.
            if(source == null)
            {
                throw new ArgumentNullException("source");
            }
            if(destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            // The Safe setters below apply the destination's own limits. A BSEDokument destination
            // cuts the text or throws. An exception partway through leaves the fields before it
            // already copied.
            destination.BSEDokumentID = source.BSEDokumentID;
            destination.SetNameSafe(source.Name, exceptOnCut);
            destination.SetDateinameSafe(source.Dateiname, exceptOnCut);
            destination.SetDateiExtSafe(source.DateiExt, exceptOnCut);
            destination.SetServernameSafe(source.Servername, exceptOnCut);
            destination.Datum = source.Datum;
            destination.Erfasst = source.Erfasst;
            destination.Original = source.Original;
            destination.SetNotizSafe(source.Notiz, exceptOnCut);
            destination.DokumentArtID = source.DokumentArtID;
            // The array reference is passed on. A BSEDokument destination compares it by content,
            // a plain destination just stores it.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            var pocoBase = destination as IPocoBase;
            if(pocoBase != null)
            {
                // Runs only for tracked entities, after all fields are set, so the parent's set is
                // reset once against the new DokumentArtID.
                pocoBase.ResetDependendSets();
            }
        }

    }

}
