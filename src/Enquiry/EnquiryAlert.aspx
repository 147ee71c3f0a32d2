<%@ Page Title="Enquiry Alert" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="EnquiryAlert.aspx.cs" Inherits="IXRARIO.WEB.Form.Enquiry.EnquiryAlert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Enquiry Alert</h2>
    <asp:HiddenField ID="hfId" runat="server" /><asp:HiddenField ID="hfCustomerId" runat="server" />
    <div class="field"><span class="caption">Mobile</span><asp:TextBox ID="txtMobile" runat="server" />
        <button id="btnFindCustomer" runat="server" type="button" onserverclick="btnFindCustomer_ServerClick">Find Customer</button></div>
    <div class="field"><span class="caption">Customer Name</span><asp:TextBox ID="txtCustomerName" runat="server" /></div>
    <div class="field"><span class="caption">Email</span><asp:TextBox ID="txtEmail" runat="server" /></div>
    <div class="field"><span class="caption">Address</span><asp:TextBox ID="txtAddress" runat="server" /></div>
    <div class="field"><span class="caption">Enquiry Date (yyyy-mm-dd)</span><asp:TextBox ID="txtEnruiryDate" runat="server" /></div>
    <div class="field"><span class="caption">Marketing Executive</span><asp:DropDownList ID="ddlExcutive" runat="server" /></div>
    <div class="field"><span class="caption">Alert Date (yyyy-mm-dd)</span><asp:TextBox ID="txtAlertDate" runat="server" /></div>
    <div class="field"><span class="caption">Product</span><asp:TextBox ID="txtProduct" runat="server" /></div>
    <div class="field"><span class="caption">Conversation</span><asp:TextBox ID="txtConversation" runat="server" /></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Button ID="btnUpdate" runat="server" Text="Update" Visible="false" OnClick="btnUpdate_Click" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field">From (yyyy-mm-dd) <asp:TextBox ID="txtStartDate" runat="server" /> To <asp:TextBox ID="txtEndDate" runat="server" />
        <asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" PageSize="20"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /> <asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" />
                <asp:Label ID="lblCustID" runat="server" Text='<%# Eval("CustomerId") %>' Visible="false" /><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("Email") %>' Visible="false" />
                <asp:Label ID="lblAddress" runat="server" Text='<%# Eval("Address") %>' Visible="false" /><asp:Label ID="lblExecutiveId" runat="server" Text='<%# Eval("ExecutiveId") %>' Visible="false" />
                <asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' Visible="false" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Customer"><ItemTemplate><asp:Label ID="lblName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Mobile"><ItemTemplate><asp:Label ID="lblMobileNo" runat="server" Text='<%# Eval("MobileNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Enquiry Date"><ItemTemplate><asp:Label ID="lblEnquiryDate" runat="server" Text='<%# Eval("EnquiryDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="ExecutiveName" HeaderText="Executive" />
            <asp:TemplateField HeaderText="Alert Date"><ItemTemplate><asp:Label ID="lblAlertDate" runat="server" Text='<%# Eval("AlertDate") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Product"><ItemTemplate><asp:Label ID="lblProduct" runat="server" Text='<%# Eval("Product") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Last Conversation"><ItemTemplate><asp:Label ID="lblLastSpeech" runat="server" Text='<%# Eval("LastSpeech") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Conversations"><ItemTemplate>
                <asp:GridView ID="gvDetails" runat="server" CssClass="grid" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="CreateDate" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                        <asp:BoundField DataField="SpeechBy" HeaderText="By" />
                        <asp:BoundField DataField="Conversation" HeaderText="Conversation" />
                    </Columns>
                </asp:GridView>
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
