<%@ Page Title="" Language="C#" MasterPageFile="~/CoeMod/COESubSiteMaster.master" AutoEventWireup="true"
    CodeFile="examattendance.aspx.cs" Inherits="ExamAttendance" EnableEventValidation="false" 
    MaintainScrollPositionOnPostBack="true" %>

<asp:Content ID="head" ContentPlaceHolderID="head" runat="server">
    <link href="css/style1.css" rel="stylesheet" />
    <style type="text/css">
        .spreadborder
        {
            border-color: gray;
            border-style: solid;
            border-width: 1px;
            border-radius: 10px;
            -moz-border-radius: 10px;
            -webkit-border-radius: 10px;
        }
        .headerstylecolorr
        {
            background-color: #0CA6CA;
        }
    </style>
    <script src="Scripts/jquery/jquery_1.9.js" type="text/javascript"></script>
    <script src="Scripts/jquery/jscolor.js" type="text/javascript"></script>
    <link href="Scripts/jquery/jquery_1.9.css" rel="stylesheet" type="text/css" />
    <script src="Scripts/jquery/jquery-1.7.1.min.js" type="text/javascript"></script>
    <script src="Scripts/jquery/jquery.MultiFile.js" type="text/javascript"></script>
    <script src="Scripts/jquery/jquery-ui.js" type="text/javascript"></script>
    <link href="Scripts/jquery/jquery-ui.css" rel="stylesheet" type="text/css" />
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <center>
        <div id="maindiv">
            <table class="maintablestyle">
                <tr style="height: 20px;">
                    <td align="center" colspan="5">
                        <span style="font-size: large; font-weight: bold;">Exam Attendance</span>
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:Label ID="lblCollege" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                            Text="College"></asp:Label>
                    </td>
                    <td>
                        <asp:TextBox ID="txt_College" runat="server" CssClass="textbox txtheight2" ReadOnly="true"
                            placeholder="College"></asp:TextBox>
                        <asp:Panel ID="panel_college" runat="server" CssClass="multxtpanel">
                            <asp:CheckBox ID="cb_College" Width="100px" runat="server" Text="Select All" AutoPostBack="true"
                                OnCheckedChanged="cb_College_CheckedChanged" />
                            <asp:CheckBoxList ID="cbl_College" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbl_College_SelectedIndexChanged">
                            </asp:CheckBoxList>
                        </asp:Panel>
                        <asp:PopupControlExtender ID="popupce_college" TargetControlID="txt_College" PopupControlID="panel_college"
                            Position="Bottom" runat="server">
                        </asp:PopupControlExtender>
                    </td>
                    <td>
                        <asp:Label ID="lblyear" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                            Text="Year"></asp:Label>
                    </td>
                    <td>
                        <asp:DropDownList ID="ddlYear" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                            runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged">
                        </asp:DropDownList>
                    </td>
                    <td>
                        <asp:Label ID="lblmonth" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                            Text="Month"></asp:Label>
                    </td>
                    <td>
                        <asp:DropDownList ID="ddlMonth" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                            runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged">
                        </asp:DropDownList>
                    </td>
                    <td>
                        <asp:Label ID="lblfrmdate" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                            Text="Date"></asp:Label>
                    </td>
                    <td>
                        <asp:DropDownList ID="ddlfrmdate" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                            runat="server" AutoPostBack="true" Width="100px" OnSelectedIndexChanged="ddlfrmdate_SelectedIndexChanged">
                        </asp:DropDownList>
                    </td>
                    <td>
                        <asp:Label ID="lblsession" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                            Text="Session"></asp:Label>
                    </td>
                    <td>
                        <asp:DropDownList ID="ddlsession" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                            runat="server" AutoPostBack="true" Width="100px" OnSelectedIndexChanged="ddlsession_SelectedIndexChanged">
                            <asp:ListItem Text="F.N"></asp:ListItem>
                            <asp:ListItem Text="A.N"></asp:ListItem>
                        </asp:DropDownList>
                    </td>
                    <td>
                        <asp:DropDownList ID="ddlType" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                            runat="server" AutoPostBack="true" Width="120px" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
                            <asp:ListItem Text="Subject Wise"></asp:ListItem>
                            <asp:ListItem Text="Hall Wise"></asp:ListItem>
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td colspan="7">
                        <div id="divSubject" runat="server">
                            <asp:Label ID="lblSubject" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                                Text="Subject"></asp:Label>
                            <asp:DropDownList ID="ddlsubject" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                                runat="server" AutoPostBack="true" Width="400px" OnSelectedIndexChanged="ddlsubject_Change">
                            </asp:DropDownList>
                        </div>
                        <div id="divHall" runat="server" visible="false">
                            <asp:Label ID="lblHall" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                                Text="Hall"></asp:Label>
                            <asp:DropDownList ID="ddlHall" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                                runat="server" AutoPostBack="true" Width="400px" OnSelectedIndexChanged="ddlHall_Change">
                            </asp:DropDownList>
                        </div>
                    </td>
                    <td>
                        <asp:Button ID="btnGo" Text="Go" runat="server" CssClass="textbox btn" Width="30px"
                            OnClick="btnGo_Click" />
                        <asp:Button ID="Savebtn" Text="Save" runat="server" CssClass="textbox btn" Width="60px"
                            BackColor="#59A62B" Visible="false" OnClick="Savebtn_Click" />
                    </td>
                </tr>
            </table>
            <asp:Label ID="lblerror" runat="server" Font-Bold="true" Font-Size="Medium" Font-Names="Book Antiqua"
                ForeColor="#FF3300" Visible="false" Text=""></asp:Label>
            <center>
                <br>
                <div>
                    <FarPoint:FpSpread ID="Subjectspread" runat="server" Height="400px" Width="660px" visible="false"
                        CssClass="spreadborder" ShowHeaderSelection="false" OnUpdateCommand="Subjectspread_UpdateCommand">
                        <Sheets>
                            <FarPoint:SheetView SheetName="Sheet1" SelectionBackColor="White">
                            </FarPoint:SheetView>
                        </Sheets>
                    </FarPoint:FpSpread>
                </div>
            </center>
        </div>
    </center>
</asp:Content>
