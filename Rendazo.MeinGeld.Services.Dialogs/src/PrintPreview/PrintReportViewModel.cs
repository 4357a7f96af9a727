/*
 * Holds the rows, column definitions and page options handed to a print preview. Setting Landscape
 * also sets RowWidth, to 1049 in landscape and 707 in portrait. ShowSalden starts true; the other
 * flags start false.
 */
using System.Collections;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Interface;

namespace Rendazo.MeinGeld.Services.Dialogs.PrintPreview
{
	public class PrintReportViewModel
	{
		#region Constructor

		public PrintReportViewModel(IList dataSource, List<IPrintableGridItem> columns)
		{
			DataSource = dataSource;
			ColumnCollection = columns;
		}

		#endregion

		#region public members

		public IList DataSource { get; set; }
		public List<IPrintableGridItem> ColumnCollection { get; set; }

		private string _titel;

		public string Titel
		{
			get => _titel;
			set => _titel = value;
		}

		private bool _landscape;
		public bool Landscape
		{
			get => _landscape;
			set
			{
				_landscape = value;
				RowWidth = _landscape ? 1049 : 707;
			}
		}

		public bool ShowHeader { get; set; }
		public bool ShowPageCount { get; set; }
		public bool Scale { get; set; }
		public string Printer { get; set; }
		/// <summary>
		/// Stays 0 until Landscape is assigned, and any value set directly is overwritten on the
		/// next Landscape assignment.
		/// </summary>
		public int RowWidth { get; set; }

		private bool _showSalden = true;
		public bool ShowSalden
		{
			get => _showSalden;
			set => _showSalden = value;
		}
		#endregion
	}
}
