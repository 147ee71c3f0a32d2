/*
 * Drives a branch stock-return form. A user looks up a product held in their own branch's stock,
 * adds return quantities to a temporary list, and then saves a return record for the branch with
 * status "P". Page_Load reads the session user and branch before any button handler runs, and
 * those values key every repository call on the page. The temporary rows are stored through the
 * repository, keyed by user and branch, and are not held in page state. A fresh (non-postback)
 * load deletes them, so both Clear and a successful Save reset the form by redirecting to the same
 * URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE;
using IXRARIO.DAL;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Outlet
{
    public partial class OutletReturn : Page
    {
        #region "Global Variable"

        /// <summary>
        /// Each repository field is assigned a new instance right before each use and only holds
        /// the latest one; Web Forms builds a new page object per request, so none of these fields
        /// carries anything between requests.
        /// </summary>
        IXRARIO.INTERFACE.Interface.IBranchRepository objBranchRepository;
        IXRARIO.INTERFACE.Interface.IProductRepository objProductRepository;

        IXRARIO.INTERFACE.Interface.IShopReturnTempRepository objTempRepository;
        IXRARIO.INTERFACE.Interface.IShopReturnRepository objRepository;
        
        IXRARIO.DAL.ShopReturn provider;
        /// <summary>
        /// Holds the outcome of the latest delete or save; handlers test ResultState and show
        /// SqlError when it is false.
        /// </summary>
        IXRARIO.DAL.Gateway.Result oResult = new IXRARIO.DAL.Gateway.Result();

        string script = string.Empty;
        /// <summary>
        /// Filled from session in Page_Load on every request; they are empty strings until then, so
        /// handlers rely on Page_Load running first.
        /// </summary>
        string SystemUId = string.Empty, UserBranchId = string.Empty, UserId = string.Empty;

        #endregion

        #region "Initial"

        protected void Page_Load(object sender, EventArgs e)
        {
            #region " Authentication is required"

            // A missing SystemUId sends the browser to the login page; the other two session
            // entries are read only in the else branch, and ToString on a missing one throws
            // NullReferenceException.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                UserId = Session["UserId"].ToString();
                UserBranchId = Session["UserBranchId"].ToString();
            }

            #endregion

            if (!Page.IsPostBack)
            {
                // Only on the first GET: leftover temporary rows for this user and branch are
                // deleted so the grid starts empty; postbacks skip this or the list being built
                // would be lost.
                DeleteTempData();
                PopulatedBranchList();

                // The yyyy-MM-dd text is read back later by DateTime.Parse in btnSave_Click.
                txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void DeleteTempData()
        {
            objTempRepository = new ShopReturnTempRepository();
            objTempRepository.DeleteByUserId(SystemUId, UserBranchId);
        }
        private void PopulatedBranchList()
        {
            objBranchRepository = new BranchRepository();
            // An empty filter is passed to GetDataTable; the selection is then pinned to the
            // session branch and the list disabled, and IsValidForAction still re-checks the
            // selected value against that branch.
            ddlBranchlist.DataSource = objBranchRepository.GetDataTable("");
            ddlBranchlist.DataTextField = "BranchName";
            ddlBranchlist.DataValueField = "ID";
            ddlBranchlist.DataBind();
            ddlBranchlist.SelectedValue = UserBranchId;
            ddlBranchlist.Enabled = false;
        }

        #endregion

        #region "Button Events"
        
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            // IsNullOrEmpty lets whitespace-only text through; it is trimmed before being used as
            // the search key.
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                script = "please enter model no or barcode!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            objProductRepository = new ProductRepository();
            // Searches only the session branch's stock; when several rows match, the first one
            // fills the form and its ID goes into hfProductId for btnAdd_Click.
            DataTable oDT = objProductRepository.GetProductFromBranchStock(UserBranchId, txtSearch.Text.Trim());

            if (oDT != null && oDT.Rows.Count > 0)
            {
                hfProductId.Value = oDT.Rows[0]["ID"].ToString();

                txtProductName.Text = oDT.Rows[0]["ProductName"].ToString();
                txtBrandName.Text = oDT.Rows[0]["BrandName"].ToString();
                txtGroupName.Text = oDT.Rows[0]["GroupName"].ToString();
                txtBarCode.Text = oDT.Rows[0]["BarCode"].ToString();
                txtModelNo.Text = oDT.Rows[0]["ModelNo"].ToString();
                txtStockQty.Text = oDT.Rows[0]["BalanceQty"].ToString();
                txtCostPrice.Text = oDT.Rows[0]["CPU"].ToString(); // CPU
            }
            else
            {
                script = "product not exist!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
            }
        }
        private void ClearTextBox()
        {
            // Resets the search box, hidden product id and every product and quantity field in one
            // chained assignment; the grid, date and narration are left untouched.
            txtSearch.Text = hfProductId.Value = txtProductName.Text = txtBarCode.Text = txtModelNo.Text = txtBrandName.Text = txtGroupName.Text = txtStockQty.Text = txtCostPrice.Text = txtReturnQty.Text = string.Empty;
        }
        private DataRow GetSelectedStockRow()
        {
            // Re-runs the same stock search with the current search text instead of trusting the
            // read-only text boxes, so quantity and cost checks use fresh stock. The row must also
            // match hfProductId: if the search box was edited after the last search and the new
            // results lack that id, null is returned and btnAdd_Click stops.
            objProductRepository = new ProductRepository();
            DataTable oDT = objProductRepository.GetProductFromBranchStock(UserBranchId, txtSearch.Text.Trim());
            if (oDT == null)
                return null;

            foreach (DataRow dr in oDT.Rows)
            {
                if (dr["ID"].ToString() == hfProductId.Value.Trim())
                    return dr;
            }
            return null;
        }
        private void PopulatedGvList()
        {
            objTempRepository = new ShopReturnTempRepository();
            // Reloads this user's temporary rows on every call; footers are set before DataBind so
            // the totals appear in this render.
            DataTable oDT = objTempRepository.GetDataTable(SystemUId, UserBranchId);
            gvList.DataSource = oDT;

            double qty = 0, totalamt = 0;
            // Sums every row of the table, not only the visible page. Example: Quantity 2 and 3
            // with TotalPrice 100 and 250.5 give footers "5" and "350.50"; N2 also adds group
            // separators for the current culture.
            foreach (DataRow dr in oDT.Rows)
            {
                qty += Convert.ToDouble(dr["Quantity"]);
                totalamt += Convert.ToDouble(dr["TotalPrice"]);
            }
            gvList.Columns[2].FooterText = "Grand Total";
            gvList.Columns[4].FooterText = qty.ToString();
            gvList.Columns[5].FooterText = totalamt.ToString("N2");

            gvList.DataBind();
        }
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is rebound from the database after the page change, because its data source
            // is not kept across postbacks.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }
        private bool IsValidForAction()
        {
            // The list is disabled and pinned in PopulatedBranchList, so this fails only if the
            // posted selection differs from the session branch.
            if (ddlBranchlist.SelectedValue != UserBranchId)
            {
                script = "Branch ID Mismatch!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            if (string.IsNullOrEmpty(txtDate.Text))
            {
                script = "Please Select Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            // Counts the rows rendered on the grid's current page, which is zero when the
            // temporary list is empty.
            if (gvList.Rows.Count <= 0)
            {
                script = "No Product Found in DataList!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            return true;
        }
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            ClearTextBox();
        }
        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Reloading the URL as a fresh request runs Page_Load's first-load branch, which
            // deletes this user's temporary rows and resets every field.
            Response.Redirect(Request.RawUrl);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Checks stop at the first failure with an alert: search text, hidden product id, a
            // current stock row for that id, a whole positive quantity, then enough stock.
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                script = "Please Select Product!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            if (string.IsNullOrEmpty(hfProductId.Value))
            {
                script = "Please Select Product!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            DataRow stockRow = GetSelectedStockRow();
            if (stockRow == null)
            {
                script = "Please Select Product!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            if (string.IsNullOrEmpty(txtReturnQty.Text))
            {
                script = "Please Enter Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            int qty;
            // TryParse rejects text such as "abc" or "1.5", and 0 or negatives fail the second
            // test. Example: 5 against a BalanceQty of 3 passes here but fails below with "Not
            // Sufficient Stock!".
            if (!int.TryParse(txtReturnQty.Text.Trim(), out qty) || qty <= 0)
            {
                script = "Please Enter Valid Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            if (int.Parse(txtReturnQty.Text) > int.Parse(stockRow["BalanceQty"].ToString()))
            {
                script = "Not Sufficient Stock!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            #region "Insert temp Data"

            // Product id and cost price come from the re-read stock row, while name and model
            // number come from the text boxes; the row is keyed by SystemUId and the session
            // branch, the same keys PopulatedGvList and DeleteTempData use.
            ShopReturnTemp entity = new ShopReturnTemp();
            entity.ProductId = int.Parse(stockRow["ID"].ToString());
            entity.ProductName = txtProductName.Text.Trim();
            entity.ModelNo = txtModelNo.Text.Trim();

            entity.Quantity = int.Parse(txtReturnQty.Text.Trim()); // delivery qty
            entity.CPU = decimal.Parse(stockRow["CPU"].ToString()); // cost price

            entity.UserId = SystemUId;
            entity.BranchId = int.Parse(UserBranchId); // user branch

            objTempRepository = new ShopReturnTempRepository();
            objTempRepository.Insert(entity);

            #endregion

            PopulatedGvList();
            // Fields are cleared after the rebind so the next product starts from an empty search.
            ClearTextBox();
        }
        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The image button sits in a grid row, so its NamingContainer is that GridViewRow;
            // lblID in the same row holds the temporary row's id.
            Label lblID = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblID");

            if (!string.IsNullOrEmpty(lblID.Text))
            {
                objTempRepository = new ShopReturnTempRepository();
                // A failed delete is shown; the grid is rebound either way.
                oResult =  objTempRepository.Delete(int.Parse(lblID.Text));
                if (!oResult.ResultState)
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }

                PopulatedGvList();
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    #region "Save Master"

                    // Builds the master return from the session branch, the entered date and
                    // narration, with status "P" and the session user as creator.
                    provider = new ShopReturn();
                    provider.BranchId = int.Parse(UserBranchId);
                    // Text that DateTime.Parse cannot read throws, and the catch below shows the
                    // message in an alert.
                    provider.ReturnDate = DateTime.Parse(txtDate.Text);
                    provider.Narration = txtNarration.Text.Trim();

                    provider.Status = "P";
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;

                    objRepository = new ShopReturnRepository();
                    oResult = objRepository.Insert(provider);

                    #endregion

                    if (oResult.ResultState)
                    {
                        // The redirect reloads the page fresh, which clears the temporary list
                        // through Page_Load.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // SqlError is escaped with JavaScriptStringEncode so quotes or line breaks
                        // in it cannot break the alert string; the fixed alert texts elsewhere
                        // need no escaping.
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

        #endregion
    }
}
