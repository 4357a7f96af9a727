/*
 * Extends the scheduled-order entity Termin with factories that build new instances from an
 * outgoing order (Ausgangskorb), and with hooks that run before the entity is deleted or saved.
 * Every factory obtains its object through the private CreateTermin, which uses the default unit
 * of work when one exists. Each factory copies the order's dates, recipient, category and SEPA
 * data, then uses IsLastschriftType to decide the sign of Betrag. GetTypeEnum maps a transaction
 * type to an OrderType, and GetBuchungsartForBuchung maps that OrderType, together with
 * LocationEnum, to a Buchungsart. The remaining members expose existing relations through the
 * split, merge, document and display interfaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.PlatzhalterHelper;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Termin selber hält eine Referenz zu Buchung. Besondere Repositories können statt Buchung auch Termin
    /// zurückliefern nötig ist das bspw. im Modul Eingabe. Dort kann man einen Terminauftrag durch die Ausführung 3 mal
    /// gutschreiben, also kann eine Gutschrift zu einem Termin gehören. Welchen Typ man als Rückgabewert erhält, hängt
    /// von der aktuellen Methode ab.
    /// </summary>
    public partial class Termin : TerminBase, ISplitablePoco, IPocoWithDocument, IMergeable, IMarkablePoco, ITerminPlain
    {
        /// <summary>
        /// Wenn der Termin von der Bank kommt, kann hier die von der Bank mitgelieferte Buchung über Gegenkonto referenziert werden
        /// </summary>
        public Buchung GegenBuchung { get; set; }

        #region ISplitablePoco Members

        /// <summary>
        /// Ermöglicht den Zugriff auf die Splittermine der Buchung
        /// </summary>
        public IEnumerable<ISplitablePoco> SplitSet
        {
            // Returns the split collection typed as ISplitablePoco, so generic split handling can
            // walk the split termins without knowing the Termin type.
            get
            {
                return SplittTerminSet;
            }
        }

        /// <summary>
        /// Liefert und setzt die Referenz zum Hassplittermin
        /// </summary>
        public ISplitablePoco HauptSplit
        {
            get
            {
                return HauptSplittTermin;
            }
            // The cast throws InvalidCastException if any ISplitablePoco other than a Termin is
            // assigned; null passes through and clears the reference.
            set
            {
                this.HauptSplittTermin = (Termin)value;
            }
        }

        #endregion

        #region IMergeable Members

        /// <summary>
        /// Liefert das Datum wann der Termin wirksam wird für die Datenbereinigung
        /// </summary>
        public DateTime? Datum
        {
            // Data cleanup orders and merges termins by their next due date, so a termin without a
            // NextTermin yields null here.
            get { return this.NextTermin; }
        }

        #endregion

        #region IPocoWithDocument Members

        /// <summary>
        /// verknüpfte Dokumente
        /// </summary>
        public IEnumerable<DokumentZuordnung> ZuordnungSet
        {
            get
            {
                return this.DokumentZuordnungSet;
            }
        }

        #endregion

        /// <summary>
        /// Copies a category and its tree data onto the termin. A null category leaves the termin
        /// untouched.
        /// </summary>
        public void SetCategoryRelatedData(Kategorie category)
        {
            if (category == null)
                return;

            // Kategorie1 is set before the try block, so it stays assigned even if a later step
            // throws.
            this.Kategorie1 = category;

            try
            {
                // Levels 2 to 5 are only overwritten when the category supplies them, so existing
                // deeper levels survive a category that has none.
                if (category.KategorieBaum2 != null)
                    this.Kategorie2 = category.KategorieBaum2;
                if (category.KategorieBaum3 != null)
                    this.Kategorie3 = category.KategorieBaum3;
                if (category.KategorieBaum4 != null)
                    this.Kategorie4 = category.KategorieBaum4;
                if (category.KategorieBaum5 != null)
                    this.Kategorie5 = category.KategorieBaum5;
                // The VAT rate is taken over only if the category's rate is non-zero and differs
                // from the current one, with a missing current rate counting as 0. Example: a
                // category rate of 19 with a current null rate sets 19, while a category rate of 0
                // keeps whatever rate the termin already has.
                if (category.MwstSatz != null && Math.Abs(category.MwstSatz.Value) > 0 && Math.Abs(category.MwstSatz.Value - (this.MWSTSatz ?? 0)) > 0)
                    this.MWSTSatz = category.MwstSatz.Value;

                // Fixkosten is copied unconditionally, so a category's false value overwrites a
                // true value on the termin.
                this.Fixkosten = category.Fixkosten;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no signal, and any
                // assignments made before the failure remain in place.
                DefaultLogging.Log(ex);
            }
        }

        #region IMarkablePoco Members

        /// <summary>
        /// Marks this entity as temp (do not save to db).
        /// </summary>
        public bool Temp { get; }

        #endregion

        #region ITerminPlain

        /// <summary>
        /// Display text for selection lists. Without an account it shows a fixed placeholder text.
        /// </summary>
        public string AuswahlAnzeige
        {
            get
            {
                // The amount is formatted with two decimals in the current culture. Example:
                // account name A, recipient R, Betrag -12.5 and currency EUR give "A: R,-12.50
                // EUR" under an invariant-style culture, or "A: R,-12,50 EUR" under a German
                // culture.
                return Konto == null ? "wird dem Auftrag zugewiesen" : string.Format(CultureInfo.CurrentCulture, "{0}: {1},{2:0.00} {3}", Konto.Kontoname, Empfaenger, Betrag, Konto.Waehrungskuerzel);
            }
        }

        public DokumentZuordnungEnum ZuordnungEnum { get { return DokumentZuordnungEnum.Termin; } }

        public string Link { get { return string.Empty; } }

        public string Link2 { get { return string.Empty; } }

        #endregion ITerminPlain

        #region Factory

        /// <summary>
        /// Factory für neue Termine
        /// </summary>
        public static Termin CreateTerminforDauerTerminBearbeiten(Ausgangskorb ausgangskorb, OrderType orderType)
        {
            // Reads ausgangskorb.Termin in many places below without a check, so the order must
            // already reference a termin.
            if (ausgangskorb == null)
                throw new ArgumentNullException("ausgangskorb");

            Termin t = CreateTermin();

            // The foreign key is cleared first, and GegenKonto is then set from the account lookup
            // on the recipient's account number and bank code.
            t.GegenkontoID = null;
            t.Konto = ausgangskorb.Konto;
            t.GegenKonto = Konto.GetGegenkonto(ausgangskorb.AkEmpfKtoNr, ausgangskorb.AkEmpfBlz);
            t.TypeEnum = orderType;
            t.LocationEnum = Buchungsstandort.Schedule;
            t.EmpfAdresseID = ausgangskorb.Termin.EmpfAdresseID;
            t.StartDatum = ausgangskorb.Termin.StartDatum;
            t.EndDatum = ausgangskorb.Termin.EndDatum;
            t.LetzteAusfuehrung = ausgangskorb.Termin.LetzteAusfuehrung;
            // WocheMonat is true for every time unit other than "M", including null.
            t.WocheMonat = ausgangskorb.AkZeiteinheit != "M";
            t.Turnus = ausgangskorb.AkTurnus;
            t.AnfangsTag = ausgangskorb.AkAusfuehrung;
            t.Titel = string.Empty;
            // Unlike the other factories, this one marks the termin as a retrieved standing order,
            // sets no lead time, and takes its next date from the order's Datum instead of
            // StartDatum.
            t.TerminStatus = TerminStatus.AbruchDauerauftrag;
            t.Vorlaufzeit = 0;
            t.State = -1;
            t.NextTermin = ausgangskorb.Datum;
            t.NochFaellige = 0;
            t.Nachfragen = false;
            t.EmpfBLZ = ausgangskorb.AkEmpfBlz;
            t.SetEmpfKontonummerSafe(ausgangskorb.AkEmpfKtoNr);
            t.SetEmpfaengerSafe(ausgangskorb.AkEmpfName);
            // Category IDs, contract, Fixkosten and Kategorie1 come from the order's existing
            // termin, not from a booking.
            t.KategorieID1 = ausgangskorb.Termin.KategorieID1;
            t.KategorieID2 = ausgangskorb.Termin.KategorieID2;
            t.KategorieID3 = ausgangskorb.Termin.KategorieID3;
            t.KategorieID4 = ausgangskorb.Termin.KategorieID4;
            t.KategorieID5 = ausgangskorb.Termin.KategorieID5;
            t.Vertrag = ausgangskorb.Termin.Vertrag;
            t.Fixkosten = ausgangskorb.Termin.Fixkosten;
            t.Kategorie1 = ausgangskorb.Termin.Kategorie1;
            t.MWSTSatz = ausgangskorb.MwstSatz;
            t.Notiz = ausgangskorb.Notiz;
            t.Verwendungszweck = ausgangskorb.AkText;
            t.B2B = ausgangskorb.B2B;
            t.ZAst = 0;
            t.SolZ = 0;
            t.SplittID = null;
            t.TextSchluessel = ausgangskorb.TextSchluessel;
            t.SetTsErgaenzungSafe(ausgangskorb.TsErgaenzung);
            t.LiquidActive = true;
            t.BetragIstVariabel = true;

            // The amount is always negated regardless of order type. Example: an AkBetrag of 50
            // gives -50, and a null AkBetrag gives 0.
            t.Betrag = -(ausgangskorb.AkBetrag ?? 0);
            t.VonBank = false;

            return t;
        }

        /// <summary>
        /// Factory für neue Termine
        /// </summary>
        public static Termin CreateTerminForZahlungsverwaltung(OrderType orderType, Ausgangskorb ausgangskorb, bool? nachfragen, DateTime? letzteAusfuehrung, Buchungsstandort standort)
        {
            // Everything runs inside try, so even the ArgumentNullException below is caught and
            // logged, and the method returns null instead of throwing.
            try
            {
                if (ausgangskorb == null)
                    throw new ArgumentNullException("ausgangskorb");

                // Without a booking there is no source for the account, address and categories, so
                // no termin is created and null is returned.
                if (ausgangskorb.Buchung == null)
                    return null;

                Termin termin = CreateTermin();
                termin.EndToEndID = ausgangskorb.EndToEndID;
                termin.Konto = ausgangskorb.Konto;
                termin.GegenKonto = ausgangskorb.Buchung.GegenKonto;
                termin.EmpfAdresseID = ausgangskorb.Buchung.AdresseID;
                termin.StartDatum = ausgangskorb.Datum;
                termin.EndDatum = ausgangskorb.AkLetztmals;
                termin.LetzteAusfuehrung = letzteAusfuehrung;
                termin.TypeEnum = orderType;
                termin.LocationEnum = standort;
                termin.WocheMonat = ausgangskorb.AkZeiteinheit != "M";
                termin.Turnus = ausgangskorb.AkTurnus;
                termin.AnfangsTag = ausgangskorb.AkAusfuehrung;
                termin.Titel = string.Empty;
                termin.TerminStatus = TerminStatus.Aktiv;
                termin.Vorlaufzeit = ausgangskorb.Vorlaufzeit;
                termin.State = -1;
                termin.NextTermin = termin.StartDatum;
                termin.NochFaellige = 0;
                termin.Nachfragen = nachfragen;
                termin.EmpfBLZ = ausgangskorb.AkEmpfBlz;
                termin.SetEmpfKontonummerSafe(ausgangskorb.AkEmpfKtoNr);
                termin.SetEmpfaengerSafe(ausgangskorb.AkEmpfName);
                termin.KategorieID1 = ausgangskorb.Buchung.KategorieID1;
                termin.KategorieID2 = ausgangskorb.Buchung.KategorieID2;
                termin.KategorieID3 = ausgangskorb.Buchung.KategorieID3;
                termin.KategorieID4 = ausgangskorb.Buchung.KategorieID4;
                termin.KategorieID5 = ausgangskorb.Buchung.KategorieID5;
                // Dereferences Buchung.Kategorie1. If it is null, the resulting exception ends up
                // in the catch block and the method returns null.
                termin.Fixkosten = ausgangskorb.Buchung.Kategorie1.Fixkosten;
                termin.Kategorie1 = ausgangskorb.Buchung.Kategorie1;
                termin.MWSTSatz = ausgangskorb.MwstSatz;
                termin.Notiz = ausgangskorb.Notiz;
                // Only this factory converts placeholder names in the purpose text to their short
                // form before storing it.
                termin.Verwendungszweck = PlatzhalterConverter.NameZuKuerzel(ausgangskorb.AkText);
                termin.B2B = ausgangskorb.B2B;
                termin.ZAst = 0;
                termin.SolZ = 0;

                termin.DirDebType = ausgangskorb.DirDebType;
                termin.CreditorId = ausgangskorb.CreditorId;
                termin.MandateId = ausgangskorb.MandateId;
                termin.EndToEndID = ausgangskorb.EndToEndID;
                termin.MandateDate = ausgangskorb.MandateDate;

                termin.SplittID = null;
                termin.TextSchluessel = ausgangskorb.TextSchluessel;
                termin.SetTsErgaenzungSafe(ausgangskorb.TsErgaenzung);
                termin.LiquidActive = true;
                termin.BetragIstVariabel = true;
                termin.Vertrag = ausgangskorb.Buchung.Vertrag;
                // For non-direct-debit orders the amount is negated, with null treated as 0. For
                // direct debits the amount is kept as is, including null. Example: an AkBetrag of
                // 30 gives -30 for a transfer and 30 for a direct debit.
                if (!IsLastschriftType(orderType))
                    termin.Betrag = -(ausgangskorb.AkBetrag ?? 0);
                else
                    termin.Betrag = ausgangskorb.AkBetrag;
                termin.VonBank = false;

                return termin;
            }
            catch (Exception exc)
            {
                DefaultLogging.Log(exc);
            }
            return null;
        }

        /// <summary>
        /// Convenience overload that always moves the booking's documents onto the new termin.
        /// </summary>
        public static Termin CreateTermin(OrderType orderType, Buchungsstandort location, Ausgangskorb korb, bool createSplits)
        {
            return CreateTermin(orderType, location, korb, createSplits, true);
        }

        public static Termin CreateTermin(OrderType orderType, Buchungsstandort location, Ausgangskorb korb, bool createSplits, bool createDocuments)
        {
            // Unlike the other factories, this one rejects a null order with ValueNullException.
            if (korb == null)
                throw new ValueNullException("korb");

            Termin termin = CreateTermin();
            termin.EndToEndID = korb.EndToEndID;
            termin.B2B = korb.B2B;
            Bankverbindung bv;
            // Resolves or builds the recipient address from name, bank code and account number via
            // the default unit of work. The out parameter receives the bank details but is not
            // used afterwards.
            termin.Adresse = Adresse.GetAdresse(korb.AkEmpfName, korb.AkEmpfBlz, korb.AkEmpfKtoNr, out bv, false, false, korb.IsInternational, true, false, DataProviderContainer.DefaultUnitOfWork);
            termin.Konto = korb.Konto;
            termin.TypeEnum = orderType;
            termin.LocationEnum = location;
            termin.StartDatum = korb.Datum;
            termin.EndDatum = korb.AkLetztmals;
            termin.AnfangsTag = korb.AkAusfuehrung;
            // WocheMonat is left at its default when the order has no time unit, instead of being
            // set to true as in the other factories.
            if (korb.AkZeiteinheit != null)
                termin.WocheMonat = !korb.AkZeiteinheit.Equals("M");
            termin.Turnus = korb.AkTurnus;
            termin.NextTermin = termin.StartDatum;
            termin.Notiz = korb.Notiz;
            termin.Vorlaufzeit = korb.Vorlaufzeit;
            termin.State = -1;
            termin.NochFaellige = 0;
            termin.SetEmpfaengerSafe(korb.AkEmpfName);
            termin.SetEmpfKontonummerSafe(korb.AkEmpfKtoNr);
            termin.EmpfBLZ = korb.AkEmpfBlz;
            termin.MWSTSatz = korb.MwstSatz;
            termin.Verwendungszweck = korb.AkText;

            termin.DirDebType = korb.DirDebType;
            termin.CreditorId = korb.CreditorId;
            termin.MandateId = korb.MandateId;
            termin.EndToEndID = korb.EndToEndID;
            termin.MandateDate = korb.MandateDate;

            // The check is computed once because it drives the sign of the amount below.
            bool isLastschriftType = IsLastschriftType(orderType);

            termin.TextSchluessel = korb.TextSchluessel;
            // Only this factory marks the amount as fixed.
            termin.BetragIstVariabel = false;
            // Math.Abs makes the result independent of the order's own sign. Example: an AkBetrag
            // of -40 or 40 gives -40 for a transfer and 40 for a direct debit, and a null AkBetrag
            // gives 0.
            if (!isLastschriftType)
                termin.Betrag = -Math.Abs(korb.AkBetrag ?? 0);
            else
                termin.Betrag = Math.Abs(korb.AkBetrag ?? 0);
            termin.VonBank = false;

            if (korb.Buchung != null)
            {
                // A counter account is only taken over from an unsplit booking. A split booking
                // leaves GegenKonto unset on the main termin.
                if (!korb.Buchung.SplittBuchungSet.Any())
                {
                    termin.GegenKonto = korb.Buchung.GegenKonto;
                }

                termin.KategorieID1 = korb.Buchung.KategorieID1;
                termin.KategorieID2 = korb.Buchung.KategorieID2;
                termin.KategorieID3 = korb.Buchung.KategorieID3;
                termin.KategorieID4 = korb.Buchung.KategorieID4;
                termin.KategorieID5 = korb.Buchung.KategorieID5;
                // Dereferences the booking's Kategorie1, so a booking without a first category
                // makes this method throw.
                termin.Fixkosten = korb.Buchung.Kategorie1.Fixkosten;

                // Splits kopieren
                if (korb.Buchung.SplittBuchungSet.Any() && createSplits)
                {
                    // Each booking split becomes a termin split. It starts as a copy of the main
                    // termin, then takes its amount, text, VAT rate, note and categories from the
                    // split booking, and is linked back through HauptSplittTermin.
                    foreach (var buchungSplitt in korb.Buchung.SplittBuchungSet)
                    {
                        var terminSplitt = CreateTermin();
                        // The new object's own ID is saved before CopyTo and restored afterwards,
                        // so the split does not end up with whatever ID the copy wrote into it.
                        // The timestamp is cleared for the same reason.
                        var termId = terminSplitt.TerminID;
                        termin.CopyTo(terminSplitt);
                        terminSplitt.TerminID = termId;
                        terminSplitt.SSMA_TimeStamp = null;
                        terminSplitt.Betrag = buchungSplitt.Betrag;
                        terminSplitt.Verwendungszweck = buchungSplitt.Verwendungszweck;
                        terminSplitt.Kategorie1 = buchungSplitt.Kategorie1;
                        terminSplitt.MWSTSatz = buchungSplitt.MWSTSatz;
                        terminSplitt.Notiz = buchungSplitt.Notiz;
                        terminSplitt.Kategorie2 = buchungSplitt.Kategorie2;
                        terminSplitt.Kategorie3 = buchungSplitt.Kategorie3;
                        terminSplitt.Kategorie4 = buchungSplitt.Kategorie4;
                        terminSplitt.Kategorie5 = buchungSplitt.Kategorie5;
                        terminSplitt.HauptSplittTermin = termin;
                    }
                }

                // Dokumente kopieren

                if (korb.Buchung.DokumentZuordnungSet.Any() && createDocuments)
                {
                    // Documents are moved, not duplicated: each assignment is detached from the
                    // booking and attached to the termin. Iterating over a ToList snapshot keeps
                    // the loop valid if clearing Buchung takes the entry out of
                    // DokumentZuordnungSet.
                    foreach (var zuordnung in korb.Buchung.DokumentZuordnungSet.ToList())
                    {
                        zuordnung.Buchung = null;
                        zuordnung.Termin = termin;
                    }
                }

                // Verträge kopieren
                termin.Vertrag = korb.Buchung.Vertrag;
            }

            return termin;
        }

        /// <summary>
        /// Builds a termin for the forecast location. It requires korb.Konto to be set, because it
        /// reads its KontoID directly.
        /// </summary>
        public static Termin CreateTerminForPrognose(OrderType orderType, Ausgangskorb korb)
        {
            if (korb == null)
                throw new ArgumentNullException("korb");

            Termin t = CreateTermin();
            t.EndToEndID = korb.EndToEndID;
            t.KontoID = korb.Konto.KontoID;

            // The counter account is copied only when the order has a booking that has one, so
            // GegenKonto otherwise stays unset.
            if (korb.Buchung?.GegenKonto != null)
                t.GegenKonto = korb.Buchung.GegenKonto;

            Bankverbindung bv;
            t.Adresse = Adresse.GetAdresse(korb.AkEmpfName, korb.AkEmpfBlz, korb.AkEmpfKtoNr, out bv, false, false, korb.IsInternational, true, false, DataProviderContainer.DefaultUnitOfWork);
            t.EndDatum = korb.AkLetztmals;
            t.StartDatum = korb.Datum;
            t.LocationEnum = Buchungsstandort.Prognose;
            t.TypeEnum = orderType;
            // The execution day is derived from the order date. Example: a Datum on the 15th of a
            // month gives an AnfangsTag of 15. Without a Datum, AnfangsTag keeps its default.
            if (korb.Datum.HasValue)
                t.AnfangsTag = korb.Datum.Value.Day;
            t.SetEmpfaengerSafe(korb.AkEmpfName);
            t.SetEmpfKontonummerSafe(korb.AkEmpfKtoNr);
            t.EmpfBLZ = korb.AkEmpfBlz;
            t.NextTermin = korb.Datum;
            t.Verwendungszweck = korb.AkText;
            t.MWSTSatz = korb.MwstSatz;
            t.Notiz = korb.Notiz;
            t.Vorlaufzeit = korb.Vorlaufzeit;
            t.B2B = korb.B2B;

            if (korb.Buchung != null)
            {
                t.KategorieID1 = korb.Buchung.KategorieID1;
                t.KategorieID2 = korb.Buchung.KategorieID2;
                t.KategorieID3 = korb.Buchung.KategorieID3;
                t.KategorieID4 = korb.Buchung.KategorieID4;
                t.KategorieID5 = korb.Buchung.KategorieID5;
                // Like CreateTermin, this dereferences Buchung.Kategorie1 whenever a booking is
                // present.
                t.Fixkosten = korb.Buchung.Kategorie1.Fixkosten;
                t.Vertrag = korb.Buchung.Vertrag;
            }

            t.WocheMonat = korb.AkZeiteinheit != "M";
            t.Turnus = korb.AkTurnus;

            t.DirDebType = korb.DirDebType;
            t.CreditorId = korb.CreditorId;
            t.MandateId = korb.MandateId;
            t.EndToEndID = korb.EndToEndID;
            t.MandateDate = korb.MandateDate;

            t.TextSchluessel = korb.TextSchluessel;

            // Uses the same sign rule as CreateTerminForZahlungsverwaltung: negated with null as 0
            // for transfers, and unchanged (possibly null) for direct debits.
            if (!IsLastschriftType(orderType))
                t.Betrag = -(korb.AkBetrag ?? 0);
            else
                t.Betrag = korb.AkBetrag;

            return t;
        }

        /// <summary>
        /// Single creation point for all factories. With a default unit of work, the object is
        /// created by it; otherwise a plain instance is constructed.
        /// </summary>
        private static Termin CreateTermin()
        {
            if (DataProviderContainer.DefaultUnitOfWork != null)
                return DataProviderContainer.DefaultUnitOfWork.CreateObject<Termin>();
            else
                return new Termin();
        }

        #endregion


        #region DoBefore

        /// <summary>
        /// Removes dependent data before the termin itself is deleted. The base hook runs last,
        /// after all cleanup here.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            var terminRepository = UnitOfWork.GetRepository<Termin>();
            // Iterates over copies of the collections, so deleting a split or collector termin
            // cannot disturb the enumeration if the repository removes it from the set.
            foreach (var splittTermin in new List<Termin>(this.SplittTerminSet))
            {
                terminRepository.Delete(splittTermin);
            }
            foreach (var sammlerTermin in new List<Termin>(this.SammlerSet))
            {
                terminRepository.Delete(sammlerTermin);
            }
            // Orders and bookings are kept and only detached by clearing their TerminID.
            foreach (var korb in new List<Ausgangskorb>(this.AusgangskorbSet))
            {
                korb.TerminID = null;
            }
            foreach (var buchung in new List<Buchung>(this.BuchungSet))
            {
                buchung.TerminID = null;
            }

            var vertragZuordnungRepository = UnitOfWork.GetRepository<VertragZuordnung>();
            // Repeatedly deletes the first entry. The loop relies on each Delete removing the
            // entry from VertragZuordnungSet, so that the count drops on every pass.
            while (this.VertragZuordnungSet.Count > 0)
            {
                vertragZuordnungRepository.Delete(this.VertragZuordnungSet[0]);
            }

            var dokumentZuordnungRepository = UnitOfWork.GetRepository<DokumentZuordnung>();
            // The same pattern as above, applied to document assignments.
            while (this.DokumentZuordnungSet.Count > 0)
            {
                dokumentZuordnungRepository.Delete(this.DokumentZuordnungSet[0]);
            }

            base.DoBeforeDelete();
        }

        /// <summary>
        /// Replaces every missing category ID with 0 before the base save hook runs.
        /// </summary>
        protected override void DoBeforeSave()
        {
            if (KategorieID1 == null)
                KategorieID1 = 0;
            if (KategorieID2 == null)
                KategorieID2 = 0;
            if (KategorieID3 == null)
                KategorieID3 = 0;
            if (KategorieID4 == null)
                KategorieID4 = 0;
            if (KategorieID5 == null)
                KategorieID5 = 0;

            base.DoBeforeSave();
        }

        /// <summary>
        /// Direct-debit order types are the ones whose amounts the factories keep positive. Exactly
        /// the nine types listed return true; every other type, including Unknown, returns false.
        /// </summary>
        public static bool IsLastschriftType(OrderType orderType)
        {
            if (orderType == OrderType.KontoabbuchungRateEinzug ||
                orderType == OrderType.KontoabbuchungTilgungEinzug ||
                orderType == OrderType.KontoabbuchungRateDauerEinzug ||
                orderType == OrderType.KontoabbuchungTilgungDauerEinzug ||
                orderType == OrderType.KontoabbuchungFolgelastschrift ||
                orderType == OrderType.KontoabbuchungSEPALastschrift ||
                orderType == OrderType.KontoabbuchungSEPALastschriftDauerEinzug ||
                orderType == OrderType.KontoabbuchungEC ||
                orderType == OrderType.KontoabbuchungSEPASollfaelligkeitErinnerung)
                return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Liefert den Typ einer Buchung in Abhängigkeit des Letsttrade Transaktionstyps, Turnus und Betrag
        /// </summary>
        public static OrderType GetTypeEnum(TransactionType gv, int? turnus, decimal? betrag)
        {
            // These three transaction types map to a fixed order type, regardless of Turnus and
            // Betrag.
            switch (gv)
            {
                case TransactionType.KM_SZ_Folgelastschrift:
                    return OrderType.KontoabbuchungFolgelastschrift;
                case TransactionType.KM_SF_Sammeleinzug:
                    return OrderType.KontoabbuchungEC;
                case TransactionType.KM_EV_Abfrage_eines_Dauerauftrages:
                    return OrderType.TerminAbruchDauerauftrag;
            }

            // With both a positive Turnus and a positive amount, the single-collection variants
            // are chosen. Example: a SEPA direct debit with Turnus 1 and Betrag 20 gives
            // KontoabbuchungSEPALastschrift.
            if ((turnus ?? 0) > 0 && (betrag ?? 0) > 0)
            {
                switch (gv)
                {
                    case TransactionType.KM_GV_Gehaltsumwandlung_einrichtung:
                    case TransactionType.KM_GV_Gehaltsumwandlung_Aenderung:
                        return OrderType.KontoabbuchungTilgungEinzug;
                    case TransactionType.KM_SZ_SEPA_Lastschrift:
                    case TransactionType.KM_SF_SEPA_Sammeleinzug:
                        return OrderType.KontoabbuchungSEPALastschrift;
                    default:
                        return OrderType.KontoabbuchungRateEinzug;
                }
            }

            // A positive Turnus with a zero, negative or null amount is treated as a plain
            // scheduled booking.
            if ((turnus ?? 0) > 0)
                return OrderType.TerminBuchung;

            // A positive amount without a positive Turnus selects the standing-collection
            // variants. Example: a SEPA direct debit with Turnus 0 and Betrag 20 gives
            // KontoabbuchungSEPALastschriftDauerEinzug. When both values are null or not positive,
            // the result is Unknown.
            if ((betrag ?? 0) > 0)
            {
                switch (gv)
                {
                    case TransactionType.KM_GV_Gehaltsumwandlung_einrichtung:
                    case TransactionType.KM_GV_Gehaltsumwandlung_Aenderung:
                        return OrderType.KontoabbuchungTilgungDauerEinzug;
                    case TransactionType.KM_SZ_SEPA_Lastschrift:
                    case TransactionType.KM_SF_SEPA_Sammeleinzug:
                        return OrderType.KontoabbuchungSEPALastschriftDauerEinzug;
                    default:
                        return OrderType.KontoabbuchungRateDauerEinzug;
                }
            }

            return OrderType.Unknown;
        }

        public Buchungsart GetBuchungsartForBuchung()
        {
            // Only Unknown and TerminBuchung also look at LocationEnum: the Termin location yields
            // the Termin kinds, and every other location yields the Plan kinds. All other order
            // types map to a fixed Buchungsart.
            var type = this.TypeEnum;
            switch (type)
            {
                case OrderType.Unknown:
                    return LocationEnum == Buchungsstandort.Termin ? Buchungsart.TerminBuchung : Buchungsart.PlanBuchung;
                case OrderType.TerminBuchung:
                    return LocationEnum == Buchungsstandort.Termin ? Buchungsart.TerminMBuchung : Buchungsart.PlanMBuchung;
                case OrderType.KontoabbuchungRateEinzug:
                case OrderType.KontoabbuchungRateDauerEinzug:
                    return Buchungsart.Dauer_Abbuchung;
                case OrderType.KontoabbuchungSEPALastschrift:
                case OrderType.KontoabbuchungSEPALastschriftDauerEinzug:
                    return Buchungsart.Dauer_Gutschrift;
                case OrderType.KontoabbuchungTilgungEinzug:
                case OrderType.KontoabbuchungTilgungDauerEinzug:
                    return Buchungsart.Dauer_Tilgung;
                case OrderType.TerminAbruchDauerauftrag:
                    return Buchungsart.Dauer_Umsatzdauerauftrag;
                case OrderType.KontoabbuchungFolgelastschrift:
                    return Buchungsart.Lastschrift_gut;
                case OrderType.KontoabbuchungEC:
                    return Buchungsart.Lastschrift_ec;
                case OrderType.KontoabbuchungSEPASollfaelligkeitErinnerung:
                    return Buchungsart.Flexibel;
                default:
                    return Buchungsart.Unbekannt;
            }
        }

        #region Variablen im Verwendungszweck

        /// <summary>
        /// Each getter first refreshes the cached parameter state from the purpose text, so reading
        /// any of these three properties can change the state and raise change notifications.
        /// </summary>
        public bool VerwendungszweckHasParameter
        {
            get
            {
                UpdateVerwendungszweckParameter();
                return _verwendungszweckHasParameter;
            }
            // Notification is raised only on an actual change, so repeated reads that find the
            // same value stay silent.
            private set
            {
                if (_verwendungszweckHasParameter != value)
                {
                    _verwendungszweckHasParameter = value;
                    OnPropertyChanged(null, nameof(VerwendungszweckHasParameter));
                }
            }
        }

        public string VerwendungszweckParameterWerte
        {
            get
            {
                UpdateVerwendungszweckParameter();
                return _verwendungszweckParameterWerte;
            }
            private set
            {
                if (_verwendungszweckParameterWerte != value)
                {
                    _verwendungszweckParameterWerte = value;
                    OnPropertyChanged(null, nameof(VerwendungszweckParameterWerte));
                }
            }
        }

        public string VerwendungszweckParameterNamen
        {
            get
            {
                UpdateVerwendungszweckParameter();
                return _verwendungszweckParameterNamen;
            }
            private set
            {
                if (_verwendungszweckParameterNamen != value)
                {
                    _verwendungszweckParameterNamen = value;
                    OnPropertyChanged(null, nameof(VerwendungszweckParameterNamen));
                }
            }
        }

        #endregion Variablen im Verwendungszweck
    }
}
