/*
 * Builds a central stock report as a PDF from group and product filters and opens it in a popup
 * window. On first load the group list is filled, then the product list filtered by the selected
 * group, and changing the group refills the products. Preview picks a Crystal Reports template and
 * data query by report type, binds company and filter parameters, exports the PDF under RDownload
 * and registers a script that opens FormShowReport with the file path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using System.Data;
using IXRARIO.DAL;
using CrystalDecisions.Shared;
using IXRARIO.WEB.Form.Report.Dataset;
using CrystalDecisions.CrystalReports.Engine;

namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class CentralStockReport : System.Web.UI.Page
    {
        /// <summary>
        /// Report data access, created again inside whichever preview branch runs a query.
        /// </summary>
        IReportRepository objRepository;
        string script = string.Empty;
        /// <summary>
        /// Session user identifier, read on every load and used as the prefix of exported PDF file
        /// names.
        /// </summary>
        string SystemUId = string.Empty;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a session user, the single-argument Redirect ends the request so nothing
            // below runs; otherwise the identifier is cached for file naming.
            if (Session["SystemUId"] == null) { Response.Redirect("~/login.aspx"); } else { SystemUId = Session["SystemUId"].ToString(); }
            // Lists are bound only on the first request, because rebinding on a postback would
            // reset the selections before the click handlers read them.
            if (!Page.IsPostBack)
            {
                PopulatedGroupList();
                // Must run after the group list is bound, because the product query reads the
                // group list's selected value, which is "0" (All) at this point.
                PopulatedProductList();
            }
        }
        private void PopulatedGroupList()
        {
            DataTable objData = new GroupRepository().GetDataTable("");
            ddlGroupList.DataSource = objData;
            ddlGroupList.DataTextField = "GroupName";
            ddlGroupList.DataValueField = "ID";
            ddlGroupList.DataBind();
            // The "All" entry with value "0" is inserted after binding so that it comes first and
            // becomes the default selection.
            ddlGroupList.Items.Insert(0, new ListItem("All", "0"));
            ddlGroupList.SelectedIndex = 0;
        }
        private void PopulatedProductList()
        {
            // Clears the previous group's products, including the earlier "All" entry, before
            // binding again.
            ddlProductList.Items.Clear();
            IProductRepository objProduct = new ProductRepository();
            ddlProductList.DataSource = objProduct.GetProductByGroupId(ddlGroupList.SelectedValue);
            ddlProductList.DataTextField = "ProductName";
            ddlProductList.DataValueField = "ID";
            ddlProductList.DataBind();
            ddlProductList.Items.Insert(0, new ListItem("All", "0"));
            ddlProductList.SelectedIndex = 0;
        }
        protected void ddlGroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding resets the product selection to "All" each time the group changes.
            PopulatedProductList();
        }

        private bool IsValidForAction()
        {
            // Index 0 of the report type list counts as no choice, so an alert is registered and
            // the caller exports nothing.
            if (ddlReportType.SelectedIndex == 0) { script = "Please Select Report Type!"; ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true); return false; }
            return true;
        }
        protected void btnPreview_Click(System.Object sender, System.EventArgs e)
        {
            ReportDocument rptDocument = null;
            try
            {
                if (IsValidForAction() == true)
                {
                    string fileName = string.Empty;
                    DataTable objData = new DataTable();
                    rptDocument = new ReportDocument();

                    ReportParameter reportParam = new ReportParameter()
                    {
                        ProductGroup = ddlGroupList.SelectedValue,
                        ProductName = ddlProductList.SelectedValue

                    };

                    // Value "1" selects the summary template and query, and "2" the detail ones.
                    // Any other value leaves objData empty and ends in the "No Data Found" alert.
                    if (ddlReportType.SelectedValue == "1")
                    {
                        fileName = "cssum";

                        rptDocument.Load(Server.MapPath("~/Form/Report/Creport/CRCSSummary.rpt"));
                        objRepository = new ReportRepository();
                        objData = objRepository.GetCentralStockSummary(reportParam.ProductGroup, reportParam.ProductName);
                    }
                    if (ddlReportType.SelectedValue == "2")
                    {
                        fileName = "csdetail";

                        rptDocument.Load(Server.MapPath("~/Form/Report/Creport/CRCSDetail.rpt"));
                        objRepository = new ReportRepository();
                        objData = objRepository.GetCentralStockDetail(reportParam.ProductGroup, reportParam.ProductName);
                    }
                    // Export runs only when the query returned rows; an empty table only registers
                    // an alert.
                    if (objData.Rows.Count > 0)
                    {
                        // Header fields come from the company record with ID 1.
                        var companyObj = new CompanyRepository().GetByID(1);

                        rptDocument.SetDataSource(objData);
                        rptDocument.SetParameterValue("@Company", companyObj.Name);
                        rptDocument.SetParameterValue("@Address", companyObj.Address);
                        rptDocument.SetParameterValue("@Email", companyObj.Email);
                        rptDocument.SetParameterValue("@Mobile", companyObj.Mobile);
                        // The report shows the selected item text, while the query above was
                        // filtered by the item value.
                        rptDocument.SetParameterValue("@ProductGroup", ddlGroupList.SelectedItem.ToString());
                        rptDocument.SetParameterValue("@ProductName", ddlProductList.SelectedItem.ToString());
                        // If UserFullName is not in session, this call throws, and the catch block
                        // reports the error as an alert.
                        rptDocument.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());

                        // The millisecond timestamp keeps file names apart between exports by the
                        // same user. For example, SystemUId "U1" and type "cssum" give "U1cssum",
                        // then the timestamp, then ".pdf".
                        string reportFileName = SystemUId + fileName + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                        string filePath = Server.MapPath("~/RDownload/") + reportFileName;

                        rptDocument.ExportToDisk(ExportFormatType.PortableDocFormat, filePath);

                        string popupName = "popUp";
                        string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";
                        // Backslashes in the physical path become forward slashes so they are not
                        // read as escape characters inside the JavaScript string. FormShowReport
                        // receives this full path and checks it against the RDownload folder.
                        string JavaScriptFunction = "var popup=window.open('FormShowReport.aspx?pdfPath=" + filePath.Replace("\\", "/") + "','" + popupName + "','" + windowFeatures + "')";
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "popupOpener", JavaScriptFunction, true);

                        rptDocument.Close();
                        rptDocument.Dispose();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('No Data Found!');", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is encoded for a JavaScript string so that quotes or line
                // breaks in it cannot break the alert call.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                // Releases the report document on every path, including failed validation, empty
                // data and exceptions.
                if (rptDocument != null) { rptDocument.Close(); rptDocument.Dispose(); }
            }
        }


        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, so Page_Load binds the lists again
            // with their defaults.
            Response.Redirect(Request.RawUrl);
        }
    }
}
