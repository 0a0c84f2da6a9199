import re, urllib.parse, urllib.request
from html.parser import HTMLParser

M = "ctl00$MainContent$"


class Form(HTMLParser):
    def handle_starttag(self, tag, a):
        a = dict(a)
        if tag == "select":
            self.select = a["name"]
        elif tag == "option" and (self.select not in self.fields or "selected" in a):
            self.fields[self.select] = a["value"]
        elif tag == "input" and a["type"] in ("hidden", "text") or "checked" in a:
            self.fields[a["name"]] = a.get("value", "on")


def post(page=None, **changes):
    """Opens the page, or posts it back with the changes (a$b as a__b; None unticks)."""
    form = Form()
    form.fields = {}
    form.feed(page or "")
    form.fields.update({M + k.replace("__", "$"): v for k, v in changes.items()})
    data = urllib.parse.urlencode({k: v for k, v in form.fields.items() if v is not None}).encode()
    return urllib.request.urlopen("http://127.0.0.1:8080/CoeMod/examattendance.aspx", page and data).read().decode()


def lists(page, names="ddlYear ddlMonth ddlfrmdate ddlsubject"):
    found = [re.search(re.escape(M + name) + '".*?</select>', page, re.S) for name in names.split()]
    return [s and re.findall(r"<option[^>]*>([^<]*)", s.group()) for s in found]


def sheet(page):
    return dict(re.findall(r"<td>(R\d\d)</td>.*?value='(\w)' selected", page))


def test_open_ticks_all_colleges_and_binds_the_lists():
    page = post()
    assert page.count('checked="checked"') == 3 and "College(2)" in page
    assert lists(page) == [["2026", "2025"], ["11"], ["2026-11-20", "2026-11-23"], ["MA101 - Mathematics"]]


def test_college_choice_sets_select_all_the_box_and_the_lists():
    page = post(post(), cbl_College__1=None)
    assert page.count('checked="checked"') == 1 and "College(1)" in page and lists(page)[0] == ["2026"]
    page = post(page, cb_College="on")
    assert page.count('checked="checked"') == 3 and lists(page)[0] == ["2026", "2025"]
    assert lists(post(page, cb_College=None)) == [[], [], [], []]


def test_year_date_and_session_bind_the_lists_below():
    assert lists(post(post(), ddlYear="2025"))[1:] == [["4"], ["2025-04-10"], ["PH101 - Physics"]]
    page = post(post(), ddlfrmdate="2026-11-23")
    assert lists(post(page, ddlsession="A.N"))[3] == ["PH101 - Physics"]


def test_hall_wise_lists_the_halls_and_go_shows_who_sits_there():
    page = post(post(), ddlType="Hall Wise")
    assert lists(page, "ddlsubject ddlHall") == [None, ["H1", "H2"]]
    assert sheet(post(page, btnGo="Go")) == {"R01": "P", "R03": "P"}


def test_go_subject_wise_and_select_for_all():
    page = post(post(), btnGo="Go")
    assert sheet(page) == dict.fromkeys(["R01", "R02", "R03", "R04"], "P") and "Select for All" in page
    assert set(sheet(post(page, Subjectspread__0_5="A")).values()) == {"A"}


def test_save_stores_attendance_as_shown():
    page = post(post(post(), ddlfrmdate="2026-11-23"), ddlsession="A.N")
    page = post(post(page, btnGo="Go"), Subjectspread__1_5="A", Savebtn="Save")
    assert "alert('Attendance Saved');" in page and sheet(post(page, btnGo="Go")) == {"R01": "A"}


def test_nobody_found_and_changes_hide_the_sheet():
    page = post(post(post(), btnGo="Go"), ddlsession="A.N")
    assert "Subjectspread" not in page and "Savebtn" not in page
    assert "No Records Found" in post(post(page, cb_College=None), btnGo="Go")
