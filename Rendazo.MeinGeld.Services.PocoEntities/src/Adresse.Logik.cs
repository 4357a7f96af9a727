namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.Base.Helper;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// Suche und Anzeige von Adressen.
    /// </summary>
    public partial class Adresse
    {
        #region Anzeige

        /// <summary>
        /// Der Name der Adresse für Auswahllisten: "Speichern unter", sonst Vor- und Nachname, sonst die
        /// Organisation.
        /// </summary>
        public string AuswahlAnzeige
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(SpeichernUnter))
                {
                    return SpeichernUnter;
                }
                var name = string.Join(" ", new[] { Vorname, Nachname }.Where(s => !string.IsNullOrWhiteSpace(s)));
                return string.IsNullOrEmpty(name) ? Organisation : name;
            }
        }

        /// <summary>
        /// Ob die Adresse in einer Auswahl (z.B. der Empfänger eines Filters) angehakt ist; wird nicht
        /// gespeichert.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Hakt die Adressen an, die <paramref name="empfaenger"/> nennt: "all" hakt alle an, sonst die mit
        /// <see cref="IdHelper"/> gespeicherten Ids.
        /// </summary>
        public static void SetIsCheckedState(IEnumerable<Adresse> adressen, string empfaenger)
        {
            var alle = string.Equals(empfaenger, "all", StringComparison.OrdinalIgnoreCase);
            var ids = new HashSet<int>(IdHelper.GetIdsFromString(empfaenger));
            foreach (var adresse in adressen)
            {
                adresse.IsChecked = alle || ids.Contains(adresse.AdresseID);
            }
        }

        /// <summary>
        /// Die Ids der angehakten Adressen als Text (<see cref="IdHelper.GetIdString"/>).
        /// </summary>
        public static string GetEmpfaengerListe(IUnitOfWork unitOfWork)
        {
            return IdHelper.GetIdString(unitOfWork.GetRepository<Adresse>().GetAll().Where(a => a.IsChecked).Select(a => a.AdresseID));
        }

        /// <summary>
        /// Die Adresse gilt als Empfänger, wenn eine ihrer Bankverbindungen als Empfänger verwendet wird.
        /// </summary>
        /// <param name="speichern">true: anschließend speichern.</param>
        public void UpdateAlsEmpfaengerVerwenden(bool speichern)
        {
            var alsEmpfaenger = BankverbindungSet.Any(b => b.AlsEmpfaengerVerwenden == true);
            if (AlsEmpfaengerVerwenden != alsEmpfaenger)
            {
                AlsEmpfaengerVerwenden = alsEmpfaenger;
            }
            if (speichern && UnitOfWork != null)
            {
                UnitOfWork.Save();
            }
        }

        #endregion Anzeige

        #region Suche

        /// <summary>
        /// Sucht die Adresse zu einer Bankverbindung und legt sie auf Wunsch an.
        /// </summary>
        /// <param name="shortname">Name des Kontoinhabers.</param>
        /// <param name="blzOrBic">Bankleitzahl oder BIC.</param>
        /// <param name="kontonummerOrIban">Kontonummer oder IBAN.</param>
        /// <param name="bankverbindung">Die gefundene oder angelegte Bankverbindung; sonst null.</param>
        /// <param name="neuAnlegen">true: ohne Treffer werden Adresse und Bankverbindung angelegt (nur mit Namen
        /// und Konto).</param>
        /// <param name="nurMitName">true: nur Adressen, deren Name <paramref name="shortname"/> gleicht, kommen in
        /// Frage.</param>
        /// <param name="isSepa">true: IBAN/BIC, false: Kontonummer/Bankleitzahl; null: aus der Form der Nummer.</param>
        /// <param name="ohneKontoNachNameSuchen">true: ohne Konto wird die Adresse über den Namen gesucht.</param>
        /// <param name="alsEmpfaengerVerwenden">Wert für eine neu angelegte Adresse und Bankverbindung; null: ja.</param>
        /// <param name="unitOfWork">Die Datenquelle.</param>
        public static Adresse GetAdresse(
            string shortname,
            string blzOrBic,
            string kontonummerOrIban,
            out Bankverbindung bankverbindung,
            bool neuAnlegen,
            bool nurMitName,
            bool? isSepa,
            bool ohneKontoNachNameSuchen,
            bool? alsEmpfaengerVerwenden,
            IUnitOfWork unitOfWork)
        {
            bankverbindung = null;
            if (unitOfWork == null)
            {
                return null;
            }

            var name = (shortname ?? string.Empty).Trim();
            if (!string.IsNullOrWhiteSpace(kontonummerOrIban))
            {
                var treffer = unitOfWork.GetRepository<Bankverbindung>()
                    .Where(b => b.AdresseID != null)
                    .ToList()
                    .Where(b => b.Passt(blzOrBic, kontonummerOrIban, isSepa))
                    .Where(b => !nurMitName || NameGleich(b.Adresse, name))
                    .FirstOrDefault();
                if (treffer != null)
                {
                    bankverbindung = treffer;
                    return treffer.Adresse;
                }
            }
            else if (ohneKontoNachNameSuchen && name.Length > 0)
            {
                var adresse = unitOfWork.GetRepository<Adresse>().GetAll().FirstOrDefault(a => NameGleich(a, name));
                if (adresse != null)
                {
                    return adresse;
                }
            }

            if (!neuAnlegen || name.Length == 0)
            {
                return null;
            }

            var neu = unitOfWork.CreateObject<Adresse>();
            neu.SetSpeichernUnterSafe(name);
            neu.SetNachnameSafe(name);
            neu.AlsEmpfaengerVerwenden = alsEmpfaengerVerwenden ?? true;
            if (!string.IsNullOrWhiteSpace(kontonummerOrIban))
            {
                var bv = unitOfWork.CreateObject<Bankverbindung>();
                if (isSepa ?? SepaUtils.IsSepa(kontonummerOrIban, blzOrBic))
                {
                    bv.IBAN = SepaUtils.NormalizeIban(kontonummerOrIban);
                    bv.BIC = SepaUtils.NormalizeIban(blzOrBic);
                }
                else
                {
                    bv.Kontonummer = kontonummerOrIban.Trim();
                    bv.BLZ = (blzOrBic ?? string.Empty).Trim();
                }
                bv.AlsEmpfaengerVerwenden = alsEmpfaengerVerwenden ?? true;
                neu.BankverbindungSet.Add(bv);
                bankverbindung = bv;
            }
            return neu;
        }

        /// <summary>
        /// Sucht die Adresse eines Kontoinhabers über seine Bankverbindung und legt sie auf Wunsch an; die
        /// Parameter wie bei <see cref="GetAdresse"/>.
        /// </summary>
        public static Adresse GetAdresseForKontoinhaber(
            string inhaber,
            string blzOrBic,
            string kontonummerOrIban,
            out Bankverbindung bankverbindung,
            bool neuAnlegen,
            bool nurMitName,
            bool? isSepa,
            bool ohneKontoNachNameSuchen,
            bool? alsEmpfaengerVerwenden,
            IUnitOfWork unitOfWork)
        {
            return GetAdresse(inhaber, blzOrBic, kontonummerOrIban, out bankverbindung, neuAnlegen, nurMitName, isSepa, ohneKontoNachNameSuchen, alsEmpfaengerVerwenden, unitOfWork);
        }

        /// <summary>
        /// Prüft eine vorhandene Adresse eines Kontoinhabers: fehlt ihr die Bankverbindung, wird sie auf Wunsch
        /// angelegt; fehlt der Bankverbindung der Name des Inhabers, wie ihn die Bank meldet, wird er auf Wunsch
        /// als <see cref="OnlineName"/> angelegt.
        /// </summary>
        /// <param name="inhaber">Name des Kontoinhabers, wie ihn die Bank meldet.</param>
        /// <param name="blzOrBic">Bankleitzahl oder BIC.</param>
        /// <param name="kontonummerOrIban">Kontonummer oder IBAN.</param>
        /// <param name="adresse">Die Adresse; bleibt unverändert.</param>
        /// <param name="bankverbindung">Die gefundene oder angelegte Bankverbindung der Adresse.</param>
        /// <param name="onlineName">Der gefundene oder angelegte Name der Bankverbindung.</param>
        /// <param name="bankverbindungAnlegen">true: eine fehlende Bankverbindung wird angelegt.</param>
        /// <param name="onlineNameAnlegen">true: ein fehlender Name wird angelegt.</param>
        /// <param name="isSepa">true: IBAN/BIC, false: Kontonummer/Bankleitzahl; null: aus der Form der Nummer.</param>
        /// <param name="alsEmpfaengerVerwenden">Wert für eine neue Bankverbindung; null: nein.</param>
        /// <param name="unitOfWork">Die Datenquelle.</param>
        public static void CheckCreateAdresseEtc(
            string inhaber,
            string blzOrBic,
            string kontonummerOrIban,
            ref Adresse adresse,
            ref Bankverbindung bankverbindung,
            ref OnlineName onlineName,
            bool bankverbindungAnlegen,
            bool onlineNameAnlegen,
            bool? isSepa,
            bool? alsEmpfaengerVerwenden,
            IUnitOfWork unitOfWork)
        {
            if (adresse == null || unitOfWork == null)
            {
                return;
            }

            bankverbindung = adresse.BankverbindungSet.FirstOrDefault(b => b.Passt(blzOrBic, kontonummerOrIban, isSepa));
            if (bankverbindung == null && bankverbindungAnlegen && !string.IsNullOrWhiteSpace(kontonummerOrIban))
            {
                bankverbindung = unitOfWork.CreateObject<Bankverbindung>();
                if (isSepa ?? SepaUtils.IsSepa(kontonummerOrIban, blzOrBic))
                {
                    bankverbindung.IBAN = SepaUtils.NormalizeIban(kontonummerOrIban);
                    bankverbindung.BIC = SepaUtils.NormalizeIban(blzOrBic);
                }
                else
                {
                    bankverbindung.Kontonummer = kontonummerOrIban.Trim();
                    bankverbindung.BLZ = (blzOrBic ?? string.Empty).Trim();
                }
                bankverbindung.AlsEmpfaengerVerwenden = alsEmpfaengerVerwenden ?? false;
                adresse.BankverbindungSet.Add(bankverbindung);
            }

            if (bankverbindung == null || string.IsNullOrWhiteSpace(inhaber))
            {
                return;
            }
            var name = inhaber.Trim();
            onlineName = bankverbindung.OnlineNameSet.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.CurrentCultureIgnoreCase));
            if (onlineName == null && onlineNameAnlegen)
            {
                onlineName = unitOfWork.CreateObject<OnlineName>();
                onlineName.SetNameSafe(name);
                bankverbindung.OnlineNameSet.Add(onlineName);
            }
        }

        /// <summary>
        /// Hängt alles, was auf diese Adresse zeigt (Bankverbindungen, Buchungen, Konten, Termine, Verträge,
        /// Dokument- und Vertragszuordnungen, Fahrzeugkosten und -wartungen), an die Adresse
        /// <paramref name="ziel"/> um, z.B. bevor diese doppelte Adresse gelöscht wird.
        /// </summary>
        public void SetNewAdresse(Adresse ziel)
        {
            if (ziel == null || ReferenceEquals(ziel, this))
            {
                return;
            }
            foreach (var item in BankverbindungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in BuchungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in KontoAdressIDSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in KontoAdresseID2Set.ToList())
            {
                item.Adresse2 = ziel;
            }
            foreach (var item in TerminSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in VertragsgeberSet.ToList())
            {
                item.Vertragsgeber = ziel;
            }
            foreach (var item in VertragsnehmerSet.ToList())
            {
                item.Vertragsnehmer = ziel;
            }
            foreach (var item in DokumentZuordnungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in VertragZuordnungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in CarMaKostenerfassungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in CarMaWartungSet.ToList())
            {
                item.Adresse = ziel;
            }
            foreach (var item in CarMaVertragSet.ToList())
            {
                item.Adresse = ziel;
            }
        }

        private static bool NameGleich(Adresse adresse, string name)
        {
            return adresse != null
                && (string.Equals(adresse.AuswahlAnzeige?.Trim(), name, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(adresse.Nachname?.Trim(), name, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(adresse.Organisation?.Trim(), name, StringComparison.CurrentCultureIgnoreCase));
        }

        #endregion Suche
    }
}
