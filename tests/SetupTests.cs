/*
 * Drives the Setup pages for brands, groups, suppliers, customers and products through a signed-in
 * Site session. Each step is checked both in the rendered grid and with direct counts against the
 * database tables. Add saves a record and searches for it, so the grid holds just that row.
 * SelectUpdateDelete needs that searched grid, because it starts by clicking the row's select
 * button, and it ends with the record deleted. Row, Click and Search all read and post the page
 * the Site currently holds, so each call acts on whatever response the previous call left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static IXRARIO.Tests.Site;

namespace IXRARIO.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Posts the search button as the __EVENTTARGET of a postback, with the text in txtSearch.
        /// Every other field goes back as it stands on the current page.
        /// </summary>
        private static Site Search(Site site, string text)
        {
            return site.Post("$ctl00$MainContent$btnSearch", Values("txtSearch", text));
        }

        /// <summary>The grid row that holds the text (null when none).</summary>
        private static HtmlAgilityPack.HtmlNode Row(Site site, string text)
        {
            // Matches on the whole row's text, so the first row that holds the text in any cell
            // wins. After searching a unique name, that row is the searched record.
            return site.Element("gvList")?.SelectNodes(".//tr")?.FirstOrDefault(tr => tr.InnerText.Contains(text));
        }

        /// <summary>Clicks the row's image button (btnSelect / btnDelete).</summary>
        private static Site Click(Site site, string rowText, string button)
        {
            // Row gives null when the grid or the row is missing, and this line then throws
            // instead of posting. The button is found by an id that contains '_' plus the button
            // name.
            var input = Row(site, rowText).SelectSingleNode(".//input[contains(@id, '_" + button + "')]");
            // Posting name.x makes Site send both name.x and name.y, the pair a browser sends when
            // an image button is clicked.
            return site.Post(input.GetAttributeValue("name", "") + ".x");
        }

        private static long Count(string table, string column, string value)
        {
            // Counts matching rows straight in the database. The table and column come from the
            // tests; only the value is passed as a parameter.
            return Convert.ToInt64(Data.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + column + " = @V", "@V", value));
        }

        /// <summary>Adds a record through the page's Save, then searches it; the grid then holds only that row.</summary>
        private static Site Add(Site site, string page, string name, params string[] fields)
        {
            // Save posts the given fields over the freshly loaded form. An alert at this point
            // would mean the page refused the record.
            site.Get("Setup/" + page + ".aspx").Post("btnSave", Values(fields));
            Assert.Null(site.Alert());
            // The name comes from Site.Unique, so the search should match exactly one row, which
            // the next two checks demand.
            Search(site, name);
            Assert.Single(site.Rows("gvList"));
            Assert.Equal("Total 1 Row Found", site.Text("lblCount"));
            return site;
        }

        /// <summary>Selects the row into the form, updates it and deletes it; each step checked in the list and the table.</summary>
        private static void SelectUpdateDelete(Site site, string page, string table, string column, string name, string field, params string[] changes)
        {
            // Selecting loads the record into the form and switches it to edit mode, which the
            // next three checks confirm.
            Click(site, name, "btnSelect");
            Assert.Equal(name, site.Value(field));
            Assert.NotNull(site.Element("btnUpdate"));
            Assert.Null(site.Element("btnSave"));

            // 201 characters exceed the column, so the update must fail with the database's own
            // message. The following update relies on the form still being in edit mode after this
            // failed post.
            site.Post("btnUpdate", Values(field, new string('x', 201)));
            Assert.StartsWith("Data too long for column", site.Alert());

            string renamed = name + "X";
            site.Post("btnUpdate", Values(new[] { field, renamed }.Concat(changes).ToArray()));
            Assert.Null(site.Alert());
            // No row keeps the old name, so the update changed the selected row instead of adding
            // a second one.
            Assert.Equal(0, Count(table, column, name));
            Search(site, renamed);
            // Only the values at odd positions of changes are checked. For the group test, changes
            // is txtDiscountPercent, 7.5, txtGroupCode, GC2, so i = 1 checks 7.5 and i = 3 checks
            // GC2. With no changes the loop does nothing.
            for (int i = 1; i < changes.Length; i += 2) Assert.Contains(changes[i], Row(site, renamed).InnerText);

            Click(site, renamed, "btnDelete");
            Assert.Null(site.Alert());
            Assert.Equal(0, Count(table, column, renamed));
            // Searching again shows the record is gone from the list as well as from the table.
            Assert.Null(Row(Search(site, renamed), renamed));
        }

        [Fact]
        public void BrandIsAddedFoundUpdatedAndDeleted()
        {
            // Every test makes its own unique name, so rows left in the database by earlier runs
            // don't clash with it.
            string name = Site.Unique("Brand");
            var site = Add(Site.SignedIn(), "BrandSetup", name, "txtBrandName", name);
            Assert.Contains("True", Row(site, name).InnerText);
            // No changes are passed here, so the update only renames the brand.
            SelectUpdateDelete(site, "BrandSetup", "BrandInfo", "BrandName", name, "txtBrandName");
        }

        [Fact]
        public void GroupIsAddedFoundUpdatedAndDeleted()
        {
            string name = Site.Unique("Group");
            var site = Add(Site.SignedIn(), "GroupSetup_", name, "txtGroupName", name, "txtGroupCode", "GC1", "txtDiscountPercent", "2.5");
            Assert.Contains("GC1", Row(site, name).InnerText);
            Assert.Contains("2.5", Row(site, name).InnerText);
            SelectUpdateDelete(site, "GroupSetup_", "GroupInfo", "GroupName", name, "txtGroupName", "txtDiscountPercent", "7.5", "txtGroupCode", "GC2");
        }

        [Fact]
        public void SupplierIsAddedFoundUpdatedAndDeleted()
        {
            string name = Site.Unique("Supplier");
            var site = Add(Site.SignedIn(), "SupplierSetup", name, "txtSupplierName", name, "txtMobileNo", "01711000001", "txtEmail", "s@x.test", "txtAddress", "Dhaka");
            Assert.Contains("s@x.test", Row(site, name).InnerText);
            SelectUpdateDelete(site, "SupplierSetup", "SupplierInfo", "Name", name, "txtSupplierName", "txtMobileNo", "01711000002", "txtAddress", "Khulna");
        }

        [Fact]
        public void CustomerIsAddedWithPhotoThumbnailFoundUpdatedAndDeleted()
        {
            string name = Site.Unique("Customer");
            // The page is opened first so that GetBytes resolves ../Product/Product.png against
            // Setup/CustomerSetup.aspx, which lands in the site's Product folder.
            var site = Site.SignedIn().Get("Setup/CustomerSetup.aspx");
            byte[] png = site.GetBytes("../Product/Product.png");
            // Files survives the Get inside Add and is sent, then cleared, by Add's btnSave post.
            site.Files = new Dictionary<string, Tuple<string, byte[], string>> { { "FileUploadPhoto", Tuple.Create("face.png", png, "image/png") } };
            Add(site, "CustomerSetup", name, "txtCustomerName", name, "txtMobileNo", "01811000001", "txtNationalId", "NID77", "txtGurdian", "Father");

            // The grid shows the photo as an inline data URI rather than a link to a file.
            string src = Row(site, name).SelectSingleNode(".//img").GetAttributeValue("src", "");
            Assert.StartsWith("data:image/png;base64,", src);
            byte[] thumb = Convert.FromBase64String(src.Substring(src.IndexOf(',') + 1));
            // 0x89 is the first byte of the PNG signature, so the thumbnail is a PNG.
            Assert.Equal(0x89, thumb[0]);
            // PNG stores the width big-endian in bytes 16 to 19 and the height in bytes 20 to 23.
            // Bytes 00 00 00 82 give 130, so the thumbnail must be 130 wide and 170 high.
            Assert.Equal(130, thumb[16] << 24 | thumb[17] << 16 | thumb[18] << 8 | thumb[19]);
            Assert.Equal(170, thumb[20] << 24 | thumb[21] << 16 | thumb[22] << 8 | thumb[23]);

            // Besides the name, only the address changes, so only Sylhet is looked for in the row.
            SelectUpdateDelete(site, "CustomerSetup", "CustomerInfo", "Name", name, "txtCustomerName", "txtAddress", "Sylhet");
        }

        [Fact]
        public void ProductIsAddedWithListsAndPhotoFoundUpdatedAndDeleted()
        {
            string name = Site.Unique("Product");
            var site = Site.SignedIn();
            // Two separate sets are made: one for the save and one to move the product to on
            // update. The N prefix means neither set's option lookup matches the other set's
            // names.
            var lists = NewBrandGroupSupplier(site, name);
            var moved = NewBrandGroupSupplier(site, "N" + name);
            // Opened before GetBytes so the relative path points at the Product folder, and so the
            // upload posts this page's form.
            site.Get("Setup/ProductSetup_.aspx");
            byte[] png = site.GetBytes("../Product/Product.png");
            site.Files = new Dictionary<string, Tuple<string, byte[], string>> { { "FileUploadPhoto", Tuple.Create("item.png", png, "image/png") } };
            // The upload is a postback of its own, and the product name and model go with it. The
            // later btnSave post carries them only if the page renders them back into the form.
            site.Post("btnUpload", Values("txtProductName", name, "txtModelNo", name + "-M"));
            Assert.Equal("Image Uploaded", site.Text("labelPhoto"));
            // The hidden field holds the stored file name and is posted back as it stands with the
            // later Save.
            string photo = site.Value("hfFileName");
            Assert.EndsWith(photo, site.Element("Imageprd").GetAttributeValue("src", ""));
            // The stored file begins with 0xFF, as a JPEG does, even though a PNG was sent.
            Assert.Equal(0xFF, site.GetBytes("../Product/" + photo)[0]);

            // Only the fields not already in the form are given. The drop-downs take the ids that
            // NewBrandGroupSupplier found.
            site.Post("btnSave", Values("txtBarCode", name + "-BC", "txtCpu", "100", "txtRpu", "150", "ddlBrandList", lists[0], "ddlGroupList", lists[1], "ddlSupplierList", lists[2]));
            Assert.Null(site.Alert());
            Search(site, name);
            Assert.Equal("Total 1 Row Found", site.Text("lblCount"));
            // The grid shows the chosen brand by its name, which was made as the product name plus
            // " Brand".
            Assert.Contains(name + " Brand", Row(site, name).InnerText);

            Click(site, name, "btnSelect");
            // Selecting the record must select its saved brand and supplier in the drop-downs and
            // show its photo again.
            Assert.Equal(lists[0], site.Value("ddlBrandList"));
            Assert.Equal(lists[2], site.Value("ddlSupplierList"));
            Assert.EndsWith(photo, site.Element("Imageprd").GetAttributeValue("src", ""));
            site.Post("btnUpdate", Values("txtCpu", "120", "ddlBrandList", moved[0], "ddlGroupList", moved[1], "ddlSupplierList", moved[2]));
            // CONCAT_WS joins the row's ids and CPU with commas. For moved ids 5, 6 and 7 the
            // expected text is 5,6,7,120.00, so the CPU is stored with two decimals.
            Assert.Equal(string.Join(",", moved) + ",120.00", Data.Scalar("SELECT CONCAT_WS(',', BrandId, GroupId, SupplierId, CPU) FROM ProductInfo WHERE ProductName = @N", "@N", name));
            // Searching again puts the row back in the grid, which SelectUpdateDelete clicks
            // first.
            Search(site, name);
            SelectUpdateDelete(site, "ProductSetup_", "ProductInfo", "ProductName", name, "txtProductName", "txtRpu", "175.00");
        }

        /// <summary>
        /// 1048577 bytes is one more than 1024 × 1024 = 1048576, so the size check must refuse the
        /// PNG. The 10-byte GIF is refused for its type.
        /// </summary>
        [Theory]
        [InlineData("item.gif", "image/gif", 10, "Invaild Format!")]
        [InlineData("item.png", "image/png", 1048577, "Image size cannot be more then 1 MB!")]
        public void RefusedProductPhotoLeavesNoFileNameForSave(string file, string type, int size, string alert)
        {
            var site = Site.SignedIn().Get("Setup/ProductSetup_.aspx");
            site.Files = new Dictionary<string, Tuple<string, byte[], string>> { { "FileUploadPhoto", Tuple.Create(file, new byte[size], type) } };
            site.Post("btnUpload", Values("txtProductName", Site.Unique("Photo"), "txtModelNo", "M1"));
            Assert.Equal(alert, site.Alert());
            // A refused upload must leave hfFileName empty, so a following Save has no photo name.
            // The preview must stay on the default Product.png.
            Assert.Equal("", site.Value("hfFileName"));
            Assert.EndsWith("Product/Product.png", site.Element("Imageprd").GetAttributeValue("src", ""));
        }

        [Fact]
        public void CustomerSearchIsKeptWhenPaging()
        {
            string name = Site.Unique("Paged");
            // The customers are written straight to the database with names that share one unique
            // prefix, so the search matches these 21 and nothing else.
            for (int i = 0; i < 21; i++) Data.Customer(name + i, "017");
            var site = Search(Site.SignedIn().Get("Setup/CustomerSetup.aspx"), name);
            // Paging is a postback with the grid as __EVENTTARGET and Page$2 as the argument, the
            // way a GridView pager link posts.
            site.Post("$ctl00$MainContent$gvList", null, "Page$2");
            // The pager row holds a single cell, so Count > 1 keeps only data rows. Page 2 must
            // hold exactly one, and its second cell must start with the searched prefix, which
            // shows the search filter survives paging.
            Assert.StartsWith(name, site.Rows("gvList").Single(r => r.Count > 1)[1]);
        }

        /// <summary>A brand, a group and a supplier made through their pages; their ids in that order.</summary>
        private static string[] NewBrandGroupSupplier(Site site, string name)
        {
            // Each record is saved through its own page, so its id comes from the database's own
            // numbering.
            site.Get("Setup/BrandSetup.aspx").Post("btnSave", Values("txtBrandName", name + " Brand"));
            site.Get("Setup/GroupSetup_.aspx").Post("btnSave", Values("txtGroupName", name + " Group", "txtGroupCode", "PG"));
            site.Get("Setup/SupplierSetup.aspx").Post("btnSave", Values("txtSupplierName", name + " Supplier", "txtMobileNo", "019"));
            // The product page lists all three as drop-downs whose option values are ids. Options
            // are matched by text that starts with the name, and First throws if one is missing.
            site.Get("Setup/ProductSetup_.aspx");
            return new[] { "ddlBrandList", "ddlGroupList", "ddlSupplierList" }
                .Select(list => site.Options(list).First(o => o.Value.StartsWith(name)).Key).ToArray();
        }

        /// <summary>The page alerts, and no row holding the record's name (the brand's: empty) is written.</summary>
        [Theory]
        [InlineData("BrandSetup", "Please Enter Brand Name!", "BrandInfo", "BrandName", "", "txtBrandName", "")]
        [InlineData("GroupSetup_", "Please Enter Group Code!", "GroupInfo", "GroupName", "{0}", "txtGroupName", "{0}", "txtGroupCode", "")]
        [InlineData("SupplierSetup", "Please Enter Mobile No!", "SupplierInfo", "Name", "{0}", "txtSupplierName", "{0}", "txtMobileNo", "")]
        [InlineData("CustomerSetup", "Please Enter Mobile No!", "CustomerInfo", "Name", "{0}", "txtCustomerName", "{0}", "txtMobileNo", "")]
        [InlineData("ProductSetup_", "Please Enter Model No!", "ProductInfo", "ProductName", "{0}", "txtProductName", "{0}", "txtModelNo", "")]
        [InlineData("ProductSetup_", "Please Select Brand!", "ProductInfo", "ProductName", "{0}", "txtProductName", "{0}", "txtModelNo", "M1")]
        public void EmptyRequiredFieldIsRefusedAndWritesNothing(string page, string alert, string table, string column, string written, params string[] fields)
        {
            string name = Site.Unique("Empty");
            // Set two seconds back, so a row stamped just before this moment, or by a clock
            // slightly behind, still falls inside the window checked below.
            DateTime start = DateTime.Now.AddSeconds(-2);
            var site = Site.SignedIn().Get("Setup/" + page + ".aspx");
            // Each {0} in the fields becomes the unique name. The last case fills the model
            // number, so the missing brand is what gets refused.
            site.Post("btnSave", Values(fields.Select(f => string.Format(f, name)).ToArray()));
            Assert.Equal(alert, site.Alert());
            // Counts rows carrying the record's name that were created since start. With a unique
            // name, any count above zero means the refused save still wrote a row.
            Assert.Equal(0L, Convert.ToInt64(Data.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + column + " = @V AND CreateDate >= @S",
                "@V", string.Format(written, name), "@S", start)));
        }
    }
}
