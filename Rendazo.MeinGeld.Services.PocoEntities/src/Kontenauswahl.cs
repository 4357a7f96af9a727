/*
 * Kontenauswahl is an entity row with an optional module number, a byte payload and a row-version
 * timestamp. It is filled from a DbDataReader: the first load builds a static map of column name
 * to ordinal, and each load then copies the four columns straight into the fields. Writing the
 * fields directly bypasses BeginEdit and change notification, which only the property setters
 * trigger. ModulEnum and DataAsString are typed views over Modul and Data and route writes through
 * those setters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
   public class Kontenauswahl : KontenauswahlBase, IKontenauswahlPlain
   {
      private int _kontenauswahlID;
      private int? _modul;
      private byte[] _data;
      private byte[] _sSMA_TimeStamp;

      public const string CFieldKontenauswahlID = "KontenauswahlID";
      public const string CFieldModul = "Modul";
      public const string CFieldData = "Data";
      public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

      #region Field properties

      public KontoAuswahlModule ModulEnum
      {
         get
         {
            // A null Modul reads as NichtDefiniert. Any non-null integer is cast unchecked, so a
            // number outside the enum comes back as an undefined enum value.
            return Modul.HasValue
               ? (KontoAuswahlModule)Modul
               : KontoAuswahlModule.NichtDefiniert;
         }
         set
         {
            // Writing any enum value, NichtDefiniert included, stores a non-null number, so a null
            // Modul is not restored through this property.
            Modul = (int)value;
         }
      }

      public string DataAsString
      {
         get
         {
            // A null payload reads as an empty string, and the setter stores null for a null or
            // empty string, so the two convert into each other.
            return (Data != null)
               ? global::Rendazo.Utils.Classes.Utils.ByteArrayToString(Data)
               : string.Empty;
         }
         set
         {
            Data = string.IsNullOrEmpty(value)
               ? null
               : global::Rendazo.Utils.Classes.Utils.StringToByteArray(value);
         }
      }

      public override Boolean HasId()
      {
         // Loaded entities count as having an id whatever its value. New ones count only once a
         // positive id is in the field. This reads the field, not the property, so it never draws
         // an id.
         return !IsNew || (_kontenauswahlID > 0);
      }

      public override Int32 GetId()
      {
         return KontenauswahlID;
      }

      public virtual Int32 KontenauswahlID
      {
         get
         {
            // Reading the id of a new entity whose field is 0 or negative draws one from GetNextId
            // and keeps it. It writes the field directly, so no BeginEdit or change notification
            // happens.
            if ((_kontenauswahlID <= 0) && IsNew)
            {
               _kontenauswahlID = GetNextId(_kontenauswahlID);
            }
            return _kontenauswahlID;
         }
         set
         {
            // Assigning the same value does nothing. Otherwise BeginEdit runs before the field is
            // overwritten, so it is called while the old value is still in place.
            if (_kontenauswahlID != value)
            {
               BeginEdit<Kontenauswahl>(CFieldKontenauswahlID);
               _kontenauswahlID = value;
               OnPropertyChanged(null, CFieldKontenauswahlID);
            }
         }
      }

      public virtual Int32? Modul
      {
         get
         {
            return _modul;
         }
         set
         {
            if (_modul != value)
            {
               BeginEdit<Kontenauswahl>(CFieldModul);
               _modul = value;
               OnPropertyChanged(null, CFieldModul);
            }
         }
      }

      public virtual Byte[] Data
      {
         get
         {
            return _data;
         }
         set
         {
            // The byte comparison is by content, so a new array with identical bytes is not a
            // change. Two nulls are also equal.
            if (! StructuralComparisons.StructuralEqualityComparer.Equals(_data, value))
            {
               BeginEdit<Kontenauswahl>(CFieldData);
               _data = value;
               OnPropertyChanged(null, CFieldData);
            }
         }
      }

      public virtual Byte[] SSMA_TimeStamp
      {
         get
         {
            return _sSMA_TimeStamp;
         }
         set
         {
            if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
            {
               BeginEdit<Kontenauswahl>(CFieldSSMA_TimeStamp);
               _sSMA_TimeStamp = value;
               OnPropertyChanged(null, CFieldSSMA_TimeStamp);
            }
         }
      }

      protected override PocoBase CreatePoco()
      {
         return new Kontenauswahl();
      }

      public override void RestorePocoState()
      {
         base.RestorePocoState();
      }

      // UInt64 interne Darstellung des TimeStamps byte[]
      protected override UInt64 GetRowVersion()
      {
         return ConvertByteArrayToUInt64(SSMA_TimeStamp);
      }

      // UInt64 interne Darstellung des TimeStamps byte[] setzt den UInt64 Userdarstellung
      protected override void SetRowVersion(UInt64 rowVersion)
      {
         // This goes through the SSMA_TimeStamp setter, so a changed row version opens an edit and
         // raises a notification.
         SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
      }
      #endregion

      public override void ResetDependendSets()
      {
         base.ResetDependendSets();
      }

      public override void CopyTo(IPocoBase destination)
      {
         Kontenauswahl dest = destination as Kontenauswahl;
         // A null or foreign destination fails this test and throws. The two byte arrays are
         // copied by reference, so source and destination share them afterwards.
         if (destination is Kontenauswahl == false)
         {
            throw new InvalidCastException();
         }
         dest._kontenauswahlID = _kontenauswahlID;
         dest._modul = _modul;
         dest._data = _data;
         dest._sSMA_TimeStamp = _sSMA_TimeStamp;
      }

      #region

      public static Int32 IdxKontenauswahlID { get; private set; }
      public static Int32 IdxModul { get; private set; }
      public static Int32 IdxData { get; private set; }
      public static Int32 IdxSSMA_TimeStamp { get; private set; }
      public static Dictionary<String, Int32> CFieldIdxDict { get; private set; }

      protected override Dictionary<String, Int32> GetFieldIdxDict()
      {
         return CFieldIdxDict;
      }

      protected override void InitFieldIdxDict(DbDataReader reader)
      {
         // The map and the Idx properties are static, built once per type and reused for every
         // later reader. Those readers are therefore expected to expose the same columns.
         if (CFieldIdxDict != null)
         {
            return;
         }
         if (reader == null)
         {
            throw new ArgumentNullException("reader");
         }
         // The registered cleanup clears the map, so the next load rebuilds it from whatever
         // reader it gets.
         PocoBase.CleanupList.Add(
            () =>
            {
               CFieldIdxDict = null;
            });

         CFieldIdxDict = new Dictionary<String, Int32>();
         IdxKontenauswahlID = reader.GetOrdinal(CFieldKontenauswahlID);
         CFieldIdxDict.Add(CFieldKontenauswahlID, IdxKontenauswahlID);

         IdxModul = reader.GetOrdinal(CFieldModul);
         CFieldIdxDict.Add(CFieldModul, IdxModul);

         IdxData = reader.GetOrdinal(CFieldData);
         CFieldIdxDict.Add(CFieldData, IdxData);

         IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
         CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      }

      protected override void InternalLoadDataFromReader(DbDataReader reader)
      {
         // Ensures the Idx ordinals are set before the reads below use them.
         if (CFieldIdxDict == null)
         {
            InitFieldIdxDict(reader);
         }

         PocoDataReader dataReader = new PocoDataReader(reader);
         dataReader.SetValue(ref _kontenauswahlID, IdxKontenauswahlID);
         dataReader.SetValue(ref _modul, IdxModul);
         dataReader.SetValue(ref _data, IdxData);
         dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
      }
      #endregion

      #region Repository Actions

      public override void AddToRepository()
      {
         // Without a UnitOfWork or a repository, adding is silently skipped.
         if (UnitOfWork != null)
         {
            var repos = GetRepository<Kontenauswahl>();
            if (repos != null)
            {
               repos.Add(this);
            }
         }
      }

      /// <summary>
      /// Referenz dieses Datensatzes in verknüpften Datensätzen auf null setzen
      /// </summary>
      public override void UpdateNavPropsOnDelete()
      {
         base.UpdateNavPropsOnDelete();
      }
      #endregion
   }
}
