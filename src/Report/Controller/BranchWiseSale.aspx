<%@ Page Title="Branch Wise Sale" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="BranchWiseSale.aspx.cs" Inherits="IXRARIO.WEB.Form.Report.Controller.BranchWiseSale" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<h2>Branch Wise Sale</h2>
<ajaxToolkit:TabContainer ID="TabContainer" runat="server">
    <ajaxToolkit:TabPanel ID="TabPanelSaleInvoice" runat="server" HeaderText="Sale Invoice"><ContentTemplate>
        <asp:Image ID="Image01" runat="server" AlternateText="Sale Invoice" />
        <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlSaleInvoiceBranchList" runat="server" /></div>
        <div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlSaleInvoiceReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSaleInvoiceReportType_SelectedIndexChanged">
            <asp:ListItem Value="1">Sale Invoice</asp:ListItem><asp:ListItem Value="2">Sale Summary</asp:ListItem><asp:ListItem Value="3">Sale Detail</asp:ListItem></asp:DropDownList></div>
        <div class="field"><span class="caption">Invoice No</span><asp:TextBox ID="txtSaleInvoiceNo" runat="server" /></div>
        <div class="field"><span class="caption">Start Date</span><asp:TextBox ID="txtSaleInvoiceStartDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <div class="field"><span class="caption">End Date</span><asp:TextBox ID="txtSaleInvoiceEndDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <asp:Button ID="btnSaleInvoicePreview" runat="server" Text="Preview" OnClick="btnSaleInvoicePreview_Click" />
        <asp:Button ID="btnSaleInvoiceRefresh" runat="server" Text="Refresh" OnClick="btnSaleInvoiceRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelSaleFilter" runat="server" HeaderText="Product Wise Sale"><ContentTemplate>
        <asp:Image ID="Image2" runat="server" AlternateText="Product Wise Sale" />
        <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlSaleFilterBranchList" runat="server" /></div>
        <div class="field"><span class="caption">Group</span><asp:DropDownList ID="ddlSaleFilterGroupList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSaleFilterGroupList_SelectedIndexChanged" /></div>
        <div class="field"><span class="caption">Product</span><asp:DropDownList ID="ddlSaleFilterProductList" runat="server" /></div>
        <div class="field"><span class="caption">Start Date</span><asp:TextBox ID="txtSaleFilterSDate" runat="server" placeholder="yyyy-MM-dd" /></div>
        <div class="field"><span class="caption">End Date</span><asp:TextBox ID="txtSaleFilterEDate" runat="server" placeholder="yyyy-MM-dd" /></div>
        <asp:Button ID="btnSaleFilterPreview" runat="server" Text="Preview" OnClick="btnSaleFilterPreview_Click" />
        <asp:Button ID="btnSaleFilterRefresh" runat="server" Text="Refresh" OnClick="btnSaleFilterRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelInstallment" runat="server" HeaderText="Installment"><ContentTemplate>
        <asp:Image ID="Image3" runat="server" AlternateText="Installment" />
        <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlInstallBranchList" runat="server" /></div>
        <div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlInstallReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlInstallReportType_SelectedIndexChanged">
            <asp:ListItem Value="1">Installment Invoice</asp:ListItem><asp:ListItem Value="2">Installment Summary</asp:ListItem></asp:DropDownList></div>
        <div class="field"><span class="caption">Invoice No</span><asp:TextBox ID="txtInstallVoucherNo" runat="server" /></div>
        <div class="field"><span class="caption">Status</span><asp:DropDownList ID="ddlInstallStatus" runat="server" Enabled="false">
            <asp:ListItem Value="0">All</asp:ListItem><asp:ListItem Value="1">Running</asp:ListItem><asp:ListItem Value="2">Closed</asp:ListItem></asp:DropDownList></div>
        <asp:Button ID="btnInstallPreview" runat="server" Text="Preview" OnClick="btnInstallPreview_Click" />
        <asp:Button ID="btnInstallRefresh" runat="server" Text="Refresh" OnClick="btnInstallRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelStock" runat="server" HeaderText="Branch Stock"><ContentTemplate>
        <asp:Image ID="Image4" runat="server" AlternateText="Branch Stock" />
        <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlStockBranchList" runat="server" /></div>
        <div class="field"><span class="caption">Group</span><asp:DropDownList ID="ddlStockGroupList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockGroupList_SelectedIndexChanged" /></div>
        <div class="field"><span class="caption">Product</span><asp:DropDownList ID="ddlStockProductList" runat="server" /></div>
        <div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlStockReportType" runat="server">
            <asp:ListItem Value="0">Select</asp:ListItem><asp:ListItem Value="1">Stock Summary</asp:ListItem><asp:ListItem Value="2">Stock Detail</asp:ListItem></asp:DropDownList></div>
        <asp:Button ID="btnStockPreview" runat="server" Text="Preview" OnClick="btnStockPreview_Click" />
        <asp:Button ID="btnStockRefresh" runat="server" Text="Refresh" OnClick="btnStockRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelTransfer" runat="server" HeaderText="Transfer"><ContentTemplate>
        <asp:Image ID="Image5" runat="server" AlternateText="Transfer" />
        <div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlTransferReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTransferReportType_SelectedIndexChanged">
            <asp:ListItem Value="1">Transfer Chalan</asp:ListItem><asp:ListItem Value="2">Transfer Summary</asp:ListItem><asp:ListItem Value="3">Transfer Detail</asp:ListItem></asp:DropDownList></div>
        <div class="field"><span class="caption">From Branch</span><asp:DropDownList ID="ddlTransferFromBranchList" runat="server" Enabled="false" /></div>
        <div class="field"><span class="caption">To Branch</span><asp:DropDownList ID="ddlTransferToBranch" runat="server" Enabled="false" /></div>
        <div class="field"><span class="caption">Start Date</span><asp:TextBox ID="txtTransferStartDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <div class="field"><span class="caption">End Date</span><asp:TextBox ID="txtTransferEndDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <div class="field"><span class="caption">Voucher No</span><asp:TextBox ID="txtTransferVoucherNo" runat="server" /></div>
        <asp:Button ID="btnTransferPreview" runat="server" Text="Preview" OnClick="btnTransferPreview_Click" />
        <asp:Button ID="btnTransferRefresh" runat="server" Text="Refresh" OnClick="btnTransferRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelReturn" runat="server" HeaderText="Shop Return"><ContentTemplate>
        <asp:Image ID="Image6" runat="server" AlternateText="Shop Return" />
        <div class="field"><span class="caption">Report Type</span><asp:DropDownList ID="ddlReturnReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReturnReportType_SelectedIndexChanged">
            <asp:ListItem Value="1">Return Chalan</asp:ListItem><asp:ListItem Value="2">Return Summary</asp:ListItem><asp:ListItem Value="3">Return Detail</asp:ListItem></asp:DropDownList></div>
        <div class="field"><span class="caption">Chalan No</span><asp:TextBox ID="txtReturnChalanNo" runat="server" /></div>
        <div class="field"><span class="caption">Branch</span><asp:DropDownList ID="ddlReturnBranchList" runat="server" Enabled="false" /></div>
        <div class="field"><span class="caption">Start Date</span><asp:TextBox ID="txtReturnStartDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <div class="field"><span class="caption">End Date</span><asp:TextBox ID="txtReturnEndDate" runat="server" placeholder="yyyy-MM-dd" Enabled="false" /></div>
        <asp:Button ID="btnReturnPreview" runat="server" Text="Preview" OnClick="btnReturnPreview_Click" />
        <asp:Button ID="btnReturnRefresh" runat="server" Text="Refresh" OnClick="btnReturnRefresh_Click" />
    </ContentTemplate></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<h3>Sales</h3>
<div class="field"><span class="caption">From / To</span><asp:TextBox ID="txtFromDate" runat="server" placeholder="yyyy-MM-dd" /> <asp:TextBox ID="txtToDate" runat="server" placeholder="yyyy-MM-dd" /></div>
<div class="field"><span class="caption">Search</span><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button></div>
<asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
    <Columns>
        <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Invoice No"><ItemTemplate><asp:Label ID="lblInvoiceNo" runat="server" Text='<%# Eval("InvoiceNo") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="SaleDate" HeaderText="Date" />
        <asp:BoundField DataField="BranchName" HeaderText="Branch" />
        <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
        <asp:BoundField DataField="MobileNo" HeaderText="Mobile" />
        <asp:BoundField DataField="NetAmount" HeaderText="Net Amount" />
        <asp:BoundField DataField="PaidAmount" HeaderText="Paid" />
        <asp:BoundField DataField="CreditAmount" HeaderText="Credit" />
        <asp:BoundField DataField="MOP" HeaderText="Payment" />
        <asp:TemplateField HeaderText="Delete" Visible="false"><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" Visible="false" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Label ID="lblCount" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
