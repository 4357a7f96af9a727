/*
 * Holds one row of online history: an account, a date, an action, an error status, two free texts
 * and a row-version byte array. Data enters either through the property setters, which call
 * BeginEdit before a change and OnPropertyChanged after it, or in bulk from a DbDataReader, which
 * writes the backing fields directly. Column ordinals are read once from the first reader and kept
 * in static members that all instances share. The byte-array timestamp is converted to and from a
 * UInt64 row version.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using Rendazo.Utils.Classes;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
	using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Collections;

	public class OnlineHistory : OnlineHistoryBase, IOnlineHistoryPlain
	{
		private int _onlineHistoryID;
		private string _konto;
		public const int CKontoMaxLength = 70;
		private DateTime? _datum;
		private string _aktion;
		public const int CAktionMaxLength = 255;
		private string _fehlerstatus;
		public const int CFehlerstatusMaxLength = 50;
		private string _info;
		private string _mText2;
		private byte[] _sSMA_TimeStamp;

		#region InfoWithBR

		public string InfoWithBR
		{
			get
			{
				// Returns null when Info is null. Only "\n" is replaced, so
				// "a\r\nb" becomes "a\r[br]b".
				return this.Info == null ? null : this.Info.Replace("\n", "[br]");
			}
		}
		#endregion

		#region IPoco-Members
		public override bool HasId()
		{
			// Reads the field, not the property, so unlike GetId it never triggers id assignment.
			// True for any entity that is not new, or for a new one that already holds a positive
			// id.
			return !IsNew || _onlineHistoryID > 0;
		}

		public override int GetId()
		{
			return OnlineHistoryID;
		}






		public const string CFieldOnlineHistoryID = "OnlineHistoryID";
		public virtual int OnlineHistoryID
		{
			get
			{
				// Reading the id of a new entity that has no positive id assigns one through
				// GetNextId. A getter call can therefore change state, and it does so without
				// BeginEdit or a change notification.
				if (_onlineHistoryID <= 0 && IsNew)
				{
					_onlineHistoryID = GetNextId(_onlineHistoryID);
				}
				return _onlineHistoryID;
			}
			set
			{
				if (_onlineHistoryID != value)
				{
					// BeginEdit runs while the field still holds the old value, and
					// OnPropertyChanged runs only after the assignment; the other setters keep the
					// same order.
					BeginEdit<OnlineHistory>(CFieldOnlineHistoryID);
					_onlineHistoryID = value;
					OnPropertyChanged(null, CFieldOnlineHistoryID);
				}
			}
		}


		public const string CFieldKonto = "Konto";
		public virtual string Konto
		{
			get
			{
				return _konto;
			}
			set
			{
				if (_konto != value)
				{
					BeginEdit<OnlineHistory>(CFieldKonto);
					// The value is passed by ref, so the stored string is whatever
					// CheckStringLength leaves in it, not necessarily the caller's argument.
					CheckStringLength(KontoMaxLength, ref value, CFieldKonto);
					_konto = value;

					OnPropertyChanged(null, CFieldKonto);
				}
			}
		}

		public int KontoMaxLength
		{
			get
			{
				return CKontoMaxLength;
			}
		}

		public bool SetKontoSafe(string newContent)
		{
			return SetKontoSafe(newContent, false);
		}

		public bool SetKontoSafe(string newContent, bool exceptOnCut)
		{
			bool blnCutOccurred;
			// The out flag reports whether CutStringToLength shortened the input to 70 characters;
			// the method returns that flag.
			var content = Utils.CutStringToLength(newContent, CKontoMaxLength, out blnCutOccurred);
			if (blnCutOccurred && exceptOnCut)
			{
				// Thrown before the assignment, so Konto keeps its previous value when exceptOnCut
				// is true and the input was too long.
				throw new StringPropertyToLongException { PropertyName = Konto, MaxLength = CKontoMaxLength };
			}
			Konto = content;
			return blnCutOccurred;
		}



		public const string CFieldDatum = "Datum";
		public virtual DateTime? Datum
		{
			get
			{
				return _datum;
			}
			set
			{
        // A field holding DateTime.MinValue is always re-set, even to the same value. The
        // comparison uses the unclamped value: if the field already holds MinPocoDate and an
        // earlier date is set, BeginEdit and the notification still fire although the stored date
        // does not change.
        if (_datum == DateTime.MinValue || _datum != value)
        {
          BeginEdit<OnlineHistory>(CFieldDatum);
          if (value != null)
          {
            // Clamps non-null dates into the range MinPocoDate to MaxPocoDate; null is stored as
            // is.
            if (value < PocoBase.MinPocoDate)
              value = PocoBase.MinPocoDate;
            else if (value > PocoBase.MaxPocoDate)
              value = PocoBase.MaxPocoDate;
          }
          _datum = value;
          OnPropertyChanged(null, CFieldDatum);
        }
      }
    }


		public const string CFieldAktion = "Aktion";
		public virtual string Aktion
		{
			get
			{
				return _aktion;
			}
			set
			{
				if (_aktion != value)
				{
					BeginEdit<OnlineHistory>(CFieldAktion);
					CheckStringLength(AktionMaxLength, ref value, CFieldAktion);
					_aktion = value;

					OnPropertyChanged(null, CFieldAktion);
				}
			}
		}

		public int AktionMaxLength
		{
			get
			{
				return CAktionMaxLength;
			}
		}

		public bool SetAktionSafe(string newContent)
		{
			return SetAktionSafe(newContent, false);
		}

		public bool SetAktionSafe(string newContent, bool exceptOnCut)
		{
			bool blnCutOccurred;
			// Same pattern as SetKontoSafe, with a limit of 255 characters.
			var content = Utils.CutStringToLength(newContent, CAktionMaxLength, out blnCutOccurred);
			if (blnCutOccurred && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = Aktion, MaxLength = CAktionMaxLength };
			}
			Aktion = content;
			return blnCutOccurred;
		}



		public const string CFieldFehlerstatus = "Fehlerstatus";
		public virtual string Fehlerstatus
		{
			get
			{
				return _fehlerstatus;
			}
			set
			{
				if (_fehlerstatus != value)
				{
					BeginEdit<OnlineHistory>(CFieldFehlerstatus);
					CheckStringLength(FehlerstatusMaxLength, ref value, CFieldFehlerstatus);
					_fehlerstatus = value;

					OnPropertyChanged(null, CFieldFehlerstatus);
				}
			}
		}

		public int FehlerstatusMaxLength
		{
			get
			{
				return CFehlerstatusMaxLength;
			}
		}

		public bool SetFehlerstatusSafe(string newContent)
		{
			return SetFehlerstatusSafe(newContent, false);
		}

		public bool SetFehlerstatusSafe(string newContent, bool exceptOnCut)
		{
			bool blnCutOccurred;
			// Same pattern as SetKontoSafe, with a limit of 50 characters.
			var content = Utils.CutStringToLength(newContent, CFehlerstatusMaxLength, out blnCutOccurred);
			if (blnCutOccurred && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = Fehlerstatus, MaxLength = CFehlerstatusMaxLength };
			}
			Fehlerstatus = content;
			return blnCutOccurred;
		}



		public const string CFieldInfo = "Info";
		public virtual string Info
		{
			get
			{
				return _info;
			}
			set
			{
				if (_info != value)
				{
					BeginEdit<OnlineHistory>(CFieldInfo);
					_info = value;

					OnPropertyChanged(null, CFieldInfo);
				}
			}
		}

		public bool SetInfoSafe(string newContent)
		{
			return SetInfoSafe(newContent, false);
		}

		/// <summary>
		/// Info has no length limit, so exceptOnCut is ignored and the result is always false.
		/// </summary>
		public bool SetInfoSafe(string newContent, bool exceptOnCut)
		{
			Info = newContent;
			return false;
		}


		public const string CFieldMText2 = "MText2";
		public virtual string MText2
		{
			get
			{
				return _mText2;
			}
			set
			{
				if (_mText2 != value)
				{
					BeginEdit<OnlineHistory>(CFieldMText2);
					_mText2 = value;

					OnPropertyChanged(null, CFieldMText2);
				}
			}
		}

		public bool SetMText2Safe(string newContent)
		{
			return SetMText2Safe(newContent, false);
		}

		/// <summary>
		/// Like SetInfoSafe, this never cuts or throws and always returns false.
		/// </summary>
		public bool SetMText2Safe(string newContent, bool exceptOnCut)
		{
			MText2 = newContent;
			return false;
		}



		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Arrays are compared by content, so a new array with the same bytes raises no
				// edit or notification. Two nulls count as equal.
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<OnlineHistory>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;

					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}



		protected override PocoBase CreatePoco()
		{
			return new OnlineHistory();
		}

		public override void RestorePocoState()
		{
			base.RestorePocoState();
		}

		/// <summary>
		/// The concurrency row version is derived from the timestamp bytes; SetRowVersion writes it
		/// back through the property, which raises the usual notification.
		/// </summary>
		protected override UInt64 GetRowVersion()
		{
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		public override void CopyTo(IPocoBase destination)
		{
			// Null or any other type raises InvalidCastException.
			var dest = destination as OnlineHistory;
			if (dest == null)
			{
				throw new InvalidCastException();
			}

			// Fields are copied directly, bypassing the setters: no BeginEdit, clamping, length
			// checks or notifications. The timestamp array is shared by reference, not cloned.
			dest._onlineHistoryID = _onlineHistoryID;
			dest._konto = _konto;
			dest._datum = _datum;
			dest._aktion = _aktion;
			dest._fehlerstatus = _fehlerstatus;
			dest._info = _info;
			dest._mText2 = _mText2;
			dest._sSMA_TimeStamp = _sSMA_TimeStamp;
		}
		#endregion

		#region Field IDX
		/// <summary>
		/// Static column ordinals shared by every instance; InitFieldIdxDict fills them from the
		/// first reader.
		/// </summary>
		public static int IdxOnlineHistoryID { get; private set; }
		public static int IdxKonto { get; private set; }
		public static int IdxDatum { get; private set; }
		public static int IdxAktion { get; private set; }
		public static int IdxFehlerstatus { get; private set; }
		public static int IdxInfo { get; private set; }
		public static int IdxMText2 { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }

		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Once built, the dictionary is reused for every later reader, so those readers must
			// return the columns in the same order.
			if (CFieldIdxDict != null)
			{
				return;
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// The registered cleanup only nulls the dictionary, which makes the next load re-read
			// all ordinals; the Idx properties are then overwritten.
			PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
			CFieldIdxDict = new Dictionary<string,int>();

			// GetOrdinal throws when the reader has no column with this name.
			IdxOnlineHistoryID = reader.GetOrdinal(CFieldOnlineHistoryID);
			CFieldIdxDict.Add(CFieldOnlineHistoryID, IdxOnlineHistoryID);
			IdxKonto = reader.GetOrdinal(CFieldKonto);
			CFieldIdxDict.Add(CFieldKonto, IdxKonto);
			IdxDatum = reader.GetOrdinal(CFieldDatum);
			CFieldIdxDict.Add(CFieldDatum, IdxDatum);
			IdxAktion = reader.GetOrdinal(CFieldAktion);
			CFieldIdxDict.Add(CFieldAktion, IdxAktion);
			IdxFehlerstatus = reader.GetOrdinal(CFieldFehlerstatus);
			CFieldIdxDict.Add(CFieldFehlerstatus, IdxFehlerstatus);
			IdxInfo = reader.GetOrdinal(CFieldInfo);
			CFieldIdxDict.Add(CFieldInfo, IdxInfo);
			IdxMText2 = reader.GetOrdinal(CFieldMText2);
			CFieldIdxDict.Add(CFieldMText2, IdxMText2);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// Ordinals are resolved lazily on the first load.
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}

			var dr = new PocoDataReader(reader);
			// Values go straight into the backing fields by ref, so loading raises no
			// notifications and skips date clamping and length checks.
			dr.SetValue(ref _onlineHistoryID, IdxOnlineHistoryID);
			dr.SetValue(ref _konto, IdxKonto);
			dr.SetValue(ref _datum, IdxDatum);
			dr.SetValue(ref _aktion, IdxAktion);
			dr.SetValue(ref _fehlerstatus, IdxFehlerstatus);
			dr.SetValue(ref _info, IdxInfo);
			dr.SetValue(ref _mText2, IdxMText2);
			dr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
		#endregion

		#region AddToRepository / UpdateNavPropsOnDelete
		public override void AddToRepository()
		{
			// Does nothing when there is no unit of work or no repository for OnlineHistory.
			if (UnitOfWork != null)
			{
				var repository = GetRepository<OnlineHistory>();
				if (repository != null)
				{
					repository.Add(this);
				}
			}
		}


		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
		}

		#endregion
	}
}
