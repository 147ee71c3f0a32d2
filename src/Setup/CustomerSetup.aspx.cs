/*
 * Runs a customer maintenance page. gvList is filled from CustomerRepository and searched or paged
 * by rebinding. The form inserts or updates a CustomerInfo, or a row button deletes one, and each
 * success redirects to the same URL. A customer may carry a photo: ImageToByte shrinks an upload
 * to PNG bytes that are stored with the record, and gvList_RowDataBound turns each row's stored
 * bytes back into an inline image. An update relies on btnSelect_Click having written the row's ID
 * into hfId and swapped Save for Update.
 */
using IXRARIO.DAL;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXRARIO.INTERFACE.Interface;
using IXRARIO.REPOSITORY.Repository;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.WEB.Form.Setup
{
    public partial class CustomerSetup : System.Web.UI.Page
    {
        /// <summary>
        /// The page object is rebuilt on every request, so these fields never carry values between
        /// postbacks.
        /// </summary>
        private ICustomerRepository objRepository;
        private CustomerInfo provider;
        private Result oResult = new Result();
        private string script = string.Empty;
        private string SystemUId = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without SystemUId in session the redirect to login ends the request before any grid
            // or form work.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }
            // The first request binds with no filter; postbacks keep the grid from view state
            // unless paging or search rebind it.
            if (!Page.IsPostBack)
            {
                PopulatedGvList("");
            }
        }

        /// <summary>
        /// The row count covers the whole filtered result, not just the page on screen. A null or
        /// empty result clears the label instead of showing zero.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            objRepository = new CustomerRepository();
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
            // PageIndex is set before rebinding, and the trimmed search text is reapplied so
            // paging stays within the filtered rows.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }
        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            // The image button's NamingContainer is its GridViewRow, so FindControl reads that
            // row's template labels.
            var row = (GridViewRow)((ImageButton)sender).NamingContainer;

            var id = (Label)row.FindControl("lblID");
            var customerName = (Label)row.FindControl("lblCustomerName");
            var gurdianName = (Label)row.FindControl("lblGurdian");
            var mobileNo = (Label)row.FindControl("lblMobileNo");
            var nid = (Label)row.FindControl("lblNID");
            var email = (Label)row.FindControl("lblEmail");
            var address = (Label)row.FindControl("lblAddress");
            var status = (Label)row.FindControl("lblStatus");

            hfId.Value = id.Text;
            txtCustomerName.Text = customerName.Text;
            txtGurdian.Text = gurdianName.Text;
            txtNationalId.Text = nid.Text;
            txtMobileNo.Text = mobileNo.Text;
            txtEmail.Text = email.Text;
            txtAddress.Text = address.Text;
            // The status label must hold "True" or "False" in any case for Convert.ToBoolean to
            // parse it.
            chkIsActive.Checked = Convert.ToBoolean(status.Text);
            // Hiding Save and showing Update makes the next submit change the selected record. The
            // state lasts in view state until a redirect.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }

        private bool IsValidForAction()
        {
            // Only name and mobile are required, and both are tested before trimming, so only an
            // empty box is rejected. The first failure shows its alert and stops.
            if (string.IsNullOrEmpty(txtCustomerName.Text))
            {
                script = "Please Enter Customer Name!";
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
                    provider = new CustomerInfo();
                    provider.Name = txtCustomerName.Text.Trim();
                    provider.Gurdian = txtGurdian.Text;
                    provider.Mobile = txtMobileNo.Text.Trim();
                    // NID, Email and Address are assigned only when their boxes hold text, so a
                    // blank box leaves that property unset rather than set to an empty string.
                    if (!string.IsNullOrEmpty(txtNationalId.Text))
                    {
                        provider.NID = txtNationalId.Text;
                    }
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    if (!string.IsNullOrEmpty(txtAddress.Text))
                    {
                        provider.Address = txtAddress.Text;
                    }
                    // HasFile is false when no file was chosen or the file is empty, and Photo is
                    // then left unset.
                    if (FileUploadPhoto.HasFile)
                    {
                        provider.Photo = ImageToByte();
                    }
                    provider.Status = chkIsActive.Checked;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new CustomerRepository();
                    oResult = objRepository.Insert(provider);
                    // Success redirects to the same URL, so the next request is a fresh GET that
                    // rebinds the grid and clears the form.
                    if (oResult.ResultState)
                    {
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // JavaScriptStringEncode escapes quotes and backslashes in SqlError so the
                        // message stays inside the single-quoted alert.
                        script = "alert('" + HttpUtility.JavaScriptStringEncode(oResult.SqlError) + "');";
                        ScriptManager.RegisterStartupScript(Page, this.Page.GetType(), "Error!", script, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from int.Parse, a non-image upload or the repository all end up here
                // as an alert.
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
                    provider = new CustomerInfo();
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    // hfId must hold the numeric ID written by btnSelect_Click; otherwise
                    // int.Parse throws into the catch below.
                    provider.ID = int.Parse(hfId.Value);
                    provider.Name = txtCustomerName.Text.Trim();
                    provider.Gurdian = txtGurdian.Text;
                    provider.Mobile = txtMobileNo.Text.Trim();
                    if (!string.IsNullOrEmpty(txtNationalId.Text))
                    {
                        provider.NID = txtNationalId.Text;
                    }
                    if (!string.IsNullOrEmpty(txtEmail.Text))
                    {
                        provider.Email = txtEmail.Text;
                    }
                    if (!string.IsNullOrEmpty(txtAddress.Text))
                    {
                        provider.Address = txtAddress.Text;
                    }
                    if (FileUploadPhoto.HasFile)
                    {
                        provider.Photo = ImageToByte();
                    }
                    provider.Status = chkIsActive.Checked == true ? true : false;
                    // Updates stamp ModifyBy and ModifyDate with the session user and the current
                    // time.
                    provider.ModifyBy = SystemUId;
                    provider.ModifyDate = DateTime.Now;
                    objRepository = new CustomerRepository();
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

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            var id = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblID");
            // An empty ID label skips the call, and no message is shown.
            if (!string.IsNullOrEmpty(id.Text))
            {
                objRepository = new CustomerRepository();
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
            PopulatedGvList(txtSearch.Text.Trim());
        }
        /// <summary>
        /// Passed to GetThumbnailImage as its required abort delegate; returning false never asks
        /// it to stop.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }
        /// <summary>
        /// Reads FileUploadPhoto directly, so callers check HasFile first. A stream that is not an
        /// image makes FromStream throw into the caller's catch.
        /// </summary>
        internal byte[] ImageToByte()
        {
            using (var original = System.Drawing.Image.FromStream(FileUploadPhoto.PostedFile.InputStream))
            using (var image = original.GetThumbnailImage(130, 170, ThumbnailCallback, new IntPtr()))
            {
                using (MemoryStream ms = new MemoryStream())
                {

                    // Saving as PNG matches the image/png type that gvList_RowDataBound puts into
                    // its data URI.
                    image.Save(ms, ImageFormat.Png);
                    byte[] img = new byte[ms.Length];
                    // Save leaves the stream position at the end, so it is rewound before
                    // ms.Length bytes are copied into the array.
                    ms.Position = 0;
                    ms.Read(img, 0, img.Length);
                    return img;
                }
            }

        }

        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows have no data item, so only data rows are handled.
            // Their DataItem is a DataRowView because the grid is bound to a DataTable.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var imgPhoto = (HtmlImage)e.Row.FindControl("imgPhoto");
                // DBNull marks a customer with no photo, and that row keeps the img element's
                // existing src. Otherwise the bytes become base64 text, where every 3 bytes give 4
                // characters, inside a data URI the browser shows without another request.
                if (((DataRowView)e.Row.DataItem)["Photo"] != DBNull.Value)
                {
                    imgPhoto.Src = "data:image/png;base64," + Convert.ToBase64String((byte[])((DataRowView)e.Row.DataItem)["Photo"]);
                }
            }
        }
    }
}
