/*
 * DokumentKeyword holds one keyword entry attached to a document, with an optional address, text
 * value, date, amount and currency, and keeps its foreign-key ids and navigation objects in step
 * with each other. Rows come in through InternalLoadDataFromReader, which writes the fields
 * straight from a DbDataReader using column ordinals cached once per class in static properties.
 * Scalar property setters call BeginEdit before changing a field and OnPropertyChanged after it.
 * The navigation getters lazy-load the parent from the repository whenever the cached object does
 * not match its id. Assigning a navigation object runs a Fixup method that updates the parent's
 * collection and the id, with _settingFK and the lock flags stopping the two sides from undoing
 * each other.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// POCO Entity für ein Stichwort, das an ein Dokument angehängt ist.
	/// </summary>
	public class DokumentKeyword : DokumentKeywordBase,
		//POCO-Entities, die als Stichworte an andere Poco-Entities angehängt werden, müssen IKeywordValueProvider implementieren.  
		// Das Property "Target" verweist dann auf das Poco-Objekt,  an das das Stichwort angehängt werden soll.  Als KeywordID ist dann das Stichwort an zu geben.
		IKeywordValueProvider,
		IDokumentKeywordPlain
	{
		#region Fields

		/// <summary>
		/// Stays zero or negative for a new entity until the DokumentKeywordID getter fetches a
		/// value from GetNextId.
		/// </summary>
		private int _dokumentKeywordID;
		private int? _keywordID;
		private int? _dokumentID;
		private int? _adresseID;
		private string _wert;
		public const int CWertMaxLength = 255;
		DateTime? _datum;
		decimal? _betrag;
		private string _waehrung;
		public const int CWaehrungMaxLength = 10;
		private byte[] _sSMA_TimeStamp;
		/// <summary>
		/// True only while a foreign-key id setter runs; the Fixup methods check it so that
		/// clearing a navigation property from inside an id setter does not reset that id to null.
		/// </summary>
		private bool _settingFK;

		public const string CFieldDokumentKeywordID = "DokumentKeywordID";
		public const string CFieldKeywordID = "KeywordID";
		public const string CFieldDokumentID = "DokumentID";
		public const string CFieldAdresseID = "AdresseID";
		public const string CFieldWert = "Wert";
		public const string CFieldDatum = "Datum";
		public const string CFieldBetrag = "Betrag";
		public const string CFieldWaehrung = "Waehrung";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion

		#region Properties

		/// <summary>
		/// Liefert/setzt das Target, für das dieses DokumentKeyword gilt.  
		/// <seealso cref="IKeywordValueProvider"/> 
		/// Zum Setzen wird auf das DokumentProperty gecastet.
		/// </summary>
		public IKeywordTarget Target
		{
			// The getter only casts; the setter casts to Dokument, so any other IKeywordTarget
			// throws InvalidCastException, while null gets through and clears the document link.
			get { return (IKeywordTarget)Dokument; }
			set { Dokument = (Dokument)value; }
		}

		public override bool HasId()
		{
			// Reads the field rather than the property, so asking whether a new entity has an id
			// never makes one get allocated.
			return (!IsNew) || (_dokumentKeywordID > 0);
		}

		public override int GetId()
		{
			// Goes through the property, so calling this on a new entity without an id allocates
			// one.
			return DokumentKeywordID;
		}
		public virtual int DokumentKeywordID
		{
			get
			{
				// The id is allocated lazily on first read, and only for new entities; loaded rows
				// keep the value read from the database.
				if (_dokumentKeywordID <= 0 && IsNew)
				{
					_dokumentKeywordID = GetNextId(_dokumentKeywordID);
				}
				return _dokumentKeywordID;
			}
			set
			{
				if (_dokumentKeywordID != value)
				{
					BeginEdit<DokumentKeyword>(CFieldDokumentKeywordID);
					_dokumentKeywordID = value;
					OnPropertyChanged(null, CFieldDokumentKeywordID);
				}
			}
		}

		public virtual Int32? KeywordID
		{
			get { return _keywordID; }
			set
			{
				try
				{
					_settingFK = true;
					// Example: KeywordID changes from 5 to 7 while the cached Keyword has id 5;
					// the cached object is dropped so the getter loads id 7. Setting Keyword to
					// null runs FixupKeyword, which removes this entry from the old keyword's
					// collection but leaves the id alone because _settingFK is true.
					if (_keywordID != value)
					{
						BeginEdit<DokumentKeyword>(CFieldKeywordID);
						if (Keyword != null && Keyword.KeywordID != value)
						{
							Keyword = null;
						}
						_keywordID = value;
						OnPropertyChanged(null, CFieldKeywordID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public virtual Int32? DokumentID
		{
			get { return _dokumentID; }
			set
			{
				try
				{
					_settingFK = true;
					// Same pattern as KeywordID: a cached Dokument whose id differs is released
					// first, then the new id is stored.
					if (_dokumentID != value)
					{
						BeginEdit<DokumentKeyword>(CFieldDokumentID);
						if (Dokument != null && Dokument.DokumentID != value)
						{
							Dokument = null;
						}
						_dokumentID = value;
						OnPropertyChanged(null, CFieldDokumentID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public virtual Int32? AdresseID
		{
			get { return _adresseID; }
			set
			{
				try
				{
					_settingFK = true;
					// Same pattern as KeywordID, but FixupAdresse touches no collection on the
					// Adresse side.
					if (_adresseID != value)
					{
						BeginEdit<DokumentKeyword>(CFieldAdresseID);
						if (Adresse != null && Adresse.AdresseID != value)
						{
							Adresse = null;
						}
						_adresseID = value;
						OnPropertyChanged(null, CFieldAdresseID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public virtual String Wert
		{
			get { return _wert; }
			set
			{
				if (_wert != value)
				{
					BeginEdit<DokumentKeyword>(CFieldWert);
					// The length check runs only when the value has actually changed, because it
					// sits after the equality test.
					CheckStringLength(WertMaxLength, ref value, CFieldWert);
					_wert = value;
					OnPropertyChanged(null, CFieldWert);
				}
			}
		}

		public int WertMaxLength
		{
			get { return CWertMaxLength; }
		}

		/// <summary>
		/// Setzt die Wert-Property auf den übergebenen String.
		/// Der String wird falls nötig abgeschnitten; liefert true, falls gekürzt wurde.
		/// </summary>
		public bool SetWertSafe(string newContent)
		{
			return SetWertSafe(newContent, false);
		}

		public bool SetWertSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// Nothing is assigned if exceptOnCut is set and the text had to be cut, because the
			// exception is thrown before Wert is written; otherwise the cut text goes through the
			// normal Wert setter.
			string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CWertMaxLength, out cut);
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = CFieldWert, MaxLength = CWertMaxLength };
			}
			Wert = cutString;
			return cut;
		}
		public virtual DateTime? Datum
		{
			get { return _datum; }
			set
			{
				// A stored DateTime.MinValue re-enters this block even when the same value is
				// assigned again, so it is run through the range clamp. The equality test uses the
				// value before clamping, so assigning an out-of-range date that clamps to the
				// stored date still counts as an edit.
				if (_datum == DateTime.MinValue || _datum != value)
				{
					BeginEdit<DokumentKeyword>(CFieldDatum);
					// Null is stored as it is; only non-null dates are clamped.
					if (value != null)
					{
						// Datumswerte auf den in SQL-Server gültigen Wertebereich kürzen (d.h. keine Exception beim Schreiben der DB)
						if (value < PocoBase.MinPocoDate)
						{
							value = PocoBase.MinPocoDate;
						}
						else if (value > PocoBase.MaxPocoDate)
						{
							value = PocoBase.MaxPocoDate;
						}
					}
					_datum = value;
					OnPropertyChanged(null, CFieldDatum);
				}
			}
		}

		public virtual decimal? Betrag
		{
			get { return _betrag; }
			set
			{
				if (_betrag != value)
				{
					BeginEdit<DokumentKeyword>(CFieldBetrag);
					_betrag = value;
					OnPropertyChanged(null, CFieldBetrag);
				}
			}
		}

		public virtual String Waehrung
		{
			get { return _waehrung; }
			set
			{
				if (_waehrung != value)
				{
					BeginEdit<DokumentKeyword>(CFieldWaehrung);
					// As with Wert, the check applies only to values that actually differ from the
					// stored one.
					CheckStringLength(WaehrungMaxLength, ref value, CFieldWaehrung);
					_waehrung = value;
					OnPropertyChanged(null, CFieldWaehrung);
				}
			}
		}

		public int WaehrungMaxLength
		{
			get { return CWaehrungMaxLength; }
		}

		/// <summary>
		/// Setzt die Waehrung-Property auf den übergebenen String.
		/// Der String wird falls nötig abgeschnitten; liefert true, falls gekürzt wurde.
		/// </summary>
		public bool SetWaehrungSafe(string newContent)
		{
			return SetWaehrungSafe(newContent, false);
		}

		public bool SetWaehrungSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// Same behaviour as SetWertSafe, with the 10-character currency limit.
			string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CWaehrungMaxLength, out cut);
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = CFieldWaehrung, MaxLength = CWaehrungMaxLength };
			}
			Waehrung = cutString;
			return cut;
		}
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				// Byte-Array braucht strukturierten Vergleich; Referenzvergleich scheitert trotz identischem Inhalt :D
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<DokumentKeyword>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		#endregion

		#region Methods

		protected override PocoBase CreatePoco()
		{
			return new DokumentKeyword();
		}

		public override void RestorePocoState()
		{
			// The cached navigation objects are dropped after the base restore, so the getters
			// reload them from the restored ids rather than returning objects that belong to the
			// discarded state.
			base.RestorePocoState();
			_dokument = null;
			_keyword = null;
			_adresse = null;
		}

		protected override ulong GetRowVersion()
		{
			// The optimistic-concurrency row version is the SSMA_TimeStamp bytes read as a 64-bit
			// number; SetRowVersion converts back and assigns through the property setter, so the
			// change is tracked.
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(ulong rowVersion)
		{
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}
		#endregion

		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			// Only the Dokument and Keyword collections are reset. Reading these properties can
			// load the parents from the repository when a UnitOfWork is attached.
			if (Dokument != null)
				Dokument.ResetDokumentKeywords();
			if (Keyword != null)
				Keyword.ResetDokumentKeywords();
		}

		/// <summary>
		///  Kopiert die eigenen Werte in das Zielobjekt, überschreibt dabei alle bisherigen Werte des Ziels
		/// </summary>
		/// <param name="destination">Zielobjekt, auf das der eigene State zu kopieren ist</param>
		public override void CopyTo(IPocoBase destination)
		{
			// A null destination also fails the type test and throws InvalidCastException.
			DokumentKeyword dest = destination as DokumentKeyword;
			if (!(destination is DokumentKeyword))
			{
				throw new InvalidCastException();
			}
			// The fields are copied directly, bypassing the setters, so the destination gets no
			// BeginEdit or change notifications. The cached navigation objects are not copied, so
			// the destination's getters resolve them from the copied ids.
			dest._dokumentKeywordID = _dokumentKeywordID;
			dest._keywordID = _keywordID;
			dest._dokumentID = _dokumentID;
			dest._adresseID = _adresseID;
			dest._wert = _wert;
			dest._datum = _datum;
			dest._betrag = _betrag;
			dest._waehrung = _waehrung;
			dest._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		#region Index-Properties
		#region Spaltenindex-Properties
		/// <summary>
		/// Static ordinals are shared by all instances and are valid only after InitFieldIdxDict
		/// has run; every reader is assumed to have the same column layout.
		/// </summary>
		public static int IdxDokumentKeywordID { get; private set; }
		public static int IdxKeywordID { get; private set; }
		public static int IdxDokumentID { get; private set; }
		public static int IdxAdresseID { get; private set; }
		public static int IdxWert { get; private set; }
		public static int IdxDatum { get; private set; }
		public static int IdxBetrag { get; private set; }
		public static int IdxWaehrung { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		#endregion

		/// <summary>
		/// Maps each column name constant to its ordinal; it stays null until the first load and
		/// again after the registered cleanup runs.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Built only once per class. The cleanup registered next sets the dictionary back to
			// null, so the following load rebuilds it from that load's reader.
			if (CFieldIdxDict != null) { return; }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

			CFieldIdxDict = new Dictionary<string, int>();
			IdxDokumentKeywordID = reader.GetOrdinal(CFieldDokumentKeywordID);
			CFieldIdxDict.Add(CFieldDokumentKeywordID, IdxDokumentKeywordID);
			IdxKeywordID = reader.GetOrdinal(CFieldKeywordID);
			CFieldIdxDict.Add(CFieldKeywordID, IdxKeywordID);
			IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
			CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
			IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
			CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
			IdxWert = reader.GetOrdinal(CFieldWert);
			CFieldIdxDict.Add(CFieldWert, IdxWert);
			IdxDatum = reader.GetOrdinal(CFieldDatum);
			CFieldIdxDict.Add(CFieldDatum, IdxDatum);
			IdxBetrag = reader.GetOrdinal(CFieldBetrag);
			CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
			IdxWaehrung = reader.GetOrdinal(CFieldWaehrung);
			CFieldIdxDict.Add(CFieldWaehrung, IdxWaehrung);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
		#endregion

		/// <summary>
		/// The values are written straight into the fields, so the setters' clamping, length checks
		/// and change events do not apply to loaded data.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}
			PocoDataReader pdr = new PocoDataReader(reader);

			pdr.SetValue(ref _dokumentKeywordID, IdxDokumentKeywordID);
			pdr.SetValue(ref _keywordID, IdxKeywordID);
			pdr.SetValue(ref _dokumentID, IdxDokumentID);
			pdr.SetValue(ref _adresseID, IdxAdresseID);
			pdr.SetValue(ref _wert, IdxWert);
			pdr.SetValue(ref _datum, IdxDatum);
			pdr.SetValue(ref _betrag, IdxBetrag);
			pdr.SetValue(ref _waehrung, IdxWaehrung);
			pdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		#region Linked Entities

		private bool lockDokument;
		private Dokument _dokument;
		/// <summary>
		/// Navigation Property der per Fremdschlüssel assoziierten Dokument-Entity, die null sein kann 
		/// </summary>
		public virtual Dokument Dokument
		{
			get
			{
				// While the setter holds lockDokument, the getter returns the field as it is.
				// Without that, a FixupDokument read taken before DokumentID catches up would see,
				// for example, a new object with id 9 against an old id of 5, and reload id 5.
				// Without a UnitOfWork, only the cached object is returned.
				if (!lockDokument && UnitOfWork != null)
				{
					// The getter reloads only when the cache is empty or holds a different id; a
					// null DokumentID clears the cache instead.
					if (!((_dokument != null && _dokument.DokumentID == DokumentID)))
					{
						if (!DokumentID.HasValue)
						{
							_dokument = null;
						}
						else
						{
							int id = DokumentID.GetValueOrDefault();
							_dokument = GetRepository<Dokument>().GetById(id);
						}
					}
				}
				return _dokument;
			}

			set
			{
				// The old value is read through the getter, so it may be lazy-loaded; this lets
				// FixupDokument remove the entry from the correct previous parent.
				var oldValue = Dokument;
				if (oldValue != value)
				{
					lockDokument = true;
					try
					{
						BeginEdit<DokumentKeyword>("");
						_dokument = value;
						FixupDokument(oldValue);
						OnPropertyChanged(null, "Dokument");
					}
					finally
					{
						lockDokument = false;
					}
				}
			}
		}

		/// <summary>
		///	 Setzt den Wert für die Dokument-Navigation Property, ohne dass die Dokument-Objekt geladen wird 
		///  Vorsicht bei Verwendung: Die Verweise der beteiligten Objekte werden nicht fixiert und addiert.  
		/// </summary>
		public Dokument PreloadDokument
		{
			// Writes only the cache: when UnitOfWork is set, the getter keeps this object only if
			// its DokumentID matches, and replaces it on the next read otherwise.
			get { return _dokument; }
			set { _dokument = value; }
		}

		private bool lockKeyword;
		private Keyword _keyword;
		/// <summary>
		/// Navigation Property der per Fremdschlüssel assoziierten Keyword-Entity, die null sein kann 
		/// </summary>
		public virtual Keyword Keyword
		{
			get
			{
				// Uses the same lock and reload rules as the Dokument getter.
				if (!lockKeyword && UnitOfWork != null)
				{
					if (!((_keyword != null && _keyword.KeywordID == KeywordID)))
					{
						if (!KeywordID.HasValue)
						{
							_keyword = null;
						}
						else
						{
							int id = KeywordID.GetValueOrDefault();
							_keyword = GetRepository<Keyword>().GetById(id);
						}
					}
				}
				return _keyword;
			}

			set
			{
				var oldValue = Keyword;
				if (oldValue != value)
				{
					lockKeyword = true;
					try
					{
						BeginEdit<DokumentKeyword>("");
						_keyword = value;
						FixupKeyword(oldValue);
						OnPropertyChanged(null, "Keyword");
					}
					finally
					{
						lockKeyword = false;
					}
				}
			}
		}

		/// <summary>
		///	 Setzt den Wert für die Keyword-Navigation Property, ohne dass die Keyword-Objekt geladen wird 
		///  Vorsicht bei Verwendung: Die Verweise der beteiligten Objekte werden nicht fixiert und addiert.  
		/// </summary>
		public Keyword PreloadKeyword
		{
			get { return _keyword; }
			set { _keyword = value; }
		}

		private bool lockAdresse;
		private Adresse _adresse;
		/// <summary>
		/// Navigation Property der per Fremdschlüssel assoziierten Adresse-Entity, die null sein kann 
		/// </summary>
		public virtual Adresse Adresse
		{
			get
			{
				// Uses the same lock and reload rules as the Dokument getter.
				if (!lockAdresse && UnitOfWork != null)
				{
					if (!((_adresse != null && _adresse.AdresseID == AdresseID)))
					{
						if (!AdresseID.HasValue)
						{
							_adresse = null;
						}
						else
						{
							int id = AdresseID.GetValueOrDefault();
							_adresse = GetRepository<Adresse>().GetById(id);
						}
					}
				}
				return _adresse;
			}

			set
			{
				var oldValue = Adresse;
				if (oldValue != value)
				{
					lockAdresse = true;
					try
					{
						BeginEdit<DokumentKeyword>("");
						_adresse = value;
						FixupAdresse(oldValue);
						OnPropertyChanged(null, "Adresse");
					}
					finally
					{
						lockAdresse = false;
					}
				}
			}
		}

		/// <summary>
		///	 Setzt den Wert für die Adresse-Navigation Property, ohne dass die Adresse-Objekt geladen wird 
		///  Vorsicht bei Verwendung: Die Verweise der beteiligten Objekte werden nicht fixiert und addiert.  
		/// </summary>
		public Adresse PreloadAdresse
		{
			get { return _adresse; }
			set { _adresse = value; }
		}

		#region Fixup Methods

		protected void FixupDokument(Dokument previousValue)
		{
			// The entry is removed from the old parent only if its collection already exists, so
			// this step never creates the collection.
			if (previousValue != null && (previousValue.DokumentKeywordsNotNull))
			{
				previousValue.DokumentKeywords.Remove(this);
			}

			if (Dokument != null)
			{
				// Then the id is aligned with the new parent; the DokumentID setter finds the
				// cached Dokument already matching the value and leaves it in place.
				Dokument.DokumentKeywords.Add(this);
				if (DokumentID != Dokument.DokumentID)
				{
					DokumentID = Dokument.DokumentID;
				}
			}
			else if (!_settingFK)
			{
				// When the navigation property is cleared outside an id setter, the id follows and
				// becomes null.
				DokumentID = null;
			}
		}

		protected void FixupKeyword(Keyword previousValue)
		{
			if (previousValue != null && (previousValue.DokumentKeywordsNotNull))
			{
				previousValue.DokumentKeywords.Remove(this);
			}

			if (Keyword != null)
			{
				Keyword.DokumentKeywords.Add(this);
				if (KeywordID != Keyword.KeywordID)
				{
					KeywordID = Keyword.KeywordID;
				}
			}
			else if (!_settingFK)
			{
				KeywordID = null;
			}
		}

		protected void FixupAdresse(Adresse previousValue)
		{
			// Only the id is synchronised here; previousValue is not used and no address-side
			// collection is updated.
			if (Adresse != null)
			{
				if (AdresseID != Adresse.AdresseID)
				{
					AdresseID = Adresse.AdresseID;
				}
			}
			else if (!_settingFK)
			{
				AdresseID = null;
			}
		}

		public override void AddToRepository()
		{
			// Does nothing when there is no UnitOfWork or no repository for this type.
			if (UnitOfWork != null)
			{
				var repo = GetRepository<DokumentKeyword>();
				if (repo != null)
				{
					repo.Add(this);
				}
			}
		}

		#region New Linked Entity Support

		public override void UpdateNavPropsOnDelete()
		{
			// Each null assignment runs its Fixup method, which removes this entry from the
			// parents' collections and nulls the matching id.
			base.UpdateNavPropsOnDelete();
			Dokument = null;
			Keyword = null;
			Adresse = null;
		}

		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
			List<ILinkedEntity> entities = new List<ILinkedEntity>();

			// Only parent links are reported, so a request for any other type returns an empty
			// list.
			if (type == LinkedEntityType.All ||
					type == LinkedEntityType.Parents)
			{
				// A link is listed only when its id is set. Entity is read through the getter, so
				// building the list can load the parent from the repository.
				if (DokumentID != null)
				{
					entities.Add(new LinkedEntity()
					{
						Entity = Dokument,
						IsSet = false,
						Name = "Dokument",
						Id = DokumentID,
						IdName = CFieldDokumentID
					});
				}
				if (KeywordID != null)
				{
					entities.Add(new LinkedEntity()
					{
						Entity = Keyword,
						IsSet = false,
						Name = "Keyword",
						Id = KeywordID,
						IdName = CFieldKeywordID
					});
				}
				if (AdresseID != null)
				{
					entities.Add(new LinkedEntity()
					{
						Entity = Adresse,
						IsSet = false,
						Name = "Adresse",
						Id = AdresseID,
						IdName = CFieldAdresseID
					});
				}
			}

			return entities;
		}

		#endregion

		#endregion

		#endregion
	}
}
