/*
 * Maintains products on one page. A grid lists products from the product repository, filtered by
 * the search box, and a form creates or edits one product whose brand, group and supplier come
 * from three drop-down lists bound once on the first request. A photo is uploaded before saving:
 * the upload handler checks type and size, scales the picture to a fixed height, writes it under
 * ~/Product with a new GUID name, and keeps that name in hfFileName for Save and Update to read.
 * Selecting a grid row loads it into the form and the hidden id, switching Save to Update. Each
 * successful change redirects to the same URL to reset the page.
 */
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repository = IXRARIO.REPOSITORY.Repository;

namespace IXRARIO.WEB.Form.Setup
{
    public partial class ProductSetup : System.Web.UI.Page
    {
        /// <summary>
        /// Repository outcome of the last insert, update or delete: ResultState marks success and
        /// SqlError holds the message alerted on failure.
        /// </summary>
        private Result oResult = new Result();
        private string script = string.Empty;
        private IProductRepository objRepository;
        /// <summary>
        /// These three lookup repositories are used only to fill the drop-down lists on the first
        /// request.
        /// </summary>
        private IBrandRepository objBrandRepository;
        private IGroupRepository objGroupRepository;
        private ISupplierRepository objSupplierRepository;
        private ProductInfo provider;

        /// <summary>
        /// Page_Load fills this from the session before any button handler runs, and it is stamped
        /// into CreateBy or ModifyBy.
        /// </summary>
        private string SystemUId = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect(string) ends the response, so without SystemUId in the session neither the
            // lists nor the grid are bound and no handler runs.
            if (Session["SystemUId"] == null)
            {
                Response.Redirect("~/login.aspx");
            }
            else
            {
                SystemUId = Session["SystemUId"].ToString();
            }

            // Lists and grid are bound only on the first request. On postbacks they rely on view
            // state to keep their items, and both btnSelect_Click and IsValidForAction depend on
            // those items.
            if (!Page.IsPostBack)
            {
                PopulatedBrandList();
                PopulatedGroupList();
                PopulatedSupplierList();
                PopulatedGvList("");
            }
        }

        #region PopulatedDropDown

        /// <summary>
        /// Binds every brand (empty search text) with BrandName shown and ID as the value, then
        /// inserts a placeholder with value -1 at index 0. The insert must follow DataBind, because
        /// binding replaces the item list.
        /// </summary>
        private void PopulatedBrandList()
        {
            objBrandRepository = new Repository.BrandRepository();
            DataTable dt = objBrandRepository.GetDataTable("");
            ddlBrandList.DataSource = dt;
            ddlBrandList.DataTextField = "BrandName";
            ddlBrandList.DataValueField = "ID";
            ddlBrandList.DataBind();
            ddlBrandList.Items.Insert(0, new ListItem("Please Select Brand", "-1"));
        }

        /// <summary>
        /// Same pattern for groups: GroupName is shown, ID is the value, and IsValidForAction
        /// treats the -1 placeholder at index 0 as no choice.
        /// </summary>
        private void PopulatedGroupList()
        {
            objGroupRepository = new Repository.GroupRepository();
            DataTable dt = objGroupRepository.GetDataTable("");
            ddlGroupList.DataSource = dt;
            ddlGroupList.DataTextField = "GroupName";
            ddlGroupList.DataValueField = "ID";
            ddlGroupList.DataBind();
            ddlGroupList.Items.Insert(0, new ListItem("Please Select Group", "-1"));
        }

        /// <summary>
        /// Suppliers show their Name column, and the placeholder at index 0 again marks no choice.
        /// </summary>
        private void PopulatedSupplierList()
        {
            objSupplierRepository = new Repository.SupplierRepository();
            DataTable dt = objSupplierRepository.GetDataTable("");
            ddlSupplierList.DataSource = dt;
            ddlSupplierList.DataTextField = "Name";
            ddlSupplierList.DataValueField = "ID";
            ddlSupplierList.DataBind();
            ddlSupplierList.Items.Insert(0, new ListItem("Please Select Supplier", "-1"));
        }

        #endregion PopulatedDropDown

        #region PopulatedGvList

        /// <summary>
        /// Binds the grid to the rows matching searchText, where an empty string is passed for the
        /// unfiltered list. The count label is cleared when no rows come back.
        /// </summary>
        private void PopulatedGvList(string searchText)
        {
            objRepository = new Repository.ProductRepository();
            DataTable dt = objRepository.GetDataTable(searchText);
            gvList.DataSource = dt;
            gvList.DataBind();
            // Five matching rows, for instance, make the label read Total 5 Row Found.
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
        /// Rebinds with the text in txtSearch, so changing page keeps the search.
        /// </summary>
        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Setting PageIndex before rebinding makes DataBind render the requested page of the
            // new result.
            gvList.PageIndex = e.NewPageIndex;
            PopulatedGvList(txtSearch.Text.Trim());
        }

        #endregion PopulatedGvList

        #region SAVE

        /// <summary>
        /// Checks, in order, product name, model number and the three lists, stopping at the first
        /// failure with a single alert. Index 0 is the placeholder inserted after binding. Bar
        /// code, discount and the txtCpu and txtRpu values are not checked here.
        /// </summary>
        private bool IsValidForAction()
        {
            if (string.IsNullOrEmpty(txtProductName.Text))
            {
                script = "Please Enter Product Name!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (string.IsNullOrEmpty(txtModelNo.Text))
            {
                script = "Please Enter Model No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (ddlBrandList.SelectedIndex == 0)
            {
                script = "Please Select Brand!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (ddlGroupList.SelectedIndex == 0)
            {
                script = "Please Select Group!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return false;
            }
            if (ddlSupplierList.SelectedIndex == 0)
            {
                script = "Please Select Supplier!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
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
                    provider = new ProductInfo();
                    provider.ProductName = txtProductName.Text.Trim();
                    provider.BarCode = txtBarCode.Text.Trim();
                    provider.ModelNo = txtModelNo.Text.Trim();
                    // Validation has ruled out index 0, so these values come from bound ID values
                    // rather than the -1 placeholder.
                    provider.GroupId = int.Parse(ddlGroupList.SelectedValue);
                    provider.BrandId = int.Parse(ddlBrandList.SelectedValue);
                    provider.SupplierId = int.Parse(ddlSupplierList.SelectedValue);
                    // hfFileName holds either the name written by btnUpload_Click or the one
                    // copied from a selected row. GetFileName keeps only the last path segment.
                    // When the field is empty, Photo is left unset.
                    if (!string.IsNullOrEmpty(hfFileName.Value))
                    {
                        provider.Photo = Path.GetFileName(hfFileName.Value);
                    }
                    // Each numeric box is optional. Empty leaves the property at its ProductInfo
                    // default, while text that decimal.Parse rejects throws and is reported by the
                    // catch.
                    if (!string.IsNullOrEmpty(txtDiscount.Text))
                    {
                        provider.Discount = decimal.Parse(txtDiscount.Text);
                    }
                    if (!string.IsNullOrEmpty(txtCpu.Text))
                    {
                        provider.CPU = decimal.Parse(txtCpu.Text);
                    }
                    if (!string.IsNullOrEmpty(txtRpu.Text))
                    {
                        provider.RPU = decimal.Parse(txtRpu.Text);
                    }
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.CreateBy = SystemUId;
                    provider.CreateDate = DateTime.Now;
                    objRepository = new Repository.ProductRepository();
                    oResult = objRepository.Insert(provider);
                    if (oResult.ResultState)
                    {
                        // Redirecting to the raw URL reloads the page as a first request, which
                        // clears the form and the uploaded-photo name and rebinds the lists and
                        // grid.
                        Response.Redirect(Request.RawUrl);
                    }
                    else
                    {
                        // Single quotes in the database message are turned into spaces before
                        // encoding.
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

        /// <summary>
        /// Asks the product repository for a bar code, passing the selected group's value (-1 while
        /// the placeholder is selected), and writes the result into the bar code box.
        /// </summary>
        private void GenerateBarCode()
        {
            objRepository = new Repository.ProductRepository();
            string barCodeNo = objRepository.GenerateProductBarcode(ddlGroupList.SelectedValue);
            txtBarCode.Text = barCodeNo;
        }

        #endregion SAVE

        #region Update

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsValidForAction())
                {
                    provider = new ProductInfo();
                    // btnSelect_Click sets hfId. An empty value makes int.Parse throw, and the
                    // catch alerts the message.
                    provider.ID = int.Parse(hfId.Value);
                    provider.ProductName = txtProductName.Text.Trim();
                    provider.BarCode = txtBarCode.Text.Trim();
                    provider.ModelNo = txtModelNo.Text.Trim();
                    provider.GroupId = int.Parse(ddlGroupList.SelectedValue);
                    provider.BrandId = int.Parse(ddlBrandList.SelectedValue);
                    provider.SupplierId = int.Parse(ddlSupplierList.SelectedValue);
                    // Update sends whatever name hfFileName holds, so a selected row's existing
                    // photo name is passed again unless a new upload replaced or cleared it.
                    if (!string.IsNullOrEmpty(hfFileName.Value))
                    {
                        provider.Photo = Path.GetFileName(hfFileName.Value);
                    }

                    if (!string.IsNullOrEmpty(txtDiscount.Text))
                    {
                        provider.Discount = decimal.Parse(txtDiscount.Text);
                    }
                    if (!string.IsNullOrEmpty(txtCpu.Text))
                    {
                        provider.CPU = decimal.Parse(txtCpu.Text);
                    }
                    if (!string.IsNullOrEmpty(txtRpu.Text))
                    {
                        provider.RPU = decimal.Parse(txtRpu.Text);
                    }
                    provider.Status = chkIsActive.Checked ? true : false;
                    provider.ModifyBy = SystemUId;
                    provider.ModifyDate = DateTime.Now;
                    objRepository = new Repository.ProductRepository();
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
        /// Reloading through the raw URL discards the search, the selected row, any uploaded-photo
        /// name and the Update mode.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        #endregion Search

        #region Grid Button Event

        protected void btnSelect_Click(object sender, ImageClickEventArgs e)
        {
            // Starting from the default picture means a row without a photo does not keep the
            // image of a previously selected row.
            Imageprd.ImageUrl = "~/Product/Product.png";
            // The clicked image button's NamingContainer is its grid row, and FindControl looks up
            // that row's template labels by id.
            GridViewRow currentRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblId = (Label)currentRow.FindControl("lblID");
            Label lblPhoto = (Label)currentRow.FindControl("lblPhoto");
            Label lblBarCode = (Label)currentRow.FindControl("lblBarCode");
            Label lblProductName = (Label)currentRow.FindControl("lblProductName");
            Label lblModelNo = (Label)currentRow.FindControl("lblModelNo");
            Label lblCPU = (Label)currentRow.FindControl("lblCPU");
            Label lblRPU = (Label)currentRow.FindControl("lblRPU");
            Label lblDiscount = (Label)currentRow.FindControl("lblDiscount");
            Label lblBrandId = (Label)currentRow.FindControl("lblBrandId");
            Label lblGroupId = (Label)currentRow.FindControl("lblGroupId");
            Label lblSupplierId = (Label)currentRow.FindControl("lblSupplierId");

            Label lblStatus = (Label)currentRow.FindControl("lblStatus");

            hfId.Value = lblId.Text;
            hfFileName.Value = lblPhoto.Text.Trim();
            if (!string.IsNullOrEmpty(hfFileName.Value))
            {
                Imageprd.ImageUrl = "~/Product/" + hfFileName.Value;
            }
            txtBarCode.Text = lblBarCode.Text;
            txtProductName.Text = lblProductName.Text;
            txtModelNo.Text = lblModelNo.Text;
            txtCpu.Text = lblCPU.Text;
            txtRpu.Text = lblRPU.Text;
            txtDiscount.Text = lblDiscount.Text;
            // Assigning SelectedValue throws if the id is not among the list items, so the row's
            // brand, group and supplier must exist in the lists bound on the first request.
            ddlSupplierList.SelectedValue = lblSupplierId.Text;
            ddlGroupList.SelectedValue = lblGroupId.Text;
            ddlBrandList.SelectedValue = lblBrandId.Text;
            // Convert.ToBoolean needs text such as True or False in lblStatus. Other text throws,
            // and this handler has no catch.
            chkIsActive.Checked = Convert.ToBoolean(lblStatus.Text);

            // Hiding Save and showing Update routes the next submit to btnUpdate_Click, which uses
            // the id in hfId.
            btnSave.Visible = false;
            btnUpdate.Visible = true;
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            GridViewRow currentRow = (GridViewRow)((ImageButton)sender).NamingContainer;
            Label lblId = (Label)currentRow.FindControl("lblID");
            // Rows with an empty id label are ignored. A successful delete reloads the page, and a
            // failure alerts the repository's message.
            if (!string.IsNullOrEmpty(lblId.Text))
            {
                objRepository = new Repository.ProductRepository();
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
        /// Uses the same trimmed text that paging reuses, so later page changes keep this filter.
        /// </summary>
        protected void btnSearch_ServerClick(object sender, EventArgs e)
        {
            PopulatedGvList(txtSearch.Text.Trim());
        }

        #endregion Grid Button Event

        #region Upload Image

        /// <summary>
        /// Requires a name and a model number before accepting a file, matching the first two
        /// checks of IsValidForAction.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtProductName.Text))
            {
                script = "Please Enter Product Name!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            if (string.IsNullOrEmpty(txtModelNo.Text))
            {
                script = "Please Enter Model No!";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                return;
            }
            // The label and the stored name are cleared first. A rejected or failed upload
            // therefore leaves no file name for Save or Update to send, and a postback with no
            // file also drops a name copied from a selected row.
            labelPhoto.Text = "";
            hfFileName.Value = null;
            if (FileUploadPhoto.PostedFile != null && FileUploadPhoto.PostedFile.ContentLength > 0)
            {
                // The stored name is an upper-case GUID plus the original extension in lower case,
                // so a .JPG upload becomes the GUID followed by .jpg, and the client's file name
                // plays no part in the stored name.
                string NewFileName = Guid.NewGuid().ToString().ToUpper();
                string fileExtension = Path.GetExtension(FileUploadPhoto.FileName).ToLower();
                string filePath = Server.MapPath("~/Product//" + NewFileName.Trim() + fileExtension.Trim());
                try
                {
                    string conType = FileUploadPhoto.PostedFile.ContentType;
                    int fileSize = FileUploadPhoto.PostedFile.ContentLength;
                    // Accepts the content types image/png, image/jpeg and image/x-png as sent with
                    // the upload. Any other type gets the format alert.
                    if (conType == "image/png" || conType == "image/jpeg" || conType == "image/x-png")
                    {
                        // 1048576 bytes is 1 MB, so a file of exactly 1,048,576 bytes passes and
                        // one byte more is refused.
                        if (fileSize <= 1048576)
                        {
                            // Each stored picture is scaled to 272 pixels high, and ScaleImage
                            // keeps its aspect ratio.
                            int newHeight = 272;
                            using (Bitmap originalBMP = new Bitmap(FileUploadPhoto.PostedFile.InputStream))
                            using (System.Drawing.Image resizedImage = ScaleImage(originalBMP, newHeight))
                            {
                                // The scaled bitmap is written in JPEG format whatever extension
                                // filePath carries. Both using blocks dispose their bitmaps once
                                // the file is saved.
                                resizedImage.Save(filePath, ImageFormat.Jpeg);
                            }
                            // The name is stored only after the file is written, so an exception
                            // from Bitmap or Save leaves hfFileName empty.
                            hfFileName.Value = NewFileName.Trim() + fileExtension.Trim();
                            labelPhoto.Text = "Image Uploaded";
                            labelPhoto.ForeColor = Color.ForestGreen;
                            if (!string.IsNullOrEmpty(hfFileName.Value))
                            {
                                Imageprd.ImageUrl = "~/Product/" + hfFileName.Value;
                            }
                        }
                        else
                        {
                            script = "Image size cannot be more then 1 MB!";
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                        }
                    }
                    else
                    {
                        script = "Invaild Format!";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                    }
                }
                catch (Exception Ex)
                {
                    // Encoding the whole message keeps quotes or line breaks in Ex.Message from
                    // breaking the alert script.
                    script = HttpUtility.JavaScriptStringEncode("Error: " + Ex.Message);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('" + script + "');", true);
                }
            }
        }

        /// <summary>
        /// Scales the image proportionally to maxHeight. Example: 800 by 544 gives a ratio of 0.5
        /// and a 400 by 272 result, and a 100 by 136 picture is enlarged by 2 to 200 by 272. Both
        /// sizes are truncated to int. The caller owns the returned bitmap and must dispose it.
        /// </summary>
        public static System.Drawing.Image ScaleImage(System.Drawing.Image image, int maxHeight)
        {
            var ratio = (double)maxHeight / image.Height;
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);
            var newImage = new Bitmap(newWidth, newHeight);
            using (var g = Graphics.FromImage(newImage))
            {
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return newImage;
        }

        #endregion Upload Image
    }
}
