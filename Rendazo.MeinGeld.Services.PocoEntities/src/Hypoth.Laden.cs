/*
 * Maps the columns of a database result onto the fields of a Hypoth object and lazily loads its
 * related master and detail records. The first reader seen caches every column ordinal in static
 * Idx properties and in CFieldIdxDict, shared by all instances. After that,
 * InternalLoadDataFromReader only copies values by ordinal through PocoDataReader. A cleanup
 * delegate in PocoBase.CleanupList can set the cache back to null, and the next load then rebuilds
 * it. FPlanMaster, HypothFoerders and HypothSonders are fetched from repositories of the
 * UnitOfWork on first access, and the Reset and Preload members replace or drop those caches.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// HYPOTH hat mit FPlan eine 1-n Beziehung.
    /// </summary>
    public partial class Hypoth : HypothBase, IBaustein, IHypothPlain
    {
        #region Felder, deren Index gecached wird
        /// <summary>
        /// CAP-Gebühr in DEM
        /// </summary>
        public static int IdxCAPGebuehrDEM { get; private set; }

        /// <summary>
        /// CAP-Gebühr %Satz
        /// </summary>
        public static int IdxCAPGebuehrProz { get; private set; }

        /// <summary>
        /// wird CAP-Gebuehr in Darlehenssumme mitfinanziert?
        /// </summary>
        public static int IdxCAPgebMitFinanz { get; private set; }

        /// <summary>
        /// CAP-Geb Abschlag
        /// </summary>
        public static int IdxCAPGebAbschlag { get; private set; }

        /// <summary>
        /// Sind am Zinsfestschreibungsende die Zinsen fällig?
        /// </summary>
        public static int IdxZinsEndfaellig { get; private set; }

        /// <summary>
        /// Verwendungszweck
        /// </summary>
        public static int IdxVerwendungszweck { get; private set; }

        /// <summary>
        /// Infotexte
        /// </summary>
        public static int IdxInfos { get; private set; }

        /// <summary>
        /// Notizen
        /// </summary>
        public static int IdxNotizen { get; private set; }

        /// <summary>
        /// Betrag der ersten Rate
        /// </summary>
        public static int IdxHoeheErsteRate { get; private set; }

        /// <summary>
        /// sind die Bereitstellungszinsen kumulativ?
        /// </summary>
        public static int IdxZinsKumulu { get; private set; }

        /// <summary>
        /// Bereitstellungszinsen ab
        /// </summary>
        public static int IdxBereitZinsAt { get; private set; }

        /// <summary>
        /// Sofortige Tilgung
        /// </summary>
        public static int IdxTilgSofort { get; private set; }

        /// <summary>
        /// Verrechnungsdatum der Tilgung
        /// </summary>
        public static int IdxTilgVerrechDate { get; private set; }

        /// <summary>
        /// TMN-Termin
        /// </summary>
        public static int IdxTMNTermin { get; private set; }

        /// <summary>
        /// Tilgungstermin
        /// </summary>
        public static int IdxTilgTermin { get; private set; }

        /// <summary>
        /// gibt die Restschuld zu Beginn der Rate an
        /// </summary>
        public static int IdxRateRestschuld { get; private set; }

        /// <summary>
        /// Zins nach der Zinsfestschreibung
        /// </summary>
        public static int IdxZinsNachFest { get; private set; }

        /// <summary>
        /// Art der Zinsberechnung des Kredits
        /// </summary>
        public static int IdxUsance { get; private set; }

        /// <summary>
        /// Informationen zu den laufenden Gebühren
        /// </summary>
        public static int IdxLfdGeb { get; private set; }

        /// <summary>
        /// Informationen zu den Gebührenbeginn
        /// </summary>
        public static int IdxLfdGebBeginn { get; private set; }

        /// <summary>
        /// Informationen zu den Gebührenintervall
        /// </summary>
        public static int IdxLfdGebIntervall { get; private set; }

        /// <summary>
        /// Informationen zu den laufenden Gebühren
        /// </summary>
        public static int IdxLfdGebMitFinaz { get; private set; }

        /// <summary>
        /// Tilgungsfreistellung
        /// </summary>
        public static int IdxTilgungsFrei { get; private set; }

        /// <summary>
        /// zweite laufende Gebühr
        /// </summary>
        public static int IdxLfdGeb2 { get; private set; }

        /// <summary>
        /// zweite laufende Gebühr, Beginn-Datum
        /// </summary>
        public static int IdxLfdGebBeginn2 { get; private set; }

        /// <summary>
        /// zweite laufende Gebühr, Intervall
        /// </summary>
        public static int IdxLfdGebIntervall2 { get; private set; }

        /// <summary>
        /// zweite laufende Gebühr, Mitfinanzieren ja/nein
        /// </summary>
        public static int IdxLfdGebMitFinaz2 { get; private set; }

        /// <summary>
        /// Informationen zu den einmaligen Gebühren
        /// </summary>
        public static int IdxEinGeb { get; private set; }

        /// <summary>
        /// Informationen zu den einmaligen Gebühren
        /// </summary>
        public static int IdxEinGebMitFinaz { get; private set; }

        /// <summary>
        /// Informationen zu den einmaligen Gebühren
        /// </summary>
        public static int IdxEinGebZuschlag { get; private set; }

        /// <summary>
        /// zweite einmalige Gebühr
        /// </summary>
        public static int IdxEinGeb2 { get; private set; }

        /// <summary>
        /// zweite einmaligen Gebühr Mitfinanzieren ja/nein
        /// </summary>
        public static int IdxEinGebMitFinaz2 { get; private set; }

        /// <summary>
        /// zweite einmaligen Gebühr
        /// </summary>
        public static int IdxEinGebZuschlag2 { get; private set; }

        /// <summary>
        /// Intervall für laufende Gebühren des Kontos
        /// </summary>
        public static int IdxKtoGebIntervall { get; private set; }

        /// <summary>
        /// TimeStamp
        /// </summary>
        public static int IdxSSMA_TimeStamp { get; private set; }
        #endregion

        #region Felder, deren Index gecached wird - Methoden für die Service-Schicht
        /// <summary>
        /// Das Dictionary, das die Indices der einzelnen Felder enthält.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Liefert das Dictionary, das den Index der Felder liefert.
        /// </summary>
        /// <returns>Das Dictioanary, das die Indices der einzelnen Felder enthält.</returns>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            // Returns the shared static dictionary as it stands, so it is null until
            // InitFieldIdxDict has run and again after the cleanup delegate has cleared it.
            return CFieldIdxDict;
        }


        /// <summary>
        /// initialisiert der Index für die Felder, wenn noch nicht geschehen, ansonsten wird nichts weiter unternommen!
        /// </summary>
        /// <param name="reader">Datenbank-Result</param>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Ordinals are computed once per type, not per reader, so every later reader must
            // return the columns in the same positions as the first one.
            if (CFieldIdxDict != null)
            {
                return;
            }

            // The null check comes after the cache check, so a null reader is accepted without
            // error whenever the cache already exists.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Each build adds one delegate to the shared list; invoking it sets CFieldIdxDict to
            // null, which makes the next InternalLoadDataFromReader call rebuild every ordinal
            // from its reader.
            PocoClassCleanup cleanup = delegate { CFieldIdxDict = null; };
            PocoBase.CleanupList.Add(cleanup);

            // The dictionary is assigned before it is filled. If GetOrdinal throws for a column
            // the reader lacks, the dictionary keeps only the entries added so far, and the early
            // return above skips the rebuild on later calls.
            CFieldIdxDict = new Dictionary<string, int>();

            // Each pair stores the same ordinal twice: in a static Idx property used by
            // InternalLoadDataFromReader and in the dictionary under the column name. For example,
            // if HypothID is the first selected column, IdxHypothID becomes 0. Dictionary.Add
            // throws on a repeated key, so every CField name must be distinct.
            IdxHypothID = reader.GetOrdinal(CFieldHypothID);
            CFieldIdxDict.Add(CFieldHypothID, IdxHypothID);
            IdxFPlanID = reader.GetOrdinal(CFieldFPlanID);
            CFieldIdxDict.Add(CFieldFPlanID, IdxFPlanID);
            IdxVariabel = reader.GetOrdinal(CFieldVariabel);
            CFieldIdxDict.Add(CFieldVariabel, IdxVariabel);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxInstitut = reader.GetOrdinal(CFieldInstitut);
            CFieldIdxDict.Add(CFieldInstitut, IdxInstitut);
            IdxNominalBetrag = reader.GetOrdinal(CFieldNominalBetrag);
            CFieldIdxDict.Add(CFieldNominalBetrag, IdxNominalBetrag);
            IdxNominalZins = reader.GetOrdinal(CFieldNominalZins);
            CFieldIdxDict.Add(CFieldNominalZins, IdxNominalZins);
            IdxAnfangstilgungProz = reader.GetOrdinal(CFieldAnfangstilgungProz);
            CFieldIdxDict.Add(CFieldAnfangstilgungProz, IdxAnfangstilgungProz);
            IdxAnfangsTilgungDEM = reader.GetOrdinal(CFieldAnfangsTilgungDEM);
            CFieldIdxDict.Add(CFieldAnfangsTilgungDEM, IdxAnfangsTilgungDEM);
            IdxVertragAbDate = reader.GetOrdinal(CFieldVertragAbDate);
            CFieldIdxDict.Add(CFieldVertragAbDate, IdxVertragAbDate);
            IdxErsteRateDate = reader.GetOrdinal(CFieldErsteRateDate);
            CFieldIdxDict.Add(CFieldErsteRateDate, IdxErsteRateDate);
            IdxVMNRatenTermin = reader.GetOrdinal(CFieldVMNRatenTermin);
            CFieldIdxDict.Add(CFieldVMNRatenTermin, IdxVMNRatenTermin);
            IdxRatenTermin = reader.GetOrdinal(CFieldRatenTermin);
            CFieldIdxDict.Add(CFieldRatenTermin, IdxRatenTermin);
            IdxVerrechnungsDate = reader.GetOrdinal(CFieldVerrechnungsDate);
            CFieldIdxDict.Add(CFieldVerrechnungsDate, IdxVerrechnungsDate);
            IdxVMNTermin = reader.GetOrdinal(CFieldVMNTermin);
            CFieldIdxDict.Add(CFieldVMNTermin, IdxVMNTermin);
            IdxTermin = reader.GetOrdinal(CFieldTermin);
            CFieldIdxDict.Add(CFieldTermin, IdxTermin);
            IdxZinsfestschriebung = reader.GetOrdinal(CFieldZinsfestschriebung);
            CFieldIdxDict.Add(CFieldZinsfestschriebung, IdxZinsfestschriebung);
            IdxTilgFreiMonate = reader.GetOrdinal(CFieldTilgFreiMonate);
            CFieldIdxDict.Add(CFieldTilgFreiMonate, IdxTilgFreiMonate);
            IdxDisagioBetrag = reader.GetOrdinal(CFieldDisagioBetrag);
            CFieldIdxDict.Add(CFieldDisagioBetrag, IdxDisagioBetrag);
            IdxDisagioProzent = reader.GetOrdinal(CFieldDisagioProzent);
            CFieldIdxDict.Add(CFieldDisagioProzent, IdxDisagioProzent);
            IdxMitFinanziert = reader.GetOrdinal(CFieldMitFinanziert);
            CFieldIdxDict.Add(CFieldMitFinanziert, IdxMitFinanziert);
            IdxKontenGebMitFinanz = reader.GetOrdinal(CFieldKontenGebMitFinanz);
            CFieldIdxDict.Add(CFieldKontenGebMitFinanz, IdxKontenGebMitFinanz);
            IdxKontoFuehrungsgebuehr = reader.GetOrdinal(CFieldKontoFuehrungsgebuehr);
            CFieldIdxDict.Add(CFieldKontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
            IdxKreditGebuehrDEM = reader.GetOrdinal(CFieldKreditGebuehrDEM);
            CFieldIdxDict.Add(CFieldKreditGebuehrDEM, IdxKreditGebuehrDEM);
            IdxKreditGebuehrProz = reader.GetOrdinal(CFieldKreditGebuehrProz);
            CFieldIdxDict.Add(CFieldKreditGebuehrProz, IdxKreditGebuehrProz);
            IdxKreditgebMitFinanz = reader.GetOrdinal(CFieldKreditgebMitFinanz);
            CFieldIdxDict.Add(CFieldKreditgebMitFinanz, IdxKreditgebMitFinanz);
            IdxKreditGebAbschlag = reader.GetOrdinal(CFieldKreditGebAbschlag);
            CFieldIdxDict.Add(CFieldKreditGebAbschlag, IdxKreditGebAbschlag);
            IdxWertermittlung = reader.GetOrdinal(CFieldWertermittlung);
            CFieldIdxDict.Add(CFieldWertermittlung, IdxWertermittlung);
            IdxRestschuldversicherung = reader.GetOrdinal(CFieldRestschuldversicherung);
            CFieldIdxDict.Add(CFieldRestschuldversicherung, IdxRestschuldversicherung);
            IdxSonstigeGebuehren = reader.GetOrdinal(CFieldSonstigeGebuehren);
            CFieldIdxDict.Add(CFieldSonstigeGebuehren, IdxSonstigeGebuehren);
            IdxBereitstellungsZinsen = reader.GetOrdinal(CFieldBereitstellungsZinsen);
            CFieldIdxDict.Add(CFieldBereitstellungsZinsen, IdxBereitstellungsZinsen);
            IdxBZinsfreieMonate = reader.GetOrdinal(CFieldBZinsfreieMonate);
            CFieldIdxDict.Add(CFieldBZinsfreieMonate, IdxBZinsfreieMonate);
            IdxTeilZuschlag = reader.GetOrdinal(CFieldTeilZuschlag);
            CFieldIdxDict.Add(CFieldTeilZuschlag, IdxTeilZuschlag);
            IdxTeilZinsZuschlag = reader.GetOrdinal(CFieldTeilZinsZuschlag);
            CFieldIdxDict.Add(CFieldTeilZinsZuschlag, IdxTeilZinsZuschlag);
            IdxAbloesung = reader.GetOrdinal(CFieldAbloesung);
            CFieldIdxDict.Add(CFieldAbloesung, IdxAbloesung);
            IdxAbloeseDBID = reader.GetOrdinal(CFieldAbloeseDBID);
            CFieldIdxDict.Add(CFieldAbloeseDBID, IdxAbloeseDBID);
            IdxAbloeseTyp = reader.GetOrdinal(CFieldAbloeseTyp);
            CFieldIdxDict.Add(CFieldAbloeseTyp, IdxAbloeseTyp);
            IdxTilgungsdarlehen = reader.GetOrdinal(CFieldTilgungsdarlehen);
            CFieldIdxDict.Add(CFieldTilgungsdarlehen, IdxTilgungsdarlehen);
            IdxVorfaelligGeb = reader.GetOrdinal(CFieldVorfaelligGeb);
            CFieldIdxDict.Add(CFieldVorfaelligGeb, IdxVorfaelligGeb);
            IdxVorfaelligDate = reader.GetOrdinal(CFieldVorfaelligDate);
            CFieldIdxDict.Add(CFieldVorfaelligDate, IdxVorfaelligDate);
            IdxCAPGebuehrDEM = reader.GetOrdinal(CFieldCAPGebuehrDEM);
            CFieldIdxDict.Add(CFieldCAPGebuehrDEM, IdxCAPGebuehrDEM);
            IdxCAPGebuehrProz = reader.GetOrdinal(CFieldCAPGebuehrProz);
            CFieldIdxDict.Add(CFieldCAPGebuehrProz, IdxCAPGebuehrProz);
            IdxCAPgebMitFinanz = reader.GetOrdinal(CFieldCAPgebMitFinanz);
            CFieldIdxDict.Add(CFieldCAPgebMitFinanz, IdxCAPgebMitFinanz);
            IdxCAPGebAbschlag = reader.GetOrdinal(CFieldCAPGebAbschlag);
            CFieldIdxDict.Add(CFieldCAPGebAbschlag, IdxCAPGebAbschlag);
            IdxZinsEndfaellig = reader.GetOrdinal(CFieldZinsEndfaellig);
            CFieldIdxDict.Add(CFieldZinsEndfaellig, IdxZinsEndfaellig);
            IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
            CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
            IdxInfos = reader.GetOrdinal(CFieldInfos);
            CFieldIdxDict.Add(CFieldInfos, IdxInfos);
            IdxNotizen = reader.GetOrdinal(CFieldNotizen);
            CFieldIdxDict.Add(CFieldNotizen, IdxNotizen);
            IdxHoeheErsteRate = reader.GetOrdinal(CFieldHoeheErsteRate);
            CFieldIdxDict.Add(CFieldHoeheErsteRate, IdxHoeheErsteRate);
            IdxZinsKumulu = reader.GetOrdinal(CFieldZinsKumulu);
            CFieldIdxDict.Add(CFieldZinsKumulu, IdxZinsKumulu);
            IdxBereitZinsAt = reader.GetOrdinal(CFieldBereitZinsAt);
            CFieldIdxDict.Add(CFieldBereitZinsAt, IdxBereitZinsAt);
            IdxTilgSofort = reader.GetOrdinal(CFieldTilgSofort);
            CFieldIdxDict.Add(CFieldTilgSofort, IdxTilgSofort);
            IdxTilgVerrechDate = reader.GetOrdinal(CFieldTilgVerrechDate);
            CFieldIdxDict.Add(CFieldTilgVerrechDate, IdxTilgVerrechDate);
            IdxTMNTermin = reader.GetOrdinal(CFieldTMNTermin);
            CFieldIdxDict.Add(CFieldTMNTermin, IdxTMNTermin);
            IdxTilgTermin = reader.GetOrdinal(CFieldTilgTermin);
            CFieldIdxDict.Add(CFieldTilgTermin, IdxTilgTermin);
            IdxRateRestschuld = reader.GetOrdinal(CFieldRateRestschuld);
            CFieldIdxDict.Add(CFieldRateRestschuld, IdxRateRestschuld);
            IdxZinsNachFest = reader.GetOrdinal(CFieldZinsNachFest);
            CFieldIdxDict.Add(CFieldZinsNachFest, IdxZinsNachFest);
            IdxUsance = reader.GetOrdinal(CFieldUsance);
            CFieldIdxDict.Add(CFieldUsance, IdxUsance);
            IdxLfdGeb = reader.GetOrdinal(CFieldLfdGeb);
            CFieldIdxDict.Add(CFieldLfdGeb, IdxLfdGeb);
            IdxLfdGebBeginn = reader.GetOrdinal(CFieldLfdGebBeginn);
            CFieldIdxDict.Add(CFieldLfdGebBeginn, IdxLfdGebBeginn);
            IdxLfdGebIntervall = reader.GetOrdinal(CFieldLfdGebIntervall);
            CFieldIdxDict.Add(CFieldLfdGebIntervall, IdxLfdGebIntervall);
            IdxLfdGebMitFinaz = reader.GetOrdinal(CFieldLfdGebMitFinaz);
            CFieldIdxDict.Add(CFieldLfdGebMitFinaz, IdxLfdGebMitFinaz);
            IdxTilgungsFrei = reader.GetOrdinal(CFieldTilgungsFrei);
            CFieldIdxDict.Add(CFieldTilgungsFrei, IdxTilgungsFrei);
            IdxLfdGeb2 = reader.GetOrdinal(CFieldLfdGeb2);
            CFieldIdxDict.Add(CFieldLfdGeb2, IdxLfdGeb2);
            IdxLfdGebBeginn2 = reader.GetOrdinal(CFieldLfdGebBeginn2);
            CFieldIdxDict.Add(CFieldLfdGebBeginn2, IdxLfdGebBeginn2);
            IdxLfdGebIntervall2 = reader.GetOrdinal(CFieldLfdGebIntervall2);
            CFieldIdxDict.Add(CFieldLfdGebIntervall2, IdxLfdGebIntervall2);
            IdxLfdGebMitFinaz2 = reader.GetOrdinal(CFieldLfdGebMitFinaz2);
            CFieldIdxDict.Add(CFieldLfdGebMitFinaz2, IdxLfdGebMitFinaz2);
            IdxEinGeb = reader.GetOrdinal(CFieldEinGeb);
            CFieldIdxDict.Add(CFieldEinGeb, IdxEinGeb);
            IdxEinGebMitFinaz = reader.GetOrdinal(CFieldEinGebMitFinaz);
            CFieldIdxDict.Add(CFieldEinGebMitFinaz, IdxEinGebMitFinaz);
            IdxEinGebZuschlag = reader.GetOrdinal(CFieldEinGebZuschlag);
            CFieldIdxDict.Add(CFieldEinGebZuschlag, IdxEinGebZuschlag);
            IdxEinGeb2 = reader.GetOrdinal(CFieldEinGeb2);
            CFieldIdxDict.Add(CFieldEinGeb2, IdxEinGeb2);
            IdxEinGebMitFinaz2 = reader.GetOrdinal(CFieldEinGebMitFinaz2);
            CFieldIdxDict.Add(CFieldEinGebMitFinaz2, IdxEinGebMitFinaz2);
            IdxEinGebZuschlag2 = reader.GetOrdinal(CFieldEinGebZuschlag2);
            CFieldIdxDict.Add(CFieldEinGebZuschlag2, IdxEinGebZuschlag2);
            IdxKtoGebIntervall = reader.GetOrdinal(CFieldKtoGebIntervall);
            CFieldIdxDict.Add(CFieldKtoGebIntervall, IdxKtoGebIntervall);
            // This is the last ordinal stored; InternalLoadDataFromReader reads exactly the
            // columns registered here, in the same order.
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region internes Daten aus dem Reader initialisieren
        /// <summary>
        /// lädt die Felder des Hypotheken-Bausteines mit Daten aus dem Reader
        /// </summary>
        /// <param name="reader">Datenreader</param>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // InitFieldIdxDict checks the cache itself, so this test only skips the call; it must
            // run before any Idx property below is read, or those ordinals would still be unset.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // PocoDataReader wraps the current row; each SetValue call writes the column at the
            // given ordinal into the backing field passed by reference.
            PocoDataReader pocoReader = new PocoDataReader(reader);
            // The order of these calls need not match the column order in the query, because each
            // ordinal was looked up by column name.
            pocoReader.SetValue(ref _hypothID, IdxHypothID);
            pocoReader.SetValue(ref _fPlanID, IdxFPlanID);
            pocoReader.SetValue(ref _variabel, IdxVariabel);
            pocoReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            pocoReader.SetValue(ref _institut, IdxInstitut);
            pocoReader.SetValue(ref _nominalBetrag, IdxNominalBetrag);
            pocoReader.SetValue(ref _nominalZins, IdxNominalZins);
            pocoReader.SetValue(ref _anfangstilgungProz, IdxAnfangstilgungProz);
            pocoReader.SetValue(ref _anfangsTilgungDEM, IdxAnfangsTilgungDEM);
            pocoReader.SetValue(ref _vertragAbDate, IdxVertragAbDate);
            pocoReader.SetValue(ref _ersteRateDate, IdxErsteRateDate);
            pocoReader.SetValue(ref _vMNRatenTermin, IdxVMNRatenTermin);
            pocoReader.SetValue(ref _ratenTermin, IdxRatenTermin);
            pocoReader.SetValue(ref _verrechnungsDate, IdxVerrechnungsDate);
            pocoReader.SetValue(ref _vMNTermin, IdxVMNTermin);
            pocoReader.SetValue(ref _termin, IdxTermin);
            pocoReader.SetValue(ref _zinsfestschriebung, IdxZinsfestschriebung);
            pocoReader.SetValue(ref _tilgFreiMonate, IdxTilgFreiMonate);
            pocoReader.SetValue(ref _disagioBetrag, IdxDisagioBetrag);
            pocoReader.SetValue(ref _disagioProzent, IdxDisagioProzent);
            pocoReader.SetValue(ref _mitFinanziert, IdxMitFinanziert);
            pocoReader.SetValue(ref _kontenGebMitFinanz, IdxKontenGebMitFinanz);
            pocoReader.SetValue(ref _kontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
            pocoReader.SetValue(ref _kreditGebuehrDEM, IdxKreditGebuehrDEM);
            pocoReader.SetValue(ref _kreditGebuehrProz, IdxKreditGebuehrProz);
            pocoReader.SetValue(ref _kreditgebMitFinanz, IdxKreditgebMitFinanz);
            pocoReader.SetValue(ref _kreditGebAbschlag, IdxKreditGebAbschlag);
            pocoReader.SetValue(ref _wertermittlung, IdxWertermittlung);
            pocoReader.SetValue(ref _restschuldversicherung, IdxRestschuldversicherung);
            pocoReader.SetValue(ref _sonstigeGebuehren, IdxSonstigeGebuehren);
            pocoReader.SetValue(ref _bereitstellungsZinsen, IdxBereitstellungsZinsen);
            pocoReader.SetValue(ref _bZinsfreieMonate, IdxBZinsfreieMonate);
            pocoReader.SetValue(ref _teilZuschlag, IdxTeilZuschlag);
            pocoReader.SetValue(ref _teilZinsZuschlag, IdxTeilZinsZuschlag);
            pocoReader.SetValue(ref _abloesung, IdxAbloesung);
            pocoReader.SetValue(ref _abloeseDBID, IdxAbloeseDBID);
            pocoReader.SetValue(ref _abloeseTyp, IdxAbloeseTyp);
            pocoReader.SetValue(ref _tilgungsdarlehen, IdxTilgungsdarlehen);
            pocoReader.SetValue(ref _vorfaelligGeb, IdxVorfaelligGeb);
            pocoReader.SetValue(ref _vorfaelligDate, IdxVorfaelligDate);
            pocoReader.SetValue(ref _cAPGebuehrDEM, IdxCAPGebuehrDEM);
            pocoReader.SetValue(ref _cAPGebuehrProz, IdxCAPGebuehrProz);
            pocoReader.SetValue(ref _cAPgebMitFinanz, IdxCAPgebMitFinanz);
            pocoReader.SetValue(ref _cAPGebAbschlag, IdxCAPGebAbschlag);
            pocoReader.SetValue(ref _zinsEndfaellig, IdxZinsEndfaellig);
            pocoReader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
            pocoReader.SetValue(ref _infos, IdxInfos);
            pocoReader.SetValue(ref _notizen, IdxNotizen);
            pocoReader.SetValue(ref _hoeheErsteRate, IdxHoeheErsteRate);
            pocoReader.SetValue(ref _zinsKumulu, IdxZinsKumulu);
            pocoReader.SetValue(ref _bereitZinsAt, IdxBereitZinsAt);
            pocoReader.SetValue(ref _tilgSofort, IdxTilgSofort);
            pocoReader.SetValue(ref _tilgVerrechDate, IdxTilgVerrechDate);
            pocoReader.SetValue(ref _tMNTermin, IdxTMNTermin);
            pocoReader.SetValue(ref _tilgTermin, IdxTilgTermin);
            pocoReader.SetValue(ref _rateRestschuld, IdxRateRestschuld);
            pocoReader.SetValue(ref _zinsNachFest, IdxZinsNachFest);
            pocoReader.SetValue(ref _usance, IdxUsance);
            pocoReader.SetValue(ref _lfdGeb, IdxLfdGeb);
            pocoReader.SetValue(ref _lfdGebBeginn, IdxLfdGebBeginn);
            pocoReader.SetValue(ref _lfdGebIntervall, IdxLfdGebIntervall);
            pocoReader.SetValue(ref _lfdGebMitFinaz, IdxLfdGebMitFinaz);
            pocoReader.SetValue(ref _tilgungsFrei, IdxTilgungsFrei);
            pocoReader.SetValue(ref _lfdGeb2, IdxLfdGeb2);
            pocoReader.SetValue(ref _lfdGebBeginn2, IdxLfdGebBeginn2);
            pocoReader.SetValue(ref _lfdGebIntervall2, IdxLfdGebIntervall2);
            pocoReader.SetValue(ref _lfdGebMitFinaz2, IdxLfdGebMitFinaz2);
            pocoReader.SetValue(ref _einGeb, IdxEinGeb);
            pocoReader.SetValue(ref _einGebMitFinaz, IdxEinGebMitFinaz);
            pocoReader.SetValue(ref _einGebZuschlag, IdxEinGebZuschlag);
            pocoReader.SetValue(ref _einGeb2, IdxEinGeb2);
            pocoReader.SetValue(ref _einGebMitFinaz2, IdxEinGebMitFinaz2);
            pocoReader.SetValue(ref _einGebZuschlag2, IdxEinGebZuschlag2);
            pocoReader.SetValue(ref _ktoGebIntervall, IdxKtoGebIntervall);
            // The timestamp column is read like any other field and is stored in _sSMA_TimeStamp.
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        /// <summary>
        /// damit die HypothFörders werden neu geladen wenn man Sie wieder benötigt
        /// </summary>
        public void ResetHypothFoerders()
        {
            // Dropping the cached collection makes the next HypothFoerders access query the
            // repository again and attach a new CollectionChanged handler; this object no longer
            // holds the old collection.
            _hypothFoerders = null;
        }

        /// <summary>
        /// damit die HypothSonders werden neu geladen wenn man Sie wieder benötigt
        /// </summary>
        public void ResetHypothSonders()
        {
            // Same as ResetHypothFoerders, for the HypothSonders collection, which is rebuilt on
            // its next access.
            _hypothSonders = null;
        }
#region Navigator-Properties
        /// <summary>
        /// Navigator-Property for the 1:x relation - with lazy loading
        /// </summary>
        public virtual FPlanMaster FPlanMaster
        {
            get
            {
                // Reloads only when the setter is not running, a UnitOfWork exists, and the cache
                // is empty, belongs to another ID, or FPlanID is null. For example, a cached
                // master with ID 5 and FPlanID changed to 7 triggers a fetch of ID 7. Without a
                // UnitOfWork, the cached value, such as one set through PreloadFPlanMaster, is
                // returned unchanged.
                if (!lockFPlanMaster && UnitOfWork != null && (_fPlanMaster == null || _fPlanMaster.FPlanMasterID != FPlanID || !FPlanID.HasValue))
                {
                    if (FPlanID == null)
                    {
                        // A null FPlanID always clears the cached reference, even if a master
                        // object was set before.
                        _fPlanMaster = null;
                    }
                    else
                    {
                        // The cast cannot fail here because the null case is handled above.
                        _fPlanMaster = GetRepository<FPlanMaster>().GetById((int)FPlanID);
                    }
                }

                return _fPlanMaster;
            }

            set
            {
                // Reads through the getter, which may load from the repository, so prevValue is
                // the master currently related to this object and not just the raw field.
                FPlanMaster prevValue = FPlanMaster;
                // When the new value equals the previous one, nothing is done: no edit is started,
                // no fixup runs and no change is notified.
                if (prevValue != value)
                {
                    // The lock keeps the getter from replacing _fPlanMaster by a repository lookup
                    // on FPlanID while the new value is being set, because FPlanID may not match
                    // the new master yet.
                    lockFPlanMaster = true;
                    try
                    {
                        // The edit is begun before the field changes, so the state before the
                        // assignment is the one recorded.
                        BeginEdit<Hypoth>("");
                        _fPlanMaster = value;
                        
                        // Runs after the field holds the new value and gets the previous master,
                        // so both the old and the new relation are available to it.
                        FixupFPlanMaster(prevValue);
                        OnPropertyChanged(null, nameof(FPlanMaster));
                    }
                    finally
                    {
                        // The finally block releases the lock even when BeginEdit, the fixup or
                        // the notification throws; otherwise the getter would stop reloading for
                        // good.
                        lockFPlanMaster = false;
                    }
                }
            }
        }

        /// <summary>
        /// Preload navigation property. Used to set a value without database connection for tests.
        /// </summary>
        public FPlanMaster PreloadFPlanMaster
        {
            get
            {
                // Returns the field directly, with no lazy loading and no ID comparison.
                return _fPlanMaster;
            }

            set
            {
                // Sets the field with no BeginEdit, fixup or notification. The FPlanMaster getter
                // can still replace this value when a UnitOfWork is present and the ID differs
                // from FPlanID.
                _fPlanMaster = value;
            }
        }
#endregion

#region Navigator-Collections
        /// <summary>
        /// Gibt an, ob die HypothFörders des Hypothekenbausteines bereits geladen sind
        /// </summary>
        public bool HypothFoerdersNotNull => _hypothFoerders != null;
        
        /// <summary>
        /// Navigator-Collection for the 1:x relation, x-reltion - die HypothFörders des Hypothekenbausteines
        /// </summary>
        public virtual FixupCollection<HypothFoerder> HypothFoerders
        {
            get
            {
                // Loads once; later calls return the same collection until ResetHypothFoerders
                // sets the field back to null.
                if (_hypothFoerders == null)
                {
                    // Without a UnitOfWork, an empty collection is cached and stays empty even if
                    // a UnitOfWork is set later, until the collection is reset.
                    FixupCollection<HypothFoerder> tmp = new FixupCollection<HypothFoerder>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<HypothFoerder> rep = GetRepository<HypothFoerder>();
                        // A saved master is matched by foreign key; the ID is copied into a local
                        // int so the query lambda captures a plain value.
                        if (HasId())
                        {
                            int id = GetId();
                            List<HypothFoerder> liste = rep.Where(item => item.HypothID == id).ToList();
                            // The query is materialized with ToList before loading, and its count
                            // is passed along with the list.
                            tmp.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // For a master without an ID, only details that also have HypothID 0
                            // and reference this exact object are taken, so unsaved details of
                            // other unsaved masters are left out.
                            List<HypothFoerder> liste = rep.Where(item => item.HypothID == 0 && item.Hypoth == this).ToList();
                            tmp.Load(liste, true, true, liste.Count);
                        }
                    }

                    // The handler is attached after Load, so only changes made after loading reach
                    // FixupHypothFoerders.
                    tmp.CollectionChanged += FixupHypothFoerders;
                    _hypothFoerders = tmp;
                }

                return _hypothFoerders;
            }
        }

        /// <summary>
        /// Installs an already fetched list as the cached collection without any repository query,
        /// replacing whatever was cached. It differs from the lazy getter in the first flag passed
        /// to Load.
        /// </summary>
        private void PreloadHypothFoerders(List<HypothFoerder> liste)
        {
            FixupCollection<HypothFoerder> tmp = new FixupCollection<HypothFoerder>();
            tmp.Load(liste, false, true, liste.Count);
            tmp.CollectionChanged += FixupHypothFoerders;
            _hypothFoerders = tmp;
        }

        /// <summary>
        /// Bulk-loads the HypothFoerders of all Hypoth records through one helper, configured with
        /// the entity and set names plus key and comparison functions, and returns the int result
        /// of PreloadNavigationProperties.
        /// </summary>
        public static int PreloadHypothFoerders(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Hypoth, HypothFoerder, int?> helper = new PreloadDataAndNavProps<Hypoth, HypothFoerder, int?>();
            helper.UnitOfWork = unitOfWork;
            helper.NameMaster = "Hypoth";
            helper.NameDetail = "HypothFoerder";
            helper.NameOfSet = "HypothFoerders";
            // The detail key is the nullable HypothID; DetailMasterKeyNotNull is true only for
            // details whose HypothID has a value.
            helper.DetailMasterKey = detail => detail.HypothID;
            // GetId returns an int, compared with the nullable HypothID by lifted operators. For
            // master 3: HypothID 3 makes EqualFunc true, HypothID 2 makes GreaterFunc true, and a
            // null HypothID makes both false.
            helper.EqualFunc = (Hypoth master, HypothFoerder detail) => master.GetId() == detail.HypothID;
            helper.GreaterFunc = (Hypoth master, HypothFoerder detail) => master.GetId() > detail.HypothID;
            helper.DetailMasterKeyNotNull = detail => detail.HypothID != null;
            helper.SetNavPropFunc = (Hypoth master, HypothFoerder detail) =>
            {
                // Each matched detail gets its back-reference through PreloadHypoth.
                detail.PreloadHypoth = master;
            };
            helper.SetNavPropSetFunc = (Hypoth master, List<HypothFoerder> details) =>
            {
                // The static lambda can call the private instance method because it is declared in
                // the same class; it replaces the master's cached collection with the matched
                // details.
                master.PreloadHypothFoerders(details);
            };
            return helper.PreloadNavigationProperties();
        }

        /// <summary>
        /// Gibt an, ob die HypothSonders des Hypothekenbausteines bereits geladen sind
        /// </summary>
        public bool HypothSondersNotNull => _hypothSonders != null;
        
        /// <summary>
        /// Navigator-Collection for the 1:x relation, x-reltion - die HypothSonders des Hypothekenbausteines
        /// </summary>
        public virtual FixupCollection<HypothSonder> HypothSonders
        {
            get
            {
                // Loads once, exactly like HypothFoerders; later calls return the cache until
                // ResetHypothSonders clears it.
                if (_hypothSonders == null)
                {
                    // Without a UnitOfWork, an empty collection is cached and stays empty until
                    // the collection is reset.
                    FixupCollection<HypothSonder> tmp = new FixupCollection<HypothSonder>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<HypothSonder> rep = GetRepository<HypothSonder>();
                        // A saved master is matched by foreign key through a local copy of its ID.
                        if (HasId())
                        {
                            int id = GetId();
                            List<HypothSonder> liste = rep.Where(item => item.HypothID == id).ToList();
                            tmp.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // For a master without an ID, only details with HypothID 0 that
                            // reference this object are taken.
                            List<HypothSonder> liste = rep.Where(item => item.HypothID == 0 && item.Hypoth == this).ToList();
                            tmp.Load(liste, true, true, liste.Count);
                        }
                    }

                    // The handler is attached after loading, so only later changes to the
                    // collection reach FixupHypothSonders.
                    tmp.CollectionChanged += FixupHypothSonders;
                    _hypothSonders = tmp;
                }

                return _hypothSonders;
            }
        }
#endregion
    }
}
