<%@ Page Title="Company Configaration" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="CompanyConfigaration.aspx.cs" Inherits="IXRARIO.WEB.Form.Configaration.CompanyConfigaration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Company Configaration</h2>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <div class="field"><span class="caption">Company Name *</span><asp:TextBox ID="txtCompanyName" runat="server" /></div>
    <div class="field"><span class="caption">Opening Date (yyyy-MM-dd)</span><asp:TextBox ID="txtOpeningDate" runat="server" /></div>
    <div class="field"><span class="caption">Slogan</span><asp:TextBox ID="txtSlogan" runat="server" /></div>
    <div class="field"><span class="caption">Logo</span><asp:FileUpload ID="FileUploadLogo" runat="server" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" /></div>
    <div class="field"><span class="caption">Trade License No</span><asp:TextBox ID="txtTradeLicenseNo" runat="server" /></div>
    <div class="field"><span class="caption">Mobile No *</span><asp:TextBox ID="txtMobileNo" runat="server" /></div>
    <div class="field"><span class="caption">Website</span><asp:TextBox ID="txtWebsite" runat="server" /></div>
    <div class="field"><span class="caption">Address</span><asp:TextBox ID="txtAddress" runat="server" /></div>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <p><asp:Label ID="lblCount" runat="server" /></p>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Name"><ItemTemplate><asp:Label ID="lblName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Opening Date"><ItemTemplate><asp:Label ID="lblOpeningDate" runat="server" Text='<%# Eval("OpeningDate", "{0:yyyy-MM-dd}") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Trade License"><ItemTemplate><asp:Label ID="lblTradeLicense" runat="server" Text='<%# Eval("TradeLicense") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile"><ItemTemplate><asp:Label ID="lblMobile" runat="server" Text='<%# Eval("Mobile") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Address"><ItemTemplate><asp:Label ID="lblAddress" runat="server" Text='<%# Eval("Address") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Slogan"><ItemTemplate><asp:Label ID="lblSlogan" runat="server" Text='<%# Eval("Slogan") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Website"><ItemTemplate><asp:Label ID="lblWebsite" runat="server" Text='<%# Eval("Website") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
