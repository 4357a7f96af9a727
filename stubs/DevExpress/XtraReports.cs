// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI, v15.2): the report object model
// that the reports of this program fill in their designers and BeforeReportPrint methods (bands,
// labels, tables, lines, panels, page infos, data bindings by property path, formatting rules,
// grouping with page breaks). CreateDocument lays the report out into pages of texts, in the order
// the bands print them; no renderer is rebuilt. Only the members the program calls.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    #region Enums

    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }

    public enum GroupUnion { None, WholePage, WithFirstDetail }

    [Flags]
    public enum VerticalAnchorStyles { None = 0, Top = 1, Bottom = 2, Both = 3 }

    #endregion

    #region Style priority, bindings, formatting rules

    /// <summary>Which own style values a control uses instead of its parent's.</summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UsePadding { get; set; } = true;
    }

    /// <summary>Binding of a control property to a data member path.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            return Add(propertyName, dataSource, dataMember, null);
        }

        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            var binding = new XRBinding(propertyName, dataSource, dataMember, formatString);
            Add(binding);
            return binding;
        }

        public XRBinding this[string propertyName] => this.LastOrDefault(b => b.PropertyName == propertyName);
    }

    /// <summary>What a formatting rule changes when its condition holds.</summary>
    public class Formatting
    {
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public DefaultBoolean Visible { get; set; } = DefaultBoolean.Default;
    }

    /// <summary>A condition over the current data row and the formatting that applies when it holds.</summary>
    public class FormattingRule
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string Condition { get; set; }
        public Formatting Formatting { get; } = new Formatting();

        /// <summary>Evaluates the condition against <paramref name="row"/> (false when it cannot be evaluated).</summary>
        public bool Evaluate(object row)
        {
            if (string.IsNullOrEmpty(Condition))
            {
                return true;
            }
            if (row == null)
            {
                return false;
            }
            try
            {
                string expression = System.Text.RegularExpressions.Regex.Replace(Condition, @"(?<![\w.])IsNullOrEmpty\(", "String.IsNullOrEmpty(");
                // Conditions are parsed as Dynamic LINQ expressions over the row's type, not in
                // the DevExpress criteria language. Only conditions that are valid in both
                // therefore evaluate as they would in DevExpress, and any parse or run failure
                // counts as false.
                var lambda = DynamicExpressionParser.ParseLambda(row.GetType(), typeof(bool), expression);
                return (bool)lambda.Compile().DynamicInvoke(row);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class FormattingRuleCollection : List<FormattingRule>
    {
    }

    public class GroupField
    {
        public GroupField() { }

        public GroupField(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }
    }

    public class GroupFieldCollection : List<GroupField>
    {
    }

    #endregion

    #region Controls

    /// <summary>Base of every report element.</summary>
    public class XRControl : Component
    {
        private PointFloat _location = new PointFloat(0, 0);
        private SizeF _size = new SizeF(100, 23);

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }
        public virtual string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public float BorderWidth { get; set; } = 1;
        public BorderSide Borders { get; set; }
        public bool Visible { get; set; } = true;
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public FormattingRuleCollection FormattingRules { get; } = new FormattingRuleCollection();
        public XRControlCollection Controls { get; }
        public XRControl Parent { get; internal set; }

        public PointFloat LocationFloat
        {
            get => _location;
            set => _location = value;
        }

        public Point Location
        {
            get => new Point((int)_location.X, (int)_location.Y);
            set => _location = new PointFloat(value.X, value.Y);
        }

        public SizeF SizeF
        {
            get => _size;
            set => _size = value;
        }

        public virtual int Width
        {
            get => (int)_size.Width;
            set => _size = new SizeF(value, _size.Height);
        }

        public virtual int Height
        {
            get => (int)_size.Height;
            set => _size = new SizeF(_size.Width, value);
        }

        public float WidthF
        {
            get => _size.Width;
            set => _size = new SizeF(value, _size.Height);
        }

        public float HeightF
        {
            get => _size.Height;
            set => _size = new SizeF(_size.Width, value);
        }

        /// <summary>The elements inside this one, in print order.</summary>
        internal virtual IEnumerable<XRControl> PrintChildren =>
            Controls.OrderBy(c => c.LocationFloat.Y).ThenBy(c => c.LocationFloat.X);
    }

    public class XRControlCollection : List<XRControl>
    {
        private readonly XRControl _owner;

        public XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public new void Add(XRControl control)
        {
            control.Parent = _owner;
            base.Add(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (var control in controls)
            {
                Add(control);
            }
        }
    }

    public class XRLabel : XRControl
    {
    }

    public class XRLine : XRControl
    {
        public override string Text { get => null; set { } }
    }

    public class XRPanel : XRControl
    {
    }

    /// <summary>Page number, page count or print date.</summary>
    public class XRPageInfo : XRControl
    {
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
        public string Format { get; set; }
    }

    public class XRTableCell : XRControl
    {
        public double Weight { get; set; } = 1;
    }

    public class XRTableCellCollection : List<XRTableCell>
    {
        private readonly XRTableRow _row;

        public XRTableCellCollection(XRTableRow row)
        {
            _row = row;
        }

        public new void Add(XRTableCell cell)
        {
            cell.Parent = _row;
            base.Add(cell);
        }

        public void AddRange(XRTableCell[] cells)
        {
            foreach (var cell in cells)
            {
                Add(cell);
            }
        }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells { get; }
        public double Weight { get; set; } = 1;

        internal override IEnumerable<XRControl> PrintChildren => Cells;
    }

    public class XRTableRowCollection : List<XRTableRow>
    {
        private readonly XRTable _table;

        public XRTableRowCollection(XRTable table)
        {
            _table = table;
        }

        public new void Add(XRTableRow row)
        {
            row.Parent = _table;
            base.Add(row);
        }

        public void AddRange(XRTableRow[] rows)
        {
            foreach (var row in rows)
            {
                Add(row);
            }
        }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Sizes the table to hold its rows: height is the sum of the row heights, width the widest row.</summary>
        public void AdjustSize()
        {
            if (Rows.Count == 0)
            {
                return;
            }
            HeightF = Rows.Sum(r => r.HeightF);
            WidthF = Rows.Max(r => r.Cells.Sum(c => c.WidthF));
        }

        internal override IEnumerable<XRControl> PrintChildren => Rows;
    }

    #endregion

    #region Bands

    public class Band : XRControl
    {
        public virtual PageBreak PageBreak { get; set; }
    }

    public class BandCollection : List<Band>
    {
        public void AddRange(Band[] bands)
        {
            base.AddRange(bands);
        }

        public T OfKind<T>() where T : Band => this.OfType<T>().FirstOrDefault();
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }

    public class GroupHeaderBand : Band
    {
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
        public GroupUnion GroupUnion { get; set; }
        public int Level { get; set; }
    }

    public class GroupFooterBand : Band { }

    /// <summary>Base of reports and detail reports: a set of bands over a data source.</summary>
    public class XtraReportBase : Band
    {
        public BandCollection Bands { get; } = new BandCollection();
        public string DataMember { get; set; }
        public int Level { get; set; }
    }

    /// <summary>A nested report printing the rows of a collection member of the current row.</summary>
    public class DetailReportBand : XtraReportBase
    {
    }

    #endregion

    /// <summary>
    /// A report: page settings, data source, bands. CreateDocument builds its pages; the exports write
    /// the texts of those pages in order.
    /// </summary>
    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        private PrintingSystem _printingSystem;

        public XtraReport()
        {
            Font = new Font("Times New Roman", 9.75F);
        }

        #region Properties

        public object DataSource { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public bool Landscape { get; set; }
        public string Version { get; set; }
        public FormattingRuleCollection FormattingRuleSheet { get; } = new FormattingRuleCollection();

        /// <summary>The printing system that holds the pages built by <see cref="CreateDocument()"/>.</summary>
        public PrintingSystem PrintingSystem => _printingSystem ??= new PrintingSystem(this);

        /// <summary>The texts of the built pages (one list per page).</summary>
        public IList<IList<string>> Pages => PrintingSystem.Pages;

        #endregion

        #region Init

        public void BeginInit() { }

        public void EndInit() { }

        #endregion

        #region Document

        /// <summary>Hook that runs before the document is built, each time it is built.</summary>
        protected virtual void BeforeReportPrint()
        {
        }

        public void CreateDocument()
        {
            CreateDocument(false);
        }

        /// <summary>Builds the pages: report header, one group header per group (with its page break), the detail band per row and the detail reports over the row's collection members; page headers, footers and margins on every page.</summary>
        public void CreateDocument(bool buildPagesInBackground)
        {
            // The buildPagesInBackground argument is ignored, and the pages are always built
            // before this returns. DevExpress, given true, goes on building pages in the
            // background after the call.
            BeforeReportPrint();
            PrintingSystem.PageSettings.Assign(Margins);
            new ReportLayouter(this).Build(PrintingSystem.Pages);
        }

        #endregion

        #region Export

        public void ExportToPdf(string path)
        {
            ExportToPdf(path, null);
        }

        public void ExportToPdf(string path, PdfExportOptions options)
        {
            // The options argument is ignored, and the file gets only the page texts. DevExpress
            // applies the PDF export options to its rendered document.
            EnsureDocument();
            PrintingSystem.ExportToPdf(path);
        }

        public void ExportToRtf(string path)
        {
            EnsureDocument();
            PrintingSystem.ExportToRtf(path);
        }

        private void EnsureDocument()
        {
            if (PrintingSystem.Pages.Count == 0)
            {
                CreateDocument(false);
            }
        }

        #endregion
    }

    /// <summary>Lays a report out into pages of texts.</summary>
    internal class ReportLayouter
    {
        private readonly XtraReport _report;
        private List<IList<string>> _pages;
        private List<string> _current;
        private readonly List<(int page, int index, XRPageInfo info)> _pageInfos = new List<(int, int, XRPageInfo)>();

        public ReportLayouter(XtraReport report)
        {
            _report = report;
        }

        public void Build(IList<IList<string>> target)
        {
            _pages = new List<IList<string>>();
            var rows = Rows(_report.DataSource, _report.DataMember);

            StartPage(rows.FirstOrDefault());
            PrintBand(_report.Bands.OfKind<ReportHeaderBand>(), rows.FirstOrDefault());

            // Only the first group header band is used, and group footer bands are never printed;
            // DevExpress prints nested groups and their footers. Rows are also not sorted by the
            // group fields, so a new group starts whenever a row's key differs from the previous
            // row's. DevExpress sorts rows ascending by each group field by default.
            var group = _report.Bands.OfKind<GroupHeaderBand>();
            object lastKey = null;
            bool first = true;
            foreach (var row in rows)
            {
                if (group != null)
                {
                    object key = group.GroupFields.Count == 0 ? null : string.Join("|", group.GroupFields.Select(g => Convert.ToString(Evaluate(row, g.FieldName))));
                    if (first || !Equals(key, lastKey))
                    {
                        // Only the group header's BeforeBand page break starts a new page here.
                        // Other PageBreak values, the page breaks of other bands and GroupUnion
                        // are ignored. Content never flows onto a new page when a page is full, as
                        // it does in DevExpress.
                        if (!first && group.PageBreak == PageBreak.BeforeBand)
                        {
                            EndPage(row);
                            StartPage(row);
                        }
                        PrintBand(group, row);
                    }
                    lastKey = key;
                }
                PrintBand(_report.Bands.OfKind<DetailBand>(), row);
                foreach (var detailReport in _report.Bands.OfType<DetailReportBand>().OrderBy(d => d.Level))
                {
                    PrintDetailReport(detailReport, row);
                }
                first = false;
            }
            PrintBand(_report.Bands.OfKind<ReportFooterBand>(), rows.LastOrDefault());
            EndPage(rows.LastOrDefault());

            // Page infos know the page count only now.
            foreach (var (page, index, info) in _pageInfos)
            {
                _pages[page][index] = FormatPageInfo(info, page + 1, _pages.Count);
            }
            target.Clear();
            foreach (var page in _pages)
            {
                target.Add(page);
            }
        }

        private void StartPage(object row)
        {
            _current = new List<string>();
            _pages.Add(_current);
            PrintBand(_report.Bands.OfKind<TopMarginBand>(), row);
            PrintBand(_report.Bands.OfKind<PageHeaderBand>(), row);
        }

        private void EndPage(object row)
        {
            PrintBand(_report.Bands.OfKind<PageFooterBand>(), row);
            PrintBand(_report.Bands.OfKind<BottomMarginBand>(), row);
        }

        private void PrintDetailReport(DetailReportBand detailReport, object row)
        {
            if (!IsVisible(detailReport, row, detailReport.DataMember))
            {
                return;
            }
            // A detail report prints only its own report header, detail and report footer bands.
            // Detail reports nested inside it and its group bands are skipped, unlike in
            // DevExpress.
            var items = Rows(row, detailReport.DataMember);
            PrintBand(detailReport.Bands.OfKind<ReportHeaderBand>(), row, detailReport.DataMember, items.FirstOrDefault());
            foreach (var item in items)
            {
                PrintBand(detailReport.Bands.OfKind<DetailBand>(), row, detailReport.DataMember, item);
            }
            PrintBand(detailReport.Bands.OfKind<ReportFooterBand>(), row, detailReport.DataMember, items.LastOrDefault());
        }

        private void PrintBand(Band band, object row, string detailMember = null, object detailRow = null)
        {
            if (band == null || !IsVisible(band, row, detailMember))
            {
                return;
            }
            foreach (var control in band.PrintChildren)
            {
                PrintControl(control, row, detailMember, detailRow);
            }
        }

        private void PrintControl(XRControl control, object row, string detailMember, object detailRow)
        {
            if (!IsVisible(control, row, detailMember))
            {
                return;
            }
            if (control is XRPageInfo info)
            {
                _pageInfos.Add((_pages.Count - 1, _current.Count, info));
                _current.Add(FormatPageInfo(info, _pages.Count, 0));
                return;
            }
            var children = control.PrintChildren.ToList();
            if (children.Count > 0)
            {
                foreach (var child in children)
                {
                    PrintControl(child, row, detailMember, detailRow);
                }
                return;
            }
            string text = control.Text;
            var binding = control.DataBindings["Text"];
            if (binding != null)
            {
                object value;
                // The binding's DataSource is ignored here. The path is read from the detail row
                // when it starts with the detail report's data member, so "Items.Amount" under
                // member "Items" reads Amount of the current item; otherwise it is read from the
                // current row. DevExpress resolves the path against the binding's data source.
                string member = binding.DataMember ?? string.Empty;
                if (detailMember != null && member.StartsWith(detailMember + ".", StringComparison.Ordinal))
                {
                    value = Evaluate(detailRow, member.Substring(detailMember.Length + 1));
                }
                else
                {
                    value = Evaluate(row, member);
                }
                text = value == null ? string.Empty
                    : string.IsNullOrEmpty(binding.FormatString) ? Convert.ToString(value) : string.Format(binding.FormatString, value);
            }
            if (!string.IsNullOrEmpty(text))
            {
                // Each control yields only its text, with no position, font, color or size, and
                // empty texts are dropped. DevExpress renders every visible control on the page
                // with its layout and appearance.
                _current.Add(text);
            }
        }

        private static string FormatPageInfo(XRPageInfo info, int page, int count)
        {
            switch (info.PageInfo)
            {
                case PageInfo.DateTime:
                    return string.IsNullOrEmpty(info.Format) ? DateTime.Now.ToString() : string.Format(info.Format, DateTime.Now);
                case PageInfo.Number:
                    return string.IsNullOrEmpty(info.Format) ? page.ToString() : string.Format(info.Format, page);
                default:
                    return string.IsNullOrEmpty(info.Format) ? page + " / " + count : string.Format(info.Format, page, count);
            }
        }

        /// <summary>Visible property, then the formatting rules in order; a rule's data member picks the collection it is evaluated on.</summary>
        private bool IsVisible(XRControl control, object row, string detailMember)
        {
            bool visible = control.Visible;
            foreach (var rule in control.FormattingRules)
            {
                object target = row;
                if (!string.IsNullOrEmpty(rule.DataMember) && rule.DataMember != _report.DataMember)
                {
                    target = Evaluate(row, rule.DataMember);
                }
                if (!rule.Evaluate(target))
                {
                    continue;
                }
                // Only the Visible setting of a matching rule takes effect here, and its ForeColor
                // and BackColor are never applied. DevExpress applies every appearance value a
                // matching rule sets.
                if (rule.Formatting.Visible != DefaultBoolean.Default)
                {
                    visible = rule.Formatting.Visible == DefaultBoolean.True;
                }
            }
            return visible;
        }

        /// <summary>The rows of a data source (a list, an enumerable or one object) or of a member of it.</summary>
        private static List<object> Rows(object source, string member)
        {
            object data = string.IsNullOrEmpty(member) ? source : Evaluate(source, member);
            if (data == null)
            {
                return new List<object> { null };
            }
            if (data is IEnumerable enumerable && !(data is string))
            {
                return enumerable.Cast<object>().ToList();
            }
            return new List<object> { data };
        }

        /// <summary>Reads a property path ("Konto.Waehrung.Kuerzel") from an object; null where a step is null.</summary>
        internal static object Evaluate(object source, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return source;
            }
            object current = source;
            foreach (var part in path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                var property = current.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == part && p.GetIndexParameters().Length == 0);
                if (property == null)
                {
                    return null;
                }
                try
                {
                    current = property.GetValue(current, null);
                }
                catch (TargetInvocationException)
                {
                    // A member that fails to deliver its value prints nothing, as a failing binding does.
                    return null;
                }
            }
            return current;
        }
    }
}
