<%@ Page Title="Customer Setup" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="CustomerSetup.aspx.cs" Inherits="IXRARIO.WEB.Form.Setup.CustomerSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<Triggers><asp:PostBackTrigger ControlID="btnSave" /><asp:PostBackTrigger ControlID="btnUpdate" /></Triggers>
<ContentTemplate>
    <h3>Customer Setup</h3>
    <asp:UpdateProgress runat="server"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="hfId" runat="server" />
    <div class="field"><span class="caption">Customer Name</span><asp:TextBox ID="txtCustomerName" runat="server" /></div>
    <div class="field"><span class="caption">Guardian</span><asp:TextBox ID="txtGurdian" runat="server" /></div>
    <div class="field"><span class="caption">Mobile No</span><asp:TextBox ID="txtMobileNo" runat="server" /></div>
    <div class="field"><span class="caption">National ID</span><asp:TextBox ID="txtNationalId" runat="server" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" /></div>
    <div class="field"><span class="caption">Address</span><asp:TextBox ID="txtAddress" runat="server" /></div>
    <div class="field"><span class="caption">Photo</span><asp:FileUpload ID="FileUploadPhoto" runat="server" accept="image/*" /> <span id="labelFilename" runat="server"></span></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" type="button" runat="server" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="Photo"><ItemTemplate><img id="imgPhoto" runat="server" alt="No photo" width="65" height="85" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer Name"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" /><asp:Label ID="lblCustomerName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Guardian"><ItemTemplate><asp:Label ID="lblGurdian" runat="server" Text='<%# Eval("Gurdian") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile No"><ItemTemplate><asp:Label ID="lblMobileNo" runat="server" Text='<%# Eval("Mobile") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="National ID"><ItemTemplate><asp:Label ID="lblNID" runat="server" Text='<%# Eval("NID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Address"><ItemTemplate><asp:Label ID="lblAddress" runat="server" Text='<%# Eval("Address") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /> <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
