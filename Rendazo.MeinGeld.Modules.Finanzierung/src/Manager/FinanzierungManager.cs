/*
 * Links bank accounts to financing plans. It splits a loan payment booking into interest,
 * repayment and, when the computed figures don't match, a balancing booking. It also lists plans
 * and their building blocks, looks up upcoming scheduled postings, and, before an account is
 * saved, removes or regenerates the automatic credit orders and bookings tied to it. Most work
 * goes through an IUnitOfWork: either one passed in, the account's own, or
 * DataProviderContainer.DefaultUnitOfWork. IsEnabled is set once in the constructor and is checked
 * only by GetAvailabelAccounts and SplittBuchung.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Unity;
using BausteinType = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType;
using IBaustein = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.IBaustein;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Manager
{
    public class FinanzierungManager : IFinanzierungManager
    {
        /// <summary>
        /// Used only to resolve ICheckTermine after automatic credit orders are generated in
        /// CheckBeforeSave.
        /// </summary>
        private IUnityContainer _container;

        /// <summary>
        /// Fixed at construction; when false, GetAvailabelAccounts returns an empty collection and
        /// SplittBuchung returns KeineKreditBuchungsart without touching its arguments.
        /// </summary>
        public bool IsEnabled { get; private set; }

        public FinanzierungManager(IUnityContainer container, bool isEnabled = false)
        {
            IsEnabled = isEnabled;
            _container = container;
        }

        public Collection<Konto> GetAvailabelAccounts(IUnitOfWork unitOfWork)
        {
            var itemsSource = new Collection<Konto>();

            // Disabled managers return the empty collection before any data access.
            if (IsEnabled == false)
            {
                return itemsSource;
            }

            // A null unit of work falls back to the default one; if that is also null, the result
            // stays empty.
            var uow = unitOfWork ?? DataProviderContainer.DefaultUnitOfWork;
            if (uow != null)
            {
                // Loads every account, then keeps only those flagged IsActiveForCreditSplit.
                var konten = uow.GetRepository<Konto>().GetAll().ToList();
                foreach (Konto konto in konten)
                {
                    if (konto.IsActiveForCreditSplit)
                    {
                        itemsSource.Add(konto);
                    }
                }
            }
            
            return itemsSource;
        }

        /// <summary>
        /// Replaces the child bookings of a loan payment with interest and repayment parts computed
        /// by the mortgage plan. The new bookings are returned in splittBuchungen, and the
        /// SplitResult says which case was reached.
        /// </summary>
        public SplitResult SplittBuchung(Buchung buchung, Konto konto, out Collection<Buchung> splittBuchungen,
            IUnitOfWork unitOfWork)
        {
            // Assigned first, so every early return still hands the caller an empty, non-null
            // collection.
            splittBuchungen = new Collection<Buchung>();

            if (IsEnabled == false)
            {
                return SplitResult.KeineKreditBuchungsart;
            }

            // A booking account with no financing plan ends in KeinKredit.
            if (konto.FPlanMaster?.FPlan.FPlanKredite.Count > 0)
            {
                double tilgung = 0.0;
                double zins = 0.0;
                // Starts as the booking's own amount and is passed by ref, so FindZinsTilg can
                // overwrite it with the amount its plan computes.
                double betrag = (double) buchung.Betrag;
                DateTime valuta = buchung.Valuta;
                var hypo = GetHypo(konto, unitOfWork);
                // GetHypo yields a plan only for fixed and variable mortgages, so any other credit
                // type also ends here as KeinKredit.
                if (hypo == null)
                {
                    return SplitResult.KeinKredit;
                }

                // When the plan finds no entry for the value date, nothing has been deleted or
                // changed yet.
                if (hypo.FindZinsTilg(valuta, ref tilgung, ref zins, ref betrag) == false)
                {
                    return SplitResult.KeineBuchung;
                }

                // alte Splittbuchungen löschen
                DeleteSplitBuchungen(buchung, unitOfWork);
                // Kategorie auf Splitbuchung setzen
                buchung.KategorieID1 = (int)Buchung.EnumSpecialCategories.Zerlegung;
                // Interest goes to the account's interest category and repayment to its repayment
                // category. Both keep the parent's tax category.
                Buchung zinsbuchung = CreateSplitbuchung(buchung, "Zinsen",
                    konto.ZinsKategorie, buchung.Steuerkategorie, (decimal) zins, unitOfWork);
                splittBuchungen.Add(zinsbuchung);
                Buchung tilgungsbuchung = CreateSplitbuchung(buchung, "Tilgung",
                    konto.TilgungsKategorie, buchung.Steuerkategorie, (decimal) tilgung, unitOfWork);
                splittBuchungen.Add(tilgungsbuchung);
                // wenn der Saldo der Berechnung nicht zur Gesamtbuchung passt, wird eine Ausgleichsbuchung erstellt
                if (Math.Abs(betrag + (double) buchung.Betrag) >= 0.0001)
                {
                    // Example: for a booking of -500 where FindZinsTilg leaves betrag at 498, the
                    // sum is -2. That exceeds 0.0001, so a third child of -2 with no categories is
                    // added and the result is AlleSplitBuchungenErkannt.
                    Buchung ausgleichsbuchung = CreateSplitbuchung(buchung, "Ausgleichsbuchung", null, null,
                        (decimal) betrag + buchung.Betrag, unitOfWork);
                    splittBuchungen.Add(ausgleichsbuchung);
                    return SplitResult.AlleSplitBuchungenErkannt;
                }

                // Reached when interest and repayment alone match the booking within 0.0001.
                return SplitResult.Splittbuchungen;
            }

            return SplitResult.KeinKredit;
        }

        /// <summary>
        /// Always reads through the default unit of work, unlike the other lookups. The result is
        /// empty when that is null.
        /// </summary>
        public Collection<FPlanMaster> GetFPlans()
        {
            var itemsSource = new Collection<FPlanMaster>();
            var uow = DataProviderContainer.DefaultUnitOfWork;
            if (uow != null)
            {
                var plans = uow.GetRepository<FPlanMaster>().GetAll().ToList();
                foreach (FPlanMaster plan in plans)
                {
                    itemsSource.Add(plan);
                }
            }

            return itemsSource;
        }
        /// <summary>
        /// Copies the plan's mortgages into a new collection, so the caller can change the result
        /// without touching the plan.
        /// </summary>
        public Collection<Hypoth> GetHypotheken(FPlanMaster fPlan)
        {
            var itemsSource = new Collection<Hypoth>();
            foreach (var hypo in fPlan.Hypoths)
            {
                itemsSource.Add(hypo);
            }

            return itemsSource;
        }
        public Collection<Bauspar> GetBausparvertraege(FPlanMaster fPlan)
        {
            var itemsSource = new Collection<Bauspar>();
            foreach (var bSV in fPlan.Bauspars)
            {
                itemsSource.Add(bSV);
            }

            return itemsSource;
        }
        /// <summary>
        /// A null plan gives an empty collection. Otherwise mortgages come first, then life
        /// insurances, then building savings contracts.
        /// </summary>
        public Collection<IBaustein> GetBausteine(FPlanMaster fPlan)
        {
            var itemsSource = new Collection<IBaustein>();
            if (fPlan != null)
            {
                foreach (var hypo in fPlan.Hypoths)
                {
                    itemsSource.Add(hypo);
                }

                foreach (var lv in fPlan.Lebens)
                {
                    itemsSource.Add(lv);
                }

                foreach (var bsv in fPlan.Bauspars)
                {
                    itemsSource.Add(bsv);
                }
            }

            return itemsSource;
        }

        /// <summary>
        /// Matches on both the credit id and the credit type, since an id alone can appear under
        /// different building block kinds. Returns null when the account has no plan or nothing
        /// matches.
        /// </summary>
        public IBaustein GetBaustein(Konto kreditKonto)
        {
            return GetBausteine(kreditKonto.FPlanMaster).FirstOrDefault(baustein => kreditKonto.KreditId == baustein.BausteinID
                                                                                    && kreditKonto.KreditTyp == (int)baustein.KreditType);
        }

        /// <summary>
        /// art picks which sub-plan to read: mortgages accept only art up to 1; life insurance uses
        /// 1 for the credit and 2 for contributions; building savings uses 1 for saving, 2 for the
        /// credit phase and 3 for the prepayment loan. On success, datum moves to the first
        /// upcoming entry.
        /// </summary>
        public bool GetBuchungenFuture(Konto kreditKonto, int art, ref DateTime datum, out TBuchungSmallList futureList)
        {
            futureList = null;
            IBaustein baustein = GetBaustein(kreditKonto);
            if (baustein != null)
            {
                var kredit = baustein.Kredit;
                try
                {
                    switch (baustein.KreditType)
                    {
                        case BausteinType.HypothekDarlehen:
                        case BausteinType.HypothekTilgungsdarlehen:
                        case BausteinType.HypothekVariableDarlehen:
                        case BausteinType.HypothekTilgungsfreiesDarlehen:
                            // Any art of 1 or less, including 0 or negatives, reads the single
                            // mortgage plan.
                            if (art > 1)
                            {
                                return false;
                            }
                            futureList = kredit.FindNextBuchung(datum);
                            break;
                        case BausteinType.Lebensversicherung:
                            if (art > 2)
                            {
                                return false;
                            }
                            var lv = baustein as Leben;
                            if (lv != null)
                            {
                                // An art within range but outside 1 or 2 (such as 0) leaves
                                // futureList null, so the method returns false.
                                switch (art)
                                {
                                    case 1:
                                        futureList = lv.LVKredit.LVKredit.FindNextBuchung(datum);
                                        break;
                                    case 2:
                                        futureList = lv.LVKredit.LVBeitraege.FindNextBuchung(datum);
                                        break;
                                }
                            }
                            break;
                        case BausteinType.Bausparvertrag:
                            // The prepayment loan under art 3 is reached through its
                            // IKreditHypoObject view.
                            if (art > 3)
                            {
                                return false;
                            }
                            var bsv = baustein as Bauspar;
                            if (bsv != null)
                            {
                                switch (art)
                                {
                                    case 1:
                                        futureList = bsv.BSVKredit.AnsparPhase.FindNextBuchung(datum);
                                        break;
                                    case 2:
                                        futureList = bsv.BSVKredit.KreditPhase.FindNextBuchung(datum);
                                        break;
                                    case 3:
                                        futureList = ((IKreditHypoObject)bsv.BSVKredit.VorausDarlehen).HypoKredit.FindNextBuchung(datum);
                                        break;
                                }
                            }
                            break;
                    }
                }
                catch (Exception ee)
                {
                    // Failures are logged and then rethrown unchanged to the caller.
                    DefaultLogging.Log(ee);
                    throw;
                }
            }

            // datum changes only when the list has entries. An empty list still returns true with
            // datum untouched.
            if (futureList != null && futureList.Count > 0)
            {
                datum = futureList[0].Datum;
            }

            // Also false when no building block matches the account or its credit type is not
            // handled above.
            return futureList != null;
        }

        /// <summary>
        /// Builds one child booking of a split. It copies dates, type, address, recipient, account,
        /// process and Art from the parent, and takes the description, categories and amount from
        /// the arguments.
        /// </summary>
        private Buchung CreateSplitbuchung(Buchung buchung, string beschreibung, Kategorie kategorie1,
            Kategorie steuerkategorie, decimal betrag, IUnitOfWork unitOfWork)
        {
            Buchung neueBuchung = CreateBuchung(unitOfWork);
            // Rounded to two decimals, so the children can differ from the plan's figures by
            // fractions of a cent.
            neueBuchung.Betrag = Math.Round(betrag, 2);
            neueBuchung.Valuta = buchung.Valuta;
            neueBuchung.Buchungsdatum = buchung.Buchungsdatum;
            neueBuchung.Buchungstyp = buchung.Buchungstyp;
            neueBuchung.Adresse = buchung.Adresse;
            neueBuchung.Empfaenger = buchung.Empfaenger;
            neueBuchung.Verwendungszweck = beschreibung;
            neueBuchung.Konto = buchung.Konto;
            neueBuchung.Kategorie1 = kategorie1;
            neueBuchung.Steuerkategorie = steuerkategorie;
            neueBuchung.Stand = null;
            // Called only once Betrag already holds the rounded amount.
            neueBuchung.SetHauswaehrungsBetraege();
            // Linking to the parent is what puts the child in the parent's SplittBuchungSet, which
            // DeleteSplitBuchungen clears on the next split.
            neueBuchung.SplittHauptBuchung = buchung;
            // New bookings start unread only when the program setting asks to mark new bookings.
            neueBuchung.Gelesen = !ProgrammEinstellungen.BuchungslisteMarkNeueBuchungen;
            neueBuchung.Vorgang = buchung.Vorgang;
            neueBuchung.Art = buchung.Art;
            return neueBuchung;
        }

        /// <summary>
        /// With a unit of work, the order is created through it and added to its repository so it
        /// is saved with it. Without one, a plain untracked object is returned.
        /// </summary>
        private Termin CreateTermin(IUnitOfWork unitOfWork = null)
        {
            Termin termin;
            if (unitOfWork != null)
            {
                termin = unitOfWork.CreateObject<Termin>();
                unitOfWork.GetRepository<Termin>().Add(termin);
            }
            else
            {
                termin = new Termin();
            }

            return termin;
        }
        /// <summary>
        /// Same pattern as CreateTermin: tracked by the unit of work when one is given, otherwise a
        /// plain new booking.
        /// </summary>
        private static Buchung CreateBuchung(IUnitOfWork unitOfWork = null)
        {
            Buchung buchung;
            if (unitOfWork != null)
            {
                buchung = unitOfWork.CreateObject<Buchung>();
                unitOfWork.GetRepository<Buchung>().Add(buchung);
            }
            else
            {
                buchung = new Buchung();
            }

            return buchung;
        }

        private void DeleteSplitBuchungen(Buchung buchung, IUnitOfWork unitOfWork)
        {
            var buchungen = unitOfWork.GetRepository<Buchung>();
            // Iterates a ToList copy rather than the live child set while deleting through the
            // repository.
            var subbuchungen = buchung.SplittBuchungSet.ToList();
            foreach (var subbuchung in subbuchungen)
            {
                buchungen.Delete(subbuchung);
            }
        }

        /// <summary>
        /// Looks the mortgage up by id and type. Only HypothekDarlehen (fixed part) and
        /// HypothekVariableDarlehen (variable part) return a plan; any other type or a missing row
        /// gives null.
        /// </summary>
        private IHypo GetHypo(Konto k, IUnitOfWork unitOfWork)
        {
            IHypo hypoKredit = null;
            var hypoth = unitOfWork.GetRepository<Hypoth>().FirstOrDefault(h => h.HypothID == k.KreditId && (int)h.KreditType == k.KreditTyp);
            if (hypoth != null)
            {
                if (hypoth.KreditType == BausteinType.HypothekDarlehen)
                {
                    hypoKredit = hypoth.HypoFest.HypoKredit;
                }

                if (hypoth.KreditType == BausteinType.HypothekVariableDarlehen)
                {
                    hypoKredit = hypoth.HypoVar.HypoKredit;
                }
            }

            return hypoKredit;
        }

        /// <summary>
        /// Default check that treats the credit id and the plan link as modified.
        /// </summary>
        public void CheckBeforeSave(Konto selectedEntity)
        {
            var modProps = new System.Collections.Generic.List<string> {"KreditId", "FPlanMaster"};
            CheckBeforeSave(selectedEntity, modProps);
        }

        /// <summary>
        /// Runs the check without a callback, so questions asked through a null callback fall back
        /// to their defaults.
        /// </summary>
        public void CheckBeforeSave(Konto selectedEntity, System.Collections.Generic.List<string> modProps)
        {
            CheckBeforeSave(selectedEntity, modProps, null);
        }
        /// <summary>
        /// Keeps the automatic credit orders and bookings of an account consistent with its plan
        /// link and automation flags. It is meant to run before saving, with modProps naming the
        /// changed properties.
        /// </summary>
        public void CheckBeforeSave(Konto selectedEntity, System.Collections.Generic.List<string> modProps, HinweisCallback callback)
        {
            // Only checking, credit card and loan accounts are handled. A null account or one with
            // no account type returns here too.
            if (selectedEntity == null || selectedEntity.Kontotyp == null || ((int)selectedEntity.Kontotyp.AccountType != (int)AccountType.Girokonto 
                && (int)selectedEntity.Kontotyp.AccountType != (int)AccountType.Kreditkarte && (int)selectedEntity.Kontotyp.AccountType != (int)AccountType.Darlehenskonto))
            {
                return;
            }

            // Nothing to do unless at least one of the six credit-related properties changed.
            if (!modProps.Contains("KreditId") && !modProps.Contains("FPlanMaster") && !modProps.Contains("KreditAuto")
                && !modProps.Contains("AutoErzeugung") && !modProps.Contains("TilgungskategorieID") && !modProps.Contains("ZinskategorieID"))
            {
                return;
            }

            var cleanupKredit = false;
            var cleanupBuchungen = false;
            // Precedence is && before ||: the branch is taken when a changed credit id or plan
            // link is now null, meaning the account was unlinked.
            if (modProps.Contains("KreditId") && selectedEntity.KreditId == null
                || modProps.Contains("FPlanMaster") && selectedEntity.FPlanMaster == null)
            {
                // Unlinking removes the automatic orders, and cleanupKredit then skips all
                // regeneration below.
                DeleteAutomatischerKredit(selectedEntity);

                cleanupKredit = true;
            }
            else if (modProps.Contains("KreditId") && selectedEntity.KreditId != null
                     || modProps.Contains("FPlanMaster") && selectedEntity.FPlanMaster != null
                     || modProps.Contains("KreditAuto") || modProps.Contains("AutoErzeugung"))
            {
                // A new link or changed automation flag removes the old orders first. Bookings are
                // deleted when the callback agrees, or always when there is no callback (the ??
                // true).
                DeleteAutomatischerKredit(selectedEntity);

                cleanupBuchungen = true;
                if (callback?.Invoke(HinweisKonstanten.HVerknuepfungFinanzplanGeaendertBuchungenLoeschen) ?? true)
                {
                    DeleteKreditBuchungen(selectedEntity);
                }
            }
            else if (callback.Call(HinweisKonstanten.HAufzeichnungsartGeaendertBuchungenLoeschen))
            {
                // Reached when only the interest or repayment category changed; bookings are
                // deleted only if the callback agrees.
                DeleteKreditBuchungen(selectedEntity);
            }

            if (cleanupKredit == false)
            {
                // Regeneration runs after a relink, or whenever either automation flag is set on
                // the account.
                if (cleanupBuchungen || selectedEntity.KreditAuto == true || selectedEntity.AutoErzeugung == true)
                {
                    if (selectedEntity.KreditAuto == true)
                    {
                        // Orders and the opening balance are dated today.
                        var gruendatum = DateTime.Today;
                        if (selectedEntity.AutoErzeugung == true)
                        {
                            // With automatic generation, the orders are created, ICheckTermine
                            // runs pending orders against the account's unit of work, and then the
                            // KreditAuto orders are deleted before the final
                            // GenerateKreditAutoAuftrag below creates them again.
                            GenerateKreditAutoAuftrag(selectedEntity, gruendatum);
                            ICheckTermine resolver = _container.Resolve<ICheckTermine>();
                            resolver?.PruefeAusstehendeTermine(false, selectedEntity.UnitOfWork);

                            DeleteAutomatischerKredit(selectedEntity);
                        }
                        else
                        {
                            // Without automatic generation, an opening-balance credit booking
                            // carries the outstanding debt as of today, in both the amount and the
                            // home-currency amount.
                            var restschuld = GetKreditRestschuld(selectedEntity, gruendatum);
                            var buchung = CreateBuchung(selectedEntity.UnitOfWork);
                            buchung.Konto = selectedEntity;
                            buchung.Valuta = gruendatum;
                            buchung.Buchungsdatum = gruendatum;
                            buchung.BuchungstypEnum = BuchungsTyp.NBuchungHaben;
                            buchung.Empfaenger = "";
                            buchung.Verwendungszweck = "Eröffnungssaldo: Restschuld";
                            // Falls back to a VAT rate of 0 when the account has no default.
                            buchung.MWSTSatz = selectedEntity.MwstVorgabe ?? 0;
                            buchung.ArtEnum = Buchungsart.Ueberweisung;
                            buchung.Vorgang = "Eröffnungssaldo";
                            buchung.Betrag = (decimal)restschuld;
                            buchung.BetragHauswaehrung = (decimal)restschuld;
                            buchung.Gelesen = !ProgrammEinstellungen.BuchungslisteMarkNeueBuchungen;
                        }
                        GenerateKreditAutoAuftrag(selectedEntity, gruendatum);
                    }
                    else
                    {
                        // With KreditAuto off, any leftover automatic orders are removed.
                        DeleteAutomatischerKredit(selectedEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the recurring KreditAuto orders for a loan account, starting on startDatum, in
        /// the given unit of work or else the account's own.
        /// </summary>
        private void GenerateKreditAutoAuftrag(Konto konto, DateTime startDatum, IUnitOfWork unitOfWork = null)
        {
            var uow = unitOfWork ?? konto.UnitOfWork;

            // The counter account's name becomes the recipient; without one, the placeholder "n/a"
            // is used.
            var empfaenger = "n/a";
            if (konto.GegenKonto != null)
            {
                empfaenger = konto.GegenKonto.Kontoname;
            }

            var terminEinzahlung = CreateTermin(uow);
            terminEinzahlung.Konto = konto;
            terminEinzahlung.Empfaenger = empfaenger;
            // Both orders are created with a zero amount, Turnus -1 and location Aufteilen; only
            // their start day differs.
            terminEinzahlung.Betrag = 0m;
            terminEinzahlung.WocheMonat = true;
            terminEinzahlung.Turnus = -1;
            terminEinzahlung.AnfangsTag = 1;
            terminEinzahlung.StartDatum = startDatum;
            terminEinzahlung.TypeEnum = OrderType.KreditAuto;
            terminEinzahlung.LocationEnum = Buchungsstandort.Aufteilen;
            // Building savings accounts get only the first order, on day 1. Other loans also get a
            // second order on day 2.
            if (konto.KreditTyp == (int)BausteinType.Bausparvertrag)
            {
                return;
            }

            // Second order on day 2, built like the first one.
            var terminZinsen = CreateTermin(uow);
            terminZinsen.Konto = konto;
            terminZinsen.Empfaenger = empfaenger;
            terminZinsen.Betrag = 0m;
            terminZinsen.WocheMonat = true;
            terminZinsen.Turnus = -1;
            terminZinsen.AnfangsTag = 2;
            terminZinsen.StartDatum = startDatum;
            terminZinsen.TypeEnum = OrderType.KreditAuto;
            terminZinsen.LocationEnum = Buchungsstandort.Aufteilen;
        }

        /// <summary>
        /// Deletes every order of type KreditAuto that belongs to this account, matched by KontoID,
        /// and leaves other orders alone.
        /// </summary>
        private void DeleteAutomatischerKredit(Konto konto, IUnitOfWork unitOfWork = null)
        {
            var uow = unitOfWork ?? konto.UnitOfWork;
            var termine = uow.GetRepository<Termin>();
            // Loads all orders into a list first, then filters in memory while deleting through
            // the repository.
            var ordertermins = termine.GetAll().ToList();
            foreach (var termin in ordertermins)
            {
                if (termin.KontoID == konto.KontoID && termin.TypeEnum == OrderType.KreditAuto)
                {
                    termine.Delete(termin);
                }
            }
        }

        /// <summary>
        /// Removes the account's top-level bookings together with their matching counter bookings.
        /// Errors are logged and rethrown.
        /// </summary>
        private void DeleteKreditBuchungen(Konto konto, IUnitOfWork unitOfWork = null)
        {
            try
            {
                var uow = unitOfWork ?? konto.UnitOfWork;
                var buchungen = uow.GetRepository<Buchung>();
                var buchungenA = buchungen.Where(b => b.KontoID == konto.KontoID).ToList();
                // Counter bookings are included only when the account creates them, one exists,
                // and it has the same Art as the booking.
                var buchungenB = buchungenA
                    .Where(b => b.Konto?.GegenbuchungErzeugen == true && b.GegenBuchung != null && b.Art == b.GegenBuchung.Art)
                    .Select(b => b.GegenBuchung).ToList();
                // Bookings with a SplittID are not deleted here directly; only top-level bookings
                // and the counter bookings above are.
                var buchungenC = buchungenA.Where(b => b.SplittID == null).Concat(buchungenB).ToList();
                foreach (var buchung in buchungenC)
                {
                    buchungen.Delete(buchung);
                }
            }
            catch (Exception ee)
            {
                DefaultLogging.Log(ee);
                throw;
            }
        }

        /// <summary>
        /// Adds up the outstanding debt of every plan part behind the account's building block on
        /// the given day. A null account gives 0.
        /// </summary>
        private double GetKreditRestschuld(Konto konto, DateTime date)
        {
            double restschuld = 0.0;
            if (konto == null)
            {
                return restschuld;
            }

            // The day is converted with DateToInt because GetRestschuldKTO takes that day number.
            var baustein = GetBaustein(konto);
            int tag = DateToInt(date);
            switch (baustein.KreditType)
            {
                case BausteinType.HypothekDarlehen:
                case BausteinType.HypothekTilgungsdarlehen:
                case BausteinType.HypothekVariableDarlehen:
                case BausteinType.HypothekTilgungsfreiesDarlehen:
                    var kredit = baustein.Kredit;
                    // Each plan is rebuilt with 600 before its outstanding debt is read.
                    kredit.BuildPlan(600);
                    restschuld = kredit.GetRestschuldKTO(tag);
                    break;
                case BausteinType.Lebensversicherung:
                    if (baustein is Leben lv)
                    {
                        lv.LVKredit.LVKredit.BuildPlan(600);
                        restschuld = lv.LVKredit.LVKredit.GetRestschuldKTO(tag);
                        // The contributions plan is optional and is added only when present.
                        if (lv.LVKredit.LVBeitraege != null)
                        {
                            lv.LVKredit.LVBeitraege.BuildPlan(600);
                            restschuld += lv.LVKredit.LVBeitraege.GetRestschuldKTO(tag);
                        }
                    }

                    break;
                case BausteinType.Bausparvertrag:
                    if (baustein is Bauspar bsv)
                    {
                        bsv.BSVKredit.AnsparPhase.BuildPlan(600);
                        restschuld = bsv.BSVKredit.AnsparPhase.GetRestschuldKTO(tag);
                        bsv.BSVKredit.KreditPhase.BuildPlan(600);
                        restschuld += bsv.BSVKredit.KreditPhase.GetRestschuldKTO(tag);
                        // The prepayment loan counts only when the building loan uses one.
                        if (bsv.BSVKredit.BauDarlehen.UseVorausdarlehen)
                        {
                            ((IKreditHypoObject)bsv.BSVKredit.VorausDarlehen).HypoKredit.BuildPlan(600);
                            restschuld += ((IKreditHypoObject)bsv.BSVKredit.VorausDarlehen).HypoKredit.GetRestschuldKTO(tag);
                        }
                    }

                    break;
            }

            return restschuld;
        }
        /// <summary>
        /// Turns a date into a day number where each month has 30 days and a year 360. The last day
        /// of a month maps to 30, so month ends line up.
        /// </summary>
        private int DateToInt(DateTime date)
        {
            var year = date.Year;
            var month = date.Month;
            var day = date.Day;
            // The 31st becomes the 30th, so the 30th and 31st share one number.
            if (day == 31)
            {
                day = 30;
            }

            // The last day of February becomes 30: the 29th in leap years and the 28th otherwise.
            // In a leap year the 28th stays 28.
            if (month == 2)
            {
                if (date.IsLeapYear())
                {
                    if (day == 29)
                    {
                        day = 30;
                    }
                }
                else
                {
                    if (day == 28)
                    {
                        day = 30;
                    }
                }
            }

            // Example: 29 Feb 2024 gives 2024*360 + 2*30 + 30 = 728730, and 1 Mar 2024 gives
            // 728640 + 90 + 1 = 728731, so the two days are one apart.
            return year * 360 + month * 30 + day;
        }
    }
}
