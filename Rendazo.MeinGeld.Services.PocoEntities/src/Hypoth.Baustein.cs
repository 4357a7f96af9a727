/*
 * Partial entity class whose numbered members track changes and hold the values for one loan
 * component, here called a Baustein. Most writable properties follow one pattern: if the value
 * differs, call BeginEdit<Hypoth> with a field constant, store the value, then raise
 * OnPropertyChanged with the same constant. The date setters also clamp their values into the
 * PocoBase range. Read-only members such as Baustein, Darlehensbetrag, Vom and Kredit build their
 * results from these stored flags, amounts and dates. The entity gets its id lazily when it is
 * new, and DoBeforeDelete removes dependent Foerder and Sonder records before the base delete step
 * runs.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities {
	using System;
	using System.ComponentModel.DataAnnotations;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.LetsTrade.Contracts;
	using Rendazo.MeinGeld.Services.Base.Enums;
	using Rendazo.MeinGeld.Services.Base.Helper;
	using Rendazo.MeinGeld.Services.LicenseAccess;
	using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
	using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
	using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Gemeinsames;
	using Rendazo.Utils.Classes;
	using Rendazo.Utils.Classes.Extensions;

	public partial class Hypoth : HypothBase, IBaustein   , IHypothPlain
	{
	    // the custom Bezeichnung representing Baustein
	    public string Baustein
	    {
	        get
	        {
	            // The type label comes from three nullable flags. Only this first test tolerates
	            // null; the later branches read .Value, so Variabel, Tilgungsdarlehen and
	            // TilgungsFrei must be non-null once Tilgungsdarlehen is not true. Example:
	            // Tilgungsdarlehen=false and Variabel=false gives Hypothek whatever TilgungsFrei
	            // holds. Variabel=true with TilgungsFrei=false gives HypothekVar. Variabel=true
	            // with TilgungsFrei=true gives TilgungsfreiesDarlehen.
	            if (Tilgungsdarlehen == true)
	                return EnumHelper.ConvertEnumToString(Kreditbaustein.Tilgungsdarlehen);

	            // NICHT Tilgungsdarlehen
	            else if (Variabel.Value && !Tilgungsdarlehen.Value && !TilgungsFrei.Value)
	                return EnumHelper.ConvertEnumToString(Kreditbaustein.HypothekVar); 

	            // NICHT variabel
	            else if (!Variabel.Value)
	                return EnumHelper.ConvertEnumToString(Kreditbaustein.Hypothek);

	            // variabel && Tilgung immer !NichtTilgungsdarlehen
	            else if (Variabel.Value && !Tilgungsdarlehen.Value && TilgungsFrei.Value)
	                return EnumHelper.ConvertEnumToString(Kreditbaustein.TilgungsfreiesDarlehen);

	            // Fallback label, the same one as the non-variable branch.
	            return EnumHelper.ConvertEnumToString(Kreditbaustein.Hypothek);
	        }
	    }

	    // the amount of this Baustein
	    public decimal Darlehensbetrag
	    {
	        get
	        {
	            // The stored nominal amount is divided by the global factor, and a null amount
	            // yields 0. Example: NominalBetrag 200000 with a factor of 2 gives 100000. A
	            // factor of zero would make the decimal division throw DivideByZeroException.
	            return NominalBetrag != null ? NominalBetrag.Value / (decimal)FinanzGlobals.GlobalUFaktor : 0;
	        }
	    }

	    // the start date of this Baustein
	    public DateTime Vom
	    {
	        // With no contract date set, the result falls back to DateTime.Today, so it changes
	        // from one day to the next until VertragAbDate is stored.
	        get { return VertragAbDate != null ? VertragAbDate.Value : DateTime.Today; }
	    }

	    // accessor
	    public IHypo Kredit
	    {
	        get
	        {
	            // The KreditType picks which related object supplies the loan. The fixed and
	            // variable kinds read HypoKredit directly, while the Tilgungs and tilgungsfrei
	            // kinds first cast to IKreditHypoObject. Any other type returns null, so callers
	            // must handle a missing loan.
	            switch (KreditType)
	            {
	                case BausteinType.HypothekDarlehen:
	                    return HypoFest.HypoKredit;
	                case BausteinType.HypothekVariableDarlehen:
	                    return HypoVar.HypoKredit;
	                case BausteinType.HypothekTilgungsdarlehen:
	                    return ((IKreditHypoObject)HypoTilg).HypoKredit;
	                case BausteinType.HypothekTilgungsfreiesDarlehen:
	                    return ((IKreditHypoObject)HypoTilgFrei).HypoKredit;
	                default:
	                    return null;
	            }
	        }
	    }


	    public void Remove()
	    {
	        // Deletion is handed to the repository that the UnitOfWork provides for Hypoth,
	        // passing this instance.
	        UnitOfWork.GetRepository<Hypoth>().Delete(this);
	    }

	    public void Reset()
	    {
	        // Only the cached _hypoFest reference is cleared; other cached related objects keep
	        // their values.
	        _hypoFest = null;
	    }

		protected override void DoBeforeDelete()
		{
			// Dependent Foerder and Sonder records are deleted first, and the base class step runs
			// last, so children go before this entity's own delete handling.
			DeleteHypothFoerder();
			DeleteHypothSonder();

			base.DoBeforeDelete();
		}

		public override bool HasId()
        {
            // True for an entity that is not new, or for a new one that already holds a positive
            // id. Reading HypothID on a new entity assigns an id through GetNextId, so that read
            // can turn this result from false to true when the assigned id is positive.
            return !IsNew || _hypothID > 0;
        }

        public override int GetId()
        {
            // Goes through the HypothID getter, so calling GetId on a new entity without an id
            // triggers id assignment as a side effect.
            return HypothID;
        }
        public virtual int HypothID
        {
            get
            {
                // An id is fetched only while the entity is new and has no positive id yet; later
                // reads return the stored value without asking again.
                if (_hypothID <= 0 && IsNew)
                {
                    _hypothID = GetNextId(_hypothID);
                }
                return _hypothID;
            }
            set
            {
                // Assigning the current value does nothing: no edit is begun and no change is
                // raised. BeginEdit runs while the old value is still in the field, and
                // OnPropertyChanged runs after the new value is stored.
                if (_hypothID != value)
                {
                    BeginEdit<Hypoth>(CFieldHypothID);
                    _hypothID = value;
                    OnPropertyChanged(null, CFieldHypothID);
                }
            }
        }

        public virtual int? FPlanID
        {
            get
            {
                return _fPlanID;
            }
            set
            {
                // _settingFK stays true for the whole setter body, and the finally block resets it
                // even if BeginEdit, the navigation reset or OnPropertyChanged throws.
                try
                {
                    _settingFK = true;

                    if (_fPlanID != value)
                    {
                        BeginEdit<Hypoth>(CFieldFPlanID);

                        // A loaded FPlanMaster whose id differs from the new key is dropped, so
                        // the navigation and the key cannot disagree. Example:
                        // FPlanMaster.FPlanMasterID is 5 and FPlanID is set to 7, so FPlanMaster
                        // becomes null. If FPlanMaster is already null, it is left alone.
                        if (FPlanMaster != null)
                            if (FPlanMaster.FPlanMasterID != value)
                            {
                                FPlanMaster = null;
                            }

                        // The key is stored after any navigation reset, so the reset happens while
                        // _fPlanID still holds the old key.
                        _fPlanID = value;


                        OnPropertyChanged(null, CFieldFPlanID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Baustein reads this flag through .Value whenever Tilgungsdarlehen is not true, so
        /// leaving it null there makes that getter throw.
        /// </summary>
        public virtual bool? Variabel
        {
            get
            {
                return _variabel;
            }
            set
            {
                if (_variabel != value)
                {
                    BeginEdit<Hypoth>(CFieldVariabel);
                    _variabel = value;
                    OnPropertyChanged(null, CFieldVariabel);
                }
            }
        }

        public virtual string Bezeichnung
        {
            get
            {
                return _bezeichnung;
            }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<Hypoth>(CFieldBezeichnung);
                    // value is passed by ref, so whatever CheckStringLength leaves in it is what
                    // gets stored and reported.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }
        // Length Constraint Definitions
        public int BezeichnungMaxLength => CBezeichnungMaxLength;

	    public bool SetBezeichnungSafe(string newContent)
            {
                // Default overload: it shortens silently and never throws for length.
                return SetBezeichnungSafe(newContent, false);
            }

            public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
            {
                // The input is cut to at most CBezeichnungMaxLength, and changed reports whether
                // any cut happened. With exceptOnCut true, a cut throws before the assignment, so
                // Bezeichnung keeps its old value. Otherwise the shortened text goes through the
                // normal setter and the method returns whether it was shortened.
                var result = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out var changed);
                if (changed && exceptOnCut)
                    throw new StringPropertyToLongException() { PropertyName = Bezeichnung, MaxLength = CBezeichnungMaxLength };
                Bezeichnung = result;
                return changed;
            }

        public virtual string Institut
        {
            get
            {
                return _institut;
            }
            set
            {
                if (_institut != value)
                {
                    BeginEdit<Hypoth>(CFieldInstitut);
                    CheckStringLength(InstitutMaxLength, ref value, CFieldInstitut);
                    _institut = value;
                    OnPropertyChanged(null, CFieldInstitut);
                }
            }
        }
        // Length Constraint Definitions
        public int InstitutMaxLength => CInstitutMaxLength;

	    public bool SetInstitutSafe(string newContent)
            {
                // Default overload: it shortens silently and never throws for length.
                return SetInstitutSafe(newContent, false);
            }

            public bool SetInstitutSafe(string newContent, bool exceptOnCut)
            {
                // Works the same way as SetBezeichnungSafe, using CInstitutMaxLength. A throw
                // happens before Institut is assigned, and the return value says whether the text
                // was shortened.
                var result = Utils.CutStringToLength(newContent, CInstitutMaxLength, out var changed);
                if (changed && exceptOnCut)
                    throw new StringPropertyToLongException() { PropertyName = Institut, MaxLength = CInstitutMaxLength };
                Institut = result;
                return changed;
            }

        /// <summary>
        /// Darlehensbetrag reads this value; null there yields a component amount of 0.
        /// </summary>
        public virtual decimal? NominalBetrag
        {
            get
            {
                return _nominalBetrag;
            }
            set
            {
                // Nullable decimal comparison: replacing null with null raises nothing, while
                // replacing a number with null counts as a change and is tracked.
                if (_nominalBetrag != value)
                {
                    BeginEdit<Hypoth>(CFieldNominalBetrag);
                    _nominalBetrag = value;
                    OnPropertyChanged(null, CFieldNominalBetrag);
                }
            }
        }

        public virtual decimal? NominalZins
        {
            get
            {
                return _nominalZins;
            }
            set
            {
                if (_nominalZins != value)
                {
                    BeginEdit<Hypoth>(CFieldNominalZins);
                    _nominalZins = value;
                    OnPropertyChanged(null, CFieldNominalZins);
                }
            }
        }

        public virtual decimal? AnfangstilgungProz
        {
            get
            {
                return _anfangstilgungProz;
            }
            set
            {
                if (_anfangstilgungProz != value)
                {
                    BeginEdit<Hypoth>(CFieldAnfangstilgungProz);
                    _anfangstilgungProz = value;
                    OnPropertyChanged(null, CFieldAnfangstilgungProz);
                }
            }
        }

        /// <summary>
        /// Stored independently of AnfangstilgungProz; no code here keeps the absolute and
        /// percentage values consistent.
        /// </summary>
        public virtual decimal? AnfangsTilgungDEM
        {
            get
            {
                return _anfangsTilgungDEM;
            }
            set
            {
                if (_anfangsTilgungDEM != value)
                {
                    BeginEdit<Hypoth>(CFieldAnfangsTilgungDEM);
                    _anfangsTilgungDEM = value;
                    OnPropertyChanged(null, CFieldAnfangsTilgungDEM);
                }
            }
        }

        /// <summary>
        /// Vom falls back to today's date while this value is null.
        /// </summary>
        public virtual DateTime? VertragAbDate
        {
            get
            {
                return _vertragAbDate;
            }
            set
            {
                // The setter also runs when the stored value is null or DateTime.MinValue, even if
                // the new value equals it. So assigning null over null still calls BeginEdit and
                // raises a change.
                if (_vertragAbDate == null || _vertragAbDate == DateTime.MinValue || _vertragAbDate != value)
                {
                    BeginEdit<Hypoth>(CFieldVertragAbDate);
                    // Only non-null values are clamped. A date before PocoBase.MinPocoDate is
                    // raised to it, and one after PocoBase.MaxPocoDate is lowered to it; null is
                    // stored as null.
                    if (value.HasValue)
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
                    _vertragAbDate = value;
                    OnPropertyChanged(null, CFieldVertragAbDate);
                }
            }
        }

        public virtual DateTime? ErsteRateDate
        {
            get
            {
                return _ersteRateDate;
            }
            set
            {
                // Same entry rule as VertragAbDate: a null or DateTime.MinValue stored value
                // always lets the assignment through.
                if (_ersteRateDate == null || _ersteRateDate == DateTime.MinValue || _ersteRateDate != value)
                {
                    BeginEdit<Hypoth>(CFieldErsteRateDate);
                    // Clamped into the PocoBase date range before storing, so what is read back
                    // can differ from what was assigned.
                    if (value.HasValue)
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
                    _ersteRateDate = value;
                    OnPropertyChanged(null, CFieldErsteRateDate);
                }
            }
        }

        public virtual int? VMNRatenTermin
        {
            get
            {
                return _vMNRatenTermin;
            }
            set
            {
                // Plain tracked setter; no range check is applied to this integer.
                if (_vMNRatenTermin != value)
                {
                    BeginEdit<Hypoth>(CFieldVMNRatenTermin);
                    _vMNRatenTermin = value;
                    OnPropertyChanged(null, CFieldVMNRatenTermin);
                }
            }
        }

        public virtual int? RatenTermin
        {
            get
            {
                return _ratenTermin;
            }
            set
            {
                if (_ratenTermin != value)
                {
                    BeginEdit<Hypoth>(CFieldRatenTermin);
                    _ratenTermin = value;
                    OnPropertyChanged(null, CFieldRatenTermin);
                }
            }
        }

        public virtual DateTime? VerrechnungsDate
        {
            get
            {
                return _verrechnungsDate;
            }
            set
            {
                // Same entry rule as the other date setters: a stored null or DateTime.MinValue
                // always lets the assignment through and raises a change.
                if (_verrechnungsDate == null || _verrechnungsDate == DateTime.MinValue || _verrechnungsDate != value)
                {
                    BeginEdit<Hypoth>(CFieldVerrechnungsDate);
                    // Out-of-range dates are moved to the nearest PocoBase bound, and null passes
                    // through unchanged.
                    if (value.HasValue)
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
                    _verrechnungsDate = value;
                    OnPropertyChanged(null, CFieldVerrechnungsDate);
                }
            }
        }

        public virtual int? VMNTermin
        {
            get
            {
                return _vMNTermin;
            }
            set
            {
                if (_vMNTermin != value)
                {
                    BeginEdit<Hypoth>(CFieldVMNTermin);
                    _vMNTermin = value;
                    OnPropertyChanged(null, CFieldVMNTermin);
                }
            }
        }

        public virtual int? Termin
        {
            get
            {
                return _termin;
            }
            set
            {
                if (_termin != value)
                {
                    BeginEdit<Hypoth>(CFieldTermin);
                    _termin = value;
                    OnPropertyChanged(null, CFieldTermin);
                }
            }
        }

        /// <summary>
        /// Stored as given; no limits are checked here.
        /// </summary>
        public virtual int? Zinsfestschriebung
        {
            get
            {
                return _zinsfestschriebung;
            }
            set
            {
                if (_zinsfestschriebung != value)
                {
                    BeginEdit<Hypoth>(CFieldZinsfestschriebung);
                    _zinsfestschriebung = value;
                    OnPropertyChanged(null, CFieldZinsfestschriebung);
                }
            }
        }

        /// <summary>
        /// No relation to TilgungsFrei is enforced here; both are stored separately.
        /// </summary>
        public virtual int? TilgFreiMonate
        {
            get
            {
                return _tilgFreiMonate;
            }
            set
            {
                if (_tilgFreiMonate != value)
                {
                    BeginEdit<Hypoth>(CFieldTilgFreiMonate);
                    _tilgFreiMonate = value;
                    OnPropertyChanged(null, CFieldTilgFreiMonate);
                }
            }
        }

        /// <summary>
        /// The amount and DisagioProzent below are set separately, so either can change without the
        /// other being recalculated.
        /// </summary>
        public virtual decimal? DisagioBetrag
        {
            get
            {
                return _disagioBetrag;
            }
            set
            {
                if (_disagioBetrag != value)
                {
                    BeginEdit<Hypoth>(CFieldDisagioBetrag);
                    _disagioBetrag = value;
                    OnPropertyChanged(null, CFieldDisagioBetrag);
                }
            }
        }

        public virtual decimal? DisagioProzent
        {
            get
            {
                return _disagioProzent;
            }
            set
            {
                if (_disagioProzent != value)
                {
                    BeginEdit<Hypoth>(CFieldDisagioProzent);
                    _disagioProzent = value;
                    OnPropertyChanged(null, CFieldDisagioProzent);
                }
            }
        }

        public virtual bool? MitFinanziert
        {
            get
            {
                return _mitFinanziert;
            }
            set
            {
                if (_mitFinanziert != value)
                {
                    BeginEdit<Hypoth>(CFieldMitFinanziert);
                    _mitFinanziert = value;
                    OnPropertyChanged(null, CFieldMitFinanziert);
                }
            }
        }

        public virtual bool? KontenGebMitFinanz
        {
            get
            {
                return _kontenGebMitFinanz;
            }
            set
            {
                if (_kontenGebMitFinanz != value)
                {
                    BeginEdit<Hypoth>(CFieldKontenGebMitFinanz);
                    _kontenGebMitFinanz = value;
                    OnPropertyChanged(null, CFieldKontenGebMitFinanz);
                }
            }
        }

        public virtual decimal? KontoFuehrungsgebuehr
        {
            get
            {
                return _kontoFuehrungsgebuehr;
            }
            set
            {
                if (_kontoFuehrungsgebuehr != value)
                {
                    BeginEdit<Hypoth>(CFieldKontoFuehrungsgebuehr);
                    _kontoFuehrungsgebuehr = value;
                    OnPropertyChanged(null, CFieldKontoFuehrungsgebuehr);
                }
            }
        }

        /// <summary>
        /// Like the Disagio pair, the absolute and percentage fees are independent fields with no
        /// recalculation between them.
        /// </summary>
        public virtual decimal? KreditGebuehrDEM
        {
            get
            {
                return _kreditGebuehrDEM;
            }
            set
            {
                if (_kreditGebuehrDEM != value)
                {
                    BeginEdit<Hypoth>(CFieldKreditGebuehrDEM);
                    _kreditGebuehrDEM = value;
                    OnPropertyChanged(null, CFieldKreditGebuehrDEM);
                }
            }
        }

        public virtual decimal? KreditGebuehrProz
        {
            get
            {
                return _kreditGebuehrProz;
            }
            set
            {
                if (_kreditGebuehrProz != value)
                {
                    BeginEdit<Hypoth>(CFieldKreditGebuehrProz);
                    _kreditGebuehrProz = value;
                    OnPropertyChanged(null, CFieldKreditGebuehrProz);
                }
            }
        }

        public virtual bool? KreditgebMitFinanz
        {
            get
            {
                return _kreditgebMitFinanz;
            }
            set
            {
                if (_kreditgebMitFinanz != value)
                {
                    BeginEdit<Hypoth>(CFieldKreditgebMitFinanz);
                    _kreditgebMitFinanz = value;
                    OnPropertyChanged(null, CFieldKreditgebMitFinanz);
                }
            }
        }

        public virtual bool? KreditGebAbschlag
        {
            get
            {
                return _kreditGebAbschlag;
            }
            set
            {
                if (_kreditGebAbschlag != value)
                {
                    BeginEdit<Hypoth>(CFieldKreditGebAbschlag);
                    _kreditGebAbschlag = value;
                    OnPropertyChanged(null, CFieldKreditGebAbschlag);
                }
            }
        }

        public virtual decimal? Wertermittlung
        {
            get
            {
                return _wertermittlung;
            }
            set
            {
                if (_wertermittlung != value)
                {
                    BeginEdit<Hypoth>(CFieldWertermittlung);
                    _wertermittlung = value;
                    OnPropertyChanged(null, CFieldWertermittlung);
                }
            }
        }

        public virtual decimal? Restschuldversicherung
        {
            get
            {
                return _restschuldversicherung;
            }
            set
            {
                if (_restschuldversicherung != value)
                {
                    BeginEdit<Hypoth>(CFieldRestschuldversicherung);
                    _restschuldversicherung = value;
                    OnPropertyChanged(null, CFieldRestschuldversicherung);
                }
            }
        }

        public virtual decimal? SonstigeGebuehren
        {
            get
            {
                return _sonstigeGebuehren;
            }
            set
            {
                if (_sonstigeGebuehren != value)
                {
                    BeginEdit<Hypoth>(CFieldSonstigeGebuehren);
                    _sonstigeGebuehren = value;
                    OnPropertyChanged(null, CFieldSonstigeGebuehren);
                }
            }
        }

        public virtual decimal? BereitstellungsZinsen
        {
            get
            {
                return _bereitstellungsZinsen;
            }
            set
            {
                if (_bereitstellungsZinsen != value)
                {
                    BeginEdit<Hypoth>(CFieldBereitstellungsZinsen);
                    _bereitstellungsZinsen = value;
                    OnPropertyChanged(null, CFieldBereitstellungsZinsen);
                }
            }
        }

        /// <summary>
        /// Plain tracked setter; a null value is stored and counts as a change when it replaces a
        /// number.
        /// </summary>
        public virtual int? BZinsfreieMonate
        {
            get
            {
                return _bZinsfreieMonate;
            }
            set
            {
                if (_bZinsfreieMonate != value)
                {
                    BeginEdit<Hypoth>(CFieldBZinsfreieMonate);
                    _bZinsfreieMonate = value;
                    OnPropertyChanged(null, CFieldBZinsfreieMonate);
                }
            }
        }

        public virtual decimal? TeilZuschlag
        {
            get
            {
                return _teilZuschlag;
            }
            set
            {
                if (_teilZuschlag != value)
                {
                    BeginEdit<Hypoth>(CFieldTeilZuschlag);
                    _teilZuschlag = value;
                    OnPropertyChanged(null, CFieldTeilZuschlag);
                }
            }
        }

        public virtual decimal? TeilZinsZuschlag
        {
            get
            {
                return _teilZinsZuschlag;
            }
            set
            {
                if (_teilZinsZuschlag != value)
                {
                    BeginEdit<Hypoth>(CFieldTeilZinsZuschlag);
                    _teilZinsZuschlag = value;
                    OnPropertyChanged(null, CFieldTeilZinsZuschlag);
                }
            }
        }

        public virtual bool? Abloesung
        {
            get
            {
                return _abloesung;
            }
            set
            {
                if (_abloesung != value)
                {
                    BeginEdit<Hypoth>(CFieldAbloesung);
                    _abloesung = value;
                    OnPropertyChanged(null, CFieldAbloesung);
                }
            }
        }

        /// <summary>
        /// Only the key value is stored; no related object is loaded or cleared, unlike the FPlanID
        /// setter.
        /// </summary>
        public virtual int? AbloeseDBID
        {
            get
            {
                return _abloeseDBID;
            }
            set
            {
                if (_abloeseDBID != value)
                {
                    BeginEdit<Hypoth>(CFieldAbloeseDBID);
                    _abloeseDBID = value;
                    OnPropertyChanged(null, CFieldAbloeseDBID);
                }
            }
        }

        public virtual int? AbloeseTyp
        {
            get
            {
                return _abloeseTyp;
            }
            set
            {
                if (_abloeseTyp != value)
                {
                    BeginEdit<Hypoth>(CFieldAbloeseTyp);
                    _abloeseTyp = value;
                    OnPropertyChanged(null, CFieldAbloeseTyp);
                }
            }
        }

        /// <summary>
        /// Baustein tests this flag first with == true, so a null here falls through to the
        /// branches that read .Value on it.
        /// </summary>
        public virtual bool? Tilgungsdarlehen
        {
            get
            {
                return _tilgungsdarlehen;
            }
            set
            {
                if (_tilgungsdarlehen != value)
                {
                    BeginEdit<Hypoth>(CFieldTilgungsdarlehen);
                    _tilgungsdarlehen = value;
                    OnPropertyChanged(null, CFieldTilgungsdarlehen);
                }
            }
        }

        public virtual decimal? VorfaelligGeb
        {
            get
            {
                return _vorfaelligGeb;
            }
            set
            {
                if (_vorfaelligGeb != value)
                {
                    BeginEdit<Hypoth>(CFieldVorfaelligGeb);
                    _vorfaelligGeb = value;
                    OnPropertyChanged(null, CFieldVorfaelligGeb);
                }
            }
        }

        public virtual DateTime? VorfaelligDate
        {
            get
            {
                return _vorfaelligDate;
            }
            set
            {
                // Same entry rule as the other date setters: a null or DateTime.MinValue stored
                // value always lets the assignment through.
                if (_vorfaelligDate == null || _vorfaelligDate == DateTime.MinValue || _vorfaelligDate != value)
                {
                    BeginEdit<Hypoth>(CFieldVorfaelligDate);
                    // The value is clamped into the range from PocoBase.MinPocoDate to
                    // PocoBase.MaxPocoDate before it is stored and the change is raised.
                    if (value.HasValue)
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
                    _vorfaelligDate = value;
                    OnPropertyChanged(null, CFieldVorfaelligDate);
                }
            }
        }

    }
}
