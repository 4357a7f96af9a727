/*
 * Maps one row of the Versionshistorie table onto an object that tracks its own changes. Each
 * property setter ignores a value equal to the current one, calls BeginEdit while the old value is
 * still in place, enforces the column length or the date range, stores the value and then raises
 * OnPropertyChanged. Rows come in through InternalLoadDataFromReader, which writes the fields
 * directly by column ordinal. The ordinals are looked up once from the first reader and kept in
 * static members that every instance shares, until the cleanup callback registered in
 * InitFieldIdxDict sets the dictionary back to null. SSMA_TimeStamp holds the row version as bytes
 * and is converted to and from a ulong for the base class. The type has no navigation properties,
 * so GetLinkedEntities always returns an empty list.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// POCO-Klasse der Tabelle Versionshistorie.
    /// </summary>
    public partial class Versionshistorie : VersionshistorieBase, IVersionshistoriePlain
    {
        #region Fields

        /// <summary>
        /// Backing field of the key. A value of 0 or below on a new entity means no id has been
        /// assigned yet, and the property getter fills it through GetNextId on first read.
        /// </summary>
        private int _versionshistorieID;
        /// <summary>
        /// Column length limit for VonVersion. The setter passes it to CheckStringLength,
        /// SetVonVersionSafe shortens to it, and VonVersionMaxLength exposes it.
        /// </summary>
        public const int CVonVersionMaxLength = 255;
        private string _vonVersion;
        public const int CNachVersionMaxLength = 255;
        private string _nachVersion;
        /// <summary>
        /// Nullable date. The setter stores null unchanged and clamps any other value into the
        /// PocoBase date range.
        /// </summary>
        private DateTime? _updateDatum;
        public const int CProduktMaxLength = 255;
        private string _produkt;
        public const int CProgrammVersionMaxLength = 255;
        private string _programmVersion;
        /// <summary>
        /// Row version as raw bytes. GetRowVersion and SetRowVersion convert it to and from the
        /// ulong the base class works with.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column names serve three purposes: they key the change notifications, they are passed to
        /// BeginEdit, and they are looked up with reader.GetOrdinal. They must therefore match the
        /// column names of the query result exactly.
        /// </summary>
        public const string CFieldVersionshistorieID = "VersionshistorieID";
        public const string CFieldVonVersion = "VonVersion";
        public const string CFieldNachVersion = "NachVersion";
        public const string CFieldUpdateDatum = "UpdateDatum";
        public const string CFieldProdukt = "Produkt";
        public const string CFieldProgrammVersion = "ProgrammVersion";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not the property, so this check never triggers id generation. A loaded
        /// entity (IsNew false) always reports an id, even when its field is 0. A new entity
        /// reports one only after something has stored a value above zero; a fresh object with
        /// field 0 returns false.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _versionshistorieID > 0;
        }

        /// <summary>
        /// Goes through the property, not the field. For a new entity without an id, this call
        /// therefore assigns one through GetNextId as a side effect.
        /// </summary>
        public override int GetId()
        {
            return VersionshistorieID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int VersionshistorieID
        {
            get
            {
                // Only new entities get a generated id; a loaded row whose id is 0 keeps 0. The
                // current field value is handed to GetNextId, and the result is stored, so later
                // reads return the same id as long as it stays above zero.
                if (_versionshistorieID <= 0 && IsNew)
                {
                    _versionshistorieID = GetNextId(_versionshistorieID);
                }
                return _versionshistorieID;
            }
            set
            {
                // An equal value returns early, so assigning the same id again opens no edit and
                // raises no notification.
                if (_versionshistorieID != value)
                {
                    // BeginEdit runs before the field is overwritten, so it is called while the
                    // old id is still in place.
                    BeginEdit<Versionshistorie>(CFieldVersionshistorieID);
                    _versionshistorieID = value;
                    OnPropertyChanged(null, CFieldVersionshistorieID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string VonVersion
        {
            get { return _vonVersion; }
            set
            {
                // Ordinal string comparison: null and "" count as different values, and a change
                // only in letter case counts as a change.
                if (_vonVersion != value)
                {
                    BeginEdit<Versionshistorie>(CFieldVonVersion);
                    // The value is passed by ref, so CheckStringLength can replace it before it is
                    // stored. The equality test above saw the unchecked input, not the checked
                    // one.
                    CheckStringLength(CVonVersionMaxLength, ref value, CFieldVonVersion);
                    _vonVersion = value;
                    OnPropertyChanged(null, CFieldVonVersion);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'VonVersion'
        /// </summary>
        public int VonVersionMaxLength
        {
            get { return CVonVersionMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VonVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVonVersionSafe(string newContent)
        {
            // Uses exceptOnCut false, so an over-long text is shortened and stored without an
            // exception.
            return SetVonVersionSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'VonVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVonVersionSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens the text to CVonVersionMaxLength (255) and reports through cut whether
            // anything was removed. For a 300-character input, cut is true and t holds the first
            // part that fits.
            var t = Utils.CutStringToLength(newContent, CVonVersionMaxLength, out cut);
            // The exception is thrown before any assignment, so with exceptOnCut true the property
            // keeps its old value and no edit is begun.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldVonVersion,
                    MaxLength = CVonVersionMaxLength
                };
            }
            // Assigns through the property, so the equality test, BeginEdit, the length check and
            // the notification all still apply to the shortened text.
            VonVersion = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string NachVersion
        {
            get { return _nachVersion; }
            set
            {
                if (_nachVersion != value)
                {
                    BeginEdit<Versionshistorie>(CFieldNachVersion);
                    // The same by-ref length check as VonVersion, against CNachVersionMaxLength.
                    CheckStringLength(CNachVersionMaxLength, ref value, CFieldNachVersion);
                    _nachVersion = value;
                    OnPropertyChanged(null, CFieldNachVersion);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'NachVersion'
        /// </summary>
        public int NachVersionMaxLength
        {
            get { return CNachVersionMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'NachVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNachVersionSafe(string newContent)
        {
            // Shortens silently; the caller learns of the cut only from the return value.
            return SetNachVersionSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'NachVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNachVersionSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to 255 characters; cut reports whether the text was longer.
            var t = Utils.CutStringToLength(newContent, CNachVersionMaxLength, out cut);
            // Throws before NachVersion is touched, so a rejected text leaves the old value in
            // place.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNachVersion,
                    MaxLength = CNachVersionMaxLength
                };
            }
            // The property setter still runs its own length check and change tracking on the
            // shortened text.
            NachVersion = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? UpdateDatum
        {
            get { return _updateDatum; }
            set
            {
                // The comparison uses the value before clamping, so an out-of-range date is tested
                // for change before it is moved into range.
                if (_updateDatum != value)
                {
                    BeginEdit<Versionshistorie>(CFieldUpdateDatum);
                    // Null skips both bounds and is stored as null. A date before
                    // PocoBase.MinPocoDate is stored as MinPocoDate, and one after MaxPocoDate is
                    // stored as MaxPocoDate.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _updateDatum = value;
                    OnPropertyChanged(null, CFieldUpdateDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Produkt
        {
            get { return _produkt; }
            set
            {
                if (_produkt != value)
                {
                    BeginEdit<Versionshistorie>(CFieldProdukt);
                    // The by-ref length check against CProduktMaxLength may replace the value
                    // before it is stored.
                    CheckStringLength(CProduktMaxLength, ref value, CFieldProdukt);
                    _produkt = value;
                    OnPropertyChanged(null, CFieldProdukt);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Produkt'
        /// </summary>
        public int ProduktMaxLength
        {
            get { return CProduktMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Produkt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetProduktSafe(string newContent)
        {
            // Shortens silently and reports the cut only through the return value.
            return SetProduktSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Produkt' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetProduktSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to 255 characters and reports in cut whether anything was removed.
            var t = Utils.CutStringToLength(newContent, CProduktMaxLength, out cut);
            // Rejecting with an exception happens before assignment, so Produkt keeps its old
            // value.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldProdukt,
                    MaxLength = CProduktMaxLength
                };
            }
            // The shortened text goes through the regular setter and its change tracking.
            Produkt = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string ProgrammVersion
        {
            get { return _programmVersion; }
            set
            {
                if (_programmVersion != value)
                {
                    BeginEdit<Versionshistorie>(CFieldProgrammVersion);
                    // The by-ref length check against CProgrammVersionMaxLength may replace the
                    // value before it is stored.
                    CheckStringLength(CProgrammVersionMaxLength, ref value, CFieldProgrammVersion);
                    _programmVersion = value;
                    OnPropertyChanged(null, CFieldProgrammVersion);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'ProgrammVersion'
        /// </summary>
        public int ProgrammVersionMaxLength
        {
            get { return CProgrammVersionMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ProgrammVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetProgrammVersionSafe(string newContent)
        {
            // Uses exceptOnCut false, so the text is shortened without an exception.
            return SetProgrammVersionSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ProgrammVersion' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetProgrammVersionSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens to 255 characters and sets cut when the input was longer.
            var t = Utils.CutStringToLength(newContent, CProgrammVersionMaxLength, out cut);
            // Throws before ProgrammVersion is assigned, so the old value survives a rejected
            // text.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldProgrammVersion,
                    MaxLength = CProgrammVersionMaxLength
                };
            }
            // Assigns through the setter, so equality, length and notification handling still
            // apply.
            ProgrammVersion = t;
            return cut;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the arrays element by element, so a new array with the same bytes
                // counts as unchanged. Two nulls count as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Versionshistorie>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Gives the base class a new object of the concrete type Versionshistorie.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Versionshistorie();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// Hands the base class the row version as a number converted from the SSMA_TimeStamp
        /// bytes.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the property, so a different version opens an edit and raises a
        /// notification, while an equal byte sequence is ignored by the structural comparison.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Versionshistorie throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Fields are copied directly, bypassing the setters. The destination therefore gets no
            // BeginEdit, no length or date check and no notification. The byte array is assigned
            // by reference, so both objects share one array.
            var p = destination as Versionshistorie;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._versionshistorieID = _versionshistorieID;
            p._vonVersion = _vonVersion;
            p._nachVersion = _nachVersion;
            p._updateDatum = _updateDatum;
            p._produkt = _produkt;
            p._programmVersion = _programmVersion;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals shared by all instances. InitFieldIdxDict sets them from the first
        /// reader, and they stay in use until the dictionary is reset.
        /// </summary>
        public static int IdxVersionshistorieID { get; private set; }
        public static int IdxVonVersion { get; private set; }
        public static int IdxNachVersion { get; private set; }
        public static int IdxUpdateDatum { get; private set; }
        public static int IdxProdukt { get; private set; }
        public static int IdxProgrammVersion { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Maps column names to ordinals. Null means the ordinals have not been read yet, or the
        /// cleanup callback has reset them.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Only the first reader determines the ordinals; later calls return here. Every later
            // query must therefore deliver these columns at the same positions.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a callback that sets the dictionary back to null. After it runs, the next
            // load looks up the ordinals again; the Idx properties are not cleared, only
            // overwritten at that point.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // reader.GetOrdinal throws when the result has no column of this name.
            IdxVersionshistorieID = reader.GetOrdinal(CFieldVersionshistorieID);
            CFieldIdxDict.Add(CFieldVersionshistorieID, IdxVersionshistorieID);
            IdxVonVersion = reader.GetOrdinal(CFieldVonVersion);
            CFieldIdxDict.Add(CFieldVonVersion, IdxVonVersion);
            IdxNachVersion = reader.GetOrdinal(CFieldNachVersion);
            CFieldIdxDict.Add(CFieldNachVersion, IdxNachVersion);
            IdxUpdateDatum = reader.GetOrdinal(CFieldUpdateDatum);
            CFieldIdxDict.Add(CFieldUpdateDatum, IdxUpdateDatum);
            IdxProdukt = reader.GetOrdinal(CFieldProdukt);
            CFieldIdxDict.Add(CFieldProdukt, IdxProdukt);
            IdxProgrammVersion = reader.GetOrdinal(CFieldProgrammVersion);
            CFieldIdxDict.Add(CFieldProgrammVersion, IdxProgrammVersion);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load fills the static ordinals before any field is read.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Each SetValue writes a field by ref from the column at its cached ordinal. This
            // bypasses the setters, so loading neither clamps, checks lengths, opens edits nor
            // raises notifications.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _versionshistorieID, IdxVersionshistorieID);
            preader.SetValue(ref _vonVersion, IdxVonVersion);
            preader.SetValue(ref _nachVersion, IdxNachVersion);
            preader.SetValue(ref _updateDatum, IdxUpdateDatum);
            preader.SetValue(ref _produkt, IdxProdukt);
            preader.SetValue(ref _programmVersion, IdxProgrammVersion);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work, or when no repository is returned, the call does nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Versionshistorie>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // The type has no navigation properties, so the list is empty for every type and
            // skipNullSets value.
            var result = new List<ILinkedEntity>();
            return result;
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
        }

        #endregion Methods
    }
    #endregion
}
