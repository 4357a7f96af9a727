/*
 * Holds one block of nullable columns for the partial Hypoth entity, plus the hooks it overrides
 * from its base. Each property setter ignores an assignment equal to the stored value; otherwise
 * it calls BeginEdit with the field constant, stores the value, then calls OnPropertyChanged with
 * the same constant. Date setters clamp non-null values into PocoBase.MinPocoDate..MaxPocoDate.
 * SSMA_TimeStamp compares byte arrays by content and doubles as the row version through
 * GetRowVersion and SetRowVersion. CopyTo writes backing fields directly, so it skips every setter
 * rule, while RestorePocoState and ResetDependendSets clear cached relations on this object and on
 * its parent.
 */
using System;
using System.Collections;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.BaseServices.Attributes;
using Rendazo.MeinGeld.Services.BaseServices.ValidationRules;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial class Hypoth : HypothBase, Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.IBaustein, IHypothPlain
	{
		#region Properties

		/// <summary>
		/// Every property below follows this pattern. BeginEdit runs while the old value is still
		/// in the field, and OnPropertyChanged runs only after the new value is stored, so anything
		/// either call reads sees the matching state.
		/// </summary>
		[Poco(FieldName = "CAPGebuehrDEM")]
		public virtual decimal? CAPGebuehrDEM
		{
			get { return _cAPGebuehrDEM; }
			set
			{
				// Lifted decimal? comparison: null versus null counts as equal, so the edit is
				// skipped. Null versus 0 counts as a change. 1.0m versus 1.00m compares by value
				// and counts as equal, so a different scale alone causes no edit.
				if (_cAPGebuehrDEM != value)
				{
					BeginEdit(CFieldCAPGebuehrDEM);
					_cAPGebuehrDEM = value;
					OnPropertyChanged(null, CFieldCAPGebuehrDEM);
				}
			}
		}

		[Poco(FieldName = "CAPGebuehrProz")]
		public virtual decimal? CAPGebuehrProz
		{
			get { return _cAPGebuehrProz; }
			set
			{
				if (_cAPGebuehrProz != value)
				{
					BeginEdit(CFieldCAPGebuehrProz);
					_cAPGebuehrProz = value;
					OnPropertyChanged(null, CFieldCAPGebuehrProz);
				}
			}
		}

		/// <summary>
		/// bool? has three states, so switching from null to false is an edit even though both may
		/// look "off" to a caller.
		/// </summary>
		[Poco(FieldName = "CAPgebMitFinanz")]
		public virtual bool? CAPgebMitFinanz
		{
			get { return _cAPgebMitFinanz; }
			set
			{
				if (_cAPgebMitFinanz != value)
				{
					BeginEdit(CFieldCAPgebMitFinanz);
					_cAPgebMitFinanz = value;
					OnPropertyChanged(null, CFieldCAPgebMitFinanz);
				}
			}
		}

		[Poco(FieldName = "CAPGebAbschlag")]
		public virtual bool? CAPGebAbschlag
		{
			get { return _cAPGebAbschlag; }
			set
			{
				if (_cAPGebAbschlag != value)
				{
					BeginEdit(CFieldCAPGebAbschlag);
					_cAPGebAbschlag = value;
					OnPropertyChanged(null, CFieldCAPGebAbschlag);
				}
			}
		}

		[Poco(FieldName = "ZinsEndfaellig")]
		public virtual bool? ZinsEndfaellig
		{
			get { return _zinsEndfaellig; }
			set
			{
				if (_zinsEndfaellig != value)
				{
					BeginEdit(CFieldZinsEndfaellig);
					_zinsEndfaellig = value;
					OnPropertyChanged(null, CFieldZinsEndfaellig);
				}
			}
		}

		/// <summary>
		/// This setter is the only one here that passes the value to CheckStringLength. Because the
		/// value goes by ref, it may be replaced before it is stored.
		/// </summary>
		[Poco(FieldName = "Verwendungszweck", FieldLength = "512")]
		public virtual string Verwendungszweck
		{
			get { return _verwendungszweck; }
			set
			{
				// String inequality is an ordinal value comparison, so null and "" are different
				// values: clearing from null to empty still calls BeginEdit and raises the change.
				if (_verwendungszweck != value)
				{
					BeginEdit(CFieldVerwendungszweck);
					// The length check runs after the equality test and after BeginEdit, so the
					// comparison uses the raw incoming string, not the checked one.
					CheckStringLength(VerwendungszweckMaxLength, ref value, CFieldVerwendungszweck);
					_verwendungszweck = value;
					OnPropertyChanged(null, CFieldVerwendungszweck);
				}
			}
		}

		/// <summary>
		///   The maximum length of the value for property Verwendungszweck in chars
		/// </summary>
		public int VerwendungszweckMaxLength
		{
			// Reads the constant CVerwendungszweckMaxLength, the same limit that the setter and
			// SetVerwendungszweckSafe use.
			get { return CVerwendungszweckMaxLength; }
		}

		/// <summary>
		///   Sets the value of property Verwendungszweck but truncates it to the maximum length.
		/// </summary>
		/// <param name="newContent"> The new value for Field Verwendungszweck. </param>
		/// <returns>
		///   <c>true</c> if the string was truncated; otherwise, <c>false</c>.
		/// </returns>
		public bool SetVerwendungszweckSafe(string newContent)
		{
			return SetVerwendungszweckSafe(newContent, false);
		}

		/// <summary>
		///   Sets the value of property Verwendungszweck but truncates it to the maximum length.
		/// </summary>
		/// <param name="newContent"> The new value for Field Verwendungszweck. </param>
		/// <param name="exceptOnCut"> if set to <c>true</c> throw an exception instead of cutting the string. </param>
		/// <returns>
		///   <c>true</c> if the string was truncated; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="StringPropertyToLongException"> If newContent is to long and exceptOnCut is set. </exception>
		public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
		{
			// CutStringToLength returns a string within the limit and reports through cut whether
			// it had to shorten newContent.
			bool cut;
			var newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVerwendungszweckMaxLength, out cut);
			// Throwing before any assignment leaves Verwendungszweck and the edit state untouched
			// when the caller asked for an exception instead of truncation.
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException
				{
					PropertyName = "Verwendungszweck",
					MaxLength = CVerwendungszweckMaxLength
				};
			}
			// Assigning through the property rather than the field keeps the equality skip,
			// BeginEdit, the length check and the change notification for the shortened value.
			Verwendungszweck = newValue;
			// Returns cut, not the stored string. The caller learns only whether truncation
			// happened, and true can be returned only when exceptOnCut was false.
			return cut;
		}

		/// <summary>
		/// Unlike Verwendungszweck, this setter stores the string without passing it through
		/// CheckStringLength, whatever FieldLength the attribute states.
		/// </summary>
		[Poco(FieldName = "Infos", FieldLength = "512")]
		public virtual string Infos
		{
			get { return _infos; }
			set
			{
				if (_infos != value)
				{
					BeginEdit(CFieldInfos);
					_infos = value;
					OnPropertyChanged(null, CFieldInfos);
				}
			}
		}

		/// <summary>
		///   Sets the value of property Infos without truncating it.
		/// </summary>
		/// <param name="newContent"> The new value for Field Infos. </param>
		/// <returns>
		///   Always <c>false</c>.
		/// </returns>
		public bool SetInfosSafe(string newContent)
		{
			return SetInfosSafe(newContent, false);
		}

		/// <summary>
		///   Sets the value of property Infos without truncating it.
		/// </summary>
		/// <param name="newContent"> The new value for Field Infos. </param>
		/// <param name="exceptOnCut"> Not used. </param>
		/// <returns>
		///   Always <c>false</c>.
		/// </returns>
		public bool SetInfosSafe(string newContent, bool exceptOnCut)
		{
			// Goes through the Infos setter, so an unchanged string still causes no edit. The
			// value is never shortened, which is why the result is a constant.
			Infos = newContent;
			return false;
		}

		/// <summary>
		/// Same pattern as Infos: no CheckStringLength call in the setter.
		/// </summary>
		[Poco(FieldName = "Notizen", FieldLength = "4096")]
		public virtual string Notizen
		{
			get { return _notizen; }
			set
			{
				if (_notizen != value)
				{
					BeginEdit(CFieldNotizen);
					_notizen = value;
					OnPropertyChanged(null, CFieldNotizen);
				}
			}
		}

		/// <summary>
		///   Sets the value of property Notizen without truncating it.
		/// </summary>
		/// <param name="newContent"> The new value for Field Notizen. </param>
		/// <returns>
		///   Always <c>false</c>.
		/// </returns>
		public bool SetNotizenSafe(string newContent)
		{
			return SetNotizenSafe(newContent, false);
		}

		/// <summary>
		///   Sets the value of property Notizen without truncating it.
		/// </summary>
		/// <param name="newContent"> The new value for Field Notizen. </param>
		/// <param name="exceptOnCut"> Not used. </param>
		/// <returns>
		///   Always <c>false</c>.
		/// </returns>
		public bool SetNotizenSafe(string newContent, bool exceptOnCut)
		{
			// exceptOnCut is ignored, and the string goes through the Notizen setter as given.
			Notizen = newContent;
			return false;
		}

		/// <summary>
		/// Lifted int? comparison: null and 0 are distinct, so assigning 0 over null is an edit.
		/// </summary>
		[Poco(FieldName = "HoeheErsteRate")]
		public virtual int? HoeheErsteRate
		{
			get { return _hoeheErsteRate; }
			set
			{
				if (_hoeheErsteRate != value)
				{
					BeginEdit(CFieldHoeheErsteRate);
					_hoeheErsteRate = value;
					OnPropertyChanged(null, CFieldHoeheErsteRate);
				}
			}
		}

		[Poco(FieldName = "ZinsKumulu")]
		public virtual bool? ZinsKumulu
		{
			get { return _zinsKumulu; }
			set
			{
				if (_zinsKumulu != value)
				{
					BeginEdit(CFieldZinsKumulu);
					_zinsKumulu = value;
					OnPropertyChanged(null, CFieldZinsKumulu);
				}
			}
		}

		[Poco(FieldName = "BereitZinsAt")]
		public virtual bool? BereitZinsAt
		{
			get { return _bereitZinsAt; }
			set
			{
				if (_bereitZinsAt != value)
				{
					BeginEdit(CFieldBereitZinsAt);
					_bereitZinsAt = value;
					OnPropertyChanged(null, CFieldBereitZinsAt);
				}
			}
		}

		[Poco(FieldName = "TilgSofort")]
		public virtual bool? TilgSofort
		{
			get { return _tilgSofort; }
			set
			{
				if (_tilgSofort != value)
				{
					BeginEdit(CFieldTilgSofort);
					_tilgSofort = value;
					OnPropertyChanged(null, CFieldTilgSofort);
				}
			}
		}

		[Poco(FieldName = "TilgVerrechDate")]
		public virtual DateTime? TilgVerrechDate
		{
			get { return _tilgVerrechDate; }
			set
			{
				// The extra MinValue test lets an assignment through even when the incoming value
				// equals the stored DateTime.MinValue. For example, with MinValue stored and
				// MinValue assigned, plain != would skip the assignment, but this path enters and
				// clamps the value into the allowed range.
				if (_tilgVerrechDate == DateTime.MinValue || _tilgVerrechDate != value)
				{
					BeginEdit(CFieldTilgVerrechDate);
					// Null is stored as null without clamping. The explicit check keeps the range
					// comparisons to real dates.
					if (value != null)
					{
						// Clamping happens after the equality test. If an out-of-range value
						// clamps to the date already stored, BeginEdit and OnPropertyChanged still
						// run even though the stored value ends up the same.
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_tilgVerrechDate = value;
					OnPropertyChanged(null, CFieldTilgVerrechDate);
				}
			}
		}

		/// <summary>
		/// Plain int? pattern: no range or validation is applied to the stored number.
		/// </summary>
		[Poco(FieldName = "TMNTermin")]
		public virtual int? TMNTermin
		{
			get { return _tMNTermin; }
			set
			{
				if (_tMNTermin != value)
				{
					BeginEdit(CFieldTMNTermin);
					_tMNTermin = value;
					OnPropertyChanged(null, CFieldTMNTermin);
				}
			}
		}

		[Poco(FieldName = "TilgTermin")]
		public virtual int? TilgTermin
		{
			get { return _tilgTermin; }
			set
			{
				if (_tilgTermin != value)
				{
					BeginEdit(CFieldTilgTermin);
					_tilgTermin = value;
					OnPropertyChanged(null, CFieldTilgTermin);
				}
			}
		}

		[Poco(FieldName = "RateRestschuld")]
		public virtual bool? RateRestschuld
		{
			get { return _rateRestschuld; }
			set
			{
				if (_rateRestschuld != value)
				{
					BeginEdit(CFieldRateRestschuld);
					_rateRestschuld = value;
					OnPropertyChanged(null, CFieldRateRestschuld);
				}
			}
		}

		[Poco(FieldName = "ZinsNachFest")]
		public virtual decimal? ZinsNachFest
		{
			get { return _zinsNachFest; }
			set
			{
				if (_zinsNachFest != value)
				{
					BeginEdit(CFieldZinsNachFest);
					_zinsNachFest = value;
					OnPropertyChanged(null, CFieldZinsNachFest);
				}
			}
		}

		/// <summary>
		/// byte? holds 0..255 or null. Lifted comparison treats null and 0 as different values.
		/// </summary>
		[Poco(FieldName = "Usance")]
		public virtual byte? Usance
		{
			get { return _usance; }
			set
			{
				if (_usance != value)
				{
					BeginEdit(CFieldUsance);
					_usance = value;
					OnPropertyChanged(null, CFieldUsance);
				}
			}
		}

		[Poco(FieldName = "LfdGeb")]
		public virtual decimal? LfdGeb
		{
			get { return _lfdGeb; }
			set
			{
				if (_lfdGeb != value)
				{
					BeginEdit(CFieldLfdGeb);
					_lfdGeb = value;
					OnPropertyChanged(null, CFieldLfdGeb);
				}
			}
		}

		/// <summary>
		/// Same date pattern as TilgVerrechDate: the MinValue clause plus clamping of non-null
		/// values into the MinPocoDate..MaxPocoDate range.
		/// </summary>
		[Poco(FieldName = "LfdGebBeginn")]
		public virtual DateTime? LfdGebBeginn
		{
			get { return _lfdGebBeginn; }
			set
			{
				if (_lfdGebBeginn == DateTime.MinValue || _lfdGebBeginn != value)
				{
					BeginEdit(CFieldLfdGebBeginn);
					if (value != null)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_lfdGebBeginn = value;
					OnPropertyChanged(null, CFieldLfdGebBeginn);
				}
			}
		}

		[Poco(FieldName = "LfdGebIntervall")]
		public virtual int? LfdGebIntervall
		{
			get { return _lfdGebIntervall; }
			set
			{
				if (_lfdGebIntervall != value)
				{
					BeginEdit(CFieldLfdGebIntervall);
					_lfdGebIntervall = value;
					OnPropertyChanged(null, CFieldLfdGebIntervall);
				}
			}
		}

		[Poco(FieldName = "LfdGebMitFinaz")]
		public virtual bool? LfdGebMitFinaz
		{
			get { return _lfdGebMitFinaz; }
			set
			{
				if (_lfdGebMitFinaz != value)
				{
					BeginEdit(CFieldLfdGebMitFinaz);
					_lfdGebMitFinaz = value;
					OnPropertyChanged(null, CFieldLfdGebMitFinaz);
				}
			}
		}

		[Poco(FieldName = "TilgungsFrei")]
		public virtual bool? TilgungsFrei
		{
			get { return _tilgungsFrei; }
			set
			{
				if (_tilgungsFrei != value)
				{
					BeginEdit(CFieldTilgungsFrei);
					_tilgungsFrei = value;
					OnPropertyChanged(null, CFieldTilgungsFrei);
				}
			}
		}

		[Poco(FieldName = "LfdGeb2")]
		public virtual decimal? LfdGeb2
		{
			get { return _lfdGeb2; }
			set
			{
				if (_lfdGeb2 != value)
				{
					BeginEdit(CFieldLfdGeb2);
					_lfdGeb2 = value;
					OnPropertyChanged(null, CFieldLfdGeb2);
				}
			}
		}

		/// <summary>
		/// Same date pattern again: a stored MinValue always re-enters the setter, and non-null
		/// dates are clamped.
		/// </summary>
		[Poco(FieldName = "LfdGebBeginn2")]
		public virtual DateTime? LfdGebBeginn2
		{
			get { return _lfdGebBeginn2; }
			set
			{
				if (_lfdGebBeginn2 == DateTime.MinValue || _lfdGebBeginn2 != value)
				{
					BeginEdit(CFieldLfdGebBeginn2);
					if (value != null)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_lfdGebBeginn2 = value;
					OnPropertyChanged(null, CFieldLfdGebBeginn2);
				}
			}
		}

		[Poco(FieldName = "LfdGebIntervall2")]
		public virtual int? LfdGebIntervall2
		{
			get { return _lfdGebIntervall2; }
			set
			{
				if (_lfdGebIntervall2 != value)
				{
					BeginEdit(CFieldLfdGebIntervall2);
					_lfdGebIntervall2 = value;
					OnPropertyChanged(null, CFieldLfdGebIntervall2);
				}
			}
		}

		[Poco(FieldName = "LfdGebMitFinaz2")]
		public virtual bool? LfdGebMitFinaz2
		{
			get { return _lfdGebMitFinaz2; }
			set
			{
				if (_lfdGebMitFinaz2 != value)
				{
					BeginEdit(CFieldLfdGebMitFinaz2);
					_lfdGebMitFinaz2 = value;
					OnPropertyChanged(null, CFieldLfdGebMitFinaz2);
				}
			}
		}

		[Poco(FieldName = "EinGeb")]
		public virtual decimal? EinGeb
		{
			get { return _einGeb; }
			set
			{
				if (_einGeb != value)
				{
					BeginEdit(CFieldEinGeb);
					_einGeb = value;
					OnPropertyChanged(null, CFieldEinGeb);
				}
			}
		}

		[Poco(FieldName = "EinGebMitFinaz")]
		public virtual bool? EinGebMitFinaz
		{
			get { return _einGebMitFinaz; }
			set
			{
				if (_einGebMitFinaz != value)
				{
					BeginEdit(CFieldEinGebMitFinaz);
					_einGebMitFinaz = value;
					OnPropertyChanged(null, CFieldEinGebMitFinaz);
				}
			}
		}

		[Poco(FieldName = "EinGebZuschlag")]
		public virtual bool? EinGebZuschlag
		{
			get { return _einGebZuschlag; }
			set
			{
				if (_einGebZuschlag != value)
				{
					BeginEdit(CFieldEinGebZuschlag);
					_einGebZuschlag = value;
					OnPropertyChanged(null, CFieldEinGebZuschlag);
				}
			}
		}

		[Poco(FieldName = "EinGeb2")]
		public virtual decimal? EinGeb2
		{
			get { return _einGeb2; }
			set
			{
				if (_einGeb2 != value)
				{
					BeginEdit(CFieldEinGeb2);
					_einGeb2 = value;
					OnPropertyChanged(null, CFieldEinGeb2);
				}
			}
		}

		[Poco(FieldName = "EinGebMitFinaz2")]
		public virtual bool? EinGebMitFinaz2
		{
			get { return _einGebMitFinaz2; }
			set
			{
				if (_einGebMitFinaz2 != value)
				{
					BeginEdit(CFieldEinGebMitFinaz2);
					_einGebMitFinaz2 = value;
					OnPropertyChanged(null, CFieldEinGebMitFinaz2);
				}
			}
		}

		[Poco(FieldName = "EinGebZuschlag2")]
		public virtual bool? EinGebZuschlag2
		{
			get { return _einGebZuschlag2; }
			set
			{
				if (_einGebZuschlag2 != value)
				{
					BeginEdit(CFieldEinGebZuschlag2);
					_einGebZuschlag2 = value;
					OnPropertyChanged(null, CFieldEinGebZuschlag2);
				}
			}
		}

		[Poco(FieldName = "KtoGebIntervall")]
		public virtual int? KtoGebIntervall
		{
			get { return _ktoGebIntervall; }
			set
			{
				if (_ktoGebIntervall != value)
				{
					BeginEdit(CFieldKtoGebIntervall);
					_ktoGebIntervall = value;
					OnPropertyChanged(null, CFieldKtoGebIntervall);
				}
			}
		}

		/// <summary>
		/// A reference comparison would treat every newly allocated array as a change.
		/// StructuralEqualityComparer compares element by element, so equal bytes in a new array
		/// cause no edit. Null versus null is equal, and null versus an array is a change.
		/// </summary>
		[Poco(FieldName = "SSMA_TimeStamp", DbType = "BINARY", FieldLength = "8")]
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit(CFieldSSMA_TimeStamp);
					// The array reference itself is stored, so later changes a caller makes to
					// that array alter this value without BeginEdit or a notification.
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		#endregion

		#region POCO Methods

		/// <summary>
		/// Returns a Hypoth instead of a plain PocoBase, so an instance the base creates through
		/// this hook is acceptable as a CopyTo destination, which rejects anything that is not a
		/// Hypoth.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new Hypoth();
		}

		public override void RestorePocoState()
		{
			// Base state is restored first. The relation caches are cleared afterwards, so related
			// objects cached before the restore are not kept alongside restored column values.
			base.RestorePocoState();
			// Relationen neu laden
			_fPlanMaster = null;
			_hypothFoerders = null;
			_hypothSonders = null;
		}

		protected override ulong GetRowVersion()
		{
			// The row version is SSMA_TimeStamp read as an unsigned 64-bit number through the base
			// conversion helper.
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(ulong rowVersion)
		{
			// Writes through the property, so the structural comparison suppresses the edit when
			// the converted bytes match the current ones. A real change goes through BeginEdit and
			// OnPropertyChanged.
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets()
		{
			// Base dependent sets are reset before the parent is touched.
			base.ResetDependendSets();
			// FPlanMaster is read once into a local, so the property getter runs only once. A null
			// parent leaves nothing to reset.
			var fPlanMaster = FPlanMaster;
			// m:1
			if (fPlanMaster != null)
			{
				// Clears the parent's Hypoths collection, so the collection no longer holds a view
				// that may be stale after this object changed.
				fPlanMaster.ResetHypoths();
			}
		}

		public override void CopyTo(IPocoBase destination)
		{
			// The "as" cast yields null both for a null destination and for a different entity
			// type, so both cases end in InvalidCastException.
			var destinationPoco = destination as Hypoth;
			if (destinationPoco == null)
			{
				throw new InvalidCastException();
			}
			// Copies backing fields directly: the destination gets no BeginEdit, no
			// OnPropertyChanged, no date clamping and no length check. Relation caches such as
			// _fPlanMaster are not copied.
			destinationPoco._hypothID = _hypothID;
			destinationPoco._fPlanID = _fPlanID;
			destinationPoco._variabel = _variabel;
			destinationPoco._bezeichnung = _bezeichnung;
			destinationPoco._institut = _institut;
			destinationPoco._nominalBetrag = _nominalBetrag;
			destinationPoco._nominalZins = _nominalZins;
			destinationPoco._anfangstilgungProz = _anfangstilgungProz;
			destinationPoco._anfangsTilgungDEM = _anfangsTilgungDEM;
			destinationPoco._vertragAbDate = _vertragAbDate;
			destinationPoco._ersteRateDate = _ersteRateDate;
			destinationPoco._vMNRatenTermin = _vMNRatenTermin;
			destinationPoco._ratenTermin = _ratenTermin;
			destinationPoco._verrechnungsDate = _verrechnungsDate;
			destinationPoco._vMNTermin = _vMNTermin;
			destinationPoco._termin = _termin;
			destinationPoco._zinsfestschriebung = _zinsfestschriebung;
			destinationPoco._tilgFreiMonate = _tilgFreiMonate;
			destinationPoco._disagioBetrag = _disagioBetrag;
			destinationPoco._disagioProzent = _disagioProzent;
			destinationPoco._mitFinanziert = _mitFinanziert;
			destinationPoco._kontenGebMitFinanz = _kontenGebMitFinanz;
			destinationPoco._kontoFuehrungsgebuehr = _kontoFuehrungsgebuehr;
			destinationPoco._kreditGebuehrDEM = _kreditGebuehrDEM;
			destinationPoco._kreditGebuehrProz = _kreditGebuehrProz;
			destinationPoco._kreditgebMitFinanz = _kreditgebMitFinanz;
			destinationPoco._kreditGebAbschlag = _kreditGebAbschlag;
			destinationPoco._wertermittlung = _wertermittlung;
			destinationPoco._restschuldversicherung = _restschuldversicherung;
			destinationPoco._sonstigeGebuehren = _sonstigeGebuehren;
			destinationPoco._bereitstellungsZinsen = _bereitstellungsZinsen;
			destinationPoco._bZinsfreieMonate = _bZinsfreieMonate;
			destinationPoco._teilZuschlag = _teilZuschlag;
			destinationPoco._teilZinsZuschlag = _teilZinsZuschlag;
			destinationPoco._abloesung = _abloesung;
			destinationPoco._abloeseDBID = _abloeseDBID;
			destinationPoco._abloeseTyp = _abloeseTyp;
			destinationPoco._tilgungsdarlehen = _tilgungsdarlehen;
			destinationPoco._vorfaelligGeb = _vorfaelligGeb;
			destinationPoco._vorfaelligDate = _vorfaelligDate;
			destinationPoco._cAPGebuehrDEM = _cAPGebuehrDEM;
			destinationPoco._cAPGebuehrProz = _cAPGebuehrProz;
			destinationPoco._cAPgebMitFinanz = _cAPgebMitFinanz;
			destinationPoco._cAPGebAbschlag = _cAPGebAbschlag;
			destinationPoco._zinsEndfaellig = _zinsEndfaellig;
			destinationPoco._verwendungszweck = _verwendungszweck;
			destinationPoco._infos = _infos;
			destinationPoco._notizen = _notizen;
			destinationPoco._hoeheErsteRate = _hoeheErsteRate;
			destinationPoco._zinsKumulu = _zinsKumulu;
			destinationPoco._bereitZinsAt = _bereitZinsAt;
			destinationPoco._tilgSofort = _tilgSofort;
			destinationPoco._tilgVerrechDate = _tilgVerrechDate;
			destinationPoco._tMNTermin = _tMNTermin;
			destinationPoco._tilgTermin = _tilgTermin;
			destinationPoco._rateRestschuld = _rateRestschuld;
			destinationPoco._zinsNachFest = _zinsNachFest;
			destinationPoco._usance = _usance;
			destinationPoco._lfdGeb = _lfdGeb;
			destinationPoco._lfdGebBeginn = _lfdGebBeginn;
			destinationPoco._lfdGebIntervall = _lfdGebIntervall;
			destinationPoco._lfdGebMitFinaz = _lfdGebMitFinaz;
			destinationPoco._tilgungsFrei = _tilgungsFrei;
			destinationPoco._lfdGeb2 = _lfdGeb2;
			destinationPoco._lfdGebBeginn2 = _lfdGebBeginn2;
			destinationPoco._lfdGebIntervall2 = _lfdGebIntervall2;
			destinationPoco._lfdGebMitFinaz2 = _lfdGebMitFinaz2;
			destinationPoco._einGeb = _einGeb;
			destinationPoco._einGebMitFinaz = _einGebMitFinaz;
			destinationPoco._einGebZuschlag = _einGebZuschlag;
			destinationPoco._einGeb2 = _einGeb2;
			destinationPoco._einGebMitFinaz2 = _einGebMitFinaz2;
			destinationPoco._einGebZuschlag2 = _einGebZuschlag2;
			destinationPoco._ktoGebIntervall = _ktoGebIntervall;
			// Only the array reference is copied, so source and destination share one timestamp
			// array until either property is reassigned.
			destinationPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		/// <summary>
		/// Column indices are static, so they are shared by every Hypoth. The private setters mean
		/// only code inside Hypoth can assign them, and each reads 0 until that happens.
		/// </summary>
		public static int IdxHypothID { get; private set; }
		public static int IdxFPlanID { get; private set; }
		public static int IdxVariabel { get; private set; }
		public static int IdxBezeichnung { get; private set; }
		public static int IdxInstitut { get; private set; }
		public static int IdxNominalBetrag { get; private set; }
		public static int IdxNominalZins { get; private set; }
		public static int IdxAnfangstilgungProz { get; private set; }
		public static int IdxAnfangsTilgungDEM { get; private set; }
		public static int IdxVertragAbDate { get; private set; }
		public static int IdxErsteRateDate { get; private set; }
		public static int IdxVMNRatenTermin { get; private set; }
		public static int IdxRatenTermin { get; private set; }
		public static int IdxVerrechnungsDate { get; private set; }
		public static int IdxVMNTermin { get; private set; }
		public static int IdxTermin { get; private set; }
		public static int IdxZinsfestschriebung { get; private set; }
		public static int IdxTilgFreiMonate { get; private set; }
		public static int IdxDisagioBetrag { get; private set; }
		public static int IdxDisagioProzent { get; private set; }
		public static int IdxMitFinanziert { get; private set; }
		public static int IdxKontenGebMitFinanz { get; private set; }
		public static int IdxKontoFuehrungsgebuehr { get; private set; }
		public static int IdxKreditGebuehrDEM { get; private set; }
		public static int IdxKreditGebuehrProz { get; private set; }
		public static int IdxKreditgebMitFinanz { get; private set; }
		public static int IdxKreditGebAbschlag { get; private set; }
		public static int IdxWertermittlung { get; private set; }
		public static int IdxRestschuldversicherung { get; private set; }
		public static int IdxSonstigeGebuehren { get; private set; }
		public static int IdxBereitstellungsZinsen { get; private set; }
		public static int IdxBZinsfreieMonate { get; private set; }
		public static int IdxTeilZuschlag { get; private set; }
		public static int IdxTeilZinsZuschlag { get; private set; }
		public static int IdxAbloesung { get; private set; }
		public static int IdxAbloeseDBID { get; private set; }
		public static int IdxAbloeseTyp { get; private set; }
		public static int IdxTilgungsdarlehen { get; private set; }
		public static int IdxVorfaelligGeb { get; private set; }
		public static int IdxVorfaelligDate { get; private set; }
		#endregion
	}
}
