<%@ Page Title="Menu Distribution" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="MenuDistribution.aspx.cs" Inherits="IXRARIO.WEB.Form.Admin.MenuDistribution" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Menu Distribution</h2>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate><asp:Image ID="Image01" runat="server" AlternateText="Please wait..." /></ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlBranchList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBranchList_SelectedIndexChanged" /></div>
    <div class="field"><span class="caption">User *</span><asp:DropDownList ID="ddlUserlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserlist_SelectedIndexChanged" /></div>
    <div class="field"><span class="caption">Full Name</span><asp:TextBox ID="txtFullName" runat="server" ReadOnly="true" /></div>
    <asp:Button ID="btnSelectALL" runat="server" Text="Select All" OnClick="btnSelectALL_Click" />
    <asp:Button ID="btnClearAll" runat="server" Text="Clear All" OnClick="btnClearAll_Click" />
    <asp:DataList ID="rptMenu" runat="server" RepeatColumns="4" RepeatDirection="Horizontal" ItemStyle-VerticalAlign="Top">
        <ItemTemplate>
            <b><%# Eval("MenuName") %></b>
            <asp:Repeater ID="rptSubMenu" runat="server" DataSource='<%# GetDataForMenu(Eval("ID").ToString()) %>'>
                <ItemTemplate>
                    <div><asp:CheckBox ID="ckhSubMenu" runat="server" Text='<%# Eval("MenuName") %>' /><asp:HiddenField ID="hdn" runat="server" Value='<%# Eval("ID") %>' />
                        <asp:Repeater ID="rptSubMenu1" runat="server" DataSource='<%# GetDataForMenu(Eval("ID").ToString()) %>'>
                            <ItemTemplate><div style="margin-left: 20px"><asp:CheckBox ID="ckhSubMenu1" runat="server" Text='<%# Eval("MenuName") %>' /><asp:HiddenField ID="hdn1" runat="server" Value='<%# Eval("ID") %>' /></div></ItemTemplate>
                        </asp:Repeater></div>
                </ItemTemplate>
            </asp:Repeater>
        </ItemTemplate>
    </asp:DataList>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
