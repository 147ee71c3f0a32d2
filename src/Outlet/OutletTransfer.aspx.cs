/*
 * Drives a branch-to-branch stock transfer form with a posting tab and a receive tab. On the
 * posting tab a user looks up products in their own branch's stock, builds a temporary list of
 * delivery quantities keyed by user and branch, picks a destination branch and saves a transfer
 * with status "P" from the session branch to that branch. On the receive tab the page lists what
 * GetPendingList returns for the session branch, each row with a nested detail grid, and lets the
 * user remove a detail line or receive or decline a whole transfer, reloading the list after each
 * success. Session values read in Page_Load key every repository call, and a fresh load clears the
 * temporary list and reloads the pending one.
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
    public partial class OutletTransfer : Page
    {
        #region "Global Variable"

        IXRARIO.INTERFACE.Interface.IBranchRepository objBranchRepository;
        IXRARIO.INTERFACE.Interface.IProductRepository objProductRepository;

        /// <summary>
        /// The transfer repository field serves both the save on the posting tab and every call on
        /// the receive tab; each handler assigns a new instance before use.
        /// </summary>
        IXRARIO.INTERFACE.Interface.ITransferTempRepository objTempRepository;
        IXRARIO.INTERFACE.Interface.ITransferRepository objRepository;
        
        IXRARIO.DAL.Transfer provider;
        /// <summary>
        /// Takes the result of each delete, save, remove, receive or decline; a false ResultState
        /// leads to an alert showing SqlError.
        /// </summary>
        IXRARIO.DAL.Gateway.Result oResult = new IXRARIO.DAL.Gateway.Result();

        string script = string.Empty;
        /// <summary>
        /// Filled from session in Page_Load before any handler runs; empty strings until then.
        /// </summary>
        string SystemUId = string.Empty, UserBranchId = string.Empty;

        #endregion

        #region "Initial"

        protected void Page_Load(object sender, EventArgs e)
        {
            #region " Authentication is required"

            // Without SystemUId the browser goes to the login page; otherwise both ids are re-read
            // on every request, and a missing UserBranchId entry makes ToString throw
            // NullReferenceException.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                UserBranchId = Session["UserBranchId"].ToString(); 
            }

            #endregion

            if (!Page.IsPostBack)
            {
                // First-load order: drop leftover temporary rows, fill the destination list,
                // default the date, then fill the receive tab; postbacks skip all of it so the
                // list being built and the chosen branch survive.
                DeleteTempData();
                PopulatedBranchList();

                // DateTime.Parse in btnSave_Click reads this yyyy-MM-dd text back.
                txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

                PopulatedPendingList();
            }
        }

        private void DeleteTempData()
        {
            objTempRepository = new TransferTempRepository();
            objTempRepository.DeleteByUserId(SystemUId, UserBranchId);
        }
        private void PopulatedBranchList()
        {
            objBranchRepository = new BranchRepository();
            // GetBranchList is given the session branch; the placeholder inserted at index 0 with
            // value "-1" is what IsValidForAction treats as no choice.
            ddlBranchlist.DataSource = objBranchRepository.GetBranchList(UserBranchId);
            ddlBranchlist.DataTextField = "BranchName";
            ddlBranchlist.DataValueField = "ID";
            ddlBranchlist.DataBind();
            ddlBranchlist.Items.Insert(0, new ListItem("Please Select Transfer Branch", "-1"));
            ddlBranchlist.SelectedIndex = 0;
        }

        #endregion

        #region "Button & Textbox Events"

        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                // Empty search text stops here; whitespace-only text passes and is trimmed into an
                // empty key.
                script = "please enter model no or barcode!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            objProductRepository = new ProductRepository();
            // Only the session branch's stock is searched; with several matches the first row
            // fills the form and its ID is kept in hfProductId for btnAdd_Click.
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
            // Clears the search box, hidden product id and all product and quantity fields; the
            // destination branch, date, narration and grid stay as they are.
            txtSearch.Text = hfProductId.Value = txtProductName.Text = txtBarCode.Text = txtModelNo.Text = txtBrandName.Text = txtGroupName.Text = txtStockQty.Text = txtCostPrice.Text = txtDeliveryQty.Text = string.Empty;
        }
        private DataRow GetSelectedStockRow()
        {
            // Repeats the search with the current text and returns the row whose ID equals
            // hfProductId, so stock and cost checks use fresh values; if the search box was
            // changed after searching and the id is no longer in the results, null stops
            // btnAdd_Click.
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
            objTempRepository = new TransferTempRepository();
            // Reloads the temporary rows for this user and branch on every call; footers must be
            // set before DataBind to show in this render.
            DataTable oDT = objTempRepository.GetDataTable(SystemUId, UserBranchId);
            gvList.DataSource = oDT;

            double qty = 0, totalamt = 0;
            // Totals cover every row returned, not just the shown page. Example: rows of Quantity
            // 1 and 4 with TotalPrice 20 and 1000 give "5" and "1,020.00" under an English-style
            // culture.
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
            // Rebinding is needed after the page change since the data source is not kept across
            // postbacks.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }
        private bool IsValidForAction()
        {
            // Checks stop at the first failure: placeholder still selected, destination equal to
            // the session branch, empty date, then an empty grid. Example: with session branch
            // "4", choosing the item whose value is "4" fails with "you can not transfer your own
            // branch!".
            if (ddlBranchlist.SelectedIndex == 0)
            {
                script = "please select transfer branch!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (ddlBranchlist.SelectedValue == UserBranchId)
            {
                script = "you can not transfer your own branch!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtDate.Text))
            {
                script = "please select transfer date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            // Counts the rows rendered on the grid's current page, which is zero when nothing has
            // been added.
            if (gvList.Rows.Count <= 0)
            {
                script = "no product found in datalist!";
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
            // A fresh request runs the first-load branch, deleting this user's temporary rows and
            // reloading both tabs.
            Response.Redirect(Request.RawUrl);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Checks stop at the first failure with an alert: search text, hidden product id, a
            // current stock row for that id, a whole positive quantity, then enough stock in that
            // row's BalanceQty.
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
            if (string.IsNullOrEmpty(txtDeliveryQty.Text))
            {
                script = "Please Enter Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            int qty;
            // TryParse rejects "abc" or "2.5", and 0 or negatives fail the second test. Example: 7
            // against a BalanceQty of 6 passes here and fails below with "Not Sufficient Stock!".
            if (!int.TryParse(txtDeliveryQty.Text.Trim(), out qty) || qty <= 0)
            {
                script = "Please Enter Valid Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            if (int.Parse(txtDeliveryQty.Text) > int.Parse(stockRow["BalanceQty"].ToString()))
            {
                script = "Not Sufficient Stock!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            #region "InsertTable temp Data"

            // Product id and cost price come from the re-read stock row, name and model number
            // from the text boxes; the row is keyed by SystemUId and the session branch so
            // PopulatedGvList and DeleteTempData find it.
            TransferTemp entity = new TransferTemp();
            entity.ProductId = int.Parse(stockRow["ID"].ToString());
            entity.ProductName = txtProductName.Text.Trim();
            entity.ModelNo = txtModelNo.Text.Trim();

            entity.Quantity = int.Parse(txtDeliveryQty.Text.Trim()); // delivery qty
            entity.CPU = decimal.Parse(stockRow["CPU"].ToString()); // cost price

            entity.UserId = SystemUId;
            entity.BranchId = int.Parse(UserBranchId);

            objTempRepository = new TransferTempRepository();
            objTempRepository.Insert(entity);

            #endregion
  
            PopulatedGvList();
            ClearTextBox();
        }
        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The button's NamingContainer is its GridViewRow, where lblID holds the temporary
            // row's id; a failed delete shows SqlError and the grid is rebound either way.
            Label lblID = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblID");

            if (!string.IsNullOrEmpty(lblID.Text))
            {
                objTempRepository = new TransferTempRepository();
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
                    #region "InsertTable Master"

                    // TransferFrom is always the session branch; TransferTo is the chosen item's
                    // value, which the checks above have kept off "-1" and off the session branch.
                    provider = new IXRARIO.DAL.Transfer();
                    provider.TransferFrom = int.Parse(UserBranchId); // loginned branch id
                    provider.TransferTo = int.Parse(ddlBranchlist.SelectedValue);
                    // Unparseable date text throws, and the catch below turns the message into an
                    // alert.
                    provider.TransferDate = DateTime.Parse(txtDate.Text);
                    provider.Narration = txtNarration.Text.Trim();

                    provider.Status = "P";
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;

                    objRepository = new TransferRepository();
                    oResult = objRepository.Insert(provider);

                    #endregion

                    if (oResult.ResultState)
                    {
                        // The fresh reload clears the temporary list and refreshes the pending
                        // list through Page_Load.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // JavaScriptStringEncode keeps quotes or line breaks in SqlError from
                        // breaking the alert string.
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

        #region "Pending Tab"
        /// <summary>
        /// Lists transfers pending for this branch; lblCount is emptied when none is left.
        /// </summary>
        private void PopulatedPendingList()
        {
            objRepository = new TransferRepository();
            // The grid is bound whatever comes back; the row check afterwards only sets lblCount.
            // Example: three pending rows give "Total 3 Pending Record Found".
            DataTable dt = objRepository.GetPendingList(UserBranchId);

            gvlistReceive.DataSource = dt;
            gvlistReceive.DataBind();

            if (dt != null && dt.Rows.Count > 0)
            {
                string count = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + count + " Pending Record Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }

        }
        protected void gvlistReceive_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The pending list is reloaded from the database for the new page, since its data is
            // not kept across postbacks.
            gvlistReceive.PageIndex = e.NewPageIndex;
            PopulatedPendingList();
        }
        protected void gvlistReceive_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Runs for each data row in every bind of gvlistReceive, so each row costs one
            // GetDetailById query; header, footer and pager rows are skipped. The key comes from
            // DataKeys at the row's index on the current page, and the row's nested gvDetail is
            // bound to those detail lines.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                string id = gvlistReceive.DataKeys[e.Row.RowIndex].Value.ToString();
                var gvDetail = e.Row.FindControl("gvDetail") as GridView;

                objRepository = new TransferRepository();
                DataTable dt = objRepository.GetDetailById(id);

                gvDetail.DataSource = dt;
                gvDetail.DataBind();
            }
        }
        protected void btnRemove_Click(object sender, ImageClickEventArgs e)
        {
            // lblDetailID is found in the nested detail row holding the button; on success the
            // whole pending list is rebound so both the outer and nested grids reflect the
            // removal.
            Label lblDetailID = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblDetailID");

            if (!string.IsNullOrEmpty(lblDetailID.Text))
            {
                objRepository = new TransferRepository();
                oResult = objRepository.DeleteTransferDetail(int.Parse(lblDetailID.Text));

                if (oResult.ResultState)
                {
                    PopulatedPendingList();
                    TabPanelReceive.Focus();
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }

            TabPanelReceive.Focus(); // tab focus
        }
        protected void btnReceived_Click(object sender, ImageClickEventArgs e)
        {
            // lblTRFID in the outer row gives the transfer id, passed with the session user to
            // ReceivedChalan; on success the pending list is reloaded, on failure SqlError is
            // shown and the list stays as it was.
            Label lblTRFID = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblTRFID");

            if (!string.IsNullOrEmpty(lblTRFID.Text))
            {
                int ChalanId = int.Parse(lblTRFID.Text);
                objRepository = new TransferRepository();
                oResult = objRepository.ReceivedChalan(ChalanId, SystemUId);


                if (oResult.ResultState)
                {
                    PopulatedPendingList();
                    TabPanelReceive.Focus();
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }

            }
        }
        protected void btnDecline_Click(object sender, ImageClickEventArgs e)
        {
            // Same flow as btnReceived_Click but calls DeclineChalan with the transfer id and
            // session user.
            Label lblTRFID = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblTRFID");

            if (!string.IsNullOrEmpty(lblTRFID.Text))
            {
                int ChalanId = int.Parse(lblTRFID.Text);
                objRepository = new TransferRepository();
                oResult = objRepository.DeclineChalan(ChalanId, SystemUId);

                if (oResult.ResultState)
                {
                    PopulatedPendingList();
                    TabPanelReceive.Focus();
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }

            }
        }

        #endregion
    }
}
