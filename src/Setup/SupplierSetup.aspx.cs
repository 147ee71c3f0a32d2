/*
 * Runs a supplier maintenance page. gvList is loaded from SupplierRepository on the first GET and
 * reloaded by search or paging with the trimmed search text. Save and Update build a SupplierInfo
 * from the form and stamp it with the session's SystemUId; Delete needs only the row's ID label.
 * Each success redirects to the same URL, which resets the grid and form, and each failure becomes
 * a browser alert. btnSelect_Click must run before Update because it fills hfId and swaps the
 * visible buttons.
 */
using IXRARIO.DAL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.WEB.Form.Setup
{
    public partial class SupplierSetup : System.Web.UI.Page
    {
        /// <summary>
        /// Each request gets a new page object, so these values are rebuilt every time; the chosen
        /// supplier's ID lives in hfId instead.
        /// </summary>
        private ISupplierRepository objRepository;
        private SupplierInfo provider;
        private Result oResult = new Result();
        private string script = string.Empty;
        private string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect to login ends the request, so SystemUId is read only when the session
            // holds it.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            // Postbacks keep the grid from view state; only the first request binds here, with no
            // filter.
            if (!Page.IsPostBack)
            {
                PopulatedGvList("");
            }
        }

        /// <summary>
        /// lblCount counts the whole result, so 23 matching suppliers show "Total 23 Row Found" on
        /// each grid page. No rows at all clears the label.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            objRepository = new SupplierRepository();
            var dtList = objRepository.GetDataTable(searchText);
            gvList.DataSource = dtList;
            gvList.DataBind();

            if (dtList != null && dtList.Rows.Count > 0)
            {
                var TRow = dtList.Rows.Count.ToString();
                lblCount.Text = "Total " + TRow + " Row Found";
            }
            else
            {
                lblCount.Text = string.Empty;
            }

        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index must be in place before rebinding, and txtSearch is reread so the next
            // page uses the same filter.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }

        private bool IsValidForAction()
        {
            // Name and mobile are tested in that order on untrimmed text, so only an empty box
            // fails. The first missing field alerts and stops.
            if (string.IsNullOrEmpty(txtSupplierName.Text))
            {
                script = "Please Enter Supplier Name!";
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

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new SupplierInfo();
                    provider.Name = txtSupplierName.Text.Trim();
                    provider.Mobile = txtMobileNo.Text.Trim();
                    // Email and Address are copied as typed, so blank boxes send empty strings.
                    provider.Email = txtEmail.Text;
                    provider.Address = txtAddress.Text;
                    provider.Status = chkIsActive.Checked == true ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new SupplierRepository();
                    // The repository reports failure through ResultState and SqlError rather than
                    // throwing.
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // Reloading the same URL turns the next request into a plain GET, which
                        // rebinds the grid unfiltered and clears the form.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // Apostrophes are replaced with spaces, and JavaScriptStringEncode then
                        // escapes what remains for the single-quoted alert.
                        oResult.SqlError = oResult.SqlError.Replace("'"," ");
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failing Replace or repository call, are shown as an
                // alert instead of an error page.
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
            }
        }


        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new SupplierInfo();
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    // The ID comes from hfId as written by btnSelect_Click; a missing or
                    // non-numeric value throws into the catch below.
                    provider.ID = int.Parse(hfId.Value);
                    provider.Name = txtSupplierName.Text.Trim();
                    provider.Mobile = txtMobileNo.Text.Trim();
                    provider.Email = txtEmail.Text;
                    provider.Address = txtAddress.Text;
                    provider.Status = chkIsActive.Checked == true ? true : false;
                    // Updates stamp UpdateBy and UpdateDate and leave the create stamps of the new
                    // SupplierInfo unset.
                    provider.UpdateBy = SystemUId;
                    provider.UpdateDate = DateTime.Now;
                    objRepository = new SupplierRepository();
                    oResult = objRepository.Update(provider);
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
                    }
                }
            }
            catch (Exception ex)
            {
                script = "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');";
                ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            // The ImageButton's NamingContainer is the GridViewRow, so the labels found belong to
            // the clicked supplier.
            var row = (GridViewRow)((ImageButton)sender).NamingContainer;

            var id = (Label)row.FindControl("lblID");
            var supplierName = (Label)row.FindControl("lblSupplierName");
            var mobileNo = (Label)row.FindControl("lblMobileNo");
            var email = (Label)row.FindControl("lblEmail");
            var address = (Label)row.FindControl("lblAddress");
            var status = (Label)row.FindControl("lblStatus");

            hfId.Value = id.Text;
            txtSupplierName.Text = supplierName.Text;
            txtMobileNo.Text = mobileNo.Text;
            txtEmail.Text = email.Text;
            txtAddress.Text = address.Text;
            // The status label's text must be "True" or "False" in any case for Convert.ToBoolean.
            chkIsActive.Checked = Convert.ToBoolean(status.Text);
            // The swapped buttons stay in view state, so Update remains in place until a redirect
            // resets the page.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }


        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            var id = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblID");
            // An empty ID label skips the delete and shows no message.
            if (!string.IsNullOrEmpty(id.Text))
            {
                objRepository = new SupplierRepository();
                oResult = objRepository.Delete(int.Parse(id.Text));
                if (oResult.ResultState)
                {
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
                }
            }
        }
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            // Search rebinds with the trimmed text, and paging later reads the same box, so both
            // use one filter.
            PopulatedGvList(txtSearch.Text.Trim());
        }
    }
}
