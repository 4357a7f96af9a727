using Rendazo.MeinGeld.Services.Configurations;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Eintrag einer Toolbar. Die Sichtbarkeit der Untereinträge stellt der Benutzer ein; sie wird je
    /// Modul und Name gespeichert. Obereinträge (Gruppen, Trennlinien) bleiben immer sichtbar.
    /// </summary>
    public partial class ToolbarItem : CustomizableBaseItem
    {
        #region Fields

        private const string Section = "Toolbar";
        private readonly string _module;
        private readonly string _name;
        private bool _tempVisibility;
        private string _displayHeader;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="module">Modul der Toolbar</param>
        /// <param name="isGroup">Obereintrag (Gruppe oder Trennlinie)?</param>
        /// <param name="name">Name (und Überschrift) des Eintrags</param>
        /// <param name="parent">übergeordneter Eintrag (null bei Obereinträgen)</param>
        /// <param name="isFixed">immer sichtbar, nicht einstellbar?</param>
        public ToolbarItem(string module, bool isGroup, string name, ToolbarItem parent, bool isFixed = false)
            : base(name)
        {
            _module = module;
            _name = name;
            IsGroup = isGroup;
            IsFixed = isFixed;
            ParentItem = parent;
            IsEnable = !isFixed;
            base.IsVisible = isFixed || Config.GetBoolProperty(Section, Key, true);
        }

        #endregion

        #region Properties

        /// <summary>Obereintrag (Gruppe oder Trennlinie)?</summary>
        public bool IsGroup { get; }

        /// <summary>Immer sichtbar, nicht einstellbar?</summary>
        public bool IsFixed { get; }

        /// <summary>Text im Dialog "Toolbar konfigurieren" (Standard: die Überschrift)</summary>
        public string DisplayHeader
        {
            get => _displayHeader ?? Header;
            set => SetProperty(ref _displayHeader, value);
        }

        /// <summary>Sichtbar? Die Einstellung des Benutzers wird gespeichert.</summary>
        public override bool IsVisible
        {
            get => base.IsVisible;
            set
            {
                if (IsFixed || base.IsVisible == value)
                {
                    return;
                }
                base.IsVisible = value;
                Config.SetProperty(Config.Scope.User, Section, Key, value);
            }
        }

        /// <summary>Sichtbarkeit in der Arbeitskopie des Dialogs "Toolbar konfigurieren"</summary>
        public bool TempVisibility
        {
            get => _tempVisibility;
            set => SetProperty(ref _tempVisibility, value);
        }

        private string Key => _module + "." + _name;

        #endregion
    }
}
