/*
 * Holds one Erinnerung row as a change-tracked object. Each scalar setter skips unchanged values,
 * calls BeginEdit, clamps dates into the PocoBase range and raises OnPropertyChanged, and
 * DoOnPropertyChanged adds the derived names Wdh and IsDone. Rows are read by
 * InternalLoadDataFromReader, which first fills a static column-ordinal dictionary that every
 * instance shares and that CleanupList can clear. Eight child collections hold entities whose
 * ErinnerungID refers to this row. Each collection is loaded from its repository on first access,
 * or filled in bulk by the static Preload methods, and Fixup handlers keep each child's Erinnerung
 * back reference in step with edits. DoBeforeDelete and UpdateNavPropsOnDelete detach children
 * before the row is removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
#pragma warning disable 1591


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    
/// <summary>
/// BeginEdit, GetNextId, CheckStringLength, GetRepository, UnitOfWork and IsNew are inherited
/// through ErinnerungBase. CreatePoco shows that the chain reaches PocoBase.
/// </summary>
public class Erinnerung: ErinnerungBase, IErinnerungPlain
{
        /// <summary>
        /// InternalLoadDataFromReader and CopyTo write these backing fields directly. Values stored
        /// that way skip BeginEdit, date clamping, the length check and change notifications.
        /// </summary>
        private int _erinnerungID;
        private Nullable<System.DateTime> _faelligAm;
        private Nullable<bool> _wocheMonat;
        private Nullable<int> _turnus;
        private string _meldung;
        private Nullable<int> _typ;
        private Nullable<System.DateTime> _erinnernAm;
        private Nullable<System.DateTime> _startDatum;
        private Nullable<System.DateTime> _endDatum;
        private Nullable<System.DateTime> _erledigt;
        private Nullable<int> _klonID;
        private Nullable<int> _executeCounter;
        /// <summary>
        /// Row-version bytes. GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// A null collection field means the set is not loaded yet. The matching getter fills it on
        /// first access, and the Reset methods and RestorePocoState set it back to null to force a
        /// reload.
        /// </summary>
        private FixupCollection<Adresse> _adresseSet;
        private FixupCollection<Buchung> _buchungs;
        private FixupCollection<Dokument> _dokuments;
        private FixupCollection<Konto> _kontoes;
        private FixupCollection<VDAutoBenzin> _vDAutoBenzins;
        private FixupCollection<VdSwhDaten> _vdSwhDatens;
        private FixupCollection<DepotOrder> _depotOrderSet;
        private FixupCollection<Vertrag> _vertraege;

        /// <summary>
        /// Each CField constant serves two roles: it is the column name passed to
        /// reader.GetOrdinal, and it is the property name passed to BeginEdit and
        /// OnPropertyChanged. Renaming one therefore affects both the data reading and the
        /// notifications.
        /// </summary>
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldFaelligAm = "FaelligAm";
        public const string CFieldWocheMonat = "WocheMonat";
        public const string CFieldTurnus = "Turnus";
        public const string CFieldMeldung = "Meldung";
        /// <summary>
        /// Maximum length of Meldung. The setter uses it through MeldungMaxLength, and
        /// SetMeldungSafe uses it directly when cutting text.
        /// </summary>
        public const int CMeldungMaxLength = 255;
        public const string CFieldTyp = "Typ";
        public const string CFieldErinnernAm = "ErinnernAm";
        public const string CFieldStartDatum = "StartDatum";
        public const string CFieldEndDatum = "EndDatum";
        public const string CFieldErledigt = "Erledigt";
        public const string CFieldKlonID = "KlonID";
        public const string CFieldExecuteCounter = "ExecuteCounter";
    	public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    /// <summary>
    /// Exposes Typ as BereichKennzeichnung. A null Typ reads as Unbenutzt, so a fresh object with
    /// no Typ reports Unbenutzt rather than failing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
        public Rendazo.MeinGeld.Services.Base.Enums.BereichKennzeichnung TypEnum
        {
    	get
    	{
    		return (Rendazo.MeinGeld.Services.Base.Enums.BereichKennzeichnung) (Typ ?? (int) Rendazo.MeinGeld.Services.Base.Enums.BereichKennzeichnung.Unbenutzt);
    	}
    	set
    	{
    		// Writing Typ raises the Typ notification. The TypEnum name is raised separately on
    		// the next line because DoOnPropertyChanged does not map Typ to it.
    		Typ = (int)value;
            OnPropertyChanged(null, "TypEnum");
    	}
        }
    
    /// <summary>
    /// Recomputed from TypEnum on every read. No change notification is raised under this name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
        public string TypEnumDescription
        {
    	get
    	{
    		return EnumHelper.ConvertEnumToString(TypEnum);
    	}
        }
    
    /// <summary>
    /// Builds a readable repeat text from Turnus and WocheMonat. True in WocheMonat means weeks and
    /// false means months. For example, Turnus 1 with true gives "Wöchentlich", and Turnus 3 with
    /// false gives "Alle 3 Monate". The result stays "Keine" when either value is null or when
    /// Turnus is 0 or negative.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
        public string Wdh
        {
    	get
    	{
    		var ret = "Keine";
                if (Turnus != null)
                {
                    if (WocheMonat != null)
                    {
                        if (Turnus == 1)
                        {
                            ret = WocheMonat.Value ? "Wöchentlich" : "Monatlich";
                        }
                        else if (Turnus > 1)
                        {
                            ret = "Alle " + Turnus + " " + (WocheMonat.Value ? "Wochen" : "Monate");
                        }
                    }
                }
                return ret;
    	}
        }
    
    /// <summary>
    /// True only when Erledigt holds a value other than DateTime.MinValue. Both a null Erledigt and
    /// a MinValue Erledigt count as not done.
    /// </summary>
    public bool IsDone 
    	{ 
    		get 
    		{
                if (Erledigt != null)
                    return Erledigt.Value != DateTime.MinValue;
                return false;
    		} 
    	}
    
    /// <summary>
    /// Uses a lifted comparison, so a null FaelligAm yields false. Only the date part is compared
    /// against midnight today: a FaelligAm of today at 10:00 is not expired, and yesterday at 23:59
    /// is.
    /// </summary>
    public bool IsExpired 
    	{ 
    		get 
    		{
                return FaelligAm < DateTime.Today;
    		} 
    	}
    
    /// <summary>
    /// Set by CloneErinnerung to the source object, so callers can trace a copy back to where it
    /// came from.
    /// </summary>
    public Erinnerung Original { get; set; }
    
    /// <summary>
    /// Copies the scalar values through the public setters, so every assignment is tracked by
    /// BeginEdit on the new object. ErinnerungID, SSMA_TimeStamp and the child sets are not copied.
    /// The clone therefore gets its own id from the ErinnerungID getter and starts with unloaded
    /// sets.
    /// </summary>
    public static Erinnerung CloneErinnerung(Erinnerung e)
    {
    	var ret = CreateErinnerung();
    
    	ret.Original = e;
    
    	ret.EndDatum = e.EndDatum;
    	ret.ErinnernAm = e.ErinnernAm;
    	ret.Erledigt = e.Erledigt;
    	ret.FaelligAm = e.FaelligAm;
    	ret.KlonID = e.KlonID;
    	ret.Meldung = e.Meldung;
    	ret.StartDatum = e.StartDatum;
    	ret.Turnus = e.Turnus;
    	ret.Typ = e.Typ;
    	ret.WocheMonat = e.WocheMonat;
    	ret.ExecuteCounter = e.ExecuteCounter;
    	return ret;
    }
    
    /// <summary>
    /// Returns a newly constructed Erinnerung in every case. The CreateObject call runs only when
    /// DataProviderContainer has a default unit of work.
    /// </summary>
    private static Erinnerung CreateErinnerung()
    {
    	if (DataProviderContainer.DefaultUnitOfWork != null)
    	{
            DataProviderContainer.DefaultUnitOfWork.CreateObject<Erinnerung>();
    	}
    	return new Erinnerung();
    }
    
    /// <summary>
    /// Forwards the original name first. A change to Turnus or WocheMonat also announces Wdh, and a
    /// change to Erledigt also announces IsDone, so views bound to those computed properties
    /// refresh.
    /// </summary>
    protected override void DoOnPropertyChanged(string propertyName)
    {
    	base.DoOnPropertyChanged(propertyName);
    
    	if (propertyName == CFieldTurnus || propertyName == CFieldWocheMonat)
    	{
    		base.DoOnPropertyChanged("Wdh");
    	}
    	else if (propertyName == CFieldErledigt)
    	{
    		base.DoOnPropertyChanged("IsDone");
    	}
    }
    
    /// <summary>
    /// Clears the back reference of each child in seven of the sets. Reading a set that is not
    /// loaded loads it first. Each loop runs over a ToList copy, so it stays valid even if clearing
    /// the reference alters the set. The base step runs only after the children are detached.
    /// </summary>
    protected override void DoBeforeDelete()
    {
    	foreach (var bu in Buchungs.ToList())
    	{
    		bu.Erinnerung = null;
    	}
    
    	foreach (var d in Dokuments.ToList())
    	{
    		d.Erinnerung = null;
    	}
    
    	foreach (var a in AdresseSet.ToList())
    	{
    		a.Erinnerung = null;
    	}
    
    	foreach (var k in Kontoes.ToList())
    	{
    		k.Erinnerung = null;
    	}
    
    	foreach (var dor in DepotOrderSet.ToList())
    	{
    		dor.Erinnerung = null;
    	}
    
    	foreach (var h in VDAutoBenzins.ToList())
    	{
    		h.Erinnerung = null;
    	}
    
    	foreach (var s in VdSwhDatens.ToList())
    	{
    		s.Erinnerung = null;
    	}
    
    	base.DoBeforeDelete();
    }

    /// <summary>
    /// Stores values written to DisplayMeldung and DisplayMeldungForKalender. This lets those
    /// properties have setters, for example for two-way bindings, while their getters ignore the
    /// stored value.
    /// </summary>
    protected object Dummy { get; private set; }
    /// <summary>
    /// Recomputed by ErinnerungHelper on every read, from the current state of this object.
    /// </summary>
    public string DisplayMeldung 
    	{ 
    		get 
    		{
     			return HelperClasses.ErinnerungHelper.DisplayMeldung(this); 
    		} 
    	set
    	{
    		Dummy=value;
    	}
    	}
    
    /// <summary>
    /// Same pattern as DisplayMeldung, with the text formatted for the calendar by
    /// ErinnerungHelper.
    /// </summary>
    public string DisplayMeldungForKalender 
    	{ 
    		get 
    		{
     			return HelperClasses.ErinnerungHelper.DisplayMeldungForKalender(this); 
    		} 
    	set
    	{
    		Dummy=value;
    	}
    	}
    
    /// <summary>
    /// Read-only text produced by ErinnerungHelper. It has no setter, unlike the two Display
    /// properties.
    /// </summary>
    public string TooltipForStartseite 
    	{ 
    		get 
    		{
     			return HelperClasses.ErinnerungHelper.TooltipForStartseite(this); 
    		} 
    	}
    

    /// <summary>
    /// True for any object that is not new. A new object counts only once its id field is positive.
    /// For example, a new object whose field is still 0 gives false, which sends the set getters to
    /// their in-memory query path.
    /// </summary>
    public override bool HasId()
    {
    	return !IsNew || _erinnerungID > 0;
    }
    
    /// <summary>
    /// Goes through the ErinnerungID getter. For a new object without an id, calling this can
    /// assign one as a side effect.
    /// </summary>
    public override int GetId()
    {
    	return ErinnerungID;
    }
    
    /// <summary>
    /// For a new object whose field is 0 or negative, reading the id fetches one from GetNextId and
    /// stores it in the field. This happens without BeginEdit or a notification, so a plain read
    /// can change HasId from false to true.
    /// </summary>
    virtual public int ErinnerungID 
    	{ 
    		get 
    		{
    			if (this._erinnerungID <= 0 && IsNew)
    			{
    				this._erinnerungID = GetNextId(_erinnerungID);
    			}
    			return this._erinnerungID; 
    		} 
    		set 
    		{
    			// Only a real change starts an edit and notifies. Assigning the same id again does
    			// nothing.
    			if (this._erinnerungID != value)
    			{
    				BeginEdit<Erinnerung>(CFieldErinnerungID);
    				this._erinnerungID = value; 
    				OnPropertyChanged(null, CFieldErinnerungID);
    			}
    		} 
    	}
    
    /// <summary>
    /// Due date of the entry. IsExpired compares it with today's date.
    /// </summary>
    virtual public Nullable<System.DateTime> FaelligAm 
    	{ 
    		get 
    		{
    			return this._faelligAm; 
    		} 
    		set 
    		{
    			// The setter also runs when the stored value equals DateTime.MinValue. Assigning
    			// MinValue again therefore still goes through BeginEdit, clamping and
    			// notification.
    			if (this._faelligAm == System.DateTime.MinValue || this._faelligAm != value)
    			{
    				BeginEdit<Erinnerung>(CFieldFaelligAm);
    				// A null value is stored as is. A non-null value outside
    				// MinPocoDate..MaxPocoDate is replaced by the nearer bound, and the
    				// notification fires with the clamped value already stored.
    				if (value != null)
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
    				this._faelligAm = value; 
    				OnPropertyChanged(null, CFieldFaelligAm);
    			}
    		} 
    	}
    
    /// <summary>
    /// Chooses weeks (true) or months (false) for the repeat interval. A change also raises Wdh
    /// through DoOnPropertyChanged.
    /// </summary>
    virtual public Nullable<bool> WocheMonat 
    	{ 
    		get 
    		{
    			return this._wocheMonat; 
    		} 
    		set 
    		{
    			if (this._wocheMonat != value)
    			{
    				BeginEdit<Erinnerung>(CFieldWocheMonat);
    				this._wocheMonat = value; 
    				OnPropertyChanged(null, CFieldWocheMonat);
    			}
    		} 
    	}
    
    /// <summary>
    /// Number of weeks or months between repeats, as Wdh reads it. A change also raises Wdh.
    /// </summary>
    virtual public Nullable<int> Turnus 
    	{ 
    		get 
    		{
    			return this._turnus; 
    		} 
    		set 
    		{
    			if (this._turnus != value)
    			{
    				BeginEdit<Erinnerung>(CFieldTurnus);
    				this._turnus = value; 
    				OnPropertyChanged(null, CFieldTurnus);
    			}
    		} 
    	}
    
    /// <summary>
    /// The equality check uses the value as passed in. CheckStringLength then receives the value by
    /// ref, so it may replace it before it is stored.
    /// </summary>
    virtual public string Meldung 
    	{ 
    		get 
    		{
    			return this._meldung; 
    		} 
    		set 
    		{
    			if (this._meldung != value)
    			{
    				BeginEdit<Erinnerung>(CFieldMeldung);
    				CheckStringLength(MeldungMaxLength, ref value, CFieldMeldung);
    				this._meldung = value; 
    				OnPropertyChanged(null, CFieldMeldung);
    			}
    		} 
    	}
    
    /// <summary>
    /// Instance access to CMeldungMaxLength. The Meldung setter uses it for its length check.
    /// </summary>
    public int MeldungMaxLength
    {
    	get
    	{
    		return CMeldungMaxLength;
    	}
    }
    
    /// <summary>
    /// Setzt die Property Meldung sicher auf den übergebenen Wert.
    /// </summary>
    public bool SetMeldungSafe(string newContent)
    {
    	// Uses exceptOnCut false, so over-long text is shortened without an exception. The return
    	// value reports whether shortening happened.
    	return SetMeldungSafe(newContent, false);
    }
    
    /// <summary>
    /// Setzt die Property Meldung sicher auf den übergebenen Wert.
    /// </summary>
    public bool SetMeldungSafe(string newContent, bool exceptOnCut)
    {
    	bool isCutted;
    	// Cuts the text to CMeldungMaxLength before assigning, so the Meldung setter never
    	// receives more than 255 characters from here.
    	var cut = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CMeldungMaxLength, out isCutted);
    	// When cutting was needed and exceptOnCut is true, this throws before the assignment,
    	// leaving Meldung unchanged.
    	if (isCutted && exceptOnCut)
    	{
    		throw new StringPropertyToLongException { PropertyName = this.Meldung, MaxLength = CMeldungMaxLength };
    	}
    	Meldung = cut;
    	return isCutted;
    }
    
    /// <summary>
    /// Raw integer behind TypEnum. Changes through this property notify only Typ.
    /// </summary>
    virtual public Nullable<int> Typ 
    	{ 
    		get 
    		{
    			return this._typ; 
    		} 
    		set 
    		{
    			if (this._typ != value)
    			{
    				BeginEdit<Erinnerung>(CFieldTyp);
    				this._typ = value; 
    				OnPropertyChanged(null, CFieldTyp);
    			}
    		} 
    	}
    
    /// <summary>
    /// Same rules as FaelligAm: the setter also runs when the stored value is MinValue, null is
    /// kept, and other values are clamped into the PocoBase date range.
    /// </summary>
    virtual public Nullable<System.DateTime> ErinnernAm 
    	{ 
    		get 
    		{
    			return this._erinnernAm; 
    		} 
    		set 
    		{
    			if (this._erinnernAm == System.DateTime.MinValue || this._erinnernAm != value)
    			{
    				BeginEdit<Erinnerung>(CFieldErinnernAm);
    				if (value != null)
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
    				this._erinnernAm = value; 
    				OnPropertyChanged(null, CFieldErinnernAm);
    			}
    		} 
    	}
    
    /// <summary>
    /// Start of the active range. It follows the same null, MinValue and clamping rules as
    /// FaelligAm.
    /// </summary>
    virtual public Nullable<System.DateTime> StartDatum 
    	{ 
    		get 
    		{
    			return this._startDatum; 
    		} 
    		set 
    		{
    			if (this._startDatum == System.DateTime.MinValue || this._startDatum != value)
    			{
    				BeginEdit<Erinnerung>(CFieldStartDatum);
    				if (value != null)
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
    				this._startDatum = value; 
    				OnPropertyChanged(null, CFieldStartDatum);
    			}
    		} 
    	}
    
    /// <summary>
    /// End of the active range. It follows the same null, MinValue and clamping rules as FaelligAm.
    /// </summary>
    virtual public Nullable<System.DateTime> EndDatum 
    	{ 
    		get 
    		{
    			return this._endDatum; 
    		} 
    		set 
    		{
    			if (this._endDatum == System.DateTime.MinValue || this._endDatum != value)
    			{
    				BeginEdit<Erinnerung>(CFieldEndDatum);
    				if (value != null)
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
    				this._endDatum = value; 
    				OnPropertyChanged(null, CFieldEndDatum);
    			}
    		} 
    	}
    
    /// <summary>
    /// Completion timestamp read by IsDone. A change also raises IsDone through
    /// DoOnPropertyChanged. Clamping applies here too, so values below MinPocoDate are stored as
    /// MinPocoDate.
    /// </summary>
    virtual public Nullable<System.DateTime> Erledigt 
    	{ 
    		get 
    		{
    			return this._erledigt; 
    		} 
    		set 
    		{
    			if (this._erledigt == System.DateTime.MinValue || this._erledigt != value)
    			{
    				BeginEdit<Erinnerung>(CFieldErledigt);
    				if (value != null)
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
    				this._erledigt = value; 
    				OnPropertyChanged(null, CFieldErledigt);
    			}
    		} 
    	}
    
    /// <summary>
    /// Carried over unchanged by CloneErinnerung.
    /// </summary>
    virtual public Nullable<int> KlonID 
    	{ 
    		get 
    		{
    			return this._klonID; 
    		} 
    		set 
    		{
    			if (this._klonID != value)
    			{
    				BeginEdit<Erinnerung>(CFieldKlonID);
    				this._klonID = value; 
    				OnPropertyChanged(null, CFieldKlonID);
    			}
    		} 
    	}
    
    /// <summary>
    /// Carried over unchanged by CloneErinnerung.
    /// </summary>
    virtual public Nullable<int> ExecuteCounter 
    	{ 
    		get 
    		{
    			return this._executeCounter; 
    		} 
    		set 
    		{
    			if (this._executeCounter != value)
    			{
    				BeginEdit<Erinnerung>(CFieldExecuteCounter);
    				this._executeCounter = value; 
    				OnPropertyChanged(null, CFieldExecuteCounter);
    			}
    		} 
    	}

    /// <summary>
    /// Compared with StructuralEqualityComparer. Assigning a different array with the same bytes is
    /// therefore not treated as a change, and raises no edit and no notification.
    /// </summary>
    virtual public byte[] SSMA_TimeStamp
    {
        get
        {
            return this._sSMA_TimeStamp;
        }
        set
        {
            if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
            {
                BeginEdit<Erinnerung>(CFieldSSMA_TimeStamp);
                this._sSMA_TimeStamp = value;
                OnPropertyChanged(null, CFieldSSMA_TimeStamp);
            }
        }
    }  
    
    /// <summary>
    /// Factory the base class calls when it needs another instance of this exact type.
    /// </summary>
    protected override PocoBase  CreatePoco()
    {
    	return new Erinnerung();
    }
    
    /// <summary>
    /// After the base restore, drops all eight cached child sets. The next access then reloads them
    /// from the repository, in line with the restored scalar state.
    /// </summary>
    public override void RestorePocoState()
    {
    	base.RestorePocoState();
    
    	_adresseSet = null;
    	_buchungs = null;
    	_dokuments = null;
    	_kontoes = null;
    	_vDAutoBenzins = null;
    	_vdSwhDatens = null;
    	_depotOrderSet = null;
    	_vertraege = null;
    }
    /// <summary>
    /// Converts the timestamp bytes into the ulong row version the base class works with.
    /// </summary>
    protected override ulong GetRowVersion()
    {
        return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }
    
    /// <summary>
    /// Writes through the SSMA_TimeStamp setter, so a new row version is change-tracked and
    /// notified like any other field.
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
    /// Copies every scalar field directly, with no BeginEdit and no notifications. The timestamp
    /// array reference is shared between source and destination, and child sets are not copied. A
    /// null destination or one of another type throws InvalidCastException.
    /// </summary>
    public override void CopyTo(IPocoBase destination)
    {
        var destTyped = destination as Erinnerung;
    	if (destination as Erinnerung == null)
    	{
    		throw new InvalidCastException();
    	}
    
    	destTyped._erinnerungID = this._erinnerungID;
    	destTyped._faelligAm = this._faelligAm;
    	destTyped._wocheMonat = this._wocheMonat;
    	destTyped._turnus = this._turnus;
    	destTyped._meldung = this._meldung;
    	destTyped._typ = this._typ;
    	destTyped._erinnernAm = this._erinnernAm;
    	destTyped._startDatum = this._startDatum;
    	destTyped._endDatum = this._endDatum;
    	destTyped._erledigt = this._erledigt;
    	destTyped._klonID = this._klonID;
    	destTyped._executeCounter = this._executeCounter;
    	destTyped._sSMA_TimeStamp = this._sSMA_TimeStamp;
    }

    /// <summary>
    /// Column ordinals shared by all instances. They are valid only after InitFieldIdxDict has run,
    /// so every reader used for loading must have the same column layout.
    /// </summary>
    public static int IdxErinnerungID { get; private set; }
    public static int IdxFaelligAm { get; private set; }
    public static int IdxWocheMonat { get; private set; }
    public static int IdxTurnus { get; private set; }
    public static int IdxMeldung { get; private set; }
    public static int IdxTyp { get; private set; }
    public static int IdxErinnernAm { get; private set; }
    public static int IdxStartDatum { get; private set; }
    public static int IdxEndDatum { get; private set; }
    public static int IdxErledigt { get; private set; }
    public static int IdxKlonID { get; private set; }
    public static int IdxExecuteCounter { get; private set; }
	public static int IdxSSMA_TimeStamp { get; private set; }
        
    /// <summary>
    /// Maps each CField name to its ordinal. A null value means the ordinals still have to be built
    /// from the next reader.
    /// </summary>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    protected override Dictionary<string, int> GetFieldIdxDict()
    {
        return CFieldIdxDict;
    }

    /// <summary>
    /// Builds the ordinals only once. Later calls return at once while the dictionary exists, even
    /// if the new reader is null.
    /// </summary>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
        if (CFieldIdxDict != null)
        {
            return;
        }

        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }

        // Registers a cleanup that sets the dictionary back to null. After cleanup runs, the next
        // load rebuilds the ordinals from its own reader.
        CleanupList.Add(() =>
        {
            CFieldIdxDict = null;
        });

        CFieldIdxDict = new Dictionary<string, int>();
        // GetOrdinal throws IndexOutOfRangeException if the reader lacks one of these columns.
        IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
        CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
        IdxFaelligAm = reader.GetOrdinal(CFieldFaelligAm);
        CFieldIdxDict.Add(CFieldFaelligAm, IdxFaelligAm);
        IdxWocheMonat = reader.GetOrdinal(CFieldWocheMonat);
        CFieldIdxDict.Add(CFieldWocheMonat, IdxWocheMonat);
        IdxTurnus = reader.GetOrdinal(CFieldTurnus);
        CFieldIdxDict.Add(CFieldTurnus, IdxTurnus);
        IdxMeldung = reader.GetOrdinal(CFieldMeldung);
        CFieldIdxDict.Add(CFieldMeldung, IdxMeldung);
        IdxTyp = reader.GetOrdinal(CFieldTyp);
        CFieldIdxDict.Add(CFieldTyp, IdxTyp);
        IdxErinnernAm = reader.GetOrdinal(CFieldErinnernAm);
        CFieldIdxDict.Add(CFieldErinnernAm, IdxErinnernAm);
        IdxStartDatum = reader.GetOrdinal(CFieldStartDatum);
        CFieldIdxDict.Add(CFieldStartDatum, IdxStartDatum);
        IdxEndDatum = reader.GetOrdinal(CFieldEndDatum);
        CFieldIdxDict.Add(CFieldEndDatum, IdxEndDatum);
        IdxErledigt = reader.GetOrdinal(CFieldErledigt);
        CFieldIdxDict.Add(CFieldErledigt, IdxErledigt);
        IdxKlonID = reader.GetOrdinal(CFieldKlonID);
        CFieldIdxDict.Add(CFieldKlonID, IdxKlonID);
        IdxExecuteCounter = reader.GetOrdinal(CFieldExecuteCounter);
        CFieldIdxDict.Add(CFieldExecuteCounter, IdxExecuteCounter);
    	IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
    	CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }
    
    /// <summary>
    /// Makes sure the ordinals exist, then writes each backing field through
    /// PocoDataReader.SetValue by ref. The database values therefore bypass the setters' clamping,
    /// length check and notifications.
    /// </summary>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
        if (CFieldIdxDict == null)
        {
            InitFieldIdxDict(reader);
        }

        var dr = new PocoDataReader(reader);
        dr.SetValue(ref _erinnerungID, IdxErinnerungID);
        dr.SetValue(ref _faelligAm, IdxFaelligAm);
        dr.SetValue(ref _wocheMonat, IdxWocheMonat);
        dr.SetValue(ref _turnus, IdxTurnus);
        dr.SetValue(ref _meldung, IdxMeldung);
        dr.SetValue(ref _typ, IdxTyp);
        dr.SetValue(ref _erinnernAm, IdxErinnernAm);
        dr.SetValue(ref _startDatum, IdxStartDatum);
        dr.SetValue(ref _endDatum, IdxEndDatum);
        dr.SetValue(ref _erledigt, IdxErledigt);
        dr.SetValue(ref _klonID, IdxKlonID);
        dr.SetValue(ref _executeCounter, IdxExecuteCounter);
        dr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }
    
    /// <summary>
    /// Sets the cache to null so the next AdresseSet access queries the repository again. The other
    /// Reset methods work the same way for their own sets.
    /// </summary>
    public void ResetAdresseSet()
    {
    	_adresseSet = null;
    }

    public void ResetBuchungs()
    {
    	_buchungs = null;
    }

    public void ResetDokuments()
    {
    	_dokuments = null;
    }

    public void ResetKontoes()
    {
    	_kontoes = null;
    }

    public void ResetVDAutoBenzins()
    {
    	_vDAutoBenzins = null;
    }

    public void ResetVdSwhDatens()
    {
    	_vdSwhDatens = null;
    }

    public void ResetDepotOrderSet()
    {
    	_depotOrderSet = null;
    }

    public void ResetVertraege()
    {
    	_vertraege = null;
    }

    /// <summary>
    /// Lets callers check whether AdresseSet is loaded without triggering a load.
    /// UpdateNavPropsOnDelete relies on this.
    /// </summary>
    public bool AdresseSetNotNull
    {
    	get 
    	{
    		return _adresseSet != null;
    	}
    }

    /// <summary>
    /// Loads on first access. With no unit of work, the set stays empty.
    /// </summary>
    virtual public FixupCollection<Adresse> AdresseSet
    {
    	get
    	{
    		if (_adresseSet == null)
    		{
    			var tmp = new FixupCollection<Adresse>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<Adresse>();
    				// A row with an id gets the children whose ErinnerungID equals it. A new row
    				// without an id gets only the children with ErinnerungID 0 that already point
    				// at this object in memory.
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			// The fixup handler is attached after Load, so from here on additions and removals
    			// update each child's back reference.
    			tmp.CollectionChanged += FixupAdresseSet;
    			_adresseSet = tmp;
    		}
    		return _adresseSet;
    		}}

    /// <summary>
    /// Installs an already fetched list as the set without querying the repository. It passes false
    /// as the second Load argument, where the lazy getter passes true.
    /// </summary>
    private void PreloadAdresseSet(List<Adresse> liste)
    {
    	var tmp = new FixupCollection<Adresse>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupAdresseSet;
    	_adresseSet = tmp;
    }
    
    /// <summary>
    /// Bulk-loads addresses for many Erinnerung objects in one pass. The master id is matched to
    /// the detail ErinnerungID, and details with a null key are left out. Each detail gets
    /// PreloadErinnerung, and each master gets its list through the private overload. Returns the
    /// value from PreloadNavigationProperties.
    /// </summary>
    public static int PreloadAdresseSet(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, Adresse, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "Adresse";
    	preload.NameOfSet = "AdresseSet";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadAdresseSet(details);
    	return preload.PreloadNavigationProperties();
    }
    /// <summary>
    /// Tells whether Buchungs is loaded, without loading it.
    /// </summary>
    public bool BuchungsNotNull
    {
    	get 
    	{
    		return _buchungs != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to Buchung rows and attaching FixupBuchungs.
    /// </summary>
    virtual public FixupCollection<Buchung> Buchungs
    {
    	get
    	{
    		if (_buchungs == null)
    		{
    			var tmp = new FixupCollection<Buchung>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<Buchung>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupBuchungs;
    			_buchungs = tmp;
    		}
    		return _buchungs;
    		}}

    /// <summary>
    /// Installs a preloaded Buchung list without querying the repository.
    /// </summary>
    private void PreloadBuchungs(List<Buchung> liste)
    {
    	var tmp = new FixupCollection<Buchung>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupBuchungs;
    	_buchungs = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to Buchung details and the Buchungs
    /// set.
    /// </summary>
    public static int PreloadBuchungs(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, Buchung, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "Buchung";
    	preload.NameOfSet = "Buchungs";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadBuchungs(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool DokumentsNotNull
    {
    	get 
    	{
    		return _dokuments != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to Dokument rows.
    /// </summary>
    virtual public FixupCollection<Dokument> Dokuments
    {
    	get
    	{
    		if (_dokuments == null)
    		{
    			var tmp = new FixupCollection<Dokument>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<Dokument>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupDokuments;
    			_dokuments = tmp;
    		}
    		return _dokuments;
    		}}

    private void PreloadDokuments(List<Dokument> liste)
    {
    	var tmp = new FixupCollection<Dokument>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupDokuments;
    	_dokuments = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to Dokument details.
    /// </summary>
    public static int PreloadDokuments(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, Dokument, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "Dokument";
    	preload.NameOfSet = "Dokuments";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadDokuments(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool KontoesNotNull
    {
    	get 
    	{
    		return _kontoes != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to Konto rows.
    /// </summary>
    virtual public FixupCollection<Konto> Kontoes
    {
    	get
    	{
    		if (_kontoes == null)
    		{
    			var tmp = new FixupCollection<Konto>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<Konto>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupKontoes;
    			_kontoes = tmp;
    		}
    		return _kontoes;
    		}}

    private void PreloadKontoes(List<Konto> liste)
    {
    	var tmp = new FixupCollection<Konto>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupKontoes;
    	_kontoes = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to Konto details.
    /// </summary>
    public static int PreloadKontoes(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, Konto, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "Konto";
    	preload.NameOfSet = "Kontoes";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadKontoes(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool VDAutoBenzinsNotNull
    {
    	get 
    	{
    		return _vDAutoBenzins != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to VDAutoBenzin rows.
    /// </summary>
    virtual public FixupCollection<VDAutoBenzin> VDAutoBenzins
    {
    	get
    	{
    		if (_vDAutoBenzins == null)
    		{
    			var tmp = new FixupCollection<VDAutoBenzin>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<VDAutoBenzin>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupVDAutoBenzins;
    			_vDAutoBenzins = tmp;
    		}
    		return _vDAutoBenzins;
    		}}

    private void PreloadVDAutoBenzins(List<VDAutoBenzin> liste)
    {
    	var tmp = new FixupCollection<VDAutoBenzin>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupVDAutoBenzins;
    	_vDAutoBenzins = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to VDAutoBenzin details.
    /// </summary>
    public static int PreloadVDAutoBenzins(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, VDAutoBenzin, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "VDAutoBenzin";
    	preload.NameOfSet = "VDAutoBenzins";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadVDAutoBenzins(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool VdSwhDatensNotNull
    {
    	get 
    	{
    		return _vdSwhDatens != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to VdSwhDaten rows.
    /// </summary>
    virtual public FixupCollection<VdSwhDaten> VdSwhDatens
    {
    	get
    	{
    		if (_vdSwhDatens == null)
    		{
    			var tmp = new FixupCollection<VdSwhDaten>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<VdSwhDaten>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupVdSwhDatens;
    			_vdSwhDatens = tmp;
    		}
    		return _vdSwhDatens;
    		}}

    private void PreloadVdSwhDatens(List<VdSwhDaten> liste)
    {
    	var tmp = new FixupCollection<VdSwhDaten>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupVdSwhDatens;
    	_vdSwhDatens = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to VdSwhDaten details.
    /// </summary>
    public static int PreloadVdSwhDatens(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, VdSwhDaten, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "VdSwhDaten";
    	preload.NameOfSet = "VdSwhDatens";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadVdSwhDatens(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool DepotOrderSetNotNull
    {
    	get 
    	{
    		return _depotOrderSet != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to DepotOrder rows.
    /// </summary>
    virtual public FixupCollection<DepotOrder> DepotOrderSet
    {
    	get
    	{
    		if (_depotOrderSet == null)
    		{
    			var tmp = new FixupCollection<DepotOrder>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<DepotOrder>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupDepotOrderSet;
    			_depotOrderSet = tmp;
    		}
    		return _depotOrderSet;
    		}}

    private void PreloadDepotOrderSet(List<DepotOrder> liste)
    {
    	var tmp = new FixupCollection<DepotOrder>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupDepotOrderSet;
    	_depotOrderSet = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to DepotOrder details.
    /// </summary>
    public static int PreloadDepotOrderSet(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, DepotOrder, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "DepotOrder";
    	preload.NameOfSet = "DepotOrderSet";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadDepotOrderSet(details);
    	return preload.PreloadNavigationProperties();
    }
    public bool VertraegeNotNull
    {
    	get 
    	{
    		return _vertraege != null;
    	}
    }

    /// <summary>
    /// Same lazy loading rules as AdresseSet, applied to Vertrag rows.
    /// </summary>
    virtual public FixupCollection<Vertrag> Vertraege
    {
    	get
    	{
    		if (_vertraege == null)
    		{
    			var tmp = new FixupCollection<Vertrag>();
    			if (this.UnitOfWork != null)
    			{
	
    				var repository = GetRepository<Vertrag>();
    				if (HasId())
    				{
    				var id = GetId();
    				var list1 = repository.Where(item => item.ErinnerungID == id).ToList();
    					tmp.Load(list1, true, true, list1.Count);
    				}
    				else
    				{
    					var list2 = repository.Where(item => item.ErinnerungID == 0 && item.Erinnerung == this).ToList();
    					tmp.Load(list2, true, true, list2.Count);
    				}
    			}
    			tmp.CollectionChanged += FixupVertraege;
    			_vertraege = tmp;
    		}
    		return _vertraege;
    		}}

    private void PreloadVertraege(List<Vertrag> liste)
    {
    	var tmp = new FixupCollection<Vertrag>();
    	tmp.Load(liste, false, true, liste.Count);
    	tmp.CollectionChanged += FixupVertraege;
    	_vertraege = tmp;
    }
    
    /// <summary>
    /// Same preload configuration as for addresses, applied to Vertrag details.
    /// </summary>
    public static int PreloadVertraege(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	var preload = new PreloadDataAndNavProps<Erinnerung, Vertrag, int?>();
    	preload.UnitOfWork = unitOfWork;
    	preload.NameMaster = "Erinnerung";
    	preload.NameDetail = "Vertrag";
    	preload.NameOfSet = "Vertraege";
    	preload.DetailMasterKey = detail => detail.ErinnerungID;
    	preload.EqualFunc = (master, detail) => master.GetId() == detail.ErinnerungID;
    	preload.GreaterFunc = (master, detail) => master.GetId() > detail.ErinnerungID;
    	preload.DetailMasterKeyNotNull = detail => detail.ErinnerungID != null;
    	preload.SetNavPropFunc = (master, detail) => detail.PreloadErinnerung = master;
    	preload.SetNavPropSetFunc = (master, details) => master.PreloadVertraege(details);
    	return preload.PreloadNavigationProperties();
    }
    /// <summary>
    /// Runs the eight static preloads one after another with the same unit of work. The counts they
    /// return are discarded.
    /// </summary>
    public static void PreloadDataAndAllNavigationSets(Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
    {
    	PreloadAdresseSet(unitOfWork);
    	PreloadBuchungs(unitOfWork);
    	PreloadDokuments(unitOfWork);
    	PreloadKontoes(unitOfWork);
    	PreloadVDAutoBenzins(unitOfWork);
    	PreloadVdSwhDatens(unitOfWork);
    	PreloadDepotOrderSet(unitOfWork);
    	PreloadVertraege(unitOfWork);
    }
    /// <summary>
    /// Added items are pointed at this object. A removed item is cleared only if it still points
    /// here, so a child that already moved to another Erinnerung keeps its new parent. A replace
    /// event carries both lists, and both are handled.
    /// </summary>
    private void FixupAdresseSet(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (Adresse item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (Adresse item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to Buchung items.
    /// </summary>
    private void FixupBuchungs(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (Buchung item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (Buchung item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to Dokument items.
    /// </summary>
    private void FixupDokuments(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (Dokument item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (Dokument item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to Konto items.
    /// </summary>
    private void FixupKontoes(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (Konto item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (Konto item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to VDAutoBenzin items.
    /// </summary>
    private void FixupVDAutoBenzins(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (VDAutoBenzin item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (VDAutoBenzin item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to VdSwhDaten items.
    /// </summary>
    private void FixupVdSwhDatens(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (VdSwhDaten item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (VdSwhDaten item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to DepotOrder items.
    /// </summary>
    private void FixupDepotOrderSet(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (DepotOrder item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (DepotOrder item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    
    /// <summary>
    /// Same back-reference rules as FixupAdresseSet, applied to Vertrag items.
    /// </summary>
    private void FixupVertraege(object sender, NotifyCollectionChangedEventArgs e)
    {
    	if (e.NewItems != null)
    	{
    		foreach (Vertrag item in e.NewItems)
    		{
    			item.Erinnerung = this;
    		}
    	}
    	if (e.OldItems != null)
    	{
    		foreach (Vertrag item in e.OldItems)
    		{
    			if (item.Erinnerung == this)
    			{
    				item.Erinnerung = null;
    			}
    		}
    	}
    }
    /// <summary>
    /// Does nothing when there is no unit of work or no Erinnerung repository. Otherwise, adds this
    /// object to the repository.
    /// </summary>
    public override void AddToRepository()
    {
    	if (UnitOfWork != null)
    	{
    		var repository = GetRepository<Erinnerung>();
    		if (repository != null)
    		{
    			repository.Add(this);
    		}
    	}
    }
    
    /// <summary>
    /// Empties only the sets that are already loaded, so deleting does not trigger repository
    /// queries. Each Remove raises CollectionChanged, and the matching Fixup handler then clears
    /// the child's back reference. The loops run over ToList copies because Remove changes the set
    /// being emptied.
    /// </summary>
    public override void UpdateNavPropsOnDelete()
    {
    	base.UpdateNavPropsOnDelete();
    	if (AdresseSetNotNull)
    	{
    		foreach (var vad in AdresseSet.ToList())
    		{
    			AdresseSet.Remove(vad);
    		}
    	}
    	if (BuchungsNotNull)
    	{
    		foreach (var vad in Buchungs.ToList())
    		{
    			Buchungs.Remove(vad);
    		}
    	}
    	if (DokumentsNotNull)
    	{
    		foreach (var vad in Dokuments.ToList())
    		{
    			Dokuments.Remove(vad);
    		}
    	}
    	if (KontoesNotNull)
    	{
    		foreach (var vad in Kontoes.ToList())
    		{
    			Kontoes.Remove(vad);
    		}
    	}
    	if (VDAutoBenzinsNotNull)
    	{
    		foreach (var vad in VDAutoBenzins.ToList())
    		{
    			VDAutoBenzins.Remove(vad);
    		}
    	}
    	if (VdSwhDatensNotNull)
    	{
    		foreach (var vad in VdSwhDatens.ToList())
    		{
    			VdSwhDatens.Remove(vad);
    		}
    	}
    	if (DepotOrderSetNotNull)
    	{
    		foreach (var vad in DepotOrderSet.ToList())
    		{
    			DepotOrderSet.Remove(vad);
    		}
    	}
    	if (VertraegeNotNull)
    	{
    		foreach (var vad in Vertraege.ToList())
    		{
    			Vertraege.Remove(vad);
    		}
    	}
    }
    
    /// <summary>
    /// Only All and Children produce entries, and any other type returns an empty list. With
    /// skipNullSets true, sets that are not loaded are left out and nothing is loaded. With false,
    /// every set is read, which loads any that are missing.
    /// </summary>
    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
    	// Entries are grouped by set in a fixed order. Each entry is named after its set and
    	// marked with IsSet true.
    	var retList = new List<ILinkedEntity>();
    	if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
    	{
    		if (_adresseSet != null || !skipNullSets)
    		{
    		foreach (var item in AdresseSet)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "AdresseSet" });
    		}
    		}
    		if (_buchungs != null || !skipNullSets)
    		{
    		foreach (var item in Buchungs)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Buchungs" });
    		}
    		}
    		if (_dokuments != null || !skipNullSets)
    		{
    		foreach (var item in Dokuments)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Dokuments" });
    		}
    		}
    		if (_kontoes != null || !skipNullSets)
    		{
    		foreach (var item in Kontoes)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Kontoes" });
    		}
    		}
    		if (_vDAutoBenzins != null || !skipNullSets)
    		{
    		foreach (var item in VDAutoBenzins)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VDAutoBenzins" });
    		}
    		}
    		if (_vdSwhDatens != null || !skipNullSets)
    		{
    		foreach (var item in VdSwhDatens)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VdSwhDatens" });
    		}
    		}
    		if (_depotOrderSet != null || !skipNullSets)
    		{
    		foreach (var item in DepotOrderSet)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DepotOrderSet" });
    		}
    		}
    		if (_vertraege != null || !skipNullSets)
    		{
    		foreach (var item in Vertraege)
    		{
    			retList.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Vertraege" });
    		}
    		}
    	}
    	return retList;
    }}
}
#pragma warning restore 1591
