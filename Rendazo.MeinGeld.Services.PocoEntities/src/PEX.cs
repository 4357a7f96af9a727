using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Change-tracked yearly value record with ten decimal columns, keyed by its non-nullable
    /// Datum.
    /// </summary>
    public class PEX : PEXBase, IPEXPlain
    {
   private DateTime _datum;
        public const string CFieldDatum = "Datum";
        private decimal _jahr1;
        public const string CFieldJahr1 = "Jahr1";
        private decimal _jahr2;
        public const string CFieldJahr2 = "Jahr2";
        private decimal _jahr3;
        public const string CFieldJahr3 = "Jahr3";
        private decimal _jahr4;
        public const string CFieldJahr4 = "Jahr4";
        private decimal _jahr5;
        public const string CFieldJahr5 = "Jahr5";
        private decimal _jahr6;
        public const string CFieldJahr6 = "Jahr6";
        private decimal _jahr7;
        public const string CFieldJahr7 = "Jahr7";
        private decimal _jahr8;
        public const string CFieldJahr8 = "Jahr8";
        private decimal _jahr9;
        public const string CFieldJahr9 = "Jahr9";
        private decimal _jahr10;
        public const string CFieldJahr10 = "Jahr10";
        private byte[] _sSMA_TimeStamp;
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        
        public override bool HasId()
        {
            // Only IsNew is checked, because there is no generated id; a loaded record always
            // counts as having one.
            return !this.IsNew;
        }

        public override int GetId()
        {
            // The key is the date: its day number (days since 1 January 0001) serves as the id.
            return (int)(Datum.Ticks / TimeSpan.TicksPerDay);
        }

        public virtual DateTime Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                // The MinValue check lets the initial default date still trigger an edit and
                // clamping even when an equal value is assigned.
                if (_datum == DateTime.MinValue || _datum !=  value)
                {
                    BeginEdit<PEX>(CFieldDatum);
                    // Clamped to the range MinPocoDate through MaxPocoDate, for example a value
                    // earlier than MinPocoDate is stored as MinPocoDate.
                    if (value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _datum =  value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }
        
        public virtual decimal Jahr1
        {
            get
            {
                return _jahr1;
            }
            set
            {
                // Decimal comparison goes by value, so 1.0 and 1.00 count as equal and cause no
                // edit. The same applies to Jahr2 through Jahr10.
                if (_jahr1 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr1);
                    _jahr1 = value;
                    OnPropertyChanged(null, CFieldJahr1);
                }
            }
        }
        
        public virtual decimal Jahr2
        {
            get
            {
                return _jahr2;
            }
            set
            {
                if (_jahr2 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr2);
                    _jahr2 = value;
                    OnPropertyChanged(null, CFieldJahr2);
                }
            }
        }
        
        public virtual decimal Jahr3
        {
            get
            {
                return _jahr3;
            }
            set
            {
                if (_jahr3 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr3);
                    _jahr3 = value;
                    OnPropertyChanged(null, CFieldJahr3);
                }
            }
        }
        
        public virtual decimal Jahr4
        {
            get
            {
                return _jahr4;
            }
            set
            {
                if (_jahr4 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr4);
                    _jahr4 = value;
                    OnPropertyChanged(null, CFieldJahr4);
                }
            }
        }
        
        public virtual decimal Jahr5
        {
            get
            {
                return _jahr5;
            }
            set
            {
                if (_jahr5 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr5);
                    _jahr5 = value;
                    OnPropertyChanged(null, CFieldJahr5);
                }
            }
        }
        
        public virtual decimal Jahr6
        {
            get
            {
                return _jahr6;
            }
            set
            {
                if (_jahr6 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr6);
                    _jahr6 = value;
                    OnPropertyChanged(null, CFieldJahr6);
                }
            }
        }
        
        public virtual decimal Jahr7
        {
            get
            {
                return _jahr7;
            }
            set
            {
                if (_jahr7 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr7);
                    _jahr7 = value;
                    OnPropertyChanged(null, CFieldJahr7);
                }
            }
        }
        
        public virtual decimal Jahr8
        {
            get
            {
                return _jahr8;
            }
            set
            {
                if (_jahr8 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr8);
                    _jahr8 = value;
                    OnPropertyChanged(null, CFieldJahr8);
                }
            }
        }
        
        public virtual decimal Jahr9
        {
            get
            {
                return _jahr9;
            }
            set
            {
                if (_jahr9 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr9);
                    _jahr9 = value;
                    OnPropertyChanged(null, CFieldJahr9);
                }
            }
        }
        
        public virtual decimal Jahr10
        {
            get
            {
                return _jahr10;
            }
            set
            {
                if (_jahr10 !=  value)
                {
                    BeginEdit<PEX>(CFieldJahr10);
                    _jahr10 = value;
                    OnPropertyChanged(null, CFieldJahr10);
                }
            }
        }
        
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Content comparison, so an equal array does not start an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<PEX>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            var result = new PEX();
            return result;
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }


        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the raw fields without tracking or clamping. The destination must be a PEX,
        /// otherwise InvalidCastException is thrown.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var destinationPoco = destination as PEX;
            if (!(destination is PEX))
                throw new InvalidCastException();
            destinationPoco._datum = _datum;
            destinationPoco._jahr1 = _jahr1;
            destinationPoco._jahr2 = _jahr2;
            destinationPoco._jahr3 = _jahr3;
            destinationPoco._jahr4 = _jahr4;
            destinationPoco._jahr5 = _jahr5;
            destinationPoco._jahr6 = _jahr6;
            destinationPoco._jahr7 = _jahr7;
            destinationPoco._jahr8 = _jahr8;
            destinationPoco._jahr9 = _jahr9;
            destinationPoco._jahr10 = _jahr10;
            destinationPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        //Indexe der Felder für schnelleren Zugriff
        public static int IdxDatum { get; private set; }
        public static int IdxJahr1 { get; private set; }
        public static int IdxJahr2 { get; private set; }
        public static int IdxJahr3 { get; private set; }
        public static int IdxJahr4 { get; private set; }
        public static int IdxJahr5 { get; private set; }
        public static int IdxJahr6 { get; private set; }
        public static int IdxJahr7 { get; private set; }
        public static int IdxJahr8 { get; private set; }
        public static int IdxJahr9 { get; private set; }
        public static int IdxJahr10 { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
 
        /// <summary>
        /// Ordinal cache shared by all PEX instances; it is cleared through CleanupList.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; } = null;


        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the cache is filled, later readers are assumed to have the same column order.
            if (CFieldIdxDict != null) return;
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            // The cleanup is registered before filling, so a failed GetOrdinal still leaves a way
            // to reset.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();

            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);

            IdxJahr1 = reader.GetOrdinal(CFieldJahr1);
            CFieldIdxDict.Add(CFieldJahr1, IdxJahr1);

            IdxJahr2 = reader.GetOrdinal(CFieldJahr2);
            CFieldIdxDict.Add(CFieldJahr2, IdxJahr2);

            IdxJahr3 = reader.GetOrdinal(CFieldJahr3);
            CFieldIdxDict.Add(CFieldJahr3, IdxJahr3);

            IdxJahr4 = reader.GetOrdinal(CFieldJahr4);
            CFieldIdxDict.Add(CFieldJahr4, IdxJahr4);

            IdxJahr5 = reader.GetOrdinal(CFieldJahr5);
            CFieldIdxDict.Add(CFieldJahr5, IdxJahr5);

            IdxJahr6 = reader.GetOrdinal(CFieldJahr6);
            CFieldIdxDict.Add(CFieldJahr6, IdxJahr6);

            IdxJahr7 = reader.GetOrdinal(CFieldJahr7);
            CFieldIdxDict.Add(CFieldJahr7, IdxJahr7);

            IdxJahr8 = reader.GetOrdinal(CFieldJahr8);
            CFieldIdxDict.Add(CFieldJahr8, IdxJahr8);

            IdxJahr9 = reader.GetOrdinal(CFieldJahr9);
            CFieldIdxDict.Add(CFieldJahr9, IdxJahr9);

            IdxJahr10 = reader.GetOrdinal(CFieldJahr10);
            CFieldIdxDict.Add(CFieldJahr10, IdxJahr10);

            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load fills the ordinal cache; later loads reuse it.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            var preader = new PocoDataReader(reader);
            // Values read from the database are not clamped, unlike values assigned through the
            // Datum setter.
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _jahr1, IdxJahr1);
            preader.SetValue(ref _jahr2, IdxJahr2);
            preader.SetValue(ref _jahr3, IdxJahr3);
            preader.SetValue(ref _jahr4, IdxJahr4);
            preader.SetValue(ref _jahr5, IdxJahr5);
            preader.SetValue(ref _jahr6, IdxJahr6);
            preader.SetValue(ref _jahr7, IdxJahr7);
            preader.SetValue(ref _jahr8, IdxJahr8);
            preader.SetValue(ref _jahr9, IdxJahr9);
            preader.SetValue(ref _jahr10, IdxJahr10);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        public override void AddToRepository()
        {
            // Nothing is added when there is no unit of work or no repository.
            if (UnitOfWork == null) return;
            var rep = GetRepository<PEX>();
            if (rep == null) return;
            rep.Add(this);
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
    }
}
