<%@ Page Title="User Profile" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserProfile.aspx.cs" Inherits="IXRARIO.WEB.Form.Admin.UserProfile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>User Profile</h2>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <div class="field"><span class="caption">Branch *</span><asp:DropDownList ID="ddlBranchList" runat="server" /></div>
    <div class="field"><span class="caption">Full Name *</span><asp:TextBox ID="txtUserFullName" runat="server" /></div>
    <div class="field"><span class="caption">User Id *</span><asp:TextBox ID="txtUserId" runat="server" /></div>
    <div class="field"><span class="caption">Password</span><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" /></div>
    <div class="field"><span class="caption">Mobile No *</span><asp:TextBox ID="txtMobileNo" runat="server" /></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <p><asp:TextBox ID="txtSearch" runat="server" />
        <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button>
        <asp:Label ID="lblCount" runat="server" /></p>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="User Id"><ItemTemplate><asp:Label ID="lblUserId" runat="server" Text='<%# Eval("UserId") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Full Name"><ItemTemplate><asp:Label ID="lblFullName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Branch"><ItemTemplate><asp:Label ID="lblBranchId" runat="server" Text='<%# Eval("BranchId") %>' Visible="false" /><%# Eval("BranchName") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile No"><ItemTemplate><asp:Label ID="lblMobileNo" runat="server" Text='<%# Eval("Mobile") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
