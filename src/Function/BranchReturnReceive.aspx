<%@ Page Title="Branch Return Receive" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="BranchReturnReceive.aspx.cs" Inherits="IXRARIO.WEB.Form.Function.BranchReturnReceive" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Branch Return Receive</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Image ID="Image01" runat="server" AlternateText="Loading..." Visible="false" />
            <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" PageSize="10"
                OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="OnRowDataBound">
                <Columns>
                    <asp:BoundField DataField="ChalanNo" HeaderText="Chalan No" />
                    <asp:BoundField DataField="BranchName" HeaderText="Branch" />
                    <asp:BoundField DataField="ReturnDate" HeaderText="Date" />
                    <asp:BoundField DataField="Narration" HeaderText="Narration" />
                    <asp:BoundField DataField="TotalQty" HeaderText="Quantity" />
                    <asp:TemplateField HeaderText="Lines">
                        <ItemTemplate>
                            <asp:GridView ID="gvDetails" runat="server" CssClass="grid" AutoGenerateColumns="false">
                                <Columns>
                                    <asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblDetailID" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate></asp:TemplateField>
                                    <asp:BoundField DataField="ProductName" HeaderText="Product" />
                                    <asp:BoundField DataField="ModelNo" HeaderText="Model No" />
                                    <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                                    <asp:BoundField DataField="CPU" HeaderText="Cost Price" DataFormatString="{0:N2}" />
                                    <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' />
                            <asp:ImageButton ID="btnReceived" runat="server" AlternateText="Received" OnClick="btnReceived_Click" />
                            <asp:ImageButton ID="btnDecline" runat="server" AlternateText="Decline" OnClick="btnDecline_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Label ID="lblCount" runat="server" />
            <asp:HiddenField ID="hfId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
