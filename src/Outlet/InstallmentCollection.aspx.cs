/*
 * Lists the user's branch installment accounts in a grid, with each row holding a nested grid of
 * its payments and a footer total. Selecting a row copies its figures into the form and keeps its
 * id in hfId across postbacks. Saving validates the form, checks that id against the branch list
 * again and posts one payment record, which can also close the account with a reason. Each request
 * needs the session user and branch values, and a successful save redirects to the same URL so the
 * grid and form reload.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Drawing;
using IXRARIO.DAL.Gateway;
using IXRARIO.DAL;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Outlet
{
    public partial class InstallmentCollection : System.Web.UI.Page
    {

        #region All Variable
        /// <summary>
        /// Each method that needs data creates a new repository here, so no connection or state is
        /// kept between calls.
        /// </summary>
        private IInstallmentRepository objRepository;
        private InstallmentDetail provider;
        private Result oResult = new Result();
        private string script = string.Empty;
        /// <summary>
        /// Filled from the session on every request, because a new page instance serves each
        /// request.
        /// </summary>
        string SystemUId = string.Empty;
        string UserBranchId = string.Empty;
        #endregion

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no logged-in user the request is sent to the login page, and no other work on
            // this page is meaningful.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString().Trim();
                UserBranchId = Session["UserBranchId"].ToString().Trim();
            }
            // The grid is bound only on first load; postbacks keep it through view state, and the
            // handlers rebind it when paging or searching.
            if (!this.Page.IsPostBack)
            {
                PopulatedGvList("");
                // The yyyy-MM-dd text is what DateTime.Parse reads back when the payment is saved.
                txtCollectionDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        #endregion

        #region PopulatedGvList
        private void PopulatedGvList(string searchText)
        {
            objRepository = new InstallmentRepository();
            // The first load and the branch check pass an empty search text, and search and paging
            // pass the trimmed search box.
            DataTable dt = objRepository.GetBranchWiseInstallment(UserBranchId, searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            
            // With 12 rows the label reads "Total 12 Row Found"; a null or empty table clears it.
            if (dt != null && dt.Rows.Count > 0)
            {
                string countTotalRow = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + countTotalRow + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }
        #endregion

        #region gvList_PageIndexChanging
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before rebinding, and the current search text is reused so
            // paging keeps the filter.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }
        #endregion

        #region btnSearch_ServerClick
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList(txtSearch.Text.Trim());
        }
        #endregion

        #region IsValidForAction
        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a browser alert and returns
        /// false, so only one message appears per click.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtInvoiceNo.Text))
            {
                script = "Please Select Invoice No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(hfId.Value))
            {
                script = "Please Select Invoice No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            // hfId comes back from the browser, so the id is matched against the user's branch
            // list before it is used.
            if (!IsBranchInstallment(hfId.Value))
            {
                script = "Please Select Invoice No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtCollectionAmount.Text))
            {
                script = "Collection Amount Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            if (string.IsNullOrEmpty(txtCollectionDate.Text))
            {
                script = "Collection Date Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            // A reason is required only when the account is being closed.
            if (chkClosing.Checked && string.IsNullOrEmpty(txtReason.Text))
            {
                script = "Installment Closing Reason Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the branch list with no search filter and scans for a row whose first grid key
        /// column equals the id, comparing trimmed strings; for example "42" matches a row whose
        /// key is 42. With no table or no key names defined on the grid it returns false.
        /// </summary>
        private bool IsBranchInstallment(string installmentId)
        {
            objRepository = new InstallmentRepository();
            DataTable dt = objRepository.GetBranchWiseInstallment(UserBranchId, "");
            if (dt == null || gvList.DataKeyNames == null || gvList.DataKeyNames.Length == 0)
            {
                return false;
            }
            string keyName = gvList.DataKeyNames[0];
            foreach (DataRow row in dt.Rows)
            {
                if (row[keyName].ToString().Trim() == installmentId.Trim())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region btnSave_Click
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new InstallmentDetail();

                    // A non-numeric id, amount or date throws here, and the catch below shows the
                    // exception message as an alert.
                    provider.InstallmentId = int.Parse(hfId.Value);
                    provider.InstallmentAmount = decimal.Parse(txtCollectionAmount.Text);
                    provider.PaymentDate = DateTime.Parse(txtCollectionDate.Text.Trim());
                    provider.CreateBy = Session["SystemUId"].ToString();
                    provider.CreateDate = DateTime.Now;
                    
                    bool closing = chkClosing.Checked == true ? true : false;

                    objRepository = new InstallmentRepository();
                    // The closing flag and the reason text go with the payment; the reason is sent
                    // even when closing is unchecked.
                    oResult = objRepository.InsertDetail(provider,closing, txtReason.Text);

                    if (oResult.ResultState)
                    {
                        // Success redirects to the same URL, which clears the form and rebinds the
                        // grid with the new payment.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {

                        // Single quotes in the database error become spaces, and the text is then
                        // JavaScript-encoded for the alert.
                        oResult.SqlError = oResult.SqlError.Replace("'", " ");
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Error!", script, true);

                    }
                }
            }
            catch (Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Error!", script, true);
            }


        }
        #endregion

        #region btnRefresh_Click
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloading through a redirect drops all posted form values and any selected row.
            Response.Redirect(Request.RawUrl);
        }
        #endregion

        /// <summary>
        /// The clicked image button's naming container is its grid row, so each template label is
        /// read from that row and copied into the form fields. hfId takes the row id for the save
        /// and branch check, and the save button and closing checkbox are enabled.
        /// </summary>
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow gvRow = (GridViewRow)((ImageButton)sender).NamingContainer;

            Label lblID = (Label)gvRow.FindControl("lblID");
            Label lblInvoiceNo = (Label)gvRow.FindControl("lblInvoiceNo");
            Label lblCustomerName = (Label)gvRow.FindControl("lblCustomerName");
            Label lblMobile = (Label)gvRow.FindControl("lblMobile");
            Label lblBillAmount = (Label)gvRow.FindControl("lblBillAmount");
            Label lblPaidAmount = (Label)gvRow.FindControl("lblPaidAmount");
            Label lblCreditAmount = (Label)gvRow.FindControl("lblCreditAmount");
            Label lblInstallmentAmount = (Label)gvRow.FindControl("lblInstallmentAmount");
            Label lblInstallmentSize = (Label)gvRow.FindControl("lblInstallmentSize");
            Label lblPaidInstallmentNo = (Label)gvRow.FindControl("lblPaidInstallmentNo");
            Label lblOpeningDate = (Label)gvRow.FindControl("lblOpeningDate");
            Label lblMatureDate = (Label)gvRow.FindControl("lblMatureDate");

            hfId.Value = lblID.Text;
            txtInvoiceNo.Text = lblInvoiceNo.Text;
            txtCustomerName.Text = lblCustomerName.Text;
            txtMobileNo.Text    = lblMobile.Text;
            txtStartDate.Text = lblOpeningDate.Text;
            txtEndDate.Text = lblMatureDate.Text;
            txtBillAmount.Text = lblBillAmount.Text;
            txtPaidAmount.Text = lblPaidAmount.Text;
            txtCreditAmount.Text = lblCreditAmount.Text;
            txtInstallmentAmount.Text = lblInstallmentAmount.Text;
            txtInstallmentSize.Text = lblInstallmentSize.Text;
            txtInstallmentPaidNo.Text = lblPaidInstallmentNo.Text;

            // The collection amount defaults to the scheduled installment amount but can be edited
            // before saving.
            txtCollectionAmount.Text = lblInstallmentAmount.Text;


            btnSave.Enabled = true;
            chkClosing.Enabled = true;
        }

        /// <summary>
        /// For every data row, loads that account's payments by its data key, binds them to the
        /// nested gvDetails grid and totals InstallmentAmount into the footer. This runs one query
        /// per row shown. Payments of 500 and 250.5 give a footer of 750.50, formatted with N2 in
        /// the current culture.
        /// </summary>
        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataKeys is indexed by the row's position, so the grid must define DataKeyNames
                // in its markup.
                string installmentId = gvList.DataKeys[e.Row.RowIndex].Value.ToString();
                GridView gvInvoiceDetails = e.Row.FindControl("gvDetails") as GridView;
                objRepository = new InstallmentRepository();
                DataTable dt = objRepository.GetInstallDetailById(installmentId);
                gvInvoiceDetails.DataSource = dt;


                double totalSum = 0;
                foreach (DataRow row in dt.Rows)
                {
                    totalSum += Convert.ToDouble(row["InstallmentAmount"]);
                }

                // Footer texts are set before DataBind so that the footer renders them.
                gvInvoiceDetails.Columns[3].FooterText = "Total Collection";
                gvInvoiceDetails.Columns[4].FooterText = totalSum.ToString("N2");

                gvInvoiceDetails.DataBind();
            }
        }

        protected void chkClosing_CheckedChanged(object sender, EventArgs e)
        {
            // The reason box is editable, with a white background, only while closing is checked;
            // otherwise it is disabled and beige.
            if (chkClosing.Checked == true)
            {
                txtReason.Enabled = true;
                txtReason.BackColor = Color.White;
            }
            else
            {
                txtReason.Enabled = false;
                txtReason.BackColor = Color.Beige;
            }
        }
    }
}
