/*
 * Caches, once per type, the position of every Konto column in a DbDataReader result, so that rows
 * can be read by ordinal instead of by name. InitFieldIdxDict runs against the first reader it is
 * given. For each column it asks the reader for the ordinal, stores it in a static Idx property,
 * and records the same name-to-ordinal pair in CFieldIdxDict, which GetFieldIdxDict returns to the
 * base class. The map stays in place until a cleanup entry registered in CleanupList sets it back
 * to null, and the next call then rebuilds it from a new reader. All of this state is static, so
 * every Konto instance shares one set of ordinals.
 */
using Rendazo.MeinGeld.Services.PocoEntities.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// The typesafe POCO entity for TABLE Konto.<br/>
    /// </summary>
    public partial class Konto : KontoBase, Interface.IPrognoseKonto, Interface.IPocoWithDocument, Rendazo.Banking.Adapter.Interfaces.IBankAccount, IKontoPlain
    {
        /// <summary>
        /// Each Idx property holds the zero-based column position that the reader reported for the
        /// CField column name of the same suffix. Until InitFieldIdxDict has run it keeps the int
        /// default of 0, so reading it too early points at the first column instead of failing.
        /// </summary>
        public static int IdxVerrechnungstyp { get; private set; }
        /// <summary>
        /// The setters are private, so only code inside Konto, here InitFieldIdxDict, can change
        /// these ordinals; other code can only read them.
        /// </summary>
        public static int IdxMinMaxStatus { get; private set; }
        public static int IdxMax { get; private set; }
        public static int IdxMin { get; private set; }
        public static int IdxVertragsabschluss { get; private set; }
        public static int IdxLaufzeit { get; private set; }
        public static int IdxLaufzeittyp { get; private set; }
        public static int IdxZahlungshaeufigkeit { get; private set; }
        public static int IdxKKHerausgeber { get; private set; }
        public static int IdxValidbis { get; private set; }
        public static int IdxNotrufnummer { get; private set; }
        public static int IdxJahresgebuehr { get; private set; }
        public static int IdxAbhebungsgebuehrBetrag { get; private set; }
        public static int IdxAbhebungsgebuehrProzent { get; private set; }
        public static int IdxAuslandsgebuehr { get; private set; }
        public static int IdxAbrechnungstag { get; private set; }
        public static int IdxKreditAnlageBetrag { get; private set; }
        public static int IdxDisagiotyp { get; private set; }
        public static int IdxDisagio { get; private set; }
        /// <summary>
        /// Like its neighbours, this value comes from the reader's own layout and not from this
        /// declaration order. If Laufenderbetrag were the 56th selected column, it would hold 55.
        /// </summary>
        public static int IdxLaufenderbetrag { get; private set; }
        public static int IdxTeilauszahlungsgebuehr { get; private set; }
        public static int IdxRestzahlung { get; private set; }
        public static int IdxAutoErzeugung { get; private set; }
        public static int IdxVerzinsungstyp { get; private set; }
        public static int IdxVerzinsungam { get; private set; }
        public static int IdxHypothek { get; private set; }
        public static int IdxKreditZinssteuer { get; private set; }
        public static int IdxKreditgebuehrtyp { get; private set; }
        public static int IdxKreditgebuehr { get; private set; }
        public static int IdxTilgungskategorieID { get; private set; }
        public static int IdxVLWann { get; private set; }
        public static int IdxVLBetrag { get; private set; }
        public static int IdxVLZahlungam { get; private set; }
        public static int IdxBestaetigung { get; private set; }
        public static int IdxUebernehmen { get; private set; }
        public static int IdxAktualisieren { get; private set; }
        public static int IdxMedium { get; private set; }
        public static int IdxAnzeigen { get; private set; }
        public static int IdxWertsteigerung1 { get; private set; }
        public static int IdxWertsteigerung2 { get; private set; }
        public static int IdxSammlerSeparat { get; private set; }
        public static int IdxFPlanMasterID { get; private set; }
        public static int IdxKreditId { get; private set; }
        public static int IdxKreditTyp { get; private set; }
        public static int IdxKreditAuto { get; private set; }
        public static int IdxKreditZvId { get; private set; }
        public static int IdxKontoAktiv { get; private set; }
        public static int IdxNewOrder { get; private set; }
        public static int IdxURL { get; private set; }
        public static int IdxAccountSetupData { get; private set; }
        public static int IdxAuszugOrdner { get; private set; }
        public static int IdxWaehrungID { get; private set; }
        public static int IdxWaehrungSymbol { get; private set; }
        public static int IdxLetzteKtoAuszugNr { get; private set; }
        public static int IdxInstitutsMeldungMD5 { get; private set; }
        public static int IdxAutoBestandsabfrage { get; private set; }
        public static int IdxGKInterneID { get; private set; }
        public static int IdxGKMaxBetrag { get; private set; }
        public static int IdxGKLimit { get; private set; }
        public static int IdxGKKartentyp { get; private set; }
        public static int IdxShortCut { get; private set; }
        public static int IdxKennzeichnungID { get; private set; }
        public static int IdxErinnerungID { get; private set; }
        public static int IdxIBAN { get; private set; }
        public static int IdxBIC { get; private set; }
        public static int IdxKontaktID { get; private set; }
        public static int IdxHBCIName { get; private set; }
        public static int IdxUAKeinBisDatum { get; private set; }
        public static int IdxAktualisierenBestand { get; private set; }
        public static int IdxAktualisierenBoerse { get; private set; }
        public static int IdxBankKontonummer { get; private set; }
        public static int IdxFavorit { get; private set; }
        /// <summary>
        /// The ordinal is cached here like any scalar column's; this property holds only the column
        /// position, not the column's contents.
        /// </summary>
        public static int IdxBlob { get; private set; }
        public static int IdxTANMedium { get; private set; }
        public static int IdxSicherheitsfunktion { get; private set; }
        public static int IdxKontotickerAktiv { get; private set; }
        public static int IdxBSEAktiv { get; private set; }
        public static int IdxIgnoreForBudget { get; private set; }
        public static int IdxUmsaetzeAmGrenztag { get; private set; }
        public static int IdxLetzteAktualisierungAm { get; private set; }
        public static int IdxHBCIVersion { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSettings { get; private set; }
        public static int IdxAgreedServerBanking { get; private set; }
        public static int IdxBatchBooking { get; private set; }
        public static int IdxPinBezeichnung { get; private set; }
        public static int IdxAusgleichErstellen { get; private set; }
        public static int IdxCID { get; private set; }
        public static int IdxHandlePortfolioMethod { get; private set; }
        public static int IdxHandleDevisenMethod { get; private set; }
        public static int IdxCreditorId { get; private set; }
        public static int IdxGegenbuchungErzeugen { get; private set; }
        public static int IdxContactID { get; private set; }
        public static int IdxAdditional { get; private set; }
        public static int IdxAutoAccountStatementOption { get; private set; }
        public static int IdxAutoAccountStatementTime { get; private set; }
        public static int IdxLastAutoAccountStatement { get; private set; }
        public static int IdxFbGuid { get; private set; }
        public static int IdxUserBankname { get; private set; }
        public static int IdxSaldoDifferenceFutureBookings { get; private set; }
        /// <summary>
        /// This is the last ordinal declared here, and it is assigned at the very end of
        /// InitFieldIdxDict. A new column needs both a property here and a matching GetOrdinal/Add
        /// pair below, because a property without a pair silently stays 0.
        /// </summary>
        public static int IdxAddNonBookedToProgrammSaldo { get; private set; }

        /// <summary>
        /// Maps each column name constant to its ordinal, for example the KontoID name to 0 when
        /// KontoID is the first selected column. Null means it was never built or has been reset by
        /// the cleanup. Once it is non-null it also serves as the already-initialised flag checked
        /// at the start of InitFieldIdxDict. It uses the default string comparer, so lookups are
        /// case-sensitive.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Returns the shared static map itself, so the base class gets null before the first
        /// initialisation and sees any rebuilt map at once.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict() => CFieldIdxDict;

        /// <summary>
        /// Builds the column map from the reader's result-set layout. It only calls GetOrdinal and
        /// does not move the reader between rows. The cached ordinals are reused for every later
        /// reader, so later queries must return the Konto columns in the same order. For example,
        /// if the first query put KontoID at position 0, IdxKontoID stays 0 for every following
        /// read.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The non-null check comes before the argument check. Once the map exists, even a null
            // reader is ignored and the method returns without changing anything.
            if (CFieldIdxDict != null)
                return;

            // This is reached only while the map is still unbuilt. A null reader then throws
            // before any static state has been touched.
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            // The cleanup is registered before the map is created. Its delegate only sets
            // CFieldIdxDict to null and leaves the Idx properties at their last values; those are
            // overwritten when the next call rebuilds the map. Each rebuild registers one more
            // such entry.
            CleanupList.Add(new Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoClassCleanup(delegate
            {
                CFieldIdxDict = null;
            }));

            // Assigning the empty dictionary here makes any later call take the early return, even
            // while the Add calls below are still filling it.
            CFieldIdxDict = new Dictionary<string, int>();

			// Each pair of lines resolves one column. GetOrdinal looks the name up in the reader's
			// result set and throws an IndexOutOfRangeException if the query did not select that
			// column. The ordinal is then stored in the Idx property and added to the dictionary
			// under the same name.
			IdxKontoID = reader.GetOrdinal(CFieldKontoID);
			// Dictionary.Add throws an ArgumentException on a key that is already present. Two
			// CField constants with the same text would therefore stop initialisation here instead
			// of overwriting an earlier ordinal.
			CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
			// The order of these pairs has no effect on the resulting values, because each ordinal
			// is looked up by name in the reader and not taken from its place in this list.
			IdxKontotypID = reader.GetOrdinal(CFieldKontotypID);
			CFieldIdxDict.Add(CFieldKontotypID, IdxKontotypID);
			// Worked example: if the reader's columns start with KontoID, KontotypID, BLZ in that
			// order, this yields IdxBLZ = 2 and adds the pair of the BLZ name and 2.
			IdxBLZ = reader.GetOrdinal(CFieldBLZ);
			CFieldIdxDict.Add(CFieldBLZ, IdxBLZ);
			IdxKontonummer = reader.GetOrdinal(CFieldKontonummer);
			CFieldIdxDict.Add(CFieldKontonummer, IdxKontonummer);
			IdxKontoname = reader.GetOrdinal(CFieldKontoname);
			CFieldIdxDict.Add(CFieldKontoname, IdxKontoname);
			IdxKontowaehrung = reader.GetOrdinal(CFieldKontowaehrung);
			CFieldIdxDict.Add(CFieldKontowaehrung, IdxKontowaehrung);
			IdxHBCIUnterkonto = reader.GetOrdinal(CFieldHBCIUnterkonto);
			CFieldIdxDict.Add(CFieldHBCIUnterkonto, IdxHBCIUnterkonto);
			IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
			CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
			IdxAdresseID2 = reader.GetOrdinal(CFieldAdresseID2);
			CFieldIdxDict.Add(CFieldAdresseID2, IdxAdresseID2);
			IdxEroeffnungssaldo = reader.GetOrdinal(CFieldEroeffnungssaldo);
			CFieldIdxDict.Add(CFieldEroeffnungssaldo, IdxEroeffnungssaldo);
			IdxKontostand = reader.GetOrdinal(CFieldKontostand);
			CFieldIdxDict.Add(CFieldKontostand, IdxKontostand);
			IdxOnlineZugang = reader.GetOrdinal(CFieldOnlineZugang);
			CFieldIdxDict.Add(CFieldOnlineZugang, IdxOnlineZugang);
			IdxOnlineZeitraum = reader.GetOrdinal(CFieldOnlineZeitraum);
			CFieldIdxDict.Add(CFieldOnlineZeitraum, IdxOnlineZeitraum);
			IdxAbgleichArt = reader.GetOrdinal(CFieldAbgleichArt);
			CFieldIdxDict.Add(CFieldAbgleichArt, IdxAbgleichArt);
			IdxAbgleichGenauigkeit = reader.GetOrdinal(CFieldAbgleichGenauigkeit);
			CFieldIdxDict.Add(CFieldAbgleichGenauigkeit, IdxAbgleichGenauigkeit);
			IdxSaldoVom = reader.GetOrdinal(CFieldSaldoVom);
			CFieldIdxDict.Add(CFieldSaldoVom, IdxSaldoVom);
			IdxLUAbfrage = reader.GetOrdinal(CFieldLUAbfrage);
			CFieldIdxDict.Add(CFieldLUAbfrage, IdxLUAbfrage);
			IdxBankkontostand = reader.GetOrdinal(CFieldBankkontostand);
			CFieldIdxDict.Add(CFieldBankkontostand, IdxBankkontostand);
			IdxGegenkontoID = reader.GetOrdinal(CFieldGegenkontoID);
			CFieldIdxDict.Add(CFieldGegenkontoID, IdxGegenkontoID);
			IdxZinskategorieID = reader.GetOrdinal(CFieldZinskategorieID);
			CFieldIdxDict.Add(CFieldZinskategorieID, IdxZinskategorieID);
			IdxDispolimit = reader.GetOrdinal(CFieldDispolimit);
			CFieldIdxDict.Add(CFieldDispolimit, IdxDispolimit);
			IdxDispozins = reader.GetOrdinal(CFieldDispozins);
			CFieldIdxDict.Add(CFieldDispozins, IdxDispozins);
			IdxHabenZins = reader.GetOrdinal(CFieldHabenZins);
			CFieldIdxDict.Add(CFieldHabenZins, IdxHabenZins);
			IdxSollZins = reader.GetOrdinal(CFieldSollZins);
			CFieldIdxDict.Add(CFieldSollZins, IdxSollZins);
			IdxKontofuehrungsgebuehr = reader.GetOrdinal(CFieldKontofuehrungsgebuehr);
			CFieldIdxDict.Add(CFieldKontofuehrungsgebuehr, IdxKontofuehrungsgebuehr);
			IdxMwstVorgabe = reader.GetOrdinal(CFieldMwstVorgabe);
			CFieldIdxDict.Add(CFieldMwstVorgabe, IdxMwstVorgabe);
			IdxFreistellungssumme = reader.GetOrdinal(CFieldFreistellungssumme);
			CFieldIdxDict.Add(CFieldFreistellungssumme, IdxFreistellungssumme);
			IdxKontobeschreibung = reader.GetOrdinal(CFieldKontobeschreibung);
			CFieldIdxDict.Add(CFieldKontobeschreibung, IdxKontobeschreibung);
			// Because the properties are static, each assignment here changes the value seen by
			// every Konto instance at once, including instances created before this call.
			IdxVerrechnungstyp = reader.GetOrdinal(CFieldVerrechnungstyp);
			CFieldIdxDict.Add(CFieldVerrechnungstyp, IdxVerrechnungstyp);
			IdxMinMaxStatus = reader.GetOrdinal(CFieldMinMaxStatus);
			CFieldIdxDict.Add(CFieldMinMaxStatus, IdxMinMaxStatus);
			IdxMax = reader.GetOrdinal(CFieldMax);
			CFieldIdxDict.Add(CFieldMax, IdxMax);
			IdxMin = reader.GetOrdinal(CFieldMin);
			CFieldIdxDict.Add(CFieldMin, IdxMin);
			IdxVertragsabschluss = reader.GetOrdinal(CFieldVertragsabschluss);
			CFieldIdxDict.Add(CFieldVertragsabschluss, IdxVertragsabschluss);
			IdxLaufzeit = reader.GetOrdinal(CFieldLaufzeit);
			CFieldIdxDict.Add(CFieldLaufzeit, IdxLaufzeit);
			IdxLaufzeittyp = reader.GetOrdinal(CFieldLaufzeittyp);
			CFieldIdxDict.Add(CFieldLaufzeittyp, IdxLaufzeittyp);
			IdxZahlungshaeufigkeit = reader.GetOrdinal(CFieldZahlungshaeufigkeit);
			CFieldIdxDict.Add(CFieldZahlungshaeufigkeit, IdxZahlungshaeufigkeit);
			IdxKKHerausgeber = reader.GetOrdinal(CFieldKKHerausgeber);
			CFieldIdxDict.Add(CFieldKKHerausgeber, IdxKKHerausgeber);
			IdxValidbis = reader.GetOrdinal(CFieldValidbis);
			CFieldIdxDict.Add(CFieldValidbis, IdxValidbis);
			IdxNotrufnummer = reader.GetOrdinal(CFieldNotrufnummer);
			CFieldIdxDict.Add(CFieldNotrufnummer, IdxNotrufnummer);
			IdxJahresgebuehr = reader.GetOrdinal(CFieldJahresgebuehr);
			CFieldIdxDict.Add(CFieldJahresgebuehr, IdxJahresgebuehr);
			IdxAbhebungsgebuehrBetrag = reader.GetOrdinal(CFieldAbhebungsgebuehrBetrag);
			CFieldIdxDict.Add(CFieldAbhebungsgebuehrBetrag, IdxAbhebungsgebuehrBetrag);
			IdxAbhebungsgebuehrProzent = reader.GetOrdinal(CFieldAbhebungsgebuehrProzent);
			CFieldIdxDict.Add(CFieldAbhebungsgebuehrProzent, IdxAbhebungsgebuehrProzent);
			IdxAuslandsgebuehr = reader.GetOrdinal(CFieldAuslandsgebuehr);
			CFieldIdxDict.Add(CFieldAuslandsgebuehr, IdxAuslandsgebuehr);
			IdxAbrechnungstag = reader.GetOrdinal(CFieldAbrechnungstag);
			CFieldIdxDict.Add(CFieldAbrechnungstag, IdxAbrechnungstag);
			IdxKreditAnlageBetrag = reader.GetOrdinal(CFieldKreditAnlageBetrag);
			CFieldIdxDict.Add(CFieldKreditAnlageBetrag, IdxKreditAnlageBetrag);
			IdxDisagiotyp = reader.GetOrdinal(CFieldDisagiotyp);
			CFieldIdxDict.Add(CFieldDisagiotyp, IdxDisagiotyp);
			// The value depends only on where the query placed the column. With sixty columns
			// ahead of Disagio in the result set, IdxDisagio becomes 60.
			IdxDisagio = reader.GetOrdinal(CFieldDisagio);
			CFieldIdxDict.Add(CFieldDisagio, IdxDisagio);
			IdxLaufenderbetrag = reader.GetOrdinal(CFieldLaufenderbetrag);
			CFieldIdxDict.Add(CFieldLaufenderbetrag, IdxLaufenderbetrag);
			IdxTeilauszahlungsgebuehr = reader.GetOrdinal(CFieldTeilauszahlungsgebuehr);
			CFieldIdxDict.Add(CFieldTeilauszahlungsgebuehr, IdxTeilauszahlungsgebuehr);
			IdxRestzahlung = reader.GetOrdinal(CFieldRestzahlung);
			CFieldIdxDict.Add(CFieldRestzahlung, IdxRestzahlung);
			IdxAutoErzeugung = reader.GetOrdinal(CFieldAutoErzeugung);
			CFieldIdxDict.Add(CFieldAutoErzeugung, IdxAutoErzeugung);
			IdxVerzinsungstyp = reader.GetOrdinal(CFieldVerzinsungstyp);
			CFieldIdxDict.Add(CFieldVerzinsungstyp, IdxVerzinsungstyp);
			IdxVerzinsungam = reader.GetOrdinal(CFieldVerzinsungam);
			CFieldIdxDict.Add(CFieldVerzinsungam, IdxVerzinsungam);
			IdxHypothek = reader.GetOrdinal(CFieldHypothek);
			CFieldIdxDict.Add(CFieldHypothek, IdxHypothek);
			IdxKreditZinssteuer = reader.GetOrdinal(CFieldKreditZinssteuer);
			CFieldIdxDict.Add(CFieldKreditZinssteuer, IdxKreditZinssteuer);
			IdxKreditgebuehrtyp = reader.GetOrdinal(CFieldKreditgebuehrtyp);
			CFieldIdxDict.Add(CFieldKreditgebuehrtyp, IdxKreditgebuehrtyp);
			IdxKreditgebuehr = reader.GetOrdinal(CFieldKreditgebuehr);
			CFieldIdxDict.Add(CFieldKreditgebuehr, IdxKreditgebuehr);
			IdxTilgungskategorieID = reader.GetOrdinal(CFieldTilgungskategorieID);
			CFieldIdxDict.Add(CFieldTilgungskategorieID, IdxTilgungskategorieID);
			IdxVLWann = reader.GetOrdinal(CFieldVLWann);
			CFieldIdxDict.Add(CFieldVLWann, IdxVLWann);
			IdxVLBetrag = reader.GetOrdinal(CFieldVLBetrag);
			CFieldIdxDict.Add(CFieldVLBetrag, IdxVLBetrag);
			IdxVLZahlungam = reader.GetOrdinal(CFieldVLZahlungam);
			CFieldIdxDict.Add(CFieldVLZahlungam, IdxVLZahlungam);
			IdxBestaetigung = reader.GetOrdinal(CFieldBestaetigung);
			CFieldIdxDict.Add(CFieldBestaetigung, IdxBestaetigung);
			IdxUebernehmen = reader.GetOrdinal(CFieldUebernehmen);
			CFieldIdxDict.Add(CFieldUebernehmen, IdxUebernehmen);
			IdxAktualisieren = reader.GetOrdinal(CFieldAktualisieren);
			CFieldIdxDict.Add(CFieldAktualisieren, IdxAktualisieren);
			IdxMedium = reader.GetOrdinal(CFieldMedium);
			CFieldIdxDict.Add(CFieldMedium, IdxMedium);
			IdxAnzeigen = reader.GetOrdinal(CFieldAnzeigen);
			CFieldIdxDict.Add(CFieldAnzeigen, IdxAnzeigen);
			// Wertsteigerung1 and Wertsteigerung2 are looked up as separate names, so each needs
			// its own distinct constant text to receive its own ordinal.
			IdxWertsteigerung1 = reader.GetOrdinal(CFieldWertsteigerung1);
			CFieldIdxDict.Add(CFieldWertsteigerung1, IdxWertsteigerung1);
			IdxWertsteigerung2 = reader.GetOrdinal(CFieldWertsteigerung2);
			CFieldIdxDict.Add(CFieldWertsteigerung2, IdxWertsteigerung2);
			IdxSammlerSeparat = reader.GetOrdinal(CFieldSammlerSeparat);
			CFieldIdxDict.Add(CFieldSammlerSeparat, IdxSammlerSeparat);
			IdxFPlanMasterID = reader.GetOrdinal(CFieldFPlanMasterID);
			CFieldIdxDict.Add(CFieldFPlanMasterID, IdxFPlanMasterID);
			IdxKreditId = reader.GetOrdinal(CFieldKreditId);
			CFieldIdxDict.Add(CFieldKreditId, IdxKreditId);
			IdxKreditTyp = reader.GetOrdinal(CFieldKreditTyp);
			CFieldIdxDict.Add(CFieldKreditTyp, IdxKreditTyp);
			IdxKreditAuto = reader.GetOrdinal(CFieldKreditAuto);
			CFieldIdxDict.Add(CFieldKreditAuto, IdxKreditAuto);
			IdxKreditZvId = reader.GetOrdinal(CFieldKreditZvId);
			CFieldIdxDict.Add(CFieldKreditZvId, IdxKreditZvId);
			IdxKontoAktiv = reader.GetOrdinal(CFieldKontoAktiv);
			CFieldIdxDict.Add(CFieldKontoAktiv, IdxKontoAktiv);
			IdxNewOrder = reader.GetOrdinal(CFieldNewOrder);
			CFieldIdxDict.Add(CFieldNewOrder, IdxNewOrder);
			IdxURL = reader.GetOrdinal(CFieldURL);
			CFieldIdxDict.Add(CFieldURL, IdxURL);
			IdxAccountSetupData = reader.GetOrdinal(CFieldAccountSetupData);
			CFieldIdxDict.Add(CFieldAccountSetupData, IdxAccountSetupData);
			IdxAuszugOrdner = reader.GetOrdinal(CFieldAuszugOrdner);
			CFieldIdxDict.Add(CFieldAuszugOrdner, IdxAuszugOrdner);
			IdxWaehrungID = reader.GetOrdinal(CFieldWaehrungID);
			CFieldIdxDict.Add(CFieldWaehrungID, IdxWaehrungID);
			IdxWaehrungSymbol = reader.GetOrdinal(CFieldWaehrungSymbol);
			CFieldIdxDict.Add(CFieldWaehrungSymbol, IdxWaehrungSymbol);
			IdxLetzteKtoAuszugNr = reader.GetOrdinal(CFieldLetzteKtoAuszugNr);
			CFieldIdxDict.Add(CFieldLetzteKtoAuszugNr, IdxLetzteKtoAuszugNr);
			IdxInstitutsMeldungMD5 = reader.GetOrdinal(CFieldInstitutsMeldungMD5);
			CFieldIdxDict.Add(CFieldInstitutsMeldungMD5, IdxInstitutsMeldungMD5);
			IdxAutoBestandsabfrage = reader.GetOrdinal(CFieldAutoBestandsabfrage);
			CFieldIdxDict.Add(CFieldAutoBestandsabfrage, IdxAutoBestandsabfrage);
			IdxGKInterneID = reader.GetOrdinal(CFieldGKInterneID);
			CFieldIdxDict.Add(CFieldGKInterneID, IdxGKInterneID);
			IdxGKMaxBetrag = reader.GetOrdinal(CFieldGKMaxBetrag);
			CFieldIdxDict.Add(CFieldGKMaxBetrag, IdxGKMaxBetrag);
			IdxGKLimit = reader.GetOrdinal(CFieldGKLimit);
			CFieldIdxDict.Add(CFieldGKLimit, IdxGKLimit);
			IdxGKKartentyp = reader.GetOrdinal(CFieldGKKartentyp);
			CFieldIdxDict.Add(CFieldGKKartentyp, IdxGKKartentyp);
			// If a column is renamed in the database but its CField constant keeps the old text,
			// the lookup fails here on the first load rather than later when the value is read.
			IdxShortCut = reader.GetOrdinal(CFieldShortCut);
			CFieldIdxDict.Add(CFieldShortCut, IdxShortCut);
			IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
			CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
			IdxErinnerungID = reader.GetOrdinal(CFieldErinnerungID);
			CFieldIdxDict.Add(CFieldErinnerungID, IdxErinnerungID);
			IdxIBAN = reader.GetOrdinal(CFieldIBAN);
			CFieldIdxDict.Add(CFieldIBAN, IdxIBAN);
			IdxBIC = reader.GetOrdinal(CFieldBIC);
			CFieldIdxDict.Add(CFieldBIC, IdxBIC);
			IdxKontaktID = reader.GetOrdinal(CFieldKontaktID);
			CFieldIdxDict.Add(CFieldKontaktID, IdxKontaktID);
			IdxHBCIName = reader.GetOrdinal(CFieldHBCIName);
			CFieldIdxDict.Add(CFieldHBCIName, IdxHBCIName);
			IdxUAKeinBisDatum = reader.GetOrdinal(CFieldUAKeinBisDatum);
			CFieldIdxDict.Add(CFieldUAKeinBisDatum, IdxUAKeinBisDatum);
			IdxAktualisierenBestand = reader.GetOrdinal(CFieldAktualisierenBestand);
			CFieldIdxDict.Add(CFieldAktualisierenBestand, IdxAktualisierenBestand);
			IdxAktualisierenBoerse = reader.GetOrdinal(CFieldAktualisierenBoerse);
			CFieldIdxDict.Add(CFieldAktualisierenBoerse, IdxAktualisierenBoerse);
			IdxBankKontonummer = reader.GetOrdinal(CFieldBankKontonummer);
			CFieldIdxDict.Add(CFieldBankKontonummer, IdxBankKontonummer);
			IdxFavorit = reader.GetOrdinal(CFieldFavorit);
			CFieldIdxDict.Add(CFieldFavorit, IdxFavorit);
			IdxBlob = reader.GetOrdinal(CFieldBlob);
			CFieldIdxDict.Add(CFieldBlob, IdxBlob);
			IdxTANMedium = reader.GetOrdinal(CFieldTANMedium);
			CFieldIdxDict.Add(CFieldTANMedium, IdxTANMedium);
			IdxSicherheitsfunktion = reader.GetOrdinal(CFieldSicherheitsfunktion);
			CFieldIdxDict.Add(CFieldSicherheitsfunktion, IdxSicherheitsfunktion);
			IdxKontotickerAktiv = reader.GetOrdinal(CFieldKontotickerAktiv);
			CFieldIdxDict.Add(CFieldKontotickerAktiv, IdxKontotickerAktiv);
			IdxBSEAktiv = reader.GetOrdinal(CFieldBSEAktiv);
			CFieldIdxDict.Add(CFieldBSEAktiv, IdxBSEAktiv);
			IdxIgnoreForBudget = reader.GetOrdinal(CFieldIgnoreForBudget);
			CFieldIdxDict.Add(CFieldIgnoreForBudget, IdxIgnoreForBudget);
			IdxUmsaetzeAmGrenztag = reader.GetOrdinal(CFieldUmsaetzeAmGrenztag);
			CFieldIdxDict.Add(CFieldUmsaetzeAmGrenztag, IdxUmsaetzeAmGrenztag);
			IdxLetzteAktualisierungAm = reader.GetOrdinal(CFieldLetzteAktualisierungAm);
			CFieldIdxDict.Add(CFieldLetzteAktualisierungAm, IdxLetzteAktualisierungAm);
			IdxHBCIVersion = reader.GetOrdinal(CFieldHBCIVersion);
			CFieldIdxDict.Add(CFieldHBCIVersion, IdxHBCIVersion);
			// Every selected column is resolved the same way, whatever its type; the call only
			// needs the name to appear in the reader's result set.
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
			IdxSettings = reader.GetOrdinal(CFieldSettings);
			CFieldIdxDict.Add(CFieldSettings, IdxSettings);
			IdxAgreedServerBanking = reader.GetOrdinal(CFieldAgreedServerBanking);
			CFieldIdxDict.Add(CFieldAgreedServerBanking, IdxAgreedServerBanking);
			IdxBatchBooking = reader.GetOrdinal(CFieldBatchBooking);
			CFieldIdxDict.Add(CFieldBatchBooking, IdxBatchBooking);
			IdxPinBezeichnung = reader.GetOrdinal(CFieldPinBezeichnung);
			CFieldIdxDict.Add(CFieldPinBezeichnung, IdxPinBezeichnung);
			IdxAusgleichErstellen = reader.GetOrdinal(CFieldAusgleichErstellen);
			CFieldIdxDict.Add(CFieldAusgleichErstellen, IdxAusgleichErstellen);
			IdxCID = reader.GetOrdinal(CFieldCID);
			CFieldIdxDict.Add(CFieldCID, IdxCID);
			IdxHandlePortfolioMethod = reader.GetOrdinal(CFieldHandlePortfolioMethod);
			CFieldIdxDict.Add(CFieldHandlePortfolioMethod, IdxHandlePortfolioMethod);
			IdxHandleDevisenMethod = reader.GetOrdinal(CFieldHandleDevisenMethod);
			CFieldIdxDict.Add(CFieldHandleDevisenMethod, IdxHandleDevisenMethod);
			IdxCreditorId = reader.GetOrdinal(CFieldCreditorId);
			CFieldIdxDict.Add(CFieldCreditorId, IdxCreditorId);
			IdxGegenbuchungErzeugen = reader.GetOrdinal(CFieldGegenbuchungErzeugen);
			CFieldIdxDict.Add(CFieldGegenbuchungErzeugen, IdxGegenbuchungErzeugen);
			IdxContactID = reader.GetOrdinal(CFieldContactID);
			CFieldIdxDict.Add(CFieldContactID, IdxContactID);
			IdxAdditional = reader.GetOrdinal(CFieldAdditional);
			CFieldIdxDict.Add(CFieldAdditional, IdxAdditional);
			IdxAutoAccountStatementOption = reader.GetOrdinal(CFieldAutoAccountStatementOption);
			CFieldIdxDict.Add(CFieldAutoAccountStatementOption, IdxAutoAccountStatementOption);
			IdxAutoAccountStatementTime = reader.GetOrdinal(CFieldAutoAccountStatementTime);
			CFieldIdxDict.Add(CFieldAutoAccountStatementTime, IdxAutoAccountStatementTime);
			IdxLastAutoAccountStatement = reader.GetOrdinal(CFieldLastAutoAccountStatement);
			CFieldIdxDict.Add(CFieldLastAutoAccountStatement, IdxLastAutoAccountStatement);
			IdxFbGuid = reader.GetOrdinal(CFieldFbGuid);
			CFieldIdxDict.Add(CFieldFbGuid, IdxFbGuid);
			IdxUserBankname = reader.GetOrdinal(CFieldUserBankname);
			CFieldIdxDict.Add(CFieldUserBankname, IdxUserBankname);
			IdxSaldoDifferenceFutureBookings = reader.GetOrdinal(CFieldSaldoDifferenceFutureBookings);
			CFieldIdxDict.Add(CFieldSaldoDifferenceFutureBookings, IdxSaldoDifferenceFutureBookings);
			// This is the last column resolved. Only after this line returns do all Idx properties
			// and the dictionary hold a complete set of ordinals for the reader's layout.
			IdxAddNonBookedToProgrammSaldo = reader.GetOrdinal(CFieldAddNonBookedToProgrammSaldo);
			CFieldIdxDict.Add(CFieldAddNonBookedToProgrammSaldo, IdxAddNonBookedToProgrammSaldo);
        }
    }
}
