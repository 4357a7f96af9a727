// Stand-in for the LT5 banking kernel (LETS-Trade 5): its data vault (.trs file), which keeps the PINs of accounts
// under a password. The file holds a salted check value of the password and the entries, encrypted with a key
// derived from the password (PBKDF2, AES); it opens only with its password.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace LT5Banking
{
    /// <summary>
    /// Der Datentresor des Kerns: Konten (Name, Kontonummer, BLZ, Währung, Art, IBAN, BIC) mit ihrer PIN.
    /// Rückgabewerte von Open, SaveAs und ChangePassword: 0 erfolgreich, 1 Datei nicht gefunden, 2 Dateifehler, 4 falsches Kennwort.
    /// </summary>
    public class Datentresor
    {
        #region Fields

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<TresorEintrag>));

        private List<TresorEintrag> _eintraege;
        private string _datei;
        private string _kennwort;

        #endregion

        #region Public Methods

        public bool IsOpen()
        {
            return _eintraege != null;
        }

        public int Open(string file, string pw)
        {
            var ergebnis = Lesen(file, pw, out var eintraege);
            if (ergebnis == 0)
            {
                _eintraege = eintraege;
                _datei = file;
                _kennwort = pw;
            }
            return ergebnis;
        }

        public void Close()
        {
            _eintraege = null;
            _datei = null;
            _kennwort = null;
        }

        public void Save()
        {
            if (IsOpen() && _datei != null)
            {
                Schreiben(_datei, _kennwort, _eintraege);
            }
        }

        /// <summary>Beginnt einen neuen, leeren Datentresor, der mit SaveAs gespeichert wird.</summary>
        public void Generate()
        {
            _eintraege = new List<TresorEintrag>();
            _datei = null;
            _kennwort = null;
        }

        public int SaveAs(string file, string pw)
        {
            if (!IsOpen())
            {
                return 2;
            }
            try
            {
                Schreiben(file, pw, _eintraege);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 2;
            }
            _datei = file;
            _kennwort = pw;
            return 0;
        }

        public int ChangePassword(string file, string oldPw, string newPw)
        {
            var ergebnis = Lesen(file, oldPw, out var eintraege);
            if (ergebnis != 0)
            {
                return ergebnis;
            }
            Schreiben(file, newPw, eintraege);
            if (string.Equals(_datei, file, StringComparison.OrdinalIgnoreCase))
            {
                _kennwort = newPw;
            }
            return 0;
        }

        public bool IsPinAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
        {
            return !string.IsNullOrEmpty(Finden(kontonummer, blz, iban)?.Pin);
        }

        public string GetPin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
        {
            return Finden(kontonummer, blz, iban)?.Pin;
        }

        public bool IsAccountAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
        {
            return Finden(kontonummer, blz, iban) != null;
        }

        public bool AddAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin, bool overwrite)
        {
            if (!IsOpen())
            {
                return false;
            }
            var eintrag = Finden(kontonummer, blz, iban);
            if (eintrag != null && !overwrite)
            {
                return false;
            }
            _eintraege.Remove(eintrag);
            _eintraege.Add(new TresorEintrag { Name = name, Kontonummer = kontonummer, Bankleitzahl = blz, Waehrung = waehrung, Art = type, IBAN = iban, BIC = bic, Pin = pin });
            return true;
        }

        public bool ChangePin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin)
        {
            var eintrag = Finden(kontonummer, blz, iban);
            if (eintrag == null)
            {
                return false;
            }
            eintrag.Pin = pin;
            return true;
        }

        public bool RemoveAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic)
        {
            var eintrag = Finden(kontonummer, blz, iban);
            return eintrag != null && _eintraege.Remove(eintrag);
        }

        public bool ChangeAccount(string oldName, string oldKontonummer, string oldBlz, string oldWaehrung, int oldType, string oldIban, string oldBic,
            string newName, string newKontonummer, string newBlz, string newWaehrung, int newType, string newIban, string newBic)
        {
            var eintrag = Finden(oldKontonummer, oldBlz, oldIban);
            if (eintrag == null)
            {
                return false;
            }
            eintrag.Name = newName;
            eintrag.Kontonummer = newKontonummer;
            eintrag.Bankleitzahl = newBlz;
            eintrag.Waehrung = newWaehrung;
            eintrag.Art = newType;
            eintrag.IBAN = newIban;
            eintrag.BIC = newBic;
            return true;
        }

        #endregion

        #region Private Methods

        private TresorEintrag Finden(string kontonummer, string blz, string iban)
        {
            return _eintraege?.FirstOrDefault(e => (!string.IsNullOrEmpty(iban) && e.IBAN == iban)
                                                   || (!string.IsNullOrEmpty(kontonummer) && e.Kontonummer == kontonummer && e.Bankleitzahl == blz));
        }

        private static int Lesen(string file, string pw, out List<TresorEintrag> eintraege)
        {
            eintraege = null;
            byte[] inhalt;
            try
            {
                inhalt = File.ReadAllBytes(file);
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
            {
                return 1;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return 2;
            }
            if (inhalt.Length < 48)
            {
                return 2;
            }
            var salz = inhalt.Take(16).ToArray();
            var pruefwert = inhalt.Skip(16).Take(32).ToArray();
            Schluessel(pw, salz, out var key, out var iv, out var pruef);
            if (!pruef.SequenceEqual(pruefwert))
            {
                return 4;
            }
            using (var aes = Aes.Create())
            using (var stream = new MemoryStream(inhalt, 48, inhalt.Length - 48))
            using (var crypto = new CryptoStream(stream, aes.CreateDecryptor(key, iv), CryptoStreamMode.Read))
            {
                eintraege = (List<TresorEintrag>)Serializer.Deserialize(crypto);
            }
            return 0;
        }

        private static void Schreiben(string file, string pw, List<TresorEintrag> eintraege)
        {
            var salz = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salz);
            }
            Schluessel(pw, salz, out var key, out var iv, out var pruef);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            using (var datei = File.Create(file))
            {
                datei.Write(salz, 0, salz.Length);
                datei.Write(pruef, 0, pruef.Length);
                using (var aes = Aes.Create())
                using (var crypto = new CryptoStream(datei, aes.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    Serializer.Serialize(crypto, eintraege);
                }
            }
        }

        private static void Schluessel(string pw, byte[] salz, out byte[] key, out byte[] iv, out byte[] pruef)
        {
            using (var ableitung = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(pw ?? string.Empty), salz, 10000))
            {
                var bytes = ableitung.GetBytes(80);
                key = bytes.Take(32).ToArray();
                iv = bytes.Skip(32).Take(16).ToArray();
                pruef = bytes.Skip(48).Take(32).ToArray();
            }
        }

        #endregion
    }

    /// <summary>Ein Konto im Datentresor.</summary>
    public class TresorEintrag
    {
        public string Name { get; set; }
        public string Kontonummer { get; set; }
        public string Bankleitzahl { get; set; }
        public string Waehrung { get; set; }
        public int Art { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Pin { get; set; }
    }
}
