/*
 * Maps one print-template row to an entity whose property setters record edits through BeginEdit
 * and OnPropertyChanged, and only when the value actually changes. Loading from a DbDataReader
 * bypasses those setters. It writes straight into the backing fields, using column ordinals cached
 * in static members the first time any instance loads. The timestamp bytes double as the row
 * version. Two static queries return the templates of one type, each with a placeholder entry at
 * the front.
 */
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using System.Linq;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.Base;
#pragma warning disable 0114

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class Druckvorlage : DruckvorlageBase, IDruckvorlagePlain
    {
        private int _druckvorlageID;
        private Nullable<int> _type;
        private string _bezeichnung;
        public const int CBezeichnungMaxLength = 50;
        private Nullable<int> _offSetX;
        private Nullable<int> _offSetY;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldDruckvorlageID = "DruckvorlageID";
        public const string CFieldType = "Type";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldOffSetX = "OffSetX";
        public const string CFieldOffSetY = "OffSetY";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// Puts a new, unsaved entry with ID 0 and Standard type at index 0, so a selection list
        /// offers "no template" before the real templates.
        /// </summary>
        private static void AddKeineVorlage(List<Druckvorlage> set)
        {
            var keineVorlage = new Druckvorlage();
            keineVorlage.DruckvorlageID = 0;
            keineVorlage.Bezeichnung = "-- keine Vorlage ausgewählt --";
            keineVorlage.Type = (int)Druckvorlagentypen.Standard;
            set.Insert(0, keineVorlage);
        }

        /// <summary>
        /// Rows whose Type is null never match the filter. The returned list always holds at least
        /// the placeholder, even when the repository has no transfer templates.
        /// </summary>
        public static List<Druckvorlage> GetUeberweisungsVorlagen(IUnitOfWork unitOfWork)
        {
            var vorlagen = unitOfWork.GetRepository<Druckvorlage>()
                .Where(d => d.Type == (int)Druckvorlagentypen.Ueberweisung).ToList();
            AddKeineVorlage(vorlagen);
            return vorlagen;
        }

        /// <summary>
        /// Works like GetUeberweisungsVorlagen but filters on EUUeberweisung, and also prepends the
        /// placeholder.
        /// </summary>
        public static List<Druckvorlage> GetEuUeberweisungsVorlagen(IUnitOfWork unitOfWork)
        {
            var vorlagen = unitOfWork.GetRepository<Druckvorlage>()
                .Where(d => d.Type == (int)Druckvorlagentypen.EUUeberweisung).ToList();
            AddKeineVorlage(vorlagen);
            return vorlagen;
        }        

        #region ID Support

        /// <summary>
        /// Reads the backing field rather than the property, so asking HasId on a new entity does
        /// not trigger ID assignment through the DruckvorlageID getter.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _druckvorlageID > 0;
        }

        public override int GetId()
        {
            return DruckvorlageID;
        }

        /// <summary>
        /// The getter has a side effect. For a new entity whose ID is 0 or negative, it stores the
        /// result of GetNextId, so the first read, including one through GetId, fixes the ID.
        /// Entities that are not new keep their stored value even when it is 0.
        /// </summary>
        public virtual int DruckvorlageID
        {
            get
            {
                if (_druckvorlageID <= 0)
                {
                    if (IsNew)
                    {
                        _druckvorlageID = GetNextId(_druckvorlageID);
                    }
                }
                return _druckvorlageID;
            }
            set
            {
                // Assigning the current value is a no-op. No edit is begun and no change
                // notification is raised.
                if (_druckvorlageID != value)
                {
                    BeginEdit<Druckvorlage>(CFieldDruckvorlageID);
                    _druckvorlageID = value;
                    OnPropertyChanged(null, CFieldDruckvorlageID);
                }
            }
        }
        #endregion

        /// <summary>
        /// Compared in queries against Druckvorlagentypen values cast to int; null stands for a row
        /// without a type.
        /// </summary>
        public virtual Nullable<int> Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    BeginEdit<Druckvorlage>(CFieldType);
                    _type = value;
                    OnPropertyChanged(null, CFieldType);
                }
            }
        }
        
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<Druckvorlage>(CFieldBezeichnung);
                    // BeginEdit runs before the length check against BezeichnungMaxLength (50).
                    // Because the value is passed by ref, the check can replace what is finally
                    // stored.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }
        public int BezeichnungMaxLength => CBezeichnungMaxLength;

        /// <summary>
        /// Uses exceptOnCut false, so overlong input is shortened and never throws here.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Returns whether the text had to be shortened. A 60-character string with exceptOnCut
        /// false stores its first 50 characters and returns true. With exceptOnCut true it throws
        /// StringPropertyToLongException, and Bezeichnung keeps its old value.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool fieldWasCut;
            var cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out fieldWasCut);
            if (fieldWasCut)
            {
                if (exceptOnCut)
                {
                    throw new StringPropertyToLongException()
                        { PropertyName = CFieldBezeichnung, MaxLength = CBezeichnungMaxLength };
                }
            }
            Bezeichnung = cutString;
            return fieldWasCut;
        }
        
        public virtual Nullable<int> OffSetX
        {
            get { return _offSetX; }
            set
            {
                if (_offSetX != value)
                {
                    BeginEdit<Druckvorlage>(CFieldOffSetX);
                    _offSetX = value;
                    OnPropertyChanged(null, CFieldOffSetX);
                }
            }
        }
        
        public virtual Nullable<int> OffSetY
        {
            get { return _offSetY; }
            set
            {
                if (_offSetY != value)
                {
                    BeginEdit<Druckvorlage>(CFieldOffSetY);
                    _offSetY = value;
                    OnPropertyChanged(null, CFieldOffSetY);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so assigning a new array with the same bytes
                // does not mark the entity as edited.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Druckvorlage>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            return new Druckvorlage();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        #region row version

        /// <summary>
        /// The row version is the timestamp bytes converted to ulong by PocoBase. SetRowVersion
        /// converts back and goes through the property setter, so a differing version is
        /// change-tracked.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        #endregion row version

        #region Navigations

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        #endregion Navigations

        #region Copy
        
        /// <summary>
        /// Copies the backing fields directly, so the destination gets no BeginEdit, no change
        /// notification and no length check. The timestamp array reference is shared, not cloned. A
        /// null destination also fails the type test and throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {         
            Druckvorlage castedDestination = destination as Druckvorlage;
            if (!(destination is Druckvorlage))
            {
                throw new InvalidCastException();
            }

            castedDestination._druckvorlageID = _druckvorlageID;
            castedDestination._type = _type;
            castedDestination._bezeichnung = _bezeichnung;
            castedDestination._offSetX = _offSetX;
            castedDestination._offSetY = _offSetY;
            castedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion Copy

        #region static reader query


        /// <summary>
        /// Liefert den Index des Feldes DruckvorlageID im DbDataReader
        /// </summary>
        public static int IdxDruckvorlageID { get; private set; }

        /// <summary>
        /// Liefert den Index des Feldes Type im DbDataReader
        /// </summary>
        public static int IdxType { get; private set; }

        /// <summary>
        /// Liefert den Index des Feldes Bezeichnung im DbDataReader
        /// </summary>
        public static int IdxBezeichnung { get; private set; }

        /// <summary>
        /// Liefert den Index des Feldes OffSetX im DbDataReader
        /// </summary>
        public static int IdxOffSetX { get; private set; }

        /// <summary>
        /// Liefert den Index des Feldes OffSetY im DbDataReader
        /// </summary>
        public static int IdxOffSetY { get; private set; }

        /// <summary>
        /// Liefert den Index des Feldes SSMA_TimeStamp im DbDataReader
        /// </summary>
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Wenn fuer diese POCO-Klasse eine statische Ermittlung der Feld-Indexe
        /// ueber Reflection eingesetzt wird, enthaelt dieses statische Feld diese Indexwerte.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Returns null until InitFieldIdxDict has run for this type, or after the registered
        /// cleanup has reset it.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }




        /// <summary>
        /// The ordinals are static, so they are built once per type from the first reader seen.
        /// They serve every later load until the cleanup action clears them.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Wenn das Feld bereits belegt ist, dann wurde die Funktion schon einmal ausgefuehrt.
            if (CFieldIdxDict != null) return;
            // The null check is reached only while the cache is still empty. Once it is built, a
            // null reader returns early without an error.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Raeumt das statische Feld CFieldIdxDict auf.
            PocoBase.CleanupList.Add(() => CFieldIdxDict = null);

            // Ab hier ist es auf null
            CFieldIdxDict = new Dictionary<string, int>();
            // Each ordinal is kept both in its Idx property, for direct use while loading, and in
            // the dictionary under its column-name constant.
            IdxDruckvorlageID = reader.GetOrdinal(CFieldDruckvorlageID);
            CFieldIdxDict.Add(CFieldDruckvorlageID, IdxDruckvorlageID);
            IdxType = reader.GetOrdinal(CFieldType);
            CFieldIdxDict.Add(CFieldType, IdxType);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxOffSetX = reader.GetOrdinal(CFieldOffSetX);
            CFieldIdxDict.Add(CFieldOffSetX, IdxOffSetX);
            IdxOffSetY = reader.GetOrdinal(CFieldOffSetY);
            CFieldIdxDict.Add(CFieldOffSetY, IdxOffSetY);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Values go straight into the backing fields, so loading does not begin edits or raise
        /// notifications. Every reader must list the columns at the same ordinals as the first one,
        /// because the cached indexes are reused unchanged.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var pocoReader = new PocoDataReader(reader);
            // The ID is written to the field directly, so the lazy GetNextId assignment in the
            // getter does not apply to a loaded positive ID.
            pocoReader.SetValue(ref _druckvorlageID, IdxDruckvorlageID);
            // Felder ohne NULL-Constraint verwenden
            // Felder mit NULL-Werten muessen nullable sein.
            pocoReader.SetValue(ref _type, IdxType);
            pocoReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            pocoReader.SetValue(ref _offSetX, IdxOffSetX);
            pocoReader.SetValue(ref _offSetY, IdxOffSetY);
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion

        #region LoadDependendEntities

        #endregion
        
        /// <summary>
        /// Quietly does nothing when the entity has no unit of work or no repository can be
        /// obtained, so a caller cannot tell from here whether the add happened.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork == null)
                return;
            var repository = GetRepository<Druckvorlage>();
            if (repository == null)
                return;
            repository.Add(this);
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
    }
}
