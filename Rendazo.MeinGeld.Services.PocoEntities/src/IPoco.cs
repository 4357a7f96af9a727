/*
 * Declares property contracts for record types, one interface per record kind, each listing scalar
 * values with `get`/`set` access that implementing classes must expose. Only the primary-key ints,
 * `IsDefault` and `Index` are non-nullable value types; every other value-type property is wrapped
 * in `Nullable<T>`, so null stays distinct from zero, false or a default date. Each string
 * property comes with two `Set...Safe` overloads returning bool, and every interface also carries
 * a byte-array `SSMA_TimeStamp`. No interface declares navigation members, so links between
 * records appear only as integer ID properties.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.Utils.Interfaces;
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
	
	#pragma warning disable 1591

	/// <summary>
	/// Folder record contract; besides its own int key, it refers to other rows only through
	/// nullable ints such as `ParentFolder`.
	/// </summary>
	public interface IDokumentOrdnerPlain
	{

		#region Primitive Properties
	
		/// <summary>
		/// Non-nullable key; an implementing object always has a value here, and 0 is what a
		/// freshly constructed instance holds unless the implementer assigns otherwise.
		/// </summary>
		int DokumentOrdnerID
		{
			get;
			set;
		}
		
		
		System.String Name
		{
			get;
			set;
		}

        /// <summary>
        /// Pairs with the `Name` property; the contract fixes only a bool result, and how the new
        /// content is checked or stored is left to each implementing class.
        /// </summary>
        bool SetNameSafe(string newContent);
        /// <summary>
        /// Same operation as the one-argument overload, with an extra flag named `exceptOnCut` the
        /// caller passes explicitly; its effect is defined by the implementer.
        /// </summary>
        bool SetNameSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// A three-state value: true, false or null; code that tests `SystemOrdner == true` treats
        /// null the same as false.
        /// </summary>
        System.Nullable<System.Boolean> SystemOrdner
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Declared as `int?`, so a missing value is null rather than 0;
		/// `SysFlags.GetValueOrDefault()` yields 0 when it is unset.
		/// </summary>
		System.Nullable<System.Int32> SysFlags
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `LeftID` and `RightID` are independent nullable ints here; the interface imposes no
		/// ordering or relation between them.
		/// </summary>
		System.Nullable<System.Int32> LeftID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> RightID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Holds a numeric identifier, not an object reference, so resolving the parent folder
		/// requires a separate lookup by this value.
		/// </summary>
		System.Nullable<System.Int32> ParentFolder
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Free-form text with its own pair of `Set...Safe` methods below.
		/// </summary>
		System.String ColumnSettings
		{
			get;
			set;
		}

        bool SetColumnSettingsSafe(string newContent);
        bool SetColumnSettingsSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// A byte array is a reference type, so this property can be null, and any holder of the
        /// returned array can change its elements in place.
        /// </summary>
        System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Document record contract with path, name and extension parts as separate strings, each with
	/// its own pair of `Set...Safe` methods.
	/// </summary>
	public interface IDokumentPlain
	{

		#region Primitive Properties
	
		int DokumentID
		{
			get;
			set;
		}
		
		
		System.String Name
		{
			get;
			set;
		}

        bool SetNameSafe(string newContent);
        bool SetNameSafe(string newContent, bool exceptOnCut);

        System.String Dateiname
		{
			get;
			set;
		}

        bool SetDateinameSafe(string newContent);
        bool SetDateinameSafe(string newContent, bool exceptOnCut);

        System.String DateiPfad
		{
			get;
			set;
		}

        bool SetDateiPfadSafe(string newContent);
        bool SetDateiPfadSafe(string newContent, bool exceptOnCut);

        System.String DateiExt
		{
			get;
			set;
		}

        bool SetDateiExtSafe(string newContent);
        bool SetDateiExtSafe(string newContent, bool exceptOnCut);

        System.String ServerName
		{
			get;
			set;
		}

        bool SetServerNameSafe(string newContent);
        bool SetServerNameSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `Datum`, `Erfasst`, `Geaendert` and `Geloescht` are all `DateTime?`; an unset date is
        /// null, not `DateTime.MinValue`.
        /// </summary>
        System.Nullable<System.DateTime> Datum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Erfasst
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Geaendert
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Geloescht
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Unlike the four date properties above, `DateiDatum` is typed as `int?`, so it cannot be
		/// assigned a `DateTime` directly.
		/// </summary>
		System.Nullable<System.Int32> DateiDatum
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Nullable bool: `Original` being null is different from false, and `if (Original.Value)`
		/// throws `InvalidOperationException` when it is null.
		/// </summary>
		System.Nullable<System.Boolean> Original
		{
			get;
			set;
		}
		
		
		System.String Notiz
		{
			get;
			set;
		}

        bool SetNotizSafe(string newContent);
        bool SetNotizSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// The three properties starting here reference other records only by nullable numeric ID;
        /// null means no link.
        /// </summary>
        System.Nullable<System.Int32> DokumentArtID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KennzeichnungID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> ErinnerungID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Missing
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Link record contract: one int key plus a list of nullable foreign IDs pointing at many
	/// different record kinds.
	/// </summary>
	public interface IDokumentZuordnungPlain
	{

		#region Primitive Properties
	
		int DokumentZuordnungID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Each link ID is independently nullable; the interface does not require any particular
		/// one, or exactly one, of them to be set.
		/// </summary>
		System.Nullable<System.Int32> DokumentID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> BuchungID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> AdresseID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KontoID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> VerbraucherID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> FahrzeugID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> WertpapierID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> WertpapierOrderID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> FinanzplanID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> RegelID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Another nullable ID alongside `DokumentID`; both can be set or unset independently of
		/// each other.
		/// </summary>
		System.Nullable<System.Int32> DokumentFKID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> TerminID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> VertragID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Byte-array stamp, the same as on every other interface in this namespace.
		/// </summary>
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Print-template contract with a type code, a label and two integer offsets.
	/// </summary>
	public interface IDruckvorlagePlain
	{

		#region Primitive Properties
	
		int DruckvorlageID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Named `Type`, which hides nothing here but can clash with `System.Type` in implementing
		/// code that uses an unqualified `Type` name.
		/// </summary>
		System.Nullable<System.Int32> Type
		{
			get;
			set;
		}
		
		
		System.String Bezeichnung
		{
			get;
			set;
		}

        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `OffSetX` and `OffSetY` are nullable ints; arithmetic on null yields null, e.g. `OffSetX
        /// + 5` is null when `OffSetX` is unset.
        /// </summary>
        System.Nullable<System.Int32> OffSetX
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> OffSetY
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Reminder contract with due, start, end and completion dates, all nullable.
	/// </summary>
	public interface IErinnerungPlain
	{

		#region Primitive Properties
	
		int ErinnerungID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> FaelligAm
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Nullable bool: code must handle three cases (true, false, null), not two.
		/// </summary>
		System.Nullable<System.Boolean> WocheMonat
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Nullable int; comparisons such as `Turnus &gt; 0` return false when it is null.
		/// </summary>
		System.Nullable<System.Int32> Turnus
		{
			get;
			set;
		}
		
		
		System.String Meldung
		{
			get;
			set;
		}

        bool SetMeldungSafe(string newContent);
        bool SetMeldungSafe(string newContent, bool exceptOnCut);

        System.Nullable<System.Int32> Typ
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> ErinnernAm
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> StartDatum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> EndDatum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Erledigt
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// A nullable int reference by value; null means no value, while 0 is an ordinary value.
		/// </summary>
		System.Nullable<System.Int32> KlonID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Lifted arithmetic keeps null: if `ExecuteCounter` is null, `ExecuteCounter++` leaves it
		/// null instead of making it 1, so initialize it first to count from zero.
		/// </summary>
		System.Nullable<System.Int32> ExecuteCounter
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Error-report contract with its own int key named `ReportID` and two text properties that
	/// have `Set...Safe` pairs.
	/// </summary>
	public interface IErrorReportPlain
	{

		#region Primitive Properties
	
		int ReportID
		{
			get;
			set;
		}
		
		
		System.String TrackingID
		{
			get;
			set;
		}

        bool SetTrackingIDSafe(string newContent);
        bool SetTrackingIDSafe(string newContent, bool exceptOnCut);

        System.Nullable<System.Boolean> LoesungVorhanden
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Datum
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Lower-case name as declared; implementing classes must match it exactly, because
		/// interface member names are case-sensitive.
		/// </summary>
		System.Nullable<System.Int32> vorgang
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Free text with a `Set...Safe` pair below, like `TrackingID` above.
		/// </summary>
		System.String Loesung
		{
			get;
			set;
		}

        bool SetLoesungSafe(string newContent);
        bool SetLoesungSafe(string newContent, bool exceptOnCut);

        System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Small contract: key, nullable reference ID, label and one nullable decimal amount.
	/// </summary>
	public interface IFPlanMasterPlain
	{

		#region Primitive Properties
	
		int FPlanMasterID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> ObjectMasterID
		{
			get;
			set;
		}
		
		
		System.String Bezeichnung
		{
			get;
			set;
		}

        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `decimal?`; summing with `+` gives null if either operand is null, e.g. `null + 1000m`
        /// is null, so use `GetValueOrDefault()` when a total is needed.
        /// </summary>
        System.Nullable<System.Decimal> Eigenkapital
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Favorite-entry contract; most members are nullable ints, plus two strings with `Set...Safe`
	/// pairs and one nullable bool.
	/// </summary>
	public interface IFavoritPlain
	{

		#region Primitive Properties
	
		int FavoritID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> GehoertZu
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// When sorting by this nullable int with LINQ's default comparer, entries with null order
		/// before every number.
		/// </summary>
		System.Nullable<System.Int32> Reihenfolge
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Gruppe
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Bereich
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> BereichTyp
		{
			get;
			set;
		}
		
		
		System.String Caption
		{
			get;
			set;
		}

        bool SetCaptionSafe(string newContent);
        bool SetCaptionSafe(string newContent, bool exceptOnCut);

        System.String Parameter
		{
			get;
			set;
		}

        bool SetParameterSafe(string newContent);
        bool SetParameterSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// Three-state flag; null is neither true nor false.
        /// </summary>
        System.Nullable<System.Boolean> AutoFavorit
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Filter contract, the widest mix in this namespace: dates, amounts, several text lists and
	/// many nullable flags.
	/// </summary>
	public interface IFilterPlain
	{

		#region Primitive Properties
	
		int FilterID
		{
			get;
			set;
		}
		
		
		System.String Bezeichnung
		{
			get;
			set;
		}

        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// The only plain, non-nullable bool in this namespace; it defaults to false and can never
        /// be null, unlike the `Inklusive...` flags below.
        /// </summary>
        bool IsDefault
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Zeitraum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> ZeitraumVon
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> ZeitraumBis
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> DatumTyp
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `Betrag` is `int?` while `BetragWert` and `BetragWertBis` are `decimal?`, so they cannot
		/// be compared or assigned to each other without conversion.
		/// </summary>
		System.Nullable<System.Int32> Betrag
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// A lifted comparison with a null bound is false: if `BetragWert` is null, `x &gt;=
		/// BetragWert` is false for every x, so range checks must test for null first.
		/// </summary>
		System.Nullable<System.Decimal> BetragWert
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> BetragWertBis
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> BetragTyp
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> BetragEinschraenkung
		{
			get;
			set;
		}
		
		
		System.String Empfaenger
		{
			get;
			set;
		}

        bool SetEmpfaengerSafe(string newContent);
        bool SetEmpfaengerSafe(string newContent, bool exceptOnCut);

        System.Nullable<System.Boolean> InklusiveUnbekannt
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Each text property here has its own `Set...Safe` pair; the contract does not define any
		/// internal format for the string.
		/// </summary>
		System.String Kategorien
		{
			get;
			set;
		}

        bool SetKategorienSafe(string newContent);
        bool SetKategorienSafe(string newContent, bool exceptOnCut);

        System.String Steuerkategorien
		{
			get;
			set;
		}

        bool SetSteuerkategorienSafe(string newContent);
        bool SetSteuerkategorienSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `InklusiveKeine`, `InklusiveSplitbuchungen` and `InklusiveUmbuchungen` are each nullable
        /// bools, so each one can be true, false or unset.
        /// </summary>
        System.Nullable<System.Boolean> InklusiveKeine
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> InklusiveSplitbuchungen
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> InklusiveUmbuchungen
		{
			get;
			set;
		}
		
		
		System.String Standort
		{
			get;
			set;
		}

        bool SetStandortSafe(string newContent);
        bool SetStandortSafe(string newContent, bool exceptOnCut);

        System.String Buchungsarten
		{
			get;
			set;
		}

        bool SetBuchungsartenSafe(string newContent);
        bool SetBuchungsartenSafe(string newContent, bool exceptOnCut);

        System.Nullable<System.Boolean> Mehrwertsteuer
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Nullable decimal kept separate from the `Mehrwertsteuer` flag above; the interface does
		/// not tie one to the other.
		/// </summary>
		System.Nullable<System.Decimal> MehrwertsteuerProzent
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Gelesen
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Legitimiert
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Salary-calculator contract: personal settings, amounts, and a long run of nullable category
	/// IDs.
	/// </summary>
	public interface IGehaltsrechnerPlain
	{

		#region Primitive Properties
	
		int GehaltsrechnerID
		{
			get;
			set;
		}
		
		
		System.String Name
		{
			get;
			set;
		}

        bool SetNameSafe(string newContent);
        bool SetNameSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `DateTime?`; null means no date rather than a default date.
        /// </summary>
        System.Nullable<System.DateTime> Geburtsdatum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Bundesland
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Kirchensteuer
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Lohnsteuerklasse
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Amounts in this interface are `decimal?`, while the `...KatID` properties are `int?`.
		/// </summary>
		System.Nullable<System.Decimal> Freibetrag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Arbeitslosenversicherung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Pflegeversicherung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Rentenversicherung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Rentenbeitragstyp
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Lohnsteuertarif
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> KrankenversicherungWert
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KrankenversicherungEinheit
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Kinder
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> Kinderfreibetrag
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Starts a run of nullable int IDs, each independent; any of them may be null.
		/// </summary>
		System.Nullable<System.Int32> NettoKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> BruttoKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> LohnSteuerKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KirchenSteuerKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> SoliZuschlagKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KVKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> PVKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> RVKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> AVKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> GeldwerterVorteil
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> GeldVKatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Krankenversicherung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KrankenversicherungTyp
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `GeldwerterVorteil`, `GeldwerterVorteil2` and `GeldwerterVorteil3` each pair with their
		/// own ID property (`GeldVKatID`, `GeldV2KatID`, `GeldV3KatID`).
		/// </summary>
		System.Nullable<System.Decimal> GeldwerterVorteil2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> GeldV2KatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> GeldwerterVorteil3
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> GeldV3KatID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> PKV
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> PKVBetraegeAG
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `decimal?`; multiplying by a null value gives null, e.g. `100m * LstFaktor` is null when
		/// it is unset.
		/// </summary>
		System.Nullable<System.Decimal> LstFaktor
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Declared after `SSMA_TimeStamp`; member order in an interface does not affect how it is
		/// implemented or used.
		/// </summary>
		System.Nullable<System.Decimal> KvZusatzbeitrag
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Contract with the name `IHinweiPlain` as declared; its key property below is named
	/// `HinweisID`, which differs from the interface name.
	/// </summary>
	public interface IHinweiPlain
	{

		#region Primitive Properties
	
		int HinweisID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> EingetragenAm
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Three-state flag, as with the other nullable bools.
		/// </summary>
		System.Nullable<System.Boolean> IstFrage
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Ergebnis
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Another nullable int placed after the stamp, like `KvZusatzbeitrag` in the salary
		/// contract.
		/// </summary>
		System.Nullable<System.Int32> HinweisXmlID
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Contract made of numbered properties `F0_1` to `F0_82`, mixing strings and `double?`, with a
	/// non-nullable int `Index` instead of a property named `...ID`.
	/// </summary>
	public interface IHypoTarifePlain
	{

		#region Primitive Properties
	
		/// <summary>
		/// Every string property in this interface, like this one, has its own `Set...Safe` pair.
		/// </summary>
		System.String F0_1
		{
			get;
			set;
		}

        bool SetF0_1Safe(string newContent);
        bool SetF0_1Safe(string newContent, bool exceptOnCut);

        System.String F0_2
		{
			get;
			set;
		}

        bool SetF0_2Safe(string newContent);
        bool SetF0_2Safe(string newContent, bool exceptOnCut);

        System.String F0_3
		{
			get;
			set;
		}

        bool SetF0_3Safe(string newContent);
        bool SetF0_3Safe(string newContent, bool exceptOnCut);

        System.String F0_4
		{
			get;
			set;
		}

        bool SetF0_4Safe(string newContent);
        bool SetF0_4Safe(string newContent, bool exceptOnCut);

        System.String F0_5
		{
			get;
			set;
		}

        bool SetF0_5Safe(string newContent);
        bool SetF0_5Safe(string newContent, bool exceptOnCut);

        System.String F0_6
		{
			get;
			set;
		}

        bool SetF0_6Safe(string newContent);
        bool SetF0_6Safe(string newContent, bool exceptOnCut);

        System.String F0_7
		{
			get;
			set;
		}

        bool SetF0_7Safe(string newContent);
        bool SetF0_7Safe(string newContent, bool exceptOnCut);

        System.String F0_8
		{
			get;
			set;
		}

        bool SetF0_8Safe(string newContent);
        bool SetF0_8Safe(string newContent, bool exceptOnCut);

        System.String F0_9
		{
			get;
			set;
		}

        bool SetF0_9Safe(string newContent);
        bool SetF0_9Safe(string newContent, bool exceptOnCut);

        /// <summary>
        /// `double?` rather than decimal; exact `==` tests on computed values can fail through
        /// rounding, and `double.NaN` can be stored.
        /// </summary>
        System.Nullable<System.Double> F0_10
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_11
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_12
		{
			get;
			set;
		}
		
		
		System.String F0_13
		{
			get;
			set;
		}

        bool SetF0_13Safe(string newContent);
        bool SetF0_13Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_14
		{
			get;
			set;
		}
		
		
		System.String F0_15
		{
			get;
			set;
		}

        bool SetF0_15Safe(string newContent);
        bool SetF0_15Safe(string newContent, bool exceptOnCut);

        System.String F0_16
		{
			get;
			set;
		}

        bool SetF0_16Safe(string newContent);
        bool SetF0_16Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_17
		{
			get;
			set;
		}
		
		
		System.String F0_18
		{
			get;
			set;
		}

        bool SetF0_18Safe(string newContent);
        bool SetF0_18Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_19
		{
			get;
			set;
		}
		
		
		System.String F0_20
		{
			get;
			set;
		}

        bool SetF0_20Safe(string newContent);
        bool SetF0_20Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_21
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_22
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_23
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_24
		{
			get;
			set;
		}
		
		
		System.String F0_25
		{
			get;
			set;
		}

        bool SetF0_25Safe(string newContent);
        bool SetF0_25Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_26
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_27
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_28
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_29
		{
			get;
			set;
		}
		
		
		System.String F0_30
		{
			get;
			set;
		}

        bool SetF0_30Safe(string newContent);
        bool SetF0_30Safe(string newContent, bool exceptOnCut);

        System.String F0_31
		{
			get;
			set;
		}

        bool SetF0_31Safe(string newContent);
        bool SetF0_31Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_32
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_33
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_34
		{
			get;
			set;
		}
		
		
		System.String F0_35
		{
			get;
			set;
		}

        bool SetF0_35Safe(string newContent);
        bool SetF0_35Safe(string newContent, bool exceptOnCut);

        System.String F0_36
		{
			get;
			set;
		}

        bool SetF0_36Safe(string newContent);
        bool SetF0_36Safe(string newContent, bool exceptOnCut);

        System.String F0_37
		{
			get;
			set;
		}

        bool SetF0_37Safe(string newContent);
        bool SetF0_37Safe(string newContent, bool exceptOnCut);

        System.String F0_38
		{
			get;
			set;
		}

        bool SetF0_38Safe(string newContent);
        bool SetF0_38Safe(string newContent, bool exceptOnCut);

        System.String F0_39
		{
			get;
			set;
		}

        bool SetF0_39Safe(string newContent);
        bool SetF0_39Safe(string newContent, bool exceptOnCut);

        System.String F0_40
		{
			get;
			set;
		}

        bool SetF0_40Safe(string newContent);
        bool SetF0_40Safe(string newContent, bool exceptOnCut);

        System.String F0_41
		{
			get;
			set;
		}

        bool SetF0_41Safe(string newContent);
        bool SetF0_41Safe(string newContent, bool exceptOnCut);

        System.String F0_42
		{
			get;
			set;
		}

        bool SetF0_42Safe(string newContent);
        bool SetF0_42Safe(string newContent, bool exceptOnCut);

        System.String F0_43
		{
			get;
			set;
		}

        bool SetF0_43Safe(string newContent);
        bool SetF0_43Safe(string newContent, bool exceptOnCut);

        System.String F0_44
		{
			get;
			set;
		}

        bool SetF0_44Safe(string newContent);
        bool SetF0_44Safe(string newContent, bool exceptOnCut);

        System.String F0_45
		{
			get;
			set;
		}

        bool SetF0_45Safe(string newContent);
        bool SetF0_45Safe(string newContent, bool exceptOnCut);

        System.String F0_46
		{
			get;
			set;
		}

        bool SetF0_46Safe(string newContent);
        bool SetF0_46Safe(string newContent, bool exceptOnCut);

        System.String F0_47
		{
			get;
			set;
		}

        bool SetF0_47Safe(string newContent);
        bool SetF0_47Safe(string newContent, bool exceptOnCut);

        System.String F0_48
		{
			get;
			set;
		}

        bool SetF0_48Safe(string newContent);
        bool SetF0_48Safe(string newContent, bool exceptOnCut);

        System.String F0_49
		{
			get;
			set;
		}

        bool SetF0_49Safe(string newContent);
        bool SetF0_49Safe(string newContent, bool exceptOnCut);

        System.String F0_50
		{
			get;
			set;
		}

        bool SetF0_50Safe(string newContent);
        bool SetF0_50Safe(string newContent, bool exceptOnCut);

        System.String F0_51
		{
			get;
			set;
		}

        bool SetF0_51Safe(string newContent);
        bool SetF0_51Safe(string newContent, bool exceptOnCut);

        System.String F0_52
		{
			get;
			set;
		}

        bool SetF0_52Safe(string newContent);
        bool SetF0_52Safe(string newContent, bool exceptOnCut);

        /// <summary>
        /// Long run of `double?` properties; any of them may be null independently.
        /// </summary>
        System.Nullable<System.Double> F0_53
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_54
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_55
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_56
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_57
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_58
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_59
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_60
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_61
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_62
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_63
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_64
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_65
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_66
		{
			get;
			set;
		}
		
		
		System.String F0_67
		{
			get;
			set;
		}

        bool SetF0_67Safe(string newContent);
        bool SetF0_67Safe(string newContent, bool exceptOnCut);

        System.String F0_68
		{
			get;
			set;
		}

        bool SetF0_68Safe(string newContent);
        bool SetF0_68Safe(string newContent, bool exceptOnCut);

        System.String F0_69
		{
			get;
			set;
		}

        bool SetF0_69Safe(string newContent);
        bool SetF0_69Safe(string newContent, bool exceptOnCut);

        System.Nullable<System.Double> F0_70
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_71
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_72
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_73
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_74
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_75
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_76
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_77
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Double> F0_78
		{
			get;
			set;
		}
		
		
		System.String F0_79
		{
			get;
			set;
		}

        bool SetF0_79Safe(string newContent);
        bool SetF0_79Safe(string newContent, bool exceptOnCut);

        System.String F0_80
		{
			get;
			set;
		}

        bool SetF0_80Safe(string newContent);
        bool SetF0_80Safe(string newContent, bool exceptOnCut);

        System.String F0_81
		{
			get;
			set;
		}

        bool SetF0_81Safe(string newContent);
        bool SetF0_81Safe(string newContent, bool exceptOnCut);

        System.String F0_82
		{
			get;
			set;
		}

        bool SetF0_82Safe(string newContent);
        bool SetF0_82Safe(string newContent, bool exceptOnCut);

        /// <summary>
        /// The only non-nullable int in this interface; it is 0 unless set.
        /// </summary>
        int Index
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Contract with its own key, a nullable reference to `HypothID`, and one text field with a
	/// `Set...Safe` pair.
	/// </summary>
	public interface IHypothFoerderPlain
	{

		#region Primitive Properties
	
		int HypothFoerderID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> HypothID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Posten
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `Jahr` is typed as `DateTime?`, not a year number, so reading the year means taking
		/// `Jahr.Value.Year` after a null check.
		/// </summary>
		System.Nullable<System.DateTime> Jahr
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `decimal?`; null is distinct from 0m.
		/// </summary>
		System.Nullable<System.Decimal> WohnPraem
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Lower-case `s` prefix as declared; the matching methods are named `SetsCommentSafe`.
		/// </summary>
		System.String sComment
		{
			get;
			set;
		}

        bool SetsCommentSafe(string newContent);
        bool SetsCommentSafe(string newContent, bool exceptOnCut);

        System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// The largest contract in this namespace: loan amounts, rates, dates, fee settings and text
	/// fields, all nullable except the key.
	/// </summary>
	public interface IHypothPlain
	{

		#region Primitive Properties
	
		int HypothID
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Nullable numeric reference to another record; null means unlinked.
		/// </summary>
		System.Nullable<System.Int32> FPlanID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Variabel
		{
			get;
			set;
		}
		
		
		System.String Bezeichnung
		{
			get;
			set;
		}

        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);

        System.String Institut
		{
			get;
			set;
		}

        bool SetInstitutSafe(string newContent);
        bool SetInstitutSafe(string newContent, bool exceptOnCut);

        /// <summary>
        /// Amounts, rates and percentages here are all `decimal?`; check for null before
        /// arithmetic, since any null operand makes the result null.
        /// </summary>
        System.Nullable<System.Decimal> NominalBetrag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> NominalZins
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> AnfangstilgungProz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> AnfangsTilgungDEM
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// All dates in this interface are `DateTime?`, so an unset date is null, not a default
		/// value.
		/// </summary>
		System.Nullable<System.DateTime> VertragAbDate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> ErsteRateDate
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Dates (`DateTime?`) and scheduling integers (`int?`) are stored separately.
		/// </summary>
		System.Nullable<System.Int32> VMNRatenTermin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> RatenTermin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> VerrechnungsDate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> VMNTermin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Termin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Zinsfestschriebung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> TilgFreiMonate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> DisagioBetrag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> DisagioProzent
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// Many `...MitFinanz` and `...Abschlag` flags follow; each is a nullable bool with three
		/// states.
		/// </summary>
		System.Nullable<System.Boolean> MitFinanziert
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> KontenGebMitFinanz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> KontoFuehrungsgebuehr
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> KreditGebuehrDEM
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> KreditGebuehrProz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> KreditgebMitFinanz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> KreditGebAbschlag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> Wertermittlung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> Restschuldversicherung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> SonstigeGebuehren
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> BereitstellungsZinsen
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> BZinsfreieMonate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> TeilZuschlag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> TeilZinsZuschlag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Abloesung
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> AbloeseDBID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> AbloeseTyp
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> Tilgungsdarlehen
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> VorfaelligGeb
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> VorfaelligDate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> CAPGebuehrDEM
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> CAPGebuehrProz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> CAPgebMitFinanz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> CAPGebAbschlag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> ZinsEndfaellig
		{
			get;
			set;
		}
		
		
		System.String Verwendungszweck
		{
			get;
			set;
		}

        bool SetVerwendungszweckSafe(string newContent);
        bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);

        System.String Infos
		{
			get;
			set;
		}

        bool SetInfosSafe(string newContent);
        bool SetInfosSafe(string newContent, bool exceptOnCut);

        System.String Notizen
		{
			get;
			set;
		}

        bool SetNotizenSafe(string newContent);
        bool SetNotizenSafe(string newContent, bool exceptOnCut);

        System.Nullable<System.Int32> HoeheErsteRate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> ZinsKumulu
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> BereitZinsAt
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> TilgSofort
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> TilgVerrechDate
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> TMNTermin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> TilgTermin
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> RateRestschuld
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> ZinsNachFest
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `Nullable&lt;Byte&gt;`: values are limited to 0–255, and assigning an int needs an
		/// explicit cast that can overflow.
		/// </summary>
		System.Nullable<System.Byte> Usance
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> LfdGeb
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> LfdGebBeginn
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> LfdGebIntervall
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> LfdGebMitFinaz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> TilgungsFrei
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `LfdGeb2`, `LfdGebBeginn2`, `LfdGebIntervall2` and `LfdGebMitFinaz2` repeat the first
		/// group's types exactly, and each group is set independently.
		/// </summary>
		System.Nullable<System.Decimal> LfdGeb2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> LfdGebBeginn2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> LfdGebIntervall2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> LfdGebMitFinaz2
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `EinGeb` and `EinGeb2` each have their own pair of nullable flags.
		/// </summary>
		System.Nullable<System.Decimal> EinGeb
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> EinGebMitFinaz
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> EinGebZuschlag
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> EinGeb2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> EinGebMitFinaz2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Boolean> EinGebZuschlag2
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> KtoGebIntervall
		{
			get;
			set;
		}
		
		
		System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	/// <summary>
	/// Contract with its own key, a nullable `HypothID` reference, a date, an amount, two integer
	/// counts and one text field.
	/// </summary>
	public interface IHypothSonderPlain
	{

		#region Primitive Properties
	
		int HypothSonderID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> HypothID
		{
			get;
			set;
		}
		
		
		System.Nullable<System.DateTime> Datum
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Decimal> Betrag
		{
			get;
			set;
		}
		
		
		/// <summary>
		/// `Periode` and `Anzahl` are independent `int?` values; the interface places no range
		/// limits on either one.
		/// </summary>
		System.Nullable<System.Int32> Periode
		{
			get;
			set;
		}
		
		
		System.Nullable<System.Int32> Anzahl
		{
			get;
			set;
		}
		
		
		System.String sComment
		{
			get;
			set;
		}

        bool SetsCommentSafe(string newContent);
        bool SetsCommentSafe(string newContent, bool exceptOnCut);

        System.Byte[] SSMA_TimeStamp
		{
			get;
			set;
		}

		#endregion
		

		#region Navigation Properties


        #endregion 
	}

	#pragma warning restore 1591

}
