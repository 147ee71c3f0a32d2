/*
 * Builds a purchase chalan for one supplier and posts it as a pending purchase.
 * btnSearch_ServerClick finds a product by supplier and search key. btnAdd_Click stores it with
 * quantity and unit price as a temp row keyed by SystemUId, and PopulatedGvList rebinds those
 * rows, the footer totals and the hidden grand total. After the first add the supplier list is
 * locked. btnSave_Click validates, inserts a Purchase header with status "P" and the grand total,
 * then redirects so the first-load path clears the user's temp rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

using System.Data;


namespace IXRARIO.WEB.Form.Function
{
    public partial class PurchasePosting : System.Web.UI.Page
    {
        #region------Repository Object Initialization-------
        ISupplierRepository objSupplierRepository;
        IProductRepository objProductRepository;

        IPurchaseRepository objRepository;
        IPurchaseTempRepository objTempRepository;
        private Result oResult = new Result();
        private string script = string.Empty;
        private String SystemUId = string.Empty;
        #endregion

        #region-----PageLoad-----

        protected void Page_Load(object sender, EventArgs e)
        {
            #region--User Validation--
            // A missing session user is sent to login; the one-argument Redirect ends the response
            // before any handler runs.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            #endregion

            // Only on the first GET; clearing temp rows on a postback would empty the list being
            // built.
            if (!this.Page.IsPostBack)
            {
                // Removes temp rows from an earlier unfinished chalan by this user; it also runs
                // after btnClear_Click or a successful save, since both redirect here.
                DeleteTempData();

                PopulatedSupplierList();
                txtPurchaseDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private bool IsValidForAction()
        {

            // Compares the session UserId, not SystemUId, with the admin name exactly, without
            // trimming.
            if (Session["UserId"].ToString() != GlobalRepository.ADMIN_USER)
            {
                script = "Only Admin Can Posting Purchase Chalan!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            // Index 0 is the placeholder added by PopulatedSupplierList.
            if (ddlSupplierlist.SelectedIndex == 0)
            {
                script = "Please Select Supplier!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            if (string.IsNullOrEmpty(txtPurchaseDate.Text))
            {
                script = "Please Enter Purchase Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            // Rows exist only once PopulatedGvList has run, which also writes hfGrandTotal for the
            // save below.
            if (gvList.Rows.Count <= 0)
            {
                script = "No Product Found in DataList!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            return true;
        }
        #endregion

        #region---Button Events---
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    Purchase provider = new Purchase();

                    // A parse failure here or below is caught at the end and shown as an alert.
                    provider.PurchaseDate = DateTime.Parse(txtPurchaseDate.Text);
                    provider.ChalanNo = txtPurchaseChalan.Text.Trim();
                    provider.SupplierId = int.Parse(ddlSupplierlist.SelectedValue);
                    // The total comes from the hidden field written by PopulatedGvList, not from
                    // re-reading temp rows. Example: a grid total of 1200.5 is stored as "1200.5"
                    // and parsed back to 1200.5m.
                    provider.PurchaseTotal = Convert.ToDecimal(hfGrandTotal.Value);                   
                    #region Common Property

                    provider.Narration = txtNarration.Text.Trim();
                    provider.Status = "P";
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    #endregion

                    objRepository = new PurchaseRepository();

                    oResult = objRepository.Insert(provider);


                    // Success redirects to start a fresh chalan; failure shows the
                    // JavaScript-encoded SqlError.
                    if (oResult.ResultState == true)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                    }
                }
            }
            catch (Exception ex)
            {

                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // ClearTextBox nulls this hidden field, so a product must be searched again after each
            // add or refresh.
            if (string.IsNullOrEmpty(hfProductId.Value))
            {
                script = "Please Select Product!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            if (string.IsNullOrEmpty(txtPurchaseQty.Text))
            {
                script = "Please Enter Purchase Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            int qty;
            // Rejects non-integers like "2.5" and values of 0 or below.
            if (!int.TryParse(txtPurchaseQty.Text.Trim(), out qty) || qty <= 0)
            {
                script = "Please Enter Valid Purchase Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            // Only emptiness is checked here; non-numeric text makes Convert.ToDecimal below
            // throw.
            if (string.IsNullOrEmpty(txtUnitPrice.Text))
            {
                script = "Please Enter Unit Price!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            PurchaseTemp temp = new PurchaseTemp();

            temp.ProductId = int.Parse(hfProductId.Value);
            // The name is copied from the text box, so it holds what the last search filled in.
            temp.ProductName = txtProduct.Text.Trim();
            temp.UnitPrice = Convert.ToDecimal(txtUnitPrice.Text);
            temp.Quantity = int.Parse(txtPurchaseQty.Text);
            temp.UserId = SystemUId;

            objTempRepository = new PurchaseTempRepository();

            objTempRepository.Insert(temp);

            PopulatedGvList();

            ClearTextBox();

            // Locks the supplier once a line exists, because searches filter by this supplier and
            // the saved header carries this one SupplierId.
            ddlSupplierlist.Enabled = false;
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            ClearTextBox();
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ibtn = (ImageButton)sender;
            // The clicked button's NamingContainer is its grid row, where lblID holds the temp row
            // id.
            GridViewRow gvRow = (GridViewRow)ibtn.NamingContainer;

            Label lblId = (Label)gvRow.FindControl("lblID");

            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objTempRepository = new PurchaseTempRepository();
                oResult = objTempRepository.Delete(int.Parse(lblId.Text));

                PopulatedGvList();
            }

        }

        private void PopulatedGvList()
        {
            objTempRepository = new PurchaseTempRepository();
            // Reads this user's temp rows; called after every add, delete and page change.
            DataTable dt = objTempRepository.GetDataTable(SystemUId);

            gvList.DataSource = dt;

            double totalPurchaseQty = 0;
            double totalPrice = 0;

            // Totals span every temp row, not only the shown page. Example: Quantity 2 and 5 with
            // TotalPrice 40 and 125.5 give footers 7 and 165.50, and hfGrandTotal gets "165.5".
            foreach (DataRow dr in dt.Rows)
            {
                totalPurchaseQty += Convert.ToDouble(dr["Quantity"]);

                totalPrice += Convert.ToDouble(dr["TotalPrice"]);
            }

            // Indexes 3, 4 and 6 follow the grid markup's column order; they are set before
            // DataBind so the footer row uses them.
            gvList.Columns[3].FooterText = "Grand Total";
            gvList.Columns[4].FooterText = totalPurchaseQty.ToString();
            gvList.Columns[6].FooterText = totalPrice.ToString("N2");

            gvList.DataBind();

            // Uses the default ToString, not N2, so Convert.ToDecimal in btnSave_Click reads it
            // back without group separators.
            hfGrandTotal.Value = totalPrice.ToString();
        }

        #region --GridView Pageing--

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page is set before rebinding because the grid keeps no cached data source.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }

        #endregion
        
        private void DeleteTempData()
        {
            objTempRepository = new PurchaseTempRepository();
            objTempRepository.DeleteByUserId(SystemUId);
        }

        private void PopulatedSupplierList()
        {
            objSupplierRepository = new SupplierRepository();
            ddlSupplierlist.DataSource = objSupplierRepository.GetDataTable("");
            ddlSupplierlist.DataTextField = "Name";
            ddlSupplierlist.DataValueField = "ID";
            ddlSupplierlist.DataBind();
            ddlSupplierlist.Items.Insert(0, new ListItem("Please Select Supplier", "-1"));
            ddlSupplierlist.SelectedIndex = 0;
        }

        private void ClearTextBox()
        {
            txtSearch.Text = txtBarCode.Text = txtProduct.Text = txtModelNo.Text = txtBrandName.Text = txtGroupName.Text = txtPurchaseQty.Text = txtUnitPrice.Text = string.Empty;
            hfProductId.Value = null;
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Reloads as a GET, clearing temp rows, re-enabling the supplier list and resetting
            // every box.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                script = "please enter model no or barcode!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            objProductRepository = new ProductRepository();

            // The lookup is limited to the chosen supplier; while the placeholder is selected, -1
            // is passed.
            int supplierId = int.Parse(ddlSupplierlist.SelectedValue.Trim());
            string key = txtSearch.Text.Trim();

            ProductInfo pro = objProductRepository.GetBySuplierBarcode(supplierId, key);

            if (pro != null)
            {
                hfProductId.Value = pro.ID.ToString();
                txtProduct.Text = pro.ProductName;
                txtBarCode.Text = pro.BarCode;
                txtModelNo.Text = pro.ModelNo;
                // BrandInfo and GroupInfo are dereferenced directly, so a found product must come
                // back with both filled.
                txtBrandName.Text = pro.BrandInfo.BrandName;
                txtGroupName.Text = pro.GroupInfo.GroupName;
                // Cost price is shown with two decimals, so 12.5 becomes "12.50", and the user can
                // overwrite it before adding.
                txtUnitPrice.Text = string.Format("{0:0.00}", pro.CPU);
            }
            else
            {
                // A failed lookup clears every product field and resets the product id, so no
                // stale product can be added.
                ClearTextBox();

                script = "product not exist!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                
            }

        }
        #endregion
       
    }
}
