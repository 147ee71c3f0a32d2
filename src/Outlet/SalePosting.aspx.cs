/*
 * Runs a branch sale counter. Products go into a cart held in a temporary sale table keyed by the
 * session's branch id and user id, and a confirmed sale is posted, printed as a PDF invoice and
 * the cart emptied. On first load, the cart rows for that branch and user are deleted.
 * btnSearch_ServerClick fills the entry fields and the hidden product id and cost from branch
 * stock; btnAdd_Click validates and inserts a cart row; PopulatedGvList rebinds the grid with
 * footer totals. btnSave_Click validates, recomputes totals from the stored cart rows, inserts the
 * sale, prints the invoice, deletes the cart rows and resets the form. A customer lookup by mobile
 * number stores the customer id that credit sales require.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.WEB.Form.Report.Controller;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXRARIO.WEB.Form.Outlet
{
    public partial class SalePosting : System.Web.UI.Page
    {
        /// <summary>
        /// Each use creates a new repository; these fields hold only the latest instance.
        /// </summary>
        private IProductRepository objProductRepository;
        private ICustomerRepository objCustomerRepository;
        private ISaleTempRepository objTempRepository;
        private ISaleRepository objRepository;
        private Result oResult = new Result();
        private string script = string.Empty;
        /// <summary>
        /// Reloaded from session on every request; SystemUId and UserBranchId together select this
        /// user's cart rows in every temp-table call.
        /// </summary>
        private string SystemUId = string.Empty;
        private string UserBranchId = string.Empty;
        private string UserBranchName = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                // Response.Redirect with one argument ends the response, so the session reads
                // below do not run for a signed-out user.
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                UserBranchId = Session["UserBranchId"].ToString();
                UserBranchName = Session["UserBranchName"].ToString();
            }
            if (!this.Page.IsPostBack)
            {
                // Clearing on first load makes the cart start empty, so rows left by the same user
                // at the same branch are not counted in this sale.
                DeleteTempData();
                // This yyyy-MM-dd text is what DateTime.Parse reads back in btnSave_Click.
                txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                lblSaleBranch.Text = UserBranchName;
            }
        }

        private void DeleteTempData()
        {
            objTempRepository = new SaleTempRepository();
            // Removes every temp row that matches this branch and user pair.
            objTempRepository.DeleteByUserId(UserBranchId, SystemUId);
        }

        #region Grid

        private void PopulatedGvList()
        {
            objTempRepository = new SaleTempRepository();
            // Reads the whole cart rather than one page, so the footer totals cover all rows even
            // when the grid is paged.
            DataTable dt = objTempRepository.GetDataTable(UserBranchId, SystemUId);
            gvList.DataSource = dt;

            //Calculate Footer Total
            double TotalQty = 0;
            double TotalRpu = 0;
            double TotalCpu = 0;
            // Sums as double for display only; GetCartTotals recomputes the saved totals as
            // decimal. Example: rows with Quantity 2, TotalRpu 150 and Quantity 1, TotalRpu 75.5
            // give footer "3" and "225.50" and txtTotalAmt "225.5".
            foreach (DataRow row in dt.Rows)
            {
                TotalQty += Convert.ToDouble(row["Quantity"]);
                TotalRpu += Convert.ToDouble(row["TotalRpu"]);
                TotalCpu += Convert.ToDouble(row["TotalCpu"]);
            }
            // Footer text must be set before DataBind, and indexes 4 to 6 must follow the grid's
            // column order.
            gvList.Columns[4].FooterText = "Total";
            gvList.Columns[5].FooterText = TotalQty.ToString();
            gvList.Columns[6].FooterText = TotalRpu.ToString("N2");

            txtTotalAmt.Text = TotalRpu.ToString();
            // The cost total is not displayed; it is kept only in hfTotalCost.
            hfTotalCost.Value = TotalCpu.ToString();
            gvList.DataBind();
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The cart is read again for the new page, because the grid's DataSource is not kept
            // between requests.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }

        #endregion

        #region Event

        private void ClearTextBox()
        {
            // Clears only the product entry fields and the product hidden values; the cart,
            // customer and payment fields keep their values.
            txtSearch.Text = txtProductName.Text = txtModelNo.Text = txtBarCode.Text = txtGroupName.Text = txtStockQty.Text = txtRetailPrice.Text = txtSaleQty.Text = string.Empty;
            hfProductId.Value = null;
            hfProductCpu.Value = null;
            txtSearch.Focus();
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
            // Searches this branch's stock with the trimmed search text; if several rows match,
            // only the first is used.
            DataTable dt = objProductRepository.GetProductFromBranchStock(UserBranchId, txtSearch.Text.Trim());
            if (dt != null && dt.Rows.Count > 0)
            {
                // The hidden product id and cost set here are what btnAdd_Click reads when it
                // builds the cart row.
                hfProductId.Value = dt.Rows[0]["ID"].ToString();
                txtProductName.Text = dt.Rows[0]["ProductName"].ToString();
                txtGroupName.Text = dt.Rows[0]["GroupName"].ToString();
                txtBarCode.Text = dt.Rows[0]["BarCode"].ToString();
                txtModelNo.Text = dt.Rows[0]["ModelNo"].ToString();
                txtStockQty.Text = dt.Rows[0]["BalanceQty"].ToString();
                txtRetailPrice.Text = dt.Rows[0]["RPU"].ToString();
                hfProductCpu.Value = dt.Rows[0]["CPU"].ToString();
            }
            else
            {
                script = "product not in stock!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The checks run in order, and the first failure shows an alert and stops the add.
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
            if (string.IsNullOrEmpty(txtRetailPrice.Text))
            {
                script = "Please Enter Sale Price!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            if (string.IsNullOrEmpty(txtSaleQty.Text))
            {
                script = "Please Enter Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }

            int qty;
            // TryParse rejects non-numeric text, and the second test rejects 0 and negatives, so
            // "0" or "-2" never reach the stock check.
            if (!int.TryParse(txtSaleQty.Text.Trim(), out qty) || qty <= 0)
            {
                script = "Please Enter Valid Delivery Quantity!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            // Compares against the stock shown by the last search. Example: with stock 5, a
            // quantity of 5 passes and 6 is rejected.
            if (int.Parse(txtSaleQty.Text) > int.Parse(txtStockQty.Text))
            {
                script = "Not Sufficient Stock!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            SaleTemp model = new SaleTemp();
            // Price and cost are read back from page fields, so the cart row gets the values the
            // search filled in, plus any price typed into txtRetailPrice.
            model.BranchId = decimal.Parse(UserBranchId);
            model.ProductId = int.Parse(hfProductId.Value.Trim());
            model.ProductName = txtProductName.Text.Trim();
            model.ModelNo = txtModelNo.Text.Trim();
            model.Quantity = int.Parse(txtSaleQty.Text.Trim());
            model.RPU = decimal.Parse(txtRetailPrice.Text.Trim());
            model.CPU = decimal.Parse(hfProductCpu.Value);
            model.UserId = SystemUId;
            objTempRepository = new SaleTempRepository();
            // The row is stored first, then the grid and totals are rebuilt from the table, then
            // the entry fields are cleared for the next product.
            objTempRepository.Insert(model);
            PopulatedGvList();
            ClearTextBox();
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            ClearTextBox();
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // lblID is in the cart row; on success the grid rebinds in place without a redirect,
            // so the customer and payment fields are kept.
            Label lblId = (Label)((ImageButton)sender).NamingContainer.FindControl("lblID");
            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objTempRepository = new SaleTempRepository();
                oResult = objTempRepository.Delete(int.Parse(lblId.Text));
                if (oResult.ResultState)
                {
                    PopulatedGvList();
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Redirecting starts a fresh GET, so the first-load path deletes this user's cart rows
            // and resets the date.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Multiplier that turns the discount-to-sale ratio into a percentage.
            int percentFactor = 100;
            try
            {
                // IsValidForAction shows its own alert on failure, so nothing else happens here
                // when it returns false.
                if (IsValidForAction())
                {
                    Sale model = new Sale();
                    model.BranchId = decimal.Parse(UserBranchId);
                    // hfCustomerId is set only by a successful customer lookup; otherwise
                    // CustomerId keeps the value Sale starts with.
                    if (!string.IsNullOrEmpty(hfCustomerId.Value))
                    {
                        model.CustomerId = int.Parse(hfCustomerId.Value);
                    }
                    // Keeps at most the first 11 characters. After a lookup, txtMobile holds
                    // "mobile-name", so an 11-digit number is left on its own; shorter text is
                    // kept whole.
                    model.MobileNo = txtMobile.Text.Trim().Substring(0, Math.Min(11, txtMobile.Text.Trim().Length));
                    model.SaleDate = DateTime.Parse(txtDate.Text.Trim());
                    decimal cartSaleTotal;
                    decimal cartCostTotal;
                    // Totals come from the stored cart rows rather than txtTotalAmt, so the saved
                    // amounts match the temp table.
                    GetCartTotals(out cartSaleTotal, out cartCostTotal);
                    model.TotalCostAmount = cartCostTotal;
                    model.TotalSaleAmount = cartSaleTotal;
                    model.TotalDiscAmount = decimal.Parse(txtDiscountAmt.Text.Trim());
                    // Example: a discount of 25 on a sale total of 500 gives 25 * 100 / 500 = 5. A
                    // sale total of 0 raises DivideByZeroException, which the catch below shows as
                    // an alert.
                    model.DiscPercent = (model.TotalDiscAmount * percentFactor) / model.TotalSaleAmount;
                    // Example: 500 - 25 = 475. Paid and credit amounts are taken as typed and are
                    // not checked against this here.
                    model.NetAmount = model.TotalSaleAmount - model.TotalDiscAmount;
                    model.PaidAmount = decimal.Parse(txtPaidAmt.Text.Trim());
                    model.CreditAmount = decimal.Parse(txtCreditAmt.Text.Trim());
                    // Status is 1 exactly when the credit amount is positive; otherwise it stays
                    // 0.
                    model.PaymentStatus = 0;
                    if (model.CreditAmount > 0)
                    {
                        model.PaymentStatus = 1;
                    }
                    model.MOP = ddlPaymentType.SelectedValue.Trim();
                    model.Narration = txtNarration.Text.Trim();
                    model.CreateBy = SystemUId;
                    model.CreateDate = DateTime.Now;
                    objRepository = new SaleRepository();
                    string invoice = string.Empty;
                    // The repository fills invoice through ref, and the value is used only after a
                    // successful insert.
                    oResult = objRepository.Insert(model, ref invoice);
                    if (oResult.ResultState)
                    {
                        // The voucher is printed while the invoice number is still at hand. If
                        // printing throws, the catch shows an alert and the clearing steps after
                        // it are skipped, so the cart rows remain.
                        PrintSaleVoucher(invoice);
                        ClearTextBox();
                        DeleteTempData();
                        ResetCashCounter();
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
                // Parse failures in the date or amount fields also end up here as an alert with
                // the exception message.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        private void GetCartTotals(out decimal totalSale, out decimal totalCost)
        {
            // Both totals stay 0 when the table is null or has no rows.
            totalSale = 0;
            totalCost = 0;
            objTempRepository = new SaleTempRepository();
            DataTable dt = objTempRepository.GetDataTable(UserBranchId, SystemUId);
            if (dt == null)
            {
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                totalSale += Convert.ToDecimal(row["TotalRpu"]);
                totalCost += Convert.ToDecimal(row["TotalCpu"]);
            }
        }

        private void ResetCashCounter()
        {
            // Binding null empties the grid to match the cart rows that were just deleted.
            gvList.DataSource = null;
            gvList.DataBind();
            txtDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtSearch.Text = txtMobile.Text = txtTotalAmt.Text = txtDiscountAmt.Text = txtNetAmt.Text = txtPaidAmt.Text = txtCreditAmt.Text = string.Empty;
            hfTotalCost.Value = null;
            hfCustomerId.Value = null;
            // Returns the payment type list to its first option.
            ddlPaymentType.SelectedIndex = 0;
        }

        private void PrintSaleVoucher(string invoice)
        {
            // Declared outside the try so that finally can close and dispose it whenever it was
            // created.
            ReportDocument report = null;
            try
            {
                report = new ReportDocument();
                IReportRepository objReportRepository = new ReportRepository();
                DataTable InvoiceDt = objReportRepository.GetInvoiceDetail(invoice);
                report.Load(Server.MapPath("~/Form/Report/Creport/CRSaleInvoice.rpt"));
                // When the invoice has no rows, nothing is exported and no popup opens.
                if (InvoiceDt.Rows.Count > 0)
                {                
                    ICompanyRepository objCompanyRepository = new CompanyRepository();
                    // The header parameters come from the company profile with id 1.
                    CompanyProfile objCompany = objCompanyRepository.GetByID(1);

                    report.SetDataSource(InvoiceDt);
                    report.SetParameterValue("@Company", objCompany.Name);
                    report.SetParameterValue("@Address", objCompany.Address);
                    report.SetParameterValue("@Email", objCompany.Email);
                    report.SetParameterValue("@Mobile", objCompany.Mobile);
                    report.SetParameterValue("@Website", objCompany.Website);
                    report.SetParameterValue("@PrintBy",Session["UserFullName"].ToString());
                    report.SetParameterValue("@Branch", "");

                    // The name combines the user id, "_inv_" and a timestamp down to milliseconds,
                    // so exports by the same user get distinct files unless two fall in the same
                    // millisecond.
                    string fileName = SystemUId + "_inv_" + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string Filepath = (Server.MapPath("~/RDownload/") + fileName);
                    report.ExportToDisk(ExportFormatType.PortableDocFormat, Filepath);

                    string winName = "popUp";
                    string features = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";
                    // The popup URL carries the file's physical path as pdfPath, with backslashes
                    // turned into forward slashes.
                    string createScript = "var popup=window.open('../Report/Controller/FormShowReport.aspx?pdfPath=" + Filepath.Replace("\\", "/") + "','" + winName + "','" + features + "')";
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", createScript, true);

                    report.Close();
                    report.Dispose();
                }
            }
            finally
            {
                // Also runs when Load, SetDataSource or the export throws.
                if (report != null)
                {
                    report.Close();
                    report.Dispose();
                }
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Returns true only when every check passes; the first failing check registers its alert
        /// and returns false.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "Please Enter Customer Mobile!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtDate.Text))
            {
                script = "Please Enter Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtTotalAmt.Text))
            {
                script = "Please Enter Total Amount!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtPaidAmt.Text))
            {
                script = "Please Enter Paid Amount!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            // The credit text must parse as a decimal; empty or non-numeric text throws, and
            // btnSave_Click's catch shows it. A positive credit requires the customer id set by
            // btnFindCustomer_ServerClick.
            if (decimal.Parse(txtCreditAmt.Text) > 0)
            {
                if(string.IsNullOrEmpty(hfCustomerId.Value))
                {
                    script = "Customer must register before credit sale";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return false;
                }
            }

            // Rows.Count counts only the rows on the current grid page, so any non-empty page
            // passes.
            if (gvList.Rows.Count <= 0)
            {
                script = "No Product Found in DataList!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }


        #endregion

        protected void btnFindCustomer_ServerClick(object sender, EventArgs e)
        {            
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "please enter mobile no!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            objCustomerRepository = new CustomerRepository();
            // The lookup uses the mobile text exactly as entered, without trimming.
            CustomerInfo objCustomer = objCustomerRepository.GetByMobileNo(txtMobile.Text);
            // An ID of 0 is treated as no customer found.
            if (objCustomer.ID != 0)
            {
                hfCustomerId.Value = objCustomer.ID.ToString();
                // Replaces the input with "mobile-name"; btnSave_Click's 11-character cut later
                // drops the name part.
                txtMobile.Text = objCustomer.Mobile.Trim()+"-"+objCustomer.Name.ToString();
            }
            else
            {
                // Clearing the id stops a customer found earlier from staying attached after a
                // failed lookup.
                hfCustomerId.Value = null;
                script = "customer does not registerd!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
            }
        }
    }
}
