using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Textblock, der einfach ausgezeichneten Text zeigt: [b]fett[/b], [i]kursiv[/i], [u]unterstrichen[/u],
    /// [br] (ebenso &lt;b&gt;, &lt;i&gt;, &lt;u&gt;, &lt;br&gt;).
    /// </summary>
    public class RendazoHtmlTextBlock : TextBlock
    {
        public static readonly DependencyProperty HtmlProperty = DependencyProperty.Register(
            nameof(Html), typeof(string), typeof(RendazoHtmlTextBlock),
            new PropertyMetadata(null, (d, e) => ((RendazoHtmlTextBlock)d).Render((string)e.NewValue)));

        /// <summary>
        /// Matches [b], &lt;b&gt;, [/b], [br/], &lt;br /&gt; and mixed brackets such as [b&gt;, in
        /// any case. Unknown tags stay as text.
        /// </summary>
        private static readonly Regex Tags = new Regex(@"[\[<](/?)(b|i|u|br)\s*/?[\]>]", RegexOptions.IgnoreCase);

        /// <summary>
        /// Ausgezeichneter Text
        /// </summary>
        public string Html
        {
            get => (string)GetValue(HtmlProperty);
            set => SetValue(HtmlProperty, value);
        }

        private void Render(string html)
        {
            // Old content is cleared first, so null or empty shows nothing.
            Inlines.Clear();
            if (string.IsNullOrEmpty(html))
            {
                return;
            }
            bool bold = false, italic = false, underline = false;
            int position = 0;
            foreach (Match match in Tags.Matches(html))
            {
                // Text before a tag keeps the formatting in force up to that tag. Example:
                // "a[b]b[/b]c" gives plain a, bold b, plain c.
                AddRun(html.Substring(position, match.Index - position), bold, italic, underline);
                position = match.Index + match.Length;
                // Tags switch a flag and do not nest, so after [b][b]x[/b] bold is off.
                bool on = match.Groups[1].Value.Length == 0;
                switch (match.Groups[2].Value.ToLowerInvariant())
                {
                    case "b": bold = on; break;
                    case "i": italic = on; break;
                    case "u": underline = on; break;
                    // A line break ignores the slash, so [/br] also breaks.
                    case "br": Inlines.Add(new LineBreak()); break;
                }
            }
            AddRun(html.Substring(position), bold, italic, underline);
        }

        private void AddRun(string text, bool bold, bool italic, bool underline)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            var run = new Run(text);
            if (bold) run.FontWeight = FontWeights.Bold;
            if (italic) run.FontStyle = FontStyles.Italic;
            if (underline) run.TextDecorations = System.Windows.TextDecorations.Underline;
            Inlines.Add(run);
        }
    }
}
