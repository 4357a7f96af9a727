namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// Auswahl der Empfänger einer Zahlung.
    /// </summary>
    public class GetCollectionParameter
    {
        /// <summary>
        /// Liest die Empfänger aus <paramref name="unitOfWork"/>.
        /// </summary>
        public GetCollectionParameter(IUnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
        }

        /// <summary>Die Datenquelle.</summary>
        public IUnitOfWork UnitOfWork { get; private set; }

        /// <summary>Auch die Empfänger der Aufträge im Ausgangskorb, zu denen keine Adresse gehört.</summary>
        public bool MitVorlagen { get; set; }

        /// <summary>Auch die noch nicht gespeicherten Adressen und Bankverbindungen.</summary>
        public bool GetNew { get; set; }

        /// <summary>Gleiche Empfänger (Name und Bankverbindung) nur einmal.</summary>
        public bool Distinct { get; set; }
    }

    /// <summary>
    /// Ein Empfänger einer Zahlung: Name und Bankverbindung, aus einer Adresse, einem Auftrag oder den
    /// bankseitig geführten Empfängern eines Kontos.
    /// </summary>
    public class Empfaenger
    {
        #region Eigenschaften

        /// <summary>Die Adresse des Empfängers; null, wenn er aus keiner Adresse stammt.</summary>
        public Adresse Adresse { get; set; }

        /// <summary>Die Bankverbindung der Adresse, aus der der Empfänger stammt.</summary>
        public Bankverbindung Bankverbindung { get; set; }

        /// <summary>Name des Empfängers.</summary>
        public string Name { get; set; }

        /// <summary>Angezeigter Name des Empfängers.</summary>
        public string DisplayedName { get; set; }

        /// <summary>Kontonummer (national).</summary>
        public string Kontonummer { get; set; }

        /// <summary>Bankleitzahl.</summary>
        public string Blz { get; set; }

        /// <summary>IBAN.</summary>
        public string IBAN { get; set; }

        /// <summary>BIC.</summary>
        public string BIC { get; set; }

        /// <summary>true: IBAN und BIC werden statt Kontonummer und Bankleitzahl verwendet.</summary>
        public bool UseSepafileds { get; set; }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// Liefert die Empfänger: jede Bankverbindung einer Adresse, die als Empfänger verwendet werden darf,
        /// und auf Wunsch die Empfänger der Aufträge im Ausgangskorb.
        /// </summary>
        public static List<Empfaenger> GetCollection(GetCollectionParameter parameter)
        {
            var result = new List<Empfaenger>();
            if (parameter == null || parameter.UnitOfWork == null)
            {
                return result;
            }

            var bankverbindungen = parameter.UnitOfWork.GetRepository<Bankverbindung>()
                .Where(b => b.AdresseID != null && b.AlsEmpfaengerVerwenden != false)
                .ToList();
            foreach (var bv in bankverbindungen)
            {
                var adresse = bv.Adresse;
                if (adresse == null || adresse.AlsEmpfaengerVerwenden == false)
                {
                    continue;
                }
                if (!parameter.GetNew && (bv.IsNew || adresse.IsNew))
                {
                    continue;
                }
                var name = GetName(adresse);
                result.Add(new Empfaenger
                {
                    Adresse = adresse,
                    Bankverbindung = bv,
                    Name = name,
                    DisplayedName = name,
                    Kontonummer = bv.Kontonummer,
                    Blz = bv.BLZ,
                    IBAN = bv.IBAN,
                    BIC = bv.BIC,
                    UseSepafileds = !string.IsNullOrEmpty(bv.IBAN),
                });
            }

            if (parameter.MitVorlagen)
            {
                result.AddRange(GetAuftragsEmpfaenger(parameter));
            }

            if (parameter.Distinct)
            {
                result = result
                    .GroupBy(e => string.Join("|", e.DisplayedName, e.IBAN, e.BIC, e.Kontonummer, e.Blz), StringComparer.OrdinalIgnoreCase)
                    .Select(g => g.OrderByDescending(e => e.Adresse != null).First())
                    .ToList();
            }

            return result.OrderBy(e => e.DisplayedName, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        /// <summary>
        /// Die Empfänger der Aufträge im Ausgangskorb (ohne Adresse).
        /// </summary>
        private static IEnumerable<Empfaenger> GetAuftragsEmpfaenger(GetCollectionParameter parameter)
        {
            foreach (var auftrag in parameter.UnitOfWork.GetRepository<Ausgangskorb>().Where(a => !string.IsNullOrEmpty(a.AkEmpfName)).ToList())
            {
                var sepa = SepaUtils.IsSepa(auftrag.AkEmpfKtoNr, auftrag.AkEmpfBlz);
                yield return new Empfaenger
                {
                    Name = auftrag.AkEmpfName,
                    DisplayedName = auftrag.AkEmpfName,
                    Kontonummer = sepa ? null : auftrag.AkEmpfKtoNr,
                    Blz = sepa ? null : auftrag.AkEmpfBlz,
                    IBAN = sepa ? auftrag.AkEmpfKtoNr : null,
                    BIC = sepa ? auftrag.AkEmpfBlz : null,
                    UseSepafileds = sepa,
                };
            }
        }

        /// <summary>
        /// Liefert die Empfänger, die die Bank zu dem Konto führt.
        /// </summary>
        public static List<Empfaenger> GetSepaEmpfaenger(Konto konto)
        {
            if (konto == null)
            {
                return new List<Empfaenger>();
            }
            return konto.SepaBankseitigeEmpfaengerSet
                .Select(s => new Empfaenger
                {
                    Name = s.Name,
                    DisplayedName = string.IsNullOrEmpty(s.DisplayedName) ? s.Name : s.DisplayedName,
                    Kontonummer = s.Kontonummer,
                    Blz = s.BLZ,
                    IBAN = s.IBAN,
                    BIC = s.BIC,
                    UseSepafileds = true,
                })
                .ToList();
        }

        /// <summary>
        /// Der Name einer Adresse: "Speichern unter", sonst Vor- und Nachname, sonst die Organisation.
        /// </summary>
        private static string GetName(Adresse adresse)
        {
            if (!string.IsNullOrWhiteSpace(adresse.SpeichernUnter))
            {
                return adresse.SpeichernUnter;
            }
            var name = string.Join(" ", new[] { adresse.Vorname, adresse.Nachname }.Where(s => !string.IsNullOrWhiteSpace(s)));
            return string.IsNullOrEmpty(name) ? adresse.Organisation : name;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return DisplayedName ?? string.Empty;
        }

        #endregion Methoden
    }
}
