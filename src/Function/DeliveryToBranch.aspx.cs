/*
 * Builds a pending delivery of central-stock products to one branch for the logged-in user.
 * btnSearch_ServerClick looks up each product, and btnAdd_Click checks the quantity against the
 * loaded stock balance and stores the line as a temp row keyed by SystemUId. PopulatedGvList
 * reloads those rows and the footer totals after every add, delete or page change. btnSave_Click
 * runs IsValidForAction, inserts a Delivery header with status "P" and redirects back to the page.
 * Only the first, non-postback load clears the user's temp rows, so each redirect starts a new,
 * empty list.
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
    public partial class DeliveryToBranch : System.Web.UI.Page
    {
        #region------Repository Object Initialization-------
        IBranchRepository objBranchRepository;
        IProductRepository objProductRepository;

        IDeliveryTempRepository objTempRepository;
        IDeliveryRepository objRepository;
        /// <summary>
        /// Holds the outcome of the last repository call; its ResultState decides between a
        /// redirect and an alert showing SqlError.
        /// </summary>
        private Result oResult = new Result();
        /// <summary>
        /// Filled from the session on every request; it is the filter for temp-row reads and
        /// deletes, and it is stamped as CreateBy on the saved delivery.
        /// </summary>
        private String SystemUId = string.Empty;
        private string script = string.Empty;
        #endregion

        #region-----PageLoad-----

        protected void Page_Load(object sender, EventArgs e)
        {
            #region--User Validation--
            // Without a session user the request goes to the login page; Response.Redirect with
            // one argument ends the response, so no handler below runs with an empty SystemUId.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            #endregion

            // Only on the first GET: postbacks keep the grid and inputs through view state, and
            // clearing temp rows there would wipe the list being built.
            if (!this.Page.IsPostBack)
            {
                // Drops temp rows left from an earlier unfinished visit by this user; this is also
                // what empties the list after btnClear_Click or a successful save redirects here.
                DeleteTempData();

                PopulatedBranchList();
                // Writes a yyyy-MM-dd string, which DateTime.Parse in btnSave_Click reads back.
                txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void DeleteTempData()
        {
            objTempRepository = new DeliveryTempRepository();
            objTempRepository.DeleteByUserId(SystemUId);
        }

        private void PopulatedBranchList()
        {

            objBranchRepository = new BranchRepository();
            ddlBranchlist.DataSource = objBranchRepository.GetDataTable("");
            ddlBranchlist.DataTextField = "BranchName";
            ddlBranchlist.DataValueField = "ID";
            ddlBranchlist.DataBind();
            // The placeholder at index 0 has value -1; IsValidForAction treats index 0 as no
            // branch chosen.
            ddlBranchlist.Items.Insert(0, new ListItem("Please Select Branch", "-1"));
            ddlBranchlist.SelectedIndex = 0;
        }

        #endregion
        #region---Button Events---

       
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            // Empty search text is stopped before any database call; whitespace-only text passes
            // and is trimmed to an empty key below.
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                script = "please enter model no or barcode!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            objProductRepository = new ProductRepository();

            System.Data.DataTable dt = objProductRepository.GetProductFromCentralStock(txtSearch.Text.Trim());

            // Only the first matching row is used. Its ID goes to the hidden field that
            // btnAdd_Click needs, BalanceQty fills the stock box that caps the delivery quantity,
            // and CPU and RPU become the temp row's prices.
            if (dt != null && dt.Rows.Count > 0)
            {
                hfProductId.Value = dt.Rows[0]["ID"].ToString();
                txtProductName.Text = dt.Rows[0]["ProductName"].ToString();
                txtBrandName.Text = dt.Rows[0]["BrandName"].ToString();
                txtGroupName.Text = dt.Rows[0]["GroupName"].ToString();
                txtBarCode.Text = dt.Rows[0]["BarCode"].ToString();
                txtModelNo.Text = dt.Rows[0]["ModelNo"].ToString();
                txtStockQty.Text = dt.Rows[0]["BalanceQty"].ToString();
                txtCostPrice.Text = dt.Rows[0]["CPU"].ToString();
                txtRetailPrice.Text = dt.Rows[0]["RPU"].ToString();
            }
            else
            {
                // Fields from an earlier successful search are left as they were.
                script = "product not exist!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
        }

        private void ClearTextBox()
        {
            // hfProductId is not reset here; the emptied search box is what marks that no product
            // is loaded.
            txtSearch.Text = txtProductName.Text = txtBarCode.Text = txtModelNo.Text = txtBrandName.Text = txtGroupName.Text = txtStockQty.Text =  txtCostPrice.Text = txtRetailPrice.Text = txtDeliveryQty.Text = string.Empty;
        }

        private void PopulatedGvList()
        {
            objTempRepository = new DeliveryTempRepository();
            DataTable dt = objTempRepository.GetDataTable(SystemUId);

            gvList.DataSource = dt;

            double totalDeliveryQty = 0;
            double totalPrice = 0;

            // Totals cover every temp row, not just the visible grid page. Example: rows with
            // Quantity 2 and 3 and TotalRPU 150.5 and 300 give footers 5 and 450.50, formatted N2
            // with the current culture's separators.
            foreach (DataRow dr in dt.Rows)
            {
                totalDeliveryQty += Convert.ToDouble(dr["Quantity"]);

                totalPrice += Convert.ToDouble(dr["TotalRPU"]);
            }

            // Footer text is set before DataBind so the footer row built during binding shows it;
            // indexes 2, 4 and 5 follow the column order in the grid markup.
            gvList.Columns[2].FooterText = "Grand Total";
            gvList.Columns[4].FooterText = totalDeliveryQty.ToString();
            gvList.Columns[5].FooterText = totalPrice.ToString("N2");

            gvList.DataBind();
        }

        #region --GridView Pageing--
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before rebinding, because the grid gets a fresh DataTable each
            // time and keeps no cached data.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }

        #endregion

        private bool IsValidForAction()
        {
            // Compares the session UserId, not SystemUId, with the admin name, trimming both
            // sides; only that account passes.
            if (Session["UserId"].ToString().Trim() != GlobalRepository.ADMIN_USER.Trim())
            {
                script = "Only Admin Can Posting Delivery Chalan!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            if (ddlBranchlist.SelectedIndex == 0)
            {
                script = "Please Select Branch!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            if (string.IsNullOrEmpty(txtDate.Text))
            {
                script = "Please Select Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            // Counts rows rendered in the grid, so an add or delete must already have bound the
            // temp list.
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
            // Reloads the page as a GET, which runs DeleteTempData and rebinds the branch list,
            // resetting the whole form.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // This check comes first because ClearTextBox leaves hfProductId filled; only the
            // empty search box shows that the last product was cleared.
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

            if (string.IsNullOrEmpty(txtDeliveryQty.Text))
            {
                script = "Please Enter Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            
            int qty;
            // TryParse rejects text like "2.5" or "abc", and the second test rejects 0 and
            // negatives such as -3.
            if (!int.TryParse(txtDeliveryQty.Text.Trim(), out qty) || qty <= 0)
            {
                script = "Please Enter Valid Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            // Example: a delivery of 5 against a stock box of 3 stops here, and 3 against 3
            // passes. The stock value is the one loaded by the last search, not re-read from the
            // database.
            if (int.Parse(txtDeliveryQty.Text) > int.Parse(txtStockQty.Text))
            {
                script = "Not Sufficient Stock!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }


            DeliveryTemp del = new DeliveryTemp();

            #region Common Property

            del.ProductId = int.Parse(hfProductId.Value.Trim());

            del.ProductName = txtProductName.Text.Trim();
            del.Quantity = int.Parse(txtDeliveryQty.Text.Trim());
            del.CPU = Convert.ToDecimal(txtCostPrice.Text.Trim());
            // Retail price stays 0 when its box is empty; a non-empty value is parsed with the
            // current culture.
            del.RPU = 0;

            if (!string.IsNullOrEmpty(txtRetailPrice.Text))
            {
                del.RPU = Convert.ToDecimal(txtRetailPrice.Text.Trim());
            }

            del.UserId = SystemUId;
            #endregion

            objTempRepository = new DeliveryTempRepository();

            // The insert result is not checked; the rebind that follows shows what the temp table
            // now holds.
            objTempRepository.Insert(del);

            PopulatedGvList();

            // Clearing after the rebind empties the inputs for the next product while the grid
            // keeps the added line.
            ClearTextBox();
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton ibtn = (ImageButton)sender;
            // The image button sits inside a grid row, so its NamingContainer is that row, and
            // FindControl returns that row's own lblID label holding the temp row id.
            GridViewRow gvRow = (GridViewRow)ibtn.NamingContainer;

            Label lblId = (Label)gvRow.FindControl("lblID");

            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objTempRepository = new DeliveryTempRepository();
                oResult = objTempRepository.Delete(int.Parse(lblId.Text));

                PopulatedGvList();
            }
        }

        Delivery provider;
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new Delivery();

                    provider.BranchId = int.Parse(ddlBranchlist.SelectedValue);
                    // DateTime.Parse throws on unreadable date text; the catch below shows that
                    // message as an alert.
                    provider.DeliveryDate = DateTime.Parse(txtDate.Text);
                    #region Common Property

                    provider.Narration = txtNarration.Text.Trim();
                    provider.Status = "P";
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    #endregion

                    objRepository = new DeliveryRepository();

                    oResult = objRepository.Insert(provider);


                    // Success redirects to the same URL, so the GET load clears this user's temp
                    // rows. Failure shows SqlError, JavaScript-encoded so that quotes in it cannot
                    // break the alert script.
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
        #endregion
    }
}
