/*
 * Holds one salary-calculator record as an entity: each database column has a backing field, and
 * each change goes through a setter that calls BeginEdit before the write and OnPropertyChanged
 * after it. Rows are read from a DbDataReader by column ordinals, which are looked up once and
 * kept in static members shared by all instances. Nine Kategorie foreign-key ids are paired with
 * navigation properties that look up the Kategorie through the attached unit of work's repository.
 * The ids and navigations are kept in step by Fixup methods, which coordinate with the id setters
 * through the shared _settingFK flag. A few bool properties convert UI flags to and from the
 * stored integer and decimal codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Data.Common;
using IPocoBase = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IPocoBase;
using PocoBase = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase;
using PocoClassCleanup = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoClassCleanup;
using LinkedEntityType = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.LinkedEntityType;
using ILinkedEntity = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.ILinkedEntity;
using LinkedEntity = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.LinkedEntity;
using PocoDataReader = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoDataReader;
using StringPropertyToLongException =  Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.StringPropertyToLongException;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Gehaltsrechner : GehaltsrechnerBase, IGehaltsrechnerPlain
    {
        #region extended IGehaltsrechnerPlain props

        /// <summary>
        /// Cache of the last value the Tarif getter computed or the setter stored; the getter
        /// overwrites it on every read, so it is only meaningful as the setter's comparison value.
        /// </summary>
        bool _tarif;

        /// <summary>
        /// True when Lohnsteuertarif is null or 0 and false for any other value, so 1, 2 or -5 all
        /// read as false; the setter writes only 0 or 1.
        /// </summary>
        public bool Tarif
        {
            get
            {
                // Recomputed on each read, so a Lohnsteuertarif change made directly or by loading
                // a row shows up here without this setter running: null gives true, 0 gives true,
                // 1 gives false.
                _tarif = (Lohnsteuertarif == null || Lohnsteuertarif.Value == 0);
                return _tarif;
            }
            set
            {
                // Compares against the cached _tarif, which holds whatever the getter or setter
                // last stored, not a fresh reading of Lohnsteuertarif.
                if (value != _tarif)
                {
                    _tarif = value;
                    // Writes 0 for true and 1 for false; the Lohnsteuertarif setter opens the edit
                    // and raises its own notification first, then this line's caller raises a
                    // second one with no field name passed.
                    Lohnsteuertarif = _tarif ? (int?)0 : 1;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Cache of the last value the KrankenversicherungTarif getter computed or the setter
        /// stored; it serves only as the setter's comparison value.
        /// </summary>
        bool _krankenversicherungTarif;

        /// <summary>
        /// True when KrankenversicherungWert is null or -1; any other amount, including 0, reads as
        /// false.
        /// </summary>
        public bool KrankenversicherungTarif
        {
            get
            {
                // Example: KrankenversicherungWert null gives true, -1 gives true, 0 or 14.6 gives
                // false.
                _krankenversicherungTarif =
                    ((KrankenversicherungWert == null || KrankenversicherungWert.Value == -1));

                return _krankenversicherungTarif;
            }
            set
            {
                // The comparison uses the cached flag, not a fresh reading of
                // KrankenversicherungWert, so the getter should have been read at least once for
                // the comparison to reflect the stored value.
                if (value != _krankenversicherungTarif)
                {
                    _krankenversicherungTarif = value;

                    // Only true writes anything: it stores -1. Setting false leaves
                    // KrankenversicherungWert as it is, so if it is still null or -1 the next
                    // getter read reports true again until another value is assigned to
                    // KrankenversicherungWert.
                    if (value)
                    {
                        KrankenversicherungWert = -1;
                    }
                    // Einheit wird hier bewusst nicht gesetzt

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Cache of the last value the RentenversicherungsTarif getter computed or the setter
        /// stored; the getter overwrites it on every read.
        /// </summary>
        bool _rentenversicherungsTarif;

        /// <summary>
        /// True when Rentenbeitragstyp is null or 1. Tarif uses 0 as its true code, while this
        /// property uses 1.
        /// </summary>
        public bool RentenversicherungsTarif
        {
            get
            {
                // Example: null gives true, 1 gives true, 0 or 2 gives false.
                _rentenversicherungsTarif = (Rentenbeitragstyp == null ||
                                            Rentenbeitragstyp.Value == 1);
                return _rentenversicherungsTarif;
            }
            set
            {
                // Writes 1 for true and 0 for false, so the getter reads the flag back; the
                // Rentenbeitragstyp setter opens the edit and raises its own notification.
                if (value != _rentenversicherungsTarif)
                {
                    _rentenversicherungsTarif = value;
                    Rentenbeitragstyp = _rentenversicherungsTarif ? (int?)1 : 0;
                    OnPropertyChanged();
                }
            }
            
        }
        
        

        /// <summary>
        /// Held only in memory: it has no CField constant, no reader ordinal, and neither CopyTo
        /// nor InternalLoadDataFromReader touches it, so it starts false on every instance and on
        /// every copy.
        /// </summary>
        bool _arbeitgeberZuschuss;

        public bool ArbeitgeberZuschuss
        {
            get { return _arbeitgeberZuschuss; }
            set
            {
                if (value != _arbeitgeberZuschuss)
                {
                    _arbeitgeberZuschuss = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region property declarations

        /// <summary>
        /// Zero or negative while a new entity has no id yet; GehaltsrechnerID fills it on first
        /// read.
        /// </summary>
        int _gehaltsrechnerID;

        /// <summary>
        /// Reads the field, not the property, so asking does not trigger id assignment; true for
        /// any entity that is not new, and for a new one only once a positive id is stored.
        /// </summary>
        public override bool HasId()
        {
            return (!IsNew || _gehaltsrechnerID > 0);
        }

        /// <summary>
        /// Goes through the GehaltsrechnerID getter, so on a new entity with no id this call
        /// assigns one as a side effect.
        /// </summary>
        public override int GetId()
        {
            return GehaltsrechnerID;
        }
        public virtual int GehaltsrechnerID
        {
            get
            {
                // The getter has a side effect: the first read on a new entity whose id is 0 or
                // less stores whatever GetNextId returns for the current value, and later reads
                // return that stored id without calling it again.
                if (_gehaltsrechnerID <= 0 && IsNew)
                {
                    _gehaltsrechnerID = GetNextId(_gehaltsrechnerID);
                }

                return _gehaltsrechnerID;
            }
            set
            {
                // Assigning the same id again opens no edit and raises no notification.
                if (_gehaltsrechnerID != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGehaltsrechnerID);
                    _gehaltsrechnerID = value;
                    OnPropertyChanged(null, CFieldGehaltsrechnerID);
                }
            }
        }
        
        /// <summary>
        /// Limited to CNameMaxLength characters by both the Name setter and SetNameSafe.
        /// </summary>
        string _name;

         /// <summary>
         /// The constant drives both the setter's length check (through NameMaxLength) and the cut
         /// in SetNameSafe, so changing it changes both.
         /// </summary>
         public const int CNameMaxLength = 50;

        /// <summary>
        /// Meldet die maximale Länge der Eigenschaft
        /// </summary>
        public int NameMaxLength
        {
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Setter order is compare, BeginEdit, length check, store, notify; the check runs only
        /// when the text differs from the stored value.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldName);
                    // value is passed by ref, so whatever CheckStringLength leaves in it is what
                    // gets stored.
                    CheckStringLength(NameMaxLength, ref value, CFieldName);                                            
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }
        /// <summary>
        /// Calls the two-argument overload with exceptOnCut false, so overlong text is shortened
        /// rather than rejected and the return value tells the caller whether that happened.
        /// </summary>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }
        
        /// <summary>
        /// Kappt die Propertyinhalt auf MaxLength Zeichen und meldet explizit, ob dies geschehen ist.
        /// </summary>
        /// <param name="exceptOnCut">wenn true wird eine Exception geworfen wenn gekappt wird</param>
        /// <returns>true wenn der Text gekappt wurde</returns>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The out flag cut drives both the exception below and the return value.
            var value = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            // Thrown before Name is assigned, so when exceptOnCut is true and the text was too
            // long the stored name stays unchanged.
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = CFieldName, MaxLength = CNameMaxLength};
            // Goes through the Name setter, so the edit, the length check and the notification all
            // still apply to the shortened text.
            Name = value;
            return cut;
        }
        /// <summary>
        /// These constants are the column names passed to GetOrdinal, the keys of CFieldIdxDict and
        /// the field names given to BeginEdit and OnPropertyChanged, so one name must match the
        /// database column and the property at once.
        /// </summary>
        public const string CFieldGehaltsrechnerID = "GehaltsrechnerID";
        public const string CFieldName = "Name";
        public const string CFieldGeburtsdatum = "Geburtsdatum";
        public const string CFieldBundesland = "Bundesland";
        public const string CFieldKirchensteuer = "Kirchensteuer";
        public const string CFieldLohnsteuerklasse = "Lohnsteuerklasse";
        public const string CFieldFreibetrag = "Freibetrag";
        public const string CFieldArbeitslosenversicherung = "Arbeitslosenversicherung";
        public const string CFieldPflegeversicherung = "Pflegeversicherung";
        public const string CFieldRentenversicherung = "Rentenversicherung";
        public const string CFieldRentenbeitragstyp = "Rentenbeitragstyp";
        public const string CFieldLohnsteuertarif = "Lohnsteuertarif";
        public const string CFieldKrankenversicherungWert = "KrankenversicherungWert";
        public const string CFieldKrankenversicherungEinheit = "KrankenversicherungEinheit";
        public const string CFieldKinder = "Kinder";
        public const string CFieldKinderfreibetrag = "Kinderfreibetrag";
        public const string CFieldNettoKatID = "NettoKatID";
        public const string CFieldBruttoKatID = "BruttoKatID";
        public const string CFieldLohnSteuerKatID = "LohnSteuerKatID";
        public const string CFieldKirchenSteuerKatID = "KirchenSteuerKatID";
        public const string CFieldSoliZuschlagKatID = "SoliZuschlagKatID";
        public const string CFieldKVKatID = "KVKatID";
        public const string CFieldPVKatID = "PVKatID";
        public const string CFieldRVKatID = "RVKatID";
        public const string CFieldAVKatID = "AVKatID";
        public const string CFieldGeldwerterVorteil = "GeldwerterVorteil";
        public const string CFieldGeldVKatID = "GeldVKatID";
        public const string CFieldKrankenversicherung = "Krankenversicherung";
        public const string CFieldKrankenversicherungTyp = "KrankenversicherungTyp";
        public const string CFieldGeldwerterVorteil2 = "GeldwerterVorteil2";
        public const string CFieldGeldV2KatID = "GeldV2KatID";
        public const string CFieldGeldwerterVorteil3 = "GeldwerterVorteil3";
        public const string CFieldGeldV3KatID = "GeldV3KatID";
        public const string CFieldPKV = "PKV";
        public const string CFieldPKVBetraegeAG = "PKVBetraegeAG";
        public const string CFieldLstFaktor = "LstFaktor";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldKvZusatzbeitrag = "KvZusatzbeitrag";

        /// <summary>
        /// Setter stores only values inside PocoBase.MinPocoDate to PocoBase.MaxPocoDate; null is
        /// stored as null.
        /// </summary>
        DateTime? _geburtsdatum;
        [Description("Nullable")]
        public virtual DateTime? Geburtsdatum
        {
            get { return _geburtsdatum; }
            set 
            {
                // Besides a real change, the block also runs when the stored value is
                // DateTime.MinValue, even if the same value is assigned again, so a stored
                // MinValue is passed through the clamp below.
                if ((_geburtsdatum.HasValue && _geburtsdatum.Value == DateTime.MinValue) ||
                    _geburtsdatum != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeburtsdatum);

                    // CodeFirst, Validietrung
                    if (value != null)
                    {
                        // Out-of-range dates are replaced by the nearest bound before storing: a
                        // date before MinPocoDate is stored as MinPocoDate, one after MaxPocoDate
                        // as MaxPocoDate, so reading back can return a different date than was
                        // assigned.
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate) 
                            value = PocoBase.MaxPocoDate;
                    }

                    _geburtsdatum = value;
                     OnPropertyChanged(null, CFieldGeburtsdatum);
                }
            }
        }
        int? _bundesland;
        [Description("Nullable")]
        public virtual int? Bundesland
        {
            get { return _bundesland; }
            set 
            {
                // Nullable comparison treats null and a value as different and two nulls as equal,
                // so assigning null to an already null Bundesland opens no edit; every scalar
                // setter below uses the same check.
                if (_bundesland != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldBundesland);
                    _bundesland = value;
                     OnPropertyChanged(null, CFieldBundesland);
                }
            }
        }
        bool? _kirchensteuer;
        [Description("Nullable")]
        public virtual bool? Kirchensteuer
        {
            get { return _kirchensteuer; }
            set 
            {
                if (_kirchensteuer != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKirchensteuer);
                    _kirchensteuer = value;
                     OnPropertyChanged(null, CFieldKirchensteuer);
                }
            }
        }
        int? _lohnsteuerklasse;
        [Description("Nullable")]
        public virtual int? Lohnsteuerklasse
        {
            get { return _lohnsteuerklasse; }
            set 
            {
                if (_lohnsteuerklasse != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldLohnsteuerklasse);
                    _lohnsteuerklasse = value;
                     OnPropertyChanged(null, CFieldLohnsteuerklasse);
                }
            }
        }
        /// <summary>
        /// Decimal equality compares numeric value, not scale, so replacing 100.0m with 100.00m
        /// counts as no change and opens no edit.
        /// </summary>
        decimal? _freibetrag;
        [Description("Nullable")]
        public virtual decimal? Freibetrag
        {
            get { return _freibetrag; }
            set 
            {
                if (_freibetrag != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldFreibetrag);
                    _freibetrag = value;
                     OnPropertyChanged(null, CFieldFreibetrag);
                }
            }
        }
        bool? _arbeitslosenversicherung;
        [Description("Nullable")]
        public virtual bool? Arbeitslosenversicherung
        {
            get { return _arbeitslosenversicherung; }
            set 
            {
                if (_arbeitslosenversicherung != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldArbeitslosenversicherung);
                    _arbeitslosenversicherung = value;
                     OnPropertyChanged(null, CFieldArbeitslosenversicherung);
                }
            }
        }
        bool? _pflegeversicherung;
        [Description("Nullable")]
        public virtual bool? Pflegeversicherung
        {
            get { return _pflegeversicherung; }
            set 
            {
                if (_pflegeversicherung != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldPflegeversicherung);
                    _pflegeversicherung = value;
                     OnPropertyChanged(null, CFieldPflegeversicherung);
                }
            }
        }
        bool? _rentenversicherung;
        [Description("Nullable")]
        public virtual bool? Rentenversicherung
        {
            get { return _rentenversicherung; }
            set 
            {
                if (_rentenversicherung != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldRentenversicherung);
                    _rentenversicherung = value;
                     OnPropertyChanged(null, CFieldRentenversicherung);
                }
            }
        }
        /// <summary>
        /// Backing column for RentenversicherungsTarif; writing it directly changes what that flag
        /// reads, with 1 or null reading as true.
        /// </summary>
        int? _rentenbeitragstyp;
        [Description("Nullable")]
        public virtual int? Rentenbeitragstyp
        {
            get { return _rentenbeitragstyp; }
            set 
            {
                if (_rentenbeitragstyp != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldRentenbeitragstyp);
                    _rentenbeitragstyp = value;
                     OnPropertyChanged(null, CFieldRentenbeitragstyp);
                }
            }
        }
        /// <summary>
        /// Backing column for Tarif; the Tarif setter writes only 0 or 1 here, while direct writes
        /// may store any other code.
        /// </summary>
        int? _lohnsteuertarif;
        [Description("Nullable")]
        public virtual int? Lohnsteuertarif
        {
            get { return _lohnsteuertarif; }
            set 
            {
                if (_lohnsteuertarif != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldLohnsteuertarif);
                    _lohnsteuertarif = value;
                     OnPropertyChanged(null, CFieldLohnsteuertarif);
                }
            }
        }
        /// <summary>
        /// Backing column for KrankenversicherungTarif; -1 and null both make that flag read true.
        /// </summary>
        decimal? _krankenversicherungWert;
        [Description("Nullable")]
        public virtual decimal? KrankenversicherungWert
        {
            get { return _krankenversicherungWert; }
            set 
            {
                if (_krankenversicherungWert != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKrankenversicherungWert);
                    _krankenversicherungWert = value;
                     OnPropertyChanged(null, CFieldKrankenversicherungWert);
                }
            }
        }
        /// <summary>
        /// The KrankenversicherungTarif setter does not write this column, so it keeps its value
        /// when that flag changes.
        /// </summary>
        int? _krankenversicherungEinheit;
        [Description("Nullable")]
        public virtual int? KrankenversicherungEinheit
        {
            get { return _krankenversicherungEinheit; }
            set 
            {
                if (_krankenversicherungEinheit != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKrankenversicherungEinheit);
                    _krankenversicherungEinheit = value;
                     OnPropertyChanged(null, CFieldKrankenversicherungEinheit);
                }
            }
        }
        bool? _kinder;
        [Description("Nullable")]
        public virtual bool? Kinder
        {
            get { return _kinder; }
            set 
            {
                if (_kinder != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKinder);
                    _kinder = value;
                     OnPropertyChanged(null, CFieldKinder);
                }
            }
        }
        decimal? _kinderfreibetrag;
        [Description("Nullable")]
        public virtual decimal? Kinderfreibetrag
        {
            get { return _kinderfreibetrag; }
            set 
            {
                if (_kinderfreibetrag != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKinderfreibetrag);
                    _kinderfreibetrag = value;
                     OnPropertyChanged(null, CFieldKinderfreibetrag);
                }
            }
        }
        /// <summary>
        /// Foreign key paired with KategorieNetto; the setter clears a loaded KategorieNetto whose
        /// id no longer matches, so the next navigation read looks up the new id.
        /// </summary>
        int? _nettoKatID;
        [Description("Nullable")]
        public virtual int? NettoKatID
        {
            get { return _nettoKatID; }
            set 
            {
                try
                {
                    // While this flag is true, FixupKategorieNetto skips writing NettoKatID back
                    // to null. Trace for 3 → 5: clearing KategorieNetto runs its Fixup, which sees
                    // a null navigation but leaves the id alone, and then 5 is stored.
                    _settingFK = true;
                    if (_nettoKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldNettoKatID);
                        // Reading KategorieNetto here can itself look up a Kategorie from the
                        // repository, and at this point it compares against the old NettoKatID
                        // because the new id is not stored yet.
                        if (KategorieNetto != null && KategorieNetto.KategorieID != value)
                        {
                            KategorieNetto = null;
                        }
                        // Stored after the navigation is cleared, so with a unit of work attached
                        // the next KategorieNetto read finds the cache empty and fetches the
                        // Kategorie for the new id.
                        _nettoKatID = value;
                         OnPropertyChanged(null, CFieldNettoKatID);
                    }
                }
                finally
                {
                    // Runs even when BeginEdit or the navigation setter throws, so the flag never
                    // stays true after the setter returns.
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern as NettoKatID, paired with KategorieBrutto and
        /// FixupKategorieBrutto.
        /// </summary>
        int? _bruttoKatID;
        [Description("Nullable")]
        public virtual int? BruttoKatID
        {
            get { return _bruttoKatID; }
            set 
            {
                try
                {
                    // Keeps FixupKategorieBrutto from writing null back into BruttoKatID while the
                    // mismatched navigation is cleared.
                    _settingFK = true;
                    if (_bruttoKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldBruttoKatID);
                        if (KategorieBrutto != null && KategorieBrutto.KategorieID != value)
                        {
                            KategorieBrutto = null;
                        }
                        _bruttoKatID = value;
                         OnPropertyChanged(null, CFieldBruttoKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieLohnsteuer; the id property is spelled
        /// LohnSteuer and the navigation Lohnsteuer.
        /// </summary>
        int? _lohnSteuerKatID;
        [Description("Nullable")]
        public virtual int? LohnSteuerKatID
        {
            get { return _lohnSteuerKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_lohnSteuerKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldLohnSteuerKatID);
                        if (KategorieLohnsteuer != null && KategorieLohnsteuer.KategorieID != value)
                        {
                            KategorieLohnsteuer = null;
                        }
                        _lohnSteuerKatID = value;
                         OnPropertyChanged(null, CFieldLohnSteuerKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieKirchenSteuer and
        /// FixupKategorieKirchenSteuer.
        /// </summary>
        int? _kirchenSteuerKatID;
        [Description("Nullable")]
        public virtual int? KirchenSteuerKatID
        {
            get { return _kirchenSteuerKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_kirchenSteuerKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldKirchenSteuerKatID);
                        if (KategorieKirchenSteuer != null && KategorieKirchenSteuer.KategorieID != value)
                        {
                            KategorieKirchenSteuer = null;
                        }
                        _kirchenSteuerKatID = value;
                         OnPropertyChanged(null, CFieldKirchenSteuerKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieSoliZuschlag and
        /// FixupKategorieSoliZuschlag.
        /// </summary>
        int? _soliZuschlagKatID;
        [Description("Nullable")]
        public virtual int? SoliZuschlagKatID
        {
            get { return _soliZuschlagKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_soliZuschlagKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldSoliZuschlagKatID);
                        if (KategorieSoliZuschlag != null && KategorieSoliZuschlag.KategorieID != value)
                        {
                            KategorieSoliZuschlag = null;
                        }
                        _soliZuschlagKatID = value;
                         OnPropertyChanged(null, CFieldSoliZuschlagKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieKV and FixupKategorieKV.
        /// </summary>
        int? _kVKatID;
        [Description("Nullable")]
        public virtual int? KVKatID
        {
            get { return _kVKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_kVKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldKVKatID);
                        if (KategorieKV != null && KategorieKV.KategorieID != value)
                        {
                            KategorieKV = null;
                        }
                        _kVKatID = value;
                         OnPropertyChanged(null, CFieldKVKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategoriePV and FixupKategoriePV.
        /// </summary>
        int? _pVKatID;
        [Description("Nullable")]
        public virtual int? PVKatID
        {
            get { return _pVKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_pVKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldPVKatID);
                        if (KategoriePV != null && KategoriePV.KategorieID != value)
                        {
                            KategoriePV = null;
                        }
                        _pVKatID = value;
                         OnPropertyChanged(null, CFieldPVKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieRV and FixupKategorieRV.
        /// </summary>
        int? _rVKatID;
        [Description("Nullable")]
        public virtual int? RVKatID
        {
            get { return _rVKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_rVKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldRVKatID);
                        if (KategorieRV != null && KategorieRV.KategorieID != value)
                        {
                            KategorieRV = null;
                        }
                        _rVKatID = value;
                         OnPropertyChanged(null, CFieldRVKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Same foreign-key pattern, paired with KategorieAV and FixupKategorieAV.
        /// </summary>
        int? _aVKatID;
        [Description("Nullable")]
        public virtual int? AVKatID
        {
            get { return _aVKatID; }
            set 
            {
                try
                {
                    _settingFK = true;
                    if (_aVKatID != value)
                    {
                        BeginEdit<Gehaltsrechner>(CFieldAVKatID);
                        if (KategorieAV != null && KategorieAV.KategorieID != value)
                        {
                            KategorieAV = null;
                        }
                        _aVKatID = value;
                         OnPropertyChanged(null, CFieldAVKatID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        decimal? _geldwerterVorteil;
        [Description("Nullable")]
        public virtual decimal? GeldwerterVorteil
        {
            get { return _geldwerterVorteil; }
            set 
            {
                if (_geldwerterVorteil != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldwerterVorteil);
                    _geldwerterVorteil = value;
                     OnPropertyChanged(null, CFieldGeldwerterVorteil);
                }
            }
        }
        /// <summary>
        /// A plain id with no navigation property, no _settingFK handling, no entry in
        /// GetLinkedEntities and no cache to clear in RestorePocoState; GeldV2KatID and GeldV3KatID
        /// behave the same way.
        /// </summary>
        int? _geldVKatID;
        [Description("Nullable")]
        public virtual int? GeldVKatID
        {
            get { return _geldVKatID; }
            set 
            {
                if (_geldVKatID != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldVKatID);
                    _geldVKatID = value;
                     OnPropertyChanged(null, CFieldGeldVKatID);
                }
            }
        }
        bool? _krankenversicherung;
        [Description("Nullable")]
        public virtual bool? Krankenversicherung
        {
            get { return _krankenversicherung; }
            set 
            {
                if (_krankenversicherung != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKrankenversicherung);
                    _krankenversicherung = value;
                     OnPropertyChanged(null, CFieldKrankenversicherung);
                }
            }
        }
        int? _krankenversicherungTyp;
        [Description("Nullable")]
        public virtual int? KrankenversicherungTyp
        {
            get { return _krankenversicherungTyp; }
            set 
            {
                if (_krankenversicherungTyp != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKrankenversicherungTyp);
                    _krankenversicherungTyp = value;
                     OnPropertyChanged(null, CFieldKrankenversicherungTyp);
                }
            }
        }
        decimal? _geldwerterVorteil2;
        [Description("Nullable")]
        public virtual decimal? GeldwerterVorteil2
        {
            get { return _geldwerterVorteil2; }
            set 
            {
                if (_geldwerterVorteil2 != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldwerterVorteil2);
                    _geldwerterVorteil2 = value;
                     OnPropertyChanged(null, CFieldGeldwerterVorteil2);
                }
            }
        }
        /// <summary>
        /// Plain id like GeldVKatID: setting it changes only this column and raises its
        /// notification.
        /// </summary>
        int? _geldV2KatID;
        [Description("Nullable")]
        public virtual int? GeldV2KatID
        {
            get { return _geldV2KatID; }
            set 
            {
                if (_geldV2KatID != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldV2KatID);
                    _geldV2KatID = value;
                     OnPropertyChanged(null, CFieldGeldV2KatID);
                }
            }
        }
        decimal? _geldwerterVorteil3;
        [Description("Nullable")]
        public virtual decimal? GeldwerterVorteil3
        {
            get { return _geldwerterVorteil3; }
            set 
            {
                if (_geldwerterVorteil3 != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldwerterVorteil3);
                    _geldwerterVorteil3 = value;
                     OnPropertyChanged(null, CFieldGeldwerterVorteil3);
                }
            }
        }
        /// <summary>
        /// Plain id like GeldVKatID, with no Kategorie lookup tied to it.
        /// </summary>
        int? _geldV3KatID;
        [Description("Nullable")]
        public virtual int? GeldV3KatID
        {
            get { return _geldV3KatID; }
            set 
            {
                if (_geldV3KatID != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldGeldV3KatID);
                    _geldV3KatID = value;
                     OnPropertyChanged(null, CFieldGeldV3KatID);
                }
            }
        }
        bool? _pKV;
        [Description("Nullable")]
        public virtual bool? PKV
        {
            get { return _pKV; }
            set 
            {
                if (_pKV != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldPKV);
                    _pKV = value;
                     OnPropertyChanged(null, CFieldPKV);
                }
            }
        }
        decimal? _pKVBetraegeAG;
        [Description("Nullable")]
        public virtual decimal? PKVBetraegeAG
        {
            get { return _pKVBetraegeAG; }
            set 
            {
                if (_pKVBetraegeAG != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldPKVBetraegeAG);
                    _pKVBetraegeAG = value;
                     OnPropertyChanged(null, CFieldPKVBetraegeAG);
                }
            }
        }
        decimal? _lstFaktor;
        [Description("Nullable")]
        public virtual decimal? LstFaktor
        {
            get { return _lstFaktor; }
            set 
            {
                if (_lstFaktor != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldLstFaktor);
                    _lstFaktor = value;
                     OnPropertyChanged(null, CFieldLstFaktor);
                }
            }
        }
        /// <summary>
        /// Row-version bytes; GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        byte[] _sSMA_TimeStamp;
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set 
            {
                // Arrays are compared by content, so a new array holding the same bytes opens no
                // edit, and two nulls count as equal; a plain != would compare references and
                // treat every new array as a change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Gehaltsrechner>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                     OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        decimal? _kvZusatzbeitrag;
        [Description("Nullable")]
        public virtual decimal? KvZusatzbeitrag
        {
            get { return _kvZusatzbeitrag; }
            set 
            {
                if (_kvZusatzbeitrag != value)
                {
                    BeginEdit<Gehaltsrechner>(CFieldKvZusatzbeitrag);
                    _kvZusatzbeitrag = value;
                     OnPropertyChanged(null, CFieldKvZusatzbeitrag);
                }
            }
        }
        #endregion

        #region further construction
        /// <summary>
        /// Factory override that returns a new, empty Gehaltsrechner, with no field of this
        /// instance copied into it.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Gehaltsrechner();
        }

        /// <summary>
        /// The navigation caches are cleared after the base restore, so each next navigation read
        /// looks up the Kategorie for the restored id; the fields are written directly, so no Fixup
        /// runs and no notification is raised.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // reset "cached" navigation properties
            _kategorieAV = null;
            _kategorieBrutto = null;
            _kategorieKirchenSteuer = null;
            _kategorieKV = null;
            _kategorieLohnsteuer = null;
            _kategorieNetto = null;
            _kategoriePV = null;
            _kategorieRV = null;
            _kategorieSoliZuschlag = null;
        }

        /// <summary>
        /// Reads the current SSMA_TimeStamp bytes and hands them to
        /// PocoBase.ConvertByteArrayToUInt64.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Goes through the SSMA_TimeStamp setter, so new bytes open an edit and raise a
        /// notification, while identical bytes change nothing.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Each navigation is read through its getter, so with a unit of work attached this may
        /// look up a Kategorie just to reset its set; only the set for the matching relation is
        /// reset, for example GehaltsrechnerAVKatSet on KategorieAV.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            //custom code: Nach dem Speichern dependend sets rücksetzen

            // brute force to reset all dependent caches
            var dep = KategorieAV;
            // A null navigation is skipped; that happens when the id is null or, without a unit of
            // work, when nothing is cached.
            if (dep != null)
            {
                dep.ResetGehaltsrechnerAVKatSet();
            }
            dep = KategorieBrutto;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerBruttoKatSet();
            }
            dep = KategorieKirchenSteuer;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerKirchenSteuerKatSet();
            }
            dep = KategorieKV;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerKVKatSet();
            }
            dep = KategorieLohnsteuer;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerLohnsteuerKatSet();
            }
            dep = KategorieNetto;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerNettoKatSet();
            }
            dep = KategoriePV;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerPVKatSet();
            }
            dep = KategorieRV;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerRVKatSet();
            }
            dep = KategorieSoliZuschlag;
            if (dep != null)
            {
                dep.ResetGehaltsrechnerSoliZuschlagKatSet();
            }
        }

        /// <summary>
        /// Copies every column field straight into the destination's backing fields: no BeginEdit,
        /// no notifications, no date clamp and no Fixup run on the destination.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var destinationTyped = destination as Gehaltsrechner;
            // as gives null both for a different type and for a null destination, so either case
            // throws InvalidCastException rather than ArgumentNullException.
            if (destination is Gehaltsrechner == false || destinationTyped == null)
                throw new InvalidCastException();
            // The raw field is copied, so a new source without an assigned id passes 0 or less and
            // the destination's getter may later assign its own id.
            destinationTyped._gehaltsrechnerID = _gehaltsrechnerID;
            destinationTyped._name = _name;
            destinationTyped._geburtsdatum = _geburtsdatum;
            destinationTyped._bundesland = _bundesland;
            destinationTyped._kirchensteuer = _kirchensteuer;
            destinationTyped._lohnsteuerklasse = _lohnsteuerklasse;
            destinationTyped._freibetrag = _freibetrag;
            destinationTyped._arbeitslosenversicherung = _arbeitslosenversicherung;
            destinationTyped._pflegeversicherung = _pflegeversicherung;
            destinationTyped._rentenversicherung = _rentenversicherung;
            destinationTyped._rentenbeitragstyp = _rentenbeitragstyp;
            destinationTyped._lohnsteuertarif = _lohnsteuertarif;
            destinationTyped._krankenversicherungWert = _krankenversicherungWert;
            destinationTyped._krankenversicherungEinheit = _krankenversicherungEinheit;
            destinationTyped._kinder = _kinder;
            destinationTyped._kinderfreibetrag = _kinderfreibetrag;
            destinationTyped._nettoKatID = _nettoKatID;
            destinationTyped._bruttoKatID = _bruttoKatID;
            destinationTyped._lohnSteuerKatID = _lohnSteuerKatID;
            destinationTyped._kirchenSteuerKatID = _kirchenSteuerKatID;
            destinationTyped._soliZuschlagKatID = _soliZuschlagKatID;
            destinationTyped._kVKatID = _kVKatID;
            destinationTyped._pVKatID = _pVKatID;
            destinationTyped._rVKatID = _rVKatID;
            destinationTyped._aVKatID = _aVKatID;
            destinationTyped._geldwerterVorteil = _geldwerterVorteil;
            destinationTyped._geldVKatID = _geldVKatID;
            destinationTyped._krankenversicherung = _krankenversicherung;
            destinationTyped._krankenversicherungTyp = _krankenversicherungTyp;
            destinationTyped._geldwerterVorteil2 = _geldwerterVorteil2;
            destinationTyped._geldV2KatID = _geldV2KatID;
            destinationTyped._geldwerterVorteil3 = _geldwerterVorteil3;
            destinationTyped._geldV3KatID = _geldV3KatID;
            destinationTyped._pKV = _pKV;
            destinationTyped._pKVBetraegeAG = _pKVBetraegeAG;
            destinationTyped._lstFaktor = _lstFaktor;
            // The destination receives the same array instance, not a copy of its bytes.
            destinationTyped._sSMA_TimeStamp = _sSMA_TimeStamp;
            // Navigation caches, lock flags, _settingFK, the bool helper caches and
            // ArbeitgeberZuschuss are not copied, so the destination looks up its own Kategorie
            // objects from the copied ids.
            destinationTyped._kvZusatzbeitrag = _kvZusatzbeitrag;
        }

        #region reading posted records
        // lese von readern
        public static int IdxGehaltsrechnerID { get; private set; }
        /// <summary>
        /// Like every Idx property, this is static and shared by all instances: it holds the
        /// ordinal found on the first reader after CFieldIdxDict was last null, and later loads use
        /// it for every reader until the cleanup clears the dictionary.
        /// </summary>
        public static int IdxName { get; private set; }
        public static int IdxGeburtsdatum { get; private set; }
        public static int IdxBundesland { get; private set; }
        public static int IdxKirchensteuer { get; private set; }
        public static int IdxLohnsteuerklasse { get; private set; }
        public static int IdxFreibetrag { get; private set; }
        public static int IdxArbeitslosenversicherung { get; private set; }
        public static int IdxPflegeversicherung { get; private set; }
        public static int IdxRentenversicherung { get; private set; }
        public static int IdxRentenbeitragstyp { get; private set; }
        public static int IdxLohnsteuertarif { get; private set; }
        public static int IdxKrankenversicherungWert { get; private set; }
        public static int IdxKrankenversicherungEinheit { get; private set; }
        public static int IdxKinder { get; private set; }
        public static int IdxKinderfreibetrag { get; private set; }
        public static int IdxNettoKatID { get; private set; }
        public static int IdxBruttoKatID { get; private set; }
        public static int IdxLohnSteuerKatID { get; private set; }
        public static int IdxKirchenSteuerKatID { get; private set; }
        public static int IdxSoliZuschlagKatID { get; private set; }
        public static int IdxKVKatID { get; private set; }
        public static int IdxPVKatID { get; private set; }
        public static int IdxRVKatID { get; private set; }
        public static int IdxAVKatID { get; private set; }
        public static int IdxGeldwerterVorteil { get; private set; }
        public static int IdxGeldVKatID { get; private set; }
        public static int IdxKrankenversicherung { get; private set; }
        public static int IdxKrankenversicherungTyp { get; private set; }
        public static int IdxGeldwerterVorteil2 { get; private set; }
        public static int IdxGeldV2KatID { get; private set; }
        public static int IdxGeldwerterVorteil3 { get; private set; }
        public static int IdxGeldV3KatID { get; private set; }
        public static int IdxPKV { get; private set; }
        public static int IdxPKVBetraegeAG { get; private set; }
        public static int IdxLstFaktor { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxKvZusatzbeitrag { get; private set; }
      
        /// <summary>
        /// Column name to ordinal map; null means the ordinals have not been read yet, and
        /// InternalLoadDataFromReader uses that to decide whether to initialise.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        
        /// <summary>
        /// Returns the shared map as it stands, which is null before the first load or after the
        /// cleanup has run.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            //nur einmal anlegen
            if (CFieldIdxDict != null)
                return;
            
            // Reached only when the map is missing, so once the ordinals are set a null reader
            // passes this method without an exception.
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Registers one cleanup per build that sets the map back to null; after it runs, the
            // next load reads the ordinals again from that reader.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
            CFieldIdxDict = new Dictionary<string, int>();

            // Each pair stores the ordinal in the static Idx property and under the same column
            // name in the map; every key is a distinct constant, so Dictionary.Add finds no
            // duplicate.
            IdxGehaltsrechnerID = reader.GetOrdinal(CFieldGehaltsrechnerID);
            CFieldIdxDict.Add(CFieldGehaltsrechnerID, IdxGehaltsrechnerID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxGeburtsdatum = reader.GetOrdinal(CFieldGeburtsdatum);
            CFieldIdxDict.Add(CFieldGeburtsdatum, IdxGeburtsdatum);
            IdxBundesland = reader.GetOrdinal(CFieldBundesland);
            CFieldIdxDict.Add(CFieldBundesland, IdxBundesland);
            IdxKirchensteuer = reader.GetOrdinal(CFieldKirchensteuer);
            CFieldIdxDict.Add(CFieldKirchensteuer, IdxKirchensteuer);
            IdxLohnsteuerklasse = reader.GetOrdinal(CFieldLohnsteuerklasse);
            CFieldIdxDict.Add(CFieldLohnsteuerklasse, IdxLohnsteuerklasse);
            IdxFreibetrag = reader.GetOrdinal(CFieldFreibetrag);
            CFieldIdxDict.Add(CFieldFreibetrag, IdxFreibetrag);
            IdxArbeitslosenversicherung = reader.GetOrdinal(CFieldArbeitslosenversicherung);
            CFieldIdxDict.Add(CFieldArbeitslosenversicherung, IdxArbeitslosenversicherung);
            IdxPflegeversicherung = reader.GetOrdinal(CFieldPflegeversicherung);
            CFieldIdxDict.Add(CFieldPflegeversicherung, IdxPflegeversicherung);
            IdxRentenversicherung = reader.GetOrdinal(CFieldRentenversicherung);
            CFieldIdxDict.Add(CFieldRentenversicherung, IdxRentenversicherung);
            IdxRentenbeitragstyp = reader.GetOrdinal(CFieldRentenbeitragstyp);
            CFieldIdxDict.Add(CFieldRentenbeitragstyp, IdxRentenbeitragstyp);
            IdxLohnsteuertarif = reader.GetOrdinal(CFieldLohnsteuertarif);
            CFieldIdxDict.Add(CFieldLohnsteuertarif, IdxLohnsteuertarif);
            IdxKrankenversicherungWert = reader.GetOrdinal(CFieldKrankenversicherungWert);
            CFieldIdxDict.Add(CFieldKrankenversicherungWert, IdxKrankenversicherungWert);
            IdxKrankenversicherungEinheit = reader.GetOrdinal(CFieldKrankenversicherungEinheit);
            CFieldIdxDict.Add(CFieldKrankenversicherungEinheit, IdxKrankenversicherungEinheit);
            IdxKinder = reader.GetOrdinal(CFieldKinder);
            CFieldIdxDict.Add(CFieldKinder, IdxKinder);
            IdxKinderfreibetrag = reader.GetOrdinal(CFieldKinderfreibetrag);
            CFieldIdxDict.Add(CFieldKinderfreibetrag, IdxKinderfreibetrag);
            IdxNettoKatID = reader.GetOrdinal(CFieldNettoKatID);
            CFieldIdxDict.Add(CFieldNettoKatID, IdxNettoKatID);
            IdxBruttoKatID = reader.GetOrdinal(CFieldBruttoKatID);
            CFieldIdxDict.Add(CFieldBruttoKatID, IdxBruttoKatID);
            IdxLohnSteuerKatID = reader.GetOrdinal(CFieldLohnSteuerKatID);
            CFieldIdxDict.Add(CFieldLohnSteuerKatID, IdxLohnSteuerKatID);
            IdxKirchenSteuerKatID = reader.GetOrdinal(CFieldKirchenSteuerKatID);
            CFieldIdxDict.Add(CFieldKirchenSteuerKatID, IdxKirchenSteuerKatID);
            IdxSoliZuschlagKatID = reader.GetOrdinal(CFieldSoliZuschlagKatID);
            CFieldIdxDict.Add(CFieldSoliZuschlagKatID, IdxSoliZuschlagKatID);
            IdxKVKatID = reader.GetOrdinal(CFieldKVKatID);
            CFieldIdxDict.Add(CFieldKVKatID, IdxKVKatID);
            IdxPVKatID = reader.GetOrdinal(CFieldPVKatID);
            CFieldIdxDict.Add(CFieldPVKatID, IdxPVKatID);
            IdxRVKatID = reader.GetOrdinal(CFieldRVKatID);
            CFieldIdxDict.Add(CFieldRVKatID, IdxRVKatID);
            IdxAVKatID = reader.GetOrdinal(CFieldAVKatID);
            CFieldIdxDict.Add(CFieldAVKatID, IdxAVKatID);
            IdxGeldwerterVorteil = reader.GetOrdinal(CFieldGeldwerterVorteil);
            CFieldIdxDict.Add(CFieldGeldwerterVorteil, IdxGeldwerterVorteil);
            IdxGeldVKatID = reader.GetOrdinal(CFieldGeldVKatID);
            CFieldIdxDict.Add(CFieldGeldVKatID, IdxGeldVKatID);
            IdxKrankenversicherung = reader.GetOrdinal(CFieldKrankenversicherung);
            CFieldIdxDict.Add(CFieldKrankenversicherung, IdxKrankenversicherung);
            IdxKrankenversicherungTyp = reader.GetOrdinal(CFieldKrankenversicherungTyp);
            CFieldIdxDict.Add(CFieldKrankenversicherungTyp, IdxKrankenversicherungTyp);
            IdxGeldwerterVorteil2 = reader.GetOrdinal(CFieldGeldwerterVorteil2);
            CFieldIdxDict.Add(CFieldGeldwerterVorteil2, IdxGeldwerterVorteil2);
            IdxGeldV2KatID = reader.GetOrdinal(CFieldGeldV2KatID);
            CFieldIdxDict.Add(CFieldGeldV2KatID, IdxGeldV2KatID);
            IdxGeldwerterVorteil3 = reader.GetOrdinal(CFieldGeldwerterVorteil3);
            CFieldIdxDict.Add(CFieldGeldwerterVorteil3, IdxGeldwerterVorteil3);
            IdxGeldV3KatID = reader.GetOrdinal(CFieldGeldV3KatID);
            CFieldIdxDict.Add(CFieldGeldV3KatID, IdxGeldV3KatID);
            IdxPKV = reader.GetOrdinal(CFieldPKV);
            CFieldIdxDict.Add(CFieldPKV, IdxPKV);
            IdxPKVBetraegeAG = reader.GetOrdinal(CFieldPKVBetraegeAG);
            CFieldIdxDict.Add(CFieldPKVBetraegeAG, IdxPKVBetraegeAG);
            IdxLstFaktor = reader.GetOrdinal(CFieldLstFaktor);
            CFieldIdxDict.Add(CFieldLstFaktor, IdxLstFaktor);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxKvZusatzbeitrag = reader.GetOrdinal(CFieldKvZusatzbeitrag);
            CFieldIdxDict.Add(CFieldKvZusatzbeitrag, IdxKvZusatzbeitrag);
        }
        
        /// <summary>
        /// Fills the backing fields of this instance from the reader's current row, setting up the
        /// shared ordinals first if no load has done so yet.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // first load of reader initializes the indices
            if (CFieldIdxDict == null)
            {
                // Must run before the SetValue calls below, which rely on the Idx properties being
                // set.
                InitFieldIdxDict(reader);
            }

            // SetValue writes by ref into the backing fields and bypasses the setters, so loading
            // opens no edit, raises no notification, skips the Geburtsdatum clamp and the Name
            // length check, and runs no Fixup.
            var pocoReader = new PocoDataReader(reader);
            // Each call reads by its own ordinal, so the order of these lines does not depend on
            // the column order in the query.
            pocoReader.SetValue(ref _gehaltsrechnerID, IdxGehaltsrechnerID);
            pocoReader.SetValue(ref _name, IdxName);
            pocoReader.SetValue(ref _geburtsdatum, IdxGeburtsdatum);
            pocoReader.SetValue(ref _bundesland, IdxBundesland);
            pocoReader.SetValue(ref _kirchensteuer, IdxKirchensteuer);
            pocoReader.SetValue(ref _lohnsteuerklasse, IdxLohnsteuerklasse);
            pocoReader.SetValue(ref _freibetrag, IdxFreibetrag);
            pocoReader.SetValue(ref _arbeitslosenversicherung, IdxArbeitslosenversicherung);
            pocoReader.SetValue(ref _pflegeversicherung, IdxPflegeversicherung);
            pocoReader.SetValue(ref _rentenversicherung, IdxRentenversicherung);
            pocoReader.SetValue(ref _rentenbeitragstyp, IdxRentenbeitragstyp);
            pocoReader.SetValue(ref _lohnsteuertarif, IdxLohnsteuertarif);
            pocoReader.SetValue(ref _krankenversicherungWert, IdxKrankenversicherungWert);
            pocoReader.SetValue(ref _krankenversicherungEinheit, IdxKrankenversicherungEinheit);
            pocoReader.SetValue(ref _kinder, IdxKinder);
            pocoReader.SetValue(ref _kinderfreibetrag, IdxKinderfreibetrag);
            pocoReader.SetValue(ref _nettoKatID, IdxNettoKatID);
            pocoReader.SetValue(ref _bruttoKatID, IdxBruttoKatID);
            pocoReader.SetValue(ref _lohnSteuerKatID, IdxLohnSteuerKatID);
            pocoReader.SetValue(ref _kirchenSteuerKatID, IdxKirchenSteuerKatID);
            pocoReader.SetValue(ref _soliZuschlagKatID, IdxSoliZuschlagKatID);
            pocoReader.SetValue(ref _kVKatID, IdxKVKatID);
            pocoReader.SetValue(ref _pVKatID, IdxPVKatID);
            pocoReader.SetValue(ref _rVKatID, IdxRVKatID);
            pocoReader.SetValue(ref _aVKatID, IdxAVKatID);
            pocoReader.SetValue(ref _geldwerterVorteil, IdxGeldwerterVorteil);
            pocoReader.SetValue(ref _geldVKatID, IdxGeldVKatID);
            pocoReader.SetValue(ref _krankenversicherung, IdxKrankenversicherung);
            pocoReader.SetValue(ref _krankenversicherungTyp, IdxKrankenversicherungTyp);
            pocoReader.SetValue(ref _geldwerterVorteil2, IdxGeldwerterVorteil2);
            pocoReader.SetValue(ref _geldV2KatID, IdxGeldV2KatID);
            pocoReader.SetValue(ref _geldwerterVorteil3, IdxGeldwerterVorteil3);
            pocoReader.SetValue(ref _geldV3KatID, IdxGeldV3KatID);
            pocoReader.SetValue(ref _pKV, IdxPKV);
            pocoReader.SetValue(ref _pKVBetraegeAG, IdxPKVBetraegeAG);
            pocoReader.SetValue(ref _lstFaktor, IdxLstFaktor);
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            // Cached navigation fields are not cleared here; the navigation getters compare each
            // cached KategorieID with the loaded id and look up the Kategorie again when they
            // differ.
            pocoReader.SetValue(ref _kvZusatzbeitrag, IdxKvZusatzbeitrag);
        }
        #endregion reading posted records
        
        #region navigation properties
        /// <summary>
        /// Cached Kategorie for AVKatID; lockKategorieAV is true only while the KategorieAV setter
        /// runs, which makes the getter return this field without a lookup.
        /// </summary>
        Kategorie _kategorieAV;
        // kein Backward Navigation Property
        bool lockKategorieAV;
        public virtual Kategorie KategorieAV
        {
            // With a unit of work attached and no setter running, a missing or mismatched cache is
            // replaced by the repository lookup for AVKatID, and a null AVKatID clears it;
            // example: AVKatID 7 with Kategorie 4 cached leads to GetById(7). Without a unit of
            // work the cache is returned unchanged.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieAV && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieAV == null || 
                        _kategorieAV.KategorieID != AVKatID.GetValueOrDefault()) &&
                        AVKatID != null)
                        _kategorieAV = GetRepository<Kategorie>().GetById(AVKatID.Value);
                    else if (AVKatID == null)
                        _kategorieAV = null;
                }
                return _kategorieAV;
            }
            set
            {
                // Read through the getter, so the previous value reflects the current AVKatID and
                // may come from a lookup.
                var previousValue = KategorieAV;
                // Reference comparison: assigning a different instance with the same KategorieID
                // still runs the full update.
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieAV = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieAV = value;
                        // Runs after the field is written and while the lock is set, so inside
                        // Fixup KategorieAV returns the new value instead of looking up one for
                        // the old id.
                        FixupKategorieAV(previousValue);
                        OnPropertyChanged(null, "KategorieAV");
                    }
                    finally
                    {
                        lockKategorieAV = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieAV
        {
            // Writes the cache only, with no edit, notification, Fixup or id change; with a unit
            // of work attached, a later KategorieAV read replaces it if its KategorieID differs
            // from AVKatID.
            set { _kategorieAV = value; }
            get { return _kategorieAV; }
        }
        
        /// <summary>
        /// Cached Kategorie for BruttoKatID; the lock keeps the getter from doing a lookup while
        /// the setter and FixupKategorieBrutto run.
        /// </summary>
        Kategorie _kategorieBrutto;
        // kein Backward Navigation Property
        bool lockKategorieBrutto;
        public virtual Kategorie KategorieBrutto
        {
            // Same lookup rules as KategorieAV, keyed by BruttoKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieBrutto && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieBrutto == null || 
                        _kategorieBrutto.KategorieID != BruttoKatID.GetValueOrDefault()) &&
                        BruttoKatID != null)
                        _kategorieBrutto = GetRepository<Kategorie>().GetById(BruttoKatID.Value);
                    else if (BruttoKatID == null)
                        _kategorieBrutto = null;
                }
                return _kategorieBrutto;
            }
            set
            {
                var previousValue = KategorieBrutto;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieBrutto = true;
                    try
                    {
                        // Opens the edit before the cache changes, as in every navigation setter.
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieBrutto = value;
                        FixupKategorieBrutto(previousValue);
                        OnPropertyChanged(null, "KategorieBrutto");
                    }
                    finally
                    {
                        lockKategorieBrutto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieBrutto
        {
            // Sets the cache with no side effects; a later read with a unit of work may replace it
            // when its id differs from BruttoKatID.
            set { _kategorieBrutto = value; }
            get { return _kategorieBrutto; }
        }
        
        /// <summary>
        /// Cached Kategorie for KirchenSteuerKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieKirchenSteuer;
        // kein Backward Navigation Property
        bool lockKategorieKirchenSteuer;
        public virtual Kategorie KategorieKirchenSteuer
        {
            // Same lookup rules as KategorieAV, keyed by KirchenSteuerKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieKirchenSteuer && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieKirchenSteuer == null || 
                        _kategorieKirchenSteuer.KategorieID != KirchenSteuerKatID.GetValueOrDefault()) &&
                        KirchenSteuerKatID != null)
                        _kategorieKirchenSteuer = GetRepository<Kategorie>().GetById(KirchenSteuerKatID.Value);
                    else if (KirchenSteuerKatID == null)
                        _kategorieKirchenSteuer = null;
                }
                return _kategorieKirchenSteuer;
            }
            set
            {
                var previousValue = KategorieKirchenSteuer;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieKirchenSteuer = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieKirchenSteuer = value;
                        // The lock is still set, so FixupKategorieKirchenSteuer sees the value
                        // just stored.
                        FixupKategorieKirchenSteuer(previousValue);
                        OnPropertyChanged(null, "KategorieKirchenSteuer");
                    }
                    finally
                    {
                        lockKategorieKirchenSteuer = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieKirchenSteuer
        {
            set { _kategorieKirchenSteuer = value; }
            get { return _kategorieKirchenSteuer; }
        }
        
        /// <summary>
        /// Cached Kategorie for KVKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieKV;
        // kein Backward Navigation Property
        bool lockKategorieKV;
        public virtual Kategorie KategorieKV
        {
            // Same lookup rules as KategorieAV, keyed by KVKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieKV && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieKV == null || 
                        _kategorieKV.KategorieID != KVKatID.GetValueOrDefault()) &&
                        KVKatID != null)
                        _kategorieKV = GetRepository<Kategorie>().GetById(KVKatID.Value);
                    else if (KVKatID == null)
                        _kategorieKV = null;
                }
                return _kategorieKV;
            }
            set
            {
                var previousValue = KategorieKV;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieKV = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieKV = value;
                        // FixupKategorieKV moves this entity from the old Kategorie's set to the
                        // new one and updates KVKatID.
                        FixupKategorieKV(previousValue);
                        OnPropertyChanged(null, "KategorieKV");
                    }
                    finally
                    {
                        lockKategorieKV = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieKV
        {
            set { _kategorieKV = value; }
            get { return _kategorieKV; }
        }
        
        /// <summary>
        /// Cached Kategorie for LohnSteuerKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieLohnsteuer;
        // kein Backward Navigation Property
        bool lockKategorieLohnsteuer;
        public virtual Kategorie KategorieLohnsteuer
        {
            // Same lookup rules as KategorieAV, keyed by LohnSteuerKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieLohnsteuer && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieLohnsteuer == null || 
                        _kategorieLohnsteuer.KategorieID != LohnSteuerKatID.GetValueOrDefault()) &&
                        LohnSteuerKatID != null)
                        _kategorieLohnsteuer = GetRepository<Kategorie>().GetById(LohnSteuerKatID.Value);
                    else if (LohnSteuerKatID == null)
                        _kategorieLohnsteuer = null;
                }
                return _kategorieLohnsteuer;
            }
            set
            {
                var previousValue = KategorieLohnsteuer;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieLohnsteuer = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieLohnsteuer = value;
                        FixupKategorieLohnsteuer(previousValue);
                        OnPropertyChanged(null, "KategorieLohnsteuer");
                    }
                    finally
                    {
                        lockKategorieLohnsteuer = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieLohnsteuer
        {
            set { _kategorieLohnsteuer = value; }
            get { return _kategorieLohnsteuer; }
        }
        
        /// <summary>
        /// Cached Kategorie for NettoKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieNetto;
        // kein Backward Navigation Property
        bool lockKategorieNetto;
        public virtual Kategorie KategorieNetto
        {
            // Same lookup rules as KategorieAV, keyed by NettoKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieNetto && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieNetto == null || 
                        _kategorieNetto.KategorieID != NettoKatID.GetValueOrDefault()) &&
                        NettoKatID != null)
                        _kategorieNetto = GetRepository<Kategorie>().GetById(NettoKatID.Value);
                    else if (NettoKatID == null)
                        _kategorieNetto = null;
                }
                return _kategorieNetto;
            }
            set
            {
                var previousValue = KategorieNetto;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieNetto = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieNetto = value;
                        FixupKategorieNetto(previousValue);
                        OnPropertyChanged(null, "KategorieNetto");
                    }
                    finally
                    {
                        lockKategorieNetto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieNetto
        {
            set { _kategorieNetto = value; }
            get { return _kategorieNetto; }
        }
        
        /// <summary>
        /// Cached Kategorie for PVKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategoriePV;
        // kein Backward Navigation Property
        bool lockKategoriePV;
        public virtual Kategorie KategoriePV
        {
            // Same lookup rules as KategorieAV, keyed by PVKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategoriePV && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategoriePV == null || 
                        _kategoriePV.KategorieID != PVKatID.GetValueOrDefault()) &&
                        PVKatID != null)
                        _kategoriePV = GetRepository<Kategorie>().GetById(PVKatID.Value);
                    else if (PVKatID == null)
                        _kategoriePV = null;
                }
                return _kategoriePV;
            }
            set
            {
                var previousValue = KategoriePV;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategoriePV = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategoriePV = value;
                        FixupKategoriePV(previousValue);
                        OnPropertyChanged(null, "KategoriePV");
                    }
                    finally
                    {
                        lockKategoriePV = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategoriePV
        {
            set { _kategoriePV = value; }
            get { return _kategoriePV; }
        }
        
        /// <summary>
        /// Cached Kategorie for RVKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieRV;
        // kein Backward Navigation Property
        bool lockKategorieRV;
        public virtual Kategorie KategorieRV
        {
            // Same lookup rules as KategorieAV, keyed by RVKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieRV && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieRV == null || 
                        _kategorieRV.KategorieID != RVKatID.GetValueOrDefault()) &&
                        RVKatID != null)
                        _kategorieRV = GetRepository<Kategorie>().GetById(RVKatID.Value);
                    else if (RVKatID == null)
                        _kategorieRV = null;
                }
                return _kategorieRV;
            }
            set
            {
                var previousValue = KategorieRV;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieRV = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieRV = value;
                        FixupKategorieRV(previousValue);
                        OnPropertyChanged(null, "KategorieRV");
                    }
                    finally
                    {
                        lockKategorieRV = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieRV
        {
            set { _kategorieRV = value; }
            get { return _kategorieRV; }
        }
        
        /// <summary>
        /// Cached Kategorie for SoliZuschlagKatID, guarded by its own lock flag.
        /// </summary>
        Kategorie _kategorieSoliZuschlag;
        // kein Backward Navigation Property
        bool lockKategorieSoliZuschlag;
        public virtual Kategorie KategorieSoliZuschlag
        {
            // Same lookup rules as KategorieAV, keyed by SoliZuschlagKatID.
            get
            {
                // bei einem neuen Poco (UoW im Löschmodus) ist die Navigation nicht sinnvoll
                if (!lockKategorieSoliZuschlag && UnitOfWork != null)
                {
                    // nur noch die InMemory suchen, ProxyCreation ist ausgeschaltet
                    if ((_kategorieSoliZuschlag == null || 
                        _kategorieSoliZuschlag.KategorieID != SoliZuschlagKatID.GetValueOrDefault()) &&
                        SoliZuschlagKatID != null)
                        _kategorieSoliZuschlag = GetRepository<Kategorie>().GetById(SoliZuschlagKatID.Value);
                    else if (SoliZuschlagKatID == null)
                        _kategorieSoliZuschlag = null;
                }
                return _kategorieSoliZuschlag;
            }
            set
            {
                var previousValue = KategorieSoliZuschlag;
                if (!ReferenceEquals(previousValue, value))
                {
                    lockKategorieSoliZuschlag = true;
                    try
                    {
                        BeginEdit<Gehaltsrechner>("");
                        //custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
                        //um nicht unnötig den Proxy auszulösen
                        _kategorieSoliZuschlag = value;
                        FixupKategorieSoliZuschlag(previousValue);
                        OnPropertyChanged(null, "KategorieSoliZuschlag");
                    }
                    finally
                    {
                        lockKategorieSoliZuschlag = false;
                    }
                }
            }
        }

        /// <summary>
        /// Load-/Prefetch-Erweiterung
        /// nicht OnPropertyChanged aufrufend
        /// </summary>
        public Kategorie PreloadKategorieSoliZuschlag
        {
            set { _kategorieSoliZuschlag = value; }
            get { return _kategorieSoliZuschlag; }
        }
        
        /// <summary>
        /// Called only from the KategorieAV setter while its lock is set, so each KategorieAV read
        /// inside returns the newly stored value.
        /// </summary>
        protected void FixupKategorieAV(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerAVKatSetNotNull)
            {
                // Removal happens only when the old Kategorie reports its set as present, so a
                // Kategorie whose set was never filled is left alone.
                previousValue.GehaltsrechnerAVKatSet.Remove(this);
            }

            // Non-null: this entity is added to the new Kategorie's set and AVKatID follows its
            // KategorieID. Null: AVKatID is cleared unless the call came from the AVKatID setter.
            if (KategorieAV != null)
            {
                KategorieAV.GehaltsrechnerAVKatSet.Add(this);
                if (AVKatID != KategorieAV.KategorieID)
                {
                    // Goes through the AVKatID setter; there KategorieAV already has the matching
                    // id, so the navigation is kept and only the id is stored.
                    AVKatID = KategorieAV.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                // Example: assigning KategorieAV = null directly leaves _settingFK false, so
                // AVKatID becomes null as well.
                AVKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieBrutto, its set and BruttoKatID.
        /// </summary>
        protected void FixupKategorieBrutto(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerBruttoKatSetNotNull)
            {
                previousValue.GehaltsrechnerBruttoKatSet.Remove(this);
            }

            if (KategorieBrutto != null)
            {
                KategorieBrutto.GehaltsrechnerBruttoKatSet.Add(this);
                if (BruttoKatID != KategorieBrutto.KategorieID)
                {
                    BruttoKatID = KategorieBrutto.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                BruttoKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieKirchenSteuer, its set and
        /// KirchenSteuerKatID.
        /// </summary>
        protected void FixupKategorieKirchenSteuer(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerKirchenSteuerKatSetNotNull)
            {
                previousValue.GehaltsrechnerKirchenSteuerKatSet.Remove(this);
            }

            if (KategorieKirchenSteuer != null)
            {
                KategorieKirchenSteuer.GehaltsrechnerKirchenSteuerKatSet.Add(this);
                if (KirchenSteuerKatID != KategorieKirchenSteuer.KategorieID)
                {
                    KirchenSteuerKatID = KategorieKirchenSteuer.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                KirchenSteuerKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieKV, its set and KVKatID.
        /// </summary>
        protected void FixupKategorieKV(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerKVKatSetNotNull)
            {
                previousValue.GehaltsrechnerKVKatSet.Remove(this);
            }

            if (KategorieKV != null)
            {
                KategorieKV.GehaltsrechnerKVKatSet.Add(this);
                if (KVKatID != KategorieKV.KategorieID)
                {
                    KVKatID = KategorieKV.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                KVKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieLohnsteuer, its set and LohnSteuerKatID.
        /// </summary>
        protected void FixupKategorieLohnsteuer(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerLohnsteuerKatSetNotNull)
            {
                previousValue.GehaltsrechnerLohnsteuerKatSet.Remove(this);
            }

            if (KategorieLohnsteuer != null)
            {
                KategorieLohnsteuer.GehaltsrechnerLohnsteuerKatSet.Add(this);
                if (LohnSteuerKatID != KategorieLohnsteuer.KategorieID)
                {
                    LohnSteuerKatID = KategorieLohnsteuer.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                LohnSteuerKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieNetto, its set and NettoKatID.
        /// </summary>
        protected void FixupKategorieNetto(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerNettoKatSetNotNull)
            {
                previousValue.GehaltsrechnerNettoKatSet.Remove(this);
            }

            if (KategorieNetto != null)
            {
                KategorieNetto.GehaltsrechnerNettoKatSet.Add(this);
                if (NettoKatID != KategorieNetto.KategorieID)
                {
                    NettoKatID = KategorieNetto.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                // Skipped when reached from the NettoKatID setter, where the new id must survive
                // the clearing of the navigation.
                NettoKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategoriePV, its set and PVKatID.
        /// </summary>
        protected void FixupKategoriePV(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerPVKatSetNotNull)
            {
                previousValue.GehaltsrechnerPVKatSet.Remove(this);
            }

            if (KategoriePV != null)
            {
                KategoriePV.GehaltsrechnerPVKatSet.Add(this);
                if (PVKatID != KategoriePV.KategorieID)
                {
                    PVKatID = KategoriePV.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                PVKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieRV, its set and RVKatID.
        /// </summary>
        protected void FixupKategorieRV(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerRVKatSetNotNull)
            {
                previousValue.GehaltsrechnerRVKatSet.Remove(this);
            }

            if (KategorieRV != null)
            {
                KategorieRV.GehaltsrechnerRVKatSet.Add(this);
                if (RVKatID != KategorieRV.KategorieID)
                {
                    RVKatID = KategorieRV.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                RVKatID = null;
            }
        }
        
        /// <summary>
        /// Same steps as FixupKategorieAV for KategorieSoliZuschlag, its set and SoliZuschlagKatID.
        /// </summary>
        protected void FixupKategorieSoliZuschlag(Kategorie previousValue)
        {
            // custom code: Navigationsfeld nur schreiben, wenn ein Context/UoW angehängt ist
            // um nicht unnötig den Proxy auszulösen
            // bedingen deshalb aber, dass dies für alle Feldzugriffe auf die Naviproperties geschieht
            if (previousValue != null && previousValue.GehaltsrechnerSoliZuschlagKatSetNotNull)
            {
                previousValue.GehaltsrechnerSoliZuschlagKatSet.Remove(this);
            }

            if (KategorieSoliZuschlag != null)
            {
                KategorieSoliZuschlag.GehaltsrechnerSoliZuschlagKatSet.Add(this);
                if (SoliZuschlagKatID != KategorieSoliZuschlag.KategorieID)
                {
                    SoliZuschlagKatID = KategorieSoliZuschlag.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                SoliZuschlagKatID = null;
            }
        }
        #endregion navigation properties

        /// <summary>
        /// Does nothing without a unit of work or when no repository is returned for
        /// Gehaltsrechner, so a detached entity raises no error.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repos = GetRepository<Gehaltsrechner>();
                if (repos != null)
                    repos.Add(this);
            }
        }

        #region DeleteOnSubmit Support
        /// <summary>
        /// löscht alle Navigationsproperties
        /// ist bei Löschmodus des UoW nicht mehr nachzuladen
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // Each assignment goes through its setter and Fixup, so this entity leaves every
            // Kategorie set and, since _settingFK is false, each id becomes null; a navigation
            // that already reads as null makes its setter do nothing, and its id stays as it is.
            base.UpdateNavPropsOnDelete();
            KategorieAV = null;
            KategorieBrutto = null;
            KategorieKirchenSteuer = null;
            KategorieKV = null;
            KategorieLohnsteuer = null;
            KategorieNetto = null;
            KategoriePV = null;
            KategorieRV = null;
            KategorieSoliZuschlag = null;
        }

        /// <summary>
        /// Returns a new list each call; only the All and Parents types produce entries, and any
        /// other type gives an empty list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var res = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All ||
                type == LinkedEntityType.Parents)
            {
                // An entry is added only for a non-null id; Entity is read through the getter, so
                // it may come from a repository lookup, or be null when no unit of work is
                // attached and nothing is cached.
                if (AVKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieAV, IsSet=false, Name="KategorieAV", Id = AVKatID, IdName = CFieldAVKatID
                    });
                if (BruttoKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieBrutto, IsSet=false, Name="KategorieBrutto", Id = BruttoKatID, IdName = CFieldBruttoKatID
                    });
                if (KirchenSteuerKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieKirchenSteuer, IsSet=false, Name="KategorieKirchenSteuer", Id = KirchenSteuerKatID, IdName = CFieldKirchenSteuerKatID
                    });
                if (KVKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieKV, IsSet=false, Name="KategorieKV", Id = KVKatID, IdName = CFieldKVKatID
                    });
                if (LohnSteuerKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieLohnsteuer, IsSet=false, Name="KategorieLohnsteuer", Id = LohnSteuerKatID, IdName = CFieldLohnSteuerKatID
                    });
                if (NettoKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieNetto, IsSet=false, Name="KategorieNetto", Id = NettoKatID, IdName = CFieldNettoKatID
                    });
                if (PVKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategoriePV, IsSet=false, Name="KategoriePV", Id = PVKatID, IdName = CFieldPVKatID
                    });
                if (RVKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieRV, IsSet=false, Name="KategorieRV", Id = RVKatID, IdName = CFieldRVKatID
                    });
                // GeldVKatID, GeldV2KatID and GeldV3KatID have no navigation and are not listed,
                // so the list holds at most nine parent entries.
                if (SoliZuschlagKatID != null)
                    res.Add(new LinkedEntity
                    {
                        Entity = KategorieSoliZuschlag, IsSet=false, Name="KategorieSoliZuschlag", Id = SoliZuschlagKatID, IdName = CFieldSoliZuschlagKatID
                    });
            }

            return res;
        }
        #endregion
        #endregion further construction

        /// <summary>
        /// Shared by all nine foreign-key setters, which set it for their duration, and read by all
        /// nine Fixup methods to avoid writing a null id back during an id change.
        /// </summary>
        bool _settingFK;
    }
}
