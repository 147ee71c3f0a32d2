<%@ Page Title="Purchase Approve" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PurchaseApprove.aspx.cs" Inherits="IXRARIO.WEB.Form.Function.PurchaseApprove" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Purchase Approve</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Image ID="Image01" runat="server" AlternateText="Loading..." Visible="false" />
            <div class="field"><span class="caption">Purchase Order</span><asp:DropDownList ID="ddlPurchaseChalanList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPurchaseChalanList_SelectedIndexChanged" /></div>
            <div class="field"><span class="caption">Purchase Date</span><asp:TextBox ID="txtPurchaseDate" runat="server" /></div>
            <div class="field"><span class="caption">Chalan No</span><asp:TextBox ID="txtPurchaseChalan" runat="server" /></div>
            <div class="field"><span class="caption">Supplier</span><asp:TextBox ID="txtSupplierName" runat="server" /></div>
            <div class="field"><span class="caption">Chalan Total</span><asp:TextBox ID="txtChalanTotal" runat="server" /></div>
            <div class="field"><span class="caption">Narration</span><asp:TextBox ID="txtNarration" runat="server" /></div>
            <asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" />
            <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
            <asp:Button ID="btnDecline" runat="server" Text="Decline" OnClick="btnDecline_Click" />
            <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="Purchase ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="BarCode" HeaderText="Barcode" />
                    <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
                    <asp:BoundField DataField="BrandName" HeaderText="Brand" />
                    <asp:BoundField DataField="GroupName" HeaderText="Group" />
                    <asp:BoundField DataField="RPU" HeaderText="Retail Price" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="UnitPrice" HeaderText="Unit Price" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="PurchaseQty" HeaderText="Quantity" />
                    <asp:BoundField DataField="TotalPrice" HeaderText="Total" DataFormatString="{0:N2}" />
                    <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete Purchase" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Label ID="lblCount" runat="server" />
            <asp:HiddenField ID="hfId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
