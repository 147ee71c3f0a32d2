<%@ Page Title="Purchase Posting" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PurchasePosting.aspx.cs" Inherits="IXRARIO.WEB.Form.Function.PurchasePosting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Purchase Posting</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div class="field"><span class="caption">Purchase Date (yyyy-mm-dd)</span><asp:TextBox ID="txtPurchaseDate" runat="server" /></div>
            <div class="field"><span class="caption">Chalan No</span><asp:TextBox ID="txtPurchaseChalan" runat="server" /></div>
            <div class="field"><span class="caption">Supplier</span><asp:DropDownList ID="ddlSupplierlist" runat="server" /></div>
            <div class="field"><span class="caption">Barcode / Model No</span><asp:TextBox ID="txtSearch" runat="server" />
                <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button></div>
            <asp:HiddenField ID="hfProductId" runat="server" />
            <div class="field"><span class="caption">Product</span><asp:TextBox ID="txtProduct" runat="server" /></div>
            <div class="field"><span class="caption">Brand</span><asp:TextBox ID="txtBrandName" runat="server" /></div>
            <div class="field"><span class="caption">Group</span><asp:TextBox ID="txtGroupName" runat="server" /></div>
            <div class="field"><span class="caption">Model No</span><asp:TextBox ID="txtModelNo" runat="server" /></div>
            <div class="field"><span class="caption">Barcode</span><asp:TextBox ID="txtBarCode" runat="server" /></div>
            <div class="field"><span class="caption">Unit Price</span><asp:TextBox ID="txtUnitPrice" runat="server" /></div>
            <div class="field"><span class="caption">Quantity</span><asp:TextBox ID="txtPurchaseQty" runat="server" /></div>
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
            <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                    <asp:BoundField DataField="BarCode" HeaderText="Barcode" />
                    <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
                    <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                    <asp:BoundField DataField="UnitPrice" HeaderText="Unit Price" DataFormatString="{0:N2}" />
                    <asp:BoundField DataField="TotalPrice" HeaderText="Total" DataFormatString="{0:N2}" />
                    <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <div class="field"><span class="caption">Narration</span><asp:TextBox ID="txtNarration" runat="server" /></div>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
            <asp:HiddenField ID="hfId" runat="server" />
            <asp:HiddenField ID="hfGrandTotal" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
