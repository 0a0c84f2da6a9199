/*
 * Lets a user narrow exam records by college, year, month, date, session and then subject or hall,
 * shows the matching students' attendance in a spread grid, and writes the edited marks back. Each
 * selection handler refills the next list from the database and then calls the next handler
 * itself, so one change cascades down to hiding the grid. The checked colleges are shared state,
 * read by Colleges() and spliced into every query, while the other choices are bound as @0, @1 and
 * @2. In the grid, row 0 is a "select for all" row and rows 1 onward hold students.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using FarPoint.Web.Spread;
using Mono.Data.Sqlite;

public partial class ExamAttendance : System.Web.UI.Page
{
	// Runs the query with @0, @1, ... bound to the values.
	DataTable GetData(string sql, params object[] values)
	{
		// Parameters are named by position, so values[0] binds @0 and values[1] binds @1. Fill
		// opens and closes the connection itself, which also lets Savebtn_Click run UPDATE
		// statements through this method.
		SqliteDataAdapter da = new SqliteDataAdapter(sql, ConfigurationManager.ConnectionStrings["coe"].ConnectionString);
		for (int i = 0; i < values.Length; i++)
			da.SelectCommand.Parameters.AddWithValue("@" + i, values[i]);
		DataTable dt = new DataTable();
		da.Fill(dt);
		return dt;
	}

	// First column as text, last as value.
	void BindList(ListControl list, string sql, params object[] values)
	{
		// The list is cleared first so that a cascade rebinding the same list does not append
		// duplicates. For a one-column query, dr[0] and the last column are the same value, so a
		// hall list shows hall_no as both text and value.
		list.Items.Clear();
		foreach (DataRow dr in GetData(sql, values).Rows)
			list.Items.Add(new ListItem(dr[0].ToString(), dr.ItemArray.Last().ToString()));
	}

	string Colleges()
	{
		// Checked codes A and B give "('A','B')". With nothing checked the result is "('')".
		return "('" + string.Join("','", cbl_College.Items.Cast<ListItem>().Where(li => li.Selected).Select(li => li.Value)) + "')";
	}

	string Timetable()
	{
		return " from exam_timetable where college_code in " + Colleges();
	}

	// The chosen colleges' students who write an exam on the date @0 and session @1.
	string Students()
	{
		return " from student join exam_application using (roll_no) join subject using (subject_no) join exam_timetable using (subject_no, college_code)"
			+ " where exam_date = @0 and exam_session = @1 and college_code in " + Colleges();
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		// On the first request every college is checked, and the whole cascade runs once to fill
		// all lists.
		if (!IsPostBack)
		{
			BindList(cbl_College, "select collname, college_code from college");
			cb_College.Checked = true;
			cb_College_CheckedChanged(sender, e);
		}
	}

	protected void cb_College_CheckedChanged(object sender, EventArgs e)
	{
		foreach (ListItem li in cbl_College.Items)
			li.Selected = cb_College.Checked;
		cbl_College_SelectedIndexChanged(sender, e);
	}

	protected void cbl_College_SelectedIndexChanged(object sender, EventArgs e)
	{
		int count = cbl_College.Items.Cast<ListItem>().Count(li => li.Selected);
		// The header box stays checked only when every item is selected. With 3 of 5 selected it
		// is unchecked and the text reads "College(3)".
		cb_College.Checked = count == cbl_College.Items.Count;
		txt_College.Text = "College(" + count + ")";
		// The years are sorted newest first, so the top item becomes the SelectedValue used by
		// ddlYear_SelectedIndexChanged.
		BindList(ddlYear, "select distinct exam_year" + Timetable() + " order by 1 desc");
		ddlYear_SelectedIndexChanged(sender, e);
	}

	protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
	{
		BindList(ddlMonth, "select distinct exam_month" + Timetable() + " and exam_year = @0 order by 1", ddlYear.SelectedValue);
		ddlMonth_SelectedIndexChanged(sender, e);
	}

	protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
	{
		BindList(ddlfrmdate, "select distinct exam_date" + Timetable() + " and exam_year = @0 and exam_month = @1 order by 1", ddlYear.SelectedValue, ddlMonth.SelectedValue);
		ddlfrmdate_SelectedIndexChanged(sender, e);
	}

	protected void ddlfrmdate_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Students() filters by both date and session, so a change to either one refills the
		// subject or hall list.
		ddlType_SelectedIndexChanged(sender, e);
	}

	protected void ddlsession_SelectedIndexChanged(object sender, EventArgs e)
	{
		ddlType_SelectedIndexChanged(sender, e);
	}

	protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Type index 0 means subject mode and any other index means hall mode. btnGo_Click reads
		// divSubject.Visible to pick its filter.
		divSubject.Visible = ddlType.SelectedIndex == 0;
		divHall.Visible = !divSubject.Visible;
		BindList(divSubject.Visible ? ddlsubject : ddlHall, (divSubject.Visible ? "select distinct subject_code || ' - ' || subject_name, subject_code" : "select distinct hall_no")
			+ Students() + " order by 1", ddlfrmdate.SelectedValue, ddlsession.SelectedValue);
		ddlsubject_Change(sender, e);
	}

	protected void ddlsubject_Change(object sender, EventArgs e)
	{
		// Any change to a selection hides the grid and Save button from an earlier Go.
		Subjectspread.Visible = Savebtn.Visible = lblerror.Visible = false;
	}

	protected void ddlHall_Change(object sender, EventArgs e)
	{
		ddlsubject_Change(sender, e);
	}

	protected void btnGo_Click(object sender, EventArgs e)
	{
		// The column order matters because the loop below copies result columns 0–3 into sheet
		// columns 1–4 and column 4 into the attendance combo.
		DataTable dt = GetData("select roll_no, reg_no, stud_name, subject_code, attendance" + Students()
			+ (divSubject.Visible ? " and subject_code = @2" : " and hall_no = @2") + " order by 1",
			ddlfrmdate.SelectedValue, ddlsession.SelectedValue, divSubject.Visible ? ddlsubject.SelectedValue : ddlHall.SelectedValue);
		lblerror.Text = "No Records Found";
		lblerror.Visible = dt.Rows.Count == 0;
		Subjectspread.Visible = Savebtn.Visible = !lblerror.Visible;
		SheetView sheet = Subjectspread.Sheets[0];
		sheet.ColumnCount = 6;
		// One extra row is added for row 0, the "select for all" row.
		sheet.RowCount = dt.Rows.Count + 1;
		string[] header = "S.No,Roll No,Reg No,Student Name,Subject Code,Attendance".Split(',');
		for (int c = 0; c < sheet.ColumnCount; c++)
			sheet.ColumnHeader.Cells[0, c].Text = header[c];
		sheet.Cells[0, 1].Text = "Select for All";
		// The blank entry lets row 0 rest with no mark chosen. Choosing P or A posts back and
		// raises UpdateCommand.
		sheet.Cells[0, 5].CellType = new ComboBoxCellType(new string[] { "", "P", "A" }) { AutoPostBack = true };
		sheet.Cells[0, 5].Text = "";
		for (int r = 1; r < sheet.RowCount; r++)
		{
			sheet.Cells[r, 0].Text = r.ToString();
			for (int c = 1; c < 5; c++)
				sheet.Cells[r, c].Text = dt.Rows[r - 1][c - 1].ToString();
			sheet.Cells[r, 5].CellType = new ComboBoxCellType(new string[] { "P", "A" });
			// A null attendance comes through "as string" as null, so an unmarked student shows
			// "P".
			sheet.Cells[r, 5].Text = dt.Rows[r - 1][4] as string ?? "P";
		}
	}

	protected void Subjectspread_UpdateCommand(object sender, SpreadCommandEventArgs e)
	{
		string all = e.SheetView.Cells[0, 5].Text;
		// The copy happens only when the changed combo is in row 0 and holds P or A. A change in a
		// student row affects only that row.
		if (e.SheetView.ActiveRow == 0 && all != "")
			for (int r = 1; r < e.SheetView.RowCount; r++)
				e.SheetView.Cells[r, 5].Text = all;
	}

	protected void Savebtn_Click(object sender, EventArgs e)
	{
		SheetView sheet = Subjectspread.Sheets[0];
		// The loop starts at 1 to skip the select-for-all row. Each row runs one UPDATE, keyed by
		// the roll number in column 1 and the subject code in column 4, with the mark from column
		// 5.
		for (int r = 1; r < sheet.RowCount; r++)
			GetData("update exam_application set attendance = @0 where roll_no = @1 and subject_no = (select subject_no from subject where subject_code = @2)",
				sheet.Cells[r, 5].Text, sheet.Cells[r, 1].Text, sheet.Cells[r, 4].Text);
		ScriptManager.RegisterStartupScript(this, GetType(), "save", "alert('Attendance Saved');", true);
	}
}
