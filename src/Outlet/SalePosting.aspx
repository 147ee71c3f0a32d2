<%@ Page Title="Sale Posting" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SalePosting.aspx.cs" Inherits="IXRARIO.WEB.Form.Outlet.SalePosting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2>Sale Posting: <asp:Label ID="lblSaleBranch" runat="server" /></h2>
    <asp:HiddenField ID="hfId" runat="server" />
    <div class="field"><span class="caption">Customer Mobile</span><asp:TextBox ID="txtMobile" runat="server" /><asp:HiddenField ID="hfCustomerId" runat="server" />
        <button id="btnFindCustomer" runat="server" type="button" onserverclick="btnFindCustomer_ServerClick">Find Customer</button></div>
    <div class="field"><span class="caption">Barcode / Model No</span><asp:TextBox ID="txtSearch" runat="server" />
        <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Find Product</button></div>
    <div class="field"><span class="caption">Product</span><asp:TextBox ID="txtProductName" runat="server" /><asp:HiddenField ID="hfProductId" runat="server" /><asp:HiddenField ID="hfProductCpu" runat="server" /></div>
    <div class="field"><span class="caption">Group</span><asp:TextBox ID="txtGroupName" runat="server" /></div>
    <div class="field"><span class="caption">Model No</span><asp:TextBox ID="txtModelNo" runat="server" /></div>
    <div class="field"><span class="caption">Barcode</span><asp:TextBox ID="txtBarCode" runat="server" /></div>
    <div class="field"><span class="caption">Stock Qty</span><asp:TextBox ID="txtStockQty" runat="server" /></div>
    <div class="field"><span class="caption">Retail Price</span><asp:TextBox ID="txtRetailPrice" runat="server" /></div>
    <div class="field"><span class="caption">Sale Qty</span><asp:TextBox ID="txtSaleQty" runat="server" /></div>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" /> <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="50" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ProductId" HeaderText="Product ID" />
            <asp:BoundField DataField="ProductName" HeaderText="Product" />
            <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
            <asp:BoundField DataField="RPU" HeaderText="Unit Price" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="TotalRpu" HeaderText="Total" DataFormatString="{0:N2}" />
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div class="field"><span class="caption">Sale Date (yyyy-mm-dd)</span><asp:TextBox ID="txtDate" runat="server" /></div>
    <div class="field"><span class="caption">Total Amount</span><asp:TextBox ID="txtTotalAmt" runat="server" /><asp:HiddenField ID="hfTotalCost" runat="server" /></div>
    <div class="field"><span class="caption">Discount Amount</span><asp:TextBox ID="txtDiscountAmt" runat="server" /></div>
    <div class="field"><span class="caption">Net Amount</span><asp:TextBox ID="txtNetAmt" runat="server" /></div>
    <div class="field"><span class="caption">Paid Amount</span><asp:TextBox ID="txtPaidAmt" runat="server" /></div>
    <div class="field"><span class="caption">Credit Amount</span><asp:TextBox ID="txtCreditAmt" runat="server" /></div>
    <div class="field"><span class="caption">Payment Type</span><asp:DropDownList ID="ddlPaymentType" runat="server">
        <asp:ListItem>Cash</asp:ListItem><asp:ListItem>Card</asp:ListItem><asp:ListItem>Mobile Banking</asp:ListItem><asp:ListItem>Cheque</asp:ListItem></asp:DropDownList></div>
    <div class="field"><span class="caption">Narration</span><asp:TextBox ID="txtNarration" runat="server" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
