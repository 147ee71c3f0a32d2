/*
 * Lists the stored company profiles in a grid and lets the user add a profile or edit one through
 * the same form. Page_Load checks the session and binds the grid on the first request, and paging
 * rebinds it. Selecting a row copies that row's label values into the form, keeps the record ID in
 * the hidden field hfId and swaps the Save button for Update. Save inserts a new CompanyProfile
 * built from the form, and Update sends the same fields plus the ID from hfId. Both reload the
 * page on success or show the repository message in an alert.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.REPOSITORY.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.REPOSITORY.Validator;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXRARIO.WEB.Form.Configaration
{
    public partial class CompanyConfigaration : System.Web.UI.Page
    {
        #region Private Variable Declaration
        /// <summary>
        /// Shared by the save and update handlers: oResult holds the repository outcome and script
        /// the text of the last alert.
        /// </summary>
        private Result oResult = new Result();
        private string script = string.Empty;

        private ICompanyRepository objRepository = null;
        private CompanyProfile provider = null;
        private string SystemUId = string.Empty;
        #endregion

        #region Page Load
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
            // Binding only on the first request lets the grid keep its rows through view state
            // across postbacks.
            if (!Page.IsPostBack)
            {
                PopulatedGvList();
            }
        }
        #endregion

        #region PopulatedGvList
        /// <summary>
        /// Binds all profiles from CompanyRepository.GetDataTable and writes the row count, e.g. 3
        /// rows gives "Total 3 Row Found".
        /// </summary>
        private void PopulatedGvList()
        {
            objRepository = new CompanyRepository();
            var dt = objRepository.GetDataTable();

            gvList.DataSource = dt;
            gvList.DataBind();

            // With a null table or no rows, the count label keeps whatever text it already had.
            if (dt != null && dt.Rows.Count > 0)
            {
                string strRecord = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + strRecord + " Row Found";
            }
        }

        #endregion

        #region gvList_PageIndexChanging
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid does not keep its data source across postbacks, so the new page index is
            // set first and the data bound again.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }
        #endregion

        #region btnSelect_Click--GridView Selected Event
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            // The clicked image button sits inside a grid row, so its naming container is that row
            // and FindControl finds the labels of the same record.
            GridViewRow gvRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            var lblID = (Label)gvRow.FindControl("lblID");
            var lblName = (Label)gvRow.FindControl("lblName");
            var lblOpeningDate = (Label)gvRow.FindControl("lblOpeningDate");
            var lblTradeLicense = (Label)gvRow.FindControl("lblTradeLicense");
            var lblMobile = (Label)gvRow.FindControl("lblMobile");
            var lblEmail = (Label)gvRow.FindControl("lblEmail");
            var lblAddress = (Label)gvRow.FindControl("lblAddress");
            var lblSlogan = (Label)gvRow.FindControl("lblSlogan");
            var lblWebsite = (Label)gvRow.FindControl("lblWebsite");

            // hfId carries the selected ID across postbacks so btnUpdate_Click knows which record
            // to change.
            hfId.Value = lblID.Text;
            txtCompanyName.Text = lblName.Text;
            // The label text is parsed with the current culture and written back as year-month-day
            // with dashes; an empty or unparseable label throws here.
            txtOpeningDate.Text = DateTime.Parse(lblOpeningDate.Text).ToString("yyyy-MM-dd");
            txtTradeLicenseNo.Text = lblTradeLicense.Text;
            txtMobileNo.Text = lblMobile.Text;
            txtEmail.Text = lblEmail.Text;
            txtAddress.Text = lblAddress.Text;
            txtSlogan.Text = lblSlogan.Text;
            txtWebsite.Text = lblWebsite.Text;

            // Only Update is shown while a record is loaded. The redirect after saving or
            // refreshing brings back the markup's own button state.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }
        #endregion

        #region btnSave_Click
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new CompanyProfile();

                    provider.Name = this.txtCompanyName.Text.Trim();
                    // The opening date is optional; when blank, the property keeps the value
                    // CompanyProfile starts with.
                    if (!string.IsNullOrEmpty(this.txtOpeningDate.Text))
                    {
                        provider.OpeningDate = DateTime.Parse(this.txtOpeningDate.Text.Trim());
                    }
                    provider.TradeLicense = this.txtTradeLicenseNo.Text;
                    provider.Mobile = this.txtMobileNo.Text.Trim();
                    provider.Email = this.txtEmail.Text;
                    provider.Slogan = this.txtSlogan.Text.Trim();
                    provider.Address = this.txtAddress.Text.Trim();
                    provider.Website = this.txtWebsite.Text.Trim();

                    objRepository = new CompanyRepository();
                    // On success the page reloads via its own URL, which clears the form and
                    // rebinds the grid with the new row.
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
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

        #region IsValidForAction
        private bool IsValidForAction()
        {

            // Only company name and mobile number are required; the first empty one stops the
            // check with its alert.
            if (string.IsNullOrEmpty(txtCompanyName.Text))
            {
                script = "Please Enter Company Name!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtMobileNo.Text))
            {
                script = "Please Enter Mobile No!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        #endregion

        #region btnRefresh_Click
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloading the page is how the form is cleared and the Save button restored.
            Response.Redirect(Request.RawUrl);
        }
        #endregion

        #region btnUpdate_Click
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new CompanyProfile();

                    provider.Name = this.txtCompanyName.Text.Trim();
                    if (!string.IsNullOrEmpty(this.txtOpeningDate.Text))
                    {
                        provider.OpeningDate = DateTime.Parse(this.txtOpeningDate.Text.Trim());
                    }
                    provider.TradeLicense = this.txtTradeLicenseNo.Text;
                    provider.Email = this.txtEmail.Text;
                    // The ID comes from hfId, set when a row was selected. int.Parse throws if it
                    // is empty, and the catch below shows that message.
                    provider.ID = int.Parse(this.hfId.Value);
                    provider.Mobile = this.txtMobileNo.Text.Trim();
                    // This assignment replaces the Email set a few lines above, so the stored
                    // email is trimmed.
                    provider.Email = this.txtEmail.Text.Trim();
                    provider.Website = this.txtWebsite.Text.Trim();
                    provider.Slogan = this.txtSlogan.Text;
                    provider.Address = this.txtAddress.Text;

                    objRepository = new CompanyRepository();
                    oResult = objRepository.Update(provider);

                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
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
    }
}
