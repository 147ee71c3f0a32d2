<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="IXRARIO.WEB.Home" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rptMenu" runat="server">
        <ItemTemplate>
            <h3><%# Eval("MenuName") %></h3>
            <ul>
                <asp:Repeater ID="rptSubMenu" runat="server" DataSource='<%# GetDataForMenu(Eval("ID").ToString()) %>'>
                    <ItemTemplate>
                        <li><a href='<%# ResolveUrl(Eval("Url").ToString()) %>'><%# Eval("MenuName") %></a></li>
                    </ItemTemplate>
                </asp:Repeater>
            </ul>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
