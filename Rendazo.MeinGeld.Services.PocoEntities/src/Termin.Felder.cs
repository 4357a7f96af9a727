/*
 * Declares the backing fields, column widths and column-name constants of Termin, which its
 * properties, navigation fixups and reader code work on. Keys to other entities are mostly
 * nullable ints, with KontoID as a plain int, and the text columns have fixed maximum lengths
 * given as constants. The CFieldX strings name the table columns one to one and serve as keys
 * wherever a field is addressed by name, such as in change notifications.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class Termin
    {
        #region Fields

        /// <summary>
        /// Key as a plain int, so an unset id reads as 0.
        /// </summary>
        private int _terminID;
        private DateTime? _startDatum;
        private DateTime? _endDatum;
        private DateTime? _letzteAusfuehrung;
        /// <summary>
        /// Nullable flag: true, false or not set.
        /// </summary>
        private bool? _wocheMonat;
        private int? _turnus;
        private int? _anfangsTag;
        private string _titel;
        /// <summary>
        /// Backs Status, which TerminStatus exposes as an enum and reads as 0 when no value is
        /// stored.
        /// </summary>
        private int? _status;
        private string _orderID;
        private int? _vorlaufzeit;
        /// <summary>
        /// A separate nullable int column next to Status; TerminStatus does not read it.
        /// </summary>
        private int? _state;
        private DateTime? _nextTermin;
        private int? _nochFaellige;
        private bool? _nachfragen;
        /// <summary>
        /// The only foreign key here that is not nullable; FixupKonto writes 0 into it when the
        /// account is cleared, where the other keys get null.
        /// </summary>
        private int _kontoID;
        /// <summary>
        /// Key of the recipient address, read by both the Adresse reference and the AdresseID
        /// alias.
        /// </summary>
        private int? _empfAdresseID;
        /// <summary>
        /// Together with _empfKontonummer this decides HatBankverbindung and IsSepa; both must be
        /// non-empty for a bank connection to count.
        /// </summary>
        private string _empfBLZ;
        private string _empfKontonummer;
        private string _empfaenger;
        private string _empfaengerkonto;
        private int? _anzahlBuchungen;
        private DateTime? _einreichungsdatum;
        private int? _kennzeichnungID;
        /// <summary>
        /// Non-nullable flag, so a new Termin starts with false here.
        /// </summary>
        private bool _fixkosten;
        /// <summary>
        /// Plain int read by LocationEnum; any stored number casts to Buchungsstandort, whether or
        /// not the enum names it.
        /// </summary>
        private int _location;
        /// <summary>
        /// Plain int read by TypeEnum, cast to OrderType the same way as Location.
        /// </summary>
        private int _type;

        /// <summary>
        /// Maximum text lengths per column, e.g. 15 characters for EmpfBLZ, 100 for Empfaenger and
        /// 4000 for Notiz.
        /// </summary>
        public const int CEmpfBLZMaxLength = 15;
        public const int CEmpfKontonummerMaxLength = 50;
        public const int CEmpfaengerMaxLength = 100;
        public const int CNotizMaxLength = 4000;
        public const int CVerwendungszweckMaxLength = 255;
        public const int CTsErgaenzungMaxLength = 50;
        public const int CCreditorIdMaxLength = 150;
        public const int CMandateIdMaxLength = 150;
        public const int CEndToEndIDMaxLength = 150;
        public const int CDescriptorMaxLength = 255;

        /// <summary>
        /// Column names, one constant per column of the table, used wherever a field is addressed
        /// by name.
        /// </summary>
        public const string CFieldTerminID = "TerminID";
        public const string CFieldStartDatum = "StartDatum";
        public const string CFieldEndDatum = "EndDatum";
        public const string CFieldLetzteAusfuehrung = "LetzteAusfuehrung";
        public const string CFieldWocheMonat = "WocheMonat";
        public const string CFieldTurnus = "Turnus";
        public const string CFieldAnfangsTag = "AnfangsTag";
        public const string CFieldTitel = "Titel";
        public const string CFieldStatus = "Status";
        public const string CFieldOrderID = "OrderID";
        public const string CFieldVorlaufzeit = "Vorlaufzeit";
        public const string CFieldState = "State";
        public const string CFieldNextTermin = "NextTermin";
        public const string CFieldNochFaellige = "NochFaellige";
        public const string CFieldNachfragen = "Nachfragen";
        public const string CFieldKontoID = "KontoID";
        public const string CFieldEmpfAdresseID = "EmpfAdresseID";
        public const string CFieldEmpfBLZ = "EmpfBLZ";
        public const string CFieldEmpfKontonummer = "EmpfKontonummer";
        public const string CFieldEmpfaenger = "Empfaenger";
        public const string CFieldEmpfaengerkonto = "Empfaengerkonto";
        /// <summary>
        /// Five numbered category keys, one for each of Kategorie1 to Kategorie5.
        /// </summary>
        public const string CFieldKategorieID1 = "KategorieID1";
        public const string CFieldKategorieID2 = "KategorieID2";
        public const string CFieldKategorieID3 = "KategorieID3";
        public const string CFieldKategorieID4 = "KategorieID4";
        public const string CFieldKategorieID5 = "KategorieID5";
        public const string CFieldMWSTSatz = "MWSTSatz";
        public const string CFieldNotiz = "Notiz";
        public const string CFieldVerwendungszweck = "Verwendungszweck";
        public const string CFieldZAst = "ZAst";
        public const string CFieldSolZ = "SolZ";
        public const string CFieldGegenkontoID = "GegenkontoID";
        public const string CFieldSplittID = "SplittID";
        public const string CFieldTextSchluessel = "TextSchluessel";
        public const string CFieldTsErgaenzung = "TsErgaenzung";
        public const string CFieldLiquidProzent = "LiquidProzent";
        public const string CFieldLiquidBetrag = "LiquidBetrag";
        public const string CFieldLiquidStart = "LiquidStart";
        public const string CFieldLiquidEnd = "LiquidEnd";
        public const string CFieldLiquidDatum = "LiquidDatum";
        public const string CFieldLiquidActive = "LiquidActive";
        public const string CFieldBetragIstVariabel = "BetragIstVariabel";
        public const string CFieldBetrag = "Betrag";
        public const string CFieldVonBank = "VonBank";
        public const string CFieldVerweisID = "VerweisID";
        /// <summary>
        /// Row version column.
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldAnfangsTagBank = "AnfangsTagBank";
        public const string CFieldCreditorId = "CreditorId";
        public const string CFieldMandateDate = "MandateDate";
        public const string CFieldMandateId = "MandateId";
        public const string CFieldB2B = "B2B";
        public const string CFieldDirDebType = "DirDebType";
        public const string CFieldSammlerId = "SammlerId";
        public const string CFieldVertragID = "VertragID";
        public const string CFieldDeletable = "Deletable";
        public const string CFieldChangeable = "Changeable";
        public const string CFieldPainMessage = "PainMessage";
        public const string CFieldSuspendable = "Suspendable";
        public const string CFieldEndToEndID = "EndToEndID";
        public const string CFieldDescriptor = "Descriptor";
        public const string CFieldAnzahlBuchungen = "AnzahlBuchungen";
        public const string CFieldEinreichungsdatum = "Einreichungsdatum";
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldFixkosten = "Fixkosten";
        public const string CFieldLocation = "Location";
        public const string CFieldType = "Type";
        #endregion Fields

    }
}
