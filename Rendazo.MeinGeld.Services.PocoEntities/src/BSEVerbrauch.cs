using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

////////////////////////////////////////////////////////////////////////////
//
//  ALL CHANGES WILL BE LOST WHEN FILE IS GENERATED AGAIN
//
//
// File:  BSEVerbrauch.cs
// Represents a file with a C# POCO class definition and a POCO interface definition for the table BSEVerbrauch.
//
//     Created on 17.11.2021 21:04:22 
//
//////////////////////////////////////////////////////////////////////////////


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    ///<summary>
    /// Represents a POCO class entity for the table/view BSEVerbrauch.
    ///
    ///</summary>
    [Serializable()]
    public class BSEVerbrauch : BSEVerbrauchBase, IBSEVerbrauchPlain
    {
        #region  Constants for field names

        /// <summary>
        /// Database field: BSEVerbrauchID, PrimaryKey: True
        /// </summary>
        public const string CFieldBSEVerbrauchID = "BSEVerbrauchID";
        /// <summary>
        /// Database field: ZaehlerID
        /// </summary>
        public const string CFieldZaehlerID = "ZaehlerID";
        /// <summary>
        /// Database field: Zaehler, MaximalLength: 64
        /// </summary>
        public const string CFieldZaehler = "Zaehler";
        /// <summary>
        /// Database field: Datum
        /// </summary>
        public const string CFieldDatum = "Datum";
        /// <summary>
        /// Database field: ZaehlerAnzeige
        /// </summary>
        public const string CFieldZaehlerAnzeige = "ZaehlerAnzeige";
        /// <summary>
        /// Database field: Versorgerablese
        /// </summary>
        public const string CFieldVersorgerablese = "Versorgerablese";
        /// <summary>
        /// Database field: Notiz, MaximalLength: 256
        /// </summary>
        public const string CFieldNotiz = "Notiz";
        /// <summary>
        /// Database field: Verbrauch
        /// </summary>
        public const string CFieldVerbrauch = "Verbrauch";
        /// <summary>
        /// Database field: ZaehlerOffsetChanged
        /// </summary>
        public const string CFieldZaehlerOffsetChanged = "ZaehlerOffsetChanged";
        /// <summary>
        /// Database field: SSMA_TimeStamp, PrimaryKey: True
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        #region IPocoBase Overrides
        /// <summary>
        /// Returns true if the user has set a value.
        /// </summary>
        /// <returns></returns>
        public override bool HasId()
        {
            // An entity loaded from the database counts as having an id even when it is zero; a
            // new entity only counts once a positive id has been set or generated.
            return !IsNew || _bSEVerbrauchID > 0;
        }

        /// <summary>
        /// Returns the id that is marked with the unique annotation attribute.
        /// </summary>
        /// <returns></returns>
        public override int GetId()
        {
            // Reads through the property, so calling this on a new entity without an id draws one
            // from GetNextId and keeps it.
            return BSEVerbrauchID;
        }
        #endregion


        #region Fields and Properties BaseConfigProperties

        /// <summary>
        /// Internal variable that caches field: BSEVerbrauchID
        /// </summary>
        private int _bSEVerbrauchID = 0;
        /// <summary>
        /// Property wrapper for database field: BSEVerbrauchID, PrimaryKey: True
        /// </summary>
        public virtual int BSEVerbrauchID
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // A new entity gets its id lazily on the first read, and it is stored so that
                // later reads return the same number. Loaded entities never call GetNextId, even
                // with an id of zero or below.
                if (_bSEVerbrauchID <= 0 && IsNew)
                {
                    // This writes the field directly, so generating the id neither starts an edit
                    // nor raises a change notification.
                    _bSEVerbrauchID = GetNextId(_bSEVerbrauchID);
                }
                return _bSEVerbrauchID;
            }
            set
            {
                // The edit is started only on a real change, so setting the same id again leaves
                // the entity unmodified.
                if ( _bSEVerbrauchID != value)
                {
                    // BeginEdit runs before the field is written, so the value it can record as
                    // original is the old one.
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldBSEVerbrauchID);
                    _bSEVerbrauchID = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldBSEVerbrauchID);
                }
            }
        } // BSEVerbrauchID

        /// <summary>
        /// Internal variable that caches field: ZaehlerID
        /// </summary>
        private int? _zaehlerID = null;
        /// <summary>
        /// Property wrapper for database field: ZaehlerID
        /// </summary>
        public virtual int? ZaehlerID
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _zaehlerID;
            }
            set
            {
                // Null and non-null count as different, and two values are compared only when both
                // are present. Setting null over null or an equal value records no edit.
                if ( (_zaehlerID == null && value != null) ||
                     (_zaehlerID != null && value == null) ||
                     (_zaehlerID != null && value != null && !_zaehlerID.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldZaehlerID);
                    _zaehlerID = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldZaehlerID);
                }
            }
        } // ZaehlerID

        /// <summary>
        /// Internal variable that caches field: Zaehler
        /// </summary>
        private string _zaehler = null;
        /// <summary>
        /// Property wrapper for database field: Zaehler, MaximalLength: 64
        /// </summary>
        public virtual string Zaehler
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _zaehler;
            }
            set
            {
                // String equality compares by value, so assigning an equal string from another
                // source is not treated as a change.
                if ( _zaehler != value)
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldZaehler);
                    _zaehler = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldZaehler);
                }
            }
        } // Zaehler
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
            // Assigns without shortening, so a value longer than the 64 characters noted for the
            // column is kept as it is; the false result never reports a cut.
            Zaehler = newContent;
            return false;
        }

        /// <summary>
        /// Internal variable that caches field: Datum
        /// </summary>
        private DateTime? _datum = null;
        /// <summary>
        /// Property wrapper for database field: Datum
        /// </summary>
        public virtual DateTime? Datum
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _datum;
            }
            set
            {
                // A stored DateTime.MinValue always counts as a change, even if the same value is
                // assigned again, so it gets clamped on the next set.
                if ( (_datum != null && _datum.Value == DateTime.MinValue) ||
                     (_datum == null && value != null) ||
                     (_datum != null && value == null) ||
                     (_datum != null && value != null && !_datum.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldDatum);
                    if( value != null)
                    {
                        // Dates are pinned to the PocoBase range before they are stored. For
                        // example a value below MinPocoDate is stored as MinPocoDate, so a read
                        // afterwards can differ from what was assigned.
                        if( value.Value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if( value.Value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        } // if
                    } // if
                    _datum = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldDatum);
                }
            }
        } // Datum

        /// <summary>
        /// Internal variable that caches field: ZaehlerAnzeige
        /// </summary>
        private decimal? _zaehlerAnzeige = null;
        /// <summary>
        /// Property wrapper for database field: ZaehlerAnzeige
        /// </summary>
        public virtual decimal? ZaehlerAnzeige
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _zaehlerAnzeige;
            }
            set
            {
                if ( (_zaehlerAnzeige == null && value != null) ||
                     (_zaehlerAnzeige != null && value == null) ||
                     (_zaehlerAnzeige != null && value != null && !_zaehlerAnzeige.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldZaehlerAnzeige);
                    _zaehlerAnzeige = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldZaehlerAnzeige);
                }
            }
        } // ZaehlerAnzeige

        /// <summary>
        /// Internal variable that caches field: Versorgerablese
        /// </summary>
        private bool? _versorgerablese = null;
        /// <summary>
        /// Property wrapper for database field: Versorgerablese
        /// </summary>
        public virtual bool? Versorgerablese
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _versorgerablese;
            }
            set
            {
                if ( (_versorgerablese == null && value != null) ||
                     (_versorgerablese != null && value == null) ||
                     (_versorgerablese != null && value != null && !_versorgerablese.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldVersorgerablese);
                    _versorgerablese = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldVersorgerablese);
                }
            }
        } // Versorgerablese

        /// <summary>
        /// Internal variable that caches field: Notiz
        /// </summary>
        private string _notiz = null;
        /// <summary>
        /// Property wrapper for database field: Notiz, MaximalLength: 256
        /// </summary>
        public virtual string Notiz
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _notiz;
            }
            set
            {
                if ( _notiz != value)
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldNotiz);
                    _notiz = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldNotiz);
                }
            }
        } // Notiz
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
            Notiz = newContent;
            return false;
        }

        /// <summary>
        /// Internal variable that caches field: Verbrauch
        /// </summary>
        private decimal? _verbrauch = null;
        /// <summary>
        /// Property wrapper for database field: Verbrauch
        /// </summary>
        public virtual decimal? Verbrauch
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _verbrauch;
            }
            set
            {
                if ( (_verbrauch == null && value != null) ||
                     (_verbrauch != null && value == null) ||
                     (_verbrauch != null && value != null && !_verbrauch.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldVerbrauch);
                    _verbrauch = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldVerbrauch);
                }
            }
        } // Verbrauch

        /// <summary>
        /// Internal variable that caches field: ZaehlerOffsetChanged
        /// </summary>
        private bool? _zaehlerOffsetChanged = null;
        /// <summary>
        /// Property wrapper for database field: ZaehlerOffsetChanged
        /// </summary>
        public virtual bool? ZaehlerOffsetChanged
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _zaehlerOffsetChanged;
            }
            set
            {
                if ( (_zaehlerOffsetChanged == null && value != null) ||
                     (_zaehlerOffsetChanged != null && value == null) ||
                     (_zaehlerOffsetChanged != null && value != null && !_zaehlerOffsetChanged.Value.Equals(value.Value)) )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldZaehlerOffsetChanged);
                    _zaehlerOffsetChanged = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldZaehlerOffsetChanged);
                }
            }
        } // ZaehlerOffsetChanged

        /// <summary>
        /// Internal variable that caches field: SSMA_TimeStamp
        /// </summary>
        private byte[] _sSMA_TimeStamp = null;
        /// <summary>
        /// Property wrapper for database field: SSMA_TimeStamp, PrimaryKey: True
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Arrays are compared element by element, so a new array holding the same bytes as
                // the stored one does not count as an edit.
                if ( StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)  == false )
                {
                    BeginEdit<BSEVerbrauch>(BSEVerbrauch.CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, BSEVerbrauch.CFieldSSMA_TimeStamp);
                }
            }
        } // SSMA_TimeStamp

        #endregion


        #region Poco Stuff

        protected override PocoBase CreatePoco()
        {
            return new BSEVerbrauch();
        }

        /// <summary>
        /// Restores all values from the original values, hence all changes will be lost.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// This method is abstract and needs to be overriden in order to get the row version of exactly one row (it is a poor mans timestamp for optimsitic concurrency).
        /// </summary>
        /// <returns>The row version stored in the database for this row.</returns>
        protected override ulong GetRowVersion()
        {
            // The row version used for optimistic concurrency is the timestamp bytes packed into
            // an unsigned 64-bit number.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property setter, so writing back a changed row version is tracked
            // like any other edit.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }
        #endregion

        /// <summary>
        /// Restors the underlying lists that contain dependend entities when called. 
        /// The purpose of this is to make sure references aren't cached.
        /// </summary>
        public override void ResetDependendSets()
        {

            base.ResetDependendSets();
        }

        public override void CopyTo(IPocoBase destination)
        {

            // Only a BSEVerbrauch can receive the copy. Any other type throws, even one that
            // shares IBSEVerbrauchPlain.
            if (!(destination is BSEVerbrauch _destination))
                throw new InvalidCastException();
            // Fields are written directly, so the destination starts no edit, raises no change
            // notification and skips date clamping and id generation.
            _destination._bSEVerbrauchID = _bSEVerbrauchID;
            _destination._zaehlerID = _zaehlerID;
            _destination._zaehler = _zaehler;
            _destination._datum = _datum;
            _destination._zaehlerAnzeige = _zaehlerAnzeige;
            _destination._versorgerablese = _versorgerablese;
            _destination._notiz = _notiz;
            _destination._verbrauch = _verbrauch;
            _destination._zaehlerOffsetChanged = _zaehlerOffsetChanged;
            // The timestamp array is not cloned, so both entities end up holding the same array
            // object.
            _destination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxBSEVerbrauchID {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxZaehlerID {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxZaehler {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxDatum {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxZaehlerAnzeige {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxVersorgerablese {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxNotiz {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxVerbrauch {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxZaehlerOffsetChanged {get; private set;}

        /// <summary>
        /// Helper variable in order to avoid looking up ordinals over and over by caching the ordinal position after a database call.
        /// </summary>
        public static int IdxSSMA_TimeStamp {get; private set;}

        /// <summary>
        /// Caching of the idx in order to be faster than string lookups
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Fetching the field name ordinal dictionary from cache
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// In case we are first time around reading from a datareader we will cache the field ordinals in the dictionary
        /// </summary>
        /// <param name="reader"></param>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The ordinals are cached once per type for every instance, on the assumption that
            // later readers return the same column order.
            if (CFieldIdxDict != null) return;
            
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));
            
            // Registered before the dictionary is built, so a cleanup through PocoBase.CleanupList
            // clears this cache and the next read looks the ordinals up again.
            PocoBase.CleanupList.Add(() => { CFieldIdxDict = null;});
            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal throws when a column is missing, so the reader must return all ten
            // columns. If it throws partway, the dictionary stays set but incomplete, and later
            // calls return early.
            IdxBSEVerbrauchID = reader.GetOrdinal(CFieldBSEVerbrauchID);
            CFieldIdxDict.Add(CFieldBSEVerbrauchID, IdxBSEVerbrauchID);

            IdxZaehlerID = reader.GetOrdinal(CFieldZaehlerID);
            CFieldIdxDict.Add(CFieldZaehlerID, IdxZaehlerID);

            IdxZaehler = reader.GetOrdinal(CFieldZaehler);
            CFieldIdxDict.Add(CFieldZaehler, IdxZaehler);

            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);

            IdxZaehlerAnzeige = reader.GetOrdinal(CFieldZaehlerAnzeige);
            CFieldIdxDict.Add(CFieldZaehlerAnzeige, IdxZaehlerAnzeige);

            IdxVersorgerablese = reader.GetOrdinal(CFieldVersorgerablese);
            CFieldIdxDict.Add(CFieldVersorgerablese, IdxVersorgerablese);

            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);

            IdxVerbrauch = reader.GetOrdinal(CFieldVerbrauch);
            CFieldIdxDict.Add(CFieldVerbrauch, IdxVerbrauch);

            IdxZaehlerOffsetChanged = reader.GetOrdinal(CFieldZaehlerOffsetChanged);
            CFieldIdxDict.Add(CFieldZaehlerOffsetChanged, IdxZaehlerOffsetChanged);

            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Underlying internal reader method that fills values from index.
        /// </summary>
        /// <param name="reader">The reader on which the call to 'Read' has been made.</param>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The dictionary check is repeated here so that a load after a cleanup rebuilds the
            // ordinals before any of them is used.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            // Values go straight into the fields, so loading does not count as an edit and the
            // Datum setter does not clamp them.
            preader.SetValue(ref _bSEVerbrauchID, IdxBSEVerbrauchID);
            preader.SetValue(ref _zaehlerID, IdxZaehlerID);
            preader.SetValue(ref _zaehler, IdxZaehler);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _zaehlerAnzeige, IdxZaehlerAnzeige);
            preader.SetValue(ref _versorgerablese, IdxVersorgerablese);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _verbrauch, IdxVerbrauch);
            preader.SetValue(ref _zaehlerOffsetChanged, IdxZaehlerOffsetChanged);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Will get called in this entity's UoW has been injected.
        /// </summary>
        public override void AddToRepository()
        {
            // Without a unit of work or a repository for this type the entity is quietly not
            // added; nothing is thrown.
            if (UnitOfWork == null) return;
            var repository = GetRepository<BSEVerbrauch>();
            if (repository == null) return;

            repository.Add(this);
        }

        /// <summary>
        /// Updates the navigation properties for the deletion of this entity. 
        /// Needs to be called before deleting an entity.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
    } // class BSEVerbrauch
}
