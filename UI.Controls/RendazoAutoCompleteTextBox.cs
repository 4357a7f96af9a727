using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Textfeld mit Vorschlagsliste: zeigt die Einträge von <see cref="ItemsSource"/>, die mit dem
    /// eingegebenen Text beginnen; mit den Pfeiltasten wird in der Liste gewählt, Return übernimmt.
    /// </summary>
    public class RendazoAutoCompleteTextBox : TextBox
    {
        #region Fields

        private readonly Popup _popup;
        private readonly ListBox _list;

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(RendazoAutoCompleteTextBox), new PropertyMetadata(null));

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RendazoAutoCompleteTextBox()
        {
            // The list lives in a popup under the text box. StaysOpen = false closes it on a click
            // outside.
            _list = new ListBox();
            // A mouse click takes whatever item is selected at that moment.
            _list.MouseUp += (s, e) => Accept();
            _popup = new Popup { Child = _list, PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            // Every text change, including the one Accept makes, rebuilds the list.
            TextChanged += (s, e) => UpdateList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Mögliche Vorschläge
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Ist die Vorschlagsliste offen?
        /// </summary>
        public bool IsListVisible => _popup.IsOpen;

        #endregion

        #region Public Methoden

        /// <summary>
        /// Bewegt die Auswahl der Vorschlagsliste (Pfeil auf/ab) oder übernimmt den gewählten Vorschlag (Return).
        /// </summary>
        public void NavigateInList(KeyEventArgs e)
        {
            // There is nothing to navigate while the list is closed or empty.
            if (!IsListVisible || _list.Items.Count == 0)
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Down:
                    // With nothing selected (-1), both Down and Up select the first item. Both
                    // stop at the ends of the list.
                    _list.SelectedIndex = Math.Min(_list.Items.Count - 1, _list.SelectedIndex + 1);
                    break;
                case Key.Up:
                    _list.SelectedIndex = Math.Max(0, _list.SelectedIndex - 1);
                    break;
                case Key.Return:
                    Accept();
                    break;
            }
        }

        #endregion

        #region Overrides

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Only while the list is open, these keys are marked handled so they act on the list
            // instead of moving the caret.
            if (IsListVisible && (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Return))
            {
                NavigateInList(e);
                e.Handled = true;
                return;
            }
            // Escape closes the list but still reaches the base text box.
            if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
            }
            base.OnPreviewKeyDown(e);
        }

        #endregion

        #region Private Methoden

        private void UpdateList()
        {
            if (ItemsSource == null || string.IsNullOrEmpty(Text))
            {
                _popup.IsOpen = false;
                return;
            }
            // Matching is a case-insensitive prefix match. An item exactly equal to the text in
            // the same case is left out, while typed "abc" still offers "Abc".
            var matches = ItemsSource.Cast<object>()
                .Where(i => i != null && i.ToString().StartsWith(Text, StringComparison.CurrentCultureIgnoreCase)
                            && !string.Equals(i.ToString(), Text, StringComparison.CurrentCulture))
                .ToList();
            _list.ItemsSource = matches;
            _popup.IsOpen = matches.Count > 0;
        }

        private void Accept()
        {
            if (_list.SelectedItem != null)
            {
                // Setting Text runs UpdateList. The accepted item now equals the text and is left
                // out, so the list does not reopen.
                Text = _list.SelectedItem.ToString();
                CaretIndex = Text.Length;
            }
            _popup.IsOpen = false;
        }

        #endregion
    }
}
