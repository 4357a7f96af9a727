namespace Rendazo.MeinGeld.Services.Dialogs.PrintPreview
{
  partial class PrintPreview
  {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview));
        this.printControl1 = new DevExpress.XtraPrinting.Control.PrintControl();
        this.printBarManager2 = new DevExpress.XtraPrinting.Preview.PrintBarManager(this.components);
        this.previewBar4 = new DevExpress.XtraPrinting.Preview.PreviewBar();
        this.printPreviewBarItem12 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem25 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem29 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem32 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem34 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.zoomBarEditItem2 = new DevExpress.XtraPrinting.Preview.ZoomBarEditItem();
        this.printPreviewRepositoryItemComboBox2 = new DevExpress.XtraPrinting.Preview.PrintPreviewRepositoryItemComboBox();
        this.printPreviewBarItem35 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem36 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem37 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem38 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem39 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem40 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem43 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem1 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.previewBar5 = new DevExpress.XtraPrinting.Preview.PreviewBar();
        this.printPreviewStaticItem3 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
        this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
        this.progressBarEditItem2 = new DevExpress.XtraPrinting.Preview.ProgressBarEditItem();
        this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        this.printPreviewBarItem7 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
        this.printPreviewStaticItem4 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
        this.zoomTrackBarEditItem1 = new DevExpress.XtraPrinting.Preview.ZoomTrackBarEditItem();
        this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
        this.previewBar6 = new DevExpress.XtraPrinting.Preview.PreviewBar();
        this.printPreviewSubItem2 = new DevExpress.XtraPrinting.Preview.PrintPreviewSubItem();
        this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
        this.printPreviewBarItem9 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem11 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem14 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem22 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem23 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem30 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem31 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem33 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem41 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem42 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewSubItem6 = new DevExpress.XtraPrinting.Preview.PrintPreviewSubItem();
        this.printPreviewBarItem46 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.printPreviewBarItem47 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarItem();
        this.barToolbarsListItem2 = new DevExpress.XtraBars.BarToolbarsListItem();
        this.printPreviewBarCheckItem18 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem19 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem20 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem21 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem22 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem23 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem24 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem25 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem26 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem27 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem28 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem29 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem30 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem31 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem32 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem33 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.printPreviewBarCheckItem34 = new DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem();
        this.object_9522eaa0_0584_42a3_bb60_9990e6d07dc7 = new DevExpress.Utils.ImageCollection(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.printBarManager2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.printPreviewRepositoryItemComboBox2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.object_9522eaa0_0584_42a3_bb60_9990e6d07dc7)).BeginInit();
        this.SuspendLayout();
        // 
        // printControl1
        // 
        this.printControl1.AutoSize = true;
        this.printControl1.BackColor = System.Drawing.Color.Empty;
        this.printControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.printControl1.ForeColor = System.Drawing.Color.Empty;
        this.printControl1.IsMetric = true;
        this.printControl1.Location = new System.Drawing.Point(0, 53);
        this.printControl1.LookAndFeel.SkinName = "Black";
        this.printControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
        this.printControl1.LookAndFeel.UseDefaultLookAndFeel = false;
        this.printControl1.Name = "printControl1";
        this.printControl1.Size = new System.Drawing.Size(1195, 630);
        this.printControl1.TabIndex = 0;
        this.printControl1.TooltipFont = new System.Drawing.Font("Tahoma", 8.25F);
        // 
        // printBarManager2
        // 
        this.printBarManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.previewBar4,
            this.previewBar5,
            this.previewBar6});
        this.printBarManager2.DockControls.Add(this.barDockControl1);
        this.printBarManager2.DockControls.Add(this.barDockControl2);
        this.printBarManager2.DockControls.Add(this.barDockControl3);
        this.printBarManager2.DockControls.Add(this.barDockControl4);
        this.printBarManager2.Form = this;
        this.printBarManager2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("printBarManager2.ImageStream")));
        this.printBarManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.printPreviewStaticItem3,
            this.barStaticItem2,
            this.progressBarEditItem2,
            this.printPreviewBarItem7,
            this.barButtonItem2,
            this.printPreviewStaticItem4,
            this.zoomTrackBarEditItem1,
            this.printPreviewBarItem9,
            this.printPreviewBarItem11,
            this.printPreviewBarItem12,
            this.printPreviewBarItem14,
            this.printPreviewBarItem22,
            this.printPreviewBarItem23,
            this.printPreviewBarItem25,
            this.printPreviewBarItem29,
            this.printPreviewBarItem30,
            this.printPreviewBarItem31,
            this.printPreviewBarItem32,
            this.printPreviewBarItem33,
            this.printPreviewBarItem34,
            this.zoomBarEditItem2,
            this.printPreviewBarItem35,
            this.printPreviewBarItem36,
            this.printPreviewBarItem37,
            this.printPreviewBarItem38,
            this.printPreviewBarItem39,
            this.printPreviewBarItem40,
            this.printPreviewBarItem41,
            this.printPreviewBarItem42,
            this.printPreviewBarItem43,
            this.printPreviewSubItem2,
            this.printPreviewSubItem6,
            this.printPreviewBarItem46,
            this.printPreviewBarItem47,
            this.barToolbarsListItem2,
            this.printPreviewBarCheckItem18,
            this.printPreviewBarCheckItem19,
            this.printPreviewBarCheckItem20,
            this.printPreviewBarCheckItem21,
            this.printPreviewBarCheckItem22,
            this.printPreviewBarCheckItem23,
            this.printPreviewBarCheckItem24,
            this.printPreviewBarCheckItem25,
            this.printPreviewBarCheckItem26,
            this.printPreviewBarCheckItem27,
            this.printPreviewBarCheckItem28,
            this.printPreviewBarCheckItem29,
            this.printPreviewBarCheckItem30,
            this.printPreviewBarCheckItem31,
            this.printPreviewBarCheckItem32,
            this.printPreviewBarCheckItem33,
            this.printPreviewBarCheckItem34,
            this.printPreviewBarItem1});
        this.printBarManager2.MainMenu = this.previewBar6;
        this.printBarManager2.MaxItemId = 62;
        this.printBarManager2.PreviewBar = this.previewBar4;
        this.printBarManager2.PrintControl = this.printControl1;
        this.printBarManager2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar2,
            this.repositoryItemZoomTrackBar1,
            this.printPreviewRepositoryItemComboBox2});
        this.printBarManager2.StatusBar = this.previewBar5;
        this.printBarManager2.TransparentEditors = true;
        // 
        // previewBar4
        // 
        this.previewBar4.BarName = "Toolbar";
        this.previewBar4.DockCol = 0;
        this.previewBar4.DockRow = 1;
        this.previewBar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.previewBar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem25, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem29),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem32, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem34, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomBarEditItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem35),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem36, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem37),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem38),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem39),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem40, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem43, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem1)});
        this.previewBar4.Text = "Toolbar";
        // 
        // printPreviewBarItem12
        // 
        this.printPreviewBarItem12.Caption = "Suchen";
        this.printPreviewBarItem12.CausesValidation = true;
        this.printPreviewBarItem12.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Find;
        this.printPreviewBarItem12.Enabled = false;
        this.printPreviewBarItem12.Hint = "Suchen";
        this.printPreviewBarItem12.Id = 9;
        this.printPreviewBarItem12.ImageIndex = 20;
        this.printPreviewBarItem12.Name = "printPreviewBarItem12";
        // 
        // printPreviewBarItem25
        // 
        this.printPreviewBarItem25.Caption = "Drucken...";
        this.printPreviewBarItem25.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Print;
        this.printPreviewBarItem25.Enabled = false;
        this.printPreviewBarItem25.Hint = "Drucken...";
        this.printPreviewBarItem25.Id = 13;
        this.printPreviewBarItem25.ImageIndex = 0;
        this.printPreviewBarItem25.Name = "printPreviewBarItem25";
        // 
        // printPreviewBarItem29
        // 
        this.printPreviewBarItem29.Caption = "Seite einrichten";
        this.printPreviewBarItem29.Command = DevExpress.XtraPrinting.PrintingSystemCommand.PageSetup;
        this.printPreviewBarItem29.Enabled = false;
        this.printPreviewBarItem29.Hint = "Seite einrichten";
        this.printPreviewBarItem29.Id = 15;
        this.printPreviewBarItem29.ImageIndex = 2;
        this.printPreviewBarItem29.Name = "printPreviewBarItem29";
        // 
        // printPreviewBarItem32
        // 
        this.printPreviewBarItem32.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.printPreviewBarItem32.Caption = "Verschieben";
        this.printPreviewBarItem32.Command = DevExpress.XtraPrinting.PrintingSystemCommand.HandTool;
        this.printPreviewBarItem32.Enabled = false;
        this.printPreviewBarItem32.Hint = "Verschieben";
        this.printPreviewBarItem32.Id = 18;
        this.printPreviewBarItem32.ImageIndex = 16;
        this.printPreviewBarItem32.Name = "printPreviewBarItem32";
        // 
        // printPreviewBarItem34
        // 
        this.printPreviewBarItem34.Caption = "Verkleinern";
        this.printPreviewBarItem34.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ZoomOut;
        this.printPreviewBarItem34.Enabled = false;
        this.printPreviewBarItem34.Hint = "Verkleinern";
        this.printPreviewBarItem34.Id = 20;
        this.printPreviewBarItem34.ImageIndex = 5;
        this.printPreviewBarItem34.Name = "printPreviewBarItem34";
        // 
        // zoomBarEditItem2
        // 
        this.zoomBarEditItem2.Caption = "Zoom";
        this.zoomBarEditItem2.Edit = this.printPreviewRepositoryItemComboBox2;
        this.zoomBarEditItem2.EditValue = "100%";
        this.zoomBarEditItem2.Enabled = false;
        this.zoomBarEditItem2.Hint = "Zoom";
        this.zoomBarEditItem2.Id = 21;
        this.zoomBarEditItem2.Name = "zoomBarEditItem2";
        this.zoomBarEditItem2.Width = 70;
        // 
        // printPreviewRepositoryItemComboBox2
        // 
        this.printPreviewRepositoryItemComboBox2.AutoComplete = false;
        this.printPreviewRepositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.printPreviewRepositoryItemComboBox2.DropDownRows = 11;
        this.printPreviewRepositoryItemComboBox2.Name = "printPreviewRepositoryItemComboBox2";
        this.printPreviewRepositoryItemComboBox2.UseParentBackground = true;
        // 
        // printPreviewBarItem35
        // 
        this.printPreviewBarItem35.Caption = "Vergrößern";
        this.printPreviewBarItem35.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ZoomIn;
        this.printPreviewBarItem35.Enabled = false;
        this.printPreviewBarItem35.Hint = "Vergrößern";
        this.printPreviewBarItem35.Id = 22;
        this.printPreviewBarItem35.ImageIndex = 4;
        this.printPreviewBarItem35.Name = "printPreviewBarItem35";
        // 
        // printPreviewBarItem36
        // 
        this.printPreviewBarItem36.Caption = "Erste Seite";
        this.printPreviewBarItem36.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ShowFirstPage;
        this.printPreviewBarItem36.Enabled = false;
        this.printPreviewBarItem36.Hint = "Erste Seite";
        this.printPreviewBarItem36.Id = 23;
        this.printPreviewBarItem36.ImageIndex = 7;
        this.printPreviewBarItem36.Name = "printPreviewBarItem36";
        // 
        // printPreviewBarItem37
        // 
        this.printPreviewBarItem37.Caption = "Vorherige Seite";
        this.printPreviewBarItem37.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ShowPrevPage;
        this.printPreviewBarItem37.Enabled = false;
        this.printPreviewBarItem37.Hint = "Vorherige Seite";
        this.printPreviewBarItem37.Id = 24;
        this.printPreviewBarItem37.ImageIndex = 8;
        this.printPreviewBarItem37.Name = "printPreviewBarItem37";
        // 
        // printPreviewBarItem38
        // 
        this.printPreviewBarItem38.Caption = "Nächste Seite";
        this.printPreviewBarItem38.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ShowNextPage;
        this.printPreviewBarItem38.Enabled = false;
        this.printPreviewBarItem38.Hint = "Nächste Seite";
        this.printPreviewBarItem38.Id = 25;
        this.printPreviewBarItem38.ImageIndex = 9;
        this.printPreviewBarItem38.Name = "printPreviewBarItem38";
        // 
        // printPreviewBarItem39
        // 
        this.printPreviewBarItem39.Caption = "Letzte Seite";
        this.printPreviewBarItem39.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ShowLastPage;
        this.printPreviewBarItem39.Enabled = false;
        this.printPreviewBarItem39.Hint = "Letzte Seite";
        this.printPreviewBarItem39.Id = 26;
        this.printPreviewBarItem39.ImageIndex = 10;
        this.printPreviewBarItem39.Name = "printPreviewBarItem39";
        // 
        // printPreviewBarItem40
        // 
        this.printPreviewBarItem40.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        this.printPreviewBarItem40.Caption = "Mehrere Seiten anzeigen";
        this.printPreviewBarItem40.Command = DevExpress.XtraPrinting.PrintingSystemCommand.MultiplePages;
        this.printPreviewBarItem40.Enabled = false;
        this.printPreviewBarItem40.Hint = "Mehrere Seiten anzeigen";
        this.printPreviewBarItem40.Id = 27;
        this.printPreviewBarItem40.ImageIndex = 11;
        this.printPreviewBarItem40.Name = "printPreviewBarItem40";
        // 
        // printPreviewBarItem43
        // 
        this.printPreviewBarItem43.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        this.printPreviewBarItem43.Caption = "Export Dokument...";
        this.printPreviewBarItem43.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportFile;
        this.printPreviewBarItem43.Enabled = false;
        this.printPreviewBarItem43.Hint = "Export Dokument...";
        this.printPreviewBarItem43.Id = 30;
        this.printPreviewBarItem43.ImageIndex = 18;
        this.printPreviewBarItem43.Name = "printPreviewBarItem43";
        // 
        // printPreviewBarItem1
        // 
        this.printPreviewBarItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.printPreviewBarItem1.Caption = "Parameters";
        this.printPreviewBarItem1.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Parameters;
        this.printPreviewBarItem1.Enabled = false;
        this.printPreviewBarItem1.Hint = "Parameters";
        this.printPreviewBarItem1.Id = 61;
        this.printPreviewBarItem1.ImageIndex = 22;
        this.printPreviewBarItem1.Name = "printPreviewBarItem1";
        // 
        // previewBar5
        // 
        this.previewBar5.BarName = "Status Bar";
        this.previewBar5.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        this.previewBar5.DockCol = 0;
        this.previewBar5.DockRow = 0;
        this.previewBar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        this.previewBar5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressBarEditItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewStaticItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomTrackBarEditItem1)});
        this.previewBar5.OptionsBar.AllowQuickCustomization = false;
        this.previewBar5.OptionsBar.DrawDragBorder = false;
        this.previewBar5.OptionsBar.UseWholeRow = true;
        this.previewBar5.Text = "Status Bar";
        // 
        // printPreviewStaticItem3
        // 
        this.printPreviewStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.printPreviewStaticItem3.Caption = "Nothing";
        this.printPreviewStaticItem3.Id = 0;
        this.printPreviewStaticItem3.LeftIndent = 1;
        this.printPreviewStaticItem3.Name = "printPreviewStaticItem3";
        this.printPreviewStaticItem3.RightIndent = 1;
        this.printPreviewStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
        this.printPreviewStaticItem3.Type = "PageOfPages";
        // 
        // barStaticItem2
        // 
        this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.barStaticItem2.Id = 1;
        this.barStaticItem2.Name = "barStaticItem2";
        this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
        this.barStaticItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
        // 
        // progressBarEditItem2
        // 
        this.progressBarEditItem2.Edit = this.repositoryItemProgressBar2;
        this.progressBarEditItem2.EditHeight = 12;
        this.progressBarEditItem2.Id = 2;
        this.progressBarEditItem2.Name = "progressBarEditItem2";
        this.progressBarEditItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.progressBarEditItem2.Width = 150;
        // 
        // repositoryItemProgressBar2
        // 
        this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
        this.repositoryItemProgressBar2.UseParentBackground = true;
        // 
        // printPreviewBarItem7
        // 
        this.printPreviewBarItem7.Caption = "Stop";
        this.printPreviewBarItem7.Command = DevExpress.XtraPrinting.PrintingSystemCommand.StopPageBuilding;
        this.printPreviewBarItem7.Enabled = false;
        this.printPreviewBarItem7.Hint = "Stop";
        this.printPreviewBarItem7.Id = 3;
        this.printPreviewBarItem7.Name = "printPreviewBarItem7";
        this.printPreviewBarItem7.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        // 
        // barButtonItem2
        // 
        this.barButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
        this.barButtonItem2.Enabled = false;
        this.barButtonItem2.Id = 4;
        this.barButtonItem2.Name = "barButtonItem2";
        this.barButtonItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
        // 
        // printPreviewStaticItem4
        // 
        this.printPreviewStaticItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        this.printPreviewStaticItem4.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.printPreviewStaticItem4.Caption = "100%";
        this.printPreviewStaticItem4.Id = 5;
        this.printPreviewStaticItem4.Name = "printPreviewStaticItem4";
        this.printPreviewStaticItem4.TextAlignment = System.Drawing.StringAlignment.Far;
        this.printPreviewStaticItem4.Type = "ZoomFactor";
        this.printPreviewStaticItem4.Width = 40;
        // 
        // zoomTrackBarEditItem1
        // 
        this.zoomTrackBarEditItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        this.zoomTrackBarEditItem1.Edit = this.repositoryItemZoomTrackBar1;
        this.zoomTrackBarEditItem1.EditValue = 90;
        this.zoomTrackBarEditItem1.Enabled = false;
        this.zoomTrackBarEditItem1.Id = 6;
        this.zoomTrackBarEditItem1.Name = "zoomTrackBarEditItem1";
        this.zoomTrackBarEditItem1.Range = new int[] {
        10,
        500};
        this.zoomTrackBarEditItem1.Width = 140;
        // 
        // repositoryItemZoomTrackBar1
        // 
        this.repositoryItemZoomTrackBar1.Alignment = DevExpress.Utils.VertAlignment.Center;
        this.repositoryItemZoomTrackBar1.AllowFocused = false;
        this.repositoryItemZoomTrackBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.repositoryItemZoomTrackBar1.Maximum = 180;
        this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
        this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
        this.repositoryItemZoomTrackBar1.UseParentBackground = true;
        // 
        // previewBar6
        // 
        this.previewBar6.BarName = "Main Menu";
        this.previewBar6.DockCol = 0;
        this.previewBar6.DockRow = 0;
        this.previewBar6.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.previewBar6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewSubItem2)});
        this.previewBar6.OptionsBar.MultiLine = true;
        this.previewBar6.OptionsBar.UseWholeRow = true;
        this.previewBar6.Text = "Main Menu";
        // 
        // printPreviewSubItem2
        // 
        this.printPreviewSubItem2.Caption = "Datei";
        this.printPreviewSubItem2.Command = DevExpress.XtraPrinting.PrintingSystemCommand.File;
        this.printPreviewSubItem2.Id = 33;
        this.printPreviewSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem29),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem25),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem43, true)});
        this.printPreviewSubItem2.Name = "printPreviewSubItem2";
        // 
        // barDockControl1
        // 
        this.barDockControl1.CausesValidation = false;
        this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControl1.Location = new System.Drawing.Point(0, 0);
        this.barDockControl1.Size = new System.Drawing.Size(1195, 53);
        // 
        // barDockControl2
        // 
        this.barDockControl2.CausesValidation = false;
        this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControl2.Location = new System.Drawing.Point(0, 683);
        this.barDockControl2.Size = new System.Drawing.Size(1195, 28);
        // 
        // barDockControl3
        // 
        this.barDockControl3.CausesValidation = false;
        this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControl3.Location = new System.Drawing.Point(0, 53);
        this.barDockControl3.Size = new System.Drawing.Size(0, 630);
        // 
        // barDockControl4
        // 
        this.barDockControl4.CausesValidation = false;
        this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControl4.Location = new System.Drawing.Point(1195, 53);
        this.barDockControl4.Size = new System.Drawing.Size(0, 630);
        // 
        // printPreviewBarItem9
        // 
        this.printPreviewBarItem9.Enabled = false;
        this.printPreviewBarItem9.Id = 57;
        this.printPreviewBarItem9.Name = "printPreviewBarItem9";
        // 
        // printPreviewBarItem11
        // 
        this.printPreviewBarItem11.Id = 58;
        this.printPreviewBarItem11.Name = "printPreviewBarItem11";
        // 
        // printPreviewBarItem14
        // 
        this.printPreviewBarItem14.Caption = "Customize";
        this.printPreviewBarItem14.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Customize;
        this.printPreviewBarItem14.Enabled = false;
        this.printPreviewBarItem14.Hint = "Customize";
        this.printPreviewBarItem14.Id = 10;
        this.printPreviewBarItem14.ImageIndex = 14;
        this.printPreviewBarItem14.Name = "printPreviewBarItem14";
        // 
        // printPreviewBarItem22
        // 
        this.printPreviewBarItem22.Id = 59;
        this.printPreviewBarItem22.Name = "printPreviewBarItem22";
        // 
        // printPreviewBarItem23
        // 
        this.printPreviewBarItem23.Caption = "Save";
        this.printPreviewBarItem23.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SaveDocument;
        this.printPreviewBarItem23.Enabled = false;
        this.printPreviewBarItem23.Hint = "Save the document";
        this.printPreviewBarItem23.Id = 12;
        this.printPreviewBarItem23.ImageIndex = 24;
        this.printPreviewBarItem23.Name = "printPreviewBarItem23";
        // 
        // printPreviewBarItem30
        // 
        this.printPreviewBarItem30.Id = 60;
        this.printPreviewBarItem30.Name = "printPreviewBarItem30";
        // 
        // printPreviewBarItem31
        // 
        this.printPreviewBarItem31.ActAsDropDown = true;
        this.printPreviewBarItem31.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        this.printPreviewBarItem31.Caption = "Scale";
        this.printPreviewBarItem31.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Scale;
        this.printPreviewBarItem31.Enabled = false;
        this.printPreviewBarItem31.Hint = "Scale";
        this.printPreviewBarItem31.Id = 17;
        this.printPreviewBarItem31.ImageIndex = 25;
        this.printPreviewBarItem31.Name = "printPreviewBarItem31";
        // 
        // printPreviewBarItem33
        // 
        this.printPreviewBarItem33.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.printPreviewBarItem33.Caption = "Magnifier";
        this.printPreviewBarItem33.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Magnifier;
        this.printPreviewBarItem33.Enabled = false;
        this.printPreviewBarItem33.Hint = "Magnifier";
        this.printPreviewBarItem33.Id = 19;
        this.printPreviewBarItem33.ImageIndex = 3;
        this.printPreviewBarItem33.Name = "printPreviewBarItem33";
        // 
        // printPreviewBarItem41
        // 
        this.printPreviewBarItem41.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        this.printPreviewBarItem41.Caption = "&Color...";
        this.printPreviewBarItem41.Command = DevExpress.XtraPrinting.PrintingSystemCommand.FillBackground;
        this.printPreviewBarItem41.Enabled = false;
        this.printPreviewBarItem41.Hint = "Background";
        this.printPreviewBarItem41.Id = 28;
        this.printPreviewBarItem41.ImageIndex = 12;
        this.printPreviewBarItem41.Name = "printPreviewBarItem41";
        // 
        // printPreviewBarItem42
        // 
        this.printPreviewBarItem42.Caption = "&Watermark...";
        this.printPreviewBarItem42.Command = DevExpress.XtraPrinting.PrintingSystemCommand.Watermark;
        this.printPreviewBarItem42.Enabled = false;
        this.printPreviewBarItem42.Hint = "Watermark";
        this.printPreviewBarItem42.Id = 29;
        this.printPreviewBarItem42.ImageIndex = 21;
        this.printPreviewBarItem42.Name = "printPreviewBarItem42";
        // 
        // printPreviewSubItem6
        // 
        this.printPreviewSubItem6.Caption = "&Page Layout";
        this.printPreviewSubItem6.Command = DevExpress.XtraPrinting.PrintingSystemCommand.PageLayout;
        this.printPreviewSubItem6.Id = 36;
        this.printPreviewSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem46),
            new DevExpress.XtraBars.LinkPersistInfo(this.printPreviewBarItem47)});
        this.printPreviewSubItem6.Name = "printPreviewSubItem6";
        // 
        // printPreviewBarItem46
        // 
        this.printPreviewBarItem46.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.printPreviewBarItem46.Caption = "&Facing";
        this.printPreviewBarItem46.Command = DevExpress.XtraPrinting.PrintingSystemCommand.PageLayoutFacing;
        this.printPreviewBarItem46.Enabled = false;
        this.printPreviewBarItem46.GroupIndex = 100;
        this.printPreviewBarItem46.Id = 37;
        this.printPreviewBarItem46.Name = "printPreviewBarItem46";
        // 
        // printPreviewBarItem47
        // 
        this.printPreviewBarItem47.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.printPreviewBarItem47.Caption = "&Continuous";
        this.printPreviewBarItem47.Command = DevExpress.XtraPrinting.PrintingSystemCommand.PageLayoutContinuous;
        this.printPreviewBarItem47.Enabled = false;
        this.printPreviewBarItem47.GroupIndex = 100;
        this.printPreviewBarItem47.Id = 38;
        this.printPreviewBarItem47.Name = "printPreviewBarItem47";
        // 
        // barToolbarsListItem2
        // 
        this.barToolbarsListItem2.Caption = "Bars";
        this.barToolbarsListItem2.Id = 39;
        this.barToolbarsListItem2.Name = "barToolbarsListItem2";
        // 
        // printPreviewBarCheckItem18
        // 
        this.printPreviewBarCheckItem18.Caption = "PDF-Datei";
        this.printPreviewBarCheckItem18.Checked = true;
        this.printPreviewBarCheckItem18.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportPdf;
        this.printPreviewBarCheckItem18.Enabled = false;
        this.printPreviewBarCheckItem18.GroupIndex = 1;
        this.printPreviewBarCheckItem18.Hint = "PDF File";
        this.printPreviewBarCheckItem18.Id = 40;
        this.printPreviewBarCheckItem18.Name = "printPreviewBarCheckItem18";
        // 
        // printPreviewBarCheckItem19
        // 
        this.printPreviewBarCheckItem19.Caption = "HTML-Datei";
        this.printPreviewBarCheckItem19.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportHtm;
        this.printPreviewBarCheckItem19.Enabled = false;
        this.printPreviewBarCheckItem19.GroupIndex = 1;
        this.printPreviewBarCheckItem19.Hint = "HTML File";
        this.printPreviewBarCheckItem19.Id = 41;
        this.printPreviewBarCheckItem19.Name = "printPreviewBarCheckItem19";
        // 
        // printPreviewBarCheckItem20
        // 
        this.printPreviewBarCheckItem20.Caption = "MHT-Datei";
        this.printPreviewBarCheckItem20.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportMht;
        this.printPreviewBarCheckItem20.Enabled = false;
        this.printPreviewBarCheckItem20.GroupIndex = 1;
        this.printPreviewBarCheckItem20.Hint = "MHT File";
        this.printPreviewBarCheckItem20.Id = 42;
        this.printPreviewBarCheckItem20.Name = "printPreviewBarCheckItem20";
        // 
        // printPreviewBarCheckItem21
        // 
        this.printPreviewBarCheckItem21.Caption = "RTF-Datei";
        this.printPreviewBarCheckItem21.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportRtf;
        this.printPreviewBarCheckItem21.Enabled = false;
        this.printPreviewBarCheckItem21.GroupIndex = 1;
        this.printPreviewBarCheckItem21.Hint = "RTF File";
        this.printPreviewBarCheckItem21.Id = 43;
        this.printPreviewBarCheckItem21.Name = "printPreviewBarCheckItem21";
        // 
        // printPreviewBarCheckItem22
        // 
        this.printPreviewBarCheckItem22.Caption = "XLS-Datei";
        this.printPreviewBarCheckItem22.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportXls;
        this.printPreviewBarCheckItem22.Enabled = false;
        this.printPreviewBarCheckItem22.GroupIndex = 1;
        this.printPreviewBarCheckItem22.Hint = "XLS File";
        this.printPreviewBarCheckItem22.Id = 44;
        this.printPreviewBarCheckItem22.Name = "printPreviewBarCheckItem22";
        // 
        // printPreviewBarCheckItem23
        // 
        this.printPreviewBarCheckItem23.Caption = "XLSX-Datei";
        this.printPreviewBarCheckItem23.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportXlsx;
        this.printPreviewBarCheckItem23.Enabled = false;
        this.printPreviewBarCheckItem23.GroupIndex = 1;
        this.printPreviewBarCheckItem23.Hint = "XLSX File";
        this.printPreviewBarCheckItem23.Id = 45;
        this.printPreviewBarCheckItem23.Name = "printPreviewBarCheckItem23";
        // 
        // printPreviewBarCheckItem24
        // 
        this.printPreviewBarCheckItem24.Caption = "CSV-Datei";
        this.printPreviewBarCheckItem24.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportCsv;
        this.printPreviewBarCheckItem24.Enabled = false;
        this.printPreviewBarCheckItem24.GroupIndex = 1;
        this.printPreviewBarCheckItem24.Hint = "CSV File";
        this.printPreviewBarCheckItem24.Id = 46;
        this.printPreviewBarCheckItem24.Name = "printPreviewBarCheckItem24";
        // 
        // printPreviewBarCheckItem25
        // 
        this.printPreviewBarCheckItem25.Caption = "Text-Datei";
        this.printPreviewBarCheckItem25.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportTxt;
        this.printPreviewBarCheckItem25.Enabled = false;
        this.printPreviewBarCheckItem25.GroupIndex = 1;
        this.printPreviewBarCheckItem25.Hint = "Text File";
        this.printPreviewBarCheckItem25.Id = 47;
        this.printPreviewBarCheckItem25.Name = "printPreviewBarCheckItem25";
        // 
        // printPreviewBarCheckItem26
        // 
        this.printPreviewBarCheckItem26.Caption = "Bild-Datei";
        this.printPreviewBarCheckItem26.Command = DevExpress.XtraPrinting.PrintingSystemCommand.ExportGraphic;
        this.printPreviewBarCheckItem26.Enabled = false;
        this.printPreviewBarCheckItem26.GroupIndex = 1;
        this.printPreviewBarCheckItem26.Hint = "Image File";
        this.printPreviewBarCheckItem26.Id = 48;
        this.printPreviewBarCheckItem26.Name = "printPreviewBarCheckItem26";
        // 
        // printPreviewBarCheckItem27
        // 
        this.printPreviewBarCheckItem27.Caption = "PDF-Datei";
        this.printPreviewBarCheckItem27.Checked = true;
        this.printPreviewBarCheckItem27.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendPdf;
        this.printPreviewBarCheckItem27.Enabled = false;
        this.printPreviewBarCheckItem27.GroupIndex = 1;
        this.printPreviewBarCheckItem27.Hint = "PDF File";
        this.printPreviewBarCheckItem27.Id = 49;
        this.printPreviewBarCheckItem27.Name = "printPreviewBarCheckItem27";
        // 
        // printPreviewBarCheckItem28
        // 
        this.printPreviewBarCheckItem28.Caption = "MHT-Datei";
        this.printPreviewBarCheckItem28.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendMht;
        this.printPreviewBarCheckItem28.Enabled = false;
        this.printPreviewBarCheckItem28.GroupIndex = 1;
        this.printPreviewBarCheckItem28.Hint = "MHT File";
        this.printPreviewBarCheckItem28.Id = 50;
        this.printPreviewBarCheckItem28.Name = "printPreviewBarCheckItem28";
        // 
        // printPreviewBarCheckItem29
        // 
        this.printPreviewBarCheckItem29.Caption = "RTF-Datei";
        this.printPreviewBarCheckItem29.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendRtf;
        this.printPreviewBarCheckItem29.Enabled = false;
        this.printPreviewBarCheckItem29.GroupIndex = 1;
        this.printPreviewBarCheckItem29.Hint = "RTF File";
        this.printPreviewBarCheckItem29.Id = 51;
        this.printPreviewBarCheckItem29.Name = "printPreviewBarCheckItem29";
        // 
        // printPreviewBarCheckItem30
        // 
        this.printPreviewBarCheckItem30.Caption = "XLS-Datei";
        this.printPreviewBarCheckItem30.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendXls;
        this.printPreviewBarCheckItem30.Enabled = false;
        this.printPreviewBarCheckItem30.GroupIndex = 1;
        this.printPreviewBarCheckItem30.Hint = "XLS File";
        this.printPreviewBarCheckItem30.Id = 52;
        this.printPreviewBarCheckItem30.Name = "printPreviewBarCheckItem30";
        // 
        // printPreviewBarCheckItem31
        // 
        this.printPreviewBarCheckItem31.Caption = "XLSX-Datei";
        this.printPreviewBarCheckItem31.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendXlsx;
        this.printPreviewBarCheckItem31.Enabled = false;
        this.printPreviewBarCheckItem31.GroupIndex = 1;
        this.printPreviewBarCheckItem31.Hint = "XLSX File";
        this.printPreviewBarCheckItem31.Id = 53;
        this.printPreviewBarCheckItem31.Name = "printPreviewBarCheckItem31";
        // 
        // printPreviewBarCheckItem32
        // 
        this.printPreviewBarCheckItem32.Caption = "CSV-Datei";
        this.printPreviewBarCheckItem32.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendCsv;
        this.printPreviewBarCheckItem32.Enabled = false;
        this.printPreviewBarCheckItem32.GroupIndex = 1;
        this.printPreviewBarCheckItem32.Hint = "CSV File";
        this.printPreviewBarCheckItem32.Id = 54;
        this.printPreviewBarCheckItem32.Name = "printPreviewBarCheckItem32";
        // 
        // printPreviewBarCheckItem33
        // 
        this.printPreviewBarCheckItem33.Caption = "Text-Datei";
        this.printPreviewBarCheckItem33.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendTxt;
        this.printPreviewBarCheckItem33.Enabled = false;
        this.printPreviewBarCheckItem33.GroupIndex = 1;
        this.printPreviewBarCheckItem33.Hint = "Text File";
        this.printPreviewBarCheckItem33.Id = 55;
        this.printPreviewBarCheckItem33.Name = "printPreviewBarCheckItem33";
        // 
        // printPreviewBarCheckItem34
        // 
        this.printPreviewBarCheckItem34.Caption = "Bild-Datei";
        this.printPreviewBarCheckItem34.Command = DevExpress.XtraPrinting.PrintingSystemCommand.SendGraphic;
        this.printPreviewBarCheckItem34.Enabled = false;
        this.printPreviewBarCheckItem34.GroupIndex = 1;
        this.printPreviewBarCheckItem34.Hint = "Image File";
        this.printPreviewBarCheckItem34.Id = 56;
        this.printPreviewBarCheckItem34.Name = "printPreviewBarCheckItem34";
        // 
        // object_9522eaa0_0584_42a3_bb60_9990e6d07dc7.ImageStream
        // 
        this.object_9522eaa0_0584_42a3_bb60_9990e6d07dc7.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("object_9522eaa0_0584_42a3_bb60_9990e6d07dc7.ImageStream")));
        this.object_9522eaa0_0584_42a3_bb60_9990e6d07dc7.TransparentColor = System.Drawing.Color.Fuchsia;
        // 
        // PrintPreview
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1195, 711);
        this.Controls.Add(this.printControl1);
        this.Controls.Add(this.barDockControl3);
        this.Controls.Add(this.barDockControl4);
        this.Controls.Add(this.barDockControl2);
        this.Controls.Add(this.barDockControl1);
        this.Name = "PrintPreview";
        this.Text = "Druckvorschau";
        ((System.ComponentModel.ISupportInitialize)(this.printBarManager2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.printPreviewRepositoryItemComboBox2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.object_9522eaa0_0584_42a3_bb60_9990e6d07dc7)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraPrinting.Control.PrintControl printControl1;
    private DevExpress.XtraPrinting.Preview.PrintBarManager printBarManager2;
    private DevExpress.XtraPrinting.Preview.PreviewBar previewBar4;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem9;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem11;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem12;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem14;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem22;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem23;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem25;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem29;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem30;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem31;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem32;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem33;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem34;
    private DevExpress.XtraPrinting.Preview.ZoomBarEditItem zoomBarEditItem2;
    private DevExpress.XtraPrinting.Preview.PrintPreviewRepositoryItemComboBox printPreviewRepositoryItemComboBox2;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem35;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem36;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem37;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem38;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem39;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem40;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem41;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem42;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem43;
    private DevExpress.XtraPrinting.Preview.PreviewBar previewBar5;
    private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem3;
    private DevExpress.XtraBars.BarStaticItem barStaticItem2;
    private DevExpress.XtraPrinting.Preview.ProgressBarEditItem progressBarEditItem2;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem7;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem4;
    private DevExpress.XtraPrinting.Preview.ZoomTrackBarEditItem zoomTrackBarEditItem1;
    private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
    private DevExpress.XtraPrinting.Preview.PreviewBar previewBar6;
    private DevExpress.XtraPrinting.Preview.PrintPreviewSubItem printPreviewSubItem2;
    private DevExpress.XtraPrinting.Preview.PrintPreviewSubItem printPreviewSubItem6;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem46;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem47;
    private DevExpress.XtraBars.BarToolbarsListItem barToolbarsListItem2;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem18;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem19;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem20;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem21;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem22;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem23;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem24;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem25;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem26;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem27;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem28;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem29;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem30;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem31;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem32;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem33;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarCheckItem printPreviewBarCheckItem34;
    private DevExpress.Utils.ImageCollection object_9522eaa0_0584_42a3_bb60_9990e6d07dc7;
    private DevExpress.XtraPrinting.Preview.PrintPreviewBarItem printPreviewBarItem1;
  }
}
