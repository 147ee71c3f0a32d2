/*
 * Opens an installment plan for a credit sale invoice and lists the user's branch installment
 * accounts in a searchable, paged grid. Find looks up the invoice through the sale repository and
 * fills the branch, customer and amount fields, and keeps the branch and customer ids in hidden
 * fields. Save depends on those hidden fields, so Find has to run first. Save then validates the
 * form, refuses invoices from another branch, builds an InstallmentMaster and inserts it,
 * redirecting to the same URL on success.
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
    public partial class InstallmentCreate : System.Web.UI.Page
    {

        #region All Variable
        /// <summary>
        /// A new repository is created each time data is needed, so none is shared across calls.
        /// </summary>
        private IInstallmentRepository objRepository;
        private InstallmentMaster provider;
        private Result oResult = new Result();
        private string script = string.Empty;
        string SystemUId = string.Empty;
        string UserBranchId = string.Empty;
        #endregion

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a logged-in user the request goes to the login page.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                // These values are kept untrimmed, and the branch id is later compared as an exact
                // string with the branch id from the invoice lookup.
                UserBranchId = Session["UserBranchId"].ToString();
            }
            // The grid is bound on first load only; search and paging rebind it on postback.
            if (!this.Page.IsPostBack)
            {
                PopulatedGvList("");
            }
        }
        #endregion

        #region PopulatedGvList
        private void PopulatedGvList(string searchText)
        {
            objRepository = new InstallmentRepository();
            DataTable dt = objRepository.GetBranchWiseInstallment(UserBranchId,searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            
            // For example, 7 rows give "Total 7 Row Found"; a null or empty result clears the
            // label.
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
            // The page index changes before the rebind, and the current search text is reused so
            // the filter holds across pages.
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

        /// <summary>
        /// Looks up the credit sale by the trimmed invoice number and fills the form from the first
        /// returned row; if no row comes back it shows a "does not exist" alert.
        /// </summary>
        protected void btnFind_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtInvoiceNo.Text))
            {
                script = "please enter invoice no!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;

            }

            ISaleRepository objSaleRepo = new SaleRepository();
            DataTable dt = objSaleRepo.GetCreditSaleByInvoice(txtInvoiceNo.Text.Trim());
            if (dt != null && dt.Rows.Count > 0)
            {
                // The invoice box is rewritten with the stored invoice number as returned by the
                // lookup.
                txtInvoiceNo.Text = dt.Rows[0]["InvoiceNo"].ToString();
                txtBranch.Text = dt.Rows[0]["BranchName"].ToString();
                hfBranchId.Value = dt.Rows[0]["BranchId"].ToString();

                // The customer text box holds display text with mobile and address joined in, so
                // the customer id is kept in the hidden field for saving.
                hfCustomerId.Value = dt.Rows[0]["CustomerId"].ToString();
                txtCustomerName.Text = dt.Rows[0]["Name"].ToString() + ", Mobile: " + dt.Rows[0]["Mobile"].ToString () +", Address: " + dt.Rows[0]["Address"].ToString();
                txtInvoiceDate.Text = dt.Rows[0]["SaleDate"].ToString();
                txtBillAmount.Text = dt.Rows[0]["NetAmount"].ToString();
                txtPaidAmount.Text = dt.Rows[0]["PaidAmount"].ToString();
                txtCreditAmount.Text = dt.Rows[0]["CreditAmount"].ToString();

                // The plan's start date defaults to the sale date, and Save parses this text back
                // into a date.
                txtStartDate.Text = dt.Rows[0]["SaleDate"].ToString();
               
                return;
            }

                // Reached only when the lookup returned no table or no rows.
                script = "invoice no does not exist!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);

            
        }

        #region IsValidForAction
        /// <summary>
        /// Checks run in order, and the first missing value shows an alert and returns false. The
        /// customer checks fail when Find has not filled the customer fields.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtInvoiceNo.Text))
            {
                script = "Please Enter Invoice No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            if (string.IsNullOrEmpty(txtCustomerName.Text))
            {
                script = "Customer Information Missing!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            if (string.IsNullOrEmpty(hfCustomerId.Value))
            {
                script = "Customer Information Missing!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            if (string.IsNullOrEmpty(txtInstallmentSize.Text))
            {
                script = "Installment Size Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false; 

            }
            if (string.IsNullOrEmpty(txtInstallmentAmount.Text))
            {
                script = "Installment Amount Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }

            if (string.IsNullOrEmpty(txtEndDate.Text))
            {
                script = "Installment Mature Date Required!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false; 

            }

            // Only invoices of the user's own branch can be turned into a plan; both values are
            // compared as plain strings.
            if (hfBranchId.Value != UserBranchId)
            {
                script = "Can not Posting Other Branch Sale Voucher";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            return true;
        }
        #endregion

        #region btnSave_Click
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new InstallmentMaster();
                    provider.InvoiceNo = txtInvoiceNo.Text.Trim();
                    // Numeric and date parses throw on bad text, and the catch below reports the
                    // exception message as an alert.
                    provider.BranchId = int.Parse(hfBranchId.Value);
                    provider.CustomerId = int.Parse(hfCustomerId.Value);
                    provider.BillAmount = decimal.Parse(txtBillAmount.Text);
                    provider.TotalPaidAmount = decimal.Parse(txtPaidAmount.Text);
                    provider.InstallmentSize = int.Parse(txtInstallmentSize.Text);
                    provider.InstallmentAmount = decimal.Parse(txtInstallmentAmount.Text);
                    provider.InstallmentMatureDate = DateTime.Parse(txtEndDate.Text);
                    provider.InstallmentOpeningDate = DateTime.Parse(txtStartDate.Text);
                    // A new plan starts with its last payment date equal to its opening date and
                    // with Status set to true.
                    provider.LastPaymentDate = provider.InstallmentOpeningDate;
                    provider.Status = true;
                    provider.CreateBy = Session["SystemUId"].ToString();
                    provider.CreateDate = DateTime.Now;

                    objRepository = new InstallmentRepository();
                    oResult = objRepository.Insert(provider);

                    // Success redirects to the same URL, which clears the form and shows the new
                    // account in the grid.
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {

                        // Quotes in the database error are replaced with spaces and the text is
                        // then JavaScript-encoded for the alert.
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
            // The redirect drops all entered values, including the hidden ids filled by Find.
            Response.Redirect(Request.RawUrl);
        }
        #endregion
    }
}
