/*
 * Maps a booking row between a database reader and the class's backing fields, copies one booking
 * onto another, and lazily resolves the related address and outbox entries through repositories.
 * On the first load, InitFieldIdxDict looks up each column's ordinal in the reader. It stores each
 * ordinal in a static index property and in a name-to-ordinal dictionary that every Buchung
 * instance shares. InternalLoadDataFromReader then reads every column by those cached ordinals. A
 * cleanup entry registered in PocoBase.CleanupList nulls the dictionary, so the next load rebuilds
 * it. The Adresse property and AusgangskorbSet only query repositories when a unit of work is
 * attached, and they cache what they find.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.Tools;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts.Enums;
using Rendazo.MeinGeld.LetsTrade.Contracts.ServiceContracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.ServiceContracts.Dummy;
using Rendazo.MeinGeld.LetsTrade.Contracts.ServiceContracts.LICENSE;
using Rendazo.MeinGeld.LetsTrade.Contracts.ServiceContracts.SaldenErmitteln;
using Rendazo.MeinGeld.LetsTrade.Contracts.ServiceContracts.Tabellen;
using Rendazo.MeinGeld.Services.Base.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.LicenseAccess.Interfaces;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities.CoreInterface;
using Rendazo.MeinGeld.Services.PocoEntities.GuiInterface;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Views;
using Rendazo.Utils;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Buchung : BuchungBase, IBuchungPlain, IAuswertungBuchung, IAuswertungBuchungNonNullProperties, IMarkablePoco, ISplitablePoco, IPocoWithDocument, IMergeable
    {
        /// <summary>
        /// Overwrites every listed backing field of the destination with this instance's value,
        /// including the row identity, so the destination ends up describing the same row. Fields
        /// are assigned directly, so no property setter, BeginEdit or change notification runs on
        /// the destination. The cached navigation fields such as _adresse and _ausgangskorbSet are
        /// not in the list, so the destination keeps its own cached related objects.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // The as-cast can yield null, and the following is-check is what guards it. A null
            // destination also fails that check, so it raises InvalidCastException rather than
            // ArgumentNullException. Subclasses of Buchung pass the check.
            Buchung destinationEntity = destination as Buchung;
            if (!(destination is Buchung))
            {
                throw new InvalidCastException();
            }

            // Copying the key first or last makes no difference, because no setter logic runs
            // between the assignments.
            destinationEntity._buchungID = _buchungID;
            destinationEntity._buchungsdatum = _buchungsdatum;
            destinationEntity._valuta = _valuta;
            destinationEntity._kontoID = _kontoID;
            destinationEntity._adresseID = _adresseID;
            destinationEntity._empfBLZ = _empfBLZ;
            destinationEntity._empfKontonummer = _empfKontonummer;
            destinationEntity._empfaenger = _empfaenger;
            destinationEntity._vorgang = _vorgang;
            destinationEntity._kategorieID1 = _kategorieID1;
            destinationEntity._kategorieID2 = _kategorieID2;
            destinationEntity._kategorieID3 = _kategorieID3;
            destinationEntity._kategorieID4 = _kategorieID4;
            destinationEntity._kategorieID5 = _kategorieID5;
            destinationEntity._autokategorieID1 = _autokategorieID1;
            destinationEntity._mWSTSatz = _mWSTSatz;
            destinationEntity._notiz = _notiz;
            destinationEntity._verwendungszweck = _verwendungszweck;
            destinationEntity._kurs = _kurs;
            destinationEntity._betragHauswaehrung = _betragHauswaehrung;
            destinationEntity._gelesen = _gelesen;
            destinationEntity._buchungstyp = _buchungstyp;
            destinationEntity._art = _art;
            destinationEntity._gegenkontoID = _gegenkontoID;
            destinationEntity._splittID = _splittID;
            destinationEntity._changed = _changed;
            destinationEntity._buchNummer = _buchNummer;
            destinationEntity._sammlerGuid = _sammlerGuid;
            destinationEntity._anzahlDokumente = _anzahlDokumente;
            destinationEntity._belegDruck = _belegDruck;
            destinationEntity._kontoauszugNr = _kontoauszugNr;
            destinationEntity._legitimiert = _legitimiert;
            destinationEntity._kennzeichnungID = _kennzeichnungID;
            destinationEntity._vorlagenName = _vorlagenName;
            destinationEntity._textSchluessel = _textSchluessel;
            destinationEntity._tSErgaenzung = _tSErgaenzung;
            destinationEntity._betrag = _betrag;
            destinationEntity._kursManuell = _kursManuell;
            destinationEntity._gegenBuchungID = _gegenBuchungID;
            destinationEntity._interneKontoauszugNr = _interneKontoauszugNr;
            destinationEntity._interneUmsatzabfrageNr = _interneUmsatzabfrageNr;
            destinationEntity._erinnerungID = _erinnerungID;
            destinationEntity._terminID = _terminID;
            destinationEntity._vertragID = _vertragID;
            destinationEntity._manuellErwartet = _manuellErwartet;
            destinationEntity._gKTransactionID = _gKTransactionID;
            destinationEntity._hash = _hash;
            destinationEntity._lTGrenztag = _lTGrenztag;
            destinationEntity._buchungstext = _buchungstext;
            destinationEntity._sSMA_TimeStamp = _sSMA_TimeStamp;
            destinationEntity._endToEndID = _endToEndID;
            destinationEntity._customerReference = _customerReference;
            destinationEntity._mandateReference = _mandateReference;
            destinationEntity._creditorID = _creditorID;
            destinationEntity._originatorID = _originatorID;
            destinationEntity._deviatingClient = _deviatingClient;
            destinationEntity._dirDebType = _dirDebType;
            destinationEntity._mandateDate = _mandateDate;
            destinationEntity._steuerRelevanz = _steuerRelevanz;
            destinationEntity._steuerAbschreibung = _steuerAbschreibung;
            destinationEntity._steuerAbschreibungsdauer = _steuerAbschreibungsdauer;
            destinationEntity._ktBuchungId = _ktBuchungId;
            destinationEntity._auswDate = _auswDate;
            destinationEntity._fixkosten = _fixkosten;
            destinationEntity._fbGuid = _fbGuid;
            destinationEntity._differentOriginator = _differentOriginator;
        }

        #region Field index properties

        /// <summary>
        /// Each Idx property holds the reader ordinal of one column and is shared by all instances.
        /// It is assigned only in InitFieldIdxDict and holds the int default 0 until then.
        /// </summary>
        public static int IdxBuchungID
        {
            get;
            private set;
        }

        public static int IdxBuchungsdatum
        {
            get;
            private set;
        }

        public static int IdxValuta
        {
            get;
            private set;
        }

        public static int IdxKontoID
        {
            get;
            private set;
        }

        public static int IdxAdresseID
        {
            get;
            private set;
        }

        public static int IdxEmpfBLZ
        {
            get;
            private set;
        }

        public static int IdxEmpfKontonummer
        {
            get;
            private set;
        }

        public static int IdxEmpfaenger
        {
            get;
            private set;
        }

        public static int IdxVorgang
        {
            get;
            private set;
        }

        public static int IdxKategorieID1
        {
            get;
            private set;
        }

        public static int IdxKategorieID2
        {
            get;
            private set;
        }

        public static int IdxKategorieID3
        {
            get;
            private set;
        }

        public static int IdxKategorieID4
        {
            get;
            private set;
        }

        public static int IdxKategorieID5
        {
            get;
            private set;
        }

        public static int IdxAutokategorieID1
        {
            get;
            private set;
        }

        public static int IdxMWSTSatz
        {
            get;
            private set;
        }

        public static int IdxNotiz
        {
            get;
            private set;
        }

        public static int IdxVerwendungszweck
        {
            get;
            private set;
        }

        public static int IdxKurs
        {
            get;
            private set;
        }

        public static int IdxBetragHauswaehrung
        {
            get;
            private set;
        }

        public static int IdxGelesen
        {
            get;
            private set;
        }

        public static int IdxBuchungstyp
        {
            get;
            private set;
        }

        public static int IdxArt
        {
            get;
            private set;
        }

        public static int IdxGegenkontoID
        {
            get;
            private set;
        }

        public static int IdxSplittID
        {
            get;
            private set;
        }

        /// <summary>
        /// The lowercase spelling matches the CFieldchanged column constant it is paired with in
        /// InitFieldIdxDict.
        /// </summary>
        public static int Idxchanged
        {
            get;
            private set;
        }

        public static int IdxBuchNummer
        {
            get;
            private set;
        }

        public static int IdxSammlerGuid
        {
            get;
            private set;
        }

        public static int IdxAnzahlDokumente
        {
            get;
            private set;
        }

        public static int IdxBelegDruck
        {
            get;
            private set;
        }

        public static int IdxKontoauszugNr
        {
            get;
            private set;
        }

        public static int IdxLegitimiert
        {
            get;
            private set;
        }

        public static int IdxKennzeichnungID
        {
            get;
            private set;
        }

        public static int IdxVorlagenName
        {
            get;
            private set;
        }

        public static int IdxTextSchluessel
        {
            get;
            private set;
        }

        public static int IdxTSErgaenzung
        {
            get;
            private set;
        }

        public static int IdxBetrag
        {
            get;
            private set;
        }

        public static int IdxKursManuell
        {
            get;
            private set;
        }

        public static int IdxGegenBuchungID
        {
            get;
            private set;
        }

        public static int IdxInterneKontoauszugNr
        {
            get;
            private set;
        }

        public static int IdxInterneUmsatzabfrageNr
        {
            get;
            private set;
        }

        public static int IdxErinnerungID
        {
            get;
            private set;
        }

        public static int IdxTerminID
        {
            get;
            private set;
        }

        public static int IdxVertragID
        {
            get;
            private set;
        }

        public static int IdxManuellErwartet
        {
            get;
            private set;
        }

        public static int IdxGKTransactionID
        {
            get;
            private set;
        }

        public static int IdxHash
        {
            get;
            private set;
        }

        public static int IdxLTGrenztag
        {
            get;
            private set;
        }

        public static int IdxBuchungstext
        {
            get;
            private set;
        }

        public static int IdxSSMA_TimeStamp
        {
            get;
            private set;
        }

        public static int IdxEndToEndID
        {
            get;
            private set;
        }

        public static int IdxCustomerReference
        {
            get;
            private set;
        }

        public static int IdxMandateReference
        {
            get;
            private set;
        }

        public static int IdxCreditorID
        {
            get;
            private set;
        }

        public static int IdxOriginatorID
        {
            get;
            private set;
        }

        public static int IdxDeviatingClient
        {
            get;
            private set;
        }

        public static int IdxDirDebType
        {
            get;
            private set;
        }

        public static int IdxMandateDate
        {
            get;
            private set;
        }

        public static int IdxSteuerRelevanz
        {
            get;
            private set;
        }

        public static int IdxSteuerAbschreibung
        {
            get;
            private set;
        }

        public static int IdxSteuerAbschreibungsdauer
        {
            get;
            private set;
        }

        public static int IdxKtBuchungId
        {
            get;
            private set;
        }

        public static int IdxAuswDate
        {
            get;
            private set;
        }

        public static int IdxFixkosten
        {
            get;
            private set;
        }

        public static int IdxFbGuid
        {
            get;
            private set;
        }

        public static int IdxDifferentOriginator
        {
            get;
            private set;
        }

        /// <summary>
        /// Shared column-name-to-ordinal map. Null means the ordinals have not been resolved yet,
        /// and InitFieldIdxDict uses exactly that test as its guard.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the shared map as it currently stands, which is null before the first reader has
        /// been processed or after cleanup has run.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Resolves all column ordinals once per class rather than once per row, so later row loads
        /// can read by index instead of by name.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The already-initialized check comes before the reader null check. A call with a null
            // reader therefore returns silently once the map exists, and throws only when
            // initialization is still pending.
            if (CFieldIdxDict != null)
            {
                return;
            }

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The cleanup lambda resets CFieldIdxDict to null, which makes the next
            // InternalLoadDataFromReader call run this method again against its reader.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            // Every column named by a CField constant must be present in the reader's result set.
            // DbDataReader.GetOrdinal throws for a name it cannot find. Dictionary.Add would also
            // throw if two constants held the same string.
            CFieldIdxDict = new Dictionary<string, int>();
            // Each step stores the ordinal twice: in the static property for direct use by
            // InternalLoadDataFromReader, and in the map under the column name. For example, if
            // BuchungID is the first selected column, IdxBuchungID becomes 0 and the map gets the
            // entry CFieldBuchungID to 0.
            IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
            CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
            IdxBuchungsdatum = reader.GetOrdinal(CFieldBuchungsdatum);
            CFieldIdxDict.Add(CFieldBuchungsdatum, IdxBuchungsdatum);
            IdxValuta = reader.GetOrdinal(CFieldValuta);
            CFieldIdxDict.Add(CFieldValuta, IdxValuta);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
            CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
            IdxEmpfBLZ = reader.GetOrdinal(CFieldEmpfBLZ);
            CFieldIdxDict.Add(CFieldEmpfBLZ, IdxEmpfBLZ);
            IdxEmpfKontonummer = reader.GetOrdinal(CFieldEmpfKontonummer);
            CFieldIdxDict.Add(CFieldEmpfKontonummer, IdxEmpfKontonummer);
            IdxEmpfaenger = reader.GetOrdinal(CFieldEmpfaenger);
            CFieldIdxDict.Add(CFieldEmpfaenger, IdxEmpfaenger);
            IdxVorgang = reader.GetOrdinal(CFieldVorgang);
            CFieldIdxDict.Add(CFieldVorgang, IdxVorgang);
            IdxKategorieID1 = reader.GetOrdinal(CFieldKategorieID1);
            CFieldIdxDict.Add(CFieldKategorieID1, IdxKategorieID1);
            IdxKategorieID2 = reader.GetOrdinal(CFieldKategorieID2);
            CFieldIdxDict.Add(CFieldKategorieID2, IdxKategorieID2);
            IdxKategorieID3 = reader.GetOrdinal(CFieldKategorieID3);
            CFieldIdxDict.Add(CFieldKategorieID3, IdxKategorieID3);
            IdxKategorieID4 = reader.GetOrdinal(CFieldKategorieID4);
            CFieldIdxDict.Add(CFieldKategorieID4, IdxKategorieID4);
            IdxKategorieID5 = reader.GetOrdinal(CFieldKategorieID5);
            CFieldIdxDict.Add(CFieldKategorieID5, IdxKategorieID5);
            IdxAutokategorieID1 = reader.GetOrdinal(CFieldAutokategorieID1);
            CFieldIdxDict.Add(CFieldAutokategorieID1, IdxAutokategorieID1);
            IdxMWSTSatz = reader.GetOrdinal(CFieldMWSTSatz);
            CFieldIdxDict.Add(CFieldMWSTSatz, IdxMWSTSatz);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz);
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
            CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
            IdxKurs = reader.GetOrdinal(CFieldKurs);
            CFieldIdxDict.Add(CFieldKurs, IdxKurs);
            IdxBetragHauswaehrung = reader.GetOrdinal(CFieldBetragHauswaehrung);
            CFieldIdxDict.Add(CFieldBetragHauswaehrung, IdxBetragHauswaehrung);
            IdxGelesen = reader.GetOrdinal(CFieldGelesen);
            CFieldIdxDict.Add(CFieldGelesen, IdxGelesen);
            IdxBuchungstyp = reader.GetOrdinal(CFieldBuchungstyp);
            CFieldIdxDict.Add(CFieldBuchungstyp, IdxBuchungstyp);
            IdxArt = reader.GetOrdinal(CFieldArt);
            CFieldIdxDict.Add(CFieldArt, IdxArt);
            IdxGegenkontoID = reader.GetOrdinal(CFieldGegenkontoID);
            CFieldIdxDict.Add(CFieldGegenkontoID, IdxGegenkontoID);
            IdxSplittID = reader.GetOrdinal(CFieldSplittID);
            CFieldIdxDict.Add(CFieldSplittID, IdxSplittID);
            Idxchanged = reader.GetOrdinal(CFieldchanged);
            CFieldIdxDict.Add(CFieldchanged, Idxchanged);
            IdxBuchNummer = reader.GetOrdinal(CFieldBuchNummer);
            CFieldIdxDict.Add(CFieldBuchNummer, IdxBuchNummer);
            IdxSammlerGuid = reader.GetOrdinal(CFieldSammlerGuid);
            CFieldIdxDict.Add(CFieldSammlerGuid, IdxSammlerGuid);
            IdxAnzahlDokumente = reader.GetOrdinal(CFieldAnzahlDokumente);
            CFieldIdxDict.Add(CFieldAnzahlDokumente, IdxAnzahlDokumente);
            IdxBelegDruck = reader.GetOrdinal(CFieldBelegDruck);
            CFieldIdxDict.Add(CFieldBelegDruck, IdxBelegDruck);
            IdxKontoauszugNr = reader.GetOrdinal(CFieldKontoauszugNr);
            CFieldIdxDict.Add(CFieldKontoauszugNr, IdxKontoauszugNr);
            IdxLegitimiert = reader.GetOrdinal(CFieldLegitimiert);
            CFieldIdxDict.Add(CFieldLegitimiert, IdxLegitimiert);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxVorlagenName = reader.GetOrdinal(CFieldVorlagenName);
            CFieldIdxDict.Add(CFieldVorlagenName, IdxVorlagenName);
            IdxTextSchluessel = reader.GetOrdinal(CFieldTextSchluessel);
            CFieldIdxDict.Add(CFieldTextSchluessel, IdxTextSchluessel);
            IdxTSErgaenzung = reader.GetOrdinal(CFieldTSErgaenzung);
            CFieldIdxDict.Add(CFieldTSErgaenzung, IdxTSErgaenzung);
            IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
            IdxKursManuell = reader.GetOrdinal(CFieldKursManuell);
            CFieldIdxDict.Add(CFieldKursManuell, IdxKursManuell);
            IdxGegenBuchungID = reader.GetOrdinal(CFieldGegenBuchungID);
            CFieldIdxDict.Add(CFieldGegenBuchungID, IdxGegenBuchungID);
            IdxInterneKontoauszugNr = reader.GetOrdinal(CFieldInterneKontoauszugNr);
            CFieldIdxDict.Add(CFieldInterneKontoauszugNr, IdxInterneKontoauszugNr);
            IdxInterneUmsatzabfrageNr = reader.GetOrdinal(CFieldInterneUmsatzabfrageNr);
            CFieldIdxDict.Add(CFieldInterneUmsatzabfrageNr, IdxInterneUmsatzabfrageNr);
            IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
            CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
            IdxTerminID = reader.GetOrdinal(CFieldTerminID);
            CFieldIdxDict.Add(CFieldTerminID, IdxTerminID);
            IdxVertragID = reader.GetOrdinal(CFieldVertragID);
            CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
            IdxManuellErwartet = reader.GetOrdinal(CFieldManuellErwartet);
            CFieldIdxDict.Add(CFieldManuellErwartet, IdxManuellErwartet);
            IdxGKTransactionID = reader.GetOrdinal(CFieldGKTransactionID);
            CFieldIdxDict.Add(CFieldGKTransactionID, IdxGKTransactionID);
            IdxHash = reader.GetOrdinal(CFieldHash);
            CFieldIdxDict.Add(CFieldHash, IdxHash);
            IdxLTGrenztag = reader.GetOrdinal(CFieldLTGrenztag);
            CFieldIdxDict.Add(CFieldLTGrenztag, IdxLTGrenztag);
            IdxBuchungstext = reader.GetOrdinal(CFieldBuchungstext);
            CFieldIdxDict.Add(CFieldBuchungstext, IdxBuchungstext);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxEndToEndID = reader.GetOrdinal(CFieldEndToEndID);
            CFieldIdxDict.Add(CFieldEndToEndID, IdxEndToEndID);
            IdxCustomerReference = reader.GetOrdinal(CFieldCustomerReference);
            CFieldIdxDict.Add(CFieldCustomerReference, IdxCustomerReference);
            IdxMandateReference = reader.GetOrdinal(CFieldMandateReference);
            CFieldIdxDict.Add(CFieldMandateReference, IdxMandateReference);
            IdxCreditorID = reader.GetOrdinal(CFieldCreditorID);
            CFieldIdxDict.Add(CFieldCreditorID, IdxCreditorID);
            IdxOriginatorID = reader.GetOrdinal(CFieldOriginatorID);
            CFieldIdxDict.Add(CFieldOriginatorID, IdxOriginatorID);
            IdxDeviatingClient = reader.GetOrdinal(CFieldDeviatingClient);
            CFieldIdxDict.Add(CFieldDeviatingClient, IdxDeviatingClient);
            IdxDirDebType = reader.GetOrdinal(CFieldDirDebType);
            CFieldIdxDict.Add(CFieldDirDebType, IdxDirDebType);
            IdxMandateDate = reader.GetOrdinal(CFieldMandateDate);
            CFieldIdxDict.Add(CFieldMandateDate, IdxMandateDate);
            IdxSteuerRelevanz = reader.GetOrdinal(CFieldSteuerRelevanz);
            CFieldIdxDict.Add(CFieldSteuerRelevanz, IdxSteuerRelevanz);
            IdxSteuerAbschreibung = reader.GetOrdinal(CFieldSteuerAbschreibung);
            CFieldIdxDict.Add(CFieldSteuerAbschreibung, IdxSteuerAbschreibung);
            IdxSteuerAbschreibungsdauer = reader.GetOrdinal(CFieldSteuerAbschreibungsdauer);
            CFieldIdxDict.Add(CFieldSteuerAbschreibungsdauer, IdxSteuerAbschreibungsdauer);
            IdxKtBuchungId = reader.GetOrdinal(CFieldKtBuchungId);
            CFieldIdxDict.Add(CFieldKtBuchungId, IdxKtBuchungId);
            IdxAuswDate = reader.GetOrdinal(CFieldAuswDate);
            CFieldIdxDict.Add(CFieldAuswDate, IdxAuswDate);
            IdxFixkosten = reader.GetOrdinal(CFieldFixkosten);
            CFieldIdxDict.Add(CFieldFixkosten, IdxFixkosten);
            IdxFbGuid = reader.GetOrdinal(CFieldFbGuid);
            CFieldIdxDict.Add(CFieldFbGuid, IdxFbGuid);
            IdxDifferentOriginator = reader.GetOrdinal(CFieldDifferentOriginator);
            CFieldIdxDict.Add(CFieldDifferentOriginator, IdxDifferentOriginator);
        }

        #endregion Field index properties

        /// <summary>
        /// Fills all backing fields of this instance from the current row of the reader. The
        /// ordinals come from the first reader processed after initialization or cleanup, and they
        /// are reused for every later reader. Every query feeding this method must therefore return
        /// the columns at the same positions.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Only the first call after startup or cleanup pays for the GetOrdinal lookups. Later
            // calls skip straight to reading.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // SetValue writes through a ref into each backing field, so the properties' setters,
            // edit tracking and change notifications are not triggered while a row is loaded.
            PocoDataReader preader = new PocoDataReader(reader);
            preader.SetValue(ref _buchungID, IdxBuchungID);
            preader.SetValue(ref _buchungsdatum, IdxBuchungsdatum);
            preader.SetValue(ref _valuta, IdxValuta);
            preader.SetValue(ref _kontoID, IdxKontoID);
            preader.SetValue(ref _adresseID, IdxAdresseID);
            preader.SetValue(ref _empfBLZ, IdxEmpfBLZ);
            preader.SetValue(ref _empfKontonummer, IdxEmpfKontonummer);
            preader.SetValue(ref _empfaenger, IdxEmpfaenger);
            preader.SetValue(ref _vorgang, IdxVorgang);
            preader.SetValue(ref _kategorieID1, IdxKategorieID1);
            preader.SetValue(ref _kategorieID2, IdxKategorieID2);
            preader.SetValue(ref _kategorieID3, IdxKategorieID3);
            preader.SetValue(ref _kategorieID4, IdxKategorieID4);
            preader.SetValue(ref _kategorieID5, IdxKategorieID5);
            preader.SetValue(ref _autokategorieID1, IdxAutokategorieID1);
            preader.SetValue(ref _mWSTSatz, IdxMWSTSatz);
            preader.SetValue(ref _notiz, IdxNotiz);
            preader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
            preader.SetValue(ref _kurs, IdxKurs);
            preader.SetValue(ref _betragHauswaehrung, IdxBetragHauswaehrung);
            preader.SetValue(ref _gelesen, IdxGelesen);
            preader.SetValue(ref _buchungstyp, IdxBuchungstyp);
            preader.SetValue(ref _art, IdxArt);
            preader.SetValue(ref _gegenkontoID, IdxGegenkontoID);
            preader.SetValue(ref _splittID, IdxSplittID);
            preader.SetValue(ref _changed, Idxchanged);
            preader.SetValue(ref _buchNummer, IdxBuchNummer);
            preader.SetValue(ref _sammlerGuid, IdxSammlerGuid);
            preader.SetValue(ref _anzahlDokumente, IdxAnzahlDokumente);
            preader.SetValue(ref _belegDruck, IdxBelegDruck);
            preader.SetValue(ref _kontoauszugNr, IdxKontoauszugNr);
            preader.SetValue(ref _legitimiert, IdxLegitimiert);
            preader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            preader.SetValue(ref _vorlagenName, IdxVorlagenName);
            preader.SetValue(ref _textSchluessel, IdxTextSchluessel);
            preader.SetValue(ref _tSErgaenzung, IdxTSErgaenzung);
            preader.SetValue(ref _betrag, IdxBetrag);
            preader.SetValue(ref _kursManuell, IdxKursManuell);
            preader.SetValue(ref _gegenBuchungID, IdxGegenBuchungID);
            preader.SetValue(ref _interneKontoauszugNr, IdxInterneKontoauszugNr);
            preader.SetValue(ref _interneUmsatzabfrageNr, IdxInterneUmsatzabfrageNr);
            preader.SetValue(ref _erinnerungID, IdxErinnerungID);
            preader.SetValue(ref _terminID, IdxTerminID);
            preader.SetValue(ref _vertragID, IdxVertragID);
            preader.SetValue(ref _manuellErwartet, IdxManuellErwartet);
            preader.SetValue(ref _gKTransactionID, IdxGKTransactionID);
            preader.SetValue(ref _hash, IdxHash);
            preader.SetValue(ref _lTGrenztag, IdxLTGrenztag);
            preader.SetValue(ref _buchungstext, IdxBuchungstext);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _endToEndID, IdxEndToEndID);
            preader.SetValue(ref _customerReference, IdxCustomerReference);
            preader.SetValue(ref _mandateReference, IdxMandateReference);
            preader.SetValue(ref _creditorID, IdxCreditorID);
            preader.SetValue(ref _originatorID, IdxOriginatorID);
            preader.SetValue(ref _deviatingClient, IdxDeviatingClient);
            preader.SetValue(ref _dirDebType, IdxDirDebType);
            preader.SetValue(ref _mandateDate, IdxMandateDate);
            preader.SetValue(ref _steuerRelevanz, IdxSteuerRelevanz);
            preader.SetValue(ref _steuerAbschreibung, IdxSteuerAbschreibung);
            preader.SetValue(ref _steuerAbschreibungsdauer, IdxSteuerAbschreibungsdauer);
            preader.SetValue(ref _ktBuchungId, IdxKtBuchungId);
            preader.SetValue(ref _auswDate, IdxAuswDate);
            preader.SetValue(ref _fixkosten, IdxFixkosten);
            preader.SetValue(ref _fbGuid, IdxFbGuid);
            preader.SetValue(ref _differentOriginator, IdxDifferentOriginator);
        }

        /// <summary>
        /// Drops the cached outbox collection, so the next AusgangskorbSet read re-queries the
        /// repository. The discarded collection keeps its FixupAusgangskorbSet subscription.
        /// </summary>
        public void ResetAusgangskorbSet()
        {
            _ausgangskorbSet = null;
        }

        /// <summary>
        /// Like the other Reset methods below, this only clears the named cached field reference
        /// and does nothing else.
        /// </summary>
        public void ResetCarMaKostenerfassungSet()
        {
            _carMaKostenerfassungSet = null;
        }

        public void ResetSplittBuchungSet()
        {
            _splittBuchungSet = null;
        }

        public void ResetDepotOrderSet()
        {
            _depotOrderSet = null;
        }

        public void ResetDokumentZuordnungSet()
        {
            _dokumentZuordnungSet = null;
        }

        public void ResetVDAutoBenzinSet()
        {
            _vDAutoBenzinSet = null;
        }

        /// <summary>
        /// Lazily resolves the address from AdresseID. The fetched object is cached in _adresse and
        /// reused as long as its key still matches AdresseID.
        /// </summary>
        public virtual Adresse Adresse
        {
            get
            {
                // With no unit of work attached, the cached _adresse is returned unchanged.
                // lockAdresse is true while the setter runs, so any read of Adresse during
                // FixupAdresse returns the freshly assigned object rather than re-resolving it
                // from a key that may still be the old one.
                if (!lockAdresse && UnitOfWork != null)
                {
                    // A fetch happens when nothing is cached or the cached address belongs to
                    // another key. For example, if AdresseID is 7 and the cached _adresse has
                    // AdresseID 5, address 7 is loaded. A null AdresseID clears the cache instead.
                    if ((_adresse == null || _adresse.AdresseID != AdresseID) && AdresseID.HasValue)
                    {
                        // HasValue was checked in the same condition, so the default is never
                        // actually used here.
                        int tempVar = AdresseID.GetValueOrDefault();
                        _adresse = GetRepository<Adresse>().GetById(tempVar);
                    }
                    else if (!AdresseID.HasValue)
                    {
                        _adresse = null;
                    }
                }

                return _adresse;
            }

            set
            {
                // Reading through the getter can itself query the repository to resolve the
                // current address before the comparison. When the value is unchanged, nothing is
                // edited or raised.
                Adresse oldValue = Adresse;
                if (oldValue != value)
                {
                    // The lock is set before any work starts, and the finally block clears it even
                    // if BeginEdit or FixupAdresse throws. Otherwise later reads would stop
                    // resolving from AdresseID.
                    lockAdresse = true;
                    try
                    {
                        // BeginEdit is called before _adresse changes, so it still sees the old
                        // state of the booking.
                        BeginEdit<Buchung>("");
                        _adresse = value;
                        FixupAdresse(oldValue);
                        // The change notification is raised only after the field and the fixup are
                        // done, so listeners observe the completed assignment.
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
        /// Gives raw access to the cached address, with no lookup, edit tracking, fixup or
        /// notification. This lets a caller attach an address it already holds. A later read of
        /// Adresse can still replace it if its key differs from AdresseID.
        /// </summary>
        public Adresse PreloadAdresse
        {
            get
            {
                return _adresse;
            }

            set
            {
                _adresse = value;
            }
        }

        /// <summary>
        /// Reports whether the outbox collection is already cached, without triggering the
        /// repository query that reading AusgangskorbSet would cause.
        /// </summary>
        public bool AusgangskorbSetNotNull
        {
            get
            {
                return _ausgangskorbSet != null;
            }
        }

        /// <summary>
        /// Builds and caches the outbox collection on first access. Later reads return the same
        /// instance until ResetAusgangskorbSet or PreloadAusgangskorbSet replaces it.
        /// </summary>
        public virtual FixupCollection<Ausgangskorb> AusgangskorbSet
        {
            get
            {
                if (_ausgangskorbSet == null)
                {
                    // Without a unit of work the collection stays empty, yet it is still cached.
                    // It remains empty on later reads until it is reset, even if a unit of work is
                    // attached afterwards.
                    FixupCollection<Ausgangskorb> temp = new FixupCollection<Ausgangskorb>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Ausgangskorb> repository = GetRepository<Ausgangskorb>();
                        // A persisted booking selects outbox entries by foreign key. For example,
                        // if GetId returns 42, every entry with BuchungID 42 is loaded.
                        if (HasId())
                        {
                            int tempId = GetId();
                            List<Ausgangskorb> list = repository.Where(item => item.BuchungID == tempId).ToList();
                            temp.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // An unsaved booking has no key yet. Entries are matched by BuchungID
                            // 0 together with a Buchung reference to this very instance, so
                            // entries belonging to other unsaved bookings are excluded.
                            List<Ausgangskorb> list = repository.Where(item => item.BuchungID == 0 && item.Buchung == this).ToList();
                            temp.Load(list, true, true, list.Count);
                        }
                    }

                    // The handler is subscribed only after Load, so change notifications raised
                    // during loading do not reach FixupAusgangskorbSet.
                    temp.CollectionChanged += FixupAusgangskorbSet;
                    _ausgangskorbSet = temp;
                }

                return _ausgangskorbSet;
            }
        }

        /// <summary>
        /// Installs a caller-supplied outbox list as the cached collection without querying. It
        /// replaces any existing cache unconditionally. It passes false as Load's second argument
        /// where the lazy getter passes true, and a null list fails at liste.Count.
        /// </summary>
        private void PreloadAusgangskorbSet(List<Ausgangskorb> liste)
        {
            FixupCollection<Ausgangskorb> temp = new FixupCollection<Ausgangskorb>();
            temp.Load(liste, false, true, liste.Count);
            temp.CollectionChanged += FixupAusgangskorbSet;
            _ausgangskorbSet = temp;
        }
    }
}
