// ---------------------------------------------------------------
// Wird am 1/30/2026 4:29:42 PM generiert.
// ---------------------------------------------------------------

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Naturlicher Schlüssel
    /// Pfadname: Spitz aus Baumname: Alle Teilpfadnamen durch " " getrennt
    /// Führt ein Kategorie-Objekt in einem Kategorie-Baum (=> ParentKategorie)
    /// </summary>
    [DebuggerDisplay("Kategorie: ID {KategorieID} ({Baumname}) TC_Left {TrieCodeLeftID} TC_Right {TrieCodeRightID}")]
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
    {
        #region Felder
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key SortierID
        /// </summary>
        public const string CFieldSortierID = "SortierID";
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key BaumID
        /// </summary>
        public const string CFieldBaumID = "BaumID";
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key KategorieIDBaum2
        /// </summary>
        public const string CFieldKategorieIDBaum2 = "KategorieIDBaum2";
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key KategorieIDBaum3
        /// </summary>
        public const string CFieldKategorieIDBaum3 = "KategorieIDBaum3";
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key KategorieIDBaum4
        /// </summary>
        public const string CFieldKategorieIDBaum4 = "KategorieIDBaum4";
        /// <summary>
        /// Referenz auf den Feldnamen für foreign key KategorieIDBaum5
        /// </summary>
        public const string CFieldKategorieIDBaum5 = "KategorieIDBaum5";


        /// <summary>
        /// Eindeutige Identifikation der SortierID des Eltern-Knoten im Navigations-Baum.<p/>
        /// Die Kategorien stehen immer unter der Parent-Kategorie, welche dieses Feld referenziert.<p/>
        /// Das Feld ist Selbstreferenzierend.
        /// Der Wert ist von außen nicht zu ändern, sondern spiegelt die Reihenfolge 
        /// einer Sortierung nach der Spitz wieder.
        /// Wird eine Kategorie oder ein Kategorie-Baum gelöscht, veringern sich die Nummern 
        /// der danach aufgeführten Kategorien um 1.
        /// Bei einer Neueinfügung einer Kategorie, erhöhen sich die Kategorien um 1, die nach der
        /// neuen SortierID einsortiert werden.
        /// </summary>
        public virtual Nullable<int> SortierID { get; set; }
        /// <summary>
        /// Referenz auf das Feld BaumID
        /// </summary>
        public virtual Nullable<int> BaumID { get; set; }
        /// <summary>
        /// Eindeutige Identifikation des Kategorie2-Knoten im Navigations-Baum.
        /// </summary>
        public virtual Nullable<int> KategorieIDBaum2 { get; set; }
        /// <summary>
        /// Eindeutige Identifikation des Kategorie3-Knoten im Navigations-Baum.
        /// </summary>
        public virtual Nullable<int> KategorieIDBaum3 { get; set; }
        /// <summary>
        /// Eindeutige Identifikation des Kategorie4-Knoten im Navigations-Baum.
        /// </summary>
        public virtual Nullable<int> KategorieIDBaum4 { get; set; }
        /// <summary>
        /// Eindeutige Identifikation des Kategorie5-Knoten im Navigations-Baum.
        /// </summary>
        public virtual Nullable<int> KategorieIDBaum5 { get; set; }
        #endregion

        #region Navigationsproperties
        /// <summary>
        /// Referenz auf den Baum, bei Änderungen PropertyChanged im Element Kontengruppe und Konto auslösen  
        /// </summary>
        public virtual Baum Baum { get; set; }

        
        /// <summary>
        /// Backing field for BSEBuchungSet. This class part writes it only through the ref argument
        /// to EnsureCollection, and GetLinkedEntities reads it directly to tell whether the set has
        /// been touched.
        /// </summary>
        private FixupCollection<BSEBuchung> _bSEBuchungSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<BSEBuchung> BSEBuchungSet
        {
            // The property has no setter, so callers cannot swap the collection object; they
            // change its contents, and the object itself always comes from EnsureCollection.
            get
            {
                // The field goes in by ref so EnsureCollection can assign it. The string equals
                // the property name and the Name used for this set in GetLinkedEntities, so
                // renaming one without the others breaks that match.
                return EnsureCollection<BSEBuchung>(ref _bSEBuchungSet, "BSEBuchungSet");
            }
        }
        
        /// <summary>
        /// Backing field for the first of five Buchung sets. GetLinkedEntities checks it for null
        /// before deciding whether to enumerate BuchungMitKategorie1Set.
        /// </summary>
        private FixupCollection<Buchung> _buchungMitKategorie1Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungMitKategorie1Set
        {
            // Getter only, like every collection property here; the five Buchung sets are separate
            // objects, each with its own backing field.
            get
            {
                // Same pattern as BSEBuchungSet: the ref lets EnsureCollection fill the field, and
                // the name string is also the entry Name in GetLinkedEntities.
                return EnsureCollection<Buchung>(ref _buchungMitKategorie1Set, "BuchungMitKategorie1Set");
            }
        }
        
        /// <summary>
        /// Backing field for the second Buchung set; null here lets GetLinkedEntities skip the set
        /// when skipNullSets is true.
        /// </summary>
        private FixupCollection<Buchung> _buchungMitKategorie2Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungMitKategorie2Set
        {
            get
            {
                // The name passed here must stay in step with the Name literal used for this set
                // in GetLinkedEntities.
                return EnsureCollection<Buchung>(ref _buchungMitKategorie2Set, "BuchungMitKategorie2Set");
            }
        }
        
        /// <summary>
        /// Backing field for the third Buchung set.
        /// </summary>
        private FixupCollection<Buchung> _buchungMitKategorie3Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungMitKategorie3Set
        {
            get
            {
                // EnsureCollection receives the field by ref and the property name as a string, as
                // for the other sets.
                return EnsureCollection<Buchung>(ref _buchungMitKategorie3Set, "BuchungMitKategorie3Set");
            }
        }
        
        /// <summary>
        /// Backing field for the fourth Buchung set.
        /// </summary>
        private FixupCollection<Buchung> _buchungMitKategorie4Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungMitKategorie4Set
        {
            get
            {
                return EnsureCollection<Buchung>(ref _buchungMitKategorie4Set, "BuchungMitKategorie4Set");
            }
        }
        
        /// <summary>
        /// Backing field for the fifth Buchung set. GetLinkedEntities walks the five sets in the
        /// order 1 to 5, so their entries appear in that order.
        /// </summary>
        private FixupCollection<Buchung> _buchungMitKategorie5Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungMitKategorie5Set
        {
            get
            {
                return EnsureCollection<Buchung>(ref _buchungMitKategorie5Set, "BuchungMitKategorie5Set");
            }
        }
        
        /// <summary>
        /// Backing field for the first of nine Gehaltsrechner sets, which are declared and listed
        /// in GetLinkedEntities as AV, Brutto, KirchenSteuer, KV, Lohnsteuer, Netto, PV, RV and
        /// SoliZuschlag.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerAVKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerAVKatSet
        {
            get
            {
                // Same lazy pattern: the field by ref, the property name as the key string.
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerAVKatSet, "GehaltsrechnerAVKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the Brutto Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerBruttoKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerBruttoKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerBruttoKatSet, "GehaltsrechnerBruttoKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the KirchenSteuer Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerKirchenSteuerKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerKirchenSteuerKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerKirchenSteuerKatSet, "GehaltsrechnerKirchenSteuerKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the KV Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerKVKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerKVKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerKVKatSet, "GehaltsrechnerKVKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the Lohnsteuer Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerLohnsteuerKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerLohnsteuerKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerLohnsteuerKatSet, "GehaltsrechnerLohnsteuerKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the Netto Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerNettoKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerNettoKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerNettoKatSet, "GehaltsrechnerNettoKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the PV Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerPVKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerPVKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerPVKatSet, "GehaltsrechnerPVKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the RV Gehaltsrechner set.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerRVKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerRVKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerRVKatSet, "GehaltsrechnerRVKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for the SoliZuschlag Gehaltsrechner set, the last Gehaltsrechner set
        /// enumerated by GetLinkedEntities.
        /// </summary>
        private FixupCollection<Gehaltsrechner> _gehaltsrechnerSoliZuschlagKatSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerSoliZuschlagKatSet
        {
            get
            {
                return EnsureCollection<Gehaltsrechner>(ref _gehaltsrechnerSoliZuschlagKatSet, "GehaltsrechnerSoliZuschlagKatSet");
            }
        }
        
        /// <summary>
        /// Backing field for a self-referencing Kategorie set. Its members are listed as children,
        /// while the single reference KategorieBaum2 below is listed as a parent when
        /// KategorieIDBaum2 is set.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieMitBaum2Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum2Set
        {
            get
            {
                // The element type is Kategorie itself, so walking links through this set can lead
                // back into the same kind of entity.
                return EnsureCollection<Kategorie>(ref _kategorieMitBaum2Set, "KategorieMitBaum2Set");
            }
        }
        
        /// <summary>
        /// Referenz auf die Baum2-Kategorie in diesem Zweig, 
        /// kann auch darüber liegen (ParentKategorie)
        /// </summary>
        public virtual Kategorie KategorieBaum2 { get; set; }
        
        /// <summary>
        /// Backing field for the Baum3 counterpart of KategorieMitBaum2Set. It pairs with
        /// KategorieBaum3 and key KategorieIDBaum3 in the same way.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieMitBaum3Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum3Set
        {
            get
            {
                return EnsureCollection<Kategorie>(ref _kategorieMitBaum3Set, "KategorieMitBaum3Set");
            }
        }
        
        /// <summary>
        /// Referenz auf die Baum3-Kategorie in diesem Zweig, 
        /// kann auch darüber liegen (ParentKategorie)
        /// </summary>
        public virtual Kategorie KategorieBaum3 { get; set; }
        
        /// <summary>
        /// Backing field for the Baum4 set, paired with KategorieBaum4 and KategorieIDBaum4.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieMitBaum4Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum4Set
        {
            get
            {
                return EnsureCollection<Kategorie>(ref _kategorieMitBaum4Set, "KategorieMitBaum4Set");
            }
        }
        
        /// <summary>
        /// Referenz auf die Baum4-Kategorie in diesem Zweig, 
        /// kann auch darüber liegen (ParentKategorie)
        /// </summary>
        public virtual Kategorie KategorieBaum4 { get; set; }
        
        /// <summary>
        /// Backing field for the Baum5 set, paired with KategorieBaum5 and KategorieIDBaum5.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieMitBaum5Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum5Set
        {
            get
            {
                return EnsureCollection<Kategorie>(ref _kategorieMitBaum5Set, "KategorieMitBaum5Set");
            }
        }
        
        /// <summary>
        /// Referenz auf die Baum5-Kategorie in diesem Zweig, 
        /// kann auch darüber liegen (ParentKategorie)
        /// </summary>
        public virtual Kategorie KategorieBaum5 { get; set; }
        
        /// <summary>
        /// Backing field for the child categories. In GetLinkedEntities the matching parent entry
        /// for ParentKategorie is keyed by SortierID, not by a field named after the parent.
        /// </summary>
        private FixupCollection<Kategorie> _childKategorieSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Kategorie> ChildKategorieSet
        {
            get
            {
                // As with the other sets, this call may assign _childKategorieSet, after which a
                // skipNullSets check no longer treats the set as absent.
                return EnsureCollection<Kategorie>(ref _childKategorieSet, "ChildKategorieSet");
            }
        }

        /// <summary>
        /// Navigationsproperty zu Sortier 
        /// </summary>
        public virtual Kategorie ParentKategorie { get; set; }
        
        /// <summary>
        /// Backing field for the Konto set named for Tilgungskategorie. It is enumerated right
        /// after ChildKategorieSet.
        /// </summary>
        private FixupCollection<Konto> _kontoTilgungskategorieSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Konto> KontoTilgungskategorieSet
        {
            get
            {
                return EnsureCollection<Konto>(ref _kontoTilgungskategorieSet, "KontoTilgungskategorieSet");
            }
        }
        
        /// <summary>
        /// Backing field for the Konto set named for Zinskategorie.
        /// </summary>
        private FixupCollection<Konto> _kontoZinskategorieSet;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Konto> KontoZinskategorieSet
        {
            get
            {
                return EnsureCollection<Konto>(ref _kontoZinskategorieSet, "KontoZinskategorieSet");
            }
        }
        
        /// <summary>
        /// Backing field for the first of five Termin sets, which GetLinkedEntities walks in the
        /// order 1 to 5, as it does for the Buchung sets.
        /// </summary>
        private FixupCollection<Termin> _terminMitKategorie1Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie1Set
        {
            get
            {
                return EnsureCollection<Termin>(ref _terminMitKategorie1Set, "TerminMitKategorie1Set");
            }
        }
        
        /// <summary>
        /// Backing field for the second Termin set.
        /// </summary>
        private FixupCollection<Termin> _terminMitKategorie2Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie2Set
        {
            get
            {
                return EnsureCollection<Termin>(ref _terminMitKategorie2Set, "TerminMitKategorie2Set");
            }
        }
        
        /// <summary>
        /// Backing field for the third Termin set.
        /// </summary>
        private FixupCollection<Termin> _terminMitKategorie3Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie3Set
        {
            get
            {
                return EnsureCollection<Termin>(ref _terminMitKategorie3Set, "TerminMitKategorie3Set");
            }
        }
        
        /// <summary>
        /// Backing field for the fourth Termin set.
        /// </summary>
        private FixupCollection<Termin> _terminMitKategorie4Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie4Set
        {
            get
            {
                return EnsureCollection<Termin>(ref _terminMitKategorie4Set, "TerminMitKategorie4Set");
            }
        }
        
        /// <summary>
        /// Backing field for the fifth Termin set.
        /// </summary>
        private FixupCollection<Termin> _terminMitKategorie5Set;

        /// <summary>
        /// Kategorie-Gruppen
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie5Set
        {
            get
            {
                return EnsureCollection<Termin>(ref _terminMitKategorie5Set, "TerminMitKategorie5Set");
            }
        }
        
        /// <summary>
        /// Backing field for the BudgetZuordnung set, enumerated after the Termin sets.
        /// </summary>
        private FixupCollection<BudgetZuordnung> _budgetZuordnungSet;

        /// <summary>
        /// BudgetZuordnungen, die aus dieser Kategorie abgeleitet sind
        /// </summary>
        public virtual FixupCollection<BudgetZuordnung> BudgetZuordnungSet
        {
            get
            {
                return EnsureCollection<BudgetZuordnung>(ref _budgetZuordnungSet, "BudgetZuordnungSet");
            }
        }
        
        /// <summary>
        /// Backing field for the AutoKatMapping set, the last set enumerated in GetLinkedEntities.
        /// </summary>
        private FixupCollection<AutoKatMapping> _autoKatMappingSet;

        /// <summary>
        /// Ziel-Kategorie-Zuordnung für Auto-Kat-Mapping.<br />
        /// Ziel-Kategorien werden fälschlicherweise im Auswertungsfinder toplevel im Baum angezeigt.
        /// </summary>
        public virtual FixupCollection<AutoKatMapping> AutoKatMappingSet
        {
            get
            {
                return EnsureCollection<AutoKatMapping>(ref _autoKatMappingSet, "AutoKatMappingSet");
            }
        }
        
        #endregion

        #region Fixup
#pragma warning disable 108
        /// <summary>
        /// Lists this category's links: with Parents, one entry per non-null foreign key (tree,
        /// the four other-tree categories, the parent); with Children, one entry per member of
        /// each child set; with All, both, references first. Order within each part is fixed by the
        /// code, so callers that index or diff the result depend on it.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
#pragma warning restore 108
        {
            // A new List is built on each call, so the caller gets a finished snapshot. Later
            // changes to the keys or sets do not show up in an earlier result.
            var ret = new List<ILinkedEntity>();

            // Only All and Parents enter this block. For a LinkedEntityType value that matches
            // neither this test nor the Children test, the method returns an empty list.
            if ((type == LinkedEntityType.All) || (type == LinkedEntityType.Parents))
            {
                // The test is on the key, not on the navigation property. An entry is added with
                // Entity possibly null when BaumID is set but Baum is not, and no entry is added
                // when Baum is set but BaumID is null.
                if(BaumID != null)
                {
                    // Reference entries carry IsSet false plus the key value and its field-name
                    // constant in Id and IdName. Set entries further down carry neither.
                    ret.Add(new LinkedEntity() { Entity = Baum, IsSet = false, Name = "Baum", Id = this.BaumID , IdName = CFieldBaumID });
                }
                // Same key-driven rule for the Baum2 reference; KategorieBaum2 may be null in the
                // entry if only the key is filled.
                if(KategorieIDBaum2 != null)
                {
                    ret.Add(new LinkedEntity() { Entity = KategorieBaum2, IsSet = false, Name = "KategorieBaum2", Id = this.KategorieIDBaum2 , IdName = CFieldKategorieIDBaum2 });
                }
                // Baum3 reference, added only when KategorieIDBaum3 has a value.
                if(KategorieIDBaum3 != null)
                {
                    ret.Add(new LinkedEntity() { Entity = KategorieBaum3, IsSet = false, Name = "KategorieBaum3", Id = this.KategorieIDBaum3 , IdName = CFieldKategorieIDBaum3 });
                }
                // Baum4 reference, added only when KategorieIDBaum4 has a value.
                if(KategorieIDBaum4 != null)
                {
                    ret.Add(new LinkedEntity() { Entity = KategorieBaum4, IsSet = false, Name = "KategorieBaum4", Id = this.KategorieIDBaum4 , IdName = CFieldKategorieIDBaum4 });
                }
                // Baum5 reference, added only when KategorieIDBaum5 has a value.
                if(KategorieIDBaum5 != null)
                {
                    ret.Add(new LinkedEntity() { Entity = KategorieBaum5, IsSet = false, Name = "KategorieBaum5", Id = this.KategorieIDBaum5 , IdName = CFieldKategorieIDBaum5 });
                }
                // The parent category is listed last and keyed by SortierID. Example: BaumID 3,
                // SortierID 7 and all KategorieIDBaum keys null with type Parents gives two
                // entries, Baum with Id 3, then ParentKategorie with Id 7.
                if(SortierID != null)
                {
                    ret.Add(new LinkedEntity() { Entity = ParentKategorie, IsSet = false, Name = "ParentKategorie", Id = this.SortierID , IdName = CFieldSortierID });
                }
            }

            // Children block, also reached for All, in which case its entries follow every
            // reference entry.
            if((type == LinkedEntityType.All) || (type == LinkedEntityType.Children))            {
                // The check reads the backing field, not the property. The property calls
                // EnsureCollection, which gets the field by ref and may assign it, so with
                // skipNullSets true an untouched set is skipped without that call. With
                // skipNullSets false the property is used whether or not the field is null.
                if((_bSEBuchungSet !=null) || !skipNullSets)
                {
                    // Each member becomes one entry with IsSet true and the set's name, so an
                    // empty set adds nothing. Example: skipNullSets true, only _childKategorieSet
                    // non-null and holding 2 items, gives exactly 2 entries named
                    // ChildKategorieSet.
                    foreach(var item in BSEBuchungSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BSEBuchungSet" });
                }
                // The five Buchung sets follow in numeric order, each behind its own null-or-skip
                // test.
                if((_buchungMitKategorie1Set !=null) || !skipNullSets)
                {
                    foreach(var item in BuchungMitKategorie1Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungMitKategorie1Set" });
                }
                if((_buchungMitKategorie2Set !=null) || !skipNullSets)
                {
                    foreach(var item in BuchungMitKategorie2Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungMitKategorie2Set" });
                }
                if((_buchungMitKategorie3Set !=null) || !skipNullSets)
                {
                    foreach(var item in BuchungMitKategorie3Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungMitKategorie3Set" });
                }
                if((_buchungMitKategorie4Set !=null) || !skipNullSets)
                {
                    foreach(var item in BuchungMitKategorie4Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungMitKategorie4Set" });
                }
                if((_buchungMitKategorie5Set !=null) || !skipNullSets)
                {
                    foreach(var item in BuchungMitKategorie5Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BuchungMitKategorie5Set" });
                }
                // The nine Gehaltsrechner sets follow in the same order as they are declared.
                if((_gehaltsrechnerAVKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerAVKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerAVKatSet" });
                }
                if((_gehaltsrechnerBruttoKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerBruttoKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerBruttoKatSet" });
                }
                if((_gehaltsrechnerKirchenSteuerKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerKirchenSteuerKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerKirchenSteuerKatSet" });
                }
                if((_gehaltsrechnerKVKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerKVKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerKVKatSet" });
                }
                if((_gehaltsrechnerLohnsteuerKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerLohnsteuerKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerLohnsteuerKatSet" });
                }
                if((_gehaltsrechnerNettoKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerNettoKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerNettoKatSet" });
                }
                if((_gehaltsrechnerPVKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerPVKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerPVKatSet" });
                }
                if((_gehaltsrechnerRVKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerRVKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerRVKatSet" });
                }
                if((_gehaltsrechnerSoliZuschlagKatSet !=null) || !skipNullSets)
                {
                    foreach(var item in GehaltsrechnerSoliZuschlagKatSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "GehaltsrechnerSoliZuschlagKatSet" });
                }
                // Self-referencing Kategorie sets follow. Their members are categories, so a
                // caller that recurses through the result must expect to reach Kategorie objects
                // again.
                if((_kategorieMitBaum2Set !=null) || !skipNullSets)
                {
                    foreach(var item in KategorieMitBaum2Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KategorieMitBaum2Set" });
                }
                if((_kategorieMitBaum3Set !=null) || !skipNullSets)
                {
                    foreach(var item in KategorieMitBaum3Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KategorieMitBaum3Set" });
                }
                if((_kategorieMitBaum4Set !=null) || !skipNullSets)
                {
                    foreach(var item in KategorieMitBaum4Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KategorieMitBaum4Set" });
                }
                if((_kategorieMitBaum5Set !=null) || !skipNullSets)
                {
                    foreach(var item in KategorieMitBaum5Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KategorieMitBaum5Set" });
                }
                // Child categories come after the four Baum sets and before the Konto sets.
                if((_childKategorieSet !=null) || !skipNullSets)
                {
                    foreach(var item in ChildKategorieSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "ChildKategorieSet" });
                }
                // The two Konto sets come next, Tilgungskategorie first.
                if((_kontoTilgungskategorieSet !=null) || !skipNullSets)
                {
                    foreach(var item in KontoTilgungskategorieSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KontoTilgungskategorieSet" });
                }
                if((_kontoZinskategorieSet !=null) || !skipNullSets)
                {
                    foreach(var item in KontoZinskategorieSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "KontoZinskategorieSet" });
                }
                // The five Termin sets come next, in numeric order.
                if((_terminMitKategorie1Set !=null) || !skipNullSets)
                {
                    foreach(var item in TerminMitKategorie1Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "TerminMitKategorie1Set" });
                }
                if((_terminMitKategorie2Set !=null) || !skipNullSets)
                {
                    foreach(var item in TerminMitKategorie2Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "TerminMitKategorie2Set" });
                }
                if((_terminMitKategorie3Set !=null) || !skipNullSets)
                {
                    foreach(var item in TerminMitKategorie3Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "TerminMitKategorie3Set" });
                }
                if((_terminMitKategorie4Set !=null) || !skipNullSets)
                {
                    foreach(var item in TerminMitKategorie4Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "TerminMitKategorie4Set" });
                }
                if((_terminMitKategorie5Set !=null) || !skipNullSets)
                {
                    foreach(var item in TerminMitKategorie5Set)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "TerminMitKategorie5Set" });
                }
                // BudgetZuordnung members come after all Termin sets.
                if((_budgetZuordnungSet !=null) || !skipNullSets)
                {
                    foreach(var item in BudgetZuordnungSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "BudgetZuordnungSet" });
                }
                // AutoKatMapping members are the final entries in the list.
                if((_autoKatMappingSet !=null) || !skipNullSets)
                {
                    foreach(var item in AutoKatMappingSet)
                        ret.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "AutoKatMappingSet" });
                }
            }

            // The List is returned as IEnumerable. For All the order is the Baum reference, the
            // four Baum references, ParentKategorie, then each set's members in the order the sets
            // are checked above.
            return ret;
        }
        #endregion
    }
}
