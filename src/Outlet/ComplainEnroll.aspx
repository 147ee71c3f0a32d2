<%@ Page Title="Complain Enroll" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ComplainEnroll.aspx.cs" Inherits="IXRARIO.WEB.Form.Outlet.ComplainEnroll" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <h2>Complain Enroll</h2>
    <asp:HiddenField ID="hfId" runat="server" /><asp:HiddenField ID="hfCustomerId" runat="server" />
    <div class="field"><span class="caption">Complain Date (yyyy-mm-dd)</span><asp:TextBox ID="txtComplainDate" runat="server" /></div>
    <div class="field"><span class="caption">Complain No</span><asp:TextBox ID="txtComplainNo" runat="server" /></div>
    <div class="field"><span class="caption">Customer Mobile</span><asp:TextBox ID="txtMobile" runat="server" />
        <button id="btnFindCustomer" runat="server" type="button" onserverclick="btnFindCustomer_ServerClick">Find Customer</button></div>
    <div class="field"><span class="caption">Customer Name</span><asp:TextBox ID="txtCustomerName" runat="server" /></div>
    <div class="field"><span class="caption">Address</span><asp:TextBox ID="txtAddress" runat="server" /></div>
    <div class="field"><span class="caption">Invoice No</span><asp:TextBox ID="txtInvoice" runat="server" />
        <button id="btnFindInvoice" runat="server" type="button" onserverclick="btnFindInvoice_ServerClick">Find Invoice</button></div>
    <div class="field"><span class="caption">Invoice Date (yyyy-mm-dd)</span><asp:TextBox ID="txtInvoiceDate" runat="server" /></div>
    <asp:GridView ID="gvInvoice" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvInvoice_PageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Product"><ItemTemplate><asp:Label ID="lblProduct" runat="server" Text='<%# Eval("ProductName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Model No"><ItemTemplate><asp:Label ID="lblModelNo" runat="server" Text='<%# Eval("ModelNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Quantity"><ItemTemplate><asp:Label ID="lblQuantity" runat="server" Text='<%# Eval("Quantity") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Price"><ItemTemplate><asp:Label ID="lblPrice" runat="server" Text='<%# Eval("Price") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div class="field"><span class="caption">Product</span><asp:TextBox ID="txtProductName" runat="server" /></div>
    <div class="field"><span class="caption">Model No</span><asp:TextBox ID="txtProductModel" runat="server" /></div>
    <div class="field"><span class="caption">Quantity</span><asp:TextBox ID="txtQuantity" runat="server" /></div>
    <div class="field"><span class="caption">Net Price</span><asp:TextBox ID="txtNetPrice" runat="server" /></div>
    <div class="field"><span class="caption">Status</span><asp:DropDownList ID="ddlStatus" runat="server">
        <asp:ListItem Value="1">Received</asp:ListItem><asp:ListItem Value="2">In Service</asp:ListItem><asp:ListItem Value="3">Solved</asp:ListItem><asp:ListItem Value="4">Delivered</asp:ListItem></asp:DropDownList></div>
    <div class="field"><span class="caption">Remarks</span><asp:TextBox ID="txtRemarks" runat="server" /></div>
    <div class="field"><span class="caption">Problem</span><asp:TextBox ID="txtProblem" runat="server" /></div>
    <div id="divService" runat="server" visible="false" class="field"><span class="caption">Solution</span><asp:TextBox ID="txtSolution" runat="server" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnUpdate" runat="server" Text="Update" Visible="false" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field">From (yyyy-mm-dd) <asp:TextBox ID="txtStartDate" runat="server" /> To <asp:TextBox ID="txtEndDate" runat="server" />
        <asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnChoice" runat="server" AlternateText="Select" OnClick="btnChoice_Click" />
                <asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" /><asp:Label ID="lblCustomerId" runat="server" Text='<%# Eval("CustomerId") %>' Visible="false" />
                <asp:Label ID="lblAddress" runat="server" Text='<%# Eval("Address") %>' Visible="false" /><asp:Label ID="lblInvoiceDate" runat="server" Text='<%# Eval("InvoiceDate") %>' Visible="false" />
                <asp:Label ID="lblProductModel" runat="server" Visible="false" /><asp:Label ID="lblQuantity" runat="server" Text='<%# Eval("Quantity") %>' Visible="false" />
                <asp:Label ID="lblSolution" runat="server" Text='<%# Eval("Solution") %>' Visible="false" /><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' Visible="false" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Complain No"><ItemTemplate><asp:Label ID="lblComplainNo" runat="server" Text='<%# Eval("ComplainNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="lblComplainDate" runat="server" Text='<%# Eval("ComplainDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="BranchName" HeaderText="Branch" />
            <asp:TemplateField HeaderText="Customer"><ItemTemplate><asp:Label ID="lblName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile"><ItemTemplate><asp:Label ID="lblMobileNo" runat="server" Text='<%# Eval("MobileNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Invoice"><ItemTemplate><asp:Label ID="lblInvoice" runat="server" Text='<%# Eval("Invoice") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Product"><ItemTemplate><asp:Label ID="lblProductDetail" runat="server" Text='<%# Eval("ProductDetail") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Price"><ItemTemplate><asp:Label ID="lblPrice" runat="server" Text='<%# Eval("Price") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Problem"><ItemTemplate><asp:Label ID="lblProblem" runat="server" Text='<%# Eval("Problem") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Remarks" HeaderText="Remarks" />
            <asp:BoundField DataField="StatusName" HeaderText="Status" />
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
