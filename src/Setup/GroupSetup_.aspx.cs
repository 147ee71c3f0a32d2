/*
 * Maintains product groups on a single page. A grid lists groups from the group repository,
 * filtered by the search box, and a form above it creates or edits one group. Selecting a grid row
 * copies its labels into the form and the hidden id field, and swaps the Save button for Update.
 * Update then rebuilds a GroupInfo from the form with that id. Each successful insert, update or
 * delete redirects to the same URL, so the page reloads as a first request with an empty form and
 * a freshly bound grid. Failures appear as browser alerts registered through ScriptManager.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repository = IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Setup
{
    public partial class GroupSetup : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the repository outcome: ResultState tells success and SqlError carries the message
        /// alerted on failure. Like the other fields, it lives for one request only, because a new
        /// page object is built for each request.
        /// </summary>
        private Result oResult = new Result();
        private string script = string.Empty;
        private IGroupRepository objRepository;
        private GroupInfo provider;

        /// <summary>
        /// Page_Load fills this from the session before any postback button event runs, so the
        /// handlers can stamp it as CreateBy or ModifyBy.
        /// </summary>
        private string SystemUId = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect(string) ends the response, so a request without SystemUId in the session
            // never reaches the grid binding or any button handler.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }

            // The grid is bound only on the first request and kept by view state on postbacks.
            // Search, paging and the redirects after changes rebind it explicitly.
            if (!Page.IsPostBack)
            {
                PopulatedGvList("");
            }
        }

        #region PopulatedGvList

        /// <summary>
        /// Binds the grid to groups matching searchText, with an empty string for all groups. The
        /// count label is cleared when no row is returned.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            objRepository = new Repository.GroupRepository();
            DataTable dt = objRepository.GetDataTable(searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            // Three matching rows, for instance, set the label to Total 3 Row Found.
            if (dt != null && dt.Rows.Count > 0)
            {
                string rowCount = dt.Rows.Count.ToString();
                lblCount.Text = "Total " + rowCount + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }
        }

        /// <summary>
        /// Rebinds with the search box's text, so paging keeps the current search.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex is set before rebinding so that DataBind renders the requested page of the
            // result.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }

        #endregion PopulatedGvList

        #region SAVE

        /// <summary>
        /// Checks only that name and code are non-empty, in that order, and stops at the first gap
        /// with one alert. The discount box is not checked here, so a value that double.Parse
        /// rejects throws in the handler and its catch alerts the message.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtGroupName.Text))
            {
                script = "Please Enter Group Name!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtGroupCode.Text))
            {
                script = "Please Enter Group Code!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            return true;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed check has already registered its alert, so nothing else happens on this
                // postback.
                if (IsValidForAction())
                {
                    provider = new GroupInfo();
                    provider.GroupName = txtGroupName.Text.Trim();
                    provider.GroupCode = txtGroupCode.Text.Trim();
                    if (!string.IsNullOrEmpty(txtDiscountPercent.Text))
                    {
                        // An empty box leaves DiscountPercent at whatever GroupInfo starts with.
                        // Text that double.Parse rejects throws and is reported by the catch
                        // below.
                        provider.DiscountPercent = double.Parse(txtDiscountPercent.Text);
                    }
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new Repository.GroupRepository();
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // Reloading through the raw URL clears the form and rebinds the grid
                        // through Page_Load's first-request path.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // Quotes in the database message become spaces before the message is
                        // encoded into the alert text.
                        oResult.SqlError = oResult.SqlError.Replace("'", " ");
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Error!", script, true);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Error!", script, true);
            }
        }

        #endregion SAVE

        #region Update

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new GroupInfo();
                    // btnSelect_Click fills hfId. If the field is empty, int.Parse throws and the
                    // catch shows the message as an alert.
                    provider.ID = int.Parse(hfId.Value);
                    provider.GroupName = txtGroupName.Text.Trim();
                    provider.GroupCode = txtGroupCode.Text.Trim();
                    if (!string.IsNullOrEmpty(txtDiscountPercent.Text))
                    {
                        provider.DiscountPercent = double.Parse(txtDiscountPercent.Text);
                    }
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.ModifyBy = SystemUId;
                    provider.ModifyDate = DateTime.Now;
                    objRepository = new Repository.GroupRepository();
                    oResult = objRepository.Update(provider);
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Error!", script, true);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');";
                ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Error!", script, true);
            }
        }

        #endregion Update

        #region Search

        /// <summary>
        /// Reloads the page as a fresh request, dropping the search text, any selected row and the
        /// Update mode.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        #endregion Search

        #region Grid Button Event

        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            // The image button's NamingContainer is the grid row that holds it, so FindControl
            // reaches that row's labels by their template ids.
            GridViewRow currentRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblId = (Label)currentRow.FindControl("lblID");
            Label lblName = (Label)currentRow.FindControl("lblName");
            Label lblCode = (Label)currentRow.FindControl("lblCode");
            Label lblDiscount = (Label)currentRow.FindControl("lblDiscount");
            Label lblStatus = (Label)currentRow.FindControl("lblStatus");

            hfId.Value = lblId.Text;
            txtGroupName.Text = lblName.Text;
            txtGroupCode.Text = lblCode.Text;
            txtDiscountPercent.Text = lblDiscount.Text;
            // Convert.ToBoolean accepts only text such as True or False, so the status label must
            // render the bool as text. Other text throws, and this handler has no catch.
            chkIsActive.Checked = Convert.ToBoolean(lblStatus.Text);

            // Hiding Save and showing Update routes the next submit to btnUpdate_Click, which
            // needs the id just stored in hfId.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow currentRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblId = (Label)currentRow.FindControl("lblID");
            // A row with an empty id label is ignored. Otherwise the record is deleted, and the
            // page reloads on success or alerts the repository message on failure.
            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objRepository = new Repository.GroupRepository();
                oResult = objRepository.Delete(int.Parse(lblId.Text));
                if (oResult.ResultState)
                {
                    Response.Redirect(Request.RawUrl);
                    return;
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "Error!", script, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same trimmed text that paging reuses, so later page changes stay within this
        /// search.
        /// </summary>
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList(txtSearch.Text.Trim());
        }

        #endregion Grid Button Event
    }
}
