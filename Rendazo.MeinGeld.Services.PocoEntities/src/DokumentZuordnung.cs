/*
 * Holds one document-assignment row as a set of independent nullable foreign keys, each paired
 * with a lazily loaded navigation object. Setting a key drops a cached object whose ID no longer
 * matches it. Setting a navigation object moves this entry from the old object's collection to the
 * new one's, and the Fixup methods copy the new object's ID back into the key. A shared _settingFK
 * flag and one lock flag per navigation keep the key side and the object side from undoing each
 * other. Rows are read through column ordinals cached in static members on the first load. Target
 * and DisplayedText derive a label from four of the keys.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Nothing here limits how many keys may be set at once, so one entry can point at several
	/// targets. Only AdresseID, BuchungID, KontoID and DokumentFKID feed Target and DisplayedText;
	/// the other keys affect only linking, copying and deletion.
	/// </summary>
	public class DokumentZuordnung : DokumentZuordnungBase, IAssignmentValueProvider, IDokumentZuordnungPlain
    {
		/// <summary>
		/// Backing value for Target. The getter overwrites it whenever one of the four checked keys
		/// is non-null, so a value assigned through the setter survives only while all four are
		/// null.
		/// </summary>
		private DocumentTarget _target;
		/// <summary>
		/// Cached label; a null or empty value makes the DisplayedText getter recompute it from the
		/// keys on the next read.
		/// </summary>
		private string _displayedText;
		#region fields
		/// <summary>
		/// Primary key; 0 or less on a new entity means no ID has been allocated yet (see the
		/// DokumentZuordnungID getter).
		/// </summary>
		private int _dokumentZuordnungID;
		private int? _dokumentID;
		private int? _buchungID;
		private int? _adresseID;
		private int? _kontoID;
		private int? _verbraucherID;
		private int? _fahrzeugID;
		private int? _wertpapierID;
		private int? _wertpapierOrderID;
		private int? _finanzplanID;
		private int? _regelID;
		private int? _dokumentFKID;
		private int? _terminID;
		private int? _vertragID;
		/// <summary>
		/// Row-version bytes; GetRowVersion and SetRowVersion convert them to and from a ulong for
		/// the base class's row-version check.
		/// </summary>
		private byte[] _sSMA_TimeStamp;
		#endregion
		#region field names
		/// <summary>
		/// These names serve as reader column names for GetOrdinal, as keys of CFieldIdxDict, and
		/// as the property names passed to BeginEdit and OnPropertyChanged, so renaming one changes
		/// all three uses.
		/// </summary>
		public const string CFieldDokumentZuordnungID = @"DokumentZuordnungID";
		public const string CFieldDokumentID = @"DokumentID";
		public const string CFieldBuchungID = @"BuchungID";
		public const string CFieldAdresseID = @"AdresseID";
		public const string CFieldKontoID = @"KontoID";
		public const string CFieldVerbraucherID = @"VerbraucherID";
		public const string CFieldFahrzeugID = @"FahrzeugID";
		public const string CFieldWertpapierID = @"WertpapierID";
		public const string CFieldWertpapierOrderID = @"WertpapierOrderID";
		public const string CFieldFinanzplanID = @"FinanzplanID";
		public const string CFieldRegelID = @"RegelID";
		public const string CFieldDokumentFKID = @"DokumentFKID";
		public const string CFieldTerminID = @"TerminID";
		public const string CFieldVertragID = @"VertragID";
		public const string CFieldSSMA_TimeStamp = @"SSMA_TimeStamp";
		#endregion
		/// <summary>
		/// Each lock flag is true only while the matching navigation setter runs. During that time
		/// the getter returns the cached field untouched; otherwise the getter calls inside the
		/// Fixup method would see the still-old key and reload the old object over the value just
		/// assigned.
		/// </summary>
		private bool lockAdresse = false;
		private Adresse _adresse;


		private bool lockBuchung = false;
		private Buchung _buchung;


		private bool lockDokument = false;
		private Dokument _dokument;


		private bool lockFPlanMaster = false;
		private FPlanMaster _fPlanMaster;


		private bool lockKonto = false;
		private Konto _konto;


		private bool lockRegelverwaltung = false;
		private Regelverwaltung _regelverwaltung;


		private bool lockTermin = false;
		private Termin _termin;


		private bool lockWertpapier = false;
		private Wertpapier _wertpapier;


		private bool lockVdSwhZaehler = false;
		private VdSwhZaehler _vdSwhZaehler;


		private bool lockVDAutoTyp = false;
		private VDAutoTyp _vDAutoTyp;


		private bool lockDepotOrder = false;
		private DepotOrder _depotOrder;


		private bool lockDokumentVerknuepfung = false;
		private Dokument _dokumentVerknuepfung;


		private bool lockVertrag = false;
		private Vertrag _vertrag;


		/// <summary>
		/// True while any key setter runs. If a key setter nulls a mismatched navigation object,
		/// the Fixup method sees this flag and skips writing null back into the key. That nested
		/// write would also run the key setter's finally block and clear the flag before the outer
		/// setter finishes.
		/// </summary>
		bool _settingFK = false;

		#region Pocohashtable

        
        /// <summary>
        /// The four checks have no else, so the last non-null key wins. For example, AdresseID = 4
        /// with DokumentFKID = 9 gives DocumentTarget.Dokument. With none of the four set, the last
        /// assigned or default value is returned.
        /// </summary>
        public DocumentTarget Target 
        {
            get
            { 
                if (_adresseID != null) _target= DocumentTarget.Adresse;
                if (_buchungID != null) _target=DocumentTarget.Buchung;
                if (_kontoID != null) _target=DocumentTarget.Konto;
                if (_dokumentFKID != null) _target=DocumentTarget.Dokument; 
                return _target;
            }
            set
            {
                // Clearing DisplayedText makes its getter rebuild the label on the next read; this
                // also raises a DisplayedText change before the Target change.
                _target = value;
                DisplayedText = string.Empty;
                OnPropertyChanged(null, "Target");
            }
        }

        /// <summary>
        /// The label comes from the same four keys in the same precedence as Target. Reading a
        /// navigation property here may load the object from the repository through the UnitOfWork.
        /// </summary>
        public string DisplayedText
        {
            get
            {
                // Recomputed only while empty, so a label built earlier stays after the keys
                // change until the Target setter or this setter clears it. With none of the four
                // keys set, the stored value is returned as it is.
                if (string.IsNullOrEmpty(_displayedText))
                {
                    if (_adresseID!= null )      _displayedText = Adresse.SpeichernUnter;
                    if (_buchungID != null)      _displayedText = Buchung.Empfaenger;
                    if (_kontoID != null)        _displayedText = Konto.Kontoname;
                    if (_dokumentFKID != null )  _displayedText = DokumentVerknuepfung.Name;
                }
                return _displayedText;
            }
            set
            {
                _displayedText = value;
                OnPropertyChanged(null, "DisplayedText");
            }
        }


        /// <summary>
        /// The base step runs first. Each navigation is then set to null, so this entry leaves the
        /// related object's collection and its key becomes null through the Fixup method.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            base.DoBeforeDelete();
            Dokument = null;
            {
                Adresse = null;
                // The counter is lowered before Buchung is cleared, because the object is reached
                // only through the reference that the next line drops. Reading Buchung here may
                // load it by BuchungID.
                if (Buchung != null) 
                    Buchung.AnzahlDokumente--;
                Buchung = null;
                DokumentVerknuepfung = null;
                VDAutoTyp = null;
                FPlanMaster = null;
                Konto = null;
                Regelverwaltung = null;
                Termin = null;
                VdSwhZaehler = null;
                Wertpapier = null;
                DepotOrder = null;
           }

        }

		/// <summary>
		/// Another name for Vertrag; reads and writes go through the same lazy loading and
		/// FixupVertrag.
		/// </summary>
		public Vertrag VertragVerknuepfung
        {
            get { return Vertrag; }
            set{ Vertrag = value; }
        }



		#endregion

		#region PK
		/// <summary>
		/// Reads the field rather than the property, so this check never triggers ID allocation. A
		/// persisted entity counts as having an ID even when it is 0; a new one counts only once
		/// the ID is positive.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _dokumentZuordnungID > 0;
		}

		/// <summary>
		/// Goes through the property, so on a new entity without an ID this allocates one via
		/// GetNextId.
		/// </summary>
		public override int GetId()
		{
			return this.DokumentZuordnungID;
		}
		#endregion

		#region Properties


		public virtual int DokumentZuordnungID
		{
			get
			{
				// A new entity gets an ID on the first read and keeps it, since the field is then
				// positive. A persisted entity with 0 keeps returning 0.
				if (_dokumentZuordnungID <= 0 && IsNew)
				{
					_dokumentZuordnungID = GetNextId(this._dokumentZuordnungID);
				}
				return _dokumentZuordnungID;
			}
			set
			{
				// An equal value skips BeginEdit and the change notification, so assigning the
				// same ID does not mark the entity as edited.
				if (this._dokumentZuordnungID != value)
				{
					BeginEdit<DokumentZuordnung>(CFieldDokumentZuordnungID);
					this._dokumentZuordnungID = value;
					OnPropertyChanged(null, CFieldDokumentZuordnungID); 
				}
			}
		}
		public virtual int? DokumentID
		{
			get
			{
				return _dokumentID;
			}
			set
			{
				try
				{
					// Every key setter follows the same pattern. Set _settingFK, and stop early if
					// the value is equal. Otherwise call BeginEdit while the field still holds the
					// old key, drop the navigation object if its ID differs from the new key, then
					// store the key and notify.
					_settingFK = true;
					if (this._dokumentID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldDokumentID);
						// Reading Dokument here may first load the object for the old key. An
						// object whose ID already equals the new key is kept. This is the case
						// when FixupDokument calls this setter after a navigation assignment, so
						// that object is not unlinked again.
						if (this.Dokument != null && this.Dokument.DokumentID != value)
						{
							this.Dokument = null;
						}
						this._dokumentID = value;
						OnPropertyChanged(null, CFieldDokumentID); 
					}
				}
				finally
				{
					// The flag is cleared even when BeginEdit or the navigation change throws, so
					// later navigation clears can again null the key.
					_settingFK = false;
				}
			}
		}
		public virtual int? BuchungID
		{
			get
			{
				return _buchungID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._buchungID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldBuchungID);
						// Example: BuchungID goes from 3 to 8 while Buchung holds ID 3. The object
						// is set to null, which removes this entry from its collection; because
						// _settingFK is true, the key is not nulled, and the field then becomes 8.
						if (this.Buchung != null && this.Buchung.BuchungID != value)
						{
							this.Buchung = null;
						}
						this._buchungID = value;
						OnPropertyChanged(null, CFieldBuchungID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? AdresseID
		{
			get
			{
				return _adresseID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._adresseID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldAdresseID);
						if (this.Adresse != null && this.Adresse.AdresseID != value)
						{
							this.Adresse = null;
						}
						this._adresseID = value;
						OnPropertyChanged(null, CFieldAdresseID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? KontoID
		{
			get
			{
				return _kontoID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._kontoID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldKontoID);
						if (this.Konto != null && this.Konto.KontoID != value)
						{
							this.Konto = null;
						}
						this._kontoID = value;
						OnPropertyChanged(null, CFieldKontoID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? VerbraucherID
		{
			get
			{
				return _verbraucherID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._verbraucherID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldVerbraucherID);
						// VerbraucherID is paired with VdSwhZaehler, matched against its
						// ZaehlerId.
						if (this.VdSwhZaehler != null && this.VdSwhZaehler.ZaehlerId != value)
						{
							this.VdSwhZaehler = null;
						}
						this._verbraucherID = value;
						OnPropertyChanged(null, CFieldVerbraucherID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? FahrzeugID
		{
			get
			{
				return _fahrzeugID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._fahrzeugID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldFahrzeugID);
						// FahrzeugID is paired with VDAutoTyp, matched against VDAutoTypID.
						if (this.VDAutoTyp != null && this.VDAutoTyp.VDAutoTypID != value)
						{
							this.VDAutoTyp = null;
						}
						this._fahrzeugID = value;
						OnPropertyChanged(null, CFieldFahrzeugID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? WertpapierID
		{
			get
			{
				return _wertpapierID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._wertpapierID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldWertpapierID);
						if (this.Wertpapier != null && this.Wertpapier.WertpapierID != value)
						{
							this.Wertpapier = null;
						}
						this._wertpapierID = value;
						OnPropertyChanged(null, CFieldWertpapierID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? WertpapierOrderID
		{
			get
			{
				return _wertpapierOrderID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._wertpapierOrderID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldWertpapierOrderID);
						// WertpapierOrderID is paired with DepotOrder, matched against
						// DepotOrderID.
						if (this.DepotOrder != null && this.DepotOrder.DepotOrderID != value)
						{
							this.DepotOrder = null;
						}
						this._wertpapierOrderID = value;
						OnPropertyChanged(null, CFieldWertpapierOrderID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? FinanzplanID
		{
			get
			{
				return _finanzplanID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._finanzplanID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldFinanzplanID);
						// FinanzplanID is paired with FPlanMaster, matched against FPlanMasterID.
						if (this.FPlanMaster != null && this.FPlanMaster.FPlanMasterID != value)
						{
							this.FPlanMaster = null;
						}
						this._finanzplanID = value;
						OnPropertyChanged(null, CFieldFinanzplanID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? RegelID
		{
			get
			{
				return _regelID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._regelID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldRegelID);
						// RegelID is paired with Regelverwaltung, matched against
						// RegelverwaltungID.
						if (this.Regelverwaltung != null && this.Regelverwaltung.RegelverwaltungID != value)
						{
							this.Regelverwaltung = null;
						}
						this._regelID = value;
						OnPropertyChanged(null, CFieldRegelID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? DokumentFKID
		{
			get
			{
				return _dokumentFKID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._dokumentFKID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldDokumentFKID);
						// DokumentFKID points to a second Dokument, exposed as
						// DokumentVerknuepfung and kept apart from DokumentID and the Dokument
						// property.
						if (this.DokumentVerknuepfung != null && this.DokumentVerknuepfung.DokumentID != value)
						{
							this.DokumentVerknuepfung = null;
						}
						this._dokumentFKID = value;
						OnPropertyChanged(null, CFieldDokumentFKID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? TerminID
		{
			get
			{
				return _terminID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._terminID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldTerminID);
						if (this.Termin != null && this.Termin.TerminID != value)
						{
							this.Termin = null;
						}
						this._terminID = value;
						OnPropertyChanged(null, CFieldTerminID); 
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		public virtual int? VertragID
		{
			get
			{
				return _vertragID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (this._vertragID != value)
					{
						BeginEdit<DokumentZuordnung>(CFieldVertragID);
						if (this.Vertrag != null && this.Vertrag.VertragID != value)
						{
							this.Vertrag = null;
						}
						this._vertragID = value;
						OnPropertyChanged(null, CFieldVertragID); 
					}
				}
				finally
				{
					_settingFK = false;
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
				// Byte arrays are compared by content. A new array with the same bytes causes no
				// edit, and two nulls count as equal.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value))
				{
					BeginEdit<DokumentZuordnung>(CFieldSSMA_TimeStamp);
					this._sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		#endregion

		#region CreatePoco
		/// <summary>
		/// Returns an empty instance of this concrete type for base-class code that needs to create
		/// one.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new DokumentZuordnung();
		}
		#endregion

		#region RestorePocoState
		/// <summary>
		/// After the base class restores the field values, every cached navigation object is
		/// dropped. Each is then rebuilt from the restored keys on its next read, when a UnitOfWork
		/// is present. Without this, a cached instance whose ID matches a restored key would be
		/// kept.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
			_adresse = null;

			_buchung = null;

			_dokument = null;

			_fPlanMaster = null;

			_konto = null;

			_regelverwaltung = null;

			_termin = null;

			_wertpapier = null;

			_vdSwhZaehler = null;

			_vDAutoTyp = null;

			_depotOrder = null;

			_dokumentVerknuepfung = null;

			_vertrag = null;

		}
		#endregion

		#region RowVersion Check

		protected override ulong GetRowVersion()
		{
			// The row version is derived from the timestamp bytes by the base class's conversion
			// helper.
			return ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
		}

		protected override void SetRowVersion(ulong rowVersion)
		{
			// Goes through the property, so a different version passes BeginEdit and raises a
			// change notification.
			this.SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}
		#endregion

		#region CopyTo
		/// <summary>
		/// For each related object that can be reached, resets the collection that holds
		/// DokumentZuordnung entries. Reading each property may load the object from the repository
		/// first; objects that resolve to null are skipped.
		/// </summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			Adresse val;
			val = this.Adresse;
			if (val != null)
				val.ResetDokumentZuordnungSet();
			Buchung val2;
			val2 = this.Buchung;
			if (val2 != null)
				val2.ResetDokumentZuordnungSet();
			Dokument val3;
			// For Dokument the collection is DokumentZuordnungs, the one FixupDokument fills.
			val3 = this.Dokument;
			if (val3 != null)
				val3.ResetDokumentZuordnungs();
			FPlanMaster val4;
			val4 = this.FPlanMaster;
			if (val4 != null)
				val4.ResetDokumentZuordnungs();
			Konto val5;
			val5 = this.Konto;
			if (val5 != null)
				val5.ResetDokumentZuordnungSet();
			Regelverwaltung val6;
			val6 = this.Regelverwaltung;
			if (val6 != null)
				val6.ResetDokumentZuordnungs();
			Termin val7;
			val7 = this.Termin;
			if (val7 != null)
				val7.ResetDokumentZuordnungSet();
			Wertpapier val8;
			val8 = this.Wertpapier;
			if (val8 != null)
				val8.ResetDokumentZuordnungs();
			VdSwhZaehler val9;
			val9 = this.VdSwhZaehler;
			if (val9 != null)
				val9.ResetDokumentZuordnungSet();
			VDAutoTyp val10;
			val10 = this.VDAutoTyp;
			if (val10 != null)
				val10.ResetDokumentZuordnungSet();
			DepotOrder val11;
			val11 = this.DepotOrder;
			if (val11 != null)
				val11.ResetDokumentZuordnungSet();
			// This is the same Dokument type as above but reached through DokumentFKID. It resets
			// DokumentZuordnungSet, the collection FixupDokumentVerknuepfung fills, not
			// DokumentZuordnungs.
			Dokument val12;
			val12 = this.DokumentVerknuepfung;
			if (val12 != null)
				val12.ResetDokumentZuordnungSet();
			Vertrag val13;
			val13 = this.Vertrag;
			if (val13 != null)
				val13.ResetDokumentZuordnungSet();
		}
		/// <summary>
		/// Copies only the scalar fields, writing them directly. No BeginEdit, notification or
		/// navigation fixup runs on the destination, and its cached navigation objects, _target and
		/// _displayedText are left as they were.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
            var typedDestination = destination as DokumentZuordnung;
            // A null destination or one of any other type ends in InvalidCastException.
            if (typedDestination == null)
			{
				throw new InvalidCastException();
			}
			typedDestination._dokumentZuordnungID = this._dokumentZuordnungID;
			typedDestination._dokumentID = this._dokumentID;
			typedDestination._buchungID = this._buchungID;
			typedDestination._adresseID = this._adresseID;
			typedDestination._kontoID = this._kontoID;
			typedDestination._verbraucherID = this._verbraucherID;
			typedDestination._fahrzeugID = this._fahrzeugID;
			typedDestination._wertpapierID = this._wertpapierID;
			typedDestination._wertpapierOrderID = this._wertpapierOrderID;
			typedDestination._finanzplanID = this._finanzplanID;
			typedDestination._regelID = this._regelID;
			typedDestination._dokumentFKID = this._dokumentFKID;
			typedDestination._terminID = this._terminID;
			typedDestination._vertragID = this._vertragID;
			// Only the array reference is assigned, so source and destination share one timestamp
			// array.
			typedDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
		}
		#endregion
		#region Table columns
		/// <summary>
		/// Column ordinals are taken from the first reader that initializes CFieldIdxDict and are
		/// shared by every instance. Readers used later are read at these same positions.
		/// </summary>
		public static int IdxDokumentZuordnungID { get; private set; }
		public static int IdxDokumentID { get; private set; }
		public static int IdxBuchungID { get; private set; }
		public static int IdxAdresseID { get; private set; }
		public static int IdxKontoID { get; private set; }
		public static int IdxVerbraucherID { get; private set; }
		public static int IdxFahrzeugID { get; private set; }
		public static int IdxWertpapierID { get; private set; }
		public static int IdxWertpapierOrderID { get; private set; }
		public static int IdxFinanzplanID { get; private set; }
		public static int IdxRegelID { get; private set; }
		public static int IdxDokumentFKID { get; private set; }
		public static int IdxTerminID { get; private set; }
		public static int IdxVertragID { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		#endregion


		#region CFieldIdxDict
		/// <summary>
		/// Maps each column name to its ordinal; null until the first load and again after the
		/// registered cleanup runs.
		/// </summary>
		public static Dictionary<String,Int32> CFieldIdxDict { get; private set; }

		protected override Dictionary<String, Int32> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}
		#endregion

		#region InitFieldIdxDict
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Once the dictionary exists, later readers are ignored, so only the first reader's
			// column layout counts.
			if (CFieldIdxDict != null)
			{
				return;
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// The cleanup delegate only nulls the dictionary. The next load then rebuilds it and
			// overwrites the Idx properties from the new reader.
			CleanupList.Add(delegate { CFieldIdxDict = null; });
			CFieldIdxDict = new Dictionary<string, int>();

			// GetOrdinal looks each column up by name, so the reader must contain every column
			// listed in the field-name constants.
			IdxDokumentZuordnungID = reader.GetOrdinal(CFieldDokumentZuordnungID);
			CFieldIdxDict.Add(CFieldDokumentZuordnungID, IdxDokumentZuordnungID);
			IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
			CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
			IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
			CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
			IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
			CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
			IdxKontoID = reader.GetOrdinal(CFieldKontoID);
			CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
			IdxVerbraucherID = reader.GetOrdinal(CFieldVerbraucherID);
			CFieldIdxDict.Add(CFieldVerbraucherID, IdxVerbraucherID);
			IdxFahrzeugID = reader.GetOrdinal(CFieldFahrzeugID);
			CFieldIdxDict.Add(CFieldFahrzeugID, IdxFahrzeugID);
			IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
			CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);
			IdxWertpapierOrderID = reader.GetOrdinal(CFieldWertpapierOrderID);
			CFieldIdxDict.Add(CFieldWertpapierOrderID, IdxWertpapierOrderID);
			IdxFinanzplanID = reader.GetOrdinal(CFieldFinanzplanID);
			CFieldIdxDict.Add(CFieldFinanzplanID, IdxFinanzplanID);
			IdxRegelID = reader.GetOrdinal(CFieldRegelID);
			CFieldIdxDict.Add(CFieldRegelID, IdxRegelID);
			IdxDokumentFKID = reader.GetOrdinal(CFieldDokumentFKID);
			CFieldIdxDict.Add(CFieldDokumentFKID, IdxDokumentFKID);
			IdxTerminID = reader.GetOrdinal(CFieldTerminID);
			CFieldIdxDict.Add(CFieldTerminID, IdxTerminID);
			IdxVertragID = reader.GetOrdinal(CFieldVertragID);
			CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
		#endregion

		#region InternalLoadDataFromReader
		/// <summary>
		/// Values go straight into the fields through PocoDataReader, bypassing the setters. No
		/// BeginEdit, change notification or navigation sync happens while loading. Cached
		/// navigation objects stay as they are until a getter finds their ID differs from the
		/// loaded key.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}
			var preader = new PocoDataReader(reader);
			preader.SetValue(ref _dokumentZuordnungID, IdxDokumentZuordnungID);
			preader.SetValue(ref _dokumentID, IdxDokumentID);
			preader.SetValue(ref _buchungID, IdxBuchungID);
			preader.SetValue(ref _adresseID, IdxAdresseID);
			preader.SetValue(ref _kontoID, IdxKontoID);
			preader.SetValue(ref _verbraucherID, IdxVerbraucherID);
			preader.SetValue(ref _fahrzeugID, IdxFahrzeugID);
			preader.SetValue(ref _wertpapierID, IdxWertpapierID);
			preader.SetValue(ref _wertpapierOrderID, IdxWertpapierOrderID);
			preader.SetValue(ref _finanzplanID, IdxFinanzplanID);
			preader.SetValue(ref _regelID, IdxRegelID);
			preader.SetValue(ref _dokumentFKID, IdxDokumentFKID);
			preader.SetValue(ref _terminID, IdxTerminID);
			preader.SetValue(ref _vertragID, IdxVertragID);
			preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
		#endregion

		#region Navigation Properties


		/// <summary>
		/// The getter has three cases. When locked or without a UnitOfWork, it returns the cache as
		/// it is, so a preloaded object shows through. When the key is set and the cache is null or
		/// carries another ID, it loads the object by key. When the key is null, it clears the
		/// cache. Example: AdresseID = 7 with a cached Adresse of ID 3 loads ID 7.
		/// </summary>
		public virtual Adresse Adresse
		{
			get
			{
				if (!lockAdresse && UnitOfWork != null && ((_adresse == null || !(_adresse.AdresseID == (AdresseID ?? 0))) && AdresseID != null))
				{
					// The ?? 0 fallback never applies here, because this branch requires AdresseID
					// to be non-null.
					_adresse = GetRepository<Adresse>().GetById(AdresseID??0);
				}
				else if (!lockAdresse && UnitOfWork != null && AdresseID == null)
				{
					_adresse = null;
				}
				return _adresse;
			}
			set
			{
				// The old value is read through the getter, so it may be loaded first. The
				// comparison is by reference, so assigning the same instance does nothing.
				var oldValue = this.Adresse;
				if (oldValue != value)
				{
					lockAdresse = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_adresse = value;
						// The lock is still on, so inside the Fixup the Adresse getter returns the
						// new value. The AdresseID setter it triggers then finds a matching ID and
						// keeps the object.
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
        /// Writes the cache directly, with no edit, fixup or key change. With a UnitOfWork, the
        /// getter later replaces the value if its ID differs from AdresseID, or nulls it if
        /// AdresseID is null.
        /// </summary>
        public Adresse PreloadAdresse
        {
		    set { _adresse = value; }
		    get { return _adresse; }
		}
		public virtual Buchung Buchung
		{
			get
			{
				// Same lazy-load rules as Adresse, keyed by BuchungID.
				if (!lockBuchung && UnitOfWork != null && ((_buchung == null || !(_buchung.BuchungID == (BuchungID ?? 0))) && BuchungID != null))
				{
					_buchung = GetRepository<Buchung>().GetById(BuchungID??0);
				}
				else if (!lockBuchung && UnitOfWork != null && BuchungID == null)
				{
					_buchung = null;
				}
				return _buchung;
			}
			set
			{
				var oldValue = this.Buchung;
				if (oldValue != value)
				{
					lockBuchung = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_buchung = value;
						FixupBuchung(oldValue);
						OnPropertyChanged(null, "Buchung"); 
					}
					finally
					{
						lockBuchung = false;
                    }
				}
			}
		}

        public Buchung PreloadBuchung
        {
		    set { _buchung = value; }
		    get { return _buchung; }
		}
		public virtual Dokument Dokument
		{
			get
			{
				// Loaded by DokumentID; DokumentVerknuepfung loads the same type by DokumentFKID,
				// and the two caches are independent.
				if (!lockDokument && UnitOfWork != null && ((_dokument == null || !(_dokument.DokumentID == (DokumentID ?? 0))) && DokumentID != null))
				{
					_dokument = GetRepository<Dokument>().GetById(DokumentID??0);
				}
				else if (!lockDokument && UnitOfWork != null && DokumentID == null)
				{
					_dokument = null;
				}
				return _dokument;
			}
			set
			{
				var oldValue = this.Dokument;
				if (oldValue != value)
				{
					lockDokument = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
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

        public Dokument PreloadDokument
        {
		    set { _dokument = value; }
		    get { return _dokument; }
		}
		public virtual FPlanMaster FPlanMaster
		{
			get
			{
				// The key here is FinanzplanID, compared with FPlanMasterID.
				if (!lockFPlanMaster && UnitOfWork != null && ((_fPlanMaster == null || !(_fPlanMaster.FPlanMasterID == (FinanzplanID ?? 0))) && FinanzplanID != null))
				{
					_fPlanMaster = GetRepository<FPlanMaster>().GetById(FinanzplanID??0);
				}
				else if (!lockFPlanMaster && UnitOfWork != null && FinanzplanID == null)
				{
					_fPlanMaster = null;
				}
				return _fPlanMaster;
			}
			set
			{
				var oldValue = this.FPlanMaster;
				if (oldValue != value)
				{
					lockFPlanMaster = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_fPlanMaster = value;
						FixupFPlanMaster(oldValue);
						OnPropertyChanged(null, "FPlanMaster"); 
					}
					finally
					{
						lockFPlanMaster = false;
                    }
				}
			}
		}

        public FPlanMaster PreloadFPlanMaster
        {
		    set { _fPlanMaster = value; }
		    get { return _fPlanMaster; }
		}
		public virtual Konto Konto
		{
			get
			{
				if (!lockKonto && UnitOfWork != null && ((_konto == null || !(_konto.KontoID == (KontoID ?? 0))) && KontoID != null))
				{
					_konto = GetRepository<Konto>().GetById(KontoID??0);
				}
				else if (!lockKonto && UnitOfWork != null && KontoID == null)
				{
					_konto = null;
				}
				return _konto;
			}
			set
			{
				var oldValue = this.Konto;
				if (oldValue != value)
				{
					lockKonto = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_konto = value;
						FixupKonto(oldValue);
						OnPropertyChanged(null, "Konto"); 
					}
					finally
					{
						lockKonto = false;
                    }
				}
			}
		}

        public Konto PreloadKonto
        {
		    set { _konto = value; }
		    get { return _konto; }
		}
		public virtual Regelverwaltung Regelverwaltung
		{
			get
			{
				// The key here is RegelID, compared with RegelverwaltungID.
				if (!lockRegelverwaltung && UnitOfWork != null && ((_regelverwaltung == null || !(_regelverwaltung.RegelverwaltungID == (RegelID ?? 0))) && RegelID != null))
				{
					_regelverwaltung = GetRepository<Regelverwaltung>().GetById(RegelID??0);
				}
				else if (!lockRegelverwaltung && UnitOfWork != null && RegelID == null)
				{
					_regelverwaltung = null;
				}
				return _regelverwaltung;
			}
			set
			{
				var oldValue = this.Regelverwaltung;
				if (oldValue != value)
				{
					lockRegelverwaltung = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_regelverwaltung = value;
						FixupRegelverwaltung(oldValue);
						OnPropertyChanged(null, "Regelverwaltung"); 
					}
					finally
					{
						lockRegelverwaltung = false;
                    }
				}
			}
		}

        public Regelverwaltung PreloadRegelverwaltung
        {
		    set { _regelverwaltung = value; }
		    get { return _regelverwaltung; }
		}
		public virtual Termin Termin
		{
			get
			{
				if (!lockTermin && UnitOfWork != null && ((_termin == null || !(_termin.TerminID == (TerminID ?? 0))) && TerminID != null))
				{
					_termin = GetRepository<Termin>().GetById(TerminID??0);
				}
				else if (!lockTermin && UnitOfWork != null && TerminID == null)
				{
					_termin = null;
				}
				return _termin;
			}
			set
			{
				var oldValue = this.Termin;
				if (oldValue != value)
				{
					lockTermin = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_termin = value;
						FixupTermin(oldValue);
						OnPropertyChanged(null, "Termin"); 
					}
					finally
					{
						lockTermin = false;
                    }
				}
			}
		}

        public Termin PreloadTermin
        {
		    set { _termin = value; }
		    get { return _termin; }
		}
		public virtual Wertpapier Wertpapier
		{
			get
			{
				if (!lockWertpapier && UnitOfWork != null && ((_wertpapier == null || !(_wertpapier.WertpapierID == (WertpapierID ?? 0))) && WertpapierID != null))
				{
					_wertpapier = GetRepository<Wertpapier>().GetById(WertpapierID??0);
				}
				else if (!lockWertpapier && UnitOfWork != null && WertpapierID == null)
				{
					_wertpapier = null;
				}
				return _wertpapier;
			}
			set
			{
				var oldValue = this.Wertpapier;
				if (oldValue != value)
				{
					lockWertpapier = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_wertpapier = value;
						FixupWertpapier(oldValue);
						OnPropertyChanged(null, "Wertpapier"); 
					}
					finally
					{
						lockWertpapier = false;
                    }
				}
			}
		}

        public Wertpapier PreloadWertpapier
        {
		    set { _wertpapier = value; }
		    get { return _wertpapier; }
		}
		public virtual VdSwhZaehler VdSwhZaehler
		{
			get
			{
				// The key here is VerbraucherID, compared with ZaehlerId and passed to GetById.
				if (!lockVdSwhZaehler && UnitOfWork != null && ((_vdSwhZaehler == null || !(_vdSwhZaehler.ZaehlerId == (VerbraucherID ?? 0))) && VerbraucherID != null))
				{
					_vdSwhZaehler = GetRepository<VdSwhZaehler>().GetById(VerbraucherID??0);
				}
				else if (!lockVdSwhZaehler && UnitOfWork != null && VerbraucherID == null)
				{
					_vdSwhZaehler = null;
				}
				return _vdSwhZaehler;
			}
			set
			{
				var oldValue = this.VdSwhZaehler;
				if (oldValue != value)
				{
					lockVdSwhZaehler = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_vdSwhZaehler = value;
						FixupVdSwhZaehler(oldValue);
						OnPropertyChanged(null, "VdSwhZaehler"); 
					}
					finally
					{
						lockVdSwhZaehler = false;
                    }
				}
			}
		}

        public VdSwhZaehler PreloadVdSwhZaehler
        {
		    set { _vdSwhZaehler = value; }
		    get { return _vdSwhZaehler; }
		}
		public virtual VDAutoTyp VDAutoTyp
		{
			get
			{
				// The key here is FahrzeugID, compared with VDAutoTypID.
				if (!lockVDAutoTyp && UnitOfWork != null && ((_vDAutoTyp == null || !(_vDAutoTyp.VDAutoTypID == (FahrzeugID ?? 0))) && FahrzeugID != null))
				{
					_vDAutoTyp = GetRepository<VDAutoTyp>().GetById(FahrzeugID??0);
				}
				else if (!lockVDAutoTyp && UnitOfWork != null && FahrzeugID == null)
				{
					_vDAutoTyp = null;
				}
				return _vDAutoTyp;
			}
			set
			{
				var oldValue = this.VDAutoTyp;
				if (oldValue != value)
				{
					lockVDAutoTyp = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_vDAutoTyp = value;
						FixupVDAutoTyp(oldValue);
						OnPropertyChanged(null, "VDAutoTyp"); 
					}
					finally
					{
						lockVDAutoTyp = false;
                    }
				}
			}
		}

        public VDAutoTyp PreloadVDAutoTyp
        {
		    set { _vDAutoTyp = value; }
		    get { return _vDAutoTyp; }
		}
		public virtual DepotOrder DepotOrder
		{
			get
			{
				// The key here is WertpapierOrderID, compared with DepotOrderID.
				if (!lockDepotOrder && UnitOfWork != null && ((_depotOrder == null || !(_depotOrder.DepotOrderID == (WertpapierOrderID ?? 0))) && WertpapierOrderID != null))
				{
					_depotOrder = GetRepository<DepotOrder>().GetById(WertpapierOrderID??0);
				}
				else if (!lockDepotOrder && UnitOfWork != null && WertpapierOrderID == null)
				{
					_depotOrder = null;
				}
				return _depotOrder;
			}
			set
			{
				var oldValue = this.DepotOrder;
				if (oldValue != value)
				{
					lockDepotOrder = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_depotOrder = value;
						FixupDepotOrder(oldValue);
						OnPropertyChanged(null, "DepotOrder"); 
					}
					finally
					{
						lockDepotOrder = false;
                    }
				}
			}
		}

        public DepotOrder PreloadDepotOrder
        {
		    set { _depotOrder = value; }
		    get { return _depotOrder; }
		}
		public virtual Dokument DokumentVerknuepfung
		{
			get
			{
				// The key here is DokumentFKID; the object comes from the same Dokument repository
				// as the Dokument property.
				if (!lockDokumentVerknuepfung && UnitOfWork != null && ((_dokumentVerknuepfung == null || !(_dokumentVerknuepfung.DokumentID == (DokumentFKID ?? 0))) && DokumentFKID != null))
				{
					_dokumentVerknuepfung = GetRepository<Dokument>().GetById(DokumentFKID??0);
				}
				else if (!lockDokumentVerknuepfung && UnitOfWork != null && DokumentFKID == null)
				{
					_dokumentVerknuepfung = null;
				}
				return _dokumentVerknuepfung;
			}
			set
			{
				var oldValue = this.DokumentVerknuepfung;
				if (oldValue != value)
				{
					lockDokumentVerknuepfung = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_dokumentVerknuepfung = value;
						FixupDokumentVerknuepfung(oldValue);
						OnPropertyChanged(null, "DokumentVerknuepfung"); 
					}
					finally
					{
						lockDokumentVerknuepfung = false;
                    }
				}
			}
		}

        public Dokument PreloadDokumentVerknuepfung
        {
		    set { _dokumentVerknuepfung = value; }
		    get { return _dokumentVerknuepfung; }
		}
		public virtual Vertrag Vertrag
		{
			get
			{
				// The key here is VertragID; VertragVerknuepfung reads and writes this same
				// property.
				if (!lockVertrag && UnitOfWork != null && ((_vertrag == null || !(_vertrag.VertragID == (VertragID ?? 0))) && VertragID != null))
				{
					_vertrag = GetRepository<Vertrag>().GetById(VertragID??0);
				}
				else if (!lockVertrag && UnitOfWork != null && VertragID == null)
				{
					_vertrag = null;
				}
				return _vertrag;
			}
			set
			{
				var oldValue = this.Vertrag;
				if (oldValue != value)
				{
					lockVertrag = true;
					try
					{
						// Exakt einen Begin-Edit-Call absetzen, um den Neuzugriff der Poco-Klsse zu markieren.
						// Vorher muss der eigentliche POCO-Inhalt aber unverndert bleiben, damit die vollstndige
						// Liste der genderten Daten weiterhin erkennbar ist.
						BeginEdit<DokumentZuordnung>("");
						_vertrag = value;
						FixupVertrag(oldValue);
						OnPropertyChanged(null, "Vertrag"); 
					}
					finally
					{
						lockVertrag = false;
                    }
				}
			}
		}

        public Vertrag PreloadVertrag
        {
		    set { _vertrag = value; }
		    get { return _vertrag; }
		}
		#endregion

		#region Fixup methods

		/// <summary>
		/// Keeps both sides of the relation in step. This entry is removed from the previous
		/// object's set only when that set reports itself present, and is added to the new object's
		/// set. The new object's ID is then copied into the key, or the key is nulled when the
		/// object was cleared outside a key setter.
		/// </summary>
		protected void FixupAdresse(Adresse previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (Adresse != null)
			{
				Adresse.DokumentZuordnungSet.Add(this);
				// Example: assigning an Adresse with ID 12 while AdresseID is 5 runs the AdresseID
				// setter with 12. Inside it, the locked Adresse getter returns the new object, its
				// ID matches, and the object is kept.
				if (AdresseID!=Adresse.AdresseID)
				{
					AdresseID = Adresse.AdresseID;
				}
			}
			else if (!_settingFK)
			{
				// Skipped when a key setter caused the clear, because that setter writes the new
				// key itself.
				AdresseID = null;
			}
		}

		protected void FixupBuchung(Buchung previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (Buchung != null)
			{
				Buchung.DokumentZuordnungSet.Add(this);
				if (BuchungID!=Buchung.BuchungID)
				{
					BuchungID = Buchung.BuchungID;
				}
			}
			else if (!_settingFK)
			{
				BuchungID = null;
			}
		}

		/// <summary>
		/// Dokument keeps these entries in DokumentZuordnungs, not in DokumentZuordnungSet.
		/// </summary>
		protected void FixupDokument(Dokument previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungsNotNull)
			{
				previousValue.DokumentZuordnungs.Remove(this);
			}

			if (Dokument != null)
			{
				Dokument.DokumentZuordnungs.Add(this);
				if (DokumentID!=Dokument.DokumentID)
				{
					DokumentID = Dokument.DokumentID;
				}
			}
			else if (!_settingFK)
			{
				DokumentID = null;
			}
		}

		/// <summary>
		/// FPlanMaster, Regelverwaltung and Wertpapier also use a DokumentZuordnungs collection;
		/// the other related types use DokumentZuordnungSet.
		/// </summary>
		protected void FixupFPlanMaster(FPlanMaster previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungsNotNull)
			{
				previousValue.DokumentZuordnungs.Remove(this);
			}

			if (FPlanMaster != null)
			{
				FPlanMaster.DokumentZuordnungs.Add(this);
				if (FinanzplanID!=FPlanMaster.FPlanMasterID)
				{
					FinanzplanID = FPlanMaster.FPlanMasterID;
				}
			}
			else if (!_settingFK)
			{
				FinanzplanID = null;
			}
		}

		protected void FixupKonto(Konto previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (Konto != null)
			{
				Konto.DokumentZuordnungSet.Add(this);
				if (KontoID!=Konto.KontoID)
				{
					KontoID = Konto.KontoID;
				}
			}
			else if (!_settingFK)
			{
				KontoID = null;
			}
		}

		protected void FixupRegelverwaltung(Regelverwaltung previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungsNotNull)
			{
				previousValue.DokumentZuordnungs.Remove(this);
			}

			if (Regelverwaltung != null)
			{
				Regelverwaltung.DokumentZuordnungs.Add(this);
				if (RegelID!=Regelverwaltung.RegelverwaltungID)
				{
					RegelID = Regelverwaltung.RegelverwaltungID;
				}
			}
			else if (!_settingFK)
			{
				RegelID = null;
			}
		}

		protected void FixupTermin(Termin previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (Termin != null)
			{
				Termin.DokumentZuordnungSet.Add(this);
				if (TerminID!=Termin.TerminID)
				{
					TerminID = Termin.TerminID;
				}
			}
			else if (!_settingFK)
			{
				TerminID = null;
			}
		}

		protected void FixupWertpapier(Wertpapier previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungsNotNull)
			{
				previousValue.DokumentZuordnungs.Remove(this);
			}

			if (Wertpapier != null)
			{
				Wertpapier.DokumentZuordnungs.Add(this);
				if (WertpapierID!=Wertpapier.WertpapierID)
				{
					WertpapierID = Wertpapier.WertpapierID;
				}
			}
			else if (!_settingFK)
			{
				WertpapierID = null;
			}
		}

		protected void FixupVdSwhZaehler(VdSwhZaehler previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (VdSwhZaehler != null)
			{
				VdSwhZaehler.DokumentZuordnungSet.Add(this);
				// The VdSwhZaehler's ZaehlerId becomes VerbraucherID.
				if (VerbraucherID!=VdSwhZaehler.ZaehlerId)
				{
					VerbraucherID = VdSwhZaehler.ZaehlerId;
				}
			}
			else if (!_settingFK)
			{
				VerbraucherID = null;
			}
		}

		protected void FixupVDAutoTyp(VDAutoTyp previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (VDAutoTyp != null)
			{
				VDAutoTyp.DokumentZuordnungSet.Add(this);
				if (FahrzeugID!=VDAutoTyp.VDAutoTypID)
				{
					FahrzeugID = VDAutoTyp.VDAutoTypID;
				}
			}
			else if (!_settingFK)
			{
				FahrzeugID = null;
			}
		}

		protected void FixupDepotOrder(DepotOrder previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (DepotOrder != null)
			{
				DepotOrder.DokumentZuordnungSet.Add(this);
				if (WertpapierOrderID!=DepotOrder.DepotOrderID)
				{
					WertpapierOrderID = DepotOrder.DepotOrderID;
				}
			}
			else if (!_settingFK)
			{
				WertpapierOrderID = null;
			}
		}

		/// <summary>
		/// The same Dokument type as FixupDokument, but this entry goes into DokumentZuordnungSet.
		/// One Dokument can therefore list an entry under two relations.
		/// </summary>
		protected void FixupDokumentVerknuepfung(Dokument previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (DokumentVerknuepfung != null)
			{
				DokumentVerknuepfung.DokumentZuordnungSet.Add(this);
				if (DokumentFKID!=DokumentVerknuepfung.DokumentID)
				{
					DokumentFKID = DokumentVerknuepfung.DokumentID;
				}
			}
			else if (!_settingFK)
			{
				DokumentFKID = null;
			}
		}

		protected void FixupVertrag(Vertrag previousValue)
		{
			if (previousValue != null && previousValue.DokumentZuordnungSetNotNull)
			{
				previousValue.DokumentZuordnungSet.Remove(this);
			}

			if (Vertrag != null)
			{
				Vertrag.DokumentZuordnungSet.Add(this);
				if (VertragID!=Vertrag.VertragID)
				{
					VertragID = Vertrag.VertragID;
				}
			}
			else if (!_settingFK)
			{
				VertragID = null;
			}
		}


		#endregion
		#region neue Methoden

		/// <summary>
		/// Registers this entity with the repository of its UnitOfWork. Without a UnitOfWork or a
		/// repository, nothing happens.
		/// </summary>
		public override void AddToRepository()
		{
		    if (UnitOfWork != null)
		    {
		        var repo = GetRepository<global::Rendazo.MeinGeld.Services.PocoEntities.DokumentZuordnung>();
		        if (repo != null)
		        {
		            repo.Add(this);
		        }
		    }
		}

		#endregion
		#region UpdateNavPropsOnDelete
        /// <summary>
        /// After the base step, all thirteen navigation properties are set to null. Each setter may
        /// first load the old object, removes this entry from its collection and nulls the key.
        /// Unlike DoBeforeDelete, no counter on Buchung is changed here.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            Adresse = null;
            Buchung = null;
            Dokument = null;
            FPlanMaster = null;
            Konto = null;
            Regelverwaltung = null;
            Termin = null;
            Wertpapier = null;
            VdSwhZaehler = null;
            VDAutoTyp = null;
            DepotOrder = null;
            DokumentVerknuepfung = null;
            Vertrag = null;
        }
        #endregion

		#region GetLinkedEntities
        /// <summary>
        /// Only All and Parents return entries; any other type gives an empty list. An entry is
        /// added only for a key that has a value. Reading Entity can load the object from the
        /// repository. The skipNullSets flag does not change the result.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Entries follow the order of the checks below. Example: AdresseID = 4 and KontoID = 2
            // give two entries, Adresse first. Entity can be null while Id is set when there is no
            // UnitOfWork and nothing was preloaded. IsSet is false on every entry.
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (AdresseID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Adresse,
                        IsSet = false,
                        Name = "Adresse",
                        Id = AdresseID,
                        IdName = CFieldAdresseID
                    });
                }
                if (BuchungID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Buchung,
                        IsSet = false,
                        Name = "Buchung",
                        Id = BuchungID,
                        IdName = CFieldBuchungID
                    });
                }
                if (DokumentID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Dokument,
                        IsSet = false,
                        Name = "Dokument",
                        Id = DokumentID,
                        IdName = CFieldDokumentID
                    });
                }
                if (FinanzplanID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = FPlanMaster,
                        IsSet = false,
                        Name = "FPlanMaster",
                        Id = FinanzplanID,
                        IdName = CFieldFinanzplanID
                    });
                }
                if (KontoID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Konto,
                        IsSet = false,
                        Name = "Konto",
                        Id = KontoID,
                        IdName = CFieldKontoID
                    });
                }
                if (RegelID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Regelverwaltung,
                        IsSet = false,
                        Name = "Regelverwaltung",
                        Id = RegelID,
                        IdName = CFieldRegelID
                    });
                }
                if (TerminID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Termin,
                        IsSet = false,
                        Name = "Termin",
                        Id = TerminID,
                        IdName = CFieldTerminID
                    });
                }
                if (WertpapierID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Wertpapier,
                        IsSet = false,
                        Name = "Wertpapier",
                        Id = WertpapierID,
                        IdName = CFieldWertpapierID
                    });
                }
                if (VerbraucherID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = VdSwhZaehler,
                        IsSet = false,
                        Name = "VdSwhZaehler",
                        Id = VerbraucherID,
                        IdName = CFieldVerbraucherID
                    });
                }
                if (FahrzeugID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = VDAutoTyp,
                        IsSet = false,
                        Name = "VDAutoTyp",
                        Id = FahrzeugID,
                        IdName = CFieldFahrzeugID
                    });
                }
                if (WertpapierOrderID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = DepotOrder,
                        IsSet = false,
                        Name = "DepotOrder",
                        Id = WertpapierOrderID,
                        IdName = CFieldWertpapierOrderID
                    });
                }
                if (DokumentFKID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = DokumentVerknuepfung,
                        IsSet = false,
                        Name = "DokumentVerknuepfung",
                        Id = DokumentFKID,
                        IdName = CFieldDokumentFKID
                    });
                }
                if (VertragID.HasValue)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Vertrag,
                        IsSet = false,
                        Name = "Vertrag",
                        Id = VertragID,
                        IdName = CFieldVertragID
                    });
                }
            }
            return result;
        }
        #endregion
		#region Default Constructor
		/// <summary>
		/// All keys start null and the ID at 0 until a reader, CopyTo or a setter fills them.
		/// </summary>
		public DokumentZuordnung()
		{

		}
		#endregion
	}
}
