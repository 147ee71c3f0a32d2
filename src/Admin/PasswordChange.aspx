<%@ Page Title="Password Change" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PasswordChange.aspx.cs" Inherits="IXRARIO.WEB.Form.Admin.PasswordChange" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Password Change</h2>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlBranchList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBranchList_SelectedIndexChanged" /></div>
    <div class="field"><span class="caption">User *</span><asp:DropDownList ID="ddlUserlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserlist_SelectedIndexChanged" /></div>
    <div class="field"><span class="caption">Full Name</span><asp:TextBox ID="txtFullName" runat="server" ReadOnly="true" /></div>
    <div class="field"><span class="caption">Mobile No</span><asp:TextBox ID="txtMobileNo" runat="server" ReadOnly="true" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" ReadOnly="true" /></div>
    <div class="field"><span class="caption">New Password</span><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></div>
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
