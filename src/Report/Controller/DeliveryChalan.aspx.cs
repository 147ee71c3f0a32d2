/*
 * Builds delivery chalan summary or detail reports as PDFs for a date range, an optional chalan
 * number and a branch, then opens them in a popup. Branch choice depends on the session user:
 * admin and super admin users may pick any branch or "All", while others are held to their own
 * branch. Preview checks the report type and dates, queries data, binds company and filter
 * parameters to a Crystal Reports template, exports under RDownload and registers a script that
 * opens FormShowReport with the file path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using IXRARIO.WEB.Form.Report.Dataset;

namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class DeliveryChalan : System.Web.UI.Page
    {
        /// <summary>
        /// Report data access, assigned at the start of each preview.
        /// </summary>
        IReportRepository objRepository;
        string script = string.Empty;
        /// <summary>
        /// Session user identifier used as the prefix of exported file names.
        /// </summary>
        string SystemUId = string.Empty;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a session user the single-argument Redirect ends the request; otherwise the
            // identifier is cached for naming the PDF.
            if (Session["SystemUId"] == null) { Response.Redirect("~/login.aspx"); } else { SystemUId = Session["SystemUId"].ToString(); }
            if (!Page.IsPostBack)
            {
                // Bound only on the first request so that a postback keeps the chosen branch.
                PopulatedBranchList();
            }
        }

        private void PopulatedBranchList()
        {
            DataTable objData = new BranchRepository().GetDataTable("");
            ddlBranchList.DataSource = objData;
            ddlBranchList.DataTextField = "BranchName";
            ddlBranchList.DataValueField = "ID";
            ddlBranchList.DataBind();
            ddlBranchList.Items.Insert(0, new ListItem("All", "0"));
            // Preselects the session user's branch. Admin users are then moved back to "All" just
            // below.
            ddlBranchList.SelectedValue = Session["UserBranchId"].ToString();
            // Admin and super admin users start on "All" with the list enabled. Everyone else
            // keeps their own branch with the list disabled, so their queries are limited to it.
            if (Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER)
            {
                ddlBranchList.SelectedIndex = 0;
            }
            else
            {
                ddlBranchList.Enabled = false;
            }
        }

        private bool IsValidForAction()
        {
            // Empty dates stop the preview with an alert, while equal start and end dates pass.
            // DateTime.Parse uses the server culture and throws on unreadable text, which the
            // preview's catch block turns into an alert.
            if (string.IsNullOrEmpty(txtStartDate.Text)) { script = "please select start date!"; ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true); return false; }
            if (string.IsNullOrEmpty(txtEndDate.Text)) { script = "please select end date!"; ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true); return false; }
            if (DateTime.Parse(txtStartDate.Text) > DateTime.Parse(txtEndDate.Text)) { script = "start date must be less than end date!"; ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true); return false; }
           
            return true;
        }
        protected void btnPreview_Click(System.Object sender, System.EventArgs e)
        {
            ReportDocument rptDocument = null;
            try
            {
                rptDocument = new ReportDocument();
                DataTable objData = new DataTable();
                string fileName = string.Empty;
                objRepository = new ReportRepository();

                // Report type index 0 shows an alert and returns before any query; the finally
                // block still disposes of the document.
                if (ddlReportType.SelectedIndex > 0)
                {
                    // If validation fails, objData stays an empty table, so control still reaches
                    // the empty-data branch below.
                    if (IsValidForAction() == true)
                    {
                        // Product group and name are fixed at "0". Only the detail query receives
                        // them.
                        ReportParameter reportParam = new ReportParameter()
                        {
                            BranchId = ddlBranchList.SelectedValue,
                            StartDate = txtStartDate.Text.Trim(),
                            EndDate = txtEndDate.Text.Trim(),
                            ProductGroup = "0",
                            ProductName = "0"
                        };

                        // Value "2" selects the summary; any other non-zero choice falls through
                        // to the detail report.
                        if (ddlReportType.SelectedValue == "2")
                        {
                            // The chalan number is passed trimmed and may be empty.
                            objData = objRepository.GetDeliveryChalanSummary(txtChalanNo.Text.Trim(),reportParam.BranchId, reportParam.StartDate, reportParam.EndDate);

                            rptDocument.Load(Server.MapPath("~/Form/Report/Creport/CRDeliverySummary.rpt"));
                            fileName = "_DCSummary_";
                        }
                        else
                        {
                            objData = objRepository.GetDeliveryChalanDetail(txtChalanNo.Text.Trim(), reportParam.BranchId, reportParam.ProductGroup, reportParam.ProductName, reportParam.StartDate, reportParam.EndDate);

                            rptDocument.Load(Server.MapPath("~/Form/Report/Creport/CRDeliveryDetail.rpt"));
                            fileName = "_DCDetail_";
                        }
                        
                    }
                }
                else
                {
                    script = "Report Under Constraction!";
                    ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                // Export happens only when rows came back; otherwise only an alert is registered.
                if (objData.Rows.Count > 0)
                {
                    // Header fields come from the company record with ID 1.
                    var companyObj = new CompanyRepository().GetByID(1);

                    rptDocument.SetDataSource(objData);
                    rptDocument.SetParameterValue("@Company", companyObj.Name);
                    rptDocument.SetParameterValue("@Address", companyObj.Address);
                    rptDocument.SetParameterValue("@Email", companyObj.Email);
                    rptDocument.SetParameterValue("@Mobile", companyObj.Mobile);
                    // The branch parameter shows the selected text, such as "All", while the query
                    // used the branch's value.
                    rptDocument.SetParameterValue("@Branch", ddlBranchList.SelectedItem.ToString());
                    rptDocument.SetParameterValue("@StartDate", txtStartDate.Text);
                    rptDocument.SetParameterValue("@EndDate", txtEndDate.Text);
                    rptDocument.SetParameterValue("@PrintBy", Session["UserFullName"].ToString());

                    // For example, SystemUId "U1" with "_DCSummary_" gives "U1_DCSummary_",
                    // followed by a millisecond timestamp and ".pdf".
                    string reportFileName = SystemUId + fileName + DateTime.Now.ToString("yyyy-MM-dd-HHmmssfff") + ".pdf";
                    string filePath = Server.MapPath("~/RDownload/") + reportFileName;

                    rptDocument.ExportToDisk(ExportFormatType.PortableDocFormat, filePath);

                    string popupName = "popUp";
                    string windowFeatures = "height=900,width=1000,top=100,left=100,scrollbars=yes,resizable=yes,toolbar=no,menubar=no,location=no,status=yes";
                    // Forward slashes keep the path's separators from acting as JavaScript
                    // escapes; FormShowReport resolves and checks the path again.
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
            catch (Exception ex)
            {
                // The message is encoded so that quotes or line breaks in it cannot break the
                // alert script.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
            finally
            {
                // Disposes of the document on every exit, including the early return for report
                // type index 0.
                if (rptDocument != null) { rptDocument.Close(); rptDocument.Dispose(); }
            }
        }


        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the page with a fresh GET, which resets all filters through Page_Load.
            Response.Redirect(Request.RawUrl);
        }
        protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The date fields are usable only once a report type other than index 0 is chosen.
            if (ddlReportType.SelectedIndex > 0)
            {
                txtStartDate.Enabled = true;
                txtEndDate.Enabled = true;
                // Re-enables the branch list only for admin and super admin users, so other users
                // stay fixed to the branch preselected in PopulatedBranchList.
                ddlBranchList.Enabled = Session["UserId"].ToString() == GlobalRepository.ADMIN_USER || Session["UserId"].ToString() == GlobalRepository.SUPERADMIN_USER;
            }
            else
            {
                txtStartDate.Enabled = false;
                txtEndDate.Enabled = false;
                ddlBranchList.Enabled = false;
            }
        }
    }
}
