<%@ Page Title="Brand Setup" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="BrandSetup.aspx.cs" Inherits="IXRARIO.WEB.Form.Setup.BrandSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h3>Brand Setup</h3>
    <asp:UpdateProgress runat="server"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="hfId" runat="server" />
    <div class="field"><span class="caption">Brand Name</span><asp:TextBox ID="txtBrandName" runat="server" /></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" type="button" runat="server" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField HeaderText="Brand Name"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" /><asp:Label ID="lblBrandName" runat="server" Text='<%# Eval("BrandName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /> <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
