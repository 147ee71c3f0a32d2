<%@ Page Title="Outlet Transfer" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OutletTransfer.aspx.cs" Inherits="IXRARIO.WEB.Form.Outlet.OutletTransfer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Outlet Transfer</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <ajaxToolkit:TabContainer ID="TabContainer" runat="server">
                <ajaxToolkit:TabPanel ID="TabPanelPosting" runat="server" HeaderText="Transfer">
                    <ContentTemplate>
                    <div class="field"><span class="caption">Transfer To</span><asp:DropDownList ID="ddlBranchlist" runat="server" /></div>
                    <div class="field"><span class="caption">Date (yyyy-mm-dd)</span><asp:TextBox ID="txtDate" runat="server" /></div>
                    <div class="field"><span class="caption">Barcode / Model No</span><asp:TextBox ID="txtSearch" runat="server" />
                        <button id="btnSearch" runat="server" type="button" onserverclick="btnSearch_ServerClick">Search</button></div>
                    <asp:HiddenField ID="hfProductId" runat="server" />
                    <div class="field"><span class="caption">Product</span><asp:TextBox ID="txtProductName" runat="server" /></div>
                    <div class="field"><span class="caption">Brand</span><asp:TextBox ID="txtBrandName" runat="server" /></div>
                    <div class="field"><span class="caption">Group</span><asp:TextBox ID="txtGroupName" runat="server" /></div>
                    <div class="field"><span class="caption">Model No</span><asp:TextBox ID="txtModelNo" runat="server" /></div>
                    <div class="field"><span class="caption">Barcode</span><asp:TextBox ID="txtBarCode" runat="server" /></div>
                    <div class="field"><span class="caption">Stock Quantity</span><asp:TextBox ID="txtStockQty" runat="server" /></div>
                    <div class="field"><span class="caption">Cost Price</span><asp:TextBox ID="txtCostPrice" runat="server" /></div>
                    <div class="field"><span class="caption">Transfer Quantity</span><asp:TextBox ID="txtDeliveryQty" runat="server" /></div>
                    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
                    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
                        <Columns>
                            <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="ProductName" HeaderText="Product" />
                            <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
                            <asp:BoundField DataField="CPU" HeaderText="Cost Price" DataFormatString="{0:N2}" />
                            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                            <asp:BoundField DataField="TotalPrice" HeaderText="Total" DataFormatString="{0:N2}" />
                            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <div class="field"><span class="caption">Narration</span><asp:TextBox ID="txtNarration" runat="server" /></div>
                    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                    <asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TabPanelReceive" runat="server" HeaderText="Pending">
                    <ContentTemplate>
                        <asp:GridView ID="gvlistReceive" runat="server" CssClass="grid" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" PageSize="10"
                            OnPageIndexChanging="gvlistReceive_PageIndexChanging" OnRowDataBound="gvlistReceive_RowDataBound">
                            <Columns>
                                <asp:BoundField DataField="VoucherNo" HeaderText="Voucher No" />
                                <asp:BoundField DataField="FromBranch" HeaderText="From Branch" />
                                <asp:BoundField DataField="TransferDate" HeaderText="Date" />
                                <asp:BoundField DataField="Narration" HeaderText="Narration" />
                                <asp:BoundField DataField="TotalQty" HeaderText="Quantity" />
                                <asp:TemplateField HeaderText="Lines">
                                    <ItemTemplate>
                                        <asp:GridView ID="gvDetail" runat="server" CssClass="grid" AutoGenerateColumns="false">
                                            <Columns>
                                                <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblDetailID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
                                                <asp:BoundField DataField="ProductName" HeaderText="Product" />
                                                <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
                                                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                                                <asp:BoundField DataField="CPU" HeaderText="Cost Price" DataFormatString="{0:N2}" />
                                                <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnRemove" runat="server" AlternateText="Remove" OnClick="btnRemove_Click" /></ItemTemplate></asp:TemplateField>
                                            </Columns>
                                        </asp:GridView>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                        <asp:Label ID="lblTRFID" runat="server" Text='<%# Eval("ID") %>' />
                                        <asp:ImageButton ID="btnReceived" runat="server" AlternateText="Received" OnClick="btnReceived_Click" />
                                        <asp:ImageButton ID="btnDecline" runat="server" AlternateText="Decline" OnClick="btnDecline_Click" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <asp:Label ID="lblCount" runat="server" />
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:HiddenField ID="hfId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
