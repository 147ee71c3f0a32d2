<%@ Page Title="Branch Configaration" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="BranchConfigaration.aspx.cs" Inherits="IXRARIO.WEB.Form.Configaration.BranchConfigaration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Branch Configaration</h2>
    <div class="field"><span class="caption">Branch Name *</span><asp:TextBox ID="txtBranchName" runat="server" /></div>
    <div class="field"><span class="caption">Opening Date (yyyy-MM-dd)</span><asp:TextBox ID="txtOpeningDate" runat="server" /></div>
    <div class="field"><span class="caption">Contact No</span><asp:TextBox ID="txtMobileNo" runat="server" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" /></div>
    <div class="field"><span class="caption">Address</span><asp:TextBox ID="txtAddress" runat="server" /></div>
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
            <asp:BoundField HeaderText="Code" DataField="BranchCode" />
            <asp:TemplateField HeaderText="Branch Name"><ItemTemplate><asp:Label ID="lblBranchName" runat="server" Text='<%# Eval("BranchName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Opening Date"><ItemTemplate><asp:Label ID="lblOpeningDate" runat="server" Text='<%# Eval("OpeningDate", "{0:yyyy-MM-dd}") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Contact No"><ItemTemplate><asp:Label ID="lblContactNo" runat="server" Text='<%# Eval("ContactNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Address"><ItemTemplate><asp:Label ID="lblAddress" runat="server" Text='<%# Eval("Address") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
