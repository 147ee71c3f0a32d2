/*
 * Shows the pending delivery chalans for the signed-in user's branch, each with a nested grid of
 * its detail lines, and lets the user receive or decline a chalan or delete a detail line. The
 * outer list is filtered by the session's UserBranchId and is bound on first load for any
 * signed-in user. OnRowDataBound fills each row's detail grid with its own query. Each action
 * handler reads an id from a label in the clicked button's row and calls a new DeliveryRepository.
 * On success it redirects to the same URL; on failure it alerts the SQL error.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IXRARIO.WEB.Form.Outlet
{
    public partial class OutletReceive : System.Web.UI.Page
    {
        private IDeliveryRepository objRepository;
        private Result oResult = new Result();
        private string script = string.Empty;
        /// <summary>
        /// Reloaded from session on every request, because page fields are not kept between
        /// requests.
        /// </summary>
        private string SystemUId = string.Empty;
        private string UserBranchId = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SystemUId"] == null)
            {
                // Response.Redirect with one argument ends the response, so the session reads
                // below do not run for a signed-out user.
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
                // UserBranchId drives the list query, so only this branch's pending rows appear.
                UserBranchId = Session["UserBranchId"].ToString();                
            }
            if (!this.Page.IsPostBack)
            {
                // No user check is made here; every signed-in user gets the list on first load.
                PopulatedGvList();
            }
        }

        private void PopulatedGvList()
        {
            objRepository = new DeliveryRepository();
            DataTable dt = objRepository.GetBranchPendingDChalan(UserBranchId);
            gvList.DataSource = dt;
            gvList.DataBind();
            // The count label is set only when rows exist. Example: 4 pending chalans give "Total
            // 4 Row Found"; an empty result leaves the label unchanged.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    string rowCount = dt.Rows.Count.ToString();
                    lblCount.Text = "Total " + rowCount + " Row Found";
                }
            }
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The branch query runs again for the new page, because the grid's DataSource is not
            // kept between requests.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList();
        }

        protected void OnRowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // One detail query runs per outer data row, keyed by gvList.DataKeys at this row's
                // index.
                string Id = gvList.DataKeys[e.Row.RowIndex].Value.ToString();
                GridView gvDetails = (e.Row.FindControl("gvDetails") as GridView);
                objRepository = new DeliveryRepository();
                DataTable dt = objRepository.GetDetailById(Id);
                gvDetails.DataSource = dt;
                gvDetails.DataBind();
            }
        }

        protected void btnReceived_Click(object sender, ImageClickEventArgs e)
        {
            // lblID belongs to the outer row, so receiving applies to the whole chalan; SystemUId
            // is passed as the acting user.
            Label lblId = (Label)((ImageButton)sender).NamingContainer.FindControl("lblID");
            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objRepository = new DeliveryRepository();
                oResult = objRepository.ReceivedChalan(int.Parse(lblId.Text),SystemUId);
                if (oResult.ResultState)
                {
                    // Redirecting starts a fresh GET, so the first-load path rebinds the list and
                    // a received chalan no longer shows if the query stops returning it.
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    // JavaScriptStringEncode escapes quotes and line breaks so the SQL error
                    // cannot break out of the alert string.
                    script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "Error!", script, true);
                }
            }
        }

        protected void btnDecline_Click(object sender, ImageClickEventArgs e)
        {
            Label lblId = (Label)((ImageButton)sender).NamingContainer.FindControl("lblID");
            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objRepository = new DeliveryRepository();
                // Here DeclineChalan takes only the chalan id; unlike ReceivedChalan above, no
                // user id is passed.
                oResult = objRepository.DeclineChalan(int.Parse(lblId.Text));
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

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The button is inside a detail-grid row, so its NamingContainer is that row and
            // lblDetailID is read there.
            Label lblDetailId = (Label)((ImageButton)sender).NamingContainer.FindControl("lblDetailID");
            if (!string.IsNullOrEmpty(lblDetailId.Text))
            {
                objRepository = new DeliveryRepository();
                oResult = objRepository.DeleteFromDetail(int.Parse(lblDetailId.Text));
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
