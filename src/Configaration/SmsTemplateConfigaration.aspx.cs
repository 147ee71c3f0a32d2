/*
 * Maintains SMS templates on one page. The grid lists every template, a row's select button loads
 * it into the form, and save, update and delete write through the SMS repository. Page_Load needs
 * a SystemUId in session and binds the grid only on the first request. Each successful write
 * redirects to the same URL, so the page reloads with the current list. hfId carries the selected
 * template's ID from the select click to the update click, and the Save/Update visibility shows
 * which mode the form is in. Repository errors and parse errors are shown as browser alerts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.DAL;

namespace IXRARIO.WEB.Form.Configaration
{
    public partial class SmsTemplateConfigaration : System.Web.UI.Page
    {
        /// <summary>
        /// A new repository is created in each method before use, so no instance is shared between
        /// calls.
        /// </summary>
        private ISmsRepository objRepository;
        private SmsTemplate provider;
        /// <summary>
        /// Holds the result of the last repository call. ResultState picks between a reload and an
        /// alert showing SqlError.
        /// </summary>
        private DAL.Gateway.Result oResult = new DAL.Gateway.Result();
        private string script = string.Empty;
        /// <summary>
        /// The signed-in user ID from session goes to CreateBy on insert and to LastModifyBy on
        /// update.
        /// </summary>
        private string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no user in session the request is sent to login and ended by the one-argument
            // Response.Redirect.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            // The grid is bound only on the first GET. Later postbacks keep its state, and writes
            // come back through a redirect as a fresh GET.
            if (!Page.IsPostBack)
            {
                PopulatedGvList();
            }
        }
        /// <summary>
        /// Always asks for an empty filter, so the grid shows all templates. The count label is
        /// written only when rows come back; with no rows it keeps whatever it held.
        /// </summary>
        private void PopulatedGvList()
        {
            objRepository = new SmsRepository();
            DataTable dt = objRepository.GetSmsTemplate("");
            gvList.DataSource = dt;
            gvList.DataBind();
            if (dt != null && dt.Rows.Count > 0)
            {
                var totalCount = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + totalCount + " Row Found";
            }
        }
        /// <summary>
        /// Checks the fields in order and stops at the first blank one with its own alert. The
        /// dropdown's first item counts as no choice, so index 0 is refused.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtFunction.Text))
            {
                script = "Please Enter Api url!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtMessage.Text))
            {
                script = "Please Enter Api Key!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtParamaterNo.Text))
            {
                script = "Please Enter Sender Id!";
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
        /// <summary>
        /// Inserts a new template built from the form, after IsValidForAction has accepted it.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new SmsTemplate();
                    // Function, parameter name and message are trimmed, and the parameter count is
                    // stored as an int.
                    provider.Funtion = txtFunction.Text.Trim();
                    if(!String.IsNullOrEmpty(txtParamaterNo.Text))
                    {
                        // Text that is not a whole number, such as "two", throws FormatException,
                        // which the catch below shows as an alert.
                        provider.Parameter = int.Parse(txtParamaterNo.Text);
                    }
                    provider.ParameterName = txtParameterName.Text.Trim();
                    provider.Message = txtMessage.Text.Trim();
                    // A dropdown value of "1" maps to status 1, and any other value maps to 0.
                    provider.Status = ddlActiveStatus.SelectedValue == "1" ? 1 : 0;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new SmsRepository();
                    oResult = objRepository.InsertSmsTemplate(provider);
                    if (oResult.ResultState)
                    {
                        // Reloading the URL clears the form and rebinds the grid with the new
                        // template.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // Encoding keeps quotes or line breaks in the error from breaking out of
                        // the alert string.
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
        /// Uses the same field mapping as save, plus the ID from hfId, and the user goes to
        /// LastModifyBy instead of CreateBy. An empty hfId makes int.Parse throw, and the catch
        /// reports it.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new SmsTemplate();
                    provider.ID = int.Parse(hfId.Value);
                    provider.Funtion = txtFunction.Text.Trim();
                    if (!String.IsNullOrEmpty(txtParamaterNo.Text))
                    {
                        provider.Parameter = int.Parse(txtParamaterNo.Text);
                    }
                    provider.ParameterName = txtParameterName.Text.Trim();
                    provider.Message = txtMessage.Text.Trim();
                    provider.Status = ddlActiveStatus.SelectedValue == "1" ? 1 : 0;
                    provider.LastModifyBy = SystemUId;
                    objRepository = new SmsRepository();
                    oResult = objRepository.UpdateSmsTemplate(provider);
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
            }
            catch (Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }
        /// <summary>
        /// Reloading as a GET discards the select-mode state kept across postbacks and brings Save
        /// back.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Copies the clicked row into the form. The lblStatus text must equal one of
        /// ddlActiveStatus's item values, because setting SelectedValue to a value not in the list
        /// throws.
        /// </summary>
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            // The NamingContainer of the templated button is the row it sits in, which lets
            // FindControl reach that row's labels.
            GridViewRow gvRow = (GridViewRow)btn.NamingContainer;
            Label lblId = (Label)gvRow.FindControl("lblID");
            Label lblFunction = (Label)gvRow.FindControl("lblFunction");
            Label lblMessage = (Label)gvRow.FindControl("lblMessage");
            Label lblParameter = (Label)gvRow.FindControl("lblParameter");
            Label lblParameterName = (Label)gvRow.FindControl("lblParameterName");
            Label lblStatus = (Label)gvRow.FindControl("lblStatus");
            // hfId keeps the ID through the postback made by the update button.
            hfId.Value = lblId.Text;
            txtFunction.Text = lblFunction.Text;
            txtMessage.Text = lblMessage.Text;
            txtParamaterNo.Text = lblParameter.Text;
            txtParameterName.Text = lblParameterName.Text;
            ddlActiveStatus.SelectedValue = lblStatus.Text;
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }
        /// <summary>
        /// Deletes the clicked row's template straight away. A row whose ID label is empty is
        /// ignored. Success reloads the page, and failure shows SqlError as an alert.
        /// </summary>
        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            GridViewRow gvRow = (GridViewRow)btn.NamingContainer;
            Label lblID = (Label)gvRow.FindControl("lblID");
            if(!string.IsNullOrEmpty(lblID.Text))
            {
                objRepository = new SmsRepository();
                oResult = objRepository.DeleteSmsTemplate(int.Parse(lblID.Text));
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
        }
    }
}
