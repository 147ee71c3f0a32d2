/*
 * Manages branch records on one page. A grid lists branches from the branch repository, and
 * selecting a row copies its values into the form. The save or update button then writes the form
 * back through the same repository. Page_Load needs a SystemUId in session and binds the grid only
 * on the first request. Every successful write redirects to the same URL, so the page comes back
 * fresh with the full list. The hidden field hfId carries the selected branch's ID from the select
 * click to the update click, the Save/Update button visibility marks which mode the form is in,
 * and repository or parsing failures are shown as browser alerts.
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
    public partial class BranchConfigaration : System.Web.UI.Page
    {
        /// <summary>
        /// A new repository is created in each method that needs it, so no instance is shared
        /// between calls.
        /// </summary>
        private IBranchRepository objRepository;
        private BranchProfile provider;
        /// <summary>
        /// Holds the outcome of the last insert or update. ResultState decides between a reload and
        /// an alert showing SqlError.
        /// </summary>
        private DAL.Gateway.Result oResult = new DAL.Gateway.Result();
        private string script = string.Empty;
        /// <summary>
        /// The signed-in user ID is copied from session on every load and stamped into CreateBy on
        /// save and update.
        /// </summary>
        private string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no user in session the request goes to login. The one-argument
            // Response.Redirect ends the request, so the code below does not run for that user.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            // Binding only on the first GET lets postbacks keep the grid's state. Each write ends
            // in a redirect, which returns as a fresh GET and rebinds the full list.
            if (!Page.IsPostBack)
            {
                PopulatedGvList("");
            }
        }
        /// <summary>
        /// Binds the branch grid filtered by searchText. An empty string lists all branches. The
        /// count label is cleared when no rows come back.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            objRepository = new BranchRepository();
            DataTable dt = objRepository.GetDataTable(searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            if (dt != null && dt.Rows.Count > 0)
            {
                var totalCount = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + totalCount + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }
        /// <summary>
        /// Paging rebinds with the search box's text, so a filtered list stays filtered when the
        /// page changes.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }
        /// <summary>
        /// Fills the form from the clicked grid row. Controls are found by ID inside that row, so
        /// the grid template must contain labels with these IDs.
        /// </summary>
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            // The NamingContainer of a button inside a template is the GridViewRow that holds it,
            // which lets FindControl reach that row's labels.
            GridViewRow gvRow = (GridViewRow)btn.NamingContainer;
            Label lblId = (Label)gvRow.FindControl("lblID");
            Label lblBranchName = (Label)gvRow.FindControl("lblBranchName");
            Label lblOpeningDate = (Label)gvRow.FindControl("lblOpeningDate");
            Label lblContactNo = (Label)gvRow.FindControl("lblContactNo");
            Label lblEmail = (Label)gvRow.FindControl("lblEmail");
            Label lblAddress = (Label)gvRow.FindControl("lblAddress");
            Label lblStatus = (Label)gvRow.FindControl("lblStatus");
            // The ID is kept in a hidden field so it survives the postback made by the update
            // button.
            hfId.Value = lblId.Text;
            txtBranchName.Text = lblBranchName.Text;
            // Reformats the label's date for the date box. For example, a label reading 2024-03-05
            // 00:00:00 becomes 2024-03-05.
            txtOpeningDate.Text = DateTime.Parse(lblOpeningDate.Text).ToString("yyyy-MM-dd");
            txtMobileNo.Text = lblContactNo.Text;
            txtEmail.Text = lblEmail.Text;
            txtAddress.Text = lblAddress.Text;
            // The status label must hold boolean text such as True or False, or Convert.ToBoolean
            // throws.
            chkIsActive.Checked = Convert.ToBoolean(lblStatus.Text);
            // This switches the form to update mode. Only btnRefresh_Click brings Save back, by
            // reloading the page.
            btnSave.Visible = false;
            btnUpdate.Visible = true;

        }
        /// <summary>
        /// Inserts a new branch from the form, once IsValidForAction has accepted it.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new BranchProfile();
                    // A blank opening date is skipped rather than parsed, so only the branch name
                    // is needed for an insert.
                    if (!String.IsNullOrEmpty(txtOpeningDate.Text))
                    {
                        provider.OpeningDate = DateTime.Parse(txtOpeningDate.Text);
                    }
                    provider.BranchName = txtBranchName.Text.Trim();
                    provider.Email = txtEmail.Text.Trim();
                    provider.ContactNo = txtMobileNo.Text.Trim();
                    provider.Address = txtAddress.Text;
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new BranchRepository();
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // Redirecting to the same URL clears the form and reloads the list, now
                        // including the new row.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // JavaScriptStringEncode escapes quotes and line breaks, so the error text
                        // stays inside the alert's string literal.
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors, such as an unreadable date, land here and are shown as an alert
                // while the form keeps what was posted.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                return;
            }
        }
        /// <summary>
        /// Only the branch name is checked. A failure registers its own alert and returns false, so
        /// the caller writes nothing.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtBranchName.Text))
            {
                script = "Please Enter Branch Name!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloading as a GET drops the select-mode state, returns Save to view and lists all
            // branches again.
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Updates the branch selected into hfId. A blank opening date is left unset, as on save. An
        /// empty hfId makes int.Parse throw, and the catch shows that as an alert.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new BranchProfile();
                    if (!String.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    provider.ID = int.Parse(hfId.Value);
                    if (!String.IsNullOrEmpty(txtOpeningDate.Text))
                    {
                        provider.OpeningDate = DateTime.Parse(txtOpeningDate.Text);
                    }
                    provider.BranchName = txtBranchName.Text.Trim();
                    provider.Email = txtEmail.Text.Trim();
                    provider.Address = txtAddress.Text;
                    provider.ContactNo = txtMobileNo.Text.Trim();
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.CreateBy = SystemUId;
                    objRepository = new BranchRepository();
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
            }
            catch (Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
            }
        }
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            // Search rebinds from the trimmed box text. Paging then keeps the same filter through
            // gvList_PageIndexChanging.
            PopulatedGvList(txtSearch.Text.Trim());
        }
    }
}
