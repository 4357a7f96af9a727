using System.Windows;
using System.Windows.Controls;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Suchfeld: ein Textfeld, dessen Text als <see cref="SearchText"/> gebunden wird.
    /// </summary>
    public class SearchControl : TextBox
    {
        /// <summary>
        /// Binds two-way by default. Text is written only when it differs, so the update coming
        /// from TextChanged does not go round again. Null becomes empty.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            nameof(SearchText), typeof(string), typeof(SearchControl),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => { var c = (SearchControl)d; if (c.Text != (string)e.NewValue) c.Text = (string)e.NewValue ?? string.Empty; }));

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SearchControl()
        {
            // Every keystroke updates SearchText, with no delay.
            TextChanged += (s, e) => SearchText = Text;
        }

        /// <summary>
        /// Suchtext
        /// </summary>
        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }
    }
}
