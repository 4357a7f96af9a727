using System.Collections.Generic;
using System.Linq;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Eintrag, den der Benutzer anpassen kann (Spalte, Favorit, Toolbar-Eintrag): Sichtbarkeit und
    /// Reihenfolge, dazu deren Arbeitskopie (Temp...) für Dialoge, die erst mit OK übernehmen, und die
    /// Zustände der Bäume in diesen Dialogen.
    /// </summary>
    public partial class CustomizableBaseItem : NotifyPropertyChanged
    {
        #region Fields

        private string _header;
        private List<CustomizableBaseItem> _children;
        private bool _isVisible = true;
        private bool _isSelected;
        private bool _isExpanded;
        private bool _isEnable = true;
        private int _displayIndex;
        private bool _tempIsVisible;
        private int _tempDisplayIndex;
        private bool _visibleIsSelected;
        private bool _notVisibleIsSelected;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CustomizableBaseItem()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="header">Überschrift</param>
        public CustomizableBaseItem(string header)
        {
            _header = header;
        }

        #endregion

        #region Properties

        /// <summary>Überschrift</summary>
        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        /// <summary>Untereinträge (ihr <see cref="ParentItem"/> wird auf diesen Eintrag gesetzt)</summary>
        public List<CustomizableBaseItem> Children
        {
            get => _children;
            set
            {
                _children = value;
                foreach (var child in _children ?? Enumerable.Empty<CustomizableBaseItem>())
                {
                    child.ParentItem ??= this;
                }
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasChildren));
            }
        }

        /// <summary>Hat der Eintrag Untereinträge?</summary>
        public bool HasChildren => _children != null && _children.Count > 0;

        /// <summary>Ist ein Untereintrag sichtbar?</summary>
        public bool HasVisibleChildren => HasChildren && _children.Any(c => c.IsVisible);

        /// <summary>Ist ein Untereintrag nicht sichtbar?</summary>
        public bool HasNotVisibleChildren => HasChildren && _children.Any(c => !c.IsVisible);

        /// <summary>Übergeordneter Eintrag</summary>
        public CustomizableBaseItem ParentItem { get; set; }

        /// <summary>Übergeordneter Eintrag in der Liste der sichtbaren Einträge eines Dialogs</summary>
        public CustomizableBaseItem VisibleItemsParentItem { get; set; }

        /// <summary>Eintrag, für den dieser (vorläufige) Eintrag steht</summary>
        public CustomizableBaseItem SourceItem { get; set; }

        /// <summary>Vorläufiger Eintrag eines Dialogs?</summary>
        public bool IsTemp { get; set; }

        /// <summary>Sichtbar?</summary>
        public virtual bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (SetProperty(ref _isVisible, value))
                {
                    var parent = ParentItem;
                    parent?.OnPropertyChanged(nameof(HasVisibleChildren));
                    parent?.OnPropertyChanged(nameof(HasNotVisibleChildren));
                }
            }
        }

        /// <summary>Position</summary>
        public int DisplayIndex
        {
            get => _displayIndex;
            set => SetProperty(ref _displayIndex, value);
        }

        /// <summary>Sichtbarkeit in der Arbeitskopie eines Dialogs</summary>
        public bool TempIsVisible
        {
            get => _tempIsVisible;
            set => SetProperty(ref _tempIsVisible, value);
        }

        /// <summary>Position in der Arbeitskopie eines Dialogs</summary>
        public int TempDisplayIndex
        {
            get => _tempDisplayIndex;
            set => SetProperty(ref _tempDisplayIndex, value);
        }

        /// <summary>Ausgewählt?</summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>Aufgeklappt?</summary>
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (SetProperty(ref _isExpanded, value))
                {
                    OnExpandedChanged();
                }
            }
        }

        /// <summary>Kann der Eintrag geändert werden?</summary>
        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }

        /// <summary>Ausgewählt im Baum der sichtbaren Einträge?</summary>
        public bool VisibleIsSelected
        {
            get => _visibleIsSelected;
            set => SetProperty(ref _visibleIsSelected, value);
        }

        /// <summary>Ausgewählt im Baum der nicht sichtbaren Einträge?</summary>
        public bool NotVisibleIsSelected
        {
            get => _notVisibleIsSelected;
            set => SetProperty(ref _notVisibleIsSelected, value);
        }

        #endregion

        #region Protected Methoden

        /// <summary>
        /// Wird gerufen, wenn der Eintrag auf- oder zugeklappt wurde.
        /// </summary>
        protected virtual void OnExpandedChanged()
        {
        }

        /// <inheritdoc />
        public override string ToString() => Header;

        #endregion
    }
}
