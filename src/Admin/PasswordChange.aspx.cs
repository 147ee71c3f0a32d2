/*
 * Lets a signed-in user set a new password, either for any user of a chosen branch or, for
 * non-admin accounts, only for their own account. Page_Load checks the session, then on the first
 * request fills the branch list and, from the selected branch, the user list. Picking a user loads
 * that user's name, mobile and email through PopulatedUserInfo. btnUpdate_Click validates the
 * form, picks the target account by the caller's role and saves the new password through the user
 * repository, then reloads the page by redirecting to its own URL.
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

namespace IXRARIO.WEB.Form.Admin
{
    
    public partial class PasswordChange : System.Web.UI.Page
    {
        #region Private Variable Declaration
        /// <summary>
        /// Outcome of the last repository call: ResultState tells success and SqlError carries the
        /// message shown on failure.
        /// </summary>
        private Result oResult = new Result();
        private string script = string.Empty;

        private IUserRepository objRepository = null;
        private IBranchRepository objBranchRepository = null;
        private UserInfo provider = null;

        /// <summary>
        /// Copied from session on every request. SystemUId is matched against the ID values of the
        /// user list, and UserId against the two admin names in GlobalRepository.
        /// </summary>
        private string SystemUId = string.Empty;
        private string UserId = string.Empty;
        #endregion


        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without SystemUId the request goes to the login page. The else branch also reads
            // UserId, so both keys are expected once SystemUId is set.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                UserId = Session["UserId"].ToString();
            }
            // Lists are built only on the first request; on postbacks the drop-downs keep their
            // items through view state.
            if (!Page.IsPostBack)
            {
                PopulatedBranchList();
                // Non-admin users get their own branch preselected from session first, because
                // PopulatedUserlist loads users for whichever branch is selected.
                if (UserId != GlobalRepository.SUPERADMIN_USER && UserId != GlobalRepository.ADMIN_USER)
                    ddlBranchList.SelectedValue = Session["UserBranchId"].ToString();
                PopulatedUserlist();
            }
        }
        #endregion

        #region PopulatedBranchList
        private void PopulatedBranchList()
        {
            objBranchRepository = new IXRARIO.REPOSITORY.Repository.BranchRepository();
            DataTable dt = objBranchRepository.GetDataTable("");
            this.ddlBranchList.DataSource = dt;
            ddlBranchList.DataTextField = "BranchName";
            ddlBranchList.DataValueField = "ID";
            ddlBranchList.DataBind();
            // The placeholder at index 0 has value -1, and ddlBranchList_SelectedIndexChanged
            // treats index 0 as a reset.
            ddlBranchList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select Branch", "-1"));
        }
        #endregion

        #region PopulatedUserlist
        private void PopulatedUserlist()
        {
            objRepository = new IXRARIO.REPOSITORY.Repository.UserRepository();
            // On an admin's first load no branch is chosen yet, so the placeholder value -1 is
            // what is passed here.
            DataTable dt = objRepository.GetByBranchId(this.ddlBranchList.SelectedValue);
            this.ddlUserlist.DataSource = dt;
            ddlUserlist.DataTextField = "UserId";
            ddlUserlist.DataValueField = "ID";
            ddlUserlist.DataBind();
            ddlUserlist.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select User", "-1"));
            // Admins may pick any listed user. Everyone else is fixed to the entry whose value
            // equals SystemUId, both lists are disabled and that entry's details load at once.
            if (UserId == GlobalRepository.SUPERADMIN_USER || UserId == GlobalRepository.ADMIN_USER)
            {
                ddlUserlist.SelectedIndex = 0;
                ddlUserlist.Enabled = true;
            }
            else
            {
                ddlUserlist.SelectedValue = SystemUId;

                ddlUserlist.Enabled = false;
                ddlBranchList.Enabled = false;
                int ID = int.Parse(ddlUserlist.SelectedValue);
                PopulatedUserInfo(ID);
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
                    objRepository = new IXRARIO.REPOSITORY.Repository.UserRepository();
                    provider = new UserInfo();
                    // Only admins take the target from the list; other users always change the
                    // account in SystemUId, whatever the list shows.
                    if (UserId == GlobalRepository.SUPERADMIN_USER || UserId == GlobalRepository.ADMIN_USER)
                    {
                        provider.ID = int.Parse(this.ddlUserlist.SelectedValue);
                    }
                    else
                    {
                        provider.ID = int.Parse(SystemUId);
                    }
                    // The stored value is the output of GlobalRepository.Encrypt, then
                    // URL-encoded.
                    provider.Password = HttpUtility.UrlEncode(GlobalRepository.Encrypt(txtNewPassword.Text));
                    oResult = objRepository.UpdatePassword(provider);
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // The repository message is JavaScript-encoded so quotes or line breaks in
                        // it stay inside the alert string.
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
            // Checks run in order and stop at the first failure, each showing a single alert.
            if (ddlUserlist.SelectedValue == "-1")
            {
                script = "Please Select UserId!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtNewPassword.Text))
            {
                script = "Please Enter New Password!";
                ScriptManager.RegisterStartupScript(this, GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }
        #endregion

        #region btnRefresh_Click
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        #endregion

        #region ddlUserlist_SelectedIndexChanged
        protected void ddlUserlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the placeholder (-1) reloads the page instead of clearing the detail boxes
            // one by one.
            if (ddlUserlist.SelectedValue != "-1")
            {
                int ID = int.Parse(ddlUserlist.SelectedValue);
                PopulatedUserInfo(ID);
            }
            else
            {
                Response.Redirect(Request.RawUrl);
            }
        }
        /// <summary>
        /// Fills the three detail boxes from the record returned by GetByID. Both the user list
        /// handler and PopulatedUserlist (for non-admin users) use it.
        /// </summary>
        void PopulatedUserInfo(int Id)
        {
            objRepository = new IXRARIO.REPOSITORY.Repository.UserRepository();
            provider = objRepository.GetByID(Id);
            txtFullName.Text = provider.Name;
            txtMobileNo.Text = provider.Mobile;
            txtEmail.Text = provider.Email;
        }
        #endregion

        protected void ddlBranchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder inserted by PopulatedBranchList. Any real branch rebuilds
            // the user list, which for admins also resets the user choice.
            if (ddlBranchList.SelectedIndex > 0)
            {
                PopulatedUserlist();
            }
            else
            {
                Response.Redirect(Request.RawUrl);
            }
        }
    }
}
