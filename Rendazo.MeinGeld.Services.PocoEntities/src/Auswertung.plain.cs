/*
 * Holds one database row as an editable object with change tracking: chart settings such as
 * Diagrammtyp, Radius and Transparenz, period fields, amount fields and several ...Liste strings,
 * each in a private field behind a property. A setter acts only when the incoming value differs
 * from the stored one; date setters also act when the stored date is DateTime.MinValue. When it
 * acts, it calls BeginEdit, stores the value and calls OnPropertyChanged with the matching CField
 * constant. Loading from a DbDataReader and CopyTo write the fields directly, so they skip that
 * tracking, the date clamping and the Name length check. Column ordinals are resolved once for the
 * whole class into static Idx properties and CFieldIdxDict, and every later load reuses them. The
 * row version is kept as bytes in SSMA_TimeStamp and converted to and from ulong for the base
 * class.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Entity class built on AuswertungBase and exposed through IAuswertungPlain; the many
    /// overrides below plug its columns into the base-class machinery for ids, row versions,
    /// copying, reader loading and repository registration.
    /// </summary>
    public class Auswertung : AuswertungBase, IAuswertungPlain
	{
		#region old style fields
		/// <summary>
		/// Backing fields, one per column. Setters, InternalLoadDataFromReader and CopyTo all write
		/// here, but only the setters run the comparison, BeginEdit and notification steps, so code
		/// that writes a field directly bypasses change tracking.
		/// </summary>
		int	_auswertungID;
		int? _parentID;
		int? _reportID;
		string _name;
		/// <summary>
		/// Single length limit for Name, read by NameMaxLength in the setter and directly by
		/// SetNameSafe, so changing it changes both paths together.
		/// </summary>
		public const int CNameMaxLength = 100;
		string _beschreibung;
		int? _diagrammtyp;
		bool? _zeigeAlleWerte;
		int? _topXWerte;
		int? _barModel;
		int? _pieModel;
		int? _donutModel;
		bool? _zeigeLabel;
		decimal? _radius;
		bool? _zeigeMarker;
		decimal? _markerGroesse;
		int? _markerModel;
		bool? _zeigeSpiegelung;
		bool? _zeigeUnterschiedlicheFarben;
		bool? _rotiere;
		decimal? _transparenz;
		bool? _animiere;
		bool? _zeigeGitterlinien;
		int? _sortierung;
		int? _zeitraum;
		int? _zeitraum2;
		DateTime? _zeitraumVon;
		DateTime? _zeitraumBis;
		DateTime? _zeitraum2Von;
		DateTime? _zeitraum2Bis;
		int? _buchungsdatumstyp;
		int? _betragsfilter;
		decimal? _betragswert;
		decimal? _betragswertMax;
		int? _betragsart;
		bool? _einschrAnw;
		string _empfaengerListe;
		bool? _zeigeUnbekannt;
		string _kontenListe;
		string _depotListe;
		bool? _zeigeGewinne;
		bool? _zeigeVerluste;
		bool? _zeigeAenderungen;
		string _kategorieListe;
		int? _kategorietyp;
		bool? _zeigeKeine;
		bool? _zeigeSplit;
		bool? _zeigeUmbuchungen;
		string _standortListe;
		string _buchungsart;
		decimal? _mwst;
		string _suchtext;
		string _sucheInListe;
		string _kennzeichnungListe;
		string _fahrzeugListe;
		bool? _fasseZusammen;
		/// <summary>
		/// Row version bytes; GetRowVersion and SetRowVersion translate between this array and a
		/// ulong, and the setter compares arrays by content rather than by reference.
		/// </summary>
		byte[] _sSMA_TimeStamp;

        #endregion

        #region constants
        /// <summary>
        /// Each constant serves two roles: reader.GetOrdinal uses it as the column name when the
        /// index cache is built, and BeginEdit and OnPropertyChanged receive it as the property
        /// name, so renaming one string affects both the column lookup and change notification.
        /// </summary>
        public const string CFieldAuswertungID = "AuswertungID";
		public const string CFieldParentID = "ParentID";
		public const string CFieldReportID = "ReportID";
		public const string CFieldName = "Name";
		public const string CFieldBeschreibung = "Beschreibung";
		public const string CFieldDiagrammtyp = "Diagrammtyp";
		public const string CFieldZeigeAlleWerte = "ZeigeAlleWerte";
		public const string CFieldTopXWerte = "TopXWerte";
		public const string CFieldBarModel = "BarModel";
		public const string CFieldPieModel = "PieModel";
		public const string CFieldDonutModel = "DonutModel";
		public const string CFieldZeigeLabel = "ZeigeLabel";
		public const string CFieldRadius = "Radius";
		public const string CFieldZeigeMarker = "ZeigeMarker";
		public const string CFieldMarkerGroesse = "MarkerGroesse";
		public const string CFieldMarkerModel = "MarkerModel";
		public const string CFieldZeigeSpiegelung = "ZeigeSpiegelung";
		public const string CFieldZeigeUnterschiedlicheFarben = "ZeigeUnterschiedlicheFarben";
		public const string CFieldRotiere = "Rotiere";
		public const string CFieldTransparenz = "Transparenz";
		public const string CFieldAnimiere = "Animiere";
		public const string CFieldZeigeGitterlinien = "ZeigeGitterlinien";
		public const string CFieldSortierung = "Sortierung";
		public const string CFieldZeitraum = "Zeitraum";
		public const string CFieldZeitraum2 = "Zeitraum2";
		public const string CFieldZeitraumVon = "ZeitraumVon";
		public const string CFieldZeitraumBis = "ZeitraumBis";
		public const string CFieldZeitraum2Von = "Zeitraum2Von";
		public const string CFieldZeitraum2Bis = "Zeitraum2Bis";
		public const string CFieldBuchungsdatumstyp = "Buchungsdatumstyp";
		public const string CFieldBetragsfilter = "Betragsfilter";
		public const string CFieldBetragswert = "Betragswert";
		public const string CFieldBetragswertMax = "BetragswertMax";
		public const string CFieldBetragsart = "Betragsart";
		public const string CFieldEinschrAnw = "EinschrAnw";
		public const string CFieldEmpfaengerListe = "EmpfaengerListe";
		public const string CFieldZeigeUnbekannt = "ZeigeUnbekannt";
		public const string CFieldKontenListe = "KontenListe";
		public const string CFieldDepotListe = "DepotListe";
		public const string CFieldZeigeGewinne = "ZeigeGewinne";
		public const string CFieldZeigeVerluste = "ZeigeVerluste";
		public const string CFieldZeigeAenderungen = "ZeigeAenderungen";
		public const string CFieldKategorieListe = "KategorieListe";
		public const string CFieldKategorietyp = "Kategorietyp";
		public const string CFieldZeigeKeine = "ZeigeKeine";
		public const string CFieldZeigeSplit = "ZeigeSplit";
		public const string CFieldZeigeUmbuchungen = "ZeigeUmbuchungen";
		public const string CFieldStandortListe = "StandortListe";
		public const string CFieldBuchungsart = "Buchungsart";
		public const string CFieldMwst = "Mwst";
		public const string CFieldSuchtext = "Suchtext";
		public const string CFieldSucheInListe = "SucheInListe";
		public const string CFieldKennzeichnungListe = "KennzeichnungListe";
		public const string CFieldFahrzeugListe = "FahrzeugListe";
		public const string CFieldFasseZusammen = "FasseZusammen";
		/// <summary>
		/// Name of the row version column, resolved like any other column when the ordinal cache is
		/// built.
		/// </summary>
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        #region Id

        /// <summary>
        /// Reports whether an id already exists without triggering generation, because it reads the
        /// field rather than the AuswertungID getter.
        /// </summary>
        public override Boolean HasId()
		{
			// Example: a loaded row (IsNew false) returns true even with id 0; a new object
			// returns true only after an id above 0 has been set or generated, e.g. new with
			// _auswertungID 0 returns false.
			return !IsNew || _auswertungID > 0;
		}

		/// <summary>
		/// Unlike HasId, this goes through the AuswertungID getter, so calling it on a new object
		/// with no positive id assigns one as a side effect.
		/// </summary>
		public override int GetId()
		{
			return AuswertungID;
		}

		#endregion

		#region properties

		#region AuswertungID
		/// <summary>
		/// Primary key property whose getter may write the field, so reading it is not free of side
		/// effects for new objects.
		/// </summary>
		public virtual int AuswertungID
		{
			get
			{
				// Only a new object whose id is still 0 or negative gets an id from GetNextId; the
				// current value is passed in and the result is kept, so later reads return the
				// same id without asking again.
				if (_auswertungID <= 0 && IsNew)
				{   // Hier wird die Id erzeugt, falls eine Id für die Navigions-Properties gebraucht wird
					// und der Datensatz noch nicht in der Datenbank gespeichert ist.
					_auswertungID = GetNextId(_auswertungID);
				}
                // For a loaded row this simply returns the stored key, even if it is 0 or
                // negative, because the generation branch requires IsNew.
                return _auswertungID;
			}
            set
			{
				// Assigning the same id again does nothing: no BeginEdit, no notification.
				if (_auswertungID != value)
				{
					// BeginEdit runs before the field changes, so it is called while the old id is
					// still in place; reversing these two lines would change what it sees.
					BeginEdit<Auswertung>(CFieldAuswertungID);
					_auswertungID = value;
					// Notification comes after assignment, so a listener that reads AuswertungID
					// gets the new value; for a new object that read cannot trigger generation if
					// the assigned id is positive.
					OnPropertyChanged(null, CFieldAuswertungID); 
				}
			} 
		}
		#endregion

		#region ParentID
		/// <summary>
		/// Nullable int setter using lifted comparison: null to null is equal and does nothing,
		/// while null to 5 or 5 to null counts as a change and runs the full edit sequence.
		/// </summary>
		public virtual int? ParentID
		{
			get
			{
				return _parentID;
			}
            set
			{
				if (_parentID != value)
				{
					BeginEdit<Auswertung>(CFieldParentID);
					_parentID = value;
					OnPropertyChanged(null, CFieldParentID); 
				}
			} 
		}
		#endregion

		#region ReportID
		/// <summary>
		/// Same nullable pattern as ParentID; the setter performs no existence or range check on
		/// the number.
		/// </summary>
		public virtual int? ReportID
		{
			get
			{
				return _reportID;
			}
            set
			{
				if (_reportID != value)
				{
					BeginEdit<Auswertung>(CFieldReportID);
					_reportID = value;
					OnPropertyChanged(null, CFieldReportID); 
				}
			} 
		}
		#endregion

		#region Name
		/// <summary>
		/// Only string property with a length limit enforced in its setter; the other strings here
		/// accept any length.
		/// </summary>
		public virtual string Name
		{
			get
			{
				return _name;
			}
            set
			{ 
				// String inequality compares content, so assigning an equal string held in a
				// different instance does nothing, while null and "" are treated as different and
				// trigger an edit.
				if (_name != value)
				{
					BeginEdit<Auswertung>(CFieldName);
					// value is passed by ref, so CheckStringLength is able to replace it before it
					// is stored; BeginEdit has already run at this point, so the edit is begun
					// even for an over-long input.
					CheckStringLength(NameMaxLength, ref value, CFieldName);
					_name = value;
					OnPropertyChanged(null, CFieldName); 
				}
			} 
		}
		/// <summary>
		/// Exposes the constant through an instance member so the setter reads the limit the same
		/// way as other callers.
		/// </summary>
		public int NameMaxLength { get { return CNameMaxLength; } }
		/// <summary>
		/// Default overload: an over-long string is shortened silently rather than raising an
		/// exception.
		/// </summary>
		public Boolean SetNameSafe(string newContent) { return SetNameSafe(newContent, false); }
		/// <summary>
		/// Shortens first, then assigns, and returns whether anything was shortened so callers can
		/// warn the user.
		/// </summary>
		public Boolean SetNameSafe(string newContent, Boolean exceptOnCut)
		{
			Boolean cut;
			string newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
			// The exception is thrown before Name is touched, so when exceptOnCut is true and a
			// cut is reported, the old value remains and no edit is begun.
			if (cut && exceptOnCut)
				throw new StringPropertyToLongException() { PropertyName = Name, MaxLength = CNameMaxLength };
			// Assigns through the property, so the shortened text still goes through the equality
			// check, BeginEdit, CheckStringLength and notification.
			Name = newValue;
			// True only when CutStringToLength reported a cut; false means the text was stored as
			// given.
			return cut;
		}
		#endregion

		#region Beschreibung
		/// <summary>
		/// Plain string property without a length check in its setter; any length is stored.
		/// </summary>
		public virtual string Beschreibung
		{
			get
			{
				return _beschreibung;
			}
            set
			{
				if (_beschreibung != value)
				{
					BeginEdit<Auswertung>(CFieldBeschreibung);
					_beschreibung = value;
					OnPropertyChanged(null, CFieldBeschreibung); 
				}
			} 
		}
		/// <summary>
		/// Kept for the same calling shape as SetNameSafe; forwards with exceptOnCut false.
		/// </summary>
		public Boolean SetBeschreibungSafe(string newContent) { return SetBeschreibungSafe(newContent, false); }
		/// <summary>
		/// Nothing is shortened here: the text goes to Beschreibung unchanged and the result is
		/// always false, whatever exceptOnCut says.
		/// </summary>
		public Boolean SetBeschreibungSafe(string newContent, Boolean exceptOnCut)
		{
			Beschreibung = newContent;
			return false;
		}
		#endregion

		#region Diagrammtyp
		/// <summary>
		/// Stored as a nullable int; the setter does not restrict the number to any set of values.
		/// </summary>
		public virtual int? Diagrammtyp
		{
			get
			{
				return _diagrammtyp;
			}
            set
			{
				if (_diagrammtyp != value)
				{
					BeginEdit<Auswertung>(CFieldDiagrammtyp);
					_diagrammtyp = value;
					OnPropertyChanged(null, CFieldDiagrammtyp); 
				}
			} 
		}
		#endregion

		#region ZeigeAlleWerte
		/// <summary>
		/// Three states are kept: null, false and true, and a change from null to false counts as
		/// an edit.
		/// </summary>
		public virtual bool? ZeigeAlleWerte
		{
			get
			{
				return _zeigeAlleWerte;
			}
            set
			{
				if (_zeigeAlleWerte != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeAlleWerte);
					_zeigeAlleWerte = value;
					OnPropertyChanged(null, CFieldZeigeAlleWerte); 
				}
			} 
		}
		#endregion

		#region TopXWerte
		/// <summary>
		/// Any int or null is accepted, including 0 or negative numbers; the setter only compares
		/// with the old value.
		/// </summary>
		public virtual int? TopXWerte
		{
			get
			{
				return _topXWerte;
			}
            set
			{
				if (_topXWerte != value)
				{
					BeginEdit<Auswertung>(CFieldTopXWerte);
					_topXWerte = value;
					OnPropertyChanged(null, CFieldTopXWerte); 
				}
			} 
		}
		#endregion

		#region BarModel
		public virtual int? BarModel
		{
			get
			{
				return _barModel;
			}
            set
			{
				if (_barModel != value)
				{
					BeginEdit<Auswertung>(CFieldBarModel);
					_barModel = value;
					OnPropertyChanged(null, CFieldBarModel); 
				}
			} 
		}
		#endregion

		#region PieModel
		public virtual int? PieModel
		{
			get
			{
				return _pieModel;
			}
            set
			{
				if (_pieModel != value)
				{
					BeginEdit<Auswertung>(CFieldPieModel);
					_pieModel = value;
					OnPropertyChanged(null, CFieldPieModel); 
				}
			} 
		}
		#endregion

		#region DonutModel
		public virtual int? DonutModel
		{
			get
			{
				return _donutModel;
			}
            set
			{
				if (_donutModel != value)
				{
					BeginEdit<Auswertung>(CFieldDonutModel);
					_donutModel = value;
					OnPropertyChanged(null, CFieldDonutModel); 
				}
			} 
		}
		#endregion

		#region ZeigeLabel
		public virtual bool? ZeigeLabel
		{
			get
			{
				return _zeigeLabel;
			}
            set
			{
				if (_zeigeLabel != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeLabel);
					_zeigeLabel = value;
					OnPropertyChanged(null, CFieldZeigeLabel); 
				}
			} 
		}
		#endregion

		#region Radius
		/// <summary>
		/// Decimal equality ignores scale, so replacing 1.5m with 1.50m is seen as no change and
		/// raises no notification, even though the stored scale would differ.
		/// </summary>
		public virtual decimal? Radius
		{
			get
			{
				return _radius;
			}
            set
			{
				if (_radius != value)
				{
					BeginEdit<Auswertung>(CFieldRadius);
					_radius = value;
					OnPropertyChanged(null, CFieldRadius); 
				}
			} 
		}
		#endregion

		#region ZeigeMarker
		public virtual bool? ZeigeMarker
		{
			get
			{
				return _zeigeMarker;
			}
            set
			{
				if (_zeigeMarker != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeMarker);
					_zeigeMarker = value;
					OnPropertyChanged(null, CFieldZeigeMarker); 
				}
			} 
		}
		#endregion

		#region MarkerGroesse
		/// <summary>
		/// Same decimal rule as Radius: values that differ only in trailing zeros do not trigger an
		/// edit.
		/// </summary>
		public virtual decimal? MarkerGroesse
		{
			get
			{
				return _markerGroesse;
			}
            set
			{
				if (_markerGroesse != value)
				{
					BeginEdit<Auswertung>(CFieldMarkerGroesse);
					_markerGroesse = value;
					OnPropertyChanged(null, CFieldMarkerGroesse); 
				}
			} 
		}
		#endregion

		#region MarkerModel
		public virtual int? MarkerModel
		{
			get
			{
				return _markerModel;
			}
            set
			{
				if (_markerModel != value)
				{
					BeginEdit<Auswertung>(CFieldMarkerModel);
					_markerModel = value;
					OnPropertyChanged(null, CFieldMarkerModel); 
				}
			} 
		}
		#endregion

		#region ZeigeSpiegelung
		public virtual bool? ZeigeSpiegelung
		{
			get
			{
				return _zeigeSpiegelung;
			}
            set
			{
				if (_zeigeSpiegelung != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeSpiegelung);
					_zeigeSpiegelung = value;
					OnPropertyChanged(null, CFieldZeigeSpiegelung); 
				}
			} 
		}
		#endregion

		#region ZeigeUnterschiedlicheFarben
		public virtual bool? ZeigeUnterschiedlicheFarben
		{
			get
			{
				return _zeigeUnterschiedlicheFarben;
			}
            set
			{
				if (_zeigeUnterschiedlicheFarben != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeUnterschiedlicheFarben);
					_zeigeUnterschiedlicheFarben = value;
					OnPropertyChanged(null, CFieldZeigeUnterschiedlicheFarben); 
				}
			} 
		}
		#endregion

		#region Rotiere
		public virtual bool? Rotiere
		{
			get
			{
				return _rotiere;
			}
            set
			{
				if (_rotiere != value)
				{
					BeginEdit<Auswertung>(CFieldRotiere);
					_rotiere = value;
					OnPropertyChanged(null, CFieldRotiere); 
				}
			} 
		}
		#endregion

		#region Transparenz
		/// <summary>
		/// Stored as given; the setter applies no bounds, so negative values or values above any
		/// display limit are kept.
		/// </summary>
		public virtual decimal? Transparenz
		{
			get
			{
				return _transparenz;
			}
            set
			{
				if (_transparenz != value)
				{
					BeginEdit<Auswertung>(CFieldTransparenz);
					_transparenz = value;
					OnPropertyChanged(null, CFieldTransparenz); 
				}
			} 
		}
		#endregion

		#region Animiere
		public virtual bool? Animiere
		{
			get
			{
				return _animiere;
			}
            set
			{
				if (_animiere != value)
				{
					BeginEdit<Auswertung>(CFieldAnimiere);
					_animiere = value;
					OnPropertyChanged(null, CFieldAnimiere); 
				}
			} 
		}
		#endregion

		#region ZeigeGitterlinien
		public virtual bool? ZeigeGitterlinien
		{
			get
			{
				return _zeigeGitterlinien;
			}
            set
			{
				if (_zeigeGitterlinien != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeGitterlinien);
					_zeigeGitterlinien = value;
					OnPropertyChanged(null, CFieldZeigeGitterlinien); 
				}
			} 
		}
		#endregion

		#region Sortierung
		public virtual int? Sortierung
		{
			get
			{
				return _sortierung;
			}
            set
			{
				if (_sortierung != value)
				{
					BeginEdit<Auswertung>(CFieldSortierung);
					_sortierung = value;
					OnPropertyChanged(null, CFieldSortierung); 
				}
			} 
		}
		#endregion

		#region Zeitraum
		/// <summary>
		/// Nullable int with the usual compare-then-edit setter; it is not linked to ZeitraumVon or
		/// ZeitraumBis in this class.
		/// </summary>
		public virtual int? Zeitraum
		{
			get
			{
				return _zeitraum;
			}
            set
			{
				if (_zeitraum != value)
				{
					BeginEdit<Auswertung>(CFieldZeitraum);
					_zeitraum = value;
					OnPropertyChanged(null, CFieldZeitraum); 
				}
			} 
		}
		#endregion

		#region Zeitraum2
		public virtual int? Zeitraum2
		{
			get
			{
				return _zeitraum2;
			}
            set
			{
				if (_zeitraum2 != value)
				{
					BeginEdit<Auswertung>(CFieldZeitraum2);
					_zeitraum2 = value;
					OnPropertyChanged(null, CFieldZeitraum2); 
				}
			} 
		}
		#endregion

		#region ZeitraumVon
		/// <summary>
		/// Date setter with two extra rules compared with the other properties: a stored
		/// DateTime.MinValue is always rewritten, and incoming dates are clamped to the PocoBase
		/// date range.
		/// </summary>
		public virtual DateTime? ZeitraumVon
		{
			get
			{
				return _zeitraumVon;
			}
            set
			{
				// The first test forces the edit path when the stored date is DateTime.MinValue,
				// even if the same MinValue is assigned again, so such a value passes through the
				// clamp below; otherwise only a real difference, including null versus a date,
				// enters.
				if ((_zeitraumVon.HasValue? _zeitraumVon.Value == DateTime.MinValue: false) || (_zeitraumVon != value))
				{
					BeginEdit<Auswertung>(CFieldZeitraumVon);
                    // null skips clamping and is stored as null.
                    if (value.HasValue) // check range
                    {
                        // Out-of-range dates are replaced by the nearest limit instead of being
                        // rejected, so a date below MinPocoDate is stored as MinPocoDate and one
                        // above MaxPocoDate as MaxPocoDate.
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate)
                            value = PocoBase.MaxPocoDate;
                    }
					// The clamped value is what gets stored and reported, which can differ from
					// what the caller assigned.
					_zeitraumVon = value;
					OnPropertyChanged(null, CFieldZeitraumVon); 
				}
			} 
		}
		#endregion

		#region ZeitraumBis
		/// <summary>
		/// Same rules as ZeitraumVon; the setter does not compare it with ZeitraumVon, so an end
		/// before the start is accepted.
		/// </summary>
		public virtual DateTime? ZeitraumBis
		{
			get
			{
				return _zeitraumBis;
			}
            set
			{
				// Enters the edit path for a real change or when the stored date is
				// DateTime.MinValue, exactly as in ZeitraumVon.
				if ((_zeitraumBis.HasValue? _zeitraumBis.Value == DateTime.MinValue: false) || (_zeitraumBis != value))
				{
					BeginEdit<Auswertung>(CFieldZeitraumBis);
                    if (value.HasValue) // check range
                    {
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate)
                            value = PocoBase.MaxPocoDate;
                    }
					_zeitraumBis = value;
					OnPropertyChanged(null, CFieldZeitraumBis); 
				}
			} 
		}
		#endregion

		#region Zeitraum2Von
		/// <summary>
		/// Same clamping and MinValue rewrite as ZeitraumVon, applied to the second set of period
		/// dates.
		/// </summary>
		public virtual DateTime? Zeitraum2Von
		{
			get
			{
				return _zeitraum2Von;
			}
            set
			{
				if ((_zeitraum2Von.HasValue? _zeitraum2Von.Value == DateTime.MinValue: false) || (_zeitraum2Von != value))
				{
					BeginEdit<Auswertung>(CFieldZeitraum2Von);
                    if (value.HasValue) // check range
                    {
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate)
                            value = PocoBase.MaxPocoDate;
                    }
					_zeitraum2Von = value;
					OnPropertyChanged(null, CFieldZeitraum2Von); 
				}
			} 
		}
		#endregion

		#region Zeitraum2Bis
		/// <summary>
		/// Same rules as Zeitraum2Von; no ordering check against it is made here.
		/// </summary>
		public virtual DateTime? Zeitraum2Bis
		{
			get
			{
				return _zeitraum2Bis;
			}
            set
			{
				if ((_zeitraum2Bis.HasValue? _zeitraum2Bis.Value == DateTime.MinValue: false) || (_zeitraum2Bis != value))
				{
					BeginEdit<Auswertung>(CFieldZeitraum2Bis);
                    // Clamping mirrors the other three date setters, so all four stored dates stay
                    // within MinPocoDate and MaxPocoDate when set through properties.
                    if (value.HasValue) // check range
                    {
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate)
                            value = PocoBase.MaxPocoDate;
                    }
					_zeitraum2Bis = value;
					OnPropertyChanged(null, CFieldZeitraum2Bis); 
				}
			} 
		}
		#endregion

		#region Buchungsdatumstyp
		public virtual int? Buchungsdatumstyp
		{
			get
			{
				return _buchungsdatumstyp;
			}
            set
			{
				if (_buchungsdatumstyp != value)
				{
					BeginEdit<Auswertung>(CFieldBuchungsdatumstyp);
					_buchungsdatumstyp = value;
					OnPropertyChanged(null, CFieldBuchungsdatumstyp); 
				}
			} 
		}
		#endregion

		#region Betragsfilter
		public virtual int? Betragsfilter
		{
			get
			{
				return _betragsfilter;
			}
            set
			{
				if (_betragsfilter != value)
				{
					BeginEdit<Auswertung>(CFieldBetragsfilter);
					_betragsfilter = value;
					OnPropertyChanged(null, CFieldBetragsfilter); 
				}
			} 
		}
		#endregion

		#region Betragswert
		/// <summary>
		/// Decimal amount stored without sign or range checks; only equality with the old value
		/// decides whether an edit happens.
		/// </summary>
		public virtual decimal? Betragswert
		{
			get
			{
				return _betragswert;
			}
            set
			{
				if (_betragswert != value)
				{
					BeginEdit<Auswertung>(CFieldBetragswert);
					_betragswert = value;
					OnPropertyChanged(null, CFieldBetragswert); 
				}
			} 
		}
		#endregion

		#region BetragswertMax
		/// <summary>
		/// Stored independently of Betragswert; this setter compares only with its own old value,
		/// so any pair of values can be held.
		/// </summary>
		public virtual decimal? BetragswertMax
		{
			get
			{
				return _betragswertMax;
			}
            set
			{
				if (_betragswertMax != value)
				{
					BeginEdit<Auswertung>(CFieldBetragswertMax);
					_betragswertMax = value;
					OnPropertyChanged(null, CFieldBetragswertMax); 
				}
			} 
		}
		#endregion

		#region Betragsart
		public virtual int? Betragsart
		{
			get
			{
				return _betragsart;
			}
            set
			{
				if (_betragsart != value)
				{
					BeginEdit<Auswertung>(CFieldBetragsart);
					_betragsart = value;
					OnPropertyChanged(null, CFieldBetragsart); 
				}
			} 
		}
		#endregion

		#region EinschrAnw
		/// <summary>
		/// Nullable flag with the usual three states; null and false count as different values.
		/// </summary>
		public virtual bool? EinschrAnw
		{
			get
			{
				return _einschrAnw;
			}
            set
			{
				if (_einschrAnw != value)
				{
					BeginEdit<Auswertung>(CFieldEinschrAnw);
					_einschrAnw = value;
					OnPropertyChanged(null, CFieldEinschrAnw); 
				}
			} 
		}
		#endregion

		#region EmpfaengerListe
		/// <summary>
		/// Unbounded string; its Safe setters below never shorten it.
		/// </summary>
		public virtual string EmpfaengerListe
		{
			get
			{
				return _empfaengerListe;
			}
            set
			{
				if (_empfaengerListe != value)
				{
					BeginEdit<Auswertung>(CFieldEmpfaengerListe);
					_empfaengerListe = value;
					OnPropertyChanged(null, CFieldEmpfaengerListe); 
				}
			} 
		}
		/// <summary>
		/// Forwards with exceptOnCut false.
		/// </summary>
		public Boolean SetEmpfaengerListeSafe(string newContent) { return SetEmpfaengerListeSafe(newContent, false); }
		/// <summary>
		/// Assigns the text unchanged and returns false, since nothing is shortened for this
		/// property.
		/// </summary>
		public Boolean SetEmpfaengerListeSafe(string newContent, Boolean exceptOnCut)
		{
			EmpfaengerListe = newContent;
			return false;
		}
		#endregion

		#region ZeigeUnbekannt
		public virtual bool? ZeigeUnbekannt
		{
			get
			{
				return _zeigeUnbekannt;
			}
            set
			{
				if (_zeigeUnbekannt != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeUnbekannt);
					_zeigeUnbekannt = value;
					OnPropertyChanged(null, CFieldZeigeUnbekannt); 
				}
			} 
		}
		#endregion

		#region KontenListe
		/// <summary>
		/// String property with the same unbounded behaviour as EmpfaengerListe.
		/// </summary>
		public virtual string KontenListe
		{
			get
			{
				return _kontenListe;
			}
            set
			{
				if (_kontenListe != value)
				{
					BeginEdit<Auswertung>(CFieldKontenListe);
					_kontenListe = value;
					OnPropertyChanged(null, CFieldKontenListe); 
				}
			} 
		}
		public Boolean SetKontenListeSafe(string newContent) { return SetKontenListeSafe(newContent, false); }
		/// <summary>
		/// Same no-cut pattern: the text is stored as given and the result is always false.
		/// </summary>
		public Boolean SetKontenListeSafe(string newContent, Boolean exceptOnCut)
		{
			KontenListe = newContent;
			return false;
		}
		#endregion

		#region DepotListe
		public virtual string DepotListe
		{
			get
			{
				return _depotListe;
			}
            set
			{
				if (_depotListe != value)
				{
					BeginEdit<Auswertung>(CFieldDepotListe);
					_depotListe = value;
					OnPropertyChanged(null, CFieldDepotListe); 
				}
			} 
		}
		public Boolean SetDepotListeSafe(string newContent) { return SetDepotListeSafe(newContent, false); }
		/// <summary>
		/// Same no-cut pattern as the other list setters; exceptOnCut is accepted only for a
		/// uniform call shape.
		/// </summary>
		public Boolean SetDepotListeSafe(string newContent, Boolean exceptOnCut)
		{
			DepotListe = newContent;
			return false;
		}
		#endregion

		#region ZeigeGewinne
		public virtual bool? ZeigeGewinne
		{
			get
			{
				return _zeigeGewinne;
			}
            set
			{
				if (_zeigeGewinne != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeGewinne);
					_zeigeGewinne = value;
					OnPropertyChanged(null, CFieldZeigeGewinne); 
				}
			} 
		}
		#endregion

		#region ZeigeVerluste
		public virtual bool? ZeigeVerluste
		{
			get
			{
				return _zeigeVerluste;
			}
            set
			{
				if (_zeigeVerluste != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeVerluste);
					_zeigeVerluste = value;
					OnPropertyChanged(null, CFieldZeigeVerluste); 
				}
			} 
		}
		#endregion

		#region ZeigeAenderungen
		public virtual bool? ZeigeAenderungen
		{
			get
			{
				return _zeigeAenderungen;
			}
            set
			{
				if (_zeigeAenderungen != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeAenderungen);
					_zeigeAenderungen = value;
					OnPropertyChanged(null, CFieldZeigeAenderungen); 
				}
			} 
		}
		#endregion

		#region KategorieListe
		public virtual string KategorieListe
		{
			get
			{
				return _kategorieListe;
			}
            set
			{
				if (_kategorieListe != value)
				{
					BeginEdit<Auswertung>(CFieldKategorieListe);
					_kategorieListe = value;
					OnPropertyChanged(null, CFieldKategorieListe); 
				}
			} 
		}
		public Boolean SetKategorieListeSafe(string newContent) { return SetKategorieListeSafe(newContent, false); }
		/// <summary>
		/// Assigns through the property, so equality checking and notification still apply, and the
		/// result is always false.
		/// </summary>
		public Boolean SetKategorieListeSafe(string newContent, Boolean exceptOnCut)
		{
			KategorieListe = newContent;
			return false;
		}
		#endregion

		#region Kategorietyp
		public virtual int? Kategorietyp
		{
			get
			{
				return _kategorietyp;
			}
            set
			{
				if (_kategorietyp != value)
				{
					BeginEdit<Auswertung>(CFieldKategorietyp);
					_kategorietyp = value;
					OnPropertyChanged(null, CFieldKategorietyp); 
				}
			} 
		}
		#endregion

		#region ZeigeKeine
		public virtual bool? ZeigeKeine
		{
			get
			{
				return _zeigeKeine;
			}
            set
			{
				if (_zeigeKeine != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeKeine);
					_zeigeKeine = value;
					OnPropertyChanged(null, CFieldZeigeKeine); 
				}
			} 
		}
		#endregion

		#region ZeigeSplit
		public virtual bool? ZeigeSplit
		{
			get
			{
				return _zeigeSplit;
			}
            set
			{
				if (_zeigeSplit != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeSplit);
					_zeigeSplit = value;
					OnPropertyChanged(null, CFieldZeigeSplit); 
				}
			} 
		}
		#endregion

		#region ZeigeUmbuchungen
		public virtual bool? ZeigeUmbuchungen
		{
			get
			{
				return _zeigeUmbuchungen;
			}
            set
			{
				if (_zeigeUmbuchungen != value)
				{
					BeginEdit<Auswertung>(CFieldZeigeUmbuchungen);
					_zeigeUmbuchungen = value;
					OnPropertyChanged(null, CFieldZeigeUmbuchungen); 
				}
			} 
		}
		#endregion

		#region StandortListe
		public virtual string StandortListe
		{
			get
			{
				return _standortListe;
			}
            set
			{
				if (_standortListe != value)
				{
					BeginEdit<Auswertung>(CFieldStandortListe);
					_standortListe = value;
					OnPropertyChanged(null, CFieldStandortListe); 
				}
			} 
		}
		public Boolean SetStandortListeSafe(string newContent) { return SetStandortListeSafe(newContent, false); }
		/// <summary>
		/// Same no-cut Safe setter; a caller checking the return value never sees true here.
		/// </summary>
		public Boolean SetStandortListeSafe(string newContent, Boolean exceptOnCut)
		{
			StandortListe = newContent;
			return false;
		}
		#endregion

		#region Buchungsart
		public virtual string Buchungsart
		{
			get
			{
				return _buchungsart;
			}
            set
			{
				if (_buchungsart != value)
				{
					BeginEdit<Auswertung>(CFieldBuchungsart);
					_buchungsart = value;
					OnPropertyChanged(null, CFieldBuchungsart); 
				}
			} 
		}
		public Boolean SetBuchungsartSafe(string newContent) { return SetBuchungsartSafe(newContent, false); }
		/// <summary>
		/// Stored as a string like the list properties, with the same no-cut Safe setter returning
		/// false.
		/// </summary>
		public Boolean SetBuchungsartSafe(string newContent, Boolean exceptOnCut)
		{
			Buchungsart = newContent;
			return false;
		}
		#endregion

		#region Mwst
		/// <summary>
		/// Decimal with scale-insensitive comparison, as with Radius; 19m and 19.00m count as
		/// equal.
		/// </summary>
		public virtual decimal? Mwst
		{
			get
			{
				return _mwst;
			}
            set
			{
				if (_mwst != value)
				{
					BeginEdit<Auswertung>(CFieldMwst);
					_mwst = value;
					OnPropertyChanged(null, CFieldMwst); 
				}
			} 
		}
		#endregion

		#region Suchtext
		public virtual string Suchtext
		{
			get
			{
				return _suchtext;
			}
            set
			{
				if (_suchtext != value)
				{
					BeginEdit<Auswertung>(CFieldSuchtext);
					_suchtext = value;
					OnPropertyChanged(null, CFieldSuchtext); 
				}
			} 
		}
		public Boolean SetSuchtextSafe(string newContent) { return SetSuchtextSafe(newContent, false); }
		/// <summary>
		/// Assigns the text unchanged; no length check applies to this property.
		/// </summary>
		public Boolean SetSuchtextSafe(string newContent, Boolean exceptOnCut)
		{
			Suchtext = newContent;
			return false;
		}
		#endregion

		#region SucheInListe
		public virtual string SucheInListe
		{
			get
			{
				return _sucheInListe;
			}
            set
			{
				if (_sucheInListe != value)
				{
					BeginEdit<Auswertung>(CFieldSucheInListe);
					_sucheInListe = value;
					OnPropertyChanged(null, CFieldSucheInListe); 
				}
			} 
		}
		public Boolean SetSucheInListeSafe(string newContent) { return SetSucheInListeSafe(newContent, false); }
		/// <summary>
		/// Same no-cut pattern as the other string Safe setters.
		/// </summary>
		public Boolean SetSucheInListeSafe(string newContent, Boolean exceptOnCut)
		{
			SucheInListe = newContent;
			return false;
		}
		#endregion

		#region KennzeichnungListe
		public virtual string KennzeichnungListe
		{
			get
			{
				return _kennzeichnungListe;
			}
            set
			{
				if (_kennzeichnungListe != value)
				{
					BeginEdit<Auswertung>(CFieldKennzeichnungListe);
					_kennzeichnungListe = value;
					OnPropertyChanged(null, CFieldKennzeichnungListe); 
				}
			} 
		}
		public Boolean SetKennzeichnungListeSafe(string newContent) { return SetKennzeichnungListeSafe(newContent, false); }
		/// <summary>
		/// Same no-cut pattern; returns false in all cases.
		/// </summary>
		public Boolean SetKennzeichnungListeSafe(string newContent, Boolean exceptOnCut)
		{
			KennzeichnungListe = newContent;
			return false;
		}
		#endregion

		#region FahrzeugListe
		public virtual string FahrzeugListe
		{
			get
			{
				return _fahrzeugListe;
			}
            set
			{
				if (_fahrzeugListe != value)
				{
					BeginEdit<Auswertung>(CFieldFahrzeugListe);
					_fahrzeugListe = value;
					OnPropertyChanged(null, CFieldFahrzeugListe); 
				}
			} 
		}
		public Boolean SetFahrzeugListeSafe(string newContent) { return SetFahrzeugListeSafe(newContent, false); }
		/// <summary>
		/// Last of the string Safe setters; like the others it assigns as given and returns false.
		/// </summary>
		public Boolean SetFahrzeugListeSafe(string newContent, Boolean exceptOnCut)
		{
			FahrzeugListe = newContent;
			return false;
		}
		#endregion

		#region FasseZusammen
		/// <summary>
		/// Nullable flag handled like the other bool? properties, with null kept distinct from
		/// false.
		/// </summary>
		public virtual bool? FasseZusammen
		{
			get
			{
				return _fasseZusammen;
			}
            set
			{
				if (_fasseZusammen != value)
				{
					BeginEdit<Auswertung>(CFieldFasseZusammen);
					_fasseZusammen = value;
					OnPropertyChanged(null, CFieldFasseZusammen); 
				}
			} 
		}
		#endregion

		#region SSMA_TimeStamp
		/// <summary>
		/// The only reference-type property compared by content instead of by reference.
		/// </summary>
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
            set
			{
				// The structural comparer compares the arrays element by element, so assigning a
				// new array with the same bytes does nothing, while a plain reference comparison
				// would count it as a change.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<Auswertung>(CFieldSSMA_TimeStamp);
					// The incoming array itself is stored, not a copy, so later changes to that
					// array by the caller show up here without notification.
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp); 
				}
			} 
		}
		#endregion

		#endregion // prperties

		#region Initialize, LoadData, first Save, CopyTo
		/// <summary>Creates a Poco of the same type. This method is normally used when copying the instance.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            // Returns a blank instance of this exact type; copying code can then fill it through
            // CopyTo, which requires an Auswertung target.
            return new Auswertung();
        }

        /// <summary>Reset a poco's new flag.
        /// </summary>
        public override void RestorePocoState()
        {
			// Adds nothing of its own and only forwards to the base class.
			base.RestorePocoState();
        }

        /// <summary>Gets the row version from _sSMA_TimeStamp variable.
        /// </summary>
        /// <returns>row version</returns>
        protected override ulong GetRowVersion()
        {
            // Reads through the property, so the result depends on the bytes currently held,
            // including any loaded from the reader.
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>Sets the row version to _sSMA_TimeStamp variable.
        /// </summary>
        /// <param name="rowVersion">new row version</param>
        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the property, so a new row version is tracked as an edit and
            // notified, but only when the converted bytes differ from the stored ones.
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Only forwards to the base class; this entity adds no dependent sets of its own.
            base.ResetDependendSets();
        }

        /// <summary>Copies all column properties to a different instance.
        /// </summary>
        /// <param name="destination">target Poco</param>
        public override void CopyTo(IPocoBase destination)
        {
            // The as-cast yields null for a wrong type, so the following type test must run before
            // dest is used.
            Auswertung dest = destination as Auswertung;
            // A null destination also fails the is test, so both null and any other type lead to
            // InvalidCastException rather than a null dereference.
            if (!(destination is Auswertung))
                throw new InvalidCastException();
            // Fields are copied directly, not through the setters, so the target records no edits,
            // raises no notifications and skips the date clamp and Name length check.
            dest._auswertungID = _auswertungID; // int
            dest._parentID = _parentID; // int
            dest._reportID = _reportID; // int
            dest._name = _name; // string
            dest._beschreibung = _beschreibung; // string
            dest._diagrammtyp = _diagrammtyp; // int
            dest._zeigeAlleWerte = _zeigeAlleWerte; // bool
            dest._topXWerte = _topXWerte; // int
            dest._barModel = _barModel; // int
            dest._pieModel = _pieModel; // int
            dest._donutModel = _donutModel; // int
            dest._zeigeLabel = _zeigeLabel; // bool
            dest._radius = _radius; // decimal
            dest._zeigeMarker = _zeigeMarker; // bool
            dest._markerGroesse = _markerGroesse; // decimal
            dest._markerModel = _markerModel; // int
            dest._zeigeSpiegelung = _zeigeSpiegelung; // bool
            dest._zeigeUnterschiedlicheFarben = _zeigeUnterschiedlicheFarben; // bool
            dest._rotiere = _rotiere; // bool
            dest._transparenz = _transparenz; // decimal
            dest._animiere = _animiere; // bool
            dest._zeigeGitterlinien = _zeigeGitterlinien; // bool
            dest._sortierung = _sortierung; // int
            dest._zeitraum = _zeitraum; // int
            dest._zeitraum2 = _zeitraum2; // int
            // Dates are copied as stored, including a DateTime.MinValue that a setter would later
            // rewrite.
            dest._zeitraumVon = _zeitraumVon; // DateTime
            dest._zeitraumBis = _zeitraumBis; // DateTime
            dest._zeitraum2Von = _zeitraum2Von; // DateTime
            dest._zeitraum2Bis = _zeitraum2Bis; // DateTime
            dest._buchungsdatumstyp = _buchungsdatumstyp; // int
            dest._betragsfilter = _betragsfilter; // int
            dest._betragswert = _betragswert; // decimal
            dest._betragswertMax = _betragswertMax; // decimal
            dest._betragsart = _betragsart; // int
            dest._einschrAnw = _einschrAnw; // bool
            dest._empfaengerListe = _empfaengerListe; // string
            dest._zeigeUnbekannt = _zeigeUnbekannt; // bool
            dest._kontenListe = _kontenListe; // string
            dest._depotListe = _depotListe; // string
            dest._zeigeGewinne = _zeigeGewinne; // bool
            dest._zeigeVerluste = _zeigeVerluste; // bool
            dest._zeigeAenderungen = _zeigeAenderungen; // bool
            dest._kategorieListe = _kategorieListe; // string
            dest._kategorietyp = _kategorietyp; // int
            dest._zeigeKeine = _zeigeKeine; // bool
            dest._zeigeSplit = _zeigeSplit; // bool
            dest._zeigeUmbuchungen = _zeigeUmbuchungen; // bool
            dest._standortListe = _standortListe; // string
            dest._buchungsart = _buchungsart; // string
            dest._mwst = _mwst; // decimal
            dest._suchtext = _suchtext; // string
            dest._sucheInListe = _sucheInListe; // string
            dest._kennzeichnungListe = _kennzeichnungListe; // string
            dest._fahrzeugListe = _fahrzeugListe; // string
            dest._fasseZusammen = _fasseZusammen; // bool
            // The timestamp array reference is shared, so source and destination hold the same
            // array object after the copy.
            dest._sSMA_TimeStamp = _sSMA_TimeStamp; // byte[]
        }

        #endregion // methods

        #region LoadDataFromReader
        // CoumnIndizes
        public static int IdxAuswertungID { get; private set; }
		/// <summary>
		/// Static ordinals shared by every instance; they are set once from the first reader and
		/// assume every later reader returns the columns at the same positions.
		/// </summary>
		public static int IdxParentID { get; private set; }
		public static int IdxReportID { get; private set; }
		public static int IdxName { get; private set; }
		public static int IdxBeschreibung { get; private set; }
		public static int IdxDiagrammtyp { get; private set; }
		public static int IdxZeigeAlleWerte { get; private set; }
		public static int IdxTopXWerte { get; private set; }
		public static int IdxBarModel { get; private set; }
		public static int IdxPieModel { get; private set; }
		public static int IdxDonutModel { get; private set; }
		public static int IdxZeigeLabel { get; private set; }
		public static int IdxRadius { get; private set; }
		public static int IdxZeigeMarker { get; private set; }
		public static int IdxMarkerGroesse { get; private set; }
		public static int IdxMarkerModel { get; private set; }
		public static int IdxZeigeSpiegelung { get; private set; }
		public static int IdxZeigeUnterschiedlicheFarben { get; private set; }
		public static int IdxRotiere { get; private set; }
		public static int IdxTransparenz { get; private set; }
		public static int IdxAnimiere { get; private set; }
		public static int IdxZeigeGitterlinien { get; private set; }
		public static int IdxSortierung { get; private set; }
		public static int IdxZeitraum { get; private set; }
		public static int IdxZeitraum2 { get; private set; }
		public static int IdxZeitraumVon { get; private set; }
		public static int IdxZeitraumBis { get; private set; }
		public static int IdxZeitraum2Von { get; private set; }
		public static int IdxZeitraum2Bis { get; private set; }
		public static int IdxBuchungsdatumstyp { get; private set; }
		public static int IdxBetragsfilter { get; private set; }
		public static int IdxBetragswert { get; private set; }
		public static int IdxBetragswertMax { get; private set; }
		public static int IdxBetragsart { get; private set; }
		public static int IdxEinschrAnw { get; private set; }
		public static int IdxEmpfaengerListe { get; private set; }
		public static int IdxZeigeUnbekannt { get; private set; }
		public static int IdxKontenListe { get; private set; }
		public static int IdxDepotListe { get; private set; }
		public static int IdxZeigeGewinne { get; private set; }
		public static int IdxZeigeVerluste { get; private set; }
		public static int IdxZeigeAenderungen { get; private set; }
		public static int IdxKategorieListe { get; private set; }
		public static int IdxKategorietyp { get; private set; }
		public static int IdxZeigeKeine { get; private set; }
		public static int IdxZeigeSplit { get; private set; }
		public static int IdxZeigeUmbuchungen { get; private set; }
		public static int IdxStandortListe { get; private set; }
		public static int IdxBuchungsart { get; private set; }
		public static int IdxMwst { get; private set; }
		public static int IdxSuchtext { get; private set; }
		public static int IdxSucheInListe { get; private set; }
		public static int IdxKennzeichnungListe { get; private set; }
		public static int IdxFahrzeugListe { get; private set; }
		public static int IdxFasseZusammen { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		
		// ColumnNameIndizes
		new public static Dictionary<string, int> CFieldIdxDict { get; private set; }
		/// <summary>
		/// Hands the base class this class's own dictionary; the new modifier hides a base member
		/// of the same name, so the base code reaches the per-class cache only through this
		/// override.
		/// </summary>
		protected override Dictionary<string, int> GetFieldIdxDict() { return CFieldIdxDict; }

		/// <summary>Initializes the class's static column index caches from a data reader.
		/// </summary>
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Once built, the cache is never rebuilt from a different reader, so a query with a
			// different column order would be read with the old ordinals.
			if (CFieldIdxDict != null)
				return;
			// Checked after the cache test, so a null reader is tolerated when the cache already
			// exists.
			if (reader == null)
				throw new ArgumentNullException("reader");
			
			// Registers a delegate that sets the dictionary back to null, so running CleanupList
			// makes the next load rebuild the cache; the Idx properties are overwritten then
			// rather than cleared.
			CleanupList.Add(delegate() { CFieldIdxDict = null; });
			
			// The dictionary is assigned before it is filled, and that same dictionary is the one
			// the next call finds in the early-return test.
			CFieldIdxDict = new Dictionary<string, int>();
			// GetOrdinal throws if the reader lacks the named column, so every column named by a
			// CField constant must be present in the query.
			IdxAuswertungID = reader.GetOrdinal(CFieldAuswertungID);
			CFieldIdxDict.Add(CFieldAuswertungID, IdxAuswertungID);
			IdxParentID = reader.GetOrdinal(CFieldParentID);
			CFieldIdxDict.Add(CFieldParentID, IdxParentID);
			IdxReportID = reader.GetOrdinal(CFieldReportID);
			CFieldIdxDict.Add(CFieldReportID, IdxReportID);
			IdxName = reader.GetOrdinal(CFieldName);
			CFieldIdxDict.Add(CFieldName, IdxName);
			IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
			CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
			IdxDiagrammtyp = reader.GetOrdinal(CFieldDiagrammtyp);
			CFieldIdxDict.Add(CFieldDiagrammtyp, IdxDiagrammtyp);
			IdxZeigeAlleWerte = reader.GetOrdinal(CFieldZeigeAlleWerte);
			CFieldIdxDict.Add(CFieldZeigeAlleWerte, IdxZeigeAlleWerte);
			IdxTopXWerte = reader.GetOrdinal(CFieldTopXWerte);
			CFieldIdxDict.Add(CFieldTopXWerte, IdxTopXWerte);
			IdxBarModel = reader.GetOrdinal(CFieldBarModel);
			CFieldIdxDict.Add(CFieldBarModel, IdxBarModel);
			IdxPieModel = reader.GetOrdinal(CFieldPieModel);
			CFieldIdxDict.Add(CFieldPieModel, IdxPieModel);
			IdxDonutModel = reader.GetOrdinal(CFieldDonutModel);
			CFieldIdxDict.Add(CFieldDonutModel, IdxDonutModel);
			IdxZeigeLabel = reader.GetOrdinal(CFieldZeigeLabel);
			CFieldIdxDict.Add(CFieldZeigeLabel, IdxZeigeLabel);
			IdxRadius = reader.GetOrdinal(CFieldRadius);
			CFieldIdxDict.Add(CFieldRadius, IdxRadius);
			IdxZeigeMarker = reader.GetOrdinal(CFieldZeigeMarker);
			CFieldIdxDict.Add(CFieldZeigeMarker, IdxZeigeMarker);
			IdxMarkerGroesse = reader.GetOrdinal(CFieldMarkerGroesse);
			CFieldIdxDict.Add(CFieldMarkerGroesse, IdxMarkerGroesse);
			IdxMarkerModel = reader.GetOrdinal(CFieldMarkerModel);
			CFieldIdxDict.Add(CFieldMarkerModel, IdxMarkerModel);
			IdxZeigeSpiegelung = reader.GetOrdinal(CFieldZeigeSpiegelung);
			CFieldIdxDict.Add(CFieldZeigeSpiegelung, IdxZeigeSpiegelung);
			IdxZeigeUnterschiedlicheFarben = reader.GetOrdinal(CFieldZeigeUnterschiedlicheFarben);
			CFieldIdxDict.Add(CFieldZeigeUnterschiedlicheFarben, IdxZeigeUnterschiedlicheFarben);
			IdxRotiere = reader.GetOrdinal(CFieldRotiere);
			CFieldIdxDict.Add(CFieldRotiere, IdxRotiere);
			IdxTransparenz = reader.GetOrdinal(CFieldTransparenz);
			CFieldIdxDict.Add(CFieldTransparenz, IdxTransparenz);
			IdxAnimiere = reader.GetOrdinal(CFieldAnimiere);
			CFieldIdxDict.Add(CFieldAnimiere, IdxAnimiere);
			IdxZeigeGitterlinien = reader.GetOrdinal(CFieldZeigeGitterlinien);
			CFieldIdxDict.Add(CFieldZeigeGitterlinien, IdxZeigeGitterlinien);
			IdxSortierung = reader.GetOrdinal(CFieldSortierung);
			CFieldIdxDict.Add(CFieldSortierung, IdxSortierung);
			IdxZeitraum = reader.GetOrdinal(CFieldZeitraum);
			CFieldIdxDict.Add(CFieldZeitraum, IdxZeitraum);
			IdxZeitraum2 = reader.GetOrdinal(CFieldZeitraum2);
			CFieldIdxDict.Add(CFieldZeitraum2, IdxZeitraum2);
			IdxZeitraumVon = reader.GetOrdinal(CFieldZeitraumVon);
			CFieldIdxDict.Add(CFieldZeitraumVon, IdxZeitraumVon);
			IdxZeitraumBis = reader.GetOrdinal(CFieldZeitraumBis);
			CFieldIdxDict.Add(CFieldZeitraumBis, IdxZeitraumBis);
			IdxZeitraum2Von = reader.GetOrdinal(CFieldZeitraum2Von);
			CFieldIdxDict.Add(CFieldZeitraum2Von, IdxZeitraum2Von);
			IdxZeitraum2Bis = reader.GetOrdinal(CFieldZeitraum2Bis);
			CFieldIdxDict.Add(CFieldZeitraum2Bis, IdxZeitraum2Bis);
			IdxBuchungsdatumstyp = reader.GetOrdinal(CFieldBuchungsdatumstyp);
			CFieldIdxDict.Add(CFieldBuchungsdatumstyp, IdxBuchungsdatumstyp);
			IdxBetragsfilter = reader.GetOrdinal(CFieldBetragsfilter);
			CFieldIdxDict.Add(CFieldBetragsfilter, IdxBetragsfilter);
			IdxBetragswert = reader.GetOrdinal(CFieldBetragswert);
			CFieldIdxDict.Add(CFieldBetragswert, IdxBetragswert);
			IdxBetragswertMax = reader.GetOrdinal(CFieldBetragswertMax);
			CFieldIdxDict.Add(CFieldBetragswertMax, IdxBetragswertMax);
			IdxBetragsart = reader.GetOrdinal(CFieldBetragsart);
			CFieldIdxDict.Add(CFieldBetragsart, IdxBetragsart);
			IdxEinschrAnw = reader.GetOrdinal(CFieldEinschrAnw);
			CFieldIdxDict.Add(CFieldEinschrAnw, IdxEinschrAnw);
			IdxEmpfaengerListe = reader.GetOrdinal(CFieldEmpfaengerListe);
			CFieldIdxDict.Add(CFieldEmpfaengerListe, IdxEmpfaengerListe);
			IdxZeigeUnbekannt = reader.GetOrdinal(CFieldZeigeUnbekannt);
			CFieldIdxDict.Add(CFieldZeigeUnbekannt, IdxZeigeUnbekannt);
			IdxKontenListe = reader.GetOrdinal(CFieldKontenListe);
			CFieldIdxDict.Add(CFieldKontenListe, IdxKontenListe);
			IdxDepotListe = reader.GetOrdinal(CFieldDepotListe);
			CFieldIdxDict.Add(CFieldDepotListe, IdxDepotListe);
			IdxZeigeGewinne = reader.GetOrdinal(CFieldZeigeGewinne);
			CFieldIdxDict.Add(CFieldZeigeGewinne, IdxZeigeGewinne);
			IdxZeigeVerluste = reader.GetOrdinal(CFieldZeigeVerluste);
			CFieldIdxDict.Add(CFieldZeigeVerluste, IdxZeigeVerluste);
			IdxZeigeAenderungen = reader.GetOrdinal(CFieldZeigeAenderungen);
			CFieldIdxDict.Add(CFieldZeigeAenderungen, IdxZeigeAenderungen);
			IdxKategorieListe = reader.GetOrdinal(CFieldKategorieListe);
			CFieldIdxDict.Add(CFieldKategorieListe, IdxKategorieListe);
			IdxKategorietyp = reader.GetOrdinal(CFieldKategorietyp);
			CFieldIdxDict.Add(CFieldKategorietyp, IdxKategorietyp);
			IdxZeigeKeine = reader.GetOrdinal(CFieldZeigeKeine);
			CFieldIdxDict.Add(CFieldZeigeKeine, IdxZeigeKeine);
			IdxZeigeSplit = reader.GetOrdinal(CFieldZeigeSplit);
			CFieldIdxDict.Add(CFieldZeigeSplit, IdxZeigeSplit);
			IdxZeigeUmbuchungen = reader.GetOrdinal(CFieldZeigeUmbuchungen);
			CFieldIdxDict.Add(CFieldZeigeUmbuchungen, IdxZeigeUmbuchungen);
			IdxStandortListe = reader.GetOrdinal(CFieldStandortListe);
			CFieldIdxDict.Add(CFieldStandortListe, IdxStandortListe);
			IdxBuchungsart = reader.GetOrdinal(CFieldBuchungsart);
			CFieldIdxDict.Add(CFieldBuchungsart, IdxBuchungsart);
			IdxMwst = reader.GetOrdinal(CFieldMwst);
			CFieldIdxDict.Add(CFieldMwst, IdxMwst);
			IdxSuchtext = reader.GetOrdinal(CFieldSuchtext);
			CFieldIdxDict.Add(CFieldSuchtext, IdxSuchtext);
			IdxSucheInListe = reader.GetOrdinal(CFieldSucheInListe);
			CFieldIdxDict.Add(CFieldSucheInListe, IdxSucheInListe);
			IdxKennzeichnungListe = reader.GetOrdinal(CFieldKennzeichnungListe);
			CFieldIdxDict.Add(CFieldKennzeichnungListe, IdxKennzeichnungListe);
			IdxFahrzeugListe = reader.GetOrdinal(CFieldFahrzeugListe);
			CFieldIdxDict.Add(CFieldFahrzeugListe, IdxFahrzeugListe);
			IdxFasseZusammen = reader.GetOrdinal(CFieldFasseZusammen);
			CFieldIdxDict.Add(CFieldFasseZusammen, IdxFasseZusammen);
			// The timestamp column is resolved last; after this line every Idx property holds a
			// valid ordinal for the current reader layout.
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		/// <summary>Loads all properties from a data reader.
		/// </summary>
		/// <param name="reader">a data reader previously opened, the cursor should point to the first row</param>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// The cache is built lazily on the first row loaded, so the first reader passed in
			// decides the ordinals for all later loads.
			if (CFieldIdxDict == null)
				InitFieldIdxDict(reader);
			// fields
			PocoDataReader pocoReader = new PocoDataReader(reader);
			// Each value is written by ref straight into the backing field, bypassing the setters,
			// so loading raises no notifications and does not generate an id.
			pocoReader.SetValue(ref _auswertungID, IdxAuswertungID);
			pocoReader.SetValue(ref _parentID, IdxParentID);
			pocoReader.SetValue(ref _reportID, IdxReportID);
			// Name is read without the length check the setter applies, so a longer database value
			// is kept as is.
			pocoReader.SetValue(ref _name, IdxName);
			pocoReader.SetValue(ref _beschreibung, IdxBeschreibung);
			pocoReader.SetValue(ref _diagrammtyp, IdxDiagrammtyp);
			pocoReader.SetValue(ref _zeigeAlleWerte, IdxZeigeAlleWerte);
			pocoReader.SetValue(ref _topXWerte, IdxTopXWerte);
			pocoReader.SetValue(ref _barModel, IdxBarModel);
			pocoReader.SetValue(ref _pieModel, IdxPieModel);
			pocoReader.SetValue(ref _donutModel, IdxDonutModel);
			pocoReader.SetValue(ref _zeigeLabel, IdxZeigeLabel);
			pocoReader.SetValue(ref _radius, IdxRadius);
			pocoReader.SetValue(ref _zeigeMarker, IdxZeigeMarker);
			pocoReader.SetValue(ref _markerGroesse, IdxMarkerGroesse);
			pocoReader.SetValue(ref _markerModel, IdxMarkerModel);
			pocoReader.SetValue(ref _zeigeSpiegelung, IdxZeigeSpiegelung);
			pocoReader.SetValue(ref _zeigeUnterschiedlicheFarben, IdxZeigeUnterschiedlicheFarben);
			pocoReader.SetValue(ref _rotiere, IdxRotiere);
			pocoReader.SetValue(ref _transparenz, IdxTransparenz);
			pocoReader.SetValue(ref _animiere, IdxAnimiere);
			pocoReader.SetValue(ref _zeigeGitterlinien, IdxZeigeGitterlinien);
			pocoReader.SetValue(ref _sortierung, IdxSortierung);
			pocoReader.SetValue(ref _zeitraum, IdxZeitraum);
			pocoReader.SetValue(ref _zeitraum2, IdxZeitraum2);
			// Dates from the database are stored without the clamp to MinPocoDate and MaxPocoDate
			// that the setters apply.
			pocoReader.SetValue(ref _zeitraumVon, IdxZeitraumVon);
			pocoReader.SetValue(ref _zeitraumBis, IdxZeitraumBis);
			pocoReader.SetValue(ref _zeitraum2Von, IdxZeitraum2Von);
			pocoReader.SetValue(ref _zeitraum2Bis, IdxZeitraum2Bis);
			pocoReader.SetValue(ref _buchungsdatumstyp, IdxBuchungsdatumstyp);
			pocoReader.SetValue(ref _betragsfilter, IdxBetragsfilter);
			pocoReader.SetValue(ref _betragswert, IdxBetragswert);
			pocoReader.SetValue(ref _betragswertMax, IdxBetragswertMax);
			pocoReader.SetValue(ref _betragsart, IdxBetragsart);
			pocoReader.SetValue(ref _einschrAnw, IdxEinschrAnw);
			pocoReader.SetValue(ref _empfaengerListe, IdxEmpfaengerListe);
			pocoReader.SetValue(ref _zeigeUnbekannt, IdxZeigeUnbekannt);
			pocoReader.SetValue(ref _kontenListe, IdxKontenListe);
			pocoReader.SetValue(ref _depotListe, IdxDepotListe);
			pocoReader.SetValue(ref _zeigeGewinne, IdxZeigeGewinne);
			pocoReader.SetValue(ref _zeigeVerluste, IdxZeigeVerluste);
			pocoReader.SetValue(ref _zeigeAenderungen, IdxZeigeAenderungen);
			pocoReader.SetValue(ref _kategorieListe, IdxKategorieListe);
			pocoReader.SetValue(ref _kategorietyp, IdxKategorietyp);
			pocoReader.SetValue(ref _zeigeKeine, IdxZeigeKeine);
			pocoReader.SetValue(ref _zeigeSplit, IdxZeigeSplit);
			pocoReader.SetValue(ref _zeigeUmbuchungen, IdxZeigeUmbuchungen);
			pocoReader.SetValue(ref _standortListe, IdxStandortListe);
			pocoReader.SetValue(ref _buchungsart, IdxBuchungsart);
			pocoReader.SetValue(ref _mwst, IdxMwst);
			pocoReader.SetValue(ref _suchtext, IdxSuchtext);
			pocoReader.SetValue(ref _sucheInListe, IdxSucheInListe);
			pocoReader.SetValue(ref _kennzeichnungListe, IdxKennzeichnungListe);
			pocoReader.SetValue(ref _fahrzeugListe, IdxFahrzeugListe);
			pocoReader.SetValue(ref _fasseZusammen, IdxFasseZusammen);
			// The row version bytes from the current row become the value GetRowVersion converts
			// afterwards.
			pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
		#endregion
		
		#region AddToRepository, Entities_CollectionChanged
		/// <summary>This method is internally used to register the poco at its repository.
		/// </summary>
		public override void AddToRepository()
		{
			// Without a UnitOfWork the call does nothing and reports no error, so the object
			// simply stays unregistered.
			if (UnitOfWork != null)
			{
				// The repository is looked up by this entity type; if none is returned,
				// registration is skipped as silently as a missing UnitOfWork.
				var repAuswertung = GetRepository<Auswertung>();
				if (repAuswertung != null)
					repAuswertung.Add(this);
			}
		}

		#endregion

		#region navigation properties

		#region Methods updating navigation properties on poco deletion
		/// <summary>Connects all instances back to the navigation properties of this instance.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
            // Only the base-class handling runs; this class declares no navigation properties to
            // reconnect.
            base.UpdateNavPropsOnDelete();
		}
		#endregion
		#endregion
	}	
}
