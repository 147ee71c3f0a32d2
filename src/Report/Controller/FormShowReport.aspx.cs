/*
 * Streams a previously exported PDF to the browser, taking its physical path from the pdfPath
 * query value and serving it only if it resolves to a location inside the RDownload folder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Net;
using System.IO;

namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class FormShowReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    string filePath = Request.QueryString["pdfPath"];
                    if (string.IsNullOrEmpty(filePath)) { return; }

                    string baseDir = Path.GetFullPath(Server.MapPath("~/RDownload/"));
                    // The trailing separator stops a sibling folder whose name merely begins with
                    // RDownload from passing the prefix test.
                    if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        baseDir += Path.DirectorySeparatorChar;
                    }
                    // Resolves ".." segments and forward slashes before the comparison; any path
                    // outside the folder ends with an empty page.
                    string fullPath = Path.GetFullPath(filePath);
                    if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) { return; }

                    // Read errors, such as a missing file, are caught below and leave the response
                    // empty.
                    byte[] fileBytes = File.ReadAllBytes(fullPath);

                    // display in browser
                    if (fileBytes != null)
                    {
                        Response.ContentType = "application/pdf";
                        Response.AddHeader("content-length", fileBytes.Length.ToString());
                        Response.BinaryWrite(fileBytes);
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
