// Stand-in for FarPoint Spread for ASP.NET (commercial, served by no registry): the members this page uses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using static System.Web.HttpUtility;

namespace FarPoint.Web.Spread
{
	[Serializable]
	public class ComboBoxCellType
	{
		public string[] Items;
		public bool AutoPostBack;
		public ComboBoxCellType(string[] items) { Items = items; }
	}

	[Serializable]
	public class Cell
	{
		public string Text = "";
		public ComboBoxCellType CellType;
	}

	[Serializable]
	public class Cells
	{
		Dictionary<string, Cell> cells = new Dictionary<string, Cell>();
		public Cell this[int row, int column]
		{
			get { string key = row + "," + column; if (!cells.ContainsKey(key)) cells[key] = new Cell(); return cells[key]; }
		}
	}

	[Serializable]
	public class ColumnHeader
	{
		public Cells Cells = new Cells();
	}

	[Serializable]
	public class SheetView
	{
		public string SheetName, SelectionBackColor;
		public int RowCount, ColumnCount, ActiveRow;
		public Cells Cells = new Cells();
		public ColumnHeader ColumnHeader = new ColumnHeader();
	}

	public class SpreadCommandEventArgs : EventArgs
	{
		public SheetView SheetView;
	}

	[ParseChildren(true)]
	public class FpSpread : WebControl, IPostBackDataHandler
	{
		public List<SheetView> Sheets { get; } = new List<SheetView>();
		public bool ShowHeaderSelection;
		public event EventHandler<SpreadCommandEventArgs> UpdateCommand;

		public FpSpread() : base(HtmlTextWriterTag.Div) { }

		protected override object SaveViewState() { return new Pair(base.SaveViewState(), Sheets[0]); }

		protected override void LoadViewState(object state)
		{
			base.LoadViewState(((Pair)state).First);
			Sheets[0] = (SheetView)((Pair)state).Second;
		}

		protected override void OnPreRender(EventArgs e) { Page.RegisterRequiresPostBack(this); }

		// A changed combo that posts back makes its row active and raises UpdateCommand.
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			bool changed = false;
			for (int r = 0; r < Sheets[0].RowCount; r++)
				for (int c = 0; c < Sheets[0].ColumnCount; c++)
				{
					Cell cell = Sheets[0].Cells[r, c];
					string value = postCollection[UniqueID + "$" + r + "_" + c];
					if (value == null || value == cell.Text) continue;
					cell.Text = value;
					if (cell.CellType.AutoPostBack) { Sheets[0].ActiveRow = r; changed = true; }
				}
			return changed;
		}

		public void RaisePostDataChangedEvent()
		{
			UpdateCommand(this, new SpreadCommandEventArgs { SheetView = Sheets[0] });
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<table border='1'>");
			for (int r = -1; r < Sheets[0].RowCount; r++)
			{
				writer.Write("<tr>");
				for (int c = 0; c < Sheets[0].ColumnCount; c++)
				{
					Cell cell = r < 0 ? Sheets[0].ColumnHeader.Cells[0, c] : Sheets[0].Cells[r, c];
					writer.Write("<td>");
					if (cell.CellType == null) writer.Write(HtmlEncode(cell.Text));
					else
					{
						writer.Write("<select name='" + UniqueID + "$" + r + "_" + c + (cell.CellType.AutoPostBack ? "' onchange='this.form.submit()'>" : "'>"));
						foreach (string item in cell.CellType.Items)
							writer.Write("<option value='" + HtmlEncode(item) + (item == cell.Text ? "' selected>" : "'>") + HtmlEncode(item) + "</option>");
						writer.Write("</select>");
					}
					writer.Write("</td>");
				}
				writer.Write("</tr>");
			}
			writer.Write("</table>");
		}
	}
}
