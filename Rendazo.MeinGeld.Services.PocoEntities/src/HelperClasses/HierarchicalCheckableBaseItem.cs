/*
 * Represents a node in a checkbox tree whose check state can be true, false or null, where null
 * means its children are mixed. Setting IsChecked pushes a definite value down to all descendants
 * and then makes each ancestor recompute its state from its children. Expanding a node also
 * expands every ancestor. Children and Parent are set independently, so upward propagation only
 * works where the caller has set Parent on each child.
 */
using Rendazo.Utils.Classes.BaseClasses;
using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    public class HierarchicalCheckableBaseItem : NotifyPropertyChanged
    {
        #region Fields
        bool? _isChecked;
        string _name;
        List<HierarchicalCheckableBaseItem> _children;
        HierarchicalCheckableBaseItem _parent;
        bool _isExpanded;
        #endregion // Fields

        #region Properties

        /// <summary>
        /// Auswahlzustand des TreeView-Items.
        /// </summary>
        public virtual bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Propagates in both directions: down to the children and up to the parent.
                SetIsChecked(value, true, true);
                OnPropertyChanged(null, "IsChecked");
            }
        }

        /// <summary>
        /// Anzeigename des TreeView-Items.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged(null, "Name");
            }
        }

        /// <summary>
        /// Liste der direkten Nachfahren des TreeView-Items.
        /// </summary>
        public List<HierarchicalCheckableBaseItem> Children
        {
            get { return _children; }
            set
            {
                if (_children == value)
                    return;
                _children = value;
                OnPropertyChanged(null, "Children");
            }
        }

        /// <summary>
        /// Direkter Vorgänger des TreeView-Items.
        /// </summary>
        public HierarchicalCheckableBaseItem Parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value)
                    return;
                _parent = value;
                OnPropertyChanged(null, "Parent");
            }
        }

        /// <summary>
        /// Setzt den TreeView-Item im "expanded" Zustand.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                // Opening a node recursively opens its ancestors so the node becomes visible.
                // Collapsing does not affect the parent.
                if (_isExpanded && Parent != null)
                    Parent.IsExpanded = true;
                OnPropertyChanged(null, "IsExpanded");
            }
        }

        #endregion // Properties

        #region Private Helpers

        /// <summary>
        /// Auswahl eines TreeView-Items updaten.
        /// </summary>
        /// <param name="value">Wert true/false</param>
        /// <param name="updateChildren">true/false ob auch eine Aktualisierung der Unterelemente sein muss.</param>
        /// <param name="updateParent">true/false ob auch eine Aktualisierung des Oberelements sein muss.</param>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Stops the recursion on unchanged values, so a recount that produces the same state
            // does not ripple further up.
            if (value == _isChecked)
                return;

            _isChecked = value;

            // A null state is not pushed down, so the children keep their mixed states.
            if (Children != null)
                if (updateChildren && _isChecked.HasValue)
                    Children.ForEach(c => c.SetIsChecked(_isChecked, true, false));

            if (updateParent && Parent != null)
                Parent.VerifyCheckState();

            OnPropertyChanged("IsChecked", "SetIsChecked");
        }

        /// <summary>
        /// Auswahl ändern.
        /// Beinflusst andere TreeView-Items.
        /// </summary>
        void VerifyCheckState()
        {
            // With null or empty Children the recount yields null, so the node becomes
            // indeterminate.
            bool? state = null;
            if (Children != null)
            {
                // For example, children true, true, false give true and then a mismatch, so the
                // state is null; all true gives true.
                for (int i = 0; i < Children.Count(); ++i)
                {
                    bool? current = Children[i].IsChecked;
                    if (i == 0)
                        state = current;
                    else if (state != current)
                    {
                        state = null;
                        break;
                    }
                }
            }

            // Does not update the children, since pushing the recomputed value down would
            // overwrite their mixed states. Continues upward so the ancestors are recounted too.
            SetIsChecked(state, false, true);
        }

        #endregion // Private Helpers
    }
}
