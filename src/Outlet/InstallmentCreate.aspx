<%@ Page Title="Installment Create" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="InstallmentCreate.aspx.cs" Inherits="IXRARIO.WEB.Form.Outlet.InstallmentCreate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Image ID="Image01" runat="server" ImageUrl="~/Product/Product.png" /> Installment Create</h2>
    <asp:HiddenField ID="hfId" runat="server" />
    <div class="field"><span class="caption">Invoice No</span><asp:TextBox ID="txtInvoiceNo" runat="server" />
        <button id="btnFind" runat="server" type="button" onserverclick="btnFind_ServerClick">Find</button></div>
    <div class="field"><span class="caption">Branch</span><asp:TextBox ID="txtBranch" runat="server" /><asp:HiddenField ID="hfBranchId" runat="server" /></div>
    <div class="field"><span class="caption">Customer</span><asp:TextBox ID="txtCustomerName" runat="server" Width="400" /><asp:HiddenField ID="hfCustomerId" runat="server" /></div>
    <div class="field"><span class="caption">Invoice Date (yyyy-mm-dd)</span><asp:TextBox ID="txtInvoiceDate" runat="server" /></div>
    <div class="field"><span class="caption">Bill Amount</span><asp:TextBox ID="txtBillAmount" runat="server" /></div>
    <div class="field"><span class="caption">Paid Amount</span><asp:TextBox ID="txtPaidAmount" runat="server" /></div>
    <div class="field"><span class="caption">Credit Amount</span><asp:TextBox ID="txtCreditAmount" runat="server" /></div>
    <div class="field"><span class="caption">Opening Date (yyyy-mm-dd)</span><asp:TextBox ID="txtStartDate" runat="server" /></div>
    <div class="field"><span class="caption">Mature Date (yyyy-mm-dd)</span><asp:TextBox ID="txtEndDate" runat="server" /></div>
    <div class="field"><span class="caption">Installment Size</span><asp:TextBox ID="txtInstallmentSize" runat="server" /></div>
    <div class="field"><span class="caption">Installment Amount</span><asp:TextBox ID="txtInstallmentAmount" runat="server" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button>
        <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="InvoiceNo" HeaderText="Invoice No" />
            <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
            <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
            <asp:BoundField DataField="BillAmount" HeaderText="Bill" />
            <asp:BoundField DataField="PaidAmount" HeaderText="Paid" />
            <asp:BoundField DataField="CreditAmount" HeaderText="Due" />
            <asp:BoundField DataField="InstallmentAmount" HeaderText="Installment" />
            <asp:BoundField DataField="InstallmentSize" HeaderText="Size" />
            <asp:BoundField DataField="PaidInstallmentNo" HeaderText="Paid No" />
            <asp:BoundField DataField="OpeningDate" HeaderText="Opening" />
            <asp:BoundField DataField="MatureDate" HeaderText="Mature" />
            <asp:BoundField DataField="Status" HeaderText="Status" />
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
