/*
 * Exercises assorted entities in a TestStore: payees built from the bank connections of addresses,
 * and a loan component mapped to a financing-plan object and back. It also covers keyword values
 * and assignment targets of documents, cascading deletes of documents and securities, the consumer
 * list of vehicles and meters, and saving a report filter into a UserFilter. Deletes are checked
 * after Save through a new unit of work from NeueArbeitseinheit. The two nested classes at the end
 * provide a one-text filter and a manager that creates it, which the UserFilter round trip needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces.Filter;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Classes.StreamWriterReader;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Payees of the outbox (J8), financing components (J13), documents (J15), securities (J17), vehicles and meters (J19),
    /// saved filters (J21).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class VerwaltungTests
    {
        [Fact]
        public void Empfaenger_GetCollection_ListsThePayeesOfTheAddresses()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var adresse = uow.CreateObject<Adresse>();
                adresse.SpeichernUnter = "Stadtwerke";
                uow.GetRepository<Adresse>().Add(adresse);
                // Each connection is added both to the address's set and to its repository, so it
                // is linked and stored.
                Func<string, string, bool?, Bankverbindung> konto = (iban, bic, alsEmpfaenger) =>
                {
                    var bv = uow.CreateObject<Bankverbindung>();
                    bv.IBAN = iban;
                    bv.BIC = bic;
                    bv.AlsEmpfaengerVerwenden = alsEmpfaenger;
                    adresse.BankverbindungSet.Add(bv);
                    uow.GetRepository<Bankverbindung>().Add(bv);
                    return bv;
                };
                konto("DE89370400440532013000", "COBADEFFXXX", true);
                // This second connection is not marked for use as a payee, so it must not appear
                // in the result.
                konto("DE02120300000000202051", "BYLADEM1001", false);

                // GetNew includes objects not yet saved; only the first connection should yield a
                // payee.
                var empfaenger = Assert.Single(Empfaenger.GetCollection(new GetCollectionParameter(uow) { GetNew = true }));

                // The payee's displayed name comes from the address's SpeichernUnter.
                Assert.Equal("Stadtwerke", empfaenger.DisplayedName);
                Assert.Equal("DE89370400440532013000", empfaenger.IBAN);
                Assert.True(empfaenger.UseSepafileds);
                Assert.Same(adresse, empfaenger.Adresse);
                // Unsaved addresses count only when asked for.
                Assert.Empty(Empfaenger.GetCollection(new GetCollectionParameter(uow)));
            }
        }

        [Fact]
        public void Hypoth_HypoFest_MapsTheColumnsAndWritesBack()
        {
            using (var store = new TestStore())
            {
                var hypoth = store.UnitOfWork.CreateObject<Hypoth>();
                hypoth.Bezeichnung = "Baudarlehen";
                hypoth.NominalBetrag = 200000m;
                hypoth.NominalZins = 3.5m;
                hypoth.DisagioProzent = 0m;
                hypoth.KreditGebuehrDEM = 0m;
                hypoth.KreditGebuehrProz = 0m;
                hypoth.KtoGebIntervall = (int)TBuchungsIntervall.Monatlich;

                // HypoFest builds a loan object from the decimal columns; on it, the interest rate
                // is a double.
                var kredit = hypoth.HypoFest;
                Assert.Equal("Baudarlehen", kredit.HypoDarlehen.Bezeichnung);
                // The double is compared to six decimal places rather than exactly.
                Assert.Equal(3.5, kredit.HypoDarlehen.NominalZins, 6);

                kredit.HypoDarlehen.NominalZins = 4.25;
                // Assigning the object back writes its values into the columns again and sets
                // KreditType.
                hypoth.HypoFest = kredit;
                Assert.Equal(4.25m, hypoth.NominalZins);
                Assert.Equal(200000m, hypoth.NominalBetrag);
                Assert.Equal(BausteinType.HypothekDarlehen, hypoth.KreditType);

                // The financing plan takes the loan of each component.
                var plan = store.UnitOfWork.CreateObject<FPlanMaster>();
                plan.Bezeichnung = "Hausbau";
                plan.Hypoths.Add(hypoth);
                // The plan takes its name from the master record and one loan per component in
                // Hypoths.
                Assert.Equal("Hausbau", plan.FPlan.FPlanBez);
                Assert.Single(plan.FPlan.FPlanKredite);
            }
        }

        [Fact]
        public void FPlanMaster_FPlan_AfterAFailedRead_IsBuiltAgain()
        {
            using (var store = new TestStore())
            {
                var hypoth = store.UnitOfWork.CreateObject<Hypoth>();
                hypoth.NominalBetrag = 200000m;
                hypoth.NominalZins = 3.5m;
                hypoth.KreditGebuehrDEM = 0m;
                hypoth.KreditGebuehrProz = 0m;
                hypoth.KtoGebIntervall = (int)TBuchungsIntervall.Monatlich;
                hypoth.Tilgungsdarlehen = false;
                hypoth.Variabel = false;
                var plan = store.UnitOfWork.CreateObject<FPlanMaster>();
                plan.Hypoths.Add(hypoth);

                // DisagioProzent is still empty.
                Assert.Throws<InvalidOperationException>(() => plan.FPlan);

                hypoth.DisagioProzent = 2m;
                // After DisagioProzent is set, the next read builds the plan anew rather than
                // keeping the failed result.
                Assert.Single(plan.FPlan.FPlanKredite);
                // The 2% disagio set as a decimal comes through into the loan object as the double
                // 2.0.
                Assert.Equal(2.0, hypoth.HypoFest.HypoDarlehen.DisagioProzent, 6);
            }
        }

        [Fact]
        public void Dokument_KeywordValues_AndAssignmentTarget()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var stichwort = uow.CreateObject<Keyword>();
                stichwort.Name = "Kundennummer";
                uow.GetRepository<Keyword>().Add(stichwort);
                var dokument = uow.CreateObject<Dokument>();
                dokument.Name = "Rechnung";
                uow.GetRepository<Dokument>().Add(dokument);

                // The value provider is tied to the document; it is filled in before
                // UpdateDynamicKeywords gathers the values.
                var wert = dokument.CreateKeywordValueProvider();
                wert.Keyword = stichwort;
                wert.Wert = "K-4711";
                dokument.UpdateDynamicKeywords();

                // After the update, the values can be read by keyword name through the dynamic
                // provider.
                var werte = (IDictionary<string, object>)dokument.DynamicKeywordPropertyProvider;
                Assert.Equal("K-4711", werte["Kundennummer"]);
                // The search text holds the value in lower case.
                Assert.Contains("k-4711", dokument.SearchHelper);

                var zuordnung = uow.CreateObject<DokumentZuordnung>();
                zuordnung.Dokument = dokument;
                zuordnung.BuchungID = 5;
                // Setting a booking ID is enough for the assignment to report a booking as its
                // target.
                Assert.Equal(DocumentTarget.Buchung, zuordnung.Target);
                // Setting Dokument on the assignment also adds it to the document's ZuordnungSet.
                Assert.Contains(zuordnung, dokument.ZuordnungSet);
            }
        }

        [Fact]
        public void Dokument_Delete_DeletesItsAssignments()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                var dokument = uow.CreateObject<Dokument>();
                dokument.Name = "Kontoauszug";
                uow.GetRepository<Dokument>().Add(dokument);
                var zuordnung = uow.CreateObject<DokumentZuordnung>();
                zuordnung.Dokument = dokument;
                zuordnung.Konto = konto;
                uow.GetRepository<DokumentZuordnung>().Add(zuordnung);
                uow.Save();

                var arbeitseinheit = store.NeueArbeitseinheit();
                // The document is loaded by ID and deleted in a new unit of work; the assignment
                // is never loaded there.
                arbeitseinheit.GetRepository<Dokument>().Delete(arbeitseinheit.GetRepository<Dokument>().GetById(dokument.DokumentID));
                arbeitseinheit.Save();

                // The assignment is gone too, which shows that deleting a document also deletes
                // its assignments.
                Assert.Null(store.NeueArbeitseinheit().GetRepository<DokumentZuordnung>().GetById(zuordnung.DokumentZuordnungID));
            }
        }

        [Fact]
        public void Wertpapier_Delete_DeletesItsPrices()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var wertpapier = uow.CreateObject<Wertpapier>();
                wertpapier.Wertpapiername = "Fonds";
                uow.GetRepository<Wertpapier>().Add(wertpapier);
                var kurs = uow.CreateObject<Kur>();
                kurs.Kurs = 101.5m;
                kurs.Kursdatum = new DateTime(2024, 4, 2);
                kurs.Tendenz = KursTendenz.Groesser;
                wertpapier.Kurs.Add(kurs);
                uow.GetRepository<Kur>().Add(kurs);
                uow.Save();

                // The image key follows from the price's Tendenz value.
                Assert.Equal("IMG_GROESSER_16", kurs.TendenzImageKey);
                uow.GetRepository<Wertpapier>().Delete(wertpapier);
                uow.Save();

                // Deleting the security also removed its price.
                Assert.Empty(store.NeueArbeitseinheit().GetRepository<Kur>().GetAll());
            }
        }

        [Fact]
        public void VerbraucherCollection_FindsTheVehicleOfACategory()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var auto = uow.CreateObject<VDAutoTyp>();
                auto.Name = "Kombi";
                uow.GetRepository<VDAutoTyp>().Add(auto);
                var zaehler = uow.CreateObject<VdSwhZaehler>();
                zaehler.Beschreibung = "Strom";
                uow.GetRepository<VdSwhZaehler>().Add(zaehler);
                var kategorie = uow.CreateObject<Kategorie>();
                // The category refers to the vehicle only by ID and is never added to a
                // repository.
                kategorie.FahrzeugID = auto.VDAutoTypID;

                var verbraucher = new VerbraucherCollection(uow);

                // Besides the vehicle and the meter, the collection holds an entry with an empty
                // name, which sorts first.
                Assert.Equal(new[] { string.Empty, "Kombi", "Strom" }, verbraucher.Select(v => v.Bezeichnung).OrderBy(b => b));
                // The lookup follows the category's FahrzeugID to the vehicle object.
                Assert.Same(auto, verbraucher.GetVerbraucherByKat(kategorie).VerbraucherObjekt);
            }
        }

        [Fact]
        public void UserFilter_SetFilterAndGetFilter_KeepTheFilter()
        {
            var manager = new FilterManager();
            var filter = new TextFilter { Text = "Miete", NameManualGiven = "Wohnen" };
            var gespeichert = new UserFilter();

            gespeichert.SetFilter(filter);
            // GetFilter creates the filter through the manager's factory, reads the stored data
            // back into it, and attaches the manager.
            var gelesen = (TextFilter)gespeichert.GetFilter<TextFilter>(manager);

            // SetFilter takes the stored name from the filter's NameManualGiven and gives it a
            // non-empty Guid.
            Assert.Equal("Wohnen", gespeichert.Name);
            Assert.NotEqual(Guid.Empty, gespeichert.Guid);
            Assert.Equal("Miete", gelesen.Text);
            Assert.Same(manager, gelesen.FilterFactoryManager);
        }

        /// <summary>A filter with one text, as the report filters store theirs.</summary>
        private sealed class TextFilter : IAggregateFilter
        {
            public string Text { get; set; }

            public Guid Guid { get; set; }

            public string NameManualGiven { get; set; }

            public IFilterFactoryManager FilterFactoryManager { get; set; }

            /// <summary>
            /// Only Text goes into the stream, under the key "Text".
            /// </summary>
            public void Serialize(BStreamWriter writer)
            {
                writer.Write(Text, "Text");
            }

            /// <summary>
            /// Deserialize reads back the same key that Serialize wrote; the version argument is
            /// not used.
            /// </summary>
            public void Deserialize(BStreamReader reader, int version)
            {
                Text = reader.ReadString("Text");
            }
        }

        private sealed class FilterManager : IFilterFactoryManager, IFilterFactory
        {
            /// <summary>
            /// The manager acts as its own factory.
            /// </summary>
            public IFilterFactory FilterFactory
            {
                get { return this; }
            }

            /// <summary>
            /// Whatever T is asked for, the method returns a new TextFilter. It only suits requests
            /// for TextFilter or a type it implements, as GetFilter makes here.
            /// </summary>
            public T CreateObject<T>() where T : class
            {
                return (T)(object)new TextFilter();
            }
        }
    }
}
