// Stand-in for the Windows Forms print preview of DevExpress (DevExpress.XtraPrinting.Control.PrintControl,
// DevExpress.XtraPrinting.Preview bar items, DevExpress.XtraBars, DevExpress.XtraEditors repository items,
// DevExpress.Utils.ImageCollection, DevExpress.LookAndFeel), v15.2. PrintControl is a plain control that
// shows the texts of the current page of its printing system; the bar manager puts the preview bar's
// command items as buttons on its form; each command acts on the print control. Only the members the
// designer of the print preview sets.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum VertAlignment { Default, Top, Center, Bottom }

    /// <summary>A point with float coordinates.</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>Serialized images of an image collection.</summary>
    public class ImageCollectionStreamer
    {
        public IList<Image> Images { get; } = new List<Image>();
    }

    /// <summary>A list of images, taken from a streamer.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private ImageCollectionStreamer _imageStream;

        public ImageCollection() { }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public IList<Image> Images { get; } = new List<Image>();
        public Color TransparentColor { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            get => _imageStream;
            set
            {
                _imageStream = value;
                Images.Clear();
                foreach (var image in value?.Images ?? Enumerable.Empty<Image>())
                {
                    Images.Add(image);
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Close, Delete, Down, Up, Left, Right, OK, Plus, Minus }

    public class EditorButton
    {
        public EditorButton() { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;

    public enum ScrollThumbStyle { Rectangle, ArrowDownRight, ArrowUpLeft }

    /// <summary>Settings of an editor shown in a bar.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool UseParentBackground { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public VertAlignment Alignment { get; set; }
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public int Maximum { get; set; } = 10;
        public int Minimum { get; set; }
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public bool AutoComplete { get; set; } = true;
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public int DropDownRows { get; set; } = 7;
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) => base.AddRange(items);
    }
}

namespace DevExpress.XtraBars
{
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    /// <summary>An item of a bar.</summary>
    public class BarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Hint { get; set; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public int ImageIndex { get; set; } = -1;
        public bool CausesValidation { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public int GroupIndex { get; set; }
        public int Width { get; set; }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
    }

    public class BarStaticItem : BarItem
    {
        public BorderStyles Border { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
    }

    public class BarToolbarsListItem : BarItem { }

    public class BarEditItem : BarItem
    {
        public RepositoryItem Edit { get; set; }
        public object EditValue { get; set; }
        public int EditHeight { get; set; }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    /// <summary>A link of an item in a bar (with a separator before it when BeginGroup).</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) => base.AddRange(links);
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar: a named row of item links docked to a side of the form.</summary>
    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    /// <summary>The area of a form side that holds bars.</summary>
    public class BarDockControl : Panel
    {
    }

    public class BarCollection : List<Bar>
    {
        public void AddRange(Bar[] bars) => base.AddRange(bars);
    }

    public class BarItemCollection : List<BarItem>
    {
        public void AddRange(BarItem[] items) => base.AddRange(items);
    }

    public class BarDockControlCollection : List<BarDockControl>
    {
    }

    /// <summary>Holds the bars and items of a form.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarCollection Bars { get; } = new BarCollection();
        public BarItemCollection Items { get; } = new BarItemCollection();
        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public bool TransparentEditors { get; set; }
        public DevExpress.Utils.ImageCollectionStreamer ImageStream { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    using DevExpress.LookAndFeel;

    /// <summary>Shows the texts of the current page of a printing system and runs the preview commands on it.</summary>
    public class PrintControl : UserControl
    {
        private PrintingSystem _printingSystem;

        public PrintControl()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.AppWorkspace;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool IsMetric { get; set; }
        public Font TooltipFont { get; set; }

        /// <summary>Index of the page shown.</summary>
        public int SelectedPageIndex { get; private set; }

        public PrintingSystem PrintingSystem
        {
            get => _printingSystem;
            set
            {
                _printingSystem = value;
                SelectedPageIndex = 0;
                Invalidate();
            }
        }

        private int PageCount => _printingSystem?.Pages.Count ?? 0;

        /// <summary>Runs a preview command: page navigation, print, page setup, the exports.</summary>
        public void ExecCommand(PrintingSystemCommand command)
        {
            switch (command)
            {
                case PrintingSystemCommand.ShowFirstPage: ShowPage(0); break;
                case PrintingSystemCommand.ShowPrevPage: ShowPage(SelectedPageIndex - 1); break;
                case PrintingSystemCommand.ShowNextPage: ShowPage(SelectedPageIndex + 1); break;
                case PrintingSystemCommand.ShowLastPage: ShowPage(PageCount - 1); break;
                case PrintingSystemCommand.Print: Print(); break;
                case PrintingSystemCommand.PageSetup: PageSetup(); break;
                case PrintingSystemCommand.ExportPdf:
                case PrintingSystemCommand.ExportFile: Export("PDF-Datei|*.pdf", _printingSystem.ExportToPdf); break;
                case PrintingSystemCommand.ExportRtf: Export("RTF-Datei|*.rtf", _printingSystem.ExportToRtf); break;
                case PrintingSystemCommand.ExportTxt: Export("Textdatei|*.txt", _printingSystem.ExportToText); break;
            }
        }

        private void ShowPage(int index)
        {
            SelectedPageIndex = Math.Max(0, Math.Min(index, PageCount - 1));
            Invalidate();
        }

        private void Export(string filter, Action<string> export)
        {
            if (_printingSystem == null)
            {
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = filter })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    export(dialog.FileName);
                }
            }
        }

        private void PageSetup()
        {
            if (_printingSystem == null)
            {
                return;
            }
            var settings = _printingSystem.PageSettings;
            var pageSettings = new PageSettings { Margins = new Margins(settings.LeftMargin, settings.RightMargin, settings.TopMargin, settings.BottomMargin) };
            using (var dialog = new PageSetupDialog { PageSettings = pageSettings, EnableMetric = IsMetric })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    settings.LeftMargin = pageSettings.Margins.Left;
                    settings.RightMargin = pageSettings.Margins.Right;
                    settings.TopMargin = pageSettings.Margins.Top;
                    settings.BottomMargin = pageSettings.Margins.Bottom;
                }
            }
        }

        private void Print()
        {
            if (_printingSystem == null)
            {
                return;
            }
            using (var document = new PrintDocument())
            {
                var settings = _printingSystem.PageSettings;
                if (!string.IsNullOrEmpty(settings.PrinterName))
                {
                    document.PrinterSettings.PrinterName = settings.PrinterName;
                }
                document.DefaultPageSettings.Margins = new Margins(settings.LeftMargin, settings.RightMargin, settings.TopMargin, settings.BottomMargin);
                int page = 0;
                document.PrintPage += (s, e) =>
                {
                    DrawPage(e.Graphics, page, e.MarginBounds);
                    page++;
                    e.HasMorePages = page < PageCount;
                };
                using (var dialog = new PrintDialog { Document = document })
                {
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        document.Print();
                    }
                }
            }
        }

        private void DrawPage(Graphics graphics, int index, Rectangle bounds)
        {
            if (index < 0 || index >= PageCount)
            {
                return;
            }
            float y = bounds.Top;
            foreach (var text in _printingSystem.Pages[index])
            {
                var size = graphics.MeasureString(text, Font, bounds.Width);
                graphics.DrawString(text, Font, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, size.Height));
                y += size.Height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var page = new Rectangle(20, 20, Math.Max(0, Width - 40), Math.Max(0, Height - 40));
            e.Graphics.FillRectangle(Brushes.White, page);
            page.Inflate(-20, -20);
            DrawPage(e.Graphics, SelectedPageIndex, page);
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraPrinting.Control;

    public class PreviewBar : Bar { }

    public class PrintPreviewBarItem : BarButtonItem
    {
        public PrintingSystemCommand Command { get; set; }
    }

    public class PrintPreviewBarCheckItem : BarItem
    {
        public PrintingSystemCommand Command { get; set; }
        public bool Checked { get; set; }
    }

    public class PrintPreviewStaticItem : BarStaticItem
    {
        public string Type { get; set; }
    }

    public class PrintPreviewSubItem : BarSubItem
    {
        public PrintingSystemCommand Command { get; set; }
    }

    public class ZoomBarEditItem : BarEditItem { }

    public class ZoomTrackBarEditItem : BarEditItem
    {
        public int[] Range { get; set; }
    }

    public class ProgressBarEditItem : BarEditItem { }

    public class PrintPreviewRepositoryItemComboBox : RepositoryItemComboBox { }

    /// <summary>The bar manager of a print preview: its preview bar's command items become buttons of a tool strip on the form, each running its command on the print control.</summary>
    public class PrintBarManager : BarManager
    {
        public PrintBarManager() { }

        public PrintBarManager(IContainer container) : base(container) { }

        public PrintControl PrintControl { get; set; }
        public PreviewBar PreviewBar { get; set; }

        public override void EndInit()
        {
            base.EndInit();
            if (Form == null || PreviewBar == null)
            {
                return;
            }
            var strip = new ToolStrip { Dock = DockStyle.Top };
            foreach (var link in PreviewBar.LinksPersistInfo)
            {
                if (!(link.Item is PrintPreviewBarItem item) || item.Visibility == BarItemVisibility.Never)
                {
                    continue;
                }
                if (link.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                var button = new ToolStripButton(item.Caption) { ToolTipText = item.Hint, Enabled = item.Enabled, Tag = item.Command };
                button.Click += (s, e) => PrintControl?.ExecCommand((PrintingSystemCommand)((ToolStripItem)s).Tag);
                strip.Items.Add(button);
            }
            Form.Controls.Add(strip);
        }
    }
}
