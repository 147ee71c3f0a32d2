/*
 * Manages SMS gateway settings: a grid lists the stored entries and a single form adds and edits
 * them. Page_Load sends users without a session to login and binds the grid on the first request.
 * Selecting a row copies its values, including type and active status, into the form, keeps the ID
 * in hfId and switches from Save to Update. Delete removes the row's record directly. Each write
 * goes through ApiRepository, then reloads the page on success or shows the repository message in
 * an alert.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.REPOSITORY.Validator;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXRARIO.WEB.Form.Configaration
{
    public partial class SmsApiConfigaration : System.Web.UI.Page
    {
        #region Private Variable Declaration
        private Result oResult = new Result();
        private string script = string.Empty;
        /// <summary>
        /// A new ApiRepository is created in each handler, so this field holds only the one used by
        /// the current request.
        /// </summary>
        private IApiRepository objRepository = null;
        private ApiConfigaration provider = null;
        /// <summary>
        /// Read from session on every request and recorded as CreateBy on both insert and update.
        /// </summary>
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
            // Binding only on the first request lets the grid keep its rows in view state across
            // postbacks.
            if (!Page.IsPostBack)
            {
                PopulatedGvList();
            }
        }
        #endregion

        #region PopulatedGvList
        private void PopulatedGvList()
        {
            objRepository = new IXRARIO.REPOSITORY.Repository.ApiRepository();
            // GetAll returns the stored entries. The count label is set only when at least one row
            // comes back, e.g. 2 rows gives "Total 2 Row Found".
            DataTable dt = objRepository.GetAll();
            gvList.DataSource = dt;
            gvList.DataBind();

            if (dt != null && dt.Rows.Count > 0)
            {
                string strRecord = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + strRecord + " Row Found";
            }
        }
        #endregion

        #region IsValidForAction
        private bool IsValidForAction()
        {
            // Five checks in a fixed order: the first one that fails shows its alert and stops, so
            // only one message appears per click.
            if (string.IsNullOrEmpty(txtApiUrl.Text))
            {
                script = "Please Enter Api url!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtApiKey.Text))
            {
                script = "Please Enter Api Key!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtSenderId.Text))
            {
                script = "Please Enter Sender Id!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            // Index 0 of both lists counts as the unselected entry, so a real choice must be a
            // later item.
            if (ddlType.SelectedIndex == 0)
            {
                script = "Please Select Type!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (ddlActiveStatus.SelectedIndex == 0)
            {
                script = "Please Select Active Status!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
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
                    provider = new ApiConfigaration();
                    provider.ApiUrl = this.txtApiUrl.Text.Trim();
                    provider.ApiKey = this.txtApiKey.Text.Trim();
                    provider.SenderId = this.txtSenderId.Text.Trim();
                    provider.Type = this.ddlType.SelectedValue;
                    // The active-status list uses 1 for active; any other selected value is stored
                    // as inactive.
                    provider.Status = this.ddlActiveStatus.SelectedValue == "1" ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new IXRARIO.REPOSITORY.Repository.ApiRepository();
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

        #region btnUpdate_Click
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new ApiConfigaration();
                    // hfId is filled by btnSelect_Click. int.Parse throws when no row was
                    // selected, and the catch turns that into an alert.
                    provider.ID = int.Parse(this.hfId.Value);
                    provider.ApiUrl = this.txtApiUrl.Text.Trim();
                    provider.ApiKey = this.txtApiKey.Text.Trim();
                    provider.SenderId = this.txtSenderId.Text.Trim();
                    provider.Type = this.ddlType.SelectedValue;
                    provider.Status = this.ddlActiveStatus.SelectedValue == "1" ? true : false;
                    // CreateBy and CreateDate are set again on update, to the current user and
                    // time.
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new IXRARIO.REPOSITORY.Repository.ApiRepository();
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

        #region btnRefresh_Click
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh first load: empty form, rebound grid and
            // the markup's own button state.
            Response.Redirect(Request.RawUrl);
        }
        #endregion

        #region btnSelect_Click
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            // The sender is the row's image button. Its naming container is the grid row, which
            // FindControl searches for the record's labels.
            GridViewRow gvRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            var lblID = (Label)gvRow.FindControl("lblID");
            var lblApiUrl = (Label)gvRow.FindControl("lblApiUrl");
            var lblApiKey = (Label)gvRow.FindControl("lblApiKey");
            var lblSenderId = (Label)gvRow.FindControl("lblSenderId");
            var lblType = (Label)gvRow.FindControl("lblType");
            var lblStatus = (Label)gvRow.FindControl("lblStatus");

            hfId.Value = lblID.Text;

            txtApiUrl.Text = lblApiUrl.Text;
            txtApiKey.Text = lblApiKey.Text;
            txtSenderId.Text = lblSenderId.Text;
            // Setting SelectedValue to text that is not among the list's items throws, so lblType
            // must hold one of ddlType's values.
            ddlType.SelectedValue = lblType.Text;
            // The label holds a boolean as text: Convert.ToBoolean turns "True" into list value 1
            // and "False" into 0.
            ddlActiveStatus.SelectedValue = Convert.ToBoolean(lblStatus.Text) == true ? "1" : "0";

            // Save is hidden while a record is loaded, so the form now updates that record.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }
        #endregion

        #region btnDelete_Click
        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow gvRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            var lblID = (Label)gvRow.FindControl("lblID");
            // An empty ID label skips the delete and leaves the page as it is.
            if (!string.IsNullOrEmpty(lblID.Text))
            {
                objRepository = new IXRARIO.REPOSITORY.Repository.ApiRepository();
                oResult = objRepository.Delete(int.Parse(lblID.Text));
                if (oResult.ResultState)
                {
                    // A successful delete reloads the page so the grid is rebound without the
                    // removed row.
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "Error!", script, true);
                }
            }
        }
        #endregion

    }
}
