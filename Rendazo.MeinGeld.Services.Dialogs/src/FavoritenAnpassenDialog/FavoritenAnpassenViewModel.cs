/*
 * Backs a dialog with two trees: one of visible items and one of hidden items, all taken from a
 * single item tree. The constructor sorts that tree by Header, hooks expansion handlers and builds
 * both lists through SetCollections. Each move, add, remove or drop changes IsVisible,
 * DisplayIndex or parent links on the items and then calls UpdateCollectionAndSelectedItem, which
 * rebuilds both lists and restores the selection. Visible parents appear only as temporary copies
 * that point back to their SourceItem. UpdateFromTempParent copies their state back before every
 * rebuild and on OK. The drag handlers pass one DragData object from mouse down through drag
 * enter, drag over and drop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Commands;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.FavoritenAnpassenDialog
{
    public class FavoritenAnpassenViewModel : DialogBaseViewModel
    {
        #region Felder

        /// <summary>
        /// The full sorted tree and the only lasting store of visibility and order; the two side
        /// lists are rebuilt from it on every change.
        /// </summary>
        List<CustomizableBaseItem> _sortedGridItems;
        List<CustomizableBaseItem> _notVisibleItems;
        List<CustomizableBaseItem> _visibleItems;
        /// <summary>
        /// Pending drag: created on left mouse down, and dropped on mouse up, on a mouse move
        /// without the left button, or as soon as the drag actually starts.
        /// </summary>
        private DragData _dragData;
        private bool _okEnabled;

        #endregion Felder

        #region Properties

        /// <summary>
        /// Items sorted und mit angegebenem Filter nach verstecken von Knoten sortiert.
        /// </summary>
        public List<CustomizableBaseItem> SortedGridItems { get => _sortedGridItems; set { _sortedGridItems = value; OnPropertyChanged(); } }

        /// <summary>
        /// Rechte Seite des Dialoges (entspricht der "Ausgeblenden" Ansicht in Excel)
        /// </summary>
        public List<CustomizableBaseItem> NotVisibleItems { get => _notVisibleItems; set { _notVisibleItems = value; OnPropertyChanged(); } }

        /// <summary>
        /// Linke Seite des Dialoges (entspricht der "Nach oben verschieben" Ansicht in Excel)
        /// </summary>
        public List<CustomizableBaseItem> VisibleItems { get => _visibleItems; set { _visibleItems = value; OkEnabled = _visibleItems != null && _visibleItems.Any(); OnPropertyChanged(); } }

        /// <summary>
        /// Driven by the VisibleItems setter, so OK is disabled while the visible side is empty;
        /// change notification fires only when the value really flips.
        /// </summary>
        public bool OkEnabled { get => _okEnabled; set { if (_okEnabled != value) { _okEnabled = value; OnPropertyChanged(); } } }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// items must not be null, since LINQ OrderBy throws on a null source. Sorting reaches the
        /// root level and two levels below it; deeper levels keep their given order.
        /// </summary>
        public FavoritenAnpassenViewModel(IEnumerable<CustomizableBaseItem> items)
        {
            SortedGridItems = items.OrderBy(i => i.Header).ToList();

            // Each Children list is replaced by a new sorted list, so the items keep no link to
            // the caller's original list objects.
            foreach (var item in SortedGridItems.Where(i => i.Children != null))
            {
                item.Children = item.Children.OrderBy(i => i.Header).ToList();
                foreach (var child in item.Children.Where(i => i.Children != null))
                {
                    child.Children = child.Children.OrderBy(i => i.Header).ToList();
                }
            }

            // Only items already in SortedGridItems get the handler; temporary parents created
            // later in SetCollections are never subscribed.
            SetExpandedChangedEvent(SortedGridItems);
            SetCollections();

            // Pre-selects the first hidden entry so the add action has something to act on right
            // away; SetCollections has just set NotVisibleItems to a non-null list.
            if (NotVisibleItems.Count > 0)
            {
                NotVisibleItems.First().IsSelected = true;
            }

            RegisterCommands();
        }
        #endregion

        #region Commands

        public DelegateCommand<CustomizableBaseItem> NachObenCommand { get; set; }
        public DelegateCommand<CustomizableBaseItem> NachUntenCommand { get; set; }
        public DelegateCommand<CustomizableBaseItem> HinzufuegenCommand { get; set; }
        public DelegateCommand<CustomizableBaseItem> EntfernenCommand { get; set; }
        public DelegateCommand<object> SortChildrenCommand { get; set; }

        private void RegisterCommands()
        {
            NachObenCommand = new DelegateCommand<CustomizableBaseItem>(NachOben);
            NachUntenCommand = new DelegateCommand<CustomizableBaseItem>(NachUnten);
            HinzufuegenCommand = new DelegateCommand<CustomizableBaseItem>(Hinzufuegen);
            EntfernenCommand = new DelegateCommand<CustomizableBaseItem>(Entfernen);
            SortChildrenCommand = new DelegateCommand<object>(OnSortChildren);
            // Joins a shared composite command; OnClosing removes it again once the dialog
            // actually closes.
            FavoritenCommands.SortChildrenCommand.RegisterCommand(SortChildrenCommand);
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Flattens the visible leaves at any depth under sourceParent into tempParent.Children.
        /// Intermediate nodes are not added, only their leaves. Example: A has child B (leaves B1
        /// visible, B2 hidden) and a visible leaf C; the temporary A gets B1 and C. The real leaf
        /// objects are added, so later changes to them persist. Their VisibleItemsParentItem is set
        /// to the temporary parent.
        /// </summary>
        private void AddVisibleChildren(ProgrammBereichItem tempParent, ProgrammBereichItem sourceParent)
        {
            foreach (var child in sourceParent.Children)
            {
                if (child.HasChildren)
                {
                    // GetPbItem is a plain cast, so a child with children that is not a
                    // ProgrammBereichItem throws InvalidCastException here.
                    AddVisibleChildren(tempParent, GetPbItem(child));
                }
                else
                {
                    if (child.IsVisible)
                    {
                        if (tempParent.Children == null)
                        {
                            tempParent.Children = new List<CustomizableBaseItem>();
                        }
                        tempParent.Children.Add(child);
                        child.VisibleItemsParentItem = tempParent;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the list in DisplayIndex order and gives each visible item the next number, with
        /// the shared counter carried into visible children. Numbers are therefore unique and
        /// depth-first across the whole tree. Example: parents P(5) and Q(2), P with children x and
        /// y. The result is Q=1, P=2, x=3, y=4. Hidden items keep their old value, and int.MaxValue
        /// set by MoveVisibleItem becomes the last number.
        /// </summary>
        private List<CustomizableBaseItem> RenumberDisplayIndex(List<CustomizableBaseItem> list, ref int index)
        {
            foreach (var item in list.OrderBy(i => i.DisplayIndex))
            {
                if (item.IsVisible)
                {
                    item.DisplayIndex = ++index;
                }

                if (item.HasVisibleChildren)
                {
                    item.Children = RenumberDisplayIndex(item.Children, ref index);
                }
            }

            // Returns a new list ordered by the fresh numbers, so callers must assign the result;
            // the argument list itself is not reordered.
            return list.OrderBy(i => i.DisplayIndex).ToList();
        }

        /// <summary>
        /// Copies DisplayIndex, IsVisible and OpenOnStart from each temporary parent to its
        /// SourceItem and clears the visible-tree parent links. It must run before the temporary
        /// copies are thrown away, or parent reordering and removal would be lost. Leaves need no
        /// copy because the real objects sit in the visible tree.
        /// </summary>
        private void UpdateFromTempParent()
        {
            // VisibleItems is still null on the first SetCollections call from the constructor.
            if (VisibleItems == null) return;
            foreach (var item in VisibleItems)
            {
                item.VisibleItemsParentItem = null;

                if (item.SourceItem != null)
                {
                    item.SourceItem.DisplayIndex = item.DisplayIndex;
                    item.SourceItem.IsVisible = item.IsVisible;
                    ((ProgrammBereichItem)item.SourceItem).OpenOnStart = ((ProgrammBereichItem)item).OpenOnStart;
                }

                if (item.HasChildren)
                {
                    foreach (var child in item.Children)
                    {
                        child.VisibleItemsParentItem = null;
                    }
                }
            }
        }

        /// <summary>
        /// Clears selection on every level before a rebuild so no stale selection survives; callers
        /// select again afterwards.
        /// </summary>
        private void ResetIsSelected(IEnumerable<CustomizableBaseItem> list)
        {
            foreach (var item in list)
            {
                item.IsSelected = false;
                if (item.HasChildren)
                {
                    ResetIsSelected(item.Children);
                }
            }
        }

        /// <summary>
        /// Subscribes every ProgrammBereichItem that has a non-null Children list, recursively;
        /// leaves get no handler.
        /// </summary>
        private void SetExpandedChangedEvent(List<CustomizableBaseItem> items)
        {
            foreach(var item in items.OfType<ProgrammBereichItem>())
            {
                if (item.Children != null)
                {
                    item.OnItemExpandedChanged += OnItemExpandedChanged;
                    SetExpandedChangedEvent(item.Children);
                }
            }
        }

        /// <summary>
        /// When an unselected node is expanded, the selection moves into it: the node itself if
        /// hidden, otherwise its first hidden descendant. Collapsing, or expanding an already
        /// selected node, does nothing.
        /// </summary>
        private void OnItemExpandedChanged(CustomizableBaseItem item)
        {
            if (!item.IsExpanded || item.IsSelected)
            {
                return;
            }

            if (!item.IsVisible)
            {
                item.IsSelected = true;
                return;
            }

            var childItem = GetFirstNotVisibleChild(item);
            if (childItem != null)
            {
                childItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Depth-first pre-order search: a hidden child wins before anything below it, and visible
        /// children are searched further down. Returns null when no hidden descendant exists.
        /// </summary>
        private CustomizableBaseItem GetFirstNotVisibleChild(CustomizableBaseItem item)
        {
            if (item.Children != null)
            {
                foreach (var child in item.Children)
                {
                    if (!child.IsVisible)
                    {
                        return child;
                    }

                    var childItem = GetFirstNotVisibleChild(child);
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds both side lists from SortedGridItems and renumbers the visible order.
        /// </summary>
        private void SetCollections()
        {
            // Must come first; the old temporary parents are still in VisibleItems here, so their
            // state reaches the source items before they are replaced.
            UpdateFromTempParent();
            ResetIsSelected(SortedGridItems);

            // A top-level item appears here when it is hidden or has hidden descendants, so a
            // visible parent with hidden children is on both sides at once.
            var notVisibleItems = SortedGridItems.Where(i => !i.IsVisible || i.HasNotVisibleChildren).ToList();
            // The previous list instance is emptied before it is replaced, so anything still
            // holding it sees no items.
            if (NotVisibleItems != null)
                NotVisibleItems.Clear();
            NotVisibleItems = notVisibleItems;

            // Visible top-level leaves go into the visible side as the real objects.
            var visibleItems = SortedGridItems.Where(i => i.IsVisible && !i.HasChildren).ToList();

            foreach(var item in SortedGridItems.Where(i => i.IsVisible && i.HasChildren))
            {
                var parentItem = (ProgrammBereichItem)item;
                parentItem.IsVisible = true;

                // IsTemp and SourceItem mark the copy. UpdateFromTempParent writes back through
                // SourceItem, and UpdateCollectionAndSelectedItem uses IsTemp to find the new copy
                // after a rebuild.
                var tempParentItem = new ProgrammBereichItem(parentItem.Header)
                { 
                    Bereich = parentItem.Bereich,
                    Funktion = parentItem.Funktion,
                    Favorit = parentItem.Favorit,
                    CommandParameter = parentItem.CommandParameter,
                    IsTemp = true,
                    Header = parentItem.Header,
                    IsVisible = true, 
                    DisplayIndex = parentItem.DisplayIndex,
                    OpenOnStart = parentItem.OpenOnStart,
                    SourceItem = parentItem 
                };

                visibleItems.Add(tempParentItem);
                AddVisibleChildren(tempParentItem, parentItem);

                // On the first build a parent starts expanded only if it received children. Later
                // builds carry over the expansion of the previous copy of the same source. A
                // parent with no previous copy keeps the default.
                if (VisibleItems == null)
                {
                    tempParentItem.IsExpanded = tempParentItem.HasChildren;
                }
                else
                {
                    var existingItem = VisibleItems.FirstOrDefault(i => i.SourceItem == parentItem);
                    if (existingItem != null)
                    {
                        tempParentItem.IsExpanded = existingItem.IsExpanded;
                    }
                }
            }


            // The old list is cleared only now, after the expansion states above have been read
            // from it.
            if (VisibleItems != null)
                VisibleItems.Clear();

            // The counter starts at 0, so the first visible item gets DisplayIndex 1.
            var index = 0;
            VisibleItems = RenumberDisplayIndex(visibleItems, ref index);
        }

        /// <summary>
        /// Gibt das ausgewählte Item zurück
        /// </summary>
        private static CustomizableBaseItem GetSelectedItem(IEnumerable<CustomizableBaseItem> items, bool visible)
        {
            // Depth-first search returning the first item with the side's selection flag; a node's
            // own flag is checked before its children, and null comes back when nothing is
            // selected.
            CustomizableBaseItem selectedItem = null;
            foreach (var item in items)
            {
                if ((visible && item.VisibleIsSelected) || (!visible && item.NotVisibleIsSelected))
                {
                    selectedItem = item;
                    break;
                }

                if (item.Children != null)
                {
                    selectedItem = GetSelectedItem(item.Children, visible);
                    if (selectedItem != null)
                    {
                        break;
                    }
                }
            }
            return selectedItem;
        }


        /// <summary>
        /// Castet ein <see cref="CustomizableBaseItem"/> auf ein <see cref="ProgrammBereichItem"/>.
        /// Das sollte die einzigste Methode sein, die das Casten übernimmt um die Anwendung einfacher zu halten.
        /// </summary>
        /// <param name="item">Das <see cref="CustomizableBaseItem"/>, dass gecastet werden soll.</param>
        private static ProgrammBereichItem GetPbItem(CustomizableBaseItem item)
        {
            // Throws InvalidCastException for any item that is not a ProgrammBereichItem.
            return (ProgrammBereichItem) item;
        }

        /// <summary>
        /// Gives the selected item the DisplayIndex of the nearest visible item before it and
        /// shifts that item and everything in between by +1. Example: A(1), B(2), C(3) with C
        /// selected; C becomes 2 and B becomes 3, so re-sorting gives A, C, B. It relies on the
        /// list being ordered by DisplayIndex with consecutive numbers, as RenumberDisplayIndex
        /// leaves it.
        /// </summary>
        private static void MoveUp(List<CustomizableBaseItem> items, CustomizableBaseItem selectedItem)
        {
            var idx = items.IndexOf(selectedItem);
            CustomizableBaseItem prevVisibleItem = null;
            // Nothing moves when the item is first or not in the list, where IndexOf gives -1.
            if (idx > 0)
            {
                for (int i = idx; i >= 0; i--)
                {
                    if (i - 1 < 0)
                    {
                        break;
                    }

                    if (items[i - 1].IsVisible)
                    {
                        prevVisibleItem = items[i - 1];
                        break;
                    }
                }
            }

            if (prevVisibleItem == null)
            {
                return;
            }

            // -1 is the DisplayIndex that Entfernen gives removed items.
            if (prevVisibleItem.DisplayIndex == -1)
            {
                return;
            }

            selectedItem.DisplayIndex = prevVisibleItem.DisplayIndex;
            var end = items.IndexOf(selectedItem) - 1;
            var start = items.IndexOf(prevVisibleItem);
            for (int i = start; i <= end; i++)
            {
                items[i].DisplayIndex += 1;
            }
        }

        /// <summary>
        /// Mirror of MoveUp: takes the DisplayIndex of the nearest visible item after the selected
        /// one and shifts that item and any hidden ones in between by -1. Example: A(1), B(2), C(3)
        /// with A selected; A becomes 2 and B becomes 1, so re-sorting gives B, A, C.
        /// </summary>
        private static void MoveDown(List<CustomizableBaseItem> items, CustomizableBaseItem selectedItem)
        {
            var idx = items.IndexOf(selectedItem);
            CustomizableBaseItem nextVisibleItem = null;
            if (idx < items.Count - 1)
            {
                for (int i = idx; i < items.Count - 1; i++)
                {
                    if (i + 1 > items.Count)
                    {
                        return;
                    }

                    if (items[i + 1].IsVisible)
                    {
                        nextVisibleItem = items[i + 1];
                        break;
                    }
                }
            }

            if (nextVisibleItem == null)
            {
                return;
            }

            if (nextVisibleItem.DisplayIndex == -1)
            {
                return;
            }

            selectedItem.DisplayIndex = nextVisibleItem.DisplayIndex;

            var start = items.IndexOf(selectedItem) + 1;
            var end = items.IndexOf(nextVisibleItem);
            for (int i = start; i <= end; i++)
            {
                items[i].DisplayIndex -= 1;
            }
        }
        /// <summary>
        /// Verschiebt ein Element an die Position eines anderen Elements oder an das Ende einer Liste.
        /// </summary>
        /// <param name="sourceItem">Das <see cref="Element"/>, was in die Liste verschoben werden soll.</param>
        /// <param name="targetItem">Das <see cref="Element"/>, an dessen Position verschoben werden soll.</param>
        private void MoveVisibleItem(CustomizableBaseItem sourceItem, CustomizableBaseItem targetItem)
        {
            // A null source happens when no item was dragged or selected; nothing changes.
            if (sourceItem == null)
            {
                return;
            }

            if (targetItem == null) // Wenn kein Sweetspot getroffen wurde, wird das Element ans Ende verschoben
            {
                // RenumberDisplayIndex later turns int.MaxValue into the next number after all
                // others, so the item lands last on its level.
                sourceItem.DisplayIndex = int.MaxValue;
                return;
            }

            // A top-level source dropped onto a grouped item aims at that item's temporary parent
            // instead, so it stays on the top level.
            if (sourceItem.ParentItem == null && targetItem.VisibleItemsParentItem != null)
            {
                targetItem = targetItem.VisibleItemsParentItem;
            }

            // Same visible parent, including both being top level. Example: source 5 dropped on
            // target 2; the source gets 2, and the loop at the end shifts the target and every
            // later sibling up by one, so the source ends up just before the target.
            if (targetItem.VisibleItemsParentItem == sourceItem.VisibleItemsParentItem)
            {
                // Gleiche Ebene
                sourceItem.DisplayIndex = targetItem.DisplayIndex;
            }
            else
            {
                // Only the visible-tree link is changed here; the real ParentItem of the source
                // stays as it is.
                if (targetItem.VisibleItemsParentItem != null &&
                    targetItem.VisibleItemsParentItem.SourceItem == sourceItem.ParentItem)
                {
                    // Das SourceItem wird aus einer Ebene in eine höhere Ebene bewegt
                    sourceItem.VisibleItemsParentItem = targetItem.VisibleItemsParentItem;
                    sourceItem.DisplayIndex = targetItem.DisplayIndex;
                }
                else if (targetItem.VisibleItemsParentItem != null && sourceItem.ParentItem != null && 
                        targetItem.VisibleItemsParentItem.SourceItem == sourceItem.ParentItem.ParentItem)
                {
                    // Im Falle, das man die Sourceitems aus höhreren Verzeichnissen in eine erste Unter-Ebene verschiebt
                    sourceItem.VisibleItemsParentItem = targetItem.VisibleItemsParentItem;
                    sourceItem.DisplayIndex = targetItem.DisplayIndex;
                }
                else if (sourceItem.VisibleItemsParentItem != null)
                {
                    // Das SourceItem wird aus einer höheren Ebene in eine Ebene verschoben
                    // und geguckt, ob es über/unter die TargetItem ansonsten an ende verschoben wird.
                    var visibleItemsParentItemDisplayIndex = 
                        targetItem.VisibleItemsParentItem != null ? targetItem.VisibleItemsParentItem.DisplayIndex : targetItem.DisplayIndex;
                    
                    // From here on, targetItem is the first visible sibling in the source's own
                    // group, so the shift at the end works on that group and the source stays
                    // inside it. If the group has no visible item, nothing changes.
                    targetItem = sourceItem.VisibleItemsParentItem.Children.FirstOrDefault(i => i.IsVisible);

                    if (targetItem == null)
                    {
                        return;
                    }

                    // If the source's group sits at or after the drop target's group, the source
                    // moves to the front of its group; otherwise it goes to the end.
                    if (sourceItem.VisibleItemsParentItem.DisplayIndex >= visibleItemsParentItemDisplayIndex)
                    {
                        sourceItem.DisplayIndex = targetItem.DisplayIndex;
                    }
                    else
                    {
                        sourceItem.DisplayIndex = int.MaxValue;
                    }
                }
            }

            // Makes room on the level of the final target: top level or the target's visible
            // parent. Every other item at or above the new index moves up by one, and the rebuild
            // then removes any gaps.
            foreach (var item in (targetItem.VisibleItemsParentItem == null ? VisibleItems : targetItem.VisibleItemsParentItem.Children))
            {
                if (item != sourceItem && item.DisplayIndex >= sourceItem.DisplayIndex)
                {
                    item.DisplayIndex += 1;
                }
            }
        }

        /// <summary>
        /// Walks up either the visible-tree parents or the real parents and expands each one, so
        /// the item can be seen in its tree.
        /// </summary>
        private void ExpandTreeForItem(CustomizableBaseItem item, bool visible)
        {
            if (item == null)
            {
                return;
            }

            var parentItem = visible ? item.VisibleItemsParentItem : item.ParentItem;
            while (parentItem != null)
            {
                if (!parentItem.IsExpanded)
                {
                    parentItem.IsExpanded = true;
                }
                parentItem = visible ? parentItem.VisibleItemsParentItem : parentItem.ParentItem;
            }
        }

        /// <summary>
        /// Rebuilds both lists, which clears all selection, then selects the given items on their
        /// sides and expands their ancestors.
        /// </summary>
        private void UpdateCollectionAndSelectedItem(CustomizableBaseItem selectedVisibleItem, CustomizableBaseItem selectedNotVisibleItem)
        {
            SetCollections();

            // Temporary parents are replaced on every rebuild, so a selected one is found again by
            // Header among the new top-level items; with duplicate headers the first match wins.
            if (selectedVisibleItem != null && selectedVisibleItem.IsTemp)
            {
                selectedVisibleItem = VisibleItems.FirstOrDefault(i => i.Header == selectedVisibleItem.Header);
            }

            if(selectedVisibleItem != null)
            {
                selectedVisibleItem.IsSelected = true;
                ExpandTreeForItem(selectedVisibleItem, true);
            }

            if(selectedNotVisibleItem != null)
            {
                selectedNotVisibleItem.IsSelected = true;
                ExpandTreeForItem(selectedNotVisibleItem, false);
            }
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Gibt der der Dialog mit einem OK-Wert zurück
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            // Writes the temporary parents' state back to their sources before the base class
            // closes the dialog; otherwise parent order and visibility changes would not reach
            // them.
            UpdateFromTempParent();
            base.Ok_Execute(obj);
        }

        /// <summary>
        /// Verschiebt das ausgewählte Item nach oben. Es wird der erste drüber liegende Knoten angenommen,
        /// der sichtbar ist.
        /// </summary>
        private void NachOben(CustomizableBaseItem obj)
        {
            // Any exception is logged and not rethrown, so the dialog stays open with whatever
            // state was reached.
            try
            {
                var selectedItem = GetSelectedItem(VisibleItems, true);
                if (selectedItem == null)
                {
                    return;
                }

                // The level to reorder is the top-level list or the Children of the item's
                // temporary parent.
                MoveUp(selectedItem.VisibleItemsParentItem == null ? VisibleItems : selectedItem.VisibleItemsParentItem.Children, selectedItem);
                // The hidden-side selection is read before the rebuild, because SetCollections
                // clears all selection flags.
                UpdateCollectionAndSelectedItem(selectedItem, GetSelectedItem(NotVisibleItems, false));
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// Verschiebt das ausgewählte Item nach unten. Es wird der erste drunter liegende Knoten angenommen,
        /// der sichtbar ist.
        /// </summary>
        private void NachUnten(CustomizableBaseItem obj)
        {
            // Same flow as moving up, using MoveDown.
            try
            {
                var selectedItem = GetSelectedItem(VisibleItems, true);
                if (selectedItem == null)
                {
                    return;
                }

                MoveDown(selectedItem.VisibleItemsParentItem == null ? VisibleItems : selectedItem.VisibleItemsParentItem.Children, selectedItem);
                UpdateCollectionAndSelectedItem(selectedItem, GetSelectedItem(NotVisibleItems, false));
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// Chooses what to select after an item changes sides. It first looks among the item's real
        /// siblings, after it and then before it, for one whose visibility equals the visible
        /// parameter. Otherwise it climbs to the item's top ancestor and searches the root list the
        /// same way. On the hidden side a root with hidden children also counts. The last fallback
        /// is the first root.
        /// </summary>
        private CustomizableBaseItem GetNextOrPrevItem(IList<CustomizableBaseItem> rootList, CustomizableBaseItem item, bool visible)
        {
            if (item.ParentItem != null)
            {
                if (item.ParentItem.HasChildren)
                {
                    var list = item.ParentItem.Children;
                    var idx = list.IndexOf(item);

                    // Nach unten
                    for (int i = idx + 1; i < list.Count; i++)
                    {
                        var prevItem = list[i];
                        if (prevItem.IsVisible == visible)
                        {
                            return prevItem;
                        }
                    }

                    // dann nach oben
                    for (int i = idx - 1; i >= 0; i--)
                    {
                        var nextItem = list[i];
                        if (nextItem.IsVisible == visible)
                        {
                            return nextItem;
                        }
                    }
                }
                else
                {
                    // Climbs to the parent and searches from there.
                    return GetNextOrPrevItem(rootList, item.ParentItem, visible) ?? null;
                }
            }

            // With fewer than two roots there is nothing else to pick.
            if (rootList.Count < 2)
            {
                return null;
            }

            // The visible side climbs through temporary parents and the hidden side through real
            // parents, so the ancestor found is an entry of that side's root list.
            if (visible)
            {
                while (item.VisibleItemsParentItem != null)
                {
                    // versteckte header auf dem ersten parent suchen
                    item = item.VisibleItemsParentItem;
                }
            }
            else
            {
                while (item.ParentItem != null)
                {
                    // versteckte header auf dem ersten parent suchen
                    item = item.ParentItem;
                }
            }
            var rootIdx = rootList.IndexOf(item);
            if (rootIdx < 0)
            {
                return null;
            }

            // Nach unten
            for (int i = rootIdx + 1; i < rootList.Count; i++)
            {
                var nextItem = rootList[i];
                if (nextItem.IsVisible == visible || (!visible && nextItem.HasNotVisibleChildren))
                {
                    return nextItem;
                }
            }

            // dann nach oben
            for (int i = rootIdx - 1; i >= 0; i--)
            {
                var nextItem = rootList[i];
                if (nextItem.IsVisible == visible || (!visible && nextItem.HasNotVisibleChildren))
                {
                    return nextItem;
                }
            }

            return rootList.FirstOrDefault();
        }

        /// <summary>
        /// Shows the selected hidden item and places it at insertAtItem, or at the end when that is
        /// null.
        /// </summary>
        private void Hinzufuegen(CustomizableBaseItem insertAtItem)
        {
            try
            {
                var item = GetSelectedItem(NotVisibleItems, false);
                if (item == null)
                {
                    return;
                }

                // A visible parent listed on the hidden side only because of hidden children is
                // not added again.
                if (item.IsVisible)
                {
                    return;
                }

                var newSelectedItem = GetNextOrPrevItem(NotVisibleItems, item, false);
                CustomizableBaseItem parentItem = null;

                if (item.ParentItem == null)
                {
                    // A top-level item just becomes visible.
                    item.IsVisible = true;
                }
                else
                {
                    if (!item.HasChildren)
                    {
                        item.IsVisible = true;
                        // A shown leaf brings its grandparent, or its parent when there is none,
                        // onto the visible side; that ancestor is then the one moved into
                        // position.
                        var tmpParent = item.ParentItem.ParentItem ?? item.ParentItem;
                        if (!tmpParent.IsVisible)
                        {
                            tmpParent.IsVisible = true;
                            parentItem = tmpParent;
                        }
                    }
                    else
                    {
                        // A hidden item with children is not shown itself; its hidden parent is
                        // shown instead and the item stays selected on the hidden side. If the
                        // parent is already visible, nothing happens.
                        item.IsVisible = false;
                        if (!item.ParentItem.IsVisible)
                        {
                            newSelectedItem = item;
                            item = item.ParentItem;
                            item.IsVisible = true;
                        }
                        else
                        {
                            return;
                        }

                    }
                }

                // Positions the newly shown ancestor when there is one, otherwise the item itself.
                MoveVisibleItem(parentItem ?? item, insertAtItem);
                UpdateCollectionAndSelectedItem(item, newSelectedItem);
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// Hides the selected visible item and its direct children. For a temporary parent these
        /// are the flattened leaves, and UpdateFromTempParent then copies IsVisible false and
        /// DisplayIndex -1 to the real parent during the rebuild.
        /// </summary>
        private void Entfernen(CustomizableBaseItem obj)
        {
            try
            {
                var item = GetSelectedItem(VisibleItems, true);
                if (item == null)
                {
                    return;
                }

                item.IsVisible = false;
                item.DisplayIndex = -1;
                item.VisibleItemsParentItem = null;
                if (item.Children != null)
                {
                    foreach (var child in item.Children)
                    {
                        child.IsVisible = false;
                        child.DisplayIndex = -1;
                        child.VisibleItemsParentItem = null;
                    }
                }

                // Computed after hiding, so the search among siblings skips the item; the removed
                // item becomes the hidden-side selection.
                var newSelectedItem = GetNextOrPrevItem(VisibleItems, item, true);
                UpdateCollectionAndSelectedItem(newSelectedItem, item);
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
        }

        /// <summary>
        /// Without an argument it uses the selected visible item. Children get DisplayIndex 1..n in
        /// Header order and the list is reordered. These numbers are local to the level, which
        /// works because RenumberDisplayIndex orders each level separately.
        /// </summary>
        private void SortChildren(CustomizableBaseItem item)
        {
            try
            {
                if (item == null)
                {
                    item = GetSelectedItem(VisibleItems, true);
                }

                if (item == null)
                {
                    return;
                }

                if (item.HasChildren)
                {
                    if (!item.IsExpanded)
                    {
                        item.IsExpanded = true;
                    }

                    var index = 0;
                    foreach (var child in item.Children.OrderBy(c => c.Header))
                    {
                        child.DisplayIndex = ++index;
                    }
                    // Assigns a new list. For a temporary parent only the copy's list is
                    // reordered, while the changed DisplayIndex values sit on the real leaves.
                    item.Children = item.Children.OrderBy(c => c.DisplayIndex).ToList();
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        /// <summary>
        /// No insert position is passed, so the shown item is appended at the end.
        /// </summary>
        public void OnAddItem(EventArgs args, object parameter)
        {
            Hinzufuegen(null);
        }

        public void OnRemoveItem(EventArgs args, object parameter)
        {
            Entfernen(null);
        }

        /// <summary>
        /// Any parameter that is not an item becomes null, which falls back to the selected visible
        /// item.
        /// </summary>
        private void OnSortChildren(object obj)
        {
            SortChildren(obj as CustomizableBaseItem);
        }

        /// <summary>
        /// The shared command is released only when closing actually goes ahead; a cancelled close
        /// keeps it registered for the still-open dialog.
        /// </summary>
        public override bool OnClosing(bool? result)
        {
            var closed = base.OnClosing(result);
            if (closed)
            {
                FavoritenCommands.SortChildrenCommand.UnregisterCommand(SortChildrenCommand);
            }
            return closed;
        }

        #endregion //Buttons

        #region Drag & Drop

        /// <summary>
        /// Carries one drag from mouse down to drop; it is stored in a DataObject so every drag
        /// handler can fetch it by type.
        /// </summary>
        internal class DragData
        {
            internal System.Windows.Point StartPoint;
            internal TreeListView SourceTree;
            internal TreeViewItem SourceTreeViewItem;
            internal ProgrammBereichItem DraggedItem;
            internal bool DropAllowed;
            internal ProgrammBereichItem TargetItem;
            internal TreeListView TargetTree;

            internal bool SameTree()
            {
                return (SourceTree != null && SourceTree == TargetTree);
            }

            internal bool SameItem()
            {
                return (DraggedItem != null && DraggedItem == TargetItem);
            }
        }

        /// <summary>
        /// Records the tree being entered and the hovered item. TargetItem stays null when the
        /// pointer is not over a TreeViewItem or its Header is not a ProgrammBereichItem.
        /// </summary>
        public void OnDropTreeDragEnter(object sender, DragEventArgs e, object parameter)
        {
            if (!(e.Data.GetData(typeof(DragData)) is DragData dragData))
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            dragData.TargetTree = sender as TreeListView;
            if (dragData.TargetTree == null || dragData.SourceTree == null)
            {
                dragData.DropAllowed = false;
                e.Effects = DragDropEffects.None;
                return;
            }

            dragData.TargetItem = null;
            // e.OriginalSource is the innermost element hit, so the containing row is found by
            // climbing the visual tree.
            TreeViewItem targetTreeViewItem = FindAnchestor<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (targetTreeViewItem != null)
            {
                dragData.TargetItem = targetTreeViewItem.Header as ProgrammBereichItem;
            }

            dragData.DropAllowed = true;
            e.Effects = dragData.DropAllowed ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Starts the drag only while the left button is held and the pointer has moved beyond the
        /// system minimum drag distance on either axis from the press point.
        /// </summary>
        public void OnPreviewMouseMove(object sender, MouseEventArgs e, object parameter)
        {
            if (_dragData == null)
            {
                return;
            }

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point position = e.GetPosition(null);
                System.Windows.Vector diff = _dragData.StartPoint - position;

                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    _dragData.DropAllowed = true;

                    DataObject dataObject = new DataObject(_dragData);
                    DragData doneDragData = _dragData;
                    // Cleared before DoDragDrop, which does not return until the drop ends, so no
                    // second drag can start from the same press.
                    _dragData = null;

                    DragDrop.DoDragDrop(doneDragData.SourceTreeViewItem, dataObject, DragDropEffects.Move);
                }
            }
            else
            {
                _dragData = null;
            }
        }

        /// <summary>
        /// Returns the nearest visual ancestor of type T, the element itself included, or null at
        /// the top of the tree.
        /// </summary>
        private static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// Keeps showing a move cursor only while a DragData with DropAllowed is being dragged.
        /// </summary>
        public void OnTreeListViewDragOver(object sender, DragEventArgs e, object parameter)
        {
            DragData dragData = e.Data.GetData(typeof(DragData)) as DragData;
            e.Effects = dragData != null && dragData.DropAllowed ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Finds the row under the drop point. Across trees it hides or shows the item currently
        /// selected in the source tree, not DraggedItem directly. Within the visible tree it
        /// reorders.
        /// </summary>
        public void OnDropTreeDrop(object sender, DragEventArgs e, object parameter)
        {
            DragData dragData = e.Data.GetData(typeof(DragData)) as DragData;
            if (dragData == null || dragData.SourceTree == null || dragData.TargetTree == null)
            {
                return;
            }
            if (!dragData.DropAllowed)
            {
                return;
            }

            CustomizableBaseItem targetItem = null;
            TreeViewItem targetTreeViewItem = FindAnchestor<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (targetTreeViewItem != null)
            {
                targetItem = targetTreeViewItem.Header as CustomizableBaseItem;
            }

            if (dragData.TargetTree != dragData.SourceTree)
            {
                // anderer TreeListView

                if (dragData.TargetTree.ItemsSource == NotVisibleItems)
                {
                    // aus der ersten auf die zweite Liste
                    Entfernen(null);
                    return;
                }

                // aus der zweiten auf die erste Liste
                Hinzufuegen(targetItem);
                return;
            }

            // Order on the hidden side is fixed.
            if (dragData.TargetTree.ItemsSource == NotVisibleItems)
            {
                // Elemente aus der zweiten Liste dürfen nicht intern verschoben werden
                return;
            }

            // Dropping on empty space gives a null target, which moves the dragged item to the end
            // of the top level.
            MoveVisibleItem(dragData.DraggedItem, targetItem);
            UpdateCollectionAndSelectedItem(dragData.DraggedItem, GetSelectedItem(NotVisibleItems, false));
        }

        /// <summary>
        /// A press outside a row, or on a row whose Header is not a ProgrammBereichItem, leaves no
        /// pending drag.
        /// </summary>
        public void OnTreePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e, object parameter)
        {
            _dragData = new DragData();
            _dragData.StartPoint = e.GetPosition(null);
            _dragData.SourceTree = sender as TreeListView;
            _dragData.SourceTreeViewItem = FindAnchestor<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (_dragData.SourceTree == null || _dragData.SourceTreeViewItem == null)
            {
                _dragData = null;
                return;
            }

            _dragData.DraggedItem = _dragData.SourceTreeViewItem.Header as ProgrammBereichItem;
            if (_dragData.DraggedItem == null)
            {
                _dragData = null;
                return;
            }
        }

        /// <summary>
        /// Releasing the button before the drag threshold is reached discards the pending drag.
        /// </summary>
        public void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e, object parameter)
        {
            _dragData = null;
        }
        #endregion
    }
}
