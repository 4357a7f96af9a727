using System;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Eintrag des Favoritenbaums: ein Programmbereich oder eine Funktion, die als Favorit gezeigt und
    /// beim Start geöffnet werden kann.
    /// </summary>
    public partial class ProgrammBereichItem : CustomizableBaseItem
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="header">Überschrift</param>
        public ProgrammBereichItem(string header)
            : base(header)
        {
        }

        /// <summary>Art des Bereichs</summary>
        public ProgrammBereichTyp Bereich { get; set; }

        /// <summary>Funktion, die der Eintrag aufruft</summary>
        public string Funktion { get; set; }

        /// <summary>Als Favorit gezeigt?</summary>
        public bool Favorit { get; set; }

        /// <summary>Parameter des Aufrufs</summary>
        public object CommandParameter { get; set; }

        /// <summary>Beim Start öffnen?</summary>
        public bool OpenOnStart { get; set; }

        /// <summary>Der Eintrag wurde auf- oder zugeklappt.</summary>
        public event Action<CustomizableBaseItem> OnItemExpandedChanged;

        /// <inheritdoc />
        protected override void OnExpandedChanged()
        {
            OnItemExpandedChanged?.Invoke(this);
        }
    }
}
