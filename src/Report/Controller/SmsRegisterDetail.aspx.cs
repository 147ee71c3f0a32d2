/*
 * Shows two lists on a tabbed report page: SMS register rows filtered by search text and a date
 * range, and installment alerts. A session SystemUId is required, otherwise the user goes to the
 * login page. On first load the date boxes default to the last three days and both grids are
 * bound; later searches and page changes rebind from the current control values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.DAL;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using System.Data;


namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class SmsRegisterDetail : System.Web.UI.Page
    {
        string script = string.Empty;
        string SystemUId = string.Empty;
        private IReportRepository objRepository;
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

            if (!this.Page.IsPostBack)
            {
                txtStartDate.Text = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd");
                txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                PopulatedGvList();
                PopulatedInstallmentAlert();
            }
        }


        /// <summary>
        /// Redirecting to the same URL makes a fresh GET, which resets the dates to their defaults.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList();
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }


        /// <summary>
        /// Dates go to the repository as yyyy-MM-dd. Unparseable dates raise an alert and leave the
        /// grid unchanged; if either box is empty, the window falls back to the last seven days.
        /// The count label always shows the row count, including "Total 0 Row Found".
        /// </summary>
        private void PopulatedGvList()
        {
            string sdate = string.Empty, edate = string.Empty, searchStr = txtSearch.Text.Trim();
            if (!string.IsNullOrEmpty(txtStartDate.Text) && !string.IsNullOrEmpty(txtEndDate.Text))
            {
                DateTime sDate, eDate;
                if (!DateTime.TryParse(txtStartDate.Text.Trim(), out sDate) || !DateTime.TryParse(txtEndDate.Text.Trim(), out eDate))
                {
                    script = "Please Enter Valid Date!";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    return;
                }
                sdate = sDate.ToString("yyyy-MM-dd");
                edate = eDate.ToString("yyyy-MM-dd");
            }
            else
            {
                sdate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
                edate = DateTime.Now.ToString("yyyy-MM-dd");
            }

            objRepository = new ReportRepository();
            DataTable dt = objRepository.GetSmsRegisterDetail(searchStr, sdate, edate);
            gvList.DataSource = dt;
            gvList.DataBind();
            string totalrow = dt.Rows.Count.ToString();
            lblCount.Text = "Total " + totalrow + " Row Found";
        }

        /// <summary>
        /// Binds the installment alert grid from GetInstallmentAlert with the argument 1. The count
        /// label is set only when rows exist, so an empty result leaves its earlier text in place.
        /// </summary>
        private void PopulatedInstallmentAlert()
        {
           
            IInstallmentRepository objInstallment = new InstallmentRepository();
            DataTable dt = objInstallment.GetInstallmentAlert(1);
            gvlistInstallment.DataSource = dt;
            gvlistInstallment.DataBind();
            if (dt != null && dt.Rows.Count > 0)
            {
                var grtotalRow = dt.Rows.Count.ToString();
                lblInstalCount.Text = "Total " + grtotalRow + "  Record Found";
            }
        }
        /// <summary>
        /// Sets the new page index before requerying, since the grid keeps no data source between
        /// postbacks.
        /// </summary>
        protected void gvlistInstallment_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvlistInstallment.PageIndex = e.NewPageIndex;
            PopulatedInstallmentAlert();
        }
    }
}
