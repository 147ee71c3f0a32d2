<%@ Page Title="Central Stock Report" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="CentralStockReport.aspx.cs" Inherits="IXRARIO.WEB.Form.Report.Controller.CentralStockReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="updatepanel1" runat="server"><ContentTemplate>
<h2>Central Stock Report</h2>
<asp:Image ID="Image01" runat="server" AlternateText="Central Stock" />
<div class="field"><span class="caption">Group</span><asp:DropDownList ID="ddlGroupList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGroupList_SelectedIndexChanged" /></div>
<div class="field"><span class="caption">Product</span><asp:DropDownList ID="ddlProductList" runat="server" /></div>
<div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlReportType" runat="server">
    <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">Stock Summary</asp:ListItem><asp:ListItem Value="2">Stock Detail</asp:ListItem></asp:DropDownList></div>
<asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
