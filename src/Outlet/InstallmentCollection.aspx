<%@ Page Title="Installment Collection" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="InstallmentCollection.aspx.cs" Inherits="IXRARIO.WEB.Form.Outlet.InstallmentCollection" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2><asp:Image ID="Image01" runat="server" ImageUrl="~/Product/Product.png" /> Installment Collection</h2>
    <asp:HiddenField ID="hfId" runat="server" /><asp:HiddenField ID="hfCustomerId" runat="server" />
    <div class="field"><span class="caption">Invoice No</span><asp:TextBox ID="txtInvoiceNo" runat="server" /></div>
    <div class="field"><span class="caption">Customer</span><asp:TextBox ID="txtCustomerName" runat="server" /></div>
    <div class="field"><span class="caption">Mobile</span><asp:TextBox ID="txtMobileNo" runat="server" /></div>
    <div class="field"><span class="caption">Opening Date (yyyy-mm-dd)</span><asp:TextBox ID="txtStartDate" runat="server" /></div>
    <div class="field"><span class="caption">Mature Date (yyyy-mm-dd)</span><asp:TextBox ID="txtEndDate" runat="server" /></div>
    <div class="field"><span class="caption">Bill Amount</span><asp:TextBox ID="txtBillAmount" runat="server" /></div>
    <div class="field"><span class="caption">Paid Amount</span><asp:TextBox ID="txtPaidAmount" runat="server" /></div>
    <div class="field"><span class="caption">Due Amount</span><asp:TextBox ID="txtCreditAmount" runat="server" /></div>
    <div class="field"><span class="caption">Installment Amount</span><asp:TextBox ID="txtInstallmentAmount" runat="server" /></div>
    <div class="field"><span class="caption">Installment Size</span><asp:TextBox ID="txtInstallmentSize" runat="server" /></div>
    <div class="field"><span class="caption">Paid Installments</span><asp:TextBox ID="txtInstallmentPaidNo" runat="server" /></div>
    <div class="field"><span class="caption">Collection Date (yyyy-mm-dd)</span><asp:TextBox ID="txtCollectionDate" runat="server" /></div>
    <div class="field"><span class="caption">Collection Amount</span><asp:TextBox ID="txtCollectionAmount" runat="server" /></div>
    <div class="field"><span class="caption">Close Installment</span><asp:CheckBox ID="chkClosing" runat="server" Enabled="false" AutoPostBack="true" OnCheckedChanged="chkClosing_CheckedChanged" /></div>
    <div class="field"><span class="caption">Closing Reason</span><asp:TextBox ID="txtReason" runat="server" Enabled="false" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" Enabled="false" OnClick="btnSave_Click" /> <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button>
        <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" PageSize="20"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /> <asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Invoice No"><ItemTemplate><asp:Label ID="lblInvoiceNo" runat="server" Text='<%# Eval("InvoiceNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer"><ItemTemplate><asp:Label ID="lblCustomerName" runat="server" Text='<%# Eval("CustomerName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile"><ItemTemplate><asp:Label ID="lblMobile" runat="server" Text='<%# Eval("Mobile") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Bill"><ItemTemplate><asp:Label ID="lblBillAmount" runat="server" Text='<%# Eval("BillAmount") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Paid"><ItemTemplate><asp:Label ID="lblPaidAmount" runat="server" Text='<%# Eval("PaidAmount") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Due"><ItemTemplate><asp:Label ID="lblCreditAmount" runat="server" Text='<%# Eval("CreditAmount") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Installment"><ItemTemplate><asp:Label ID="lblInstallmentAmount" runat="server" Text='<%# Eval("InstallmentAmount") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Size"><ItemTemplate><asp:Label ID="lblInstallmentSize" runat="server" Text='<%# Eval("InstallmentSize") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Paid No"><ItemTemplate><asp:Label ID="lblPaidInstallmentNo" runat="server" Text='<%# Eval("PaidInstallmentNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Opening"><ItemTemplate><asp:Label ID="lblOpeningDate" runat="server" Text='<%# Eval("OpeningDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mature"><ItemTemplate><asp:Label ID="lblMatureDate" runat="server" Text='<%# Eval("MatureDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="LastPaymentDate" HeaderText="Last Payment" />
            <asp:BoundField DataField="Status" HeaderText="Status" />
            <asp:TemplateField HeaderText="Payments"><ItemTemplate>
                <asp:GridView ID="gvDetails" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="ID" />
                        <asp:BoundField DataField="PaymentDate" HeaderText="Payment Date" />
                        <asp:BoundField DataField="CollectedBy" HeaderText="Collected By" />
                        <asp:BoundField DataField="CreateDate" HeaderText="Entry Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                        <asp:BoundField DataField="InstallmentAmount" HeaderText="Amount" />
                    </Columns>
                </asp:GridView>
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
