// Stand-in for the banks behind the LT5 banking kernel (LETS-Trade 5): the state of the banks the kernel talks to
// (banks, customers with their PINs, accounts with balances and postings, standing and dated orders, depot holdings),
// the quotes and exchange rates of the price service, and the kernel's own contact store, kept in one XML file in the
// kernel's working folder. Each request of the kernel (LtAdapter) reads this file and writes it back after a change;
// a test seeds a bank through AddAccount/AddHolding and the price service through AddQuote/AddExchangeRate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LT5Banking
{
    /// <summary>
    /// Zustand der Banken und des Kontaktspeichers in der Datei <see cref="Dateiname"/> eines Ordners.
    /// </summary>
    [XmlRoot("Banken")]
    public class BankStore
    {
        #region Fields

        /// <summary>Name der Zustandsdatei im Arbeitsordner des Kerns.</summary>
        public const string Dateiname = "lt5bank.xml";

        private static readonly object Sperre = new object();

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(BankStore));

        #endregion

        #region Properties

        /// <summary>Ordner, aus dem der Zustand gelesen wurde.</summary>
        [XmlIgnore]
        public string Ordner { get; private set; }

        public List<BankDaten> Banken { get; set; } = new List<BankDaten>();

        public List<KontaktDaten> Kontakte { get; set; } = new List<KontaktDaten>();

        /// <summary>Kursliste des Kursdienstes (neben den Kursen der Depotbestände).</summary>
        public List<DepotPosten> Kurse { get; set; } = new List<DepotPosten>();

        /// <summary>Devisenkurse des Kursdienstes: Einheiten der Währung je Euro.</summary>
        public List<DevisenkursDaten> Devisenkurse { get; set; } = new List<DevisenkursDaten>();

        /// <summary>Laufende Nummer für Buchungen, Aufträge und Kontakte.</summary>
        public long LetzteNummer { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Liest den Zustand aus dem Ordner; ohne Datei beginnt ein leerer Zustand.
        /// </summary>
        public static BankStore Open(string ordner)
        {
            lock (Sperre)
            {
                var datei = Path.Combine(ordner, Dateiname);
                BankStore store;
                if (File.Exists(datei))
                {
                    using (var stream = File.OpenRead(datei))
                    {
                        store = (BankStore)Serializer.Deserialize(stream);
                    }
                }
                else
                {
                    store = new BankStore();
                }
                store.Ordner = ordner;
                return store;
            }
        }

        /// <summary>
        /// Führt eine Änderung am Zustand des Ordners unter Sperre aus und schreibt ihn zurück.
        /// </summary>
        public static T Change<T>(string ordner, Func<BankStore, T> aenderung)
        {
            lock (Sperre)
            {
                var store = Open(ordner);
                var ergebnis = aenderung(store);
                store.Save();
                return ergebnis;
            }
        }

        /// <summary>
        /// Schreibt den Zustand in die Datei zurück.
        /// </summary>
        public void Save()
        {
            lock (Sperre)
            {
                Directory.CreateDirectory(Ordner);
                var datei = Path.Combine(Ordner, Dateiname);
                using (var stream = File.Create(datei))
                {
                    Serializer.Serialize(stream, this);
                }
            }
        }

        /// <summary>
        /// Legt bei einer Bank (angelegt, wenn es sie noch nicht gibt) für einen Kunden (angelegt mit seiner PIN,
        /// wenn es ihn noch nicht gibt) ein Konto mit Anfangssaldo an.
        /// </summary>
        public KontoDaten AddAccount(string blz, string bankname, string bic, string benutzerkennung, string pin,
            string kontonummer, string iban, string inhaber, decimal saldo, string waehrung = "EUR", int kontoart = 100, decimal? dispo = null)
        {
            var bank = FindBank(blz);
            if (bank == null)
            {
                bank = new BankDaten { Bankleitzahl = blz, Name = bankname, BIC = bic };
                Banken.Add(bank);
            }
            if (bank.Kunden.All(k => k.Benutzerkennung != benutzerkennung))
            {
                bank.Kunden.Add(new KundeDaten { Benutzerkennung = benutzerkennung, Pin = pin, Name = inhaber });
            }
            var konto = new KontoDaten
            {
                Kontonummer = kontonummer,
                IBAN = iban,
                Inhaber = inhaber,
                Benutzerkennung = benutzerkennung,
                Saldo = saldo,
                Waehrung = waehrung,
                Kontoart = kontoart,
                Dispo = dispo
            };
            bank.Konten.Add(konto);
            return konto;
        }

        /// <summary>
        /// Bucht auf einem Konto einen Umsatz (z.B. eine eingegangene Überweisung) und ändert seinen Saldo.
        /// </summary>
        public void AddPosting(string blz, string kontonummer, DateTime buchungstag, decimal betrag, string name, string verwendungszweck)
        {
            var konto = FindAccount(blz, kontonummer, null);
            konto.Saldo += betrag;
            konto.Umsaetze.Add(new UmsatzDaten
            {
                Nummer = NextNumber(),
                Buchungstag = buchungstag,
                Valuta = buchungstag,
                Betrag = betrag,
                Name = name,
                Verwendungszweck = verwendungszweck,
                Buchungstext = betrag < 0 ? "Lastschrift" : "Gutschrift"
            });
        }

        /// <summary>
        /// Legt im Depot eines Kontos einen Bestandsposten an.
        /// </summary>
        public void AddHolding(string blz, string kontonummer, string isin, string wkn, string bezeichnung, decimal stueck,
            decimal kurs, string waehrung, DateTime kursdatum)
        {
            FindAccount(blz, kontonummer, null).Depot.Add(new DepotPosten
            {
                ISIN = isin,
                WKN = wkn,
                Bezeichnung = bezeichnung,
                Stueck = stueck,
                Kurs = kurs,
                Waehrung = waehrung,
                Kursdatum = kursdatum
            });
        }

        /// <summary>
        /// Nimmt einen Kurs eines Wertpapiers in die Kursliste des Kursdienstes auf.
        /// </summary>
        public void AddQuote(string isin, string wkn, string bezeichnung, decimal kurs, string waehrung, DateTime kursdatum)
        {
            Kurse.Add(new DepotPosten { ISIN = isin, WKN = wkn, Bezeichnung = bezeichnung, Kurs = kurs, Waehrung = waehrung, Kursdatum = kursdatum });
        }

        /// <summary>
        /// Nimmt einen Devisenkurs (Einheiten der Währung je Euro) in die Kurse des Kursdienstes auf.
        /// </summary>
        public void AddExchangeRate(string waehrung, decimal kurs, DateTime datum)
        {
            Devisenkurse.Add(new DevisenkursDaten { Waehrung = waehrung, Kurs = kurs, Datum = datum });
        }

        /// <summary>Bank zur Bankleitzahl.</summary>
        public BankDaten FindBank(string blz)
        {
            return Banken.FirstOrDefault(b => b.Bankleitzahl == blz);
        }

        /// <summary>Konto zu Bankleitzahl und Kontonummer oder zur IBAN.</summary>
        public KontoDaten FindAccount(string blz, string kontonummer, string iban)
        {
            return Banken.SelectMany(b => b.Konten.Select(k => new { b, k }))
                .Where(x => (!string.IsNullOrEmpty(kontonummer) && x.b.Bankleitzahl == blz && x.k.Kontonummer.TrimStart('0') == kontonummer.TrimStart('0'))
                            || (!string.IsNullOrEmpty(iban) && string.Equals(x.k.IBAN, iban.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase)))
                .Select(x => x.k)
                .FirstOrDefault();
        }

        /// <summary>Bank, die ein Konto führt.</summary>
        public BankDaten BankOf(KontoDaten konto)
        {
            return Banken.First(b => b.Konten.Contains(konto));
        }

        /// <summary>Nächste laufende Nummer.</summary>
        public long NextNumber()
        {
            return ++LetzteNummer;
        }

        #endregion
    }

    /// <summary>Eine Bank.</summary>
    public class BankDaten
    {
        public string Bankleitzahl { get; set; }
        public string Name { get; set; }
        public string BIC { get; set; }
        public List<KundeDaten> Kunden { get; set; } = new List<KundeDaten>();
        public List<KontoDaten> Konten { get; set; } = new List<KontoDaten>();
        public List<string> Mitteilungen { get; set; } = new List<string>();
    }

    /// <summary>Ein Online-Kunde einer Bank mit seiner PIN.</summary>
    public class KundeDaten
    {
        public string Benutzerkennung { get; set; }
        public string Pin { get; set; }
        public string Name { get; set; }
    }

    /// <summary>Ein Konto bei einer Bank.</summary>
    public class KontoDaten
    {
        public string Kontonummer { get; set; }
        public string IBAN { get; set; }
        public string Inhaber { get; set; }
        public string Benutzerkennung { get; set; }
        public string Waehrung { get; set; }
        public int Kontoart { get; set; }
        public decimal Saldo { get; set; }
        public decimal? Dispo { get; set; }
        public List<UmsatzDaten> Umsaetze { get; set; } = new List<UmsatzDaten>();
        public List<AuftragDaten> Auftraege { get; set; } = new List<AuftragDaten>();
        public List<DepotPosten> Depot { get; set; } = new List<DepotPosten>();
    }

    /// <summary>Eine gebuchte Umsatzzeile.</summary>
    public class UmsatzDaten
    {
        public long Nummer { get; set; }
        public DateTime Buchungstag { get; set; }
        public DateTime Valuta { get; set; }
        public decimal Betrag { get; set; }
        public string Name { get; set; }
        public string Verwendungszweck { get; set; }
        public string GegenKontonummer { get; set; }
        public string GegenBankleitzahl { get; set; }
        public string Textschluessel { get; set; }
        public string Buchungstext { get; set; }
        public string EndToEndId { get; set; }
        public string MandatId { get; set; }
        public string GlaeubigerId { get; set; }
    }

    /// <summary>
    /// Ein bei der Bank hinterlegter Auftrag: Dauerauftrag (mit Turnus) oder terminierter Einzel- oder Sammelauftrag
    /// (mit Ausführungsdatum). <see cref="Art"/> ist der Geschäftsvorfall, unter dem er eingereicht wurde.
    /// </summary>
    public class AuftragDaten
    {
        public string AuftragsId { get; set; }
        public string Art { get; set; }
        public decimal Betrag { get; set; }
        public string Waehrung { get; set; }
        public string Name { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Kontonummer { get; set; }
        public string Bankleitzahl { get; set; }
        public string Verwendungszweck { get; set; }
        public string Textschluessel { get; set; }
        public string EndToEndId { get; set; }
        public string MandatId { get; set; }
        public DateTime MandatDatum { get; set; }
        public string GlaeubigerId { get; set; }
        public string Lastschriftart { get; set; }
        public DateTime Ausfuehrungsdatum { get; set; }
        public DateTime Einreichungsdatum { get; set; }
        public DateTime Erstmals { get; set; }
        public DateTime Letztmals { get; set; }
        public int Ausfuehrungstag { get; set; }
        public int Turnus { get; set; }
        public string Zeiteinheit { get; set; }
        public int Anzahl { get; set; }
        public List<AuftragDaten> Posten { get; set; } = new List<AuftragDaten>();
    }

    /// <summary>Ein Bestandsposten eines Depots.</summary>
    public class DepotPosten
    {
        public string ISIN { get; set; }
        public string WKN { get; set; }
        public string Bezeichnung { get; set; }
        public decimal Stueck { get; set; }
        public decimal Kurs { get; set; }
        public string Waehrung { get; set; }
        public DateTime Kursdatum { get; set; }
    }

    /// <summary>Ein Devisenkurs: Einheiten der Währung je Euro an einem Tag.</summary>
    public class DevisenkursDaten
    {
        public string Waehrung { get; set; }
        public decimal Kurs { get; set; }
        public DateTime Datum { get; set; }
    }

    /// <summary>Ein Kontakt im Kontaktspeicher des Kerns: Zugang eines Kunden zu seiner Bank.</summary>
    public class KontaktDaten
    {
        public string ContactId { get; set; }
        public string Bankleitzahl { get; set; }
        public string Benutzerkennung { get; set; }
        public int Zugangsart { get; set; }
        public string Sicherheitsfunktion { get; set; }
    }
}
