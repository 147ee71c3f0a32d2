<%@ Page Title="SMS API Configaration" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SmsApiConfigaration.aspx.cs" Inherits="IXRARIO.WEB.Form.Configaration.SmsApiConfigaration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>SMS API Configaration</h2>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <div class="field"><span class="caption">API Url *</span><asp:TextBox ID="txtApiUrl" runat="server" /></div>
    <div class="field"><span class="caption">API Key *</span><asp:TextBox ID="txtApiKey" runat="server" /></div>
    <div class="field"><span class="caption">Sender Id *</span><asp:TextBox ID="txtSenderId" runat="server" /></div>
    <div class="field"><span class="caption">Type *</span><asp:DropDownList ID="ddlType" runat="server">
        <asp:ListItem Value="">Please Select Type</asp:ListItem><asp:ListItem>Masking</asp:ListItem><asp:ListItem>Non-Masking</asp:ListItem></asp:DropDownList></div>
    <div class="field"><span class="caption">Active Status *</span><asp:DropDownList ID="ddlActiveStatus" runat="server">
        <asp:ListItem Value="">Please Select Status</asp:ListItem><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:DropDownList></div>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <p><asp:Label ID="lblCount" runat="server" /></p>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" />
                <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="API Url"><ItemTemplate><asp:Label ID="lblApiUrl" runat="server" Text='<%# Eval("ApiUrl") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="API Key"><ItemTemplate><asp:Label ID="lblApiKey" runat="server" Text='<%# Eval("ApiKey") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Sender Id"><ItemTemplate><asp:Label ID="lblSenderId" runat="server" Text='<%# Eval("SenderId") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Type"><ItemTemplate><asp:Label ID="lblType" runat="server" Text='<%# Eval("Type") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
