using System.Windows;
using System.Windows.Controls;

namespace Rendazo.UI.Controls
{
    // Die Steuerelemente der Oberfläche mit dem Aussehen des Programms. Ohne eigene Templates verhalten sie
    // sich wie die WPF-Steuerelemente, von denen sie abgeleitet sind.

    /// <summary>Schaltfläche</summary>
    public class RendazoButton : Button { }

    /// <summary>Schaltfläche mit Bild (Inhalt = Bild)</summary>
    public class RendazoImageButton : Button
    {
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            nameof(ImageSource), typeof(System.Windows.Media.ImageSource), typeof(RendazoImageButton),
            new PropertyMetadata(null, (d, e) => ((RendazoImageButton)d).Content = e.NewValue == null ? null : new Image { Source = (System.Windows.Media.ImageSource)e.NewValue }));

        /// <summary>Bild der Schaltfläche</summary>
        public System.Windows.Media.ImageSource ImageSource
        {
            get => (System.Windows.Media.ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
    }

    /// <summary>Textfeld</summary>
    public class RendazoTextBox : TextBox { }

    /// <summary>Textblock</summary>
    public class RendazoTextBlock : TextBlock { }

    /// <summary>Rahmen</summary>
    public class RendazoBorder : Border { }

    /// <summary>Raster</summary>
    public class RendazoGrid : Grid { }

    /// <summary>Stapel</summary>
    public class RendazoStackPanel : StackPanel { }

    /// <summary>Dock-Panel</summary>
    public class RendazoDockPanel : DockPanel { }

    /// <summary>Liste</summary>
    public class RendazoListBox : ListBox { }

    /// <summary>Kontrollkästchen</summary>
    public class RendazoCheckBox : CheckBox { }

    /// <summary>Fortschrittsbalken</summary>
    public class RendazoProgressBar : ProgressBar { }

    /// <summary>Bild</summary>
    public class RendazoImage : Image { }

    /// <summary>Auswahlliste</summary>
    public class RendazoComboBoxEx : ComboBox { }

    /// <summary>Rahmen für die Seiten eines Assistenten (Navigation über <see cref="Frame.NavigationService"/>)</summary>
    public class RendazoFrame : Frame { }

    /// <summary>Spalte eines <see cref="RendazoDataGridExt"/></summary>
    public class RendazoGridColumn : DataGridTextColumn { }
}
