/*
 * Holds one booking category within a category tree. It also holds its links to companion
 * categories in trees 2 to 5, and to the bookings, scheduled entries, accounts, salary profiles,
 * budgets and mappings that use it. Read-only helpers walk the ParentKategorie chain upward (full
 * name, level, root, ancestor at a level, inactive ancestors) or recurse through ChildKategorieSet
 * downward (inactive, fixed-cost or active descendants, usage, activation). DoOnPropertyChanged
 * turns changes of stored values into change notices for derived grid properties. Before a delete,
 * DoBeforeDelete redirects references via ReplaceKategorieInDependencies, removes or reassigns the
 * dependent records and then repoints salary profiles, with the category of ID 0 as the fallback
 * throughout.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.Utils.Interfaces;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities {
    /// <summary>
    /// POCO <see cref="Kategorie" />-Entität
    /// </summary>
    [DebuggerDisplay("Kategorie: ID {KategorieID} ({Baumname}) TC_Left {TrieCodeLeftID} TC_Right {TrieCodeRightID}")]
#pragma warning disable MG003
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain {
#pragma warning restore MG003
#region fields

        /// <summary>
        /// Backing fields of the stored columns; nullable ones can be empty, and the code below
        /// reads a null Inaktiv as active and a null TC_LeftID or TC_RightID as 0.
        /// </summary>
        private int _kategorieID;
        private int? _sortierID;
        private int? _baumID;
        private string _kategoriename;
        public const int CKategorienameMaxLength = 70;
        private string _kategoriebezeichnung;
        public const int CKategoriebezeichnungMaxLength = 255;
        private int? _kategorieIDBaum2;
        private int? _kategorieIDBaum3;
        private int? _kategorieIDBaum4;
        private int? _kategorieIDBaum5;
        private decimal? _mwstSatz;
        private int? _zeitraumMonat;
        private int? _vorzeichen;
        private int? _startseite;
        private int? _fahrzeugID;
        private int? _verbraucherID;
        private string _kennzahl;
        public const int CKennzahlMaxLength = 24;
        private int? _folge;
        private int? _ident;
        private int? _tC_LeftID;
        private int? _tC_RightID;
        private byte[] _sSMA_TimeStamp;
        private bool? _steuerRelevant;
        private bool? _inaktiv;
        private bool _fixkosten;

        /// <summary>
        /// Property names as strings; DoOnPropertyChanged compares incoming names against
        /// CFieldMwstSatz, CFieldVerbraucherID and CFieldFahrzeugID, so those constants must match
        /// their property names exactly or the dependent notices stop firing.
        /// </summary>
        public const string CFieldKategorieID = "KategorieID";
        public const string CFieldSortierID = "SortierID";
        public const string CFieldBaumID = "BaumID";
        public const string CFieldKategoriename = "Kategoriename";
        public const string CFieldKategoriebezeichnung = "Kategoriebezeichnung";
        public const string CFieldKategorieIDBaum2 = "KategorieIDBaum2";
        public const string CFieldKategorieIDBaum3 = "KategorieIDBaum3";
        public const string CFieldKategorieIDBaum4 = "KategorieIDBaum4";
        public const string CFieldKategorieIDBaum5 = "KategorieIDBaum5";
        public const string CFieldMwstSatz = "MwstSatz";
        public const string CFieldZeitraumMonat = "ZeitraumMonat";
        public const string CFieldVorzeichen = "Vorzeichen";
        public const string CFieldStartseite = "Startseite";
        public const string CFieldFahrzeugID = "FahrzeugID";
        public const string CFieldVerbraucherID = "VerbraucherID";
        public const string CFieldKennzahl = "Kennzahl";
        public const string CFieldFolge = "Folge";
        public const string CFieldIdent = "Ident";
        public const string CFieldTC_LeftID = "TC_LeftID";
        public const string CFieldTC_RightID = "TC_RightID";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldSteuerRelevant = "SteuerRelevant";
        public const string CFieldInaktiv = "Inaktiv";
        public const string CFieldFixkosten = "Fixkosten";

        private bool lockBaum;
        private Baum _baum;
        /// <summary>
        /// Inverse collections: each lists the entities whose reference points at this category,
        /// split by the slot that holds it; ReplaceKategorieInDependencies and WirdVerwendet walk
        /// them slot by slot.
        /// </summary>
        private FixupCollection<BSEBuchung> _bSEBuchungSet;
        private FixupCollection<Buchung> _buchungMitKategorie1Set;
        private FixupCollection<Buchung> _buchungMitKategorie2Set;
        private FixupCollection<Buchung> _buchungMitKategorie3Set;
        private FixupCollection<Buchung> _buchungMitKategorie4Set;
        private FixupCollection<Buchung> _buchungMitKategorie5Set;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerAVKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerBruttoKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerKirchenSteuerKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerKVKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerLohnsteuerKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerNettoKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerPVKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerRVKatSet;
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerSoliZuschlagKatSet;
        /// <summary>
        /// _kategorieMitBaum2Set lists categories whose KategorieBaum2 link points here, while
        /// _kategorieBaum2 is this category's own link; the same pairing repeats for trees 3 to 5.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieMitBaum2Set;
        private bool lockKategorieBaum2;
        private Kategorie _kategorieBaum2;
        private FixupCollection<Kategorie> _kategorieMitBaum3Set;
        private bool lockKategorieBaum3;
        private Kategorie _kategorieBaum3;
        private FixupCollection<Kategorie> _kategorieMitBaum4Set;
        private bool lockKategorieBaum4;
        private Kategorie _kategorieBaum4;
        private FixupCollection<Kategorie> _kategorieMitBaum5Set;
        private bool lockKategorieBaum5;
        private Kategorie _kategorieBaum5;
        /// <summary>
        /// Parent and children of the hierarchy within one tree, walked by Ebene, Lebensbereich,
        /// FullKategoriename and the Sind… properties.
        /// </summary>
        private FixupCollection<Kategorie> _childKategorieSet;
        private bool lockParentKategorie;
        private Kategorie _parentKategorie;
        private FixupCollection<Konto> _kontoTilgungskategorieSet;
        private FixupCollection<Konto> _kontoZinskategorieSet;
        private FixupCollection<Termin> _terminMitKategorie1Set;
        private FixupCollection<Termin> _terminMitKategorie2Set;
        private FixupCollection<Termin> _terminMitKategorie3Set;
        private FixupCollection<Termin> _terminMitKategorie4Set;
        private FixupCollection<Termin> _terminMitKategorie5Set;
        private FixupCollection<BudgetZuordnung> _budgetZuordnungSet;
        private FixupCollection<AutoKatMapping> _autoKatMappingSet;
        private bool _settingFK;

#endregion

#region used for properties

        /// <summary>
        /// Used by the DebuggerDisplay text; yields "kein Baum" instead of failing when no tree is
        /// attached.
        /// </summary>
        public string Baumname {
            get {
                if (Baum == null) {
                    return "kein Baum";
                }
                return Baum.Baumbezeichnung;
            }
        }

        /// <summary>
        /// Liefert den Kategorienamen mit Berücksichtigung aller übergeordneten Kategorien
        /// </summary>
        public string FullKategoriename {
            get {
                // Prepends each ancestor's name while walking up, so a leaf "Benzin" under
                // "Kosten" under "Auto" yields "Auto - Kosten - Benzin"; a root yields just its
                // own name. The loop relies on the parent chain ending at a root.
                string result = Kategoriename;
                Kategorie kat = this;
                while (kat.ParentKategorie != null) {
                    kat = kat.ParentKategorie;
                    result = $"{kat.Kategoriename} - {result}";
                }
                return result;
            }
        }


        public string Baum3KategorieNameOhneKeine {
            get {
                // The category with ID 0 is the one deletes fall back to; here it counts as no
                // link and gives an empty string, just like a missing link.
                if (KategorieBaum3 == null || KategorieBaum3.KategorieID == 0) {
                    return string.Empty;
                }
                return KategorieBaum3.Kategoriename;
            }
        }

        public string Baum3KategorieName {
            get {
                // Unlike the OhneKeine variant, this shows the ID 0 category by its name.
                if (KategorieBaum3 != null) {
                    return KategorieBaum3.Kategoriename;
                }
                return string.Empty;
            }
            set {
                // Renames the linked tree-3 category itself, not this one, so KategorieBaum3 must
                // be set before assigning; the same holds for the tree 2, 4 and 5 setters.
                KategorieBaum3.Kategoriename = value;
                OnPropertyChanged(null, nameof(Baum3KategorieName));
            }
        }

        public string Baum4KategorieNameOhneKeine {
            get {
                // Same rule as for tree 3: no link or the ID 0 category both give an empty string.
                if (KategorieBaum4 == null || KategorieBaum4.KategorieID == 0) {
                    return string.Empty;
                }
                return KategorieBaum4.Kategoriename;
            }
        }

        public string Baum4KategorieName {
            get {
                if (KategorieBaum4 != null) {
                    return KategorieBaum4.Kategoriename;
                }
                return string.Empty;
            }
            set {
                KategorieBaum4.Kategoriename = value;
                OnPropertyChanged(null, nameof(Baum4KategorieName));
            }
        }

        public string Baum5KategorieNameOhneKeine {
            get {
                if (KategorieBaum5 == null || KategorieBaum5.KategorieID == 0) {
                    return string.Empty;
                }
                return KategorieBaum5.Kategoriename;
            }
        }

        public string Baum5KategorieName {
            get {
                if (KategorieBaum5 != null) {
                    return KategorieBaum5.Kategoriename;
                }
                return string.Empty;
            }
            set {
                KategorieBaum5.Kategoriename = value;
                OnPropertyChanged(null, nameof(Baum5KategorieName));
            }
        }

        public string Baum2KategorieNameOhneKeine {
            get {
                if (KategorieBaum2 == null || KategorieBaum2.KategorieID == 0) {
                    return string.Empty;
                }
                return KategorieBaum2.Kategoriename;
            }
        }

        public string Baum2KategorieName {
            get {
                if (KategorieBaum2 != null) {
                    return KategorieBaum2.Kategoriename;
                }
                return string.Empty;
            }
            set {
                KategorieBaum2.Kategoriename = value;
                OnPropertyChanged(null, nameof(Baum2KategorieName));
            }
        }

        /// <summary>
        /// Für Gridbinding
        /// </summary>
        public string KategorienameMitSteuerHinweis {
            get {
                // Only an explicit true counts, so null is shown unmarked; "Miete" with
                // SteuerRelevant true shows as "*Miete".
                if (SteuerRelevant == true) {
                    return "*" + Kategoriename;
                }

                return Kategoriename;
            }
        }

        /// <summary>
        /// Wird für die Anzeige des MWST-Satzes im Grid vewendet.
        /// Die Property muss eine Änderung melden, wenn sich die 
        /// MwSt-Rate ändert!
        /// </summary>
        public string MwstForGrid {
            get {
                // Formats with two decimals in the current culture, so 19 becomes "19,00 %" under
                // German settings and "19.00 %" under English ones; no rate gives an empty string.
                return MwstSatz.HasValue ? string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.00} %", MwstSatz) : string.Empty;
            }
        }

        /// <summary>
        /// Für Gridbinding
        /// </summary>
        public string VerbraucherBezeichnung {
            get {
                // Builds a fresh VerbraucherCollection on each read, so every grid refresh runs
                // the lookup for this category through the current UnitOfWork again.
                var vc = new VerbraucherCollection(UnitOfWork);

                return vc.GetVerbraucherBezeichnerByKat(this);
            }
        }

        /// <summary>
        /// Für Gridbinding
        /// </summary>
        public string VerbraucherBezeichnungMitInaktiv {
            get {
                var vc = new VerbraucherCollection(UnitOfWork);

                return vc.GetVerbraucherBezeichnerMitInaktivByKat(this);
            }
        }

        /// <summary>
        /// Raises change notices for properties derived from stored values, so grids bound to them
        /// refresh when the source changes.
        /// </summary>
        protected override void DoOnPropertyChanged(string propertyName) {
            base.DoOnPropertyChanged(propertyName);

            // Baumname
            if (propertyName == nameof(KategorieBaum2)) {
                // Calls the base method directly rather than this override, so the derived names
                // are announced without running this dispatch again for them.
                base.DoOnPropertyChanged(nameof(Baum2KategorieNameOhneKeine));
                base.DoOnPropertyChanged(nameof(Baum2KategorieName));
            }
            if (propertyName == nameof(KategorieBaum3)) {
                base.DoOnPropertyChanged(nameof(Baum3KategorieNameOhneKeine));
                base.DoOnPropertyChanged(nameof(Baum3KategorieName));
            }
            if (propertyName == nameof(KategorieBaum4)) {
                base.DoOnPropertyChanged(nameof(Baum4KategorieNameOhneKeine));
                base.DoOnPropertyChanged(nameof(Baum4KategorieName));
            }
            if (propertyName == nameof(KategorieBaum5)) {
                base.DoOnPropertyChanged(nameof(Baum5KategorieNameOhneKeine));
                base.DoOnPropertyChanged(nameof(Baum5KategorieName));
            }

            // A MwstSatz change must also announce MwstForGrid, as its summary requires.
            if (propertyName == CFieldMwstSatz) {
                base.DoOnPropertyChanged(nameof(MwstForGrid));
            }

            // Either ID feeds VerbraucherBezeichnung, so a change of either one announces it.
            if (propertyName == CFieldVerbraucherID || propertyName == CFieldFahrzeugID) {
                base.DoOnPropertyChanged(nameof(VerbraucherBezeichnung));
            }
        }


        /// <summary>
        /// Die Kategorie ist nicht inaktiv
        /// </summary>
        public bool Aktiv {
            get {
                // Null counts as active; only an explicit true makes the category inactive.
                return Inaktiv != true;
            }
        }

        /// <summary>
        /// Gibt an, ob die übergeordnete Kategorie inaktiv ist
        /// </summary>
        public bool SindParentsInaktiv {
            get {
                // Starts at the parent, so this category's own Inaktiv flag is not considered; a
                // root always yields false.
                Kategorie parent = ParentKategorie;
                while (parent != null) {
                    if (parent.Inaktiv == true) {
                        return true;
                    }
                    parent = parent.ParentKategorie;
                }
                return false;
            }
        }

        /// <summary>
        /// Gibt an ob sich inaktive Unterkategorien befinden
        /// </summary>
        public bool SindUnterkategorienInaktiv {
            get {
                // Recurses through the whole subtree and stops at the first inactive descendant
                // found; a category without children yields false.
                return ChildKategorieSet.Any(child => child.Inaktiv == true || child.SindUnterkategorienInaktiv);
            }
        }

        /// <summary>
        /// Gibt an, ob sich Fixkostenunterkategorien befinden
        /// </summary>
        public bool SindUnterkategorienFixkosten {
            get {
                return ChildKategorieSet.Any(child => child.Fixkosten || child.SindUnterkategorienFixkosten);
            }
        }

        /// <summary>
        /// Gibt an, ob sich keine Fixkostenunterkategorien befinden
        /// </summary>
        public bool SindUnterkategorienKeineFixkosten {
            get {
                // True as soon as any descendant is not marked as fixed cost. For example, with
                // children A (fixed) and B (not fixed), it returns true because of B.
                return ChildKategorieSet.Any(child => !child.Fixkosten || child.SindUnterkategorienKeineFixkosten);
            }
        }

        /// <summary>
        /// Gibt an ob sich auch aktive untergeordnete Kategorien befinden
        /// </summary>
        public bool SindUnterkategorienAktiv {
            get {
                // Uses Aktiv, so descendants whose Inaktiv is null count as active.
                return ChildKategorieSet.Any(child => child.Aktiv || child.SindUnterkategorienAktiv);
            }
        }

        /// <summary>
        /// Setzt die Kategorie auf Inaktiv und alle untergordneten wenn gewünscht
        /// </summary>
        /// <param name="withChilds"></param>
        public void SetInaktiv(bool withChilds) {
            DoInaktiv(true, withChilds);
        }

        /// <summary>
        /// Setzt die Kategorie auf Aktiv und alle untergordneten wenn gewünscht
        /// </summary>
        /// <param name="withChilds"></param>
        public void SetAktiv(bool withChilds) {
            DoInaktiv(false, withChilds);
        }

        /// <summary>
        /// Sets the flag, then passes true on to each child, so with withChilds the whole subtree
        /// at any depth gets the same value.
        /// </summary>
        private void DoInaktiv(bool inaktiv, bool withChilds) {
            Inaktiv = inaktiv;
            if (withChilds) {
                foreach (Kategorie child in ChildKategorieSet) {
                    child.DoInaktiv(inaktiv, true);
                }
            }
        }

        public CategoryTrees Tree {
            // Without an attached tree, or without a TreeEnum on it, the category is treated as
            // belonging to Tree1.
            get { return Baum?.TreeEnum ?? CategoryTrees.Tree1; }
        }

        /// <summary>
        /// Übergibt das (FixupCollection)-<see cref="System.Collections.Generic.IEnumerable{Buchung}" /> mit <see cref="Buchung" />-Entities
        /// entsprechend des übergebenen Baums.
        /// </summary>
        /// <param name="baum"></param>
        /// <returns></returns>
        public IEnumerable<Buchung> BuchungsSetZumBaum(Baum baum) {
            // A null tree gives a null ID and thus an empty list.
            return BuchungsSetZumBaum(baum?.BaumID);
        }

        /// <summary>
        /// Übergibt das (FixupCollection)-<see cref="System.Collections.Generic.IEnumerable{Buchung}" /> mit <see cref="Buchung" />-Entities
        /// entsprechend des übergebenen Baums.
        /// </summary>
        /// <param name="baumId"></param>
        /// <returns></returns>
        IEnumerable<Buchung> BuchungsSetZumBaum(int? baumId) {
            // Maps tree IDs 1 to 5 to the booking sets of the matching category slot; for example,
            // tree 3 returns the bookings holding this category as Kategorie3.
            if (baumId.HasValue) {
                switch (baumId.Value) {
                    case 1:
                        return BuchungMitKategorie1Set;
                    case 2:
                        return BuchungMitKategorie2Set;
                    case 3:
                        return BuchungMitKategorie3Set;
                    case 4:
                        return BuchungMitKategorie4Set;
                    case 5:
                        return BuchungMitKategorie5Set;
                }
            }

            // Any other ID, or none, gives a new empty list that is not tied to this entity, so
            // adding to it changes nothing.
            return new List<Buchung>();
        }

        /// <summary>
        /// Wird verwendet, wenn beim Löschen Verwendungen der Kategorie ersetzt werden (z.B. User-Kategorien, Geldanlage oder Konten, beim Update)
        /// </summary>
        public Kategorie ReplaceKategorieOnDelete { get; set; }

        protected override void DoBeforeSave() {
            base.DoBeforeSave();

            // Normalises an unset Inaktiv to false, so a saved category carries a definite flag.
            if (Inaktiv == null) {
                Inaktiv = false;
            }
        }

        /// <summary>
        /// Order matters: references are redirected first, then template bookings are deleted,
        /// mappings reassigned and budget assignments removed, and salary profiles are repointed
        /// last.
        /// </summary>
        protected override void DoBeforeDelete() {
            base.DoBeforeDelete();

            // Erst verwendungen ersetzen
            if (ReplaceKategorieInDependencies(ReplaceKategorieOnDelete)) {
                // Runs change detection only when at least one reference was reassigned, so the
                // unit of work sees the new references before the deletes below.
                UnitOfWork.DetectChanges();
            }

            // BseBuchungTemplates löschen
            var bseRepo = UnitOfWork.GetRepository<BSEBuchung>();
            // The query result is copied with ToList before deleting, so the repository is not
            // enumerated while entries are removed from it.
            foreach (BSEBuchung bseBuchung in bseRepo.Where(bse => bse.KategorieID == KategorieID).ToList()) {
                bseRepo.Delete(bseBuchung);
            }

            // AutoKatMappings "löschen"
            foreach (var akm in UnitOfWork.GetRepository<AutoKatMapping>().Where(ak => ak.KategorieID == KategorieID)) {
                // Mappings are kept and moved to the parent's ID, or to 0 for a root category;
                // only a property changes, so no snapshot is taken.
                akm.KategorieID = ParentKategorie?.KategorieID ?? 0;
            }

            // Budgetzuordnungen löschen
            if (BudgetZuordnungSet.Any()) {
                var budgetZuordnungRepo = UnitOfWork.GetRepository<BudgetZuordnung>();
                // Iterates a copy because deleting an assignment can change BudgetZuordnungSet;
                // the budget is read before the delete so it is still known afterwards.
                foreach (BudgetZuordnung bz in BudgetZuordnungSet.ToList()) {
                    Budget budget = bz.Budget;
                    budgetZuordnungRepo.Delete(bz);
                    // A budget left with no assignments after this delete is deleted as well; a
                    // budget with other assignments stays.
                    if (budget != null && !budget.BudgetZuordnungSet.Any()) {
                        // Budget, an dem ansonsten keine Zuordnungen existieren wird gelöscht
                        UnitOfWork.GetRepository<Budget>().Delete(budget);
                    }
                }
            }

            // Repoints salary-profile slots that still refer to this category.
            UpdateGehaltsrechnerProfile();
        }

        /// <summary>
        /// Updated falls eine entsprechende Kategorie betroffen ist das Profil
        /// </summary>
        private void UpdateGehaltsrechnerProfile() {
            // Default Kategorie
            Kategorie defaultKating = base.GetRepository<Kategorie>().FirstOrDefault(k => k.KategorieID == 0);

            // Loads the category with ID 0 as replacement; if none exists, FirstOrDefault yields
            // null and matching slots are cleared.
            var repoGehaltsrechner = base.UnitOfWork.GetRepository<Gehaltsrechner>();
            foreach (Gehaltsrechner gr in repoGehaltsrechner.GetAll().ToList()) {
                // Each of the nine slots is checked on its own, so one profile that uses this
                // category in several slots has all of them reset.
                if (gr.KategorieAV == this) {
                    gr.KategorieAV = defaultKating;
                }
                if (gr.KategorieBrutto == this) {
                    gr.KategorieBrutto = defaultKating;
                }
                if (gr.KategorieKV == this) {
                    gr.KategorieKV = defaultKating;
                }
                if (gr.KategorieKirchenSteuer == this) {
                    gr.KategorieKirchenSteuer = defaultKating;
                }
                if (gr.KategorieLohnsteuer == this) {
                    gr.KategorieLohnsteuer = defaultKating;
                }
                if (gr.KategorieNetto == this) {
                    gr.KategorieNetto = defaultKating;
                }
                if (gr.KategoriePV == this) {
                    gr.KategoriePV = defaultKating;
                }
                if (gr.KategorieRV == this) {
                    gr.KategorieRV = defaultKating;
                }
                if (gr.KategorieSoliZuschlag == this) {
                    gr.KategorieSoliZuschlag = defaultKating;
                }
            }
        }

        /// <summary>
        /// Ersetzt die Kategoriereferenzen in den abhängigen Entities.
        /// </summary>
        public bool ReplaceKategorieInDependencies(Kategorie neueKategorie) {
            // Counts every reference changed; the return value only reports whether the count is
            // above zero.
            int neueReferenzAnzahl = 0;
            // Without an explicit replacement, the category with ID 0 is used; with no UnitOfWork
            // either, references are set to null.
            if (neueKategorie == null && UnitOfWork != null) {
                neueKategorie = UnitOfWork.GetRepository<Kategorie>().FirstOrDefault(k => k.KategorieID == 0);
            }

            if (BuchungMitKategorie1Set.Any()) {
                // Copies each set with ToList before reassigning, because changing the reference
                // on the other entity can change this collection during the loop.
                foreach (Buchung buchung in BuchungMitKategorie1Set.ToList()) {
                    buchung.Kategorie1 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (BuchungMitKategorie2Set.Any()) {
                foreach (Buchung buchung in BuchungMitKategorie2Set.ToList()) {
                    buchung.Kategorie2 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (BuchungMitKategorie3Set.Any()) {
                foreach (Buchung buchung in BuchungMitKategorie3Set.ToList()) {
                    buchung.Kategorie3 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (BuchungMitKategorie4Set.Any()) {
                foreach (Buchung buchung in BuchungMitKategorie4Set.ToList()) {
                    buchung.Kategorie4 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (BuchungMitKategorie5Set.Any()) {
                foreach (Buchung buchung in BuchungMitKategorie5Set.ToList()) {
                    buchung.Kategorie5 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (BSEBuchungSet.Any()) {
                foreach (BSEBuchung bseBuchung in BSEBuchungSet.ToList()) {
                    bseBuchung.Kategorie = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (TerminMitKategorie1Set.Any()) {
                foreach (Termin termin in TerminMitKategorie1Set.ToList()) {
                    termin.Kategorie1 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (TerminMitKategorie2Set.Any()) {
                foreach (Termin termin in TerminMitKategorie2Set.ToList()) {
                    termin.Kategorie2 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (TerminMitKategorie3Set.Any()) {
                foreach (Termin termin in TerminMitKategorie3Set.ToList()) {
                    termin.Kategorie3 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (TerminMitKategorie4Set.Any()) {
                foreach (Termin termin in TerminMitKategorie4Set.ToList()) {
                    termin.Kategorie4 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (TerminMitKategorie5Set.Any()) {
                foreach (Termin termin in TerminMitKategorie5Set.ToList()) {
                    termin.Kategorie5 = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (KontoZinskategorieSet.Any()) {
                foreach (Konto konto in KontoZinskategorieSet.ToList()) {
                    konto.ZinsKategorie = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            if (KontoTilgungskategorieSet.Any()) {
                foreach (Konto konto in KontoTilgungskategorieSet.ToList()) {
                    konto.TilgungsKategorie = neueKategorie;
                    ++neueReferenzAnzahl;
                }
            }
            // Links from other trees are cleared to null rather than pointed at neueKategorie, but
            // they still count as changed references.
            if (KategorieMitBaum2Set.Any()) {
                foreach (var kategorie in KategorieMitBaum2Set.ToList()) {
                    kategorie.KategorieBaum2 = null;
                    ++neueReferenzAnzahl;
                }
            }
            if (KategorieMitBaum3Set.Any()) {
                foreach (var kategorie in KategorieMitBaum3Set.ToList()) {
                    kategorie.KategorieBaum3 = null;
                    ++neueReferenzAnzahl;
                }
            }
            if (KategorieMitBaum4Set.Any()) {
                foreach (var kategorie in KategorieMitBaum4Set.ToList()) {
                    kategorie.KategorieBaum4 = null;
                    ++neueReferenzAnzahl;
                }
            }
            if (KategorieMitBaum5Set.Any()) {
                foreach (var kategorie in KategorieMitBaum5Set.ToList()) {
                    kategorie.KategorieBaum5 = null;
                    ++neueReferenzAnzahl;
                }
            }
            // For example, three bookings in slot 1 plus one scheduled entry in slot 2 give a
            // count of 4 and return true; a category with no dependents returns false.
            return neueReferenzAnzahl > 0;
        }

        /// <summary>
        /// Prüft ob die Kategorie verwendet wird. Sind auch untergeordnete Kategorien enthalten,
        /// dann wird auch für diese die Methode aufgerufen
        /// </summary>
        /// <returns></returns>
        public bool WirdVerwendet() {
            // Checks the direct dependents slot by slot and returns at the first hit;
            // AutoKatMapping and Gehaltsrechner references are not among them.
            if (BuchungMitKategorie1Set.Any()) {
                return true;
            }

            if (BuchungMitKategorie2Set.Any()) {
                return true;
            }

            if (BuchungMitKategorie3Set.Any()) {
                return true;
            }

            if (BuchungMitKategorie4Set.Any()) {
                return true;
            }

            if (BuchungMitKategorie5Set.Any()) {
                return true;
            }

            if (BSEBuchungSet.Any()) {
                return true;
            }

            if (TerminMitKategorie1Set.Any()) {
                return true;
            }

            if (TerminMitKategorie2Set.Any()) {
                return true;
            }

            if (TerminMitKategorie3Set.Any()) {
                return true;
            }

            if (TerminMitKategorie4Set.Any()) {
                return true;
            }

            if (TerminMitKategorie5Set.Any()) {
                return true;
            }

            if (KontoZinskategorieSet.Any()) {
                return true;
            }

            if (KontoTilgungskategorieSet.Any()) {
                return true;
            }

            if (BudgetZuordnungSet.Any()) {
                return true;
            }

            if (KategorieMitBaum2Set.Any()) {
                return true;
            }

            if (KategorieMitBaum3Set.Any()) {
                return true;
            }

            if (KategorieMitBaum4Set.Any()) {
                return true;
            }

            if (KategorieMitBaum5Set.Any()) {
                return true;
            }

            // If nothing refers to this category directly, it counts as used when any descendant
            // does, checked recursively.
            return ChildKategorieSet.Any(kat => kat.WirdVerwendet());
        }

        /// <summary>
        /// Gibt den Lebensbereich der Kategorie zurück
        /// </summary>
        public Kategorie Lebensbereich {
            get {
                // The root of the parent chain is the Lebensbereich; a root category returns
                // itself.
                if (ParentKategorie == null) {
                    return this;
                }
                return ParentKategorie.Lebensbereich;
            }
        }

        /// <summary>
        /// Gibt den Namen des Lebensbereich der Kategorie zurück
        /// </summary>
        public string LebensbereichName {
            get {
                return Lebensbereich.Kategoriename;
            }
        }

        /// <summary>
        /// Gibt die Ebene der Kategorie zurück
        /// </summary>
        public int Ebene {
            get {
                // The root is level 1, and each ancestor adds one; for example, "Benzin" under
                // "Kosten" under "Auto" is at level 3.
                int ebene = 1;
                Kategorie parent = ParentKategorie;
                while (parent != null) {
                    ++ebene;
                    parent = parent.ParentKategorie;
                }
                return ebene;
            }
        }

        /// <summary>
        /// Gibt die Kategorie entsprechend des übergebenen Levels zurück.
        /// </summary>
        /// <param name="ebene"></param>
        /// <returns></returns>
        public Kategorie KategorieBisEbene(int ebene) {
            // Levels below 1 return this category, and level 1 returns the root without building
            // the path.
            if (ebene < 1) {
                return this;
            }
            if (ebene == 1) {
                return Lebensbereich;
            }

            var kategorien = new List<Kategorie> { this };
            var parent = ParentKategorie;
            while (parent != null) {
                kategorien.Add(parent);
                parent = parent.ParentKategorie;
            }
            // After reversing, the list runs from the root down to this category, so index n-1
            // holds the ancestor at level n.
            kategorien.Reverse();

            // For "Auto" > "Kosten" > "Benzin" with this as "Benzin", level 2 gives index 1,
            // "Kosten"; level 3 or deeper falls through to Last, which is this category.
            if (kategorien.Count > ebene) {
                return kategorien[ebene - 1];
            }
            return kategorien.Last();
        }

        /// <summary>
        /// Gibt den Namen der übergeordneten Kategorie entsprechend des übergebenen Levels zurück
        /// </summary>
        /// <param name="ebene"></param>
        /// <returns></returns>
        public string KategorieNameBisEbene(int ebene) {
            // Returns the name of the ancestor at the given level; for example, level 1 gives the
            // Lebensbereich name.
            var kat = KategorieBisEbene(ebene);
            return kat != null ? kat.Kategoriename : Kategoriename;
        }
#endregion

        /// <summary>
        /// Returns the value of the primary-key-property 
        /// </summary>
        public int TrieCodeID {
            // Node identity for the trie code is the category's primary key.
            get { return KategorieID; }
        }
        public int? TrieCodeLeftID {
            get
            {
                // Reads a null TC_LeftID as 0, while the setter stores null as null, so a cleared
                // value later reads back as 0.
                return TC_LeftID ?? 0;
            }
            set
            {
                TC_LeftID = value;
            }
        }
        public int? TrieCodeParentID {
            get
            {
                // Null for a root category, since it has no parent.
                return ParentKategorie?.KategorieID;
            }
        }
        public int? TrieCodeRightID {
            get
            {
                // Same rule as the left code: null reads as 0, and the setter stores the value as
                // given.
                return TC_RightID ?? 0;
            }
            set
            {
                TC_RightID = value;
            }
        }

        /// <summary>
        /// Move "this" Kategorie into the tree of the given parent-Kategorie
        /// </summary>
        /// <param name="newParent"></param>
#pragma warning disable IDE1006 // Benennungsstile
        public bool MoveTo(Kategorie newParent) {
#pragma warning restore IDE1006 // Benennungsstile
            // A null target throws instead of returning false.
            if (newParent == null) {
                throw new ArgumentNullException(nameof(newParent));
            }

            // Returns false when the target's KategorieID equals this SortierID, or this
            // KategorieID equals the target's SortierID.
            if (newParent.KategorieID == SortierID || KategorieID == newParent.SortierID) {
                //tried to move into self
                return false;
            }

            // With children, the result is that of MoveTo on each child; All stops at the first
            // false, so later children are not visited.
            if (this.ChildKategorieSet != null && this.ChildKategorieSet.Any()) {
                return ChildKategorieSet.Select(child => child.MoveTo(newParent)).All(result => result);
            }

            // A category without children that passed the check above returns true.
            return true;
        }
    }

}
