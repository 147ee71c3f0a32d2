<%@ Page Title="Product Setup" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ProductSetup_.aspx.cs" Inherits="IXRARIO.WEB.Form.Setup.ProductSetup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<Triggers><asp:PostBackTrigger ControlID="btnUpload" /></Triggers>
<ContentTemplate>
    <h3>Product Setup</h3>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfFileName" runat="server" />
    <div class="field"><span class="caption">Supplier</span><asp:DropDownList ID="ddlSupplierList" runat="server" /></div>
    <div class="field"><span class="caption">Brand</span><asp:DropDownList ID="ddlBrandList" runat="server" /></div>
    <div class="field"><span class="caption">Group</span><asp:DropDownList ID="ddlGroupList" runat="server" /></div>
    <div class="field"><span class="caption">Product Name</span><asp:TextBox ID="txtProductName" runat="server" /></div>
    <div class="field"><span class="caption">Bar Code</span><asp:TextBox ID="txtBarCode" runat="server" /></div>
    <div class="field"><span class="caption">Model No</span><asp:TextBox ID="txtModelNo" runat="server" /></div>
    <div class="field"><span class="caption">Photo (png/jpeg, up to 1 MB)</span><asp:FileUpload ID="FileUploadPhoto" runat="server" accept="image/png,image/jpeg" /> <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" /> <asp:Label ID="labelPhoto" runat="server" /></div>
    <div class="field"><asp:Image ID="Imageprd" runat="server" ImageUrl="~/Product/Product.png" Height="136" AlternateText="Product photo" /></div>
    <div class="field"><span class="caption">Cost Price (CPU)</span><asp:TextBox ID="txtCpu" runat="server" /></div>
    <div class="field"><span class="caption">Sale Price (RPU)</span><asp:TextBox ID="txtRpu" runat="server" /></div>
    <div class="field"><span class="caption">Discount</span><asp:TextBox ID="txtDiscount" runat="server" /></div>
    <div class="field"><span class="caption">Active</span><asp:CheckBox ID="chkIsActive" runat="server" Checked="true" /></div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" Visible="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <div class="field"><asp:TextBox ID="txtSearch" runat="server" /> <button id="btnSearch" type="button" runat="server" onserverclick="btnSearch_ServerClick">Search</button> <asp:Label ID="lblCount" runat="server" /></div>
    <asp:GridView ID="gvList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanging="gvList_PageIndexChanging">
        <Columns>
            <asp:TemplateField HeaderText="Photo"><ItemTemplate><asp:Image ID="imgPhoto" runat="server" Height="40" ImageUrl='<%# "~/Product/" + (Eval("Photo").ToString() == "" ? "Product.png" : Eval("Photo")) %>' /><asp:Label ID="lblPhoto" runat="server" Text='<%# Eval("Photo") %>' Visible="false" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Product Name"><ItemTemplate><asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" /><asp:Label ID="lblProductName" runat="server" Text='<%# Eval("ProductName") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Bar Code"><ItemTemplate><asp:Label ID="lblBarCode" runat="server" Text='<%# Eval("BarCode") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Model No"><ItemTemplate><asp:Label ID="lblModelNo" runat="server" Text='<%# Eval("ModelNo") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Brand"><ItemTemplate><asp:Label ID="lblBrandId" runat="server" Text='<%# Eval("BrandId") %>' Visible="false" /><%# HttpUtility.HtmlEncode(Eval("BrandName")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Group"><ItemTemplate><asp:Label ID="lblGroupId" runat="server" Text='<%# Eval("GroupId") %>' Visible="false" /><%# HttpUtility.HtmlEncode(Eval("GroupName")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Supplier"><ItemTemplate><asp:Label ID="lblSupplierId" runat="server" Text='<%# Eval("SupplierId") %>' Visible="false" /><%# HttpUtility.HtmlEncode(Eval("SupplierName")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="CPU"><ItemTemplate><asp:Label ID="lblCPU" runat="server" Text='<%# Eval("CPU") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="RPU"><ItemTemplate><asp:Label ID="lblRPU" runat="server" Text='<%# Eval("RPU") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Discount"><ItemTemplate><asp:Label ID="lblDiscount" runat="server" Text='<%# Eval("Discount") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Active"><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSelect" runat="server" AlternateText="Select" OnClick="btnSelect_Click" /> <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
</ContentTemplate></asp:UpdatePanel>
</asp:Content>
