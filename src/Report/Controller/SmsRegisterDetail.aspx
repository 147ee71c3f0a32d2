<%@ Page Title="SMS Register Detail" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SmsRegisterDetail.aspx.cs" Inherits="IXRARIO.WEB.Form.Report.Controller.SmsRegisterDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<h2>SMS Register Detail</h2>
<ajaxToolkit:TabContainer ID="TabContainer" runat="server">
    <ajaxToolkit:TabPanel ID="TabPanelSmsRegister" runat="server" HeaderText="SMS Register"><ContentTemplate>
        <div class="field"><span class="caption">From / To</span><asp:TextBox ID="txtStartDate" runat="server" placeholder="yyyy-MM-dd" /> <asp:TextBox ID="txtEndDate" runat="server" placeholder="yyyy-MM-dd" /></div>
        <div class="field"><span class="caption">Search</span><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button> <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" /></div>
        <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
            <Columns>
                <asp:BoundField DataField="SendDate" HeaderText="Date" />
                <asp:BoundField DataField="BranchName" HeaderText="Branch" />
                <asp:BoundField DataField="MobileNo" HeaderText="Mobile" />
                <asp:BoundField DataField="Funtion" HeaderText="Function" />
                <asp:BoundField DataField="Message" HeaderText="Message" />
                <asp:BoundField DataField="SendStatus" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblCount" runat="server" />
    </ContentTemplate></ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanelInstallment" runat="server" HeaderText="Installment Alert"><ContentTemplate>
        <asp:GridView ID="gvlistInstallment" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvlistInstallment_PageIndexChanging">
            <Columns>
                <asp:BoundField DataField="InvoiceNo" HeaderText="Invoice No" />
                <asp:BoundField DataField="BranchName" HeaderText="Branch" />
                <asp:BoundField DataField="CustomerName" HeaderText="Customer" />
                <asp:BoundField DataField="Mobile" HeaderText="Mobile" />
                <asp:BoundField DataField="InstallmentAmount" HeaderText="Installment" />
                <asp:BoundField DataField="PaymentCount" HeaderText="Paid" />
                <asp:BoundField DataField="InstallmentSize" HeaderText="Of" />
                <asp:BoundField DataField="DueAmount" HeaderText="Due Amount" />
                <asp:BoundField DataField="NextPaymentDate" HeaderText="Next Payment" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblInstalCount" runat="server" />
    </ContentTemplate></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
