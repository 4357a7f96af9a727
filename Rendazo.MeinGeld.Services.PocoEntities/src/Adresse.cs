/*
 * Holds one address row in memory and keeps it consistent with related rows. Scalar setters skip
 * equal values, call BeginEdit before writing, run CheckStringLength on text and raise
 * OnPropertyChanged afterwards, while InternalLoadDataFromReader and CopyTo write the fields
 * directly without any of that. The Erinnerung and Kennzeichnung references are cached and kept in
 * step with ErinnerungID and KennzeichnungID through per-parent lock flags and the shared
 * _settingFK flag, so a change on either side updates or clears the other. Twelve child sets are
 * built on first access from repositories, and their CollectionChanged handlers point each added
 * item back at this instance. Column ordinals live in static members shared by all instances and
 * are filled once from the first reader, and the static Preload methods fill parent caches and
 * child sets in bulk for a whole unit of work.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// POCO-Klasse der Tabelle Adresse.
    /// </summary>
    public partial class Adresse : AdresseBase, IAdressePlain
    {
        #region Fields

        /// <summary>
        /// Backing value of AdresseID. HasId reads this field directly, while the AdresseID getter
        /// may overwrite it with the result of GetNextId on a new entity. Until that first property
        /// read, the field and the property can therefore give different answers, and code that
        /// must not assign an id reads the field.
        /// </summary>
        private int _adresseID;
        /// <summary>
        /// Every string column has a length constant placed just before its field. The setter
        /// passes it to CheckStringLength, the SetSafe method passes it to Utils.CutStringToLength
        /// and to the exception it throws, and the matching MaxLength property exposes it per
        /// instance. All of them are 255 except CSonstigesMaxLength, which is 4000.
        /// </summary>
        public const int CAnredeMaxLength = 255;
        private string _anrede;
        public const int CVornameMaxLength = 255;
        private string _vorname;
        public const int CZusatzVornameMaxLength = 255;
        private string _zusatzVorname;
        public const int CNachnameMaxLength = 255;
        private string _nachname;
        public const int CNamenszusatzMaxLength = 255;
        private string _namenszusatz;
        public const int CSpeichernUnterMaxLength = 255;
        private string _speichernUnter;
        public const int CPositionMaxLength = 255;
        private string _position;
        public const int COrganisationMaxLength = 255;
        private string _organisation;
        public const int CStrasseGeschMaxLength = 255;
        private string _strasseGesch;
        public const int CStrassePrivMaxLength = 255;
        private string _strassePriv;
        public const int CPLZGeschMaxLength = 255;
        private string _pLZGesch;
        public const int CPLZPrivMaxLength = 255;
        private string _pLZPriv;
        public const int COrtGeschMaxLength = 255;
        private string _ortGesch;
        public const int COrtPrivMaxLength = 255;
        private string _ortPriv;
        /// <summary>
        /// Non-string columns have no length constant. Being nullable, a cleared or unloaded value
        /// stays null, and the setters compare with the lifted != operator, so going from null to
        /// false counts as a change just like going from false to true.
        /// </summary>
        private bool? _geschPostAdresse;
        public const int CEMailprivMaxLength = 255;
        private string _eMailpriv;
        public const int CEMailgeschMaxLength = 255;
        private string _eMailgesch;
        public const int CTel1privMaxLength = 255;
        private string _tel1priv;
        public const int CTel2privMaxLength = 255;
        private string _tel2priv;
        public const int CFaxprivMaxLength = 255;
        private string _faxpriv;
        public const int CMobilprivMaxLength = 255;
        private string _mobilpriv;
        public const int CTel1geschMaxLength = 255;
        private string _tel1gesch;
        public const int CTel2geschMaxLength = 255;
        private string _tel2gesch;
        public const int CFaxgeschMaxLength = 255;
        private string _faxgesch;
        public const int CMobilgeschMaxLength = 255;
        private string _mobilgesch;
        public const int CWebSeiteprivMaxLength = 255;
        private string _webSeitepriv;
        public const int CWebSeitegeschMaxLength = 255;
        private string _webSeitegesch;
        /// <summary>
        /// The one wide text column: Sonstiges allows 4000 characters while Sonstiges2 to
        /// Sonstiges4 keep the 255 limit, so text that fits Sonstiges may still be cut or rejected
        /// when it is moved into one of the other three.
        /// </summary>
        public const int CSonstigesMaxLength = 4000;
        private string _sonstiges;
        public const int CSonstiges2MaxLength = 255;
        private string _sonstiges2;
        public const int CSonstiges3MaxLength = 255;
        private string _sonstiges3;
        public const int CSonstiges4MaxLength = 255;
        private string _sonstiges4;
        public const int CBundeslandGeschMaxLength = 255;
        private string _bundeslandGesch;
        public const int CBundeslandPrivMaxLength = 255;
        private string _bundeslandPriv;
        /// <summary>
        /// The four decimal? columns get no range or scale check in this class; whatever is
        /// assigned, negative values included, goes straight into the field through the setter.
        /// </summary>
        private decimal? _freibetragKapital;
        private decimal? _freibetragSpek;
        private decimal? _werbungskostenpauschale;
        private decimal? _steuersatz;
        /// <summary>
        /// Of the four int? keys, only KennzeichnungID and ErinnerungID are tied to a cached parent
        /// reference. LastschriftID and UeberweisungID have plain setters and no navigation
        /// property here, so changing them loads or clears nothing.
        /// </summary>
        private int? _lastschriftID;
        private int? _ueberweisungID;
        private int? _kennzeichnungID;
        private int? _erinnerungID;
        private bool? _alsEmpfaengerVerwenden;
        private bool? _duplikat;
        /// <summary>
        /// Row version bytes. The setter compares them structurally, GetRowVersion turns them into
        /// a ulong and SetRowVersion writes back a fresh array, so two different arrays with equal
        /// bytes count as the same value.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private bool? _duplikatAusschluss;

        /// <summary>
        /// The CField constants are the exact column names. InitFieldIdxDict looks them up with
        /// GetOrdinal and keys CFieldIdxDict by them, setters pass them to BeginEdit and
        /// OnPropertyChanged, and the SetSafe methods put them into StringPropertyToLongException,
        /// so changing one changes which reader column feeds the field.
        /// </summary>
        public const string CFieldAdresseID = "AdresseID";
        public const string CFieldAnrede = "Anrede";
        public const string CFieldVorname = "Vorname";
        public const string CFieldZusatzVorname = "ZusatzVorname";
        public const string CFieldNachname = "Nachname";
        public const string CFieldNamenszusatz = "Namenszusatz";
        public const string CFieldSpeichernUnter = "SpeichernUnter";
        public const string CFieldPosition = "Position";
        public const string CFieldOrganisation = "Organisation";
        public const string CFieldStrasseGesch = "StrasseGesch";
        public const string CFieldStrassePriv = "StrassePriv";
        public const string CFieldPLZGesch = "PLZGesch";
        public const string CFieldPLZPriv = "PLZPriv";
        public const string CFieldOrtGesch = "OrtGesch";
        public const string CFieldOrtPriv = "OrtPriv";
        public const string CFieldGeschPostAdresse = "GeschPostAdresse";
        public const string CFieldEMailpriv = "EMailpriv";
        public const string CFieldEMailgesch = "EMailgesch";
        public const string CFieldTel1priv = "Tel1priv";
        public const string CFieldTel2priv = "Tel2priv";
        public const string CFieldFaxpriv = "Faxpriv";
        public const string CFieldMobilpriv = "Mobilpriv";
        public const string CFieldTel1gesch = "Tel1gesch";
        public const string CFieldTel2gesch = "Tel2gesch";
        public const string CFieldFaxgesch = "Faxgesch";
        public const string CFieldMobilgesch = "Mobilgesch";
        public const string CFieldWebSeitepriv = "WebSeitepriv";
        public const string CFieldWebSeitegesch = "WebSeitegesch";
        public const string CFieldSonstiges = "Sonstiges";
        public const string CFieldSonstiges2 = "Sonstiges2";
        public const string CFieldSonstiges3 = "Sonstiges3";
        public const string CFieldSonstiges4 = "Sonstiges4";
        public const string CFieldBundeslandGesch = "BundeslandGesch";
        public const string CFieldBundeslandPriv = "BundeslandPriv";
        public const string CFieldFreibetragKapital = "FreibetragKapital";
        public const string CFieldFreibetragSpek = "FreibetragSpek";
        public const string CFieldWerbungskostenpauschale = "Werbungskostenpauschale";
        public const string CFieldSteuersatz = "Steuersatz";
        public const string CFieldLastschriftID = "LastschriftID";
        public const string CFieldUeberweisungID = "UeberweisungID";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldErinnerungID = "ErinnerungID";
        public const string CFieldAlsEmpfaengerVerwenden = "AlsEmpfaengerVerwenden";
        public const string CFieldDuplikat = "Duplikat";
        /// <summary>
        /// SSMA_TimeStamp is looked up like every other column, so any reader that loads Adresse
        /// rows has to include it or InitFieldIdxDict fails at GetOrdinal.
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldDuplikatAusschluss = "DuplikatAusschluss";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads _adresseID instead of AdresseID so the check can never trigger GetNextId. An
        /// entity that is not new counts as having an id even if the field is 0; a new one only
        /// once the field is above zero. Example: new with field 0 gives false; new after an
        /// AdresseID read stored 17 gives true.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _adresseID > 0;
        }

        /// <summary>
        /// Goes through the AdresseID getter, so on a new entity whose field is 0 or below this
        /// call itself assigns the next id. The child-set getters call it only after HasId has
        /// returned true, which keeps a plain set access from assigning an id.
        /// </summary>
        public override int GetId()
        {
            return AdresseID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// XmlIgnore keeps the id out of XML serialization while DataMember keeps it in data
        /// contract serialization; the same pair sits on the other scalar properties of this class.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int AdresseID
        {
            get
            {
                // Lazy id assignment: only a new entity without a positive id asks GetNextId,
                // passing its current value. Once a result above zero is stored, later reads
                // return it without another call. An entity that is not new never calls GetNextId,
                // even when its id is 0.
                if (_adresseID <= 0 && IsNew)
                {
                    _adresseID = GetNextId(_adresseID);
                }
                return _adresseID;
            }
            set
            {
                // Equal ids are ignored, so assigning the current id records no edit and raises no
                // notification.
                if (_adresseID != value)
                {
                    // BeginEdit runs while the field still holds the old id, before the write
                    // below.
                    BeginEdit<Adresse>(CFieldAdresseID);
                    _adresseID = value;
                    // The notification comes after the write, so handlers reading AdresseID
                    // already see the new value.
                    OnPropertyChanged(null, CFieldAdresseID);
                }
            }
        }

        /// <summary>
        /// Setter sequence shared by all string columns: return at once on an equal value, call
        /// BeginEdit, pass the value through the length check, store it, notify. The getter returns
        /// the field as it is, with no conversion of null to an empty string.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Anrede
        {
            get { return _anrede; }
            set
            {
                // string != compares content ordinally, so assigning equal text is a no-op, but
                // null and an empty string are different values and switching between them counts
                // as an edit.
                if (_anrede != value)
                {
                    // BeginEdit is called before CheckStringLength, so if the length check throws,
                    // BeginEdit has already run while _anrede still keeps its old value.
                    BeginEdit<Adresse>(CFieldAnrede);
                    // value is passed by ref, so whatever CheckStringLength leaves in it is what
                    // gets stored; the equality test above was made on the text before this check.
                    CheckStringLength(CAnredeMaxLength, ref value, CFieldAnrede);
                    _anrede = value;
                    OnPropertyChanged(null, CFieldAnrede);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Anrede'
        /// </summary>
        public int AnredeMaxLength
        {
            // Instance view of CAnredeMaxLength for callers that hold an object rather than the
            // type; it returns 255 and cannot be changed per instance.
            get { return CAnredeMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Anrede' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetAnredeSafe(string newContent)
        {
            // Default overload: it never throws because of length, shortens silently and tells the
            // caller through its return value whether it did.
            return SetAnredeSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Anrede' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetAnredeSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // t receives the text to store and cut the flag from CutStringToLength; the limit is
            // CAnredeMaxLength, the same one CheckStringLength enforces in the setter, so t passes
            // that check.
            var t = Utils.CutStringToLength(newContent, CAnredeMaxLength, out cut);
            // Both conditions are needed: with exceptOnCut false an overlong text is stored
            // shortened, with it true the method throws instead of storing. Example: a text that
            // cut reports as too long for 255 characters, passed with exceptOnCut true, raises the
            // exception with PropertyName 'Anrede' and MaxLength 255.
            if (cut && exceptOnCut)
            {
                // The throw happens before Anrede is assigned, so neither BeginEdit nor the field
                // write has run and the entity is left exactly as it was.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldAnrede,
                    MaxLength = CAnredeMaxLength
                };
            }
            // Assigning through the property rather than the field keeps the setter's equality
            // test, BeginEdit, length check and notification; if t equals the current Anrede
            // nothing is recorded.
            Anrede = t;
            // The return value reflects only whether the text was shortened, not whether Anrede
            // actually changed.
            return cut;
        }

        /// <summary>
        /// Same setter sequence as Anrede, bound to _vorname, CFieldVorname and the 255 limit in
        /// CVornameMaxLength.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Vorname
        {
            get { return _vorname; }
            set
            {
                if (_vorname != value)
                {
                    BeginEdit<Adresse>(CFieldVorname);
                    CheckStringLength(CVornameMaxLength, ref value, CFieldVorname);
                    _vorname = value;
                    OnPropertyChanged(null, CFieldVorname);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Vorname'
        /// </summary>
        public int VornameMaxLength
        {
            get { return CVornameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Vorname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVornameSafe(string newContent)
        {
            // exceptOnCut is fixed to false here, so this overload cannot raise
            // StringPropertyToLongException.
            return SetVornameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Vorname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetVornameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Mirrors SetAnredeSafe: with exceptOnCut true a cut throws with PropertyName
            // 'Vorname' and leaves _vorname as it was; otherwise the possibly shortened t goes
            // through the Vorname setter.
            var t = Utils.CutStringToLength(newContent, CVornameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldVorname,
                    MaxLength = CVornameMaxLength
                };
            }
            Vorname = t;
            return cut;
        }

        /// <summary>
        /// ZusatzVorname reads its own constant CZusatzVornameMaxLength in the setter check, the
        /// SetSafe cut and ZusatzVornameMaxLength, so changing that one constant moves all three
        /// limits together.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string ZusatzVorname
        {
            get { return _zusatzVorname; }
            set
            {
                if (_zusatzVorname != value)
                {
                    BeginEdit<Adresse>(CFieldZusatzVorname);
                    CheckStringLength(CZusatzVornameMaxLength, ref value, CFieldZusatzVorname);
                    _zusatzVorname = value;
                    OnPropertyChanged(null, CFieldZusatzVorname);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'ZusatzVorname'
        /// </summary>
        public int ZusatzVornameMaxLength
        {
            get { return CZusatzVornameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ZusatzVorname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZusatzVornameSafe(string newContent)
        {
            return SetZusatzVornameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'ZusatzVorname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetZusatzVornameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CZusatzVornameMaxLength, out cut);
            // The property is assigned only after this test, so a throw here leaves _zusatzVorname
            // untouched and no BeginEdit runs for 'ZusatzVorname'.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldZusatzVorname,
                    MaxLength = CZusatzVornameMaxLength
                };
            }
            ZusatzVorname = t;
            return cut;
        }

        /// <summary>
        /// Nachname setter: equal text returns at once; otherwise the edit is opened, the value
        /// checked against 255 characters and stored before the notification for 'Nachname' fires.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Nachname
        {
            get { return _nachname; }
            set
            {
                if (_nachname != value)
                {
                    BeginEdit<Adresse>(CFieldNachname);
                    CheckStringLength(CNachnameMaxLength, ref value, CFieldNachname);
                    _nachname = value;
                    OnPropertyChanged(null, CFieldNachname);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Nachname'
        /// </summary>
        public int NachnameMaxLength
        {
            get { return CNachnameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Nachname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNachnameSafe(string newContent)
        {
            return SetNachnameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Nachname' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNachnameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CNachnameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNachname,
                    MaxLength = CNachnameMaxLength
                };
            }
            // Going through the Nachname setter means a shortened value is still compared with the
            // current one: if cutting produces exactly what is already stored, no edit is
            // recorded, yet the method still returns true.
            Nachname = t;
            return cut;
        }

        /// <summary>
        /// Namenszusatz keeps the shared pattern; the field starts as null, and assigning null to a
        /// null field is a no-op because null != null is false.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Namenszusatz
        {
            get { return _namenszusatz; }
            set
            {
                if (_namenszusatz != value)
                {
                    BeginEdit<Adresse>(CFieldNamenszusatz);
                    CheckStringLength(CNamenszusatzMaxLength, ref value, CFieldNamenszusatz);
                    _namenszusatz = value;
                    OnPropertyChanged(null, CFieldNamenszusatz);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Namenszusatz'
        /// </summary>
        public int NamenszusatzMaxLength
        {
            get { return CNamenszusatzMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Namenszusatz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNamenszusatzSafe(string newContent)
        {
            return SetNamenszusatzSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Namenszusatz' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNamenszusatzSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Trace with exceptOnCut false and a value cut reports as overlong: t holds the cut
            // text, the exception branch is skipped, Namenszusatz receives t and the method
            // returns true.
            var t = Utils.CutStringToLength(newContent, CNamenszusatzMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldNamenszusatz,
                    MaxLength = CNamenszusatzMaxLength
                };
            }
            Namenszusatz = t;
            return cut;
        }

        /// <summary>
        /// SpeichernUnter follows the pattern; its notification name is CFieldSpeichernUnter, the
        /// same string used as its reader column name and dictionary key.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string SpeichernUnter
        {
            get { return _speichernUnter; }
            set
            {
                if (_speichernUnter != value)
                {
                    BeginEdit<Adresse>(CFieldSpeichernUnter);
                    CheckStringLength(CSpeichernUnterMaxLength, ref value, CFieldSpeichernUnter);
                    _speichernUnter = value;
                    OnPropertyChanged(null, CFieldSpeichernUnter);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'SpeichernUnter'
        /// </summary>
        public int SpeichernUnterMaxLength
        {
            get { return CSpeichernUnterMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SpeichernUnter' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSpeichernUnterSafe(string newContent)
        {
            // Delegates with exceptOnCut false, so truncation is reported only through the return
            // value.
            return SetSpeichernUnterSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'SpeichernUnter' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSpeichernUnterSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // The cut and the setter check both use CSpeichernUnterMaxLength, so a value returned
            // in t never exceeds the limit the setter applies.
            var t = Utils.CutStringToLength(newContent, CSpeichernUnterMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSpeichernUnter,
                    MaxLength = CSpeichernUnterMaxLength
                };
            }
            SpeichernUnter = t;
            return cut;
        }

        /// <summary>
        /// Position uses CPositionMaxLength, 255, both in the setter check and in SetPositionSafe.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    BeginEdit<Adresse>(CFieldPosition);
                    CheckStringLength(CPositionMaxLength, ref value, CFieldPosition);
                    _position = value;
                    OnPropertyChanged(null, CFieldPosition);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Position'
        /// </summary>
        public int PositionMaxLength
        {
            get { return CPositionMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Position' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPositionSafe(string newContent)
        {
            return SetPositionSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Position' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPositionSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CPositionMaxLength, out cut);
            // With exceptOnCut true and no cut the branch is skipped and the value is assigned
            // normally; only the combination of both flags throws.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldPosition,
                    MaxLength = CPositionMaxLength
                };
            }
            Position = t;
            return cut;
        }

        /// <summary>
        /// Organisation setter: the length check sees the incoming value only after BeginEdit for
        /// 'Organisation' has run.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Organisation
        {
            get { return _organisation; }
            set
            {
                if (_organisation != value)
                {
                    BeginEdit<Adresse>(CFieldOrganisation);
                    CheckStringLength(COrganisationMaxLength, ref value, CFieldOrganisation);
                    _organisation = value;
                    OnPropertyChanged(null, CFieldOrganisation);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Organisation'
        /// </summary>
        public int OrganisationMaxLength
        {
            get { return COrganisationMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Organisation' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrganisationSafe(string newContent)
        {
            return SetOrganisationSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Organisation' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrganisationSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, COrganisationMaxLength, out cut);
            // A caller that wants to reject overlong names instead of storing them shortened
            // passes exceptOnCut true and catches StringPropertyToLongException, whose MaxLength
            // is COrganisationMaxLength.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldOrganisation,
                    MaxLength = COrganisationMaxLength
                };
            }
            Organisation = t;
            return cut;
        }

        /// <summary>
        /// Business and private address parts are independent columns with separate fields and
        /// constants; setting StrasseGesch never touches StrassePriv or any other field.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string StrasseGesch
        {
            get { return _strasseGesch; }
            set
            {
                if (_strasseGesch != value)
                {
                    BeginEdit<Adresse>(CFieldStrasseGesch);
                    CheckStringLength(CStrasseGeschMaxLength, ref value, CFieldStrasseGesch);
                    _strasseGesch = value;
                    OnPropertyChanged(null, CFieldStrasseGesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'StrasseGesch'
        /// </summary>
        public int StrasseGeschMaxLength
        {
            get { return CStrasseGeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'StrasseGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetStrasseGeschSafe(string newContent)
        {
            return SetStrasseGeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'StrasseGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetStrasseGeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CStrasseGeschMaxLength, out cut);
            // Same rule as the other SetSafe methods: the exception names 'StrasseGesch' and
            // carries 255, and nothing is stored when it is thrown.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldStrasseGesch,
                    MaxLength = CStrasseGeschMaxLength
                };
            }
            StrasseGesch = t;
            return cut;
        }

        /// <summary>
        /// StrassePriv is the private counterpart of StrasseGesch with its own field _strassePriv
        /// and its own notification name.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string StrassePriv
        {
            get { return _strassePriv; }
            set
            {
                if (_strassePriv != value)
                {
                    BeginEdit<Adresse>(CFieldStrassePriv);
                    CheckStringLength(CStrassePrivMaxLength, ref value, CFieldStrassePriv);
                    _strassePriv = value;
                    OnPropertyChanged(null, CFieldStrassePriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'StrassePriv'
        /// </summary>
        public int StrassePrivMaxLength
        {
            get { return CStrassePrivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'StrassePriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetStrassePrivSafe(string newContent)
        {
            return SetStrassePrivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'StrassePriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetStrassePrivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CStrassePrivMaxLength, out cut);
            // When cut is false, t is handed to the StrassePriv setter and the method returns
            // false, whether or not the value differed from the stored one.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldStrassePriv,
                    MaxLength = CStrassePrivMaxLength
                };
            }
            StrassePriv = t;
            return cut;
        }

        /// <summary>
        /// PLZGesch is held as text, so a value such as '01234' keeps its leading zero; the only
        /// check in this class is the 255-character length check.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string PLZGesch
        {
            get { return _pLZGesch; }
            set
            {
                if (_pLZGesch != value)
                {
                    BeginEdit<Adresse>(CFieldPLZGesch);
                    CheckStringLength(CPLZGeschMaxLength, ref value, CFieldPLZGesch);
                    _pLZGesch = value;
                    OnPropertyChanged(null, CFieldPLZGesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'PLZGesch'
        /// </summary>
        public int PLZGeschMaxLength
        {
            get { return CPLZGeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'PLZGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPLZGeschSafe(string newContent)
        {
            return SetPLZGeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'PLZGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPLZGeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CPLZGeschMaxLength, out cut);
            // The postal code passes through the same cut as every other text column; no digit or
            // format check happens here.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldPLZGesch,
                    MaxLength = CPLZGeschMaxLength
                };
            }
            PLZGesch = t;
            return cut;
        }

        /// <summary>
        /// PLZPriv mirrors PLZGesch for the private address with its own field and constant.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string PLZPriv
        {
            get { return _pLZPriv; }
            set
            {
                if (_pLZPriv != value)
                {
                    BeginEdit<Adresse>(CFieldPLZPriv);
                    CheckStringLength(CPLZPrivMaxLength, ref value, CFieldPLZPriv);
                    _pLZPriv = value;
                    OnPropertyChanged(null, CFieldPLZPriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'PLZPriv'
        /// </summary>
        public int PLZPrivMaxLength
        {
            get { return CPLZPrivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'PLZPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPLZPrivSafe(string newContent)
        {
            return SetPLZPrivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'PLZPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetPLZPrivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CPLZPrivMaxLength, out cut);
            // Exception branch for 'PLZPriv': thrown before assignment, so the stored postal code
            // stays as it was.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldPLZPriv,
                    MaxLength = CPLZPrivMaxLength
                };
            }
            PLZPriv = t;
            return cut;
        }

        /// <summary>
        /// OrtGesch setter: compare, BeginEdit, length check against COrtGeschMaxLength, store,
        /// notify with CFieldOrtGesch.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string OrtGesch
        {
            get { return _ortGesch; }
            set
            {
                if (_ortGesch != value)
                {
                    BeginEdit<Adresse>(CFieldOrtGesch);
                    CheckStringLength(COrtGeschMaxLength, ref value, CFieldOrtGesch);
                    _ortGesch = value;
                    OnPropertyChanged(null, CFieldOrtGesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'OrtGesch'
        /// </summary>
        public int OrtGeschMaxLength
        {
            get { return COrtGeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'OrtGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrtGeschSafe(string newContent)
        {
            return SetOrtGeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'OrtGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrtGeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, COrtGeschMaxLength, out cut);
            // t is used even when cut is false, so the value assigned is whatever
            // CutStringToLength returned for text that already fits.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldOrtGesch,
                    MaxLength = COrtGeschMaxLength
                };
            }
            OrtGesch = t;
            return cut;
        }

        /// <summary>
        /// OrtPriv is independent of OrtGesch; neither setter reads the other field.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string OrtPriv
        {
            get { return _ortPriv; }
            set
            {
                if (_ortPriv != value)
                {
                    BeginEdit<Adresse>(CFieldOrtPriv);
                    CheckStringLength(COrtPrivMaxLength, ref value, CFieldOrtPriv);
                    _ortPriv = value;
                    OnPropertyChanged(null, CFieldOrtPriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'OrtPriv'
        /// </summary>
        public int OrtPrivMaxLength
        {
            get { return COrtPrivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'OrtPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrtPrivSafe(string newContent)
        {
            return SetOrtPrivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'OrtPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetOrtPrivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, COrtPrivMaxLength, out cut);
            // With exceptOnCut true and a cut, the thrown exception reports 'OrtPriv' and
            // COrtPrivMaxLength, which callers can use to build a message.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldOrtPriv,
                    MaxLength = COrtPrivMaxLength
                };
            }
            OrtPriv = t;
            return cut;
        }

        /// <summary>
        /// Flag without a length check; the lifted != treats null, false and true as three distinct
        /// values, so every transition between them records an edit and a notification.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool? GeschPostAdresse
        {
            get { return _geschPostAdresse; }
            set
            {
                if (_geschPostAdresse != value)
                {
                    BeginEdit<Adresse>(CFieldGeschPostAdresse);
                    _geschPostAdresse = value;
                    OnPropertyChanged(null, CFieldGeschPostAdresse);
                }
            }
        }

        /// <summary>
        /// EMailpriv gets only the 255-character length check in this class; no address format is
        /// tested here.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string EMailpriv
        {
            get { return _eMailpriv; }
            set
            {
                if (_eMailpriv != value)
                {
                    BeginEdit<Adresse>(CFieldEMailpriv);
                    CheckStringLength(CEMailprivMaxLength, ref value, CFieldEMailpriv);
                    _eMailpriv = value;
                    OnPropertyChanged(null, CFieldEMailpriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'EMailpriv'
        /// </summary>
        public int EMailprivMaxLength
        {
            get { return CEMailprivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EMailpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEMailprivSafe(string newContent)
        {
            return SetEMailprivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EMailpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEMailprivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CEMailprivMaxLength, out cut);
            // Same cut-or-throw choice as the other text columns, keyed by CFieldEMailpriv and
            // CEMailprivMaxLength.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEMailpriv,
                    MaxLength = CEMailprivMaxLength
                };
            }
            EMailpriv = t;
            return cut;
        }

        /// <summary>
        /// EMailgesch is the business address counterpart with its own field; both e-mail columns
        /// can hold values at the same time.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string EMailgesch
        {
            get { return _eMailgesch; }
            set
            {
                if (_eMailgesch != value)
                {
                    BeginEdit<Adresse>(CFieldEMailgesch);
                    CheckStringLength(CEMailgeschMaxLength, ref value, CFieldEMailgesch);
                    _eMailgesch = value;
                    OnPropertyChanged(null, CFieldEMailgesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'EMailgesch'
        /// </summary>
        public int EMailgeschMaxLength
        {
            get { return CEMailgeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EMailgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEMailgeschSafe(string newContent)
        {
            return SetEMailgeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'EMailgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetEMailgeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CEMailgeschMaxLength, out cut);
            // Throws for 'EMailgesch' before assignment when exceptOnCut is set and the text had
            // to be shortened.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldEMailgesch,
                    MaxLength = CEMailgeschMaxLength
                };
            }
            EMailgesch = t;
            return cut;
        }

        /// <summary>
        /// Tel1priv is free text limited to 255 characters; no number format is enforced by this
        /// setter.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Tel1priv
        {
            get { return _tel1priv; }
            set
            {
                if (_tel1priv != value)
                {
                    BeginEdit<Adresse>(CFieldTel1priv);
                    CheckStringLength(CTel1privMaxLength, ref value, CFieldTel1priv);
                    _tel1priv = value;
                    OnPropertyChanged(null, CFieldTel1priv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tel1priv'
        /// </summary>
        public int Tel1privMaxLength
        {
            get { return CTel1privMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel1priv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel1privSafe(string newContent)
        {
            return SetTel1privSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel1priv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel1privSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CTel1privMaxLength, out cut);
            // The one-argument SetTel1privSafe ends up here with exceptOnCut false, so it always
            // assigns t.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTel1priv,
                    MaxLength = CTel1privMaxLength
                };
            }
            Tel1priv = t;
            return cut;
        }

        /// <summary>
        /// Tel2priv follows the same sequence as Tel1priv with its own field and notification name.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Tel2priv
        {
            get { return _tel2priv; }
            set
            {
                if (_tel2priv != value)
                {
                    BeginEdit<Adresse>(CFieldTel2priv);
                    CheckStringLength(CTel2privMaxLength, ref value, CFieldTel2priv);
                    _tel2priv = value;
                    OnPropertyChanged(null, CFieldTel2priv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tel2priv'
        /// </summary>
        public int Tel2privMaxLength
        {
            get { return CTel2privMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel2priv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel2privSafe(string newContent)
        {
            return SetTel2privSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel2priv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel2privSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CTel2privMaxLength, out cut);
            // A value that fits is passed on unchanged in t and the method returns false.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTel2priv,
                    MaxLength = CTel2privMaxLength
                };
            }
            Tel2priv = t;
            return cut;
        }

        /// <summary>
        /// Faxpriv uses CFaxprivMaxLength in the setter check and in SetFaxprivSafe.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Faxpriv
        {
            get { return _faxpriv; }
            set
            {
                if (_faxpriv != value)
                {
                    BeginEdit<Adresse>(CFieldFaxpriv);
                    CheckStringLength(CFaxprivMaxLength, ref value, CFieldFaxpriv);
                    _faxpriv = value;
                    OnPropertyChanged(null, CFieldFaxpriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Faxpriv'
        /// </summary>
        public int FaxprivMaxLength
        {
            get { return CFaxprivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Faxpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFaxprivSafe(string newContent)
        {
            return SetFaxprivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Faxpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFaxprivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CFaxprivMaxLength, out cut);
            // Exception branch names 'Faxpriv'; the field is untouched when it fires.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldFaxpriv,
                    MaxLength = CFaxprivMaxLength
                };
            }
            Faxpriv = t;
            return cut;
        }

        /// <summary>
        /// Mobilpriv setter: BeginEdit runs first, then the length check may change value through
        /// its ref parameter before it is stored.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Mobilpriv
        {
            get { return _mobilpriv; }
            set
            {
                if (_mobilpriv != value)
                {
                    BeginEdit<Adresse>(CFieldMobilpriv);
                    CheckStringLength(CMobilprivMaxLength, ref value, CFieldMobilpriv);
                    _mobilpriv = value;
                    OnPropertyChanged(null, CFieldMobilpriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Mobilpriv'
        /// </summary>
        public int MobilprivMaxLength
        {
            get { return CMobilprivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Mobilpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetMobilprivSafe(string newContent)
        {
            return SetMobilprivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Mobilpriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetMobilprivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CMobilprivMaxLength, out cut);
            // Cut text goes through the Mobilpriv setter, so the normal notification for
            // 'Mobilpriv' is raised when the stored value changes.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldMobilpriv,
                    MaxLength = CMobilprivMaxLength
                };
            }
            Mobilpriv = t;
            return cut;
        }

        /// <summary>
        /// Tel1gesch is the business counterpart of Tel1priv; all eight phone, fax and mobile
        /// columns are separate fields.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Tel1gesch
        {
            get { return _tel1gesch; }
            set
            {
                if (_tel1gesch != value)
                {
                    BeginEdit<Adresse>(CFieldTel1gesch);
                    CheckStringLength(CTel1geschMaxLength, ref value, CFieldTel1gesch);
                    _tel1gesch = value;
                    OnPropertyChanged(null, CFieldTel1gesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tel1gesch'
        /// </summary>
        public int Tel1geschMaxLength
        {
            get { return CTel1geschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel1gesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel1geschSafe(string newContent)
        {
            return SetTel1geschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel1gesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel1geschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CTel1geschMaxLength, out cut);
            // Throw-or-assign choice for 'Tel1gesch', identical to the private variant.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTel1gesch,
                    MaxLength = CTel1geschMaxLength
                };
            }
            Tel1gesch = t;
            return cut;
        }

        /// <summary>
        /// Tel2gesch follows the shared string sequence with CTel2geschMaxLength.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Tel2gesch
        {
            get { return _tel2gesch; }
            set
            {
                if (_tel2gesch != value)
                {
                    BeginEdit<Adresse>(CFieldTel2gesch);
                    CheckStringLength(CTel2geschMaxLength, ref value, CFieldTel2gesch);
                    _tel2gesch = value;
                    OnPropertyChanged(null, CFieldTel2gesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Tel2gesch'
        /// </summary>
        public int Tel2geschMaxLength
        {
            get { return CTel2geschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel2gesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel2geschSafe(string newContent)
        {
            return SetTel2geschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Tel2gesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetTel2geschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CTel2geschMaxLength, out cut);
            // Returns whether t was shortened; the caller learns nothing here about whether
            // Tel2gesch changed.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldTel2gesch,
                    MaxLength = CTel2geschMaxLength
                };
            }
            Tel2gesch = t;
            return cut;
        }

        /// <summary>
        /// Faxgesch uses its own constant and field; equal text assigned again records no edit.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Faxgesch
        {
            get { return _faxgesch; }
            set
            {
                if (_faxgesch != value)
                {
                    BeginEdit<Adresse>(CFieldFaxgesch);
                    CheckStringLength(CFaxgeschMaxLength, ref value, CFieldFaxgesch);
                    _faxgesch = value;
                    OnPropertyChanged(null, CFieldFaxgesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Faxgesch'
        /// </summary>
        public int FaxgeschMaxLength
        {
            get { return CFaxgeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Faxgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFaxgeschSafe(string newContent)
        {
            return SetFaxgeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Faxgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetFaxgeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CFaxgeschMaxLength, out cut);
            // Exception branch for 'Faxgesch' fires only with exceptOnCut true and a cut.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldFaxgesch,
                    MaxLength = CFaxgeschMaxLength
                };
            }
            Faxgesch = t;
            return cut;
        }

        /// <summary>
        /// Mobilgesch setter: compare, BeginEdit, length check, store, notify.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Mobilgesch
        {
            get { return _mobilgesch; }
            set
            {
                if (_mobilgesch != value)
                {
                    BeginEdit<Adresse>(CFieldMobilgesch);
                    CheckStringLength(CMobilgeschMaxLength, ref value, CFieldMobilgesch);
                    _mobilgesch = value;
                    OnPropertyChanged(null, CFieldMobilgesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Mobilgesch'
        /// </summary>
        public int MobilgeschMaxLength
        {
            get { return CMobilgeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Mobilgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetMobilgeschSafe(string newContent)
        {
            return SetMobilgeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Mobilgesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetMobilgeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CMobilgeschMaxLength, out cut);
            // t is assigned through the Mobilgesch setter, so the setter's own length check runs
            // on an already cut value.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldMobilgesch,
                    MaxLength = CMobilgeschMaxLength
                };
            }
            Mobilgesch = t;
            return cut;
        }

        /// <summary>
        /// WebSeitepriv is free text up to 255 characters; the value is not parsed as an address
        /// here.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string WebSeitepriv
        {
            get { return _webSeitepriv; }
            set
            {
                if (_webSeitepriv != value)
                {
                    BeginEdit<Adresse>(CFieldWebSeitepriv);
                    CheckStringLength(CWebSeiteprivMaxLength, ref value, CFieldWebSeitepriv);
                    _webSeitepriv = value;
                    OnPropertyChanged(null, CFieldWebSeitepriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'WebSeitepriv'
        /// </summary>
        public int WebSeiteprivMaxLength
        {
            get { return CWebSeiteprivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'WebSeitepriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWebSeiteprivSafe(string newContent)
        {
            return SetWebSeiteprivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'WebSeitepriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWebSeiteprivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CWebSeiteprivMaxLength, out cut);
            // Throw-or-assign choice for 'WebSeitepriv' with CWebSeiteprivMaxLength.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldWebSeitepriv,
                    MaxLength = CWebSeiteprivMaxLength
                };
            }
            WebSeitepriv = t;
            return cut;
        }

        /// <summary>
        /// WebSeitegesch is the business counterpart with its own field and notification name.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string WebSeitegesch
        {
            get { return _webSeitegesch; }
            set
            {
                if (_webSeitegesch != value)
                {
                    BeginEdit<Adresse>(CFieldWebSeitegesch);
                    CheckStringLength(CWebSeitegeschMaxLength, ref value, CFieldWebSeitegesch);
                    _webSeitegesch = value;
                    OnPropertyChanged(null, CFieldWebSeitegesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'WebSeitegesch'
        /// </summary>
        public int WebSeitegeschMaxLength
        {
            get { return CWebSeitegeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'WebSeitegesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWebSeitegeschSafe(string newContent)
        {
            return SetWebSeitegeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'WebSeitegesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetWebSeitegeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CWebSeitegeschMaxLength, out cut);
            // When neither flag holds, t goes through the WebSeitegesch setter and false is
            // returned.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldWebSeitegesch,
                    MaxLength = CWebSeitegeschMaxLength
                };
            }
            WebSeitegesch = t;
            return cut;
        }

        /// <summary>
        /// Sonstiges is the only column checked against 4000 characters; every other text setter
        /// uses 255.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Sonstiges
        {
            get { return _sonstiges; }
            set
            {
                if (_sonstiges != value)
                {
                    BeginEdit<Adresse>(CFieldSonstiges);
                    CheckStringLength(CSonstigesMaxLength, ref value, CFieldSonstiges);
                    _sonstiges = value;
                    OnPropertyChanged(null, CFieldSonstiges);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Sonstiges'
        /// </summary>
        public int SonstigesMaxLength
        {
            get { return CSonstigesMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstigesSafe(string newContent)
        {
            return SetSonstigesSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstigesSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSonstigesMaxLength, out cut);
            // Example: a text that cut reports as too long for 4000 characters, with exceptOnCut
            // true, throws with MaxLength 4000; a 3000-character text is not affected by this
            // limit.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSonstiges,
                    MaxLength = CSonstigesMaxLength
                };
            }
            Sonstiges = t;
            return cut;
        }

        /// <summary>
        /// Sonstiges2 is limited to 255 characters, unlike Sonstiges, although the names are alike.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Sonstiges2
        {
            get { return _sonstiges2; }
            set
            {
                if (_sonstiges2 != value)
                {
                    BeginEdit<Adresse>(CFieldSonstiges2);
                    CheckStringLength(CSonstiges2MaxLength, ref value, CFieldSonstiges2);
                    _sonstiges2 = value;
                    OnPropertyChanged(null, CFieldSonstiges2);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Sonstiges2'
        /// </summary>
        public int Sonstiges2MaxLength
        {
            get { return CSonstiges2MaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges2' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges2Safe(string newContent)
        {
            return SetSonstiges2Safe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges2' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges2Safe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSonstiges2MaxLength, out cut);
            // Exception for 'Sonstiges2' carries 255, not the 4000 of Sonstiges.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSonstiges2,
                    MaxLength = CSonstiges2MaxLength
                };
            }
            Sonstiges2 = t;
            return cut;
        }

        /// <summary>
        /// Sonstiges3 follows the shared sequence with CSonstiges3MaxLength, 255.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Sonstiges3
        {
            get { return _sonstiges3; }
            set
            {
                if (_sonstiges3 != value)
                {
                    BeginEdit<Adresse>(CFieldSonstiges3);
                    CheckStringLength(CSonstiges3MaxLength, ref value, CFieldSonstiges3);
                    _sonstiges3 = value;
                    OnPropertyChanged(null, CFieldSonstiges3);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Sonstiges3'
        /// </summary>
        public int Sonstiges3MaxLength
        {
            get { return CSonstiges3MaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges3' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges3Safe(string newContent)
        {
            return SetSonstiges3Safe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges3' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges3Safe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSonstiges3MaxLength, out cut);
            // Throw-or-assign choice for 'Sonstiges3'; nothing is stored on the throw path.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSonstiges3,
                    MaxLength = CSonstiges3MaxLength
                };
            }
            Sonstiges3 = t;
            return cut;
        }

        /// <summary>
        /// Sonstiges4 follows the shared sequence with CSonstiges4MaxLength, 255.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Sonstiges4
        {
            get { return _sonstiges4; }
            set
            {
                if (_sonstiges4 != value)
                {
                    BeginEdit<Adresse>(CFieldSonstiges4);
                    CheckStringLength(CSonstiges4MaxLength, ref value, CFieldSonstiges4);
                    _sonstiges4 = value;
                    OnPropertyChanged(null, CFieldSonstiges4);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Sonstiges4'
        /// </summary>
        public int Sonstiges4MaxLength
        {
            get { return CSonstiges4MaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges4' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges4Safe(string newContent)
        {
            return SetSonstiges4Safe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Sonstiges4' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetSonstiges4Safe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CSonstiges4MaxLength, out cut);
            // Returns true when t was shortened for the 255 limit, false otherwise.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldSonstiges4,
                    MaxLength = CSonstiges4MaxLength
                };
            }
            Sonstiges4 = t;
            return cut;
        }

        /// <summary>
        /// BundeslandGesch is plain text; no list of allowed values is checked in this class.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BundeslandGesch
        {
            get { return _bundeslandGesch; }
            set
            {
                if (_bundeslandGesch != value)
                {
                    BeginEdit<Adresse>(CFieldBundeslandGesch);
                    CheckStringLength(CBundeslandGeschMaxLength, ref value, CFieldBundeslandGesch);
                    _bundeslandGesch = value;
                    OnPropertyChanged(null, CFieldBundeslandGesch);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BundeslandGesch'
        /// </summary>
        public int BundeslandGeschMaxLength
        {
            get { return CBundeslandGeschMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BundeslandGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBundeslandGeschSafe(string newContent)
        {
            return SetBundeslandGeschSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BundeslandGesch' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBundeslandGeschSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBundeslandGeschMaxLength, out cut);
            // Exception branch for 'BundeslandGesch' with CBundeslandGeschMaxLength.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBundeslandGesch,
                    MaxLength = CBundeslandGeschMaxLength
                };
            }
            BundeslandGesch = t;
            return cut;
        }

        /// <summary>
        /// BundeslandPriv is the private counterpart with its own field; it is the last text column
        /// of the class.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string BundeslandPriv
        {
            get { return _bundeslandPriv; }
            set
            {
                if (_bundeslandPriv != value)
                {
                    BeginEdit<Adresse>(CFieldBundeslandPriv);
                    CheckStringLength(CBundeslandPrivMaxLength, ref value, CFieldBundeslandPriv);
                    _bundeslandPriv = value;
                    OnPropertyChanged(null, CFieldBundeslandPriv);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'BundeslandPriv'
        /// </summary>
        public int BundeslandPrivMaxLength
        {
            get { return CBundeslandPrivMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BundeslandPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBundeslandPrivSafe(string newContent)
        {
            return SetBundeslandPrivSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'BundeslandPriv' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBundeslandPrivSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBundeslandPrivMaxLength, out cut);
            // Throw-or-assign choice for 'BundeslandPriv', matching every other SetSafe method in
            // this class.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBundeslandPriv,
                    MaxLength = CBundeslandPrivMaxLength
                };
            }
            BundeslandPriv = t;
            return cut;
        }

        /// <summary>
        /// Nullable decimal compared with lifted !=: 0 and null differ, while 1.0m and 1.00m
        /// compare equal because decimal equality ignores trailing zeros, so changing only the
        /// scale records no edit.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? FreibetragKapital
        {
            get { return _freibetragKapital; }
            set
            {
                if (_freibetragKapital != value)
                {
                    BeginEdit<Adresse>(CFieldFreibetragKapital);
                    _freibetragKapital = value;
                    OnPropertyChanged(null, CFieldFreibetragKapital);
                }
            }
        }

        /// <summary>
        /// FreibetragSpek uses the same decimal comparison; assigning null to a stored 0 is a
        /// change.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? FreibetragSpek
        {
            get { return _freibetragSpek; }
            set
            {
                if (_freibetragSpek != value)
                {
                    BeginEdit<Adresse>(CFieldFreibetragSpek);
                    _freibetragSpek = value;
                    OnPropertyChanged(null, CFieldFreibetragSpek);
                }
            }
        }

        /// <summary>
        /// Werbungskostenpauschale has no range check; the value is stored exactly as given once it
        /// differs.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? Werbungskostenpauschale
        {
            get { return _werbungskostenpauschale; }
            set
            {
                if (_werbungskostenpauschale != value)
                {
                    BeginEdit<Adresse>(CFieldWerbungskostenpauschale);
                    _werbungskostenpauschale = value;
                    OnPropertyChanged(null, CFieldWerbungskostenpauschale);
                }
            }
        }

        /// <summary>
        /// Steuersatz is not limited to any range here; a negative or very large rate is stored as
        /// given.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? Steuersatz
        {
            get { return _steuersatz; }
            set
            {
                if (_steuersatz != value)
                {
                    BeginEdit<Adresse>(CFieldSteuersatz);
                    _steuersatz = value;
                    OnPropertyChanged(null, CFieldSteuersatz);
                }
            }
        }

        /// <summary>
        /// Plain key value: changing LastschriftID does not load, clear or fix up any related
        /// object in this class.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? LastschriftID
        {
            get { return _lastschriftID; }
            set
            {
                if (_lastschriftID != value)
                {
                    BeginEdit<Adresse>(CFieldLastschriftID);
                    _lastschriftID = value;
                    OnPropertyChanged(null, CFieldLastschriftID);
                }
            }
        }

        /// <summary>
        /// UeberweisungID behaves like LastschriftID: a nullable number with no navigation property
        /// attached here.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? UeberweisungID
        {
            get { return _ueberweisungID; }
            set
            {
                if (_ueberweisungID != value)
                {
                    BeginEdit<Adresse>(CFieldUeberweisungID);
                    _ueberweisungID = value;
                    OnPropertyChanged(null, CFieldUeberweisungID);
                }
            }
        }

        /// <summary>
        /// Unlike the plain keys, this setter keeps the cached Kennzeichnung in step with the key
        /// value.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? KennzeichnungID
        {
            get { return _kennzeichnungID; }
            set
            {
                try
                {
                    // _settingFK tells FixupKennzeichnung not to write KennzeichnungID back to
                    // null while this setter drops the reference; the finally resets it even if
                    // BeginEdit or the fixup throws.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<Adresse>(CFieldKennzeichnungID);
                        // Reading Kennzeichnung here may load the parent for the old key. If its
                        // id differs from the new key it is dropped through the Kennzeichnung
                        // setter, which also removes this address from its loaded AdresseSet.
                        // Comparing int with int? is lifted, so a null new key always drops the
                        // parent.
                        if (Kennzeichnung != null && Kennzeichnung.GetId() != value)
                        {
                            Kennzeichnung = null;
                        }
                        // The field is written after the parent was dropped, so the next
                        // Kennzeichnung read, with a unit of work attached, loads the parent for
                        // the new key.
                        _kennzeichnungID = value;
                        OnPropertyChanged(null, CFieldKennzeichnungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Same shape as KennzeichnungID, working on Erinnerung and _erinnerungID.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int? ErinnerungID
        {
            get { return _erinnerungID; }
            set
            {
                try
                {
                    // Example: ErinnerungID 5 with E5 cached, set to 7: the flag is raised,
                    // BeginEdit runs, E5's id 5 differs from 7, so Erinnerung = null detaches E5
                    // without clearing the key, then _erinnerungID becomes 7 and the next
                    // Erinnerung read loads row 7.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<Adresse>(CFieldErinnerungID);
                        // When the parent was just assigned through the Erinnerung setter, this
                        // getter is locked and returns that new object, whose id equals value, so
                        // it is not dropped again.
                        if (Erinnerung != null && Erinnerung.GetId() != value)
                        {
                            Erinnerung = null;
                        }
                        _erinnerungID = value;
                        OnPropertyChanged(null, CFieldErinnerungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// AlsEmpfaengerVerwenden is a three-state flag; null, false and true are all distinct
        /// values for the change test.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool? AlsEmpfaengerVerwenden
        {
            get { return _alsEmpfaengerVerwenden; }
            set
            {
                if (_alsEmpfaengerVerwenden != value)
                {
                    BeginEdit<Adresse>(CFieldAlsEmpfaengerVerwenden);
                    _alsEmpfaengerVerwenden = value;
                    OnPropertyChanged(null, CFieldAlsEmpfaengerVerwenden);
                }
            }
        }

        /// <summary>
        /// Duplikat is a nullable flag with the plain setter sequence; nothing else in this class
        /// reads it.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool? Duplikat
        {
            get { return _duplikat; }
            set
            {
                if (_duplikat != value)
                {
                    BeginEdit<Adresse>(CFieldDuplikat);
                    _duplikat = value;
                    OnPropertyChanged(null, CFieldDuplikat);
                }
            }
        }

        /// <summary>
        /// SSMA_TimeStamp lacks the XmlIgnore and DataMember attributes the other scalar properties
        /// carry.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // StructuralEqualityComparer compares element by element, so a new array with the
                // same bytes is no change; a plain != would compare references and report a change
                // for every new array.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Adresse>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        /// <summary>
        /// DuplikatAusschluss is the last scalar column; like Duplikat it is a plain nullable flag.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual bool? DuplikatAusschluss
        {
            get { return _duplikatAusschluss; }
            set
            {
                if (_duplikatAusschluss != value)
                {
                    BeginEdit<Adresse>(CFieldDuplikatAusschluss);
                    _duplikatAusschluss = value;
                    OnPropertyChanged(null, CFieldDuplikatAusschluss);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Shared by both key setters. While true, the fixups keep the key field instead of setting
        /// it to null when their reference becomes null, because the key setter stores the new key
        /// itself right after.
        /// </summary>
        private bool _settingFK;

        #region Erinnerung
        /// <summary>
        /// True only while the Erinnerung setter runs; reads during FixupErinnerung, including the
        /// one inside the ErinnerungID setter, then see the newly assigned object instead of a
        /// reload.
        /// </summary>
        private bool lockErinnerung;
        /// <summary>
        /// Cached parent, filled by the getter from the repository, by the setter or by
        /// PreloadErinnerung, and cleared by RestorePocoState.
        /// </summary>
        private Erinnerung _erinnerung;

        public virtual Erinnerung Erinnerung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupErinnerung sees the new value.
                if (!lockErinnerung && UnitOfWork != null)
                {
                    // Without a key the cache is dropped, even if an object had been stored
                    // through PreloadErinnerung; the key decides what the getter returns.
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        // Reloads only when the cache is empty or names another id, so a matching
                        // cached object is reused on every read without a repository call.
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                // Without a unit of work the getter neither loads nor clears anything and returns
                // whatever is cached, even if it no longer matches ErinnerungID.
                return _erinnerung;
            }
            set
            {
                // The current value is read through the getter, which may load the old parent, so
                // FixupErinnerung receives the real previous object to detach from.
                var currentValue = Erinnerung;
                // Reference comparison: assigning the instance already held does nothing, no edit
                // and no fixup.
                if (currentValue != value)
                {
                    try
                    {
                        lockErinnerung = true;
                        // BeginEdit gets an empty name here, while the scalar setters pass their
                        // column name.
                        BeginEdit<Adresse>(string.Empty);
                        // Example: key 5 with E5 cached, then Erinnerung = E9: the field holds E9
                        // before the fixup runs, so the fixup and the nested ErinnerungID setter
                        // both see E9.
                        _erinnerung = value;
                        // The fixup runs while lockErinnerung is still true; it may call the
                        // ErinnerungID setter, which in turn reads Erinnerung.
                        FixupErinnerung(currentValue);
                        OnPropertyChanged(null, "Erinnerung");
                    }
                    finally
                    {
                        // Released in finally so a throwing fixup does not leave the getter locked
                        // and stop all later loading.
                        lockErinnerung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Erinnerung PreloadErinnerung
        {
            get { return _erinnerung; }
            // A preloaded object whose id differs from ErinnerungID is replaced on the next getter
            // read when a unit of work is attached.
            set { _erinnerung = value; }
        }

        /// <summary>
        /// Example: key 5 with E5 loaded, then Erinnerung = E9: E5 drops this address from its
        /// loaded AdresseSet, E9's set gains it once, and ErinnerungID becomes 9 through its
        /// setter, whose getter read sees E9 because of the lock, so nothing is dropped.
        /// </summary>
        private void FixupErinnerung(Erinnerung previousValue)
        {
            // AdresseSetNotNull avoids building the old parent's set just to remove from it; an
            // unbuilt set is left alone.
            if (previousValue != null && previousValue.AdresseSetNotNull)
            {
                previousValue.AdresseSet.Remove(this);
            }
            if (Erinnerung != null)
            {
                // Contains keeps this address from being added to the new parent's set a second
                // time.
                if (!Erinnerung.AdresseSet.Contains(this))
                {
                    Erinnerung.AdresseSet.Add(this);
                }
                // int? compared with int is lifted, so a null key always differs here and the
                // parent's id gets written.
                if (ErinnerungID != Erinnerung.GetId())
                {
                    ErinnerungID = Erinnerung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Only a direct null assignment clears the key; when the ErinnerungID setter
                // caused it, _settingFK is true and that setter stores the new key itself.
                ErinnerungID = null;
            }
        }
        #endregion Erinnerung

        #region Kennzeichnung
        /// <summary>
        /// Counterpart of lockErinnerung for Kennzeichnung: true only while the Kennzeichnung
        /// setter runs.
        /// </summary>
        private bool lockKennzeichnung;
        /// <summary>
        /// Cached Kennzeichnung; the getter refreshes it from the repository whenever it is
        /// unlocked and a unit of work is attached.
        /// </summary>
        private Kennzeichnung _kennzeichnung;

        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupKennzeichnung sees the new value.
                if (!lockKennzeichnung && UnitOfWork != null)
                {
                    // A null KennzeichnungID wins over any cached object: the cache is emptied and
                    // null returned.
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        // Loads by the current key only when the cache is empty or belongs to
                        // another id.
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                // Read through the getter so the previously linked parent, possibly just loaded,
                // is what the fixup detaches from.
                var currentValue = Kennzeichnung;
                if (currentValue != value)
                {
                    try
                    {
                        lockKennzeichnung = true;
                        // Empty name for BeginEdit, as in the Erinnerung setter.
                        BeginEdit<Adresse>(string.Empty);
                        _kennzeichnung = value;
                        // Fixup runs under the lock; if it throws, the finally below still
                        // releases the lock, but _kennzeichnung already holds the new value.
                        FixupKennzeichnung(currentValue);
                        OnPropertyChanged(null, "Kennzeichnung");
                    }
                    finally
                    {
                        lockKennzeichnung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Kennzeichnung PreloadKennzeichnung
        {
            get { return _kennzeichnung; }
            // Setting this bypasses the fixup, so the parent's AdresseSet is not updated and
            // KennzeichnungID is not changed.
            set { _kennzeichnung = value; }
        }

        /// <summary>
        /// Same rules as FixupErinnerung: detach from the old parent's loaded set, attach to the
        /// new one once, copy its id into the key or clear the key unless the key setter is
        /// running.
        /// </summary>
        private void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            // The old parent's AdresseSet is touched only if it was already built.
            if (previousValue != null && previousValue.AdresseSetNotNull)
            {
                previousValue.AdresseSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.AdresseSet.Contains(this))
                {
                    Kennzeichnung.AdresseSet.Add(this);
                }
                // Writing through the KennzeichnungID setter keeps BeginEdit and the notification
                // for the key.
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Reached when Kennzeichnung was set to null directly; the key follows to null so
                // the getter does not reload the old parent.
                KennzeichnungID = null;
            }
        }
        #endregion Kennzeichnung

        #region BankverbindungSet
        /// <summary>
        /// null means not built yet; the getter builds and caches it on first access, and
        /// ResetBankverbindungSet and RestorePocoState set it back to null.
        /// </summary>
        private FixupCollection<Bankverbindung> _bankverbindungSet;

        /// <summary>
        /// Lets callers test whether the set was built without running the repository query the
        /// getter would start.
        /// </summary>
        public bool BankverbindungSetNotNull
        {
            get { return _bankverbindungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'BankverbindungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetBankverbindungSet()
        {
            _bankverbindungSet = null;
        }

        /// <summary>
        /// Both attributes keep the set out of data contract and XML serialization, so a serialized
        /// address carries no Bankverbindung rows.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Bankverbindung> BankverbindungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // Once built, the list is cached even if it came out empty because no unit of work
                // was attached; attaching one later does not refill it until the set is reset.
                if (_bankverbindungSet == null)
                {
                    var list = new FixupCollection<Bankverbindung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Bankverbindung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // ToList runs the query once so Load receives a fixed list with a
                            // known count.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new entity without a positive id cannot match rows by key, so rows
                            // are matched by reference to this instance; GetId is not called on
                            // this path, so no id is assigned by building the set.
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached after Load, so events raised while loading, if any,
                    // do not reach FixupBankverbindungSet; only later changes to the set do.
                    list.CollectionChanged += FixupBankverbindungSet;
                    _bankverbindungSet = list;
                }
                return _bankverbindungSet;
            }
        }

        /// <summary>
        /// Replaces any built set with the given list without a query; the second Load argument is
        /// false here and true in the getter. The static PreloadBankverbindungSet calls it for each
        /// master.
        /// </summary>
        public void PreloadBankverbindungSet(List<Bankverbindung> liste)
        {
            var list = new FixupCollection<Bankverbindung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupBankverbindungSet;
            _bankverbindungSet = list;
        }

        /// <summary>
        /// Added items are pointed at this address through their Adresse setter; removed items lose
        /// the link only if it still points here, so an item already moved to another address keeps
        /// its new parent.
        /// </summary>
        private void FixupBankverbindungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Bankverbindung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Bankverbindung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion BankverbindungSet

        #region BuchungSet
        /// <summary>
        /// Buchung rows linked by AdresseID; same lifecycle as _bankverbindungSet.
        /// </summary>
        private FixupCollection<Buchung> _buchungSet;

        public bool BuchungSetNotNull
        {
            get { return _buchungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'BuchungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetBuchungSet()
        {
            _buchungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Buchung> BuchungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // Built once and cached; ResetBuchungSet forces a fresh query on the next access.
                if (_buchungSet == null)
                {
                    var list = new FixupCollection<Buchung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Buchung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // id is taken once into a local, so the query compares each Buchung's
                            // AdresseID with a fixed number.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupBuchungSet;
                    _buchungSet = list;
                }
                return _buchungSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as BuchungSet; the fixup handler is attached afterwards, just
        /// as in the getter.
        /// </summary>
        public void PreloadBuchungSet(List<Buchung> liste)
        {
            var list = new FixupCollection<Buchung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupBuchungSet;
            _buchungSet = list;
        }

        /// <summary>
        /// Keeps each Buchung's Adresse in step with membership in this set.
        /// </summary>
        private void FixupBuchungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion BuchungSet

        #region CarMaKostenerfassungSet
        /// <summary>
        /// CarMaKostenerfassung rows linked by AdresseID.
        /// </summary>
        private FixupCollection<CarMaKostenerfassung> _carMaKostenerfassungSet;

        public bool CarMaKostenerfassungSetNotNull
        {
            get { return _carMaKostenerfassungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaKostenerfassungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaKostenerfassungSet()
        {
            _carMaKostenerfassungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaKostenerfassung> CarMaKostenerfassungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaKostenerfassungSet == null)
                {
                    var list = new FixupCollection<CarMaKostenerfassung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaKostenerfassung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Rows are matched by AdresseID for a saved address, by reference for
                            // a new one.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupCarMaKostenerfassungSet;
                    _carMaKostenerfassungSet = list;
                }
                return _carMaKostenerfassungSet;
            }
        }

        public void PreloadCarMaKostenerfassungSet(List<CarMaKostenerfassung> liste)
        {
            var list = new FixupCollection<CarMaKostenerfassung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaKostenerfassungSet;
            _carMaKostenerfassungSet = list;
        }

        /// <summary>
        /// Adding a CarMaKostenerfassung here reassigns its Adresse even if it pointed at another
        /// address before.
        /// </summary>
        private void FixupCarMaKostenerfassungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaKostenerfassung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaKostenerfassung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion CarMaKostenerfassungSet

        #region CarMaWartungSet
        /// <summary>
        /// CarMaWartung rows are linked through RechnungVonAdresseID, while the reference side uses
        /// the item's Adresse property.
        /// </summary>
        private FixupCollection<CarMaWartung> _carMaWartungSet;

        public bool CarMaWartungSetNotNull
        {
            get { return _carMaWartungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaWartungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaWartungSet()
        {
            _carMaWartungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaWartung> CarMaWartungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaWartungSet == null)
                {
                    var list = new FixupCollection<CarMaWartung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaWartung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The key query reads RechnungVonAdresseID, but the query for a new
                            // entity and the fixup handler use Adresse, so both must describe the
                            // same link for the two paths to agree.
                            var listItems = repository.Where(item => item.RechnungVonAdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupCarMaWartungSet;
                    _carMaWartungSet = list;
                }
                return _carMaWartungSet;
            }
        }

        public void PreloadCarMaWartungSet(List<CarMaWartung> liste)
        {
            var list = new FixupCollection<CarMaWartung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaWartungSet;
            _carMaWartungSet = list;
        }

        /// <summary>
        /// Sets and clears CarMaWartung.Adresse; RechnungVonAdresseID is not written directly here.
        /// </summary>
        private void FixupCarMaWartungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaWartung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaWartung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion CarMaWartungSet

        #region CarMaVertragSet
        /// <summary>
        /// CarMaVertrag rows linked by AdresseID.
        /// </summary>
        private FixupCollection<CarMaVertrag> _carMaVertragSet;

        public bool CarMaVertragSetNotNull
        {
            get { return _carMaVertragSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'CarMaVertragSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetCarMaVertragSet()
        {
            _carMaVertragSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<CarMaVertrag> CarMaVertragSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_carMaVertragSet == null)
                {
                    var list = new FixupCollection<CarMaVertrag>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaVertrag>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Same key query as the other AdresseID-based sets.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupCarMaVertragSet;
                    _carMaVertragSet = list;
                }
                return _carMaVertragSet;
            }
        }

        public void PreloadCarMaVertragSet(List<CarMaVertrag> liste)
        {
            var list = new FixupCollection<CarMaVertrag>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaVertragSet;
            _carMaVertragSet = list;
        }

        /// <summary>
        /// Removal clears CarMaVertrag.Adresse only when it still points at this address.
        /// </summary>
        private void FixupCarMaVertragSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaVertrag item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (CarMaVertrag item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion CarMaVertragSet

        #region DokumentZuordnungSet
        /// <summary>
        /// DokumentZuordnung rows linked by AdresseID.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            get { return _dokumentZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentZuordnungSet()
        {
            _dokumentZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_dokumentZuordnungSet == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // One repository query per first access; later reads return the cached
                            // list.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        /// <summary>
        /// Keeps DokumentZuordnung.Adresse in step with additions and removals.
        /// </summary>
        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion DokumentZuordnungSet

        #region VertragZuordnungSet
        /// <summary>
        /// VertragZuordnung rows linked by AdresseID.
        /// </summary>
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        public bool VertragZuordnungSetNotNull
        {
            get { return _vertragZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragZuordnungSet()
        {
            _vertragZuordnungSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VertragZuordnung> VertragZuordnungSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragZuordnungSet == null)
                {
                    var list = new FixupCollection<VertragZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The query result is loaded as a snapshot; rows added to the
                            // repository later do not show up until the set is reset.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        /// <summary>
        /// Added VertragZuordnung items are pointed at this address, removed ones released if still
        /// linked here.
        /// </summary>
        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion VertragZuordnungSet

        #region KontoAdressIDSet
        /// <summary>
        /// Konto rows linked through AdresseID and Adresse; the second Konto set uses AdresseID2
        /// and Adresse2.
        /// </summary>
        private FixupCollection<Konto> _kontoAdressIDSet;

        public bool KontoAdressIDSetNotNull
        {
            get { return _kontoAdressIDSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'KontoAdressIDSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetKontoAdressIDSet()
        {
            _kontoAdressIDSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Konto> KontoAdressIDSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_kontoAdressIDSet == null)
                {
                    var list = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Konto>();
                        if (HasId())
                        {
                            var id = GetId();
                            // A Konto whose AdresseID and AdresseID2 both hold this id appears in
                            // this set and in KontoAdresseID2Set.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupKontoAdressIDSet;
                    _kontoAdressIDSet = list;
                }
                return _kontoAdressIDSet;
            }
        }

        public void PreloadKontoAdressIDSet(List<Konto> liste)
        {
            var list = new FixupCollection<Konto>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupKontoAdressIDSet;
            _kontoAdressIDSet = list;
        }

        /// <summary>
        /// Works on Konto.Adresse only; the second link of the same Konto is left alone.
        /// </summary>
        private void FixupKontoAdressIDSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion KontoAdressIDSet

        #region KontoAdresseID2Set
        /// <summary>
        /// Second Konto set, linked through AdresseID2 and the Adresse2 reference.
        /// </summary>
        private FixupCollection<Konto> _kontoAdresseID2Set;

        public bool KontoAdresseID2SetNotNull
        {
            get { return _kontoAdresseID2Set != null; }
        }

        /// <summary>
        /// Löscht die Menge 'KontoAdresseID2Set'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetKontoAdresseID2Set()
        {
            _kontoAdresseID2Set = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Konto> KontoAdresseID2Set
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_kontoAdresseID2Set == null)
                {
                    var list = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Konto>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Filters on AdresseID2, not AdresseID, so it lists a different
                            // relation than KontoAdressIDSet.
                            var listItems = repository.Where(item => item.AdresseID2 == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new address matches Konto rows whose Adresse2 is this instance.
                            var listItems = repository.Where(item => item.Adresse2 == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupKontoAdresseID2Set;
                    _kontoAdresseID2Set = list;
                }
                return _kontoAdresseID2Set;
            }
        }

        public void PreloadKontoAdresseID2Set(List<Konto> liste)
        {
            var list = new FixupCollection<Konto>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupKontoAdresseID2Set;
            _kontoAdresseID2Set = list;
        }

        /// <summary>
        /// Writes Konto.Adresse2 on add and clears it on removal; Konto.Adresse is not touched.
        /// </summary>
        private void FixupKontoAdresseID2Set(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.Adresse2 = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (item.Adresse2 == this)
                    {
                        item.Adresse2 = null;
                    }
                }
            }
        }
        #endregion KontoAdresseID2Set

        #region TerminSet
        /// <summary>
        /// Termin rows linked by AdresseID.
        /// </summary>
        private FixupCollection<Termin> _terminSet;

        public bool TerminSetNotNull
        {
            get { return _terminSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'TerminSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetTerminSet()
        {
            _terminSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Termin> TerminSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_terminSet == null)
                {
                    var list = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Same AdresseID query as most sets; the result is cached until
                            // ResetTerminSet or RestorePocoState.
                            var listItems = repository.Where(item => item.AdresseID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Adresse == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupTerminSet;
                    _terminSet = list;
                }
                return _terminSet;
            }
        }

        public void PreloadTerminSet(List<Termin> liste)
        {
            var list = new FixupCollection<Termin>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupTerminSet;
            _terminSet = list;
        }

        /// <summary>
        /// Keeps Termin.Adresse in step with membership in this set.
        /// </summary>
        private void FixupTerminSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Adresse = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (item.Adresse == this)
                    {
                        item.Adresse = null;
                    }
                }
            }
        }
        #endregion TerminSet

        #region VertragsgeberSet
        /// <summary>
        /// Vertrag rows in which this address is the Vertragsgeber, linked through VertragsgeberID.
        /// </summary>
        private FixupCollection<Vertrag> _vertragsgeberSet;

        public bool VertragsgeberSetNotNull
        {
            get { return _vertragsgeberSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragsgeberSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragsgeberSet()
        {
            _vertragsgeberSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Vertrag> VertragsgeberSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragsgeberSet == null)
                {
                    var list = new FixupCollection<Vertrag>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Vertrag>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Filters on VertragsgeberID; the same Vertrag may also appear in
                            // VertragsnehmerSet.
                            var listItems = repository.Where(item => item.VertragsgeberID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Vertragsgeber == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVertragsgeberSet;
                    _vertragsgeberSet = list;
                }
                return _vertragsgeberSet;
            }
        }

        public void PreloadVertragsgeberSet(List<Vertrag> liste)
        {
            var list = new FixupCollection<Vertrag>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragsgeberSet;
            _vertragsgeberSet = list;
        }

        /// <summary>
        /// Writes Vertrag.Vertragsgeber; the Vertragsnehmer side of the same Vertrag is not changed
        /// here.
        /// </summary>
        private void FixupVertragsgeberSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Vertrag item in e.NewItems)
                {
                    item.Vertragsgeber = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Vertrag item in e.OldItems)
                {
                    if (item.Vertragsgeber == this)
                    {
                        item.Vertragsgeber = null;
                    }
                }
            }
        }
        #endregion VertragsgeberSet

        #region VertragsnehmerSet
        /// <summary>
        /// Vertrag rows in which this address is the Vertragsnehmer, linked through
        /// VertragsnehmerID.
        /// </summary>
        private FixupCollection<Vertrag> _vertragsnehmerSet;

        public bool VertragsnehmerSetNotNull
        {
            get { return _vertragsnehmerSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragsnehmerSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragsnehmerSet()
        {
            _vertragsnehmerSet = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Vertrag> VertragsnehmerSet
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragsnehmerSet == null)
                {
                    var list = new FixupCollection<Vertrag>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Vertrag>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Filters on VertragsnehmerID, so a Vertrag naming this address on
                            // both sides is listed in both Vertrag sets.
                            var listItems = repository.Where(item => item.VertragsnehmerID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Vertragsnehmer == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    list.CollectionChanged += FixupVertragsnehmerSet;
                    _vertragsnehmerSet = list;
                }
                return _vertragsnehmerSet;
            }
        }

        public void PreloadVertragsnehmerSet(List<Vertrag> liste)
        {
            var list = new FixupCollection<Vertrag>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragsnehmerSet;
            _vertragsnehmerSet = list;
        }

        /// <summary>
        /// Writes and clears Vertrag.Vertragsnehmer only.
        /// </summary>
        private void FixupVertragsnehmerSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Vertrag item in e.NewItems)
                {
                    item.Vertragsnehmer = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Vertrag item in e.OldItems)
                {
                    if (item.Vertragsnehmer == this)
                    {
                        item.Vertragsnehmer = null;
                    }
                }
            }
        }
        #endregion VertragsnehmerSet
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Returns a new, empty Adresse so base code can get an instance of the concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Adresse();
        }

        /// <summary>
        /// After the base restores state, every cached parent and child set is dropped, so the next
        /// read of Erinnerung, Kennzeichnung or any set goes to the repository again. No fixups or
        /// notifications run while they are dropped.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _erinnerung = null;
            _kennzeichnung = null;
            _bankverbindungSet = null;
            _buchungSet = null;
            _carMaKostenerfassungSet = null;
            _carMaWartungSet = null;
            _carMaVertragSet = null;
            _dokumentZuordnungSet = null;
            _vertragZuordnungSet = null;
            _kontoAdressIDSet = null;
            _kontoAdresseID2Set = null;
            _terminSet = null;
            _vertragsgeberSet = null;
            _vertragsnehmerSet = null;
        }

        /// <summary>
        /// The row version is the timestamp bytes converted by the base helper
        /// ConvertByteArrayToUInt64.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the SSMA_TimeStamp setter, so a different byte content opens an edit and
        /// raises a notification, while equal bytes leave everything as it is.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Reads Erinnerung and Kennzeichnung through their getters, which may load them, and makes
        /// each drop its AdresseSet so it is rebuilt on its next access.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            if (Erinnerung != null) Erinnerung.ResetAdresseSet();
            if (Kennzeichnung != null) Kennzeichnung.ResetAdresseSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Adresse throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Any destination that is not an Adresse, including null, ends in InvalidCastException
            // before anything is copied.
            var p = destination as Adresse;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are written directly, so the destination's setters, BeginEdit, length checks
            // and notifications do not run. The timestamp array is shared by reference, not
            // cloned, and parent caches and child sets are not copied.
            p._adresseID = _adresseID;
            p._anrede = _anrede;
            p._vorname = _vorname;
            p._zusatzVorname = _zusatzVorname;
            p._nachname = _nachname;
            p._namenszusatz = _namenszusatz;
            p._speichernUnter = _speichernUnter;
            p._position = _position;
            p._organisation = _organisation;
            p._strasseGesch = _strasseGesch;
            p._strassePriv = _strassePriv;
            p._pLZGesch = _pLZGesch;
            p._pLZPriv = _pLZPriv;
            p._ortGesch = _ortGesch;
            p._ortPriv = _ortPriv;
            p._geschPostAdresse = _geschPostAdresse;
            p._eMailpriv = _eMailpriv;
            p._eMailgesch = _eMailgesch;
            p._tel1priv = _tel1priv;
            p._tel2priv = _tel2priv;
            p._faxpriv = _faxpriv;
            p._mobilpriv = _mobilpriv;
            p._tel1gesch = _tel1gesch;
            p._tel2gesch = _tel2gesch;
            p._faxgesch = _faxgesch;
            p._mobilgesch = _mobilgesch;
            p._webSeitepriv = _webSeitepriv;
            p._webSeitegesch = _webSeitegesch;
            p._sonstiges = _sonstiges;
            p._sonstiges2 = _sonstiges2;
            p._sonstiges3 = _sonstiges3;
            p._sonstiges4 = _sonstiges4;
            p._bundeslandGesch = _bundeslandGesch;
            p._bundeslandPriv = _bundeslandPriv;
            p._freibetragKapital = _freibetragKapital;
            p._freibetragSpek = _freibetragSpek;
            p._werbungskostenpauschale = _werbungskostenpauschale;
            p._steuersatz = _steuersatz;
            p._lastschriftID = _lastschriftID;
            p._ueberweisungID = _ueberweisungID;
            p._kennzeichnungID = _kennzeichnungID;
            p._erinnerungID = _erinnerungID;
            p._alsEmpfaengerVerwenden = _alsEmpfaengerVerwenden;
            p._duplikat = _duplikat;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._duplikatAusschluss = _duplikatAusschluss;
        }

        /// <summary>
        /// Static: one set of ordinals for all Adresse instances, written only by InitFieldIdxDict.
        /// </summary>
        public static int IdxAdresseID { get; private set; }
        public static int IdxAnrede { get; private set; }
        public static int IdxVorname { get; private set; }
        public static int IdxZusatzVorname { get; private set; }
        public static int IdxNachname { get; private set; }
        public static int IdxNamenszusatz { get; private set; }
        public static int IdxSpeichernUnter { get; private set; }
        public static int IdxPosition { get; private set; }
        public static int IdxOrganisation { get; private set; }
        public static int IdxStrasseGesch { get; private set; }
        public static int IdxStrassePriv { get; private set; }
        public static int IdxPLZGesch { get; private set; }
        public static int IdxPLZPriv { get; private set; }
        public static int IdxOrtGesch { get; private set; }
        public static int IdxOrtPriv { get; private set; }
        public static int IdxGeschPostAdresse { get; private set; }
        public static int IdxEMailpriv { get; private set; }
        public static int IdxEMailgesch { get; private set; }
        public static int IdxTel1priv { get; private set; }
        public static int IdxTel2priv { get; private set; }
        public static int IdxFaxpriv { get; private set; }
        public static int IdxMobilpriv { get; private set; }
        public static int IdxTel1gesch { get; private set; }
        public static int IdxTel2gesch { get; private set; }
        public static int IdxFaxgesch { get; private set; }
        public static int IdxMobilgesch { get; private set; }
        public static int IdxWebSeitepriv { get; private set; }
        public static int IdxWebSeitegesch { get; private set; }
        public static int IdxSonstiges { get; private set; }
        public static int IdxSonstiges2 { get; private set; }
        public static int IdxSonstiges3 { get; private set; }
        public static int IdxSonstiges4 { get; private set; }
        public static int IdxBundeslandGesch { get; private set; }
        public static int IdxBundeslandPriv { get; private set; }
        public static int IdxFreibetragKapital { get; private set; }
        public static int IdxFreibetragSpek { get; private set; }
        public static int IdxWerbungskostenpauschale { get; private set; }
        public static int IdxSteuersatz { get; private set; }
        public static int IdxLastschriftID { get; private set; }
        public static int IdxUeberweisungID { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxAlsEmpfaengerVerwenden { get; private set; }
        public static int IdxDuplikat { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxDuplikatAusschluss { get; private set; }

        /// <summary>
        /// Maps each CField name to its ordinal; null means not built yet, which
        /// InternalLoadDataFromReader checks before each load.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Hands the shared dictionary to base code; it stays null until a reader has been seen.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built only once until cleanup: a later call with a different reader returns here, so
            // every reader must expose these columns at the same positions as the first one.
            if (CFieldIdxDict != null)
            {
                return;
            }
            // The null check comes after the early return, so a null reader is accepted once the
            // dictionary exists.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered action only nulls the dictionary; the Idx properties keep their
            // values, but the next load rebuilds both because InternalLoadDataFromReader tests the
            // dictionary.
            CleanupList.Add(() => CFieldIdxDict = null);

            // GetOrdinal throws IndexOutOfRangeException for a column name the reader lacks;
            // Dictionary.Add would throw on a duplicate key, which the distinct CField names keep
            // out.
            CFieldIdxDict = new Dictionary<string, int>();
            // Each pair stores the ordinal in its Idx property and the same number in the
            // dictionary. Example: if the reader returns AdresseID as its first column,
            // IdxAdresseID becomes 0 and the entry for 'AdresseID' is 0.
            IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
            CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
            IdxAnrede = reader.GetOrdinal(CFieldAnrede);
            CFieldIdxDict.Add(CFieldAnrede, IdxAnrede);
            IdxVorname = reader.GetOrdinal(CFieldVorname);
            CFieldIdxDict.Add(CFieldVorname, IdxVorname);
            IdxZusatzVorname = reader.GetOrdinal(CFieldZusatzVorname);
            CFieldIdxDict.Add(CFieldZusatzVorname, IdxZusatzVorname);
            IdxNachname = reader.GetOrdinal(CFieldNachname);
            CFieldIdxDict.Add(CFieldNachname, IdxNachname);
            IdxNamenszusatz = reader.GetOrdinal(CFieldNamenszusatz);
            CFieldIdxDict.Add(CFieldNamenszusatz, IdxNamenszusatz);
            IdxSpeichernUnter = reader.GetOrdinal(CFieldSpeichernUnter);
            CFieldIdxDict.Add(CFieldSpeichernUnter, IdxSpeichernUnter);
            IdxPosition = reader.GetOrdinal(CFieldPosition);
            CFieldIdxDict.Add(CFieldPosition, IdxPosition);
            IdxOrganisation = reader.GetOrdinal(CFieldOrganisation);
            CFieldIdxDict.Add(CFieldOrganisation, IdxOrganisation);
            IdxStrasseGesch = reader.GetOrdinal(CFieldStrasseGesch);
            CFieldIdxDict.Add(CFieldStrasseGesch, IdxStrasseGesch);
            IdxStrassePriv = reader.GetOrdinal(CFieldStrassePriv);
            CFieldIdxDict.Add(CFieldStrassePriv, IdxStrassePriv);
            IdxPLZGesch = reader.GetOrdinal(CFieldPLZGesch);
            CFieldIdxDict.Add(CFieldPLZGesch, IdxPLZGesch);
            IdxPLZPriv = reader.GetOrdinal(CFieldPLZPriv);
            CFieldIdxDict.Add(CFieldPLZPriv, IdxPLZPriv);
            IdxOrtGesch = reader.GetOrdinal(CFieldOrtGesch);
            CFieldIdxDict.Add(CFieldOrtGesch, IdxOrtGesch);
            IdxOrtPriv = reader.GetOrdinal(CFieldOrtPriv);
            CFieldIdxDict.Add(CFieldOrtPriv, IdxOrtPriv);
            IdxGeschPostAdresse = reader.GetOrdinal(CFieldGeschPostAdresse);
            CFieldIdxDict.Add(CFieldGeschPostAdresse, IdxGeschPostAdresse);
            IdxEMailpriv = reader.GetOrdinal(CFieldEMailpriv);
            CFieldIdxDict.Add(CFieldEMailpriv, IdxEMailpriv);
            IdxEMailgesch = reader.GetOrdinal(CFieldEMailgesch);
            CFieldIdxDict.Add(CFieldEMailgesch, IdxEMailgesch);
            IdxTel1priv = reader.GetOrdinal(CFieldTel1priv);
            CFieldIdxDict.Add(CFieldTel1priv, IdxTel1priv);
            IdxTel2priv = reader.GetOrdinal(CFieldTel2priv);
            CFieldIdxDict.Add(CFieldTel2priv, IdxTel2priv);
            IdxFaxpriv = reader.GetOrdinal(CFieldFaxpriv);
            CFieldIdxDict.Add(CFieldFaxpriv, IdxFaxpriv);
            IdxMobilpriv = reader.GetOrdinal(CFieldMobilpriv);
            CFieldIdxDict.Add(CFieldMobilpriv, IdxMobilpriv);
            IdxTel1gesch = reader.GetOrdinal(CFieldTel1gesch);
            CFieldIdxDict.Add(CFieldTel1gesch, IdxTel1gesch);
            IdxTel2gesch = reader.GetOrdinal(CFieldTel2gesch);
            CFieldIdxDict.Add(CFieldTel2gesch, IdxTel2gesch);
            IdxFaxgesch = reader.GetOrdinal(CFieldFaxgesch);
            CFieldIdxDict.Add(CFieldFaxgesch, IdxFaxgesch);
            IdxMobilgesch = reader.GetOrdinal(CFieldMobilgesch);
            CFieldIdxDict.Add(CFieldMobilgesch, IdxMobilgesch);
            IdxWebSeitepriv = reader.GetOrdinal(CFieldWebSeitepriv);
            CFieldIdxDict.Add(CFieldWebSeitepriv, IdxWebSeitepriv);
            IdxWebSeitegesch = reader.GetOrdinal(CFieldWebSeitegesch);
            CFieldIdxDict.Add(CFieldWebSeitegesch, IdxWebSeitegesch);
            IdxSonstiges = reader.GetOrdinal(CFieldSonstiges);
            CFieldIdxDict.Add(CFieldSonstiges, IdxSonstiges);
            IdxSonstiges2 = reader.GetOrdinal(CFieldSonstiges2);
            CFieldIdxDict.Add(CFieldSonstiges2, IdxSonstiges2);
            IdxSonstiges3 = reader.GetOrdinal(CFieldSonstiges3);
            CFieldIdxDict.Add(CFieldSonstiges3, IdxSonstiges3);
            IdxSonstiges4 = reader.GetOrdinal(CFieldSonstiges4);
            CFieldIdxDict.Add(CFieldSonstiges4, IdxSonstiges4);
            IdxBundeslandGesch = reader.GetOrdinal(CFieldBundeslandGesch);
            CFieldIdxDict.Add(CFieldBundeslandGesch, IdxBundeslandGesch);
            IdxBundeslandPriv = reader.GetOrdinal(CFieldBundeslandPriv);
            CFieldIdxDict.Add(CFieldBundeslandPriv, IdxBundeslandPriv);
            IdxFreibetragKapital = reader.GetOrdinal(CFieldFreibetragKapital);
            CFieldIdxDict.Add(CFieldFreibetragKapital, IdxFreibetragKapital);
            IdxFreibetragSpek = reader.GetOrdinal(CFieldFreibetragSpek);
            CFieldIdxDict.Add(CFieldFreibetragSpek, IdxFreibetragSpek);
            IdxWerbungskostenpauschale = reader.GetOrdinal(CFieldWerbungskostenpauschale);
            CFieldIdxDict.Add(CFieldWerbungskostenpauschale, IdxWerbungskostenpauschale);
            IdxSteuersatz = reader.GetOrdinal(CFieldSteuersatz);
            CFieldIdxDict.Add(CFieldSteuersatz, IdxSteuersatz);
            IdxLastschriftID = reader.GetOrdinal(CFieldLastschriftID);
            CFieldIdxDict.Add(CFieldLastschriftID, IdxLastschriftID);
            IdxUeberweisungID = reader.GetOrdinal(CFieldUeberweisungID);
            CFieldIdxDict.Add(CFieldUeberweisungID, IdxUeberweisungID);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxAlsEmpfaengerVerwenden = reader.GetOrdinal(CFieldAlsEmpfaengerVerwenden);
            CFieldIdxDict.Add(CFieldAlsEmpfaengerVerwenden, IdxAlsEmpfaengerVerwenden);
            IdxDuplikat = reader.GetOrdinal(CFieldDuplikat);
            CFieldIdxDict.Add(CFieldDuplikat, IdxDuplikat);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxDuplikatAusschluss = reader.GetOrdinal(CFieldDuplikatAusschluss);
            CFieldIdxDict.Add(CFieldDuplikatAusschluss, IdxDuplikatAusschluss);
        }

        /// <summary>
        /// Fills every scalar field of this instance from the reader's current row.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load builds the ordinals from this very reader.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // SetValue takes each field by ref together with its static ordinal, so values land in
            // the fields directly: no setter, BeginEdit, length check or notification runs, and
            // navigation caches and sets are left as they are.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _adresseID, IdxAdresseID);
            preader.SetValue(ref _anrede, IdxAnrede);
            preader.SetValue(ref _vorname, IdxVorname);
            preader.SetValue(ref _zusatzVorname, IdxZusatzVorname);
            preader.SetValue(ref _nachname, IdxNachname);
            preader.SetValue(ref _namenszusatz, IdxNamenszusatz);
            preader.SetValue(ref _speichernUnter, IdxSpeichernUnter);
            preader.SetValue(ref _position, IdxPosition);
            preader.SetValue(ref _organisation, IdxOrganisation);
            preader.SetValue(ref _strasseGesch, IdxStrasseGesch);
            preader.SetValue(ref _strassePriv, IdxStrassePriv);
            preader.SetValue(ref _pLZGesch, IdxPLZGesch);
            preader.SetValue(ref _pLZPriv, IdxPLZPriv);
            preader.SetValue(ref _ortGesch, IdxOrtGesch);
            preader.SetValue(ref _ortPriv, IdxOrtPriv);
            preader.SetValue(ref _geschPostAdresse, IdxGeschPostAdresse);
            preader.SetValue(ref _eMailpriv, IdxEMailpriv);
            preader.SetValue(ref _eMailgesch, IdxEMailgesch);
            preader.SetValue(ref _tel1priv, IdxTel1priv);
            preader.SetValue(ref _tel2priv, IdxTel2priv);
            preader.SetValue(ref _faxpriv, IdxFaxpriv);
            preader.SetValue(ref _mobilpriv, IdxMobilpriv);
            preader.SetValue(ref _tel1gesch, IdxTel1gesch);
            preader.SetValue(ref _tel2gesch, IdxTel2gesch);
            preader.SetValue(ref _faxgesch, IdxFaxgesch);
            preader.SetValue(ref _mobilgesch, IdxMobilgesch);
            preader.SetValue(ref _webSeitepriv, IdxWebSeitepriv);
            preader.SetValue(ref _webSeitegesch, IdxWebSeitegesch);
            preader.SetValue(ref _sonstiges, IdxSonstiges);
            preader.SetValue(ref _sonstiges2, IdxSonstiges2);
            preader.SetValue(ref _sonstiges3, IdxSonstiges3);
            preader.SetValue(ref _sonstiges4, IdxSonstiges4);
            preader.SetValue(ref _bundeslandGesch, IdxBundeslandGesch);
            preader.SetValue(ref _bundeslandPriv, IdxBundeslandPriv);
            preader.SetValue(ref _freibetragKapital, IdxFreibetragKapital);
            preader.SetValue(ref _freibetragSpek, IdxFreibetragSpek);
            preader.SetValue(ref _werbungskostenpauschale, IdxWerbungskostenpauschale);
            preader.SetValue(ref _steuersatz, IdxSteuersatz);
            preader.SetValue(ref _lastschriftID, IdxLastschriftID);
            preader.SetValue(ref _ueberweisungID, IdxUeberweisungID);
            // The two key fields are overwritten without touching _kennzeichnung or _erinnerung; a
            // stale cached parent is replaced by the getter on its next read when a unit of work
            // is attached.
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _alsEmpfaengerVerwenden, IdxAlsEmpfaengerVerwenden);
            preader.SetValue(ref _duplikat, IdxDuplikat);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _duplikatAusschluss, IdxDuplikatAusschluss);
        }

        /// <summary>
        /// Without a unit of work, or without a repository for Adresse, the call does nothing and
        /// raises no error.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Adresse>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // Parents are cleared through their setters, so each fixup removes this address from
            // the parent's loaded AdresseSet and sets the key to null.
            base.UpdateNavPropsOnDelete();
            Erinnerung = null;
            Kennzeichnung = null;
            // Only sets already built are emptied; the NotNull test avoids a query just to clear.
            // ToList takes a snapshot so Remove does not alter the sequence being walked, and each
            // Remove fires the set's fixup handler, which sets the item's Adresse to null.
            if (BankverbindungSetNotNull)
            {
                foreach (var item in BankverbindungSet.ToList())
                {
                    BankverbindungSet.Remove(item);
                }
            }
            if (BuchungSetNotNull)
            {
                foreach (var item in BuchungSet.ToList())
                {
                    BuchungSet.Remove(item);
                }
            }
            if (CarMaKostenerfassungSetNotNull)
            {
                foreach (var item in CarMaKostenerfassungSet.ToList())
                {
                    CarMaKostenerfassungSet.Remove(item);
                }
            }
            // CarMaWartung items lose their Adresse link here; their RechnungVonAdresseID is not
            // written by this class.
            if (CarMaWartungSetNotNull)
            {
                foreach (var item in CarMaWartungSet.ToList())
                {
                    CarMaWartungSet.Remove(item);
                }
            }
            if (CarMaVertragSetNotNull)
            {
                foreach (var item in CarMaVertragSet.ToList())
                {
                    CarMaVertragSet.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                foreach (var item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            if (VertragZuordnungSetNotNull)
            {
                foreach (var item in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(item);
                }
            }
            // Removing from KontoAdressIDSet clears Konto.Adresse; the loop below handles
            // Konto.Adresse2 separately.
            if (KontoAdressIDSetNotNull)
            {
                foreach (var item in KontoAdressIDSet.ToList())
                {
                    KontoAdressIDSet.Remove(item);
                }
            }
            // KontoAdresseID2Set removals clear Adresse2 on each Konto, not Adresse.
            if (KontoAdresseID2SetNotNull)
            {
                foreach (var item in KontoAdresseID2Set.ToList())
                {
                    KontoAdresseID2Set.Remove(item);
                }
            }
            if (TerminSetNotNull)
            {
                foreach (var item in TerminSet.ToList())
                {
                    TerminSet.Remove(item);
                }
            }
            // Clears the Vertragsgeber side of each linked Vertrag.
            if (VertragsgeberSetNotNull)
            {
                foreach (var item in VertragsgeberSet.ToList())
                {
                    VertragsgeberSet.Remove(item);
                }
            }
            // Clears the Vertragsnehmer side of each linked Vertrag.
            if (VertragsnehmerSetNotNull)
            {
                foreach (var item in VertragsnehmerSet.ToList())
                {
                    VertragsnehmerSet.Remove(item);
                }
            }
        }

        /// <summary>
        /// Collects parents, children or both as LinkedEntity entries; the result is a new list on
        /// every call.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Parents appear only when their key has a value; reading Erinnerung may load it,
                // and skipNullSets has no effect on parents.
                if (ErinnerungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Erinnerung, IsSet = false, Name = "Erinnerung", Id = ErinnerungID, IdName = CFieldErinnerungID });
                }
                if (KennzeichnungID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kennzeichnung, IsSet = false, Name = "Kennzeichnung", Id = KennzeichnungID, IdName = CFieldKennzeichnungID });
                }
            }
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets true an unbuilt set is skipped; with false the getter builds
                // it, which may query the repository. Example: _buchungSet null and skipNullSets
                // true gives no Buchung entries, while false loads BuchungSet and lists each row.
                if (_bankverbindungSet != null || !skipNullSets)
                {
                    foreach (var item in BankverbindungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BankverbindungSet" });
                    }
                }
                if (_buchungSet != null || !skipNullSets)
                {
                    foreach (var item in BuchungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BuchungSet" });
                    }
                }
                if (_carMaKostenerfassungSet != null || !skipNullSets)
                {
                    foreach (var item in CarMaKostenerfassungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaKostenerfassungSet" });
                    }
                }
                if (_carMaWartungSet != null || !skipNullSets)
                {
                    foreach (var item in CarMaWartungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaWartungSet" });
                    }
                }
                if (_carMaVertragSet != null || !skipNullSets)
                {
                    foreach (var item in CarMaVertragSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "CarMaVertragSet" });
                    }
                }
                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
                    }
                }
                if (_vertragZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in VertragZuordnungSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragZuordnungSet" });
                    }
                }
                if (_kontoAdressIDSet != null || !skipNullSets)
                {
                    foreach (var item in KontoAdressIDSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "KontoAdressIDSet" });
                    }
                }
                // A Konto linked through both AdresseID and AdresseID2 is listed twice, once under
                // each set name.
                if (_kontoAdresseID2Set != null || !skipNullSets)
                {
                    foreach (var item in KontoAdresseID2Set)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "KontoAdresseID2Set" });
                    }
                }
                if (_terminSet != null || !skipNullSets)
                {
                    foreach (var item in TerminSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "TerminSet" });
                    }
                }
                // A Vertrag naming this address as both Vertragsgeber and Vertragsnehmer is
                // likewise listed under both names.
                if (_vertragsgeberSet != null || !skipNullSets)
                {
                    foreach (var item in VertragsgeberSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragsgeberSet" });
                    }
                }
                if (_vertragsnehmerSet != null || !skipNullSets)
                {
                    foreach (var item in VertragsnehmerSet)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragsnehmerSet" });
                    }
                }
            }
            // Parent entries, when requested, come before all child entries in the list.
            return result;
        }

        /// <summary>
        /// Loads all Adresse and Bankverbindung rows once and links both sides of 'BankverbindungSet' without further queries.
        /// </summary>
        public static int PreloadBankverbindungSet(IUnitOfWork unitOfWork)
        {
            // EqualFunc and GreaterFunc use lifted int? comparisons, so a detail with a null
            // AdresseID is neither equal to nor smaller than any master; DetailMasterKeyNotNull
            // identifies those details. Example: master 4 against detail key 3 makes GreaterFunc
            // true, against null false. SetNavPropFunc fills the detail's PreloadAdresse, and
            // SetNavPropSetFunc calls the instance overload PreloadBankverbindungSet with the
            // master's list.
            return new PreloadDataAndNavProps<Adresse, Bankverbindung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Bankverbindung",
                NameOfSet = "BankverbindungSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadBankverbindungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Buchung rows once and links both sides of 'BuchungSet' without further queries.
        /// </summary>
        public static int PreloadBuchungSet(IUnitOfWork unitOfWork)
        {
            // Same configuration for Buchung, keyed by AdresseID; the detail's PreloadAdresse is
            // written directly, so no fixup or notification runs on it.
            return new PreloadDataAndNavProps<Adresse, Buchung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Buchung",
                NameOfSet = "BuchungSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadBuchungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and CarMaKostenerfassung rows once and links both sides of 'CarMaKostenerfassungSet' without further queries.
        /// </summary>
        public static int PreloadCarMaKostenerfassungSet(IUnitOfWork unitOfWork)
        {
            // CarMaKostenerfassung preload, keyed by AdresseID and linked through PreloadAdresse.
            return new PreloadDataAndNavProps<Adresse, CarMaKostenerfassung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "CarMaKostenerfassung",
                NameOfSet = "CarMaKostenerfassungSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaKostenerfassungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and CarMaWartung rows once and links both sides of 'CarMaWartungSet' without further queries.
        /// </summary>
        public static int PreloadCarMaWartungSet(IUnitOfWork unitOfWork)
        {
            // Keyed by RechnungVonAdresseID, matching the query in CarMaWartungSet, but the detail
            // side is written through PreloadAdresse.
            return new PreloadDataAndNavProps<Adresse, CarMaWartung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "CarMaWartung",
                NameOfSet = "CarMaWartungSet",
                DetailMasterKey = detail => detail.RechnungVonAdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.RechnungVonAdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.RechnungVonAdresseID,
                DetailMasterKeyNotNull = detail => detail.RechnungVonAdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaWartungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and CarMaVertrag rows once and links both sides of 'CarMaVertragSet' without further queries.
        /// </summary>
        public static int PreloadCarMaVertragSet(IUnitOfWork unitOfWork)
        {
            // CarMaVertrag preload, keyed by AdresseID.
            return new PreloadDataAndNavProps<Adresse, CarMaVertrag, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "CarMaVertrag",
                NameOfSet = "CarMaVertragSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaVertragSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // DokumentZuordnung preload, keyed by AdresseID; the master's set is replaced through
            // PreloadDokumentZuordnungSet.
            return new PreloadDataAndNavProps<Adresse, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // VertragZuordnung preload, keyed by AdresseID.
            return new PreloadDataAndNavProps<Adresse, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Konto rows once and links both sides of 'KontoAdressIDSet' without further queries.
        /// </summary>
        public static int PreloadKontoAdressIDSet(IUnitOfWork unitOfWork)
        {
            // First Konto relation: keyed by AdresseID and written through PreloadAdresse into
            // KontoAdressIDSet.
            return new PreloadDataAndNavProps<Adresse, Konto, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Konto",
                NameOfSet = "KontoAdressIDSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadKontoAdressIDSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Konto rows once and links both sides of 'KontoAdresseID2Set' without further queries.
        /// </summary>
        public static int PreloadKontoAdresseID2Set(IUnitOfWork unitOfWork)
        {
            // Second Konto relation: keyed by AdresseID2, and each detail's PreloadAdresse2 is
            // written instead of PreloadAdresse, so both relations can be preloaded for the same
            // Konto rows.
            return new PreloadDataAndNavProps<Adresse, Konto, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Konto",
                NameOfSet = "KontoAdresseID2Set",
                DetailMasterKey = detail => detail.AdresseID2,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID2,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID2,
                DetailMasterKeyNotNull = detail => detail.AdresseID2 != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse2 = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadKontoAdresseID2Set(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Termin rows once and links both sides of 'TerminSet' without further queries.
        /// </summary>
        public static int PreloadTerminSet(IUnitOfWork unitOfWork)
        {
            // Termin preload, keyed by AdresseID.
            return new PreloadDataAndNavProps<Adresse, Termin, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Termin",
                NameOfSet = "TerminSet",
                DetailMasterKey = detail => detail.AdresseID,
                EqualFunc = (master, detail) => master.GetId() == detail.AdresseID,
                GreaterFunc = (master, detail) => master.GetId() > detail.AdresseID,
                DetailMasterKeyNotNull = detail => detail.AdresseID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadAdresse = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadTerminSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Vertrag rows once and links both sides of 'VertragsgeberSet' without further queries.
        /// </summary>
        public static int PreloadVertragsgeberSet(IUnitOfWork unitOfWork)
        {
            // Keyed by VertragsgeberID and written through PreloadVertragsgeber into
            // VertragsgeberSet.
            return new PreloadDataAndNavProps<Adresse, Vertrag, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Vertrag",
                NameOfSet = "VertragsgeberSet",
                DetailMasterKey = detail => detail.VertragsgeberID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragsgeberID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragsgeberID,
                DetailMasterKeyNotNull = detail => detail.VertragsgeberID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertragsgeber = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragsgeberSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Adresse and Vertrag rows once and links both sides of 'VertragsnehmerSet' without further queries.
        /// </summary>
        public static int PreloadVertragsnehmerSet(IUnitOfWork unitOfWork)
        {
            // Keyed by VertragsnehmerID and written through PreloadVertragsnehmer, so both Vertrag
            // relations can be filled from the same rows.
            return new PreloadDataAndNavProps<Adresse, Vertrag, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Adresse",
                NameDetail = "Vertrag",
                NameOfSet = "VertragsnehmerSet",
                DetailMasterKey = detail => detail.VertragsnehmerID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragsnehmerID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragsnehmerID,
                DetailMasterKeyNotNull = detail => detail.VertragsnehmerID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadVertragsnehmer = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragsnehmerSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the twelve set preloads one after another for the same unit of work and discards
        /// their return values; each is its own PreloadDataAndNavProps pass.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadBankverbindungSet(unitOfWork);
            PreloadBuchungSet(unitOfWork);
            PreloadCarMaKostenerfassungSet(unitOfWork);
            PreloadCarMaWartungSet(unitOfWork);
            PreloadCarMaVertragSet(unitOfWork);
            PreloadDokumentZuordnungSet(unitOfWork);
            PreloadVertragZuordnungSet(unitOfWork);
            PreloadKontoAdressIDSet(unitOfWork);
            PreloadKontoAdresseID2Set(unitOfWork);
            PreloadTerminSet(unitOfWork);
            PreloadVertragsgeberSet(unitOfWork);
            PreloadVertragsnehmerSet(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
