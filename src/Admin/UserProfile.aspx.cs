/*
 * Admin page for creating and editing user accounts. A searchable, paged grid lists the users, and
 * the form beside it is either empty for a new user or filled from a grid row. Selecting a row
 * stores the record id in hfId, locks the user id box and swaps Save for Update. The hfId value
 * also decides whether IsValidForAction demands a password. Save and Update both validate, build a
 * UserInfo from the form and call the user repository, then reload on success or show the SQL
 * error or exception message in an alert.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Admin
{
    public partial class UserProfile : System.Web.UI.Page
    {
        private IUserRepository objUserRepository;
        private IBranchRepository objBranchRepository;
        Result oResult = new Result();
        /// <summary>
        /// Holds the text of the latest alert and is shared by the validation and error paths.
        /// </summary>
        string script = string.Empty;

        private UserInfo provider;
        string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                // Ends the response, so nothing below runs without a session.
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            // Grid and branch list are bound only on the first GET, and the grid starts with an
            // empty search text.
            if (!Page.IsPostBack)
            {
                this.PopulatedBranchList();
                this.PopulatedGvList("");
            }
        }
        private void PopulatedBranchList()
        {
            this.objBranchRepository = new BranchRepository();
            DataTable dt = objBranchRepository.GetDataTable("");
            ddlBranchList.DataSource = dt;
            ddlBranchList.DataTextField = "BranchName";
            ddlBranchList.DataValueField = "ID";
            ddlBranchList.DataBind();
            ddlBranchList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select Branch", "-1"));
        }
        private void PopulatedGvList(string searchText)
        {
            this.objUserRepository = new UserRepository();
            DataTable dt= objUserRepository.GetDataTable(searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            // The count is the number of rows fetched, not the rows on the current page. With 45
            // matches and 10 rows per page, it still reads "Total 45 Row Found".
            if (dt != null && dt.Rows.Count > 0)
            {
                string totalrow = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + totalrow + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Binding again with the current search text keeps the filter while paging.
            gvList.PageIndex = e.NewPageIndex;
            this.PopulatedGvList(txtSearch.Text.Trim());
        }
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            // The clicked ImageButton's naming container is its grid row, so each FindControl
            // below looks only within that row.
            GridViewRow row = (GridViewRow)((ImageButton)sender).NamingContainer;
            var lblId = (Label)row.FindControl("lblID");
            var lblUserId = (Label)row.FindControl("lblUserId");
            var lblFullName = (Label)row.FindControl("lblFullName");
            var lblMobileNo = (Label)row.FindControl("lblMobileNo");
            var lblEmail = (Label)row.FindControl("lblEmail");
            var lblStatus = (Label)row.FindControl("lblStatus");
            var lblBranchId = (Label)row.FindControl("lblBranchId");

            hfId.Value = lblId.Text;
            txtUserId.Text = lblUserId.Text;
            txtUserFullName.Text = lblFullName.Text;
            txtMobileNo.Text = lblMobileNo.Text;
            txtEmail.Text = lblEmail.Text;
            // Setting SelectedValue to an id missing from the branch list throws.
            // Convert.ToBoolean below needs the status label to read "True" or "False" in any
            // letter case.
            ddlBranchList.SelectedValue = lblBranchId.Text;
            chkIsActive.Checked = Convert.ToBoolean(lblStatus.Text);
            // The form is now in edit mode: the user id is locked and only Update is offered until
            // a redirect resets the page.
            txtUserId.Enabled = false;
            btnSave.Visible = false;
            btnUpdate.Visible =  true ;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsValidForAction())
                {
                    provider = new UserInfo();
                    // An empty email box leaves Email at the UserInfo default.
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    provider.Name = txtUserFullName.Text.Trim();
                    provider.UserId = txtUserId.Text.Trim();
                    provider.BranchId = int.Parse(ddlBranchList.SelectedValue);
                    // The password is encrypted with GlobalRepository.Encrypt, then URL-encoded,
                    // before it goes into the model.
                    provider.Password = HttpUtility.UrlEncode(GlobalRepository.Encrypt(txtPassword.Text));
                    provider.Mobile = txtMobileNo.Text.Trim();
                    provider.Status = chkIsActive.Checked;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;

                    this.objUserRepository = new UserRepository();
                    oResult = objUserRepository.Insert(provider);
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
        /// Checks run in a fixed order (branch, full name, user id, password, mobile) and stop at
        /// the first failure, so each click shows at most one alert. A password is required only
        /// while hfId is empty; once a row is selected (hfId "12", say), an empty password passes.
        /// Email is not checked. The messages are fixed text and need no encoding.
        /// </summary>
        private bool IsValidForAction()
        {
            if (this.ddlBranchList.SelectedIndex == 0)
            {
                script = "Please Select Branch!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script +
                                                                                      "');", true);
                return false;
            }
            else if (string.IsNullOrEmpty(txtUserFullName.Text))
            {
                script = "Please Enter Full Name!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script +
                                                                                      "');", true);
                return false;
            }
            else if (string.IsNullOrEmpty(txtUserId.Text))
            {
                script = "Please Enter UserId!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script +
                                                                                      "');", true);
                return false;
            }
            else if (string.IsNullOrEmpty(hfId.Value) && string.IsNullOrEmpty(txtPassword.Text))
            {
                script = "Please Enter Password!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script +
                                                                                      "');", true);
                return false;
            }
            else if (string.IsNullOrEmpty(txtMobileNo.Text))
            {
                script = "Please Enter Mobile No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script +
                                                                                      "');", true);
                return false;
            }
            return true;
        }


        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Validates the same way as Save, but the record is identified by hfId. Neither the
        /// password nor the user id is copied into the model.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
               
                if (this.IsValidForAction())
                {
                    provider = new UserInfo();
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    // int.Parse throws on an empty hfId, and the catch block shows that message in
                    // an alert.
                    provider.ID = int.Parse(hfId.Value);
                    provider.BranchId = int.Parse(ddlBranchList.SelectedValue);
                    provider.Name = txtUserFullName.Text.Trim();
                    provider.Mobile = txtMobileNo.Text.Trim();
                    provider.Status = chkIsActive.Checked;
                    // The session user goes into CreateBy on updates as well.
                    provider.CreateBy = SystemUId;

                    this.objUserRepository = new UserRepository();
                    oResult = objUserRepository.Update(provider);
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
        /// Binds the grid again, filtered by the trimmed search text.
        /// </summary>
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList(txtSearch.Text.Trim());
        }
    }
}
