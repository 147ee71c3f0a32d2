/*
 * Runs the outlet complaint screen. The user finds a registered customer by mobile number, looks
 * up a sale invoice and picks one of its lines, then saves a complaint with a freshly generated
 * number; the complaint is stored through ComplainRepository and printed as a PDF receipt. The
 * lower grid lists complaints in a date window, limited to the user's branch unless the user is an
 * admin. Choosing a listed row loads it back into the form, where only remarks, solution and
 * status can be updated. The hidden fields hfCustomerId and hfId carry the chosen customer and
 * complaint across postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

using System.Data;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.REPOSITORY.Interface;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.WEB.Form.Outlet
{
    public partial class ComplainEnroll : System.Web.UI.Page
    {
        /// <summary>
        /// Shared message buffer: each validation branch writes its alert text here before
        /// registering it as a startup script.
        /// </summary>
        string script = string.Empty;
        /// <summary>
        /// Set from the session on every request in Page_Load, then used as CreateBy, LastModifyBy
        /// and the PDF file name prefix.
        /// </summary>
        string SystemUId = string.Empty;
        /// <summary>
        /// Rebuilt on each save or update; holds the complaint handed to the repository.
        /// </summary>
        private ComplainRegister provider;
        private IXRARIO.INTERFACE.Interface.IComplainRepository objRepository;
        /// <summary>
        /// Receives the Insert or Update outcome; ResultState decides between the success path and
        /// showing SqlError.
        /// </summary>
        private Result oResult = new Result();

        /// <summary>
        /// Without a SystemUId in session the user is sent to the login page. On the first GET
        /// only, a complaint number is generated, the date defaults to today as yyyy-MM-dd and the
        /// list loads with no search text; postbacks keep control values from view state instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }

            if (!IsPostBack)
            {
                GenerateComplainNo();
                txtComplainDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                PopulatedGvList("");
            }
        }

        /// <summary>
        /// Builds a prefix of "CMP", the current user's branch code and the two-digit year, so
        /// branch code B01 gives "CMPB01" followed by the year's last two digits. It then asks
        /// GenerateTextCode for the next code on ComplainRegister.ComplainNo, passing that prefix
        /// and the argument "4". UserBranchId in session must parse as an integer.
        /// </summary>
        private void GenerateComplainNo()
        {
            IBranchRepository br = new BranchRepository();
            BranchProfile branch = br.GetByID(int.Parse(Session["UserBranchId"].ToString()));
            string cNoPre = "CMP"+branch.BranchCode+DateTime.Now.ToString("yy");
            txtComplainNo.Text = new GlobalRepository().GenerateTextCode("ComplainRegister", "ComplainNo", "4", cNoPre);
        }

        /// <summary>
        /// Rebinds the complaint grid for a date window and the given search text. When both date
        /// boxes are filled, both must parse, otherwise an alert is shown and the grid is left as
        /// it was; when either box is empty, the window is the last seven days up to today.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            string branch = string.Empty;
            string fdate = string.Empty, tdate = string.Empty;
            if (!string.IsNullOrEmpty(txtStartDate.Text) && !string.IsNullOrEmpty(txtEndDate.Text))
            {
                DateTime sDate, eDate;
                if (!DateTime.TryParse(txtStartDate.Text.Trim(), out sDate) || !DateTime.TryParse(txtEndDate.Text.Trim(), out eDate))
                {
                    script = "Please Enter Valid Date!";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                // Dates go to the repository as day, abbreviated month name and four-digit year,
                // so the month text follows the server's current culture.
                fdate = sDate.ToString("ddMMMyyyy");
                tdate = eDate.ToString("ddMMMyyyy");
            }
            else
            {
                fdate = DateTime.Now.AddDays(-7).ToString("ddMMMyyyy");
                tdate = DateTime.Now.ToString("ddMMMyyyy");
            }
            // Admin and super admin users get branch "0" instead of a branch id; every other user
            // is limited to their own UserBranchId.
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER) {
                branch = "0";
            }
            else {
                branch = Session["UserBranchId"].ToString();
            }

            objRepository = new ComplainRepository();
            DataTable dt = objRepository.GetDataTable(searchText,branch, fdate, tdate);
            gvList.DataSource = dt;
            gvList.DataBind();
            // The count label is emptied rather than showing zero when nothing matches or the
            // table is null.
            if (dt != null && dt.Rows.Count > 0)
            {
                var grtotalRow = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + grtotalRow + " Complain Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }

        /// <summary>
        /// The grid keeps no data source between postbacks, so the new page index is set first and
        /// the list is queried again with the current search text and date boxes.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList(txtSearch.Text.Trim());
        }


        /// <summary>
        /// Looks up the customer by the typed mobile number. A returned ID of 0 means not
        /// registered: hfCustomerId is cleared, so IsValidForAction refuses to save until a
        /// registered customer is found.
        /// </summary>
        protected void btnFindCustomer_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "please enter mobile no!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            ICustomerRepository objCustomerRepository = new CustomerRepository();
            
            CustomerInfo objCustomer = objCustomerRepository.GetByMobileNo(txtMobile.Text);
            if (objCustomer.ID != 0)
            {
                hfCustomerId.Value = objCustomer.ID.ToString();
                txtCustomerName.Text = objCustomer.Name.Trim();
                txtMobile.Text = objCustomer.Mobile.Trim();
                txtAddress.Text = objCustomer.Address.Trim();
            }
            else
            {
                hfCustomerId.Value = null;
                script = "customer does not registerd! please register first!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
            }
        }
        protected void btnFindInvoice_ServerClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtInvoice.Text))
            {
                script = "please enter invoice no to find!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            PopulatedGvInvoice();
        }
        /// <summary>
        /// Clears the invoice grid first, so a lookup with no rows leaves it empty instead of
        /// showing the previous invoice. On a hit, the invoice date comes from the first row's
        /// SaleDate and its box is locked. The footer total sums Price over every row of the table,
        /// not only the visible page; prices 1200 and 350.5 give 1,550.50 under the N2 format.
        /// Footer columns 3 and 4 are positions in the grid markup.
        /// </summary>
        private void PopulatedGvInvoice()
        {
            gvInvoice.DataSource = null;
            gvInvoice.DataBind();
            ISaleRepository objSale = new SaleRepository();
            DataTable dt = objSale.GetByInvoice(txtInvoice.Text.Trim());
            if (dt.Rows.Count > 0)
            {
                txtInvoiceDate.Text = DateTime.Parse(dt.Rows[0]["SaleDate"].ToString()).ToString("yyyy-MM-dd");
                gvInvoice.DataSource = dt;
                double total= 0;
                foreach (DataRow r in dt.Rows)
                {
                    total += Convert.ToDouble(r["Price"]);
                }
                gvInvoice.Columns[3].FooterText = "Total";
                gvInvoice.Columns[4].FooterText = total.ToString("N2");

                gvInvoice.DataBind();
                txtInvoiceDate.Enabled = false;
            }
        }
        /// <summary>
        /// Re-runs the invoice query from txtInvoice for the new page, since the grid keeps no data
        /// source between postbacks.
        /// </summary>
        protected void gvInvoice_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvInvoice.PageIndex = e.NewPageIndex;
            PopulatedGvInvoice();
        }
        /// <summary>
        /// The clicked image button's NamingContainer is its GridViewRow, so that row's template
        /// labels can be found by ID and copied into the product, model, quantity and price boxes.
        /// </summary>
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow gvr = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblPro = (Label)gvr.FindControl("lblProduct");
            Label lblMdl = (Label)gvr.FindControl("lblModelNo");
            Label lblQty = (Label)gvr.FindControl("lblQuantity");
            Label lblPrc = (Label)gvr.FindControl("lblPrice");
            txtProductName.Text = lblPro.Text;
            txtProductModel.Text = lblMdl.Text;
            txtQuantity.Text = lblQty.Text;
            txtNetPrice.Text = lblPrc.Text;
        }

        /// <summary>
        /// Checks required fields in a fixed order and stops at the first gap, so the user sees one
        /// alert per click. Quantity, price and invoice date are not required here; btnSave_Click
        /// parses them only when they are filled.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(hfCustomerId.Value))
            {
                script = "Please Choose Customer!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtMobile.Text))
            {
                script = "Please Choose Customer!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtComplainDate.Text))
            {
                script = "Please Select Complain Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtInvoice.Text))
            {
                script = "Please Enter Invoice No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtProductName.Text))
            {
                script = "Please Enter Product Name!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtProblem.Text))
            {
                script = "Please Enter Problem Detail!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a new complaint from the form and inserts it. Any parse failure, such as a
        /// non-numeric quantity or price, or any exception from the repository or the report is
        /// caught and shown as an alert, with the message JavaScript-encoded.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new ComplainRegister();
                    // Each complaint gets a new upper-case GUID string as its ID.
                    provider.ID = Guid.NewGuid().ToString().ToUpper();
                    provider.BranchId =int.Parse(Session["UserBranchId"].ToString());
                    provider.ComplainDate = DateTime.Parse(txtComplainDate.Text);
                    // The number is regenerated just before saving, so the stored ComplainNo is
                    // computed at save time rather than taken from the first page load.
                    GenerateComplainNo();
                    provider.ComplainNo = txtComplainNo.Text.Trim();
                    provider.CustomerId = int.Parse(hfCustomerId.Value);
                    provider.Invoice = txtInvoice.Text;
                    if (!string.IsNullOrEmpty(txtInvoiceDate.Text))
                    {
                        provider.InvoiceDate = DateTime.Parse(txtInvoiceDate.Text);
                       
                    }
                    provider.ProductDetail = txtProductName.Text.Trim();
                    if (!string.IsNullOrEmpty(txtQuantity.Text))
                    {
                        provider.Quantity = int.Parse(txtQuantity.Text);
                    }
                    if (!string.IsNullOrEmpty(txtNetPrice.Text))
                    {
                        provider.Price = decimal.Parse(txtNetPrice.Text);
                       
                    }
                    
                    provider.Problem = txtProblem.Text;
                    provider.Remarks = txtRemarks.Text.Trim();
                    // New complaints always start with status 1.
                    provider.Status =1;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;

                    objRepository = new ComplainRepository();
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // The receipt prints before ClearTextBox because clearing regenerates
                        // txtComplainNo. If PrintComplain throws, the catch below reports it after
                        // the insert has already succeeded, and the form is not cleared.
                        PrintComplain(txtComplainNo.Text.Trim());
                        ClearTextBox();
                        PopulatedGvList("");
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
        /// <summary>
        /// Returns the form to new-entry state. It empties the customer, invoice, product and
        /// service fields and both hidden ids, resets the date to today and the status to its first
        /// item, empties the invoice grid and fetches a fresh complaint number.
        /// </summary>
        private void ClearTextBox()
        {
            txtCustomerName.Text = txtMobile.Text = txtAddress.Text =
                txtInvoice.Text = txtInvoiceDate.Text = txtProductName.Text = txtProductModel.Text = txtQuantity.Text =
                txtNetPrice.Text = txtRemarks.Text = txtProblem.Text = txtSolution.Text = string.Empty;
            hfCustomerId.Value = null;
            hfId.Value = null;
            txtComplainDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            ddlStatus.SelectedIndex = 0;
            gvInvoice.DataSource = null;
            gvInvoice.DataBind();
            GenerateComplainNo();
           
        }
        /// <summary>
        /// Loads the receipt template and the receipt rows for complainNo; when no rows come back,
        /// nothing is exported or shown. Otherwise the report is filled with company profile 1 and
        /// the user's full name, exported as a PDF to ~/RDownload and opened in a popup through
        /// FormShowReport.aspx. The finally block closes and disposes the report on every path;
        /// exceptions then pass to the caller.
        /// </summary>
        private void PrintComplain(string complainNo)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = null;
            try
            {
                rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataTable dt = new ReportRepository().GetComplainReceipt(complainNo);
                rptDoc.Load((Server.MapPath("~/Form/Report/Creport/CRComplainReceipt.rpt")));
                if (dt.Rows.Count > 0)
                {     
                    CompanyProfile info = new CompanyRepository().GetByID(1);
                    rptDoc.SetDataSource(dt);
                    rptDoc.SetParameterValue("@Company", info.Name);
                    rptDoc.SetParameterValue("@Address", info.Address);
                    rptDoc.SetParameterValue("@Email", info.Email);
                    rptDoc.SetParameterValue("@Mobile", info.Mobile);
                
                    rptDoc.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                
                    // The file name joins the user id with a timestamp down to milliseconds, so
                    // repeated prints by one user produce separate files.
                    string FileName = SystemUId + "_complain_" + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string FilePath = Server.MapPath("~/RDownload/") + FileName;
                    rptDoc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, FilePath);

                    String Title = "popUp";
                    String Features = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";
                    // The physical path goes into the query string, with backslashes turned into
                    // forward slashes for the viewer page.
                    String openWindowForPDF = "var popup=window.open('../Report/Controller/FormShowReport.aspx?pdfPath=" + FilePath.Replace("\\", "/") + "','" + Title + "','" + Features + "')";

                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", openWindowForPDF, true);

                    rptDoc.Close();
                    rptDoc.Dispose();
                }
            }
            finally
            {
                if (rptDoc != null)
                {
                    rptDoc.Close();
                    rptDoc.Dispose();
                }
            }
        }
        /// <summary>
        /// Needs hfId, which only btnChoice_Click sets. Only the id, remarks, solution, status and
        /// modify stamp are sent to Update. On success the page redirects to its own URL, which
        /// resets the form and buttons to new-entry mode.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(hfId.Value))
                {
                    script = "Please Select Complain From List!";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                provider = new ComplainRegister();
                provider.ID = hfId.Value;
                provider.Remarks = txtRemarks.Text;
                provider.Solution = txtSolution.Text;
                provider.Status = int.Parse(ddlStatus.SelectedValue);
                provider.LastModifyBy = SystemUId;
                provider.LastModifyDate = DateTime.Now;
                objRepository = new ComplainRepository();
                oResult = objRepository.Update(provider);
                if (oResult.ResultState)
                {
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }
            catch (Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }

        }

        /// <summary>
        /// Redirecting to the same URL makes a fresh GET, which discards view state and reruns the
        /// first-load setup.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Copies a listed complaint into the form and switches to edit mode by showing the service
        /// section and the Update button and hiding Save. Both date labels must hold parseable
        /// dates, because DateTime.Parse throws on empty or malformed text and nothing here catches
        /// it. Setting ddlStatus also throws if the status text is not one of its values.
        /// </summary>
        protected void btnChoice_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow gvr = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblId = (Label)gvr.FindControl("lblID");
            Label lblComplainNo = (Label)gvr.FindControl("lblComplainNo");
            Label lblComplainDate = (Label)gvr.FindControl("lblComplainDate");
            Label lblname = (Label)gvr.FindControl("lblName");
            Label lblMobileNo = (Label)gvr.FindControl("lblMobileNo");
            Label lblInvoice = (Label)gvr.FindControl("lblInvoice");
            Label lblProductDetail = (Label)gvr.FindControl("lblProductDetail");
            Label lblPrice = (Label)gvr.FindControl("lblPrice");
            Label lblProblem = (Label)gvr.FindControl("lblProblem");
            Label lblStatus = (Label)gvr.FindControl("lblStatus");
            Label lblCustomerId = (Label)gvr.FindControl("lblCustomerId");
            Label lblAddress = (Label)gvr.FindControl("lblAddress");
            Label lblInvoiceDate = (Label)gvr.FindControl("lblInvoiceDate");
            Label lblProductModel = (Label)gvr.FindControl("lblProductModel");
            Label lblQuantity = (Label)gvr.FindControl("lblQuantity");
            Label lblSolution = (Label)gvr.FindControl("lblSolution");

            hfId.Value = lblId.Text.Trim();
            hfCustomerId.Value = lblCustomerId.Text.Trim();
            txtComplainDate.Text = DateTime.Parse(lblComplainDate.Text).ToString("yyyy-MM-dd");
            txtComplainNo.Text = lblComplainNo.Text;
            txtMobile.Text = lblMobileNo.Text;
            txtCustomerName.Text = lblname.Text;
            txtAddress.Text = lblAddress.Text;
            txtInvoice.Text = lblInvoice.Text;
            txtInvoiceDate.Text = DateTime.Parse(lblInvoiceDate.Text).ToString("yyyy-MM-dd");
            txtProductName.Text = lblProductDetail.Text;
            txtProductModel.Text = lblProductModel.Text;
            txtQuantity.Text = lblQuantity.Text;
            txtNetPrice.Text = lblPrice.Text;
            txtProblem.Text = lblProblem.Text;
            txtSolution.Text = lblSolution.Text;
            ddlStatus.SelectedValue = lblStatus.Text;
            divService.Visible = true;
            btnUpdate.Visible = true;
            btnSave.Visible = false;
            txtComplainNo.ForeColor = System.Drawing.Color.White;

        }
    }
}
