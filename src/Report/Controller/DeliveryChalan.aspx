<%@ Page Title="Delivery Chalan" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="DeliveryChalan.aspx.cs" Inherits="IXRARIO.WEB.Form.Report.Controller.DeliveryChalan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<h2>Delivery Chalan</h2>
<asp:Image ID="Image01" runat="server" AlternateText="Delivery" />
<div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged">
    <asp:ListItem Value="1">Delivery Chalan</asp:ListItem><asp:ListItem Value="2">Delivery Summary</asp:ListItem><asp:ListItem Value="3">Delivery Detail</asp:ListItem></asp:DropDownList></div>
<div class="field"><span class="caption">Chalan No</span><asp:TextBox ID="txtChalanNo" runat="server" /></div>
<div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlBranchList" runat="server" Enabled="false" /></div>
<div class="field"><span class="caption">Start Date</span><asp:TextBox ID="txtStartDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
<div class="field"><span class="caption">End Date</span><asp:TextBox ID="txtEndDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
<asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
