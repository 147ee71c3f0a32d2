/*
 * Serves a report page that lists sale summaries in a grid and, across several tabs, prints sale,
 * product-sale, installment, stock, branch-transfer and shop-return reports as PDFs. The first GET
 * fills the grid and the branch, group and product dropdowns; postbacks then rely on view state to
 * keep those items and selections. Each preview handler picks a Crystal Reports template and a
 * ReportRepository query from its tab's report-type dropdown, binds the returned table, adds
 * company and user parameters, and exports a PDF under ~/RDownload/. It then registers startup
 * script that opens FormShowReport.aspx with that file's path. Session values supply the user
 * identity, branch and role checks, and most branch dropdowns are locked to the user's own branch
 * unless the user is an admin or super admin.
 */
using IXRARIO.DAL;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.WEB.Form.Report.Dataset;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class BranchWiseSale : Page
    {
        /// <summary>
        /// Holds the text of the most recent alert message built by a validator or an error
        /// handler. Inside their success blocks, the preview handlers declare a local string of the
        /// same name for the popup script, and that local hides this field within the block.
        /// </summary>
        string script = string.Empty;
        /// <summary>
        /// Copied from Session["SystemUId"] by Page_Load on each request and used as the leading
        /// part of every exported PDF file name. It stays empty until Page_Load runs.
        /// </summary>
        string SystemUId = string.Empty;
        /// <summary>
        /// Shared by the report handlers, each of which assigns a fresh ReportRepository before
        /// querying. Because ASP.NET builds a new page instance per request, nothing here survives
        /// between postbacks. Several methods declare a local named objRepository of another
        /// repository type, and that local hides this field within the method.
        /// </summary>
        IReportRepository objRepository;
       /// <summary>
       /// Runs on every request, including postbacks. It first checks for a login, then performs
       /// the one-time fill of the grid and dropdowns only on the initial GET.
       /// </summary>
       protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                // Response.Redirect with a single argument ends the current response, so the
                // session read below and the page fill are not reached for a user without a
                // SystemUId.
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
          
            // Refilling on postback would rebind the dropdowns and discard the user's selections,
            // so the fill happens only on the first GET. PopulatedGvList runs before the date
            // boxes get their defaults. On that first load both boxes are therefore empty, and the
            // grid uses the seven-day fallback; the three-day defaults take effect only on later
            // searches or paging. Each group list must be filled before its product list, because
            // the product query reads the group's selected value, which is "0" right after the
            // fill.
            if (!Page.IsPostBack)
            {
                this.PopulatedGvList();
                this.PopulatedSaleInvoiceBranchList();
                // Prefills the grid's search range as today minus three days through today, both
                // in yyyy-MM-dd form.
                txtFromDate.Text = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd");
                txtToDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.PopulatedSaleFilterBranch();
                this.PopulatedSaleFilterGroupList();
                this.PopulatedSaleFilterProductList();
                this.PopulatedInstallBranchList();
                this.PopulatedStockBranchList();
                this.PopulatedStockGroupList();
                this.PopulatedStockProductList();
                this.PopulatedTransferBranchList();
                this.PopulatedReturnBranchList();
            }
           
        }

        /// <summary>
        /// Looks up lblInvoiceNo inside the clicked button's naming container, which is the grid
        /// row holding the button, to get that row's invoice number. It deletes that invoice
        /// through SaleRepository with the current SystemUId, then redirects to the same URL. The
        /// redirect starts a fresh GET, so the grid is rebuilt without the deleted invoice and a
        /// browser refresh does not repeat the delete.
        /// </summary>
        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            Label lblinvnoPK = (Label)(((ImageButton)sender).NamingContainer).FindControl("lblInvoiceNo");
            ISaleRepository objRepository = new SaleRepository();
            objRepository.DeleteByInvoice(lblinvnoPK.Text, SystemUId);
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Fires once per bound row. Header, footer and pager rows skip the block, so only data
        /// rows can have their delete button revealed.
        /// </summary>
        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType== DataControlRowType.DataRow)
            { 
                // Admin and super-admin users are recognised by comparing Session["UserId"] with
                // the two GlobalRepository constants; the same two-way check gates branch
                // selection elsewhere in this page. For these users, column 10 is made visible
                // again on every data row, and each row's delete button is shown and enabled. For
                // other users, the markup's settings stay in force.
                if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
                {
                    gvList.Columns[10].Visible = true;
                    ImageButton btnDelete = (ImageButton)e.Row.FindControl("btnDelete");
                    btnDelete.Visible = true;
                    btnDelete.Enabled = true;
                
                }
          }
        }
        
        /// <summary>
        /// Binds every branch, with BranchName as the text and ID as the value, and then inserts
        /// "All" with value "0" at index 0. The insert must follow DataBind, because binding
        /// replaces the item list and would drop an entry added earlier.
        /// </summary>
        private void PopulatedSaleInvoiceBranchList()
        {
            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlSaleInvoiceBranchList.DataSource = dt;
            ddlSaleInvoiceBranchList.DataTextField = "BranchName";
            ddlSaleInvoiceBranchList.DataValueField = "ID";
            ddlSaleInvoiceBranchList.DataBind();
            ddlSaleInvoiceBranchList.Items.Insert(0, new ListItem("All", "0"));
            // Preselects the user's own branch. ListControl throws ArgumentOutOfRangeException if
            // UserBranchId matches no bound ID; from Page_Load that exception is not caught here.
            ddlSaleInvoiceBranchList.SelectedValue = Session["UserBranchId"].ToString();
            // Admins move to "All" (index 0). Other users keep their own branch, and the list is
            // disabled so they cannot pick another.
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlSaleInvoiceBranchList.SelectedIndex = 0;
            }
            else {
                ddlSaleInvoiceBranchList.Enabled = false;
            }
            
        }

        /// <summary>
        /// Loads the sale-summary grid with branch, search text and a date range. A non-admin
        /// user's query is limited to their own branch, while admins pass "0". The search box text
        /// goes in as the second argument. Dates come from the two boxes when both are filled,
        /// otherwise from a seven-day window ending today. The row-count label reflects the whole
        /// returned table, not just the visible page.
        /// </summary>
        private void PopulatedGvList()
        {
            string fromDate = string.Empty;
            string toDate = string.Empty;
            string branch = Session["UserBranchId"].ToString();
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                branch = "0";
            }
            string saleType = txtSearch.Text.Trim();
            // The typed dates are used only if both boxes have text. If just one box is filled,
            // the method falls through to the seven-day default and ignores that value.
            if (!string.IsNullOrEmpty(txtFromDate.Text) && !string.IsNullOrEmpty(txtToDate.Text))
            {
                DateTime sDate, eDate;
                // Parsing uses the server's current culture. If the from-date fails, the to-date
                // is not tried, and the method alerts and returns without rebinding, so the grid
                // keeps its previous contents.
                if (!DateTime.TryParse(txtFromDate.Text.Trim(), out sDate) || !DateTime.TryParse(txtToDate.Text.Trim(), out eDate))
                {
                    script = "Please Enter Valid Date!";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                // Reformats both parsed dates as yyyy-MM-dd, so the repository receives one fixed
                // format whatever format the user typed.
                fromDate = sDate.ToString("yyyy-MM-dd");

                toDate = eDate.ToString("yyyy-MM-dd");

            }
            else {
                // Fallback window: seven days back through today, with each end reduced to its
                // date in yyyy-MM-dd form.
                DateTime sDate = DateTime.Now.AddDays(-7);
                fromDate = sDate.ToString("yyyy-MM-dd");

                DateTime eDate = DateTime.Now;
                toDate = eDate.ToString("yyyy-MM-dd");               

            }
            objRepository = new ReportRepository();
            DataTable dt = objRepository.GetSaleSummary(branch, saleType, fromDate, toDate);
            gvList.DataSource = dt;
            gvList.DataBind();
            // Example: a returned table with 12 rows sets the label to "Total 12 Row Found". This
            // count includes rows on every grid page.
            int gtotal = dt.Rows.Count;
            string count = gtotal.ToString();

            lblCount.Text = "Total " + count + " Row Found";
        }
        /// <summary>
        /// The grid keeps no data between requests, so after setting the new page index it re-runs
        /// the query and rebinds. The query uses whatever the search and date boxes hold at that
        /// moment, so edited but unsearched filters also take effect when paging.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();

        }
        /// <summary>
        /// Checks only that both sale-invoice date boxes have text, without parsing them or
        /// comparing their order. It reports the first empty box found and returns false.
        /// </summary>
        private bool IsSaleInvoiceValidForAction()
        {
            if (String.IsNullOrEmpty(txtSaleInvoiceStartDate.Text))
            {
                script = "Please Select Start Date!";
                // Every plain alert on this page registers with the key "showalert" and the page
                // type. ScriptManager keeps only the first script registered under a given key and
                // type in a request, so a later "No Data Found!" under the same key does not
                // replace this message.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (String.IsNullOrEmpty(txtSaleInvoiceEndDate.Text))
            {
                script = "Please Select End Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a sale report. When a report type beyond the first entry is chosen, value "2"
        /// loads the summary template and query, and value "3" loads the detail template and query,
        /// both filtered by branch, invoice-number text and the two dates. With the first entry
        /// selected, it prints a single invoice looked up by its number.
        /// </summary>
        protected void btnSaleInvoicePreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {
                objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataTable dt = new DataTable();
                string rptnme = string.Empty;
                ReportParameter objParameter = new ReportParameter();
                objRepository = new ReportRepository();
                
                // When validation fails, or the selected value is neither "2" nor "3", dt stays
                // the empty table created above and control reaches the no-data branch. After a
                // validation failure, the "No Data Found!" alert shares the "showalert" key, so
                // the user sees the validation message instead.
                if (ddlSaleInvoiceReportType.SelectedIndex > 0)
                {
                    if (IsSaleInvoiceValidForAction())
                    {                       
                        objParameter.BranchId = ddlSaleInvoiceBranchList.SelectedValue;
                        objParameter.StartDate = txtSaleInvoiceStartDate.Text.Trim();
                        objParameter.EndDate = txtSaleInvoiceEndDate.Text.Trim();
                        if (ddlSaleInvoiceReportType.SelectedValue == "2")
                        {
                            // The invoice-number box fills the same second argument of
                            // GetSaleSummary that PopulatedGvList fills from the search box.
                            dt = objRepository.GetSaleSummary(objParameter.BranchId, txtSaleInvoiceNo.Text.Trim(), objParameter.StartDate, objParameter.EndDate);
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRSaleSummary.rpt"));
                            rptnme = "_SaleSummary_";
                        }
                        else if (ddlSaleInvoiceReportType.SelectedValue == "3")
                        {
                            dt = objRepository.GetSaleDetail(objParameter.BranchId, txtSaleInvoiceNo.Text.Trim(), objParameter.StartDate, objParameter.EndDate);
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRSaleDetail.rpt"));
                            rptnme = "_SaleDetail_";
                        }
                    }

                }
                else
                {
                    // The single-invoice path needs an invoice number, which btnSelect_Click can
                    // copy in from a grid row. The return still passes through the finally block,
                    // which closes the report document.
                    if (string.IsNullOrEmpty(txtSaleInvoiceNo.Text))
                    {
                        script = "Please Enter Invoice No!";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                        return;

                    }
                    else
                    {

                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRSaleInvoice.rpt"));
                        dt = objRepository.GetInvoiceDetail(txtSaleInvoiceNo.Text.Trim());
                        // This name part begins with a space, so the exported file name and the
                        // path sent to FormShowReport.aspx contain one.
                        rptnme = " _SaleInv_";
                    }
                }

                // Only a non-empty result gets a PDF; an empty table yields the "No Data Found!"
                // alert and no file is written.
                if (dt.Rows.Count > 0)
                {                   
                    ICompanyRepository objCompany = new CompanyRepository();

                    // Company header values for the report are read from the record that
                    // GetByID(1) returns.
                    var company = objCompany.GetByID(1);
                    objrpt.SetDataSource(dt);

                    objrpt.SetParameterValue("@Company", company.Name);
                    objrpt.SetParameterValue("@Address", company.Address);
                    objrpt.SetParameterValue("@Email", company.Email);
                    objrpt.SetParameterValue("@Mobile", company.Mobile);
                    objrpt.SetParameterValue("@Website", company.Website);
                    // If Session["UserFullName"] is missing, the ToString call throws
                    // NullReferenceException, which the catch below turns into an alert.
                    objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                    // ListItem.ToString returns the item's text, so the report shows the branch
                    // name, or "All", rather than its ID. The single-invoice path also passes
                    // whatever branch is currently selected.
                    objrpt.SetParameterValue("@Branch", ddlSaleInvoiceBranchList.SelectedItem.ToString());
                    // The name is SystemUId, then the report tag, then a timestamp in
                    // yyyy-MM-dd-HHmmssfff form down to milliseconds, then ".pdf". Two exports by
                    // the same user therefore differ unless they fall in the same millisecond.
                    string fileName = SystemUId + rptnme + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string path = Server.MapPath("~/RDownload/") + fileName;

                    // Writes the PDF to the physical path mapped from ~/RDownload/, so that folder
                    // must exist and be writable by the application.
                    objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);
                    
                    string popupid ="popUp";
                    string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                    // FormShowReport.aspx receives the full physical server path, with backslashes
                    // turned into forward slashes, in its pdfPath query value. The popup window
                    // name is fixed, so a later report reuses the same browser window.
                    string script = "var popup=window.open('FormShowReport.aspx?pdfPath="+path.Replace("\\","/") +"','" + popupid +"','"+ windowFeatures + "')";

                    // Registered under the key "popupOpener" with typeof(Page). Passing true makes
                    // ScriptManager wrap the code in script tags, and the script runs after the
                    // partial or full page load.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                    objrpt.Close();
                    objrpt.Dispose();

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                }

              


            }
            catch (Exception Ex)
            {
                // The exception message is run through JavaScriptStringEncode before it is placed
                // in the alert literal, so quotes or line breaks in the message do not break the
                // generated script.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns and any
                // caught exception. The null check covers the handlers that create the report
                // document only after their validation passes.
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }

        }
        /// <summary>
        /// Redirecting to the same URL turns the next request into a fresh GET. Page_Load then
        /// refills every tab and resets all inputs and selections, not only those on this tab.
        /// </summary>
        protected void btnSaleInvoiceRefresh_Click(object sender, EventArgs e)
        {

            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// The two date boxes are enabled only for report types beyond the first entry, matching
        /// the range branch of btnSaleInvoicePreview_Click. The first entry needs only an invoice
        /// number.
        /// </summary>
        protected void ddlSaleInvoiceReportType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ddlSaleInvoiceReportType.SelectedIndex > 0)
            {
                txtSaleInvoiceStartDate.Enabled = true;
                txtSaleInvoiceEndDate.Enabled = true;
            }
            else
            {
                txtSaleInvoiceStartDate.Enabled = false;
                txtSaleInvoiceEndDate.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the grid from the current branch rule, search text and date boxes. The grid's
        /// current page index is kept.
        /// </summary>
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            this.PopulatedGvList();
        }
        /// <summary>
        /// Copies the invoice number from the clicked grid row into the sale-invoice tab's number
        /// box. A preview with the first report type then prints that invoice.
        /// </summary>
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            Label lblinvnoPK = (Label)(((ImageButton)sender).NamingContainer).FindControl("lblInvoiceNo");          
            txtSaleInvoiceNo.Text = lblinvnoPK.Text.Trim();

        }
        #region Sale Filter
        /// <summary>
        /// Same pattern as PopulatedSaleInvoiceBranchList: "All" is inserted at index 0 after
        /// binding, the user's branch is preselected, admins switch to "All", and other users get a
        /// disabled list.
        /// </summary>
        private void PopulatedSaleFilterBranch()
        {
            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlSaleFilterBranchList.DataSource = dt;
            ddlSaleFilterBranchList.DataTextField = "BranchName";
            ddlSaleFilterBranchList.DataValueField = "ID";
            ddlSaleFilterBranchList.DataBind();
            ddlSaleFilterBranchList.Items.Insert(0, new ListItem("All", "0"));          
            ddlSaleFilterBranchList.SelectedValue = Session["UserBranchId"].ToString();
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlSaleFilterBranchList.SelectedIndex = 0;
            }
            else {
                ddlSaleFilterBranchList.Enabled = false;
            }
           
        }
        /// <summary>
        /// Binds every product group, with GroupName as the text and ID as the value, and inserts
        /// "All" with value "0" at index 0. The "All" entry is selected, so the first product fill
        /// queries with group "0".
        /// </summary>
        private void PopulatedSaleFilterGroupList()
        {
            IGroupRepository objGroup = new GroupRepository();
            DataTable dt = objGroup.GetDataTable("");
            ddlSaleFilterGroupList.DataSource = dt;
            ddlSaleFilterGroupList.DataTextField = "GroupName";
            ddlSaleFilterGroupList.DataValueField = "ID";
            ddlSaleFilterGroupList.DataBind();
            ddlSaleFilterGroupList.Items.Insert(0, new ListItem("All", "0"));
            ddlSaleFilterGroupList.SelectedIndex = 0;
        }
        /// <summary>
        /// Clearing first ensures that a new group shows only its own products plus a single "All"
        /// entry. The product query takes the group's selected value, and the product selection
        /// goes back to "All" after each group change.
        /// </summary>
        private void PopulatedSaleFilterProductList()
        {
            ddlSaleFilterProductList.Items.Clear();
            IProductRepository objProduct = new ProductRepository();
            ddlSaleFilterProductList.DataSource = objProduct.GetProductByGroupId(ddlSaleFilterGroupList.SelectedValue);
            ddlSaleFilterProductList.DataTextField = "ProductName";
            ddlSaleFilterProductList.DataValueField = "ID";
            ddlSaleFilterProductList.DataBind();
            ddlSaleFilterProductList.Items.Insert(0, new ListItem("All", "0"));
            ddlSaleFilterProductList.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the product list whenever the sale-filter group changes, so the product choices
        /// stay consistent with the chosen group.
        /// </summary>
        protected void ddlSaleFilterGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PopulatedSaleFilterProductList();
        }
        /// <summary>
        /// Checks only that both sale-filter date boxes have text. Unlike the transfer and return
        /// validators, it does not parse the dates or check their order.
        /// </summary>
        private bool IsSaleFilterValidForAction()
        {
            if (string.IsNullOrEmpty(txtSaleFilterSDate.Text))
            {
                script = "Please Select Start Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtSaleFilterEDate.Text))
            {
                script = "Please Select End Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Prints the product-wise sale report. It validates first, and creates the report document
        /// only after validation passes. Branch, group and product values are passed as their IDs,
        /// where "0" means "All". The start and end dates are passed as the trimmed box text
        /// without parsing.
        /// </summary>
        protected void btnSaleFilterPreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {
                if (IsSaleFilterValidForAction())
                {
                    DataTable dt = new DataTable();
                    objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    ReportParameter objParameter = new ReportParameter();                 
                    objParameter.BranchId = ddlSaleFilterBranchList.SelectedValue;
                    objParameter.ProductGroup = ddlSaleFilterGroupList.SelectedValue;
                    objParameter.ProductName = ddlSaleFilterProductList.SelectedValue;
                    objParameter.StartDate = txtSaleFilterSDate.Text.Trim();
                    objParameter.EndDate = txtSaleFilterEDate.Text.Trim();
                  
                    objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRProductSale.rpt"));

                    objRepository = new ReportRepository();

                    
                    dt = objRepository.GetProductwiseSale(objParameter.BranchId
                            , objParameter.ProductGroup, objParameter.ProductName
                            , objParameter.StartDate, objParameter.EndDate);
                    // The report parameters repeat the dates as typed, along with the visible
                    // branch, group and product texts. The header can therefore show "All" where
                    // the query received "0".
                    if (dt.Rows.Count > 0)
                    {
                        ICompanyRepository objCompany = new CompanyRepository();

                        var company = objCompany.GetByID(1);
                        objrpt.SetDataSource(dt);
                        
                        objrpt.SetParameterValue("@Company", company.Name);
                        objrpt.SetParameterValue("@Address", company.Address);                     
                        objrpt.SetParameterValue("@Email", company.Email);
                        objrpt.SetParameterValue("@Mobile", company.Mobile);
                        objrpt.SetParameterValue("@Branch", ddlSaleFilterBranchList.SelectedItem.ToString());
                        objrpt.SetParameterValue("@StartDate", txtSaleFilterSDate.Text);
                        objrpt.SetParameterValue("@EndDate", txtSaleFilterEDate.Text);
                        objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                        objrpt.SetParameterValue("@ProductGroup", ddlSaleFilterGroupList.SelectedItem.ToString());
                        objrpt.SetParameterValue("@ProductName", ddlSaleFilterProductList.SelectedItem.ToString());
                        // The file name is SystemUId, then "_prdsale_", then the millisecond
                        // timestamp and ".pdf", matching the naming used by the other tabs.
                        string fileName = SystemUId + "_prdsale_" + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf"; ;
                        string path = Server.MapPath("~/RDownload/") + fileName;

                        objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);

                        string popupid = "popUp";
                        string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                        string script = "var popup=window.open('FormShowReport.aspx?pdfPath=" + path.Replace("\\", "/") + "','" + popupid + "','" + windowFeatures + "')";

                        ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                        objrpt.Close();
                        objrpt.Dispose();

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                    }
                }

            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }
        }
        protected void btnSaleFilterRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        
        #endregion

        #region Installment
        
        /// <summary>
        /// Same branch-list pattern as the sale tabs: "All" is inserted after binding, the user's
        /// branch is preselected, admins switch to "All", and other users get a disabled list.
        /// </summary>
        private void PopulatedInstallBranchList()
        {
            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlInstallBranchList.DataSource = dt;
            ddlInstallBranchList.DataTextField = "BranchName";
            ddlInstallBranchList.DataValueField = "ID";
            ddlInstallBranchList.DataBind();
            ddlInstallBranchList.Items.Insert(0, new ListItem("All", "0"));
            ddlInstallBranchList.SelectedValue = Session["UserBranchId"].ToString();
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlInstallBranchList.SelectedIndex = 0;
            }
            else
            {
                ddlInstallBranchList.Enabled = false;
            }
            
        }
        /// <summary>
        /// Prints installment reports. Value "1" needs the voucher box and loads a single
        /// installment invoice. Value "2" loads a summary filtered by branch, voucher text (which
        /// may be empty) and the status dropdown, with no date range. Any other value shows an
        /// alert and returns; the finally block still closes the document created above.
        /// </summary>
        protected void btnInstallPreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {
              DataTable dt = new DataTable();
                objRepository = new ReportRepository();
                objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
               string rptnme = string.Empty;
                if (ddlInstallReportType.SelectedValue == "1")
                {
                    if (string.IsNullOrEmpty(txtInstallVoucherNo.Text))
                    {
                        script = "Please Enter Invoice No!";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                        return;

                    }
                    else
                    {
                        dt = objRepository.GetInstallmentInvoice(txtInstallVoucherNo.Text.Trim());
                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRInstalInvoice.rpt"));
                        rptnme = "_instinvoice_";
                    }
                }
                else if (ddlInstallReportType.SelectedValue == "2")
                {
                    dt = objRepository.GetInstallmentSummary(ddlInstallBranchList.SelectedValue
                                            , txtInstallVoucherNo.Text.Trim(), ddlInstallStatus.SelectedValue);
                    objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRInstalSummary.rpt"));
                    rptnme = "_instsum_";
                }
                else
                {
                    script = "report under constraction!";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
              

                // Only a non-empty result is exported; an empty table ends in the "No Data Found!"
                // alert.
                if (dt.Rows.Count > 0)
                {                   
                    ICompanyRepository objCompany = new CompanyRepository();

                    var company = objCompany.GetByID(1);
                    objrpt.SetDataSource(dt);

                    objrpt.SetParameterValue("@Company", company.Name);
                    objrpt.SetParameterValue("@Address", company.Address);
                    objrpt.SetParameterValue("@Email", company.Email);
                    objrpt.SetParameterValue("@Mobile", company.Mobile);
                    objrpt.SetParameterValue("@Website", company.Website);
                    objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                    // The installment branch text is passed for both installment report types,
                    // including the single-invoice one.
                    objrpt.SetParameterValue("@Branch", ddlInstallBranchList.SelectedItem.ToString());
                    string fileName = SystemUId + rptnme + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string path = Server.MapPath("~/RDownload/") + fileName;
                   

                    objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);

                    string popupid = "popUp";
                    string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                    string script = "var popup=window.open('FormShowReport.aspx?pdfPath=" + path.Replace("\\", "/") + "','" + popupid + "','" + windowFeatures + "')";

                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                    objrpt.Close();
                    objrpt.Dispose();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                }

            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }

        }
        protected void btnInstallRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// The status dropdown is enabled only for report types beyond the first entry. That
        /// matches its use in the summary query and not in the single-invoice lookup.
        /// </summary>
        protected void ddlInstallReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlInstallReportType.SelectedIndex > 0)
            {
                ddlInstallStatus.Enabled = true;
            }
            else {
                ddlInstallStatus.Enabled = false;
            }

        }
        #endregion
        #region Stock
        /// <summary>
        /// Same branch-list pattern as the other tabs, preselecting the user's branch and locking
        /// it for users who are not admins.
        /// </summary>
        private void PopulatedStockBranchList()
        {
            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlStockBranchList.DataSource = dt;
            ddlStockBranchList.DataTextField = "BranchName";
            ddlStockBranchList.DataValueField = "ID";
            ddlStockBranchList.DataBind();
            ddlStockBranchList.Items.Insert(0, new ListItem("All", "0"));
            ddlStockBranchList.SelectedValue = Session["UserBranchId"].ToString();
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlStockBranchList.SelectedIndex = 0;
            }
            else {
                ddlStockBranchList.Enabled = false;
            }
            
        }
        /// <summary>
        /// Binds every product group with "All" (value "0") at index 0 selected. The stock product
        /// list is filled next from that "0".
        /// </summary>
        private void PopulatedStockGroupList()
        {
            IGroupRepository objGroup = new GroupRepository();
            DataTable dt = objGroup.GetDataTable("");
            ddlStockGroupList.DataSource = dt;
            ddlStockGroupList.DataTextField = "GroupName";
            ddlStockGroupList.DataValueField = "ID";
            ddlStockGroupList.DataBind();
            ddlStockGroupList.Items.Insert(0, new ListItem("All", "0"));
            ddlStockGroupList.SelectedIndex = 0;
        }
        /// <summary>
        /// Clears and rebinds the stock products for the selected stock group, then inserts "All"
        /// at index 0 and selects it.
        /// </summary>
        private void PopulatedStockProductList()
        {
            ddlStockProductList.Items.Clear();
            IProductRepository objProduct = new ProductRepository();
            ddlStockProductList.DataSource = objProduct.GetProductByGroupId(ddlStockGroupList.SelectedValue);
            ddlStockProductList.DataTextField = "ProductName";
            ddlStockProductList.DataValueField = "ID";
            ddlStockProductList.DataBind();
            ddlStockProductList.Items.Insert(0, new ListItem("All", "0"));
            ddlStockProductList.SelectedIndex = 0;
        }

        /// <summary>
        /// Refreshes the stock product list whenever the stock group changes.
        /// </summary>
        protected void ddlStockGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PopulatedStockProductList();
        }
        /// <summary>
        /// Stock reports take no dates. The only requirement is that the report type is not the
        /// first entry, which this method treats as "none chosen".
        /// </summary>
        private bool IsStockValidForAction()
        {
           
            if (ddlStockReportType.SelectedIndex == 0)
            {
                script = "Please Select Report Type!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;

            }
            return true;
        }
        /// <summary>
        /// Prints stock reports by branch, group and product ID. Value "1" selects the summary
        /// template and query, and value "2" selects the detail ones. Both tests are separate ifs,
        /// but a value can match at most one. Any other value beyond the first entry leaves dt
        /// empty and leads to "No Data Found!".
        /// </summary>
        protected void btnStockPreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {
                if (IsStockValidForAction())
                {
                    DataTable dt = new DataTable();
                    objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    string rptnme = "";                   
                    ReportParameter objParameter = new ReportParameter();
                    objParameter.BranchId = ddlStockBranchList.SelectedValue;
                    objParameter.ProductGroup = ddlStockGroupList.SelectedValue;
                    objParameter.ProductName = ddlStockProductList.SelectedValue;
                   
                    if (ddlStockReportType.SelectedValue == "1")
                    {
                        rptnme = "_brstksum_";
                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRBRStockSummary.rpt"));
                        objRepository = new ReportRepository();
                        dt = objRepository.GetBranchStockSummary(objParameter.BranchId
                            , objParameter.ProductGroup, objParameter.ProductName);
                    }
                    if (ddlStockReportType.SelectedValue == "2")
                    {
                        objParameter.StartDate = DateTime.Now.ToString("dd/MMM/yyyy");
                        objParameter.EndDate = DateTime.Now.ToString("dd/MMM/yyyy");
                        rptnme = "_brstkdet_";
                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRBRStockDetail.rpt"));
                        objRepository = new ReportRepository();
                        dt = objRepository.GetBranchStockDetail(objParameter.BranchId
                            , objParameter.ProductGroup, objParameter.ProductName
                           );
                    }


                    // The stock report header gets the same company fields plus the visible
                    // branch, group and product texts.
                    if (dt.Rows.Count > 0)
                    {
                        ICompanyRepository objCompany = new CompanyRepository();

                        var company = objCompany.GetByID(1);
                        objrpt.SetDataSource(dt);

                        objrpt.SetParameterValue("@Company", company.Name);
                        objrpt.SetParameterValue("@Address", company.Address);
                        objrpt.SetParameterValue("@Website", company.Website);
                        objrpt.SetParameterValue("@Email", company.Email);
                        objrpt.SetParameterValue("@Mobile", company.Mobile);                        
                        objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                        objrpt.SetParameterValue("@Branch", ddlStockBranchList.SelectedItem.ToString());
                        objrpt.SetParameterValue("@ProductGroup", ddlStockGroupList.SelectedItem.ToString());
                        objrpt.SetParameterValue("@ProductName", ddlStockProductList.SelectedItem.ToString());

                        string fileName = SystemUId + rptnme + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                        string path = Server.MapPath("~/RDownload/") + fileName;

                        objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);

                        string popupid = "popUp";
                        string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                        string script = "var popup=window.open('FormShowReport.aspx?pdfPath=" + path.Replace("\\", "/") + "','" + popupid + "','" + windowFeatures + "')";

                        ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                        objrpt.Close();
                        objrpt.Dispose();

                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                    }
                }

            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }
        }
        protected void btnStockRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        #endregion

        #region Branch Transfer
        /// <summary>
        /// Binds the same branch table to both the from-branch and to-branch lists. Each gets its
        /// own "All" entry with value "0" and starts on it. No session check applies here, so every
        /// user starts with both lists open to any branch.
        /// </summary>
        private void PopulatedTransferBranchList()
        {

            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlTransferFromBranchList.DataSource = dt;
            ddlTransferFromBranchList.DataTextField = "BranchName";
            ddlTransferFromBranchList.DataValueField = "ID";
            ddlTransferFromBranchList.DataBind();
            ddlTransferFromBranchList.Items.Insert(0, new ListItem("All", "0"));
            ddlTransferFromBranchList.SelectedIndex = 0;

            ddlTransferToBranch.DataSource = dt;
            ddlTransferToBranch.DataTextField = "BranchName";
            ddlTransferToBranch.DataValueField = "ID";
            ddlTransferToBranch.DataBind();
            ddlTransferToBranch.Items.Insert(0, new ListItem("All", "0"));
            ddlTransferToBranch.SelectedIndex = 0;
        }

        /// <summary>
        /// Checks that both transfer date boxes are filled and that the from-date is not later than
        /// the to-date; equal dates pass. DateTime.Parse throws FormatException on text it cannot
        /// read, and the preview handler's catch shows that exception's message as an alert.
        /// </summary>
        private bool IsTransferValidForAction()
        { 
            if (string.IsNullOrEmpty(txtTransferStartDate.Text))
            {
                script = "Please Select From Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }

            if (string.IsNullOrEmpty(txtTransferEndDate.Text))
            {
                script = "Please Select To Date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (DateTime.Parse(txtTransferStartDate.Text) > DateTime.Parse(txtTransferEndDate.Text))
            {
                script = "invalid! from date can not be greater than to date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('"+ script + "');", true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints branch-transfer reports. For types beyond the first entry, after validation,
        /// value "2" loads a summary and value "3" loads a detail report. Both filter by
        /// from-branch, to-branch, start date, end date and voucher text, in that order. With the
        /// first entry, it prints a single transfer chalan looked up by voucher number.
        /// </summary>
        protected void btnTransferPreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {               
                DataTable dt = new DataTable();
                objRepository = new ReportRepository();
                objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                string rptnme = string.Empty;
                if (ddlTransferReportType.SelectedIndex > 0)
                {
                    if (IsTransferValidForAction())
                    {
                        if (ddlTransferReportType.SelectedValue == "2")
                        {
                            // The two date strings go to the repository as typed and without
                            // trimming, in the order from branch, to branch, start, end, voucher.
                            dt = objRepository.GetTransferSummary(ddlTransferFromBranchList.SelectedValue
                                 , ddlTransferToBranch.SelectedValue, txtTransferStartDate.Text
                                 , txtTransferEndDate.Text, txtTransferVoucherNo.Text.Trim());
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRTransferSummary.rpt"));
                            rptnme = "_trsum_";
                        }
                        if (ddlTransferReportType.SelectedValue == "3")
                        {
                            dt = objRepository.GetTransferDetail(ddlTransferFromBranchList.SelectedValue
                                 , ddlTransferToBranch.SelectedValue, txtTransferStartDate.Text
                                 , txtTransferEndDate.Text, txtTransferVoucherNo.Text.Trim());
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRTransferDetail.rpt"));
                            rptnme = "_trdtl_";
                        }

                    }

                }
                else
                {
                    if (string.IsNullOrEmpty(txtTransferVoucherNo.Text))
                    {
                        script = "Please Enter Invoice No!";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                        return;

                    }
                    else
                    {
                        dt = objRepository.GetTransferChalan(txtTransferVoucherNo.Text.Trim());
                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRTransferInvoice.rpt"));
                       rptnme = "_trchln_";
                    }
                }
                // As in the other tabs, a failed validation leaves dt empty. Its "No Data Found!"
                // alert shares the "showalert" key, so the validation message is the one shown.
                if (dt.Rows.Count > 0)
                {                   
                    ICompanyRepository objCompany = new CompanyRepository();

                    var company = objCompany.GetByID(1);
                    objrpt.SetDataSource(dt);

                    objrpt.SetParameterValue("@Company", company.Name);
                    objrpt.SetParameterValue("@Address", company.Address);
                    objrpt.SetParameterValue("@Website", company.Website);
                    objrpt.SetParameterValue("@Email", company.Email);
                    objrpt.SetParameterValue("@Mobile", company.Mobile);
                
                    // Transfer reports get no @Branch parameter; the two branch selections affect
                    // only the query.
                    objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                    string fileName = SystemUId + rptnme+ DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string path = Server.MapPath("~/RDownload/") + fileName;
                   

                    objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);

                    string popupid = "popUp";
                    string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                    string script = "var popup=window.open('FormShowReport.aspx?pdfPath=" + path.Replace("\\", "/") + "','" + popupid + "','" + windowFeatures + "')";

                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                    objrpt.Close();
                    objrpt.Dispose();

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                }

            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }
        }
        protected void btnTransferRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// For range types beyond the first entry, this enables both date boxes and both branch
        /// lists. For the first entry (the chalan by number), it disables all four.
        /// </summary>
        protected void ddlTransferReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlTransferReportType.SelectedIndex > 0)
            {
                txtTransferEndDate.Enabled = true;
                txtTransferStartDate.Enabled = true;
                ddlTransferFromBranchList.Enabled = true;
                ddlTransferToBranch.Enabled = true;
            }
            else {
                txtTransferEndDate.Enabled = false;
                txtTransferStartDate.Enabled = false;
                ddlTransferFromBranchList.Enabled = false;
                ddlTransferToBranch.Enabled = false;
            }
        }

        #endregion

        #region Shop Return

        /// <summary>
        /// Same branch-list pattern as the sale and stock tabs: "All" is inserted after binding,
        /// the user's branch is preselected, admins switch to "All", and others get a disabled
        /// list.
        /// </summary>
        private void PopulatedReturnBranchList()
        {
            IBranchRepository objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable("");
            ddlReturnBranchList.DataSource = dt;
            ddlReturnBranchList.DataTextField = "BranchName";
            ddlReturnBranchList.DataValueField = "ID";
            ddlReturnBranchList.DataBind();
            ddlReturnBranchList.Items.Insert(0, new ListItem("All", "0"));
            ddlReturnBranchList.SelectedValue = Session["UserBranchId"].ToString();
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlReturnBranchList.SelectedIndex = 0;
            }
            else {
                ddlReturnBranchList.Enabled = false;
            }
        }
        /// <summary>
        /// Same checks as IsTransferValidForAction: both dates must be present, and the start must
        /// not be later than the end. Equal dates pass. Unparseable text throws FormatException,
        /// which the caller's catch reports.
        /// </summary>
        private bool IsReturnValidForAction()
        {

            if (String.IsNullOrEmpty(txtReturnStartDate.Text))
            {
                script = "please select start date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (String.IsNullOrEmpty(txtReturnEndDate.Text))
            {
                script = "please select end date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (DateTime.Parse( txtReturnStartDate.Text) > DateTime.Parse(txtReturnEndDate.Text))
            {
                script = "start date must be less than end date!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Prints shop-return reports. For types beyond the first entry, after validation, value
        /// "2" gives the summary. Every other value takes the else branch and gives the detail
        /// report. With the first entry, a chalan number is required and a single return chalan is
        /// printed.
        /// </summary>
        protected void btnReturnPreview_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objrpt = null;
            try
            {
                objrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataTable dt = new DataTable();
                string rptnme = string.Empty;
                objRepository = new ReportRepository();
                if (ddlReturnReportType.SelectedIndex > 0)
                {
                  if  (IsReturnValidForAction())
                    {

                        ReportParameter objParameter = new ReportParameter();
                        objParameter.BranchId = ddlReturnBranchList.SelectedValue;
                        objParameter.StartDate = txtReturnStartDate.Text.Trim();
                        objParameter.EndDate = txtReturnEndDate.Text.Trim();
                        if (ddlReturnReportType.SelectedValue == "2")
                        {
                            // The return queries take the chalan number first and the branch
                            // second. That is a different argument order from the sale queries,
                            // which take the branch first.
                            dt = objRepository.GetReturnSummary(txtReturnChalanNo.Text.Trim()
                                , objParameter.BranchId, objParameter.StartDate, objParameter.EndDate);
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRShopReturnSummary.rpt"));
                            rptnme = "_rtnsummary_";
                        }
                        else
                        {
                            dt = objRepository.GetReturnDetail(txtReturnChalanNo.Text.Trim()
                                , objParameter.BranchId, objParameter.StartDate, objParameter.EndDate);
                           
                            objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRShopReturnDetail.rpt"));
                            rptnme = "_rtndetail_";
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(txtReturnChalanNo.Text))
                    {
                        script = "Please Enter Chalan No!";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                        return;
                    }
                    else
                    {
                        dt = objRepository.GetReturnChalan(txtReturnChalanNo.Text.Trim());
                        objrpt.Load(Server.MapPath("~/Form/Report/Creport/CRShopReturnInvoice.rpt"));
                        rptnme = "_rtnchln_";
                    }
                }                             

                // Only a non-empty result gets a PDF; an empty table, including one left over from
                // a failed validation, ends in the no-data path.
                if (dt.Rows.Count > 0)
                {                   
                    ICompanyRepository objCompany = new CompanyRepository();

                    var company = objCompany.GetByID(1);
                    objrpt.SetDataSource(dt);
                    
                    objrpt.SetParameterValue("@Company", company.Name);
                    objrpt.SetParameterValue("@Address", company.Address);
                    objrpt.SetParameterValue("@Website", company.Website);
                    objrpt.SetParameterValue("@Email", company.Email);
                    objrpt.SetParameterValue("@Mobile", company.Mobile);
                    objrpt.SetParameterValue("@Branch", ddlReturnBranchList.SelectedItem.ToString());
                    // The start and end date texts are passed for every return report type,
                    // including the single-chalan one, where the boxes may be empty or disabled.
                    objrpt.SetParameterValue("@StartDate", txtReturnStartDate.Text);
                    objrpt.SetParameterValue("@EndDate", txtReturnEndDate.Text);
                    objrpt.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());
                    string fileName = SystemUId + rptnme + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string path = Server.MapPath("~/RDownload/") + fileName;
                   

                    objrpt.ExportToDisk(ExportFormatType.PortableDocFormat, path);

                    string popupid = "popUp";
                    string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";

                    string script = "var popup=window.open('FormShowReport.aspx?pdfPath=" + path.Replace("\\", "/") + "','" + popupid + "','" + windowFeatures + "')";

                    ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", script, true);
                    objrpt.Close();
                    objrpt.Dispose();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Data Found!');", true);
                }

            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                if (objrpt != null) { objrpt.Close(); objrpt.Dispose(); }
            }
        }
        protected void btnReturnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Enables the return date boxes for range report types. The branch list is re-enabled only
        /// for admin and super-admin users, so other users stay on the branch fixed by
        /// PopulatedReturnBranchList. For the first entry, the chalan lookup, all three controls
        /// are disabled.
        /// </summary>
        protected void ddlReturnReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlReturnReportType.SelectedIndex > 0)
            {
                txtReturnStartDate.Enabled = true;
                txtReturnEndDate.Enabled = true;
                ddlReturnBranchList.Enabled = Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER;
            }
            else
            {
                txtReturnStartDate.Enabled = false;
                txtReturnEndDate.Enabled = false;
                ddlReturnBranchList.Enabled = false;
            }
        }

        #endregion
    }
}
