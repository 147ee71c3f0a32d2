<%@ Page Title="Group Setup" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="GroupSetup_.aspx.cs" Inherits="IXRARIO.WEB.Form.Setup.GroupSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h3>Group Setup</h3>
    <asp:UpdateProgress runat="server"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="hfId" runat="server" />
    <div class="field"><span class="caption">Group Name</span><asp:TextBox ID="txtGroupName" runat="server" /></div>
    <div class="field"><span class="caption">Group Code</span><asp:TextBox ID="txtGroupCode" runat="server" MaxLength="20" /></div>
    <div class="field"><span class="caption">Discount %</span><asp:TextBox ID="txtDiscountPercent" runat="server" /></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" type="button" runat="server" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField HeaderText="Group Name"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" /><asp:Label ID="lblName" runat="server" Text='<%# Eval("GroupName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Code"><ItemTemplate><asp:Label ID="lblCode" runat="server" Text='<%# Eval("GroupCode") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Discount %"><ItemTemplate><asp:Label ID="lblDiscount" runat="server" Text='<%# Eval("DiscountPercent") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /> <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
