/*
 * Keeps both ends of each Kategorie relation consistent in memory. Setting one of the category's
 * own references (KategorieBaum4, KategorieBaum5, ParentKategorie) moves the category into the
 * target's matching collection and copies the target's KategorieID into the matching key property.
 * Collection-change handlers do the reverse for the sets this category owns: items added to a set
 * get their reference pointed at this category, and items removed lose it. The private _settingFK
 * flag decides whether a null reference also clears its key. AddToRepository registers the entity
 * with its unit of work, and UpdateNavPropsOnDelete takes every link apart so that a deleted
 * category is left with no references and no set members.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System.Data.Common;
    using System.Linq;
    using Rendazo.Utils.Interfaces;

    /// <summary>
    /// Kategorien versehen Buchungen oder Termine mit einer Art Kategorie, die Sinn abhängig ist.
    /// Bei Einkünften könnte die Kategorie der Einkommensart entsprechen, aber auch nach der Art des Verdienstes unterteilt werden oder nach Ländern und Städten.
    /// Alle Kategorien eines Besitzers erhalten eine fortlaufende Nummerierung, nach der später einmal sortiert werden kann.
    /// </summary>
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
    {
        #region Association Fixup
    
        /// <summary>
        /// Handles the reference side of the Baum4 relation; FixupKategorieMitBaum4Set handles the
        /// collection side, which sits on the category being pointed at. previousValue is the old
        /// KategorieBaum4, passed in by the caller, because the property already holds the new
        /// value when this runs.
        /// </summary>
        protected void FixupKategorieBaum4(Kategorie previousValue)
        {
            // The old target only leaves its KategorieMitBaum4Set when that set is reported
            // present, so a target whose set was never filled is not touched. A null previousValue
            // means there was no earlier link.
            if (previousValue != null && previousValue.KategorieMitBaum4SetNotNull)
            {
                previousValue.KategorieMitBaum4Set.Remove(this);
            }
    
            // Everything below reads the current KategorieBaum4, so the caller must assign the new
            // value before calling this method.
            if (KategorieBaum4 != null)
            {
                KategorieBaum4.KategorieMitBaum4Set.Add(this);
                // The key is compared first so an unchanged value is not written again. For
                // example, with target KategorieID 12 and KategorieIDBaum4 already 12 nothing is
                // assigned; with KategorieIDBaum4 at 9 it becomes 12.
                if (KategorieIDBaum4 != KategorieBaum4.KategorieID)
                {
                    KategorieIDBaum4 = KategorieBaum4.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                KategorieIDBaum4 = null;
            }
        }
    
        /// <summary>
        /// Same steps as FixupKategorieBaum4, applied to KategorieBaum5, KategorieMitBaum5Set and
        /// KategorieIDBaum5.
        /// </summary>
        protected void FixupKategorieBaum5(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.KategorieMitBaum5SetNotNull)
            {
                previousValue.KategorieMitBaum5Set.Remove(this);
            }
    
            // The new target gains this category in its KategorieMitBaum5Set, then its KategorieID
            // is mirrored into KategorieIDBaum5 unless the two already match.
            if (KategorieBaum5 != null)
            {
                KategorieBaum5.KategorieMitBaum5Set.Add(this);
                if (KategorieIDBaum5 != KategorieBaum5.KategorieID)
                {
                    KategorieIDBaum5 = KategorieBaum5.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                KategorieIDBaum5 = null;
            }
        }
    
        /// <summary>
        /// Same pattern for the parent/child relation, but the key kept in step with
        /// ParentKategorie is SortierID, and the collection on the parent is ChildKategorieSet.
        /// </summary>
        protected void FixupParentKategorie(Kategorie previousValue)
        {
            // Detaches this category from the former parent's ChildKategorieSet before it joins a
            // new parent, so it does not stay listed under both.
            if (previousValue != null && previousValue.ChildKategorieSetNotNull)
            {
                previousValue.ChildKategorieSet.Remove(this);
            }
    
            if (ParentKategorie != null)
            {
                ParentKategorie.ChildKategorieSet.Add(this);
                // SortierID takes the parent's KategorieID. A parent with KategorieID 7 gives
                // SortierID 7, and a SortierID of 7 is left unwritten.
                if (SortierID != ParentKategorie.KategorieID)
                {
                    SortierID = ParentKategorie.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                SortierID = null;
            }
        }
    
        /// <summary>
        /// Change handler for BSEBuchungSet with the signature of a NotifyCollectionChanged event.
        /// Added items are pointed at this category; removed items are unpointed. All the handlers
        /// below follow the same two steps for their own set and property.
        /// </summary>
        private void FixupBSEBuchungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems are null for changes that carry no items of that kind, so each
            // list is checked before it is walked. A Reset raised by Clear on an
            // ObservableCollection carries neither list, and then this handler changes nothing.
            if (e.NewItems != null)
            {
                // The typed foreach casts each element, so an element that is not a BSEBuchung
                // throws InvalidCastException.
                foreach (BSEBuchung item in e.NewItems)
                {
                    // Added items are processed before removed ones, so a Replace first links the
                    // new item and then unlinks the old one.
                    item.Kategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (BSEBuchung item in e.OldItems)
                {
                    // A removed item is only cleared if it still points here. For example, a
                    // BSEBuchung that was already moved to category B before leaving this set
                    // keeps B instead of losing its category.
                    if (ReferenceEquals(item.Kategorie, this))
                    {
                        item.Kategorie = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Same handler for the Buchung items that use this category in their Kategorie1 slot.
        /// </summary>
        private void FixupBuchungMitKategorie1Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    // Each added Buchung gets Kategorie1 set to this category; the other four
                    // slots of that Buchung are left unchanged.
                    item.Kategorie1 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    // The reference check keeps a Buchung that already moved its Kategorie1
                    // elsewhere from being reset to null.
                    if (ReferenceEquals(item.Kategorie1, this))
                    {
                        item.Kategorie1 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for BuchungMitKategorie2Set, touching only Kategorie2 of each Buchung.
        /// </summary>
        private void FixupBuchungMitKategorie2Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Kategorie2 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie2, this))
                    {
                        item.Kategorie2 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for BuchungMitKategorie3Set, touching only Kategorie3 of each Buchung.
        /// </summary>
        private void FixupBuchungMitKategorie3Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Kategorie3 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie3, this))
                    {
                        item.Kategorie3 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for BuchungMitKategorie4Set, touching only Kategorie4 of each Buchung.
        /// </summary>
        private void FixupBuchungMitKategorie4Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Kategorie4 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie4, this))
                    {
                        item.Kategorie4 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for BuchungMitKategorie5Set, touching only Kategorie5. One Buchung can sit in
        /// several of these five sets, on this category or on others, because each set drives its
        /// own property.
        /// </summary>
        private void FixupBuchungMitKategorie5Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Kategorie5 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie5, this))
                    {
                        item.Kategorie5 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerAVKatSet, which controls the KategorieAV reference of each
        /// Gehaltsrechner. The Gehaltsrechner handlers below each drive one different reference, so
        /// one Gehaltsrechner can sit in several sets of the same category.
        /// </summary>
        private void FixupGehaltsrechnerAVKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieAV = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    // Clearing is skipped when KategorieAV already names another category.
                    if (ReferenceEquals(item.KategorieAV, this))
                    {
                        item.KategorieAV = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerBruttoKatSet, driving KategorieBrutto.
        /// </summary>
        private void FixupGehaltsrechnerBruttoKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieBrutto = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieBrutto, this))
                    {
                        item.KategorieBrutto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerKirchenSteuerKatSet, driving KategorieKirchenSteuer.
        /// </summary>
        private void FixupGehaltsrechnerKirchenSteuerKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieKirchenSteuer = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieKirchenSteuer, this))
                    {
                        item.KategorieKirchenSteuer = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerKVKatSet, driving KategorieKV.
        /// </summary>
        private void FixupGehaltsrechnerKVKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieKV = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieKV, this))
                    {
                        item.KategorieKV = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerLohnsteuerKatSet, driving KategorieLohnsteuer.
        /// </summary>
        private void FixupGehaltsrechnerLohnsteuerKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieLohnsteuer = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieLohnsteuer, this))
                    {
                        item.KategorieLohnsteuer = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerNettoKatSet, driving KategorieNetto.
        /// </summary>
        private void FixupGehaltsrechnerNettoKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieNetto = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieNetto, this))
                    {
                        item.KategorieNetto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerPVKatSet, driving KategoriePV.
        /// </summary>
        private void FixupGehaltsrechnerPVKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategoriePV = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategoriePV, this))
                    {
                        item.KategoriePV = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerRVKatSet, driving KategorieRV.
        /// </summary>
        private void FixupGehaltsrechnerRVKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieRV = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieRV, this))
                    {
                        item.KategorieRV = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for GehaltsrechnerSoliZuschlagKatSet, driving KategorieSoliZuschlag.
        /// </summary>
        private void FixupGehaltsrechnerSoliZuschlagKatSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Gehaltsrechner item in e.NewItems)
                {
                    item.KategorieSoliZuschlag = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Gehaltsrechner item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieSoliZuschlag, this))
                    {
                        item.KategorieSoliZuschlag = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for the categories that name this one as KategorieBaum2; items here are other
        /// Kategorie instances, so the relation points from one category to another.
        /// </summary>
        private void FixupKategorieMitBaum2Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kategorie item in e.NewItems)
                {
                    item.KategorieBaum2 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Kategorie item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieBaum2, this))
                    {
                        item.KategorieBaum2 = null;
                    }
                }
            }
        }
    
        private void FixupKategorieMitBaum3Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kategorie item in e.NewItems)
                {
                    // Sets KategorieBaum3 on each category added to KategorieMitBaum3Set.
                    item.KategorieBaum3 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Kategorie item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieBaum3, this))
                    {
                        item.KategorieBaum3 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Collection side of the relation whose reference side is FixupKategorieBaum4. Adding a
        /// category here sets its KategorieBaum4 to this one, and removing it clears that reference
        /// only if it still points here.
        /// </summary>
        private void FixupKategorieMitBaum4Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kategorie item in e.NewItems)
                {
                    // Assigning KategorieBaum4 on the item is what FixupKategorieBaum4 reacts to
                    // when the setter calls it, and that method adds the item to this set again;
                    // the Add in FixupKategorieBaum4 has to tolerate an item that is already
                    // present.
                    item.KategorieBaum4 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Kategorie item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieBaum4, this))
                    {
                        item.KategorieBaum4 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Collection side of the Baum5 relation, paired with FixupKategorieBaum5 in the same way.
        /// </summary>
        private void FixupKategorieMitBaum5Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kategorie item in e.NewItems)
                {
                    item.KategorieBaum5 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Kategorie item in e.OldItems)
                {
                    if (ReferenceEquals(item.KategorieBaum5, this))
                    {
                        item.KategorieBaum5 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Collection side of the parent/child relation. Adding a category makes this one its
        /// ParentKategorie; when FixupParentKategorie runs for that assignment, it also sets the
        /// child's SortierID to this KategorieID.
        /// </summary>
        private void FixupChildKategorieSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kategorie item in e.NewItems)
                {
                    item.ParentKategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Kategorie item in e.OldItems)
                {
                    // A child already moved under another parent keeps that parent when it leaves
                    // this set.
                    if (ReferenceEquals(item.ParentKategorie, this))
                    {
                        item.ParentKategorie = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for the accounts that use this category as TilgungsKategorie.
        /// </summary>
        private void FixupKontoTilgungskategorieSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.TilgungsKategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (ReferenceEquals(item.TilgungsKategorie, this))
                    {
                        item.TilgungsKategorie = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for the accounts that use this category as ZinsKategorie; this is separate from
        /// the TilgungsKategorie set, so one Konto can appear in both.
        /// </summary>
        private void FixupKontoZinskategorieSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.ZinsKategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (ReferenceEquals(item.ZinsKategorie, this))
                    {
                        item.ZinsKategorie = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for Termin items using this category in slot Kategorie1; the five Termin
        /// handlers mirror the five Buchung handlers.
        /// </summary>
        private void FixupTerminMitKategorie1Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kategorie1 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie1, this))
                    {
                        item.Kategorie1 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Termin slot Kategorie2.
        /// </summary>
        private void FixupTerminMitKategorie2Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kategorie2 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie2, this))
                    {
                        item.Kategorie2 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Termin slot Kategorie3.
        /// </summary>
        private void FixupTerminMitKategorie3Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kategorie3 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie3, this))
                    {
                        item.Kategorie3 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Termin slot Kategorie4.
        /// </summary>
        private void FixupTerminMitKategorie4Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kategorie4 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie4, this))
                    {
                        item.Kategorie4 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Termin slot Kategorie5.
        /// </summary>
        private void FixupTerminMitKategorie5Set(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kategorie5 = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie5, this))
                    {
                        item.Kategorie5 = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for BudgetZuordnungSet, driving each BudgetZuordnung's Kategorie reference.
        /// </summary>
        private void FixupBudgetZuordnungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BudgetZuordnung item in e.NewItems)
                {
                    item.Kategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (BudgetZuordnung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie, this))
                    {
                        item.Kategorie = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handler for AutoKatMappingSet, driving each AutoKatMapping's Kategorie reference.
        /// </summary>
        private void FixupAutoKatMappingSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (AutoKatMapping item in e.NewItems)
                {
                    item.Kategorie = this;
                }
            }
            
            if (e.OldItems != null)
            {
                foreach (AutoKatMapping item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kategorie, this))
                    {
                        item.Kategorie = null;
                    }
                }
            }
        }

        #endregion
    
        #region Entity Support
    
        /// <summary>
        /// Registers this category for insertion. Without a UnitOfWork, or when GetRepository
        /// returns null, the call does nothing and reports nothing, so callers cannot tell from the
        /// return whether the entity was queued.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces.IEntityRepository<Kategorie> repository = GetRepository<Kategorie>();
                if (repository != null)
                {
                    // The repository is looked up on every call rather than stored, so it follows
                    // whatever UnitOfWork is current at that moment.
                    repository.Add(this);
                }
            }
        }
        /// <summary>
        /// Takes apart every relation of this category before it is deleted: first its own
        /// references, then each set it owns, so no other entity keeps pointing at the deleted
        /// category in memory.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // The base class does its own cleanup first, before the category-specific links are
            // cut.
            base.UpdateNavPropsOnDelete();
            // Setting each outgoing reference to null clears the matching key, except while
            // _settingFK is true. For KategorieBaum4, KategorieBaum5 and ParentKategorie, where
            // the setter calls the Fixup method, the category also leaves the former target's set.
            this.Baum = null;
            this.KategorieBaum2 = null;
            this.KategorieBaum3 = null;
            this.KategorieBaum4 = null;
            this.KategorieBaum5 = null;
            this.ParentKategorie = null;
            // Each set is only walked when its NotNull flag is true, so an absent set is skipped
            // instead of being touched.
            if (this.BSEBuchungSetNotNull)
            {
                // ToList takes a snapshot, so items can be removed from the live set inside the
                // loop without invalidating the enumerator being walked.
                foreach (BSEBuchung item in this.BSEBuchungSet.ToList())
                {
                    // Items are removed one at a time instead of calling Clear, so each removal
                    // reports the item in OldItems and FixupBSEBuchungSet can reset its Kategorie.
                    // A Clear would raise a Reset without OldItems.
                    this.BSEBuchungSet.Remove(item);
                }
            }
            // The five Buchung sets are emptied separately, because each removal resets only the
            // slot that set controls.
            if (this.BuchungMitKategorie1SetNotNull)
            {
                foreach (Buchung item in this.BuchungMitKategorie1Set.ToList())
                {
                    this.BuchungMitKategorie1Set.Remove(item);
                }
            }
            if (this.BuchungMitKategorie2SetNotNull)
            {
                foreach (Buchung item in this.BuchungMitKategorie2Set.ToList())
                {
                    this.BuchungMitKategorie2Set.Remove(item);
                }
            }
            if (this.BuchungMitKategorie3SetNotNull)
            {
                foreach (Buchung item in this.BuchungMitKategorie3Set.ToList())
                {
                    this.BuchungMitKategorie3Set.Remove(item);
                }
            }
            if (this.BuchungMitKategorie4SetNotNull)
            {
                foreach (Buchung item in this.BuchungMitKategorie4Set.ToList())
                {
                    this.BuchungMitKategorie4Set.Remove(item);
                }
            }
            if (this.BuchungMitKategorie5SetNotNull)
            {
                foreach (Buchung item in this.BuchungMitKategorie5Set.ToList())
                {
                    this.BuchungMitKategorie5Set.Remove(item);
                }
            }
            // The Gehaltsrechner sets follow. After these loops no Gehaltsrechner reached through
            // this category keeps it in any of its eight category references.
            if (this.GehaltsrechnerAVKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerAVKatSet.ToList())
                {
                    this.GehaltsrechnerAVKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerBruttoKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerBruttoKatSet.ToList())
                {
                    this.GehaltsrechnerBruttoKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerKirchenSteuerKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerKirchenSteuerKatSet.ToList())
                {
                    this.GehaltsrechnerKirchenSteuerKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerKVKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerKVKatSet.ToList())
                {
                    this.GehaltsrechnerKVKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerLohnsteuerKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerLohnsteuerKatSet.ToList())
                {
                    this.GehaltsrechnerLohnsteuerKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerNettoKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerNettoKatSet.ToList())
                {
                    this.GehaltsrechnerNettoKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerPVKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerPVKatSet.ToList())
                {
                    this.GehaltsrechnerPVKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerRVKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerRVKatSet.ToList())
                {
                    this.GehaltsrechnerRVKatSet.Remove(item);
                }
            }
            if (this.GehaltsrechnerSoliZuschlagKatSetNotNull)
            {
                foreach (Gehaltsrechner item in this.GehaltsrechnerSoliZuschlagKatSet.ToList())
                {
                    this.GehaltsrechnerSoliZuschlagKatSet.Remove(item);
                }
            }
            // Categories that use this one as Baum2 to Baum5 are detached next, each through the
            // handler for its own set.
            if (this.KategorieMitBaum2SetNotNull)
            {
                foreach (Kategorie item in this.KategorieMitBaum2Set.ToList())
                {
                    this.KategorieMitBaum2Set.Remove(item);
                }
            }
            if (this.KategorieMitBaum3SetNotNull)
            {
                foreach (Kategorie item in this.KategorieMitBaum3Set.ToList())
                {
                    this.KategorieMitBaum3Set.Remove(item);
                }
            }
            if (this.KategorieMitBaum4SetNotNull)
            {
                foreach (Kategorie item in this.KategorieMitBaum4Set.ToList())
                {
                    this.KategorieMitBaum4Set.Remove(item);
                }
            }
            if (this.KategorieMitBaum5SetNotNull)
            {
                foreach (Kategorie item in this.KategorieMitBaum5Set.ToList())
                {
                    this.KategorieMitBaum5Set.Remove(item);
                }
            }
            // Emptying ChildKategorieSet turns every child into a category without a parent. Where
            // FixupParentKategorie runs, each child's SortierID also becomes null while _settingFK
            // is false.
            if (this.ChildKategorieSetNotNull)
            {
                foreach (Kategorie item in this.ChildKategorieSet.ToList())
                {
                    this.ChildKategorieSet.Remove(item);
                }
            }
            // The two Konto sets are emptied next, clearing TilgungsKategorie and ZinsKategorie.
            if (this.KontoTilgungskategorieSetNotNull)
            {
                foreach (Konto item in this.KontoTilgungskategorieSet.ToList())
                {
                    this.KontoTilgungskategorieSet.Remove(item);
                }
            }
            if (this.KontoZinskategorieSetNotNull)
            {
                foreach (Konto item in this.KontoZinskategorieSet.ToList())
                {
                    this.KontoZinskategorieSet.Remove(item);
                }
            }
            // The five Termin sets are emptied the same way as the Buchung sets.
            if (this.TerminMitKategorie1SetNotNull)
            {
                foreach (Termin item in this.TerminMitKategorie1Set.ToList())
                {
                    this.TerminMitKategorie1Set.Remove(item);
                }
            }
            if (this.TerminMitKategorie2SetNotNull)
            {
                foreach (Termin item in this.TerminMitKategorie2Set.ToList())
                {
                    this.TerminMitKategorie2Set.Remove(item);
                }
            }
            if (this.TerminMitKategorie3SetNotNull)
            {
                foreach (Termin item in this.TerminMitKategorie3Set.ToList())
                {
                    this.TerminMitKategorie3Set.Remove(item);
                }
            }
            if (this.TerminMitKategorie4SetNotNull)
            {
                foreach (Termin item in this.TerminMitKategorie4Set.ToList())
                {
                    this.TerminMitKategorie4Set.Remove(item);
                }
            }
            if (this.TerminMitKategorie5SetNotNull)
            {
                foreach (Termin item in this.TerminMitKategorie5Set.ToList())
                {
                    this.TerminMitKategorie5Set.Remove(item);
                }
            }
            // BudgetZuordnung and AutoKatMapping entries lose their Kategorie last; after this
            // loop every set the category owns is empty.
            if (this.BudgetZuordnungSetNotNull)
            {
                foreach (BudgetZuordnung item in this.BudgetZuordnungSet.ToList())
                {
                    this.BudgetZuordnungSet.Remove(item);
                }
            }
            if (this.AutoKatMappingSetNotNull)
            {
                foreach (AutoKatMapping item in this.AutoKatMappingSet.ToList())
                {
                    this.AutoKatMappingSet.Remove(item);
                }
            }
        }
        #endregion
    }
}
