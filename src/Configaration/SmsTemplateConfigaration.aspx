<%@ Page Title="SMS Template Configaration" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SmsTemplateConfigaration.aspx.cs" Inherits="IXRARIO.WEB.Form.Configaration.SmsTemplateConfigaration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>SMS Template Configaration</h2>
    <div class="field"><span class="caption">Function *</span><asp:TextBox ID="txtFunction" runat="server" /></div>
    <div class="field"><span class="caption">Parameter No *</span><asp:TextBox ID="txtParamaterNo" runat="server" /></div>
    <div class="field"><span class="caption">Parameter Name</span><asp:TextBox ID="txtParameterName" runat="server" /></div>
    <div class="field"><span class="caption">Message *</span><asp:TextBox ID="txtMessage" runat="server" /></div>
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
            <asp:TemplateField HeaderText="Function"><ItemTemplate><asp:Label ID="lblFunction" runat="server" Text='<%# Eval("Funtion") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Parameter No"><ItemTemplate><asp:Label ID="lblParameter" runat="server" Text='<%# Eval("Parameter") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Parameter Name"><ItemTemplate><asp:Label ID="lblParameterName" runat="server" Text='<%# Eval("ParameterName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Message"><ItemTemplate><asp:Label ID="lblMessage" runat="server" Text='<%# Eval("Message") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
