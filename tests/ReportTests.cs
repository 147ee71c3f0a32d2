/*
 * Exercises the report pages end to end. Rows are seeded straight into the database through Data
 * and a per-test Shop, forms are posted through Site, and the produced PDF is read back as text.
 * Preview finds the FormShowReport link the page writes, checks that the file on disk and the
 * served bytes match, and returns the text. As ReportDocument.ExportToDisk writes it, that text
 * holds the layout's file name, the parameters and one " | "-joined line per data row, which the
 * regex assertions match. Dates posts the last seven days up to today, so seeded rows dated NOW()
 * fall inside the range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace IXRARIO.Tests
{
    public class ReportTests
    {
        private const string Sale = "Report/Controller/BranchWiseSale.aspx";
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
        private static readonly string LastWeek = DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd");

        /// <summary>A branch, a product (with its group and supplier) and a customer of one test, all named after its tag.</summary>
        private class Shop
        {
            /// <summary>
            /// Every name a Shop creates starts with this tag, so searches and report filters made
            /// by the tag pick up only this test's rows.
            /// </summary>
            public readonly string Tag = Site.Unique("RPT");
            public readonly int Branch, Product, Group, Supplier, Customer;
            public string Item { get { return Tag + " Item"; } }

            public Shop()
            {
                Branch = Data.Branch(Tag + " Branch");
                // Unit cost 80 and unit price 100 underlie every amount the tests expect: qty×80
                // for cost and qty×100 for sale.
                Product = Data.Product(Item, 80, 100);
                // Data.Product returns only the product id, so its group and supplier ids are read
                // back for the group and supplier filters.
                Group = Convert.ToInt32(Data.Scalar("SELECT GroupId FROM ProductInfo WHERE ID = @P", "@P", Product));
                Supplier = Convert.ToInt32(Data.Scalar("SELECT SupplierId FROM ProductInfo WHERE ID = @P", "@P", Product));
                // Next gives 100000000 to 999999998, always nine digits, so the mobile is "01"
                // plus nine digits.
                Customer = Data.Customer(Tag + " Customer", "01" + new Random().Next(100000000, 999999999));
            }

            /// <summary>A sale of the product at the branch today: qty at 100 each.</summary>
            public string SaleOf(int qty, int branch = 0, string invoice = null)
            {
                invoice = invoice ?? Tag + "-INV";
                // For SaleOf(2) the cost is 160 and the net, paid and total amounts are 200. A
                // branch of 0 means the shop's own branch, and the sale is dated NOW().
                long id = Data.Exec("INSERT INTO SaleMaster (InvoiceNo, BranchId, CustomerId, SaleDate, TotalCostAmount, TotalSaleAmount, NetAmount, PaidAmount, MOP, CreateBy, CreateDate)"
                    + " VALUES (@I, @B, @C, NOW(), @Cost, @Net, @Net, @Net, 'Cash', '1', NOW())",
                    "@I", invoice, "@B", branch == 0 ? Branch : branch, "@C", Customer, "@Cost", qty * 80, "@Net", qty * 100);
                Data.Exec("INSERT INTO SaleDetail (SaleId, ProductId, Quantity, CPU, RPU) VALUES (@S, @P, @Q, 80, 100)", "@S", id, "@P", Product, "@Q", qty);
                return invoice;
            }

            /// <summary>A chalan of one line: master (number, date and the given columns) and its detail line.</summary>
            public string Chalan(string master, string numberColumn, string dateColumn, string columns, string values, string detail, string key, string lineColumns, string lineValues)
            {
                // The number is the tag plus the first three letters of the master table in upper
                // case; for example, TransferMaster gives "-TRA". The master name must have at
                // least three characters.
                string number = Tag + "-" + master.Substring(0, 3).ToUpper();
                // Table and column names come from the test's own literals. The values string may
                // refer to @B (the shop's branch) and @S (its supplier), which are always bound,
                // and each chalan gets Status 'P'.
                long id = Data.Exec("INSERT INTO " + master + " (" + numberColumn + ", " + dateColumn + ", " + columns + ", Status, CreateDate) VALUES (@N, NOW(), " + values + ", 'P', NOW())",
                    "@N", number, "@B", Branch, "@S", Supplier);
                // The single detail line points at the new master id and the shop's product.
                Data.Exec("INSERT INTO " + detail + " (" + key + ", ProductId, " + lineColumns + ") VALUES (@M, @P, " + lineValues + ")", "@M", id, "@P", Product);
                return number;
            }
        }

        /// <summary>Clicks the preview button and returns the text of the PDF it opened, checking the file and FormShowReport's serving of it.</summary>
        private static string Preview(Site site, string button, Dictionary<string, string> values)
        {
            site.Post(button, values);
            // The page opens the report through a script string, and the path is taken up to its
            // closing quote. With no match, the page's alert becomes the failure message.
            var m = Regex.Match(site.Html, @"FormShowReport\.aspx\?pdfPath=([^']+)'");
            Assert.True(m.Success, "no report opened: " + site.Alert());
            string path = m.Groups[1].Value;
            Assert.True(File.Exists(path));
            // The path holds slashes and other characters, so it is escaped before it goes into
            // the query string. Equal bytes show that FormShowReport serves the file unchanged.
            byte[] pdf = site.GetBytes("FormShowReport.aspx?pdfPath=" + Uri.EscapeDataString(path));
            Assert.Equal(File.ReadAllBytes(path), pdf);
            return Site.PdfText(pdf);
        }

        /// <summary>Picks a report type (its drop-down posts back and enables the type's fields).</summary>
        private static Site Pick(Site site, string dropDown, string value)
        {
            return site.Post("$" + dropDown, new Dictionary<string, string> { { dropDown, value } });
        }

        /// <summary>Posts back through a control that has no name of its own (HtmlButton, grid pager), found by its __doPostBack target.</summary>
        private static Site Click(Site site, string id, Dictionary<string, string> values = null, string argument = "")
        {
            // In the rendered __doPostBack call the quotes appear as &#39;, and the captured
            // target is the full UniqueID that ends in $id.
            var m = Regex.Match(site.Html, @"__doPostBack\(&#39;([^&]*\$" + id + ")&#39;");
            Assert.True(m.Success, id + " not found");
            return site.Post("$" + m.Groups[1].Value, values, argument);
        }

        private static Dictionary<string, string> Dates(string start, string end, params string[] more)
        {
            // Later pairs are added or override the defaults. The invalid-date test passes
            // txtStartDate again to replace the start date, and an odd trailing value is ignored.
            var d = new Dictionary<string, string> { { start, LastWeek }, { end, Today } };
            for (int i = 0; i + 1 < more.Length; i += 2) d[more[i]] = more[i + 1];
            return d;
        }

        [Fact]
        public void SaleGridFindsTheSaleCountsItAndSelectPutsItsInvoiceInTheInvoiceTab()
        {
            var shop = new Shop();
            string invoice = shop.SaleOf(2);
            var site = Site.SignedIn().Get(Sale);
            Click(site, "btnSearch", new Dictionary<string, string> { { "txtSearch", invoice } });
            Assert.Equal("Total 1 Row Found", site.Text("lblCount"));
            // Only one row matched, so the first grid row is that sale.
            var row = site.Rows("gvList")[0];
            Assert.Contains(invoice, row);
            Assert.Contains(shop.Tag + " Customer", row);
            // The admin's grid offers Delete, which the branch-user test expects to be absent.
            Assert.Contains("btnDelete", site.Html);

            site.Post("btnSelect.x");
            Assert.Equal(invoice, site.Value("txtSaleInvoiceNo"));
        }

        [Fact]
        public void AdminDeletesAnInvoiceAndItsStockGoesBackToTheBranch()
        {
            var shop = new Shop();
            Data.BranchStock(shop.Branch, shop.Product, 5, 80, 100);
            string invoice = shop.SaleOf(3);
            var site = Site.SignedIn().Get(Sale);
            Click(site, "btnSearch", new Dictionary<string, string> { { "txtSearch", invoice } });
            // Deleting must remove the master and detail rows and return the sold units to the
            // branch.
            site.Post("btnDelete.x");
            Assert.Null(Data.Scalar("SELECT ID FROM SaleMaster WHERE InvoiceNo = @I", "@I", invoice));
            Assert.Equal(0L, Convert.ToInt64(Data.Scalar("SELECT COUNT(*) FROM SaleDetail WHERE ProductId = @P", "@P", shop.Product)));
            // 5 in stock plus the 3 sold and returned gives 8.
            Assert.Equal(8, Convert.ToInt32(Data.Scalar("SELECT BalanceQty FROM BranchStock WHERE BranchId = @B AND ProductId = @P", "@B", shop.Branch, "@P", shop.Product)));
        }

        [Fact]
        public void BranchUserSeesOnlyHisBranchSalesWithoutDeleteAndHisBranchListsAreLocked()
        {
            var shop = new Shop();
            string own = shop.SaleOf(1);
            // This second sale carries the same tag but is made at branch id 1 instead of the
            // shop's branch.
            string other = shop.SaleOf(1, 1, shop.Tag + "-HO");
            string user = Site.Unique("rptuser");
            Data.User(user, "Pass@123", shop.Branch);
            var site = Site.SignedIn(user, "Pass@123").Get(Sale);
            // Searching by tag matches both invoices, so the missing second invoice shows the
            // branch filter.
            Click(site, "btnSearch", new Dictionary<string, string> { { "txtSearch", shop.Tag } });
            Assert.Contains(own, site.Html);
            Assert.DoesNotContain(other, site.Html);
            Assert.DoesNotContain("btnDelete", site.Html);
            Action<string> locked = list =>
            {
                Assert.Equal(shop.Branch.ToString(), site.Value(list));
                // Only the opening tag, up to the first '>', is searched, so "disabled" inside an
                // option's text does not count.
                Assert.Contains("disabled", site.Element(list).OuterHtml.Substring(0, site.Element(list).OuterHtml.IndexOf('>')), StringComparison.OrdinalIgnoreCase);
            };
            // Return report type 2 is picked first so that the return fields, its branch list
            // among them, are enabled before the lists are checked.
            Pick(site, "ddlReturnReportType", "2");
            foreach (var list in new[] { "ddlSaleInvoiceBranchList", "ddlSaleFilterBranchList", "ddlInstallBranchList", "ddlStockBranchList", "ddlReturnBranchList" })
                locked(list);
            Pick(site.Get("Report/Controller/DeliveryChalan.aspx"), "ddlReportType", "2");
            locked("ddlBranchList");
        }

        [Fact]
        public void SaleSummaryAndDetailHoldTheSale()
        {
            var shop = new Shop();
            string invoice = shop.SaleOf(2);
            var site = Site.SignedIn().Get(Sale);
            Pick(site, "ddlSaleInvoiceReportType", "2");
            string text = Preview(site, "btnSaleInvoicePreview", Dates("txtSaleInvoiceStartDate", "txtSaleInvoiceEndDate", "txtSaleInvoiceNo", invoice));
            Assert.Contains("CRSaleSummary.rpt", text);
            Assert.Contains(invoice, text);
            Assert.Contains(shop.Tag + " Customer", text);
            // Two units at 100 make 200.00.
            Assert.Contains("200.00", text);

            Pick(site, "ddlSaleInvoiceReportType", "3");
            text = Preview(site, "btnSaleInvoicePreview", Dates("txtSaleInvoiceStartDate", "txtSaleInvoiceEndDate", "txtSaleInvoiceNo", invoice));
            Assert.Contains("CRSaleDetail.rpt", text);
            Assert.Contains(shop.Item, text);
        }

        [Fact]
        public void ProductWiseSaleSumsTheProductSalesOfTheBranch()
        {
            var shop = new Shop();
            shop.SaleOf(2);
            shop.SaleOf(3, 0, shop.Tag + "-INV2");
            var site = Site.SignedIn().Get(Sale);
            // The group is posted back first so that the product list holds the shop's product
            // before the preview.
            site.Post("$ddlSaleFilterGroupList", new Dictionary<string, string> { { "ddlSaleFilterGroupList", shop.Group.ToString() } });
            string text = Preview(site, "btnSaleFilterPreview", Dates("txtSaleFilterSDate", "txtSaleFilterEDate",
                "ddlSaleFilterBranchList", shop.Branch.ToString(), "ddlSaleFilterProductList", shop.Product.ToString()));
            Assert.Contains("CRProductSale.rpt", text);
            // Two sales of 2 and 3 units sum to 5, with cost 5×80 = 400 and sale 5×100 = 500.
            Assert.Matches(shop.Item + @".*\| 5 \| 400\.00 \| 500\.00", text);
        }

        [Fact]
        public void InstallmentInvoiceAndSummaryHoldThePayments()
        {
            var shop = new Shop();
            string invoice = shop.SaleOf(6);
            // The bill of 600 is split into 3 installments of 150. One payment of 150 is recorded,
            // and 450 is stored as paid.
            long id = Data.Exec("INSERT INTO InstallmentMaster (InvoiceNo, BranchId, CustomerId, BillAmount, InstallmentSize, InstallmentAmount, TotalPaidAmount, PaymentCount,"
                + " InstallmentOpeningDate, InstallmentMatureDate, LastPaymentDate, Status, CreateDate) VALUES (@I, @B, @C, 600, 3, 150, 450, 1, NOW(), NOW() + INTERVAL 3 MONTH, NOW(), 1, NOW())",
                "@I", invoice, "@B", shop.Branch, "@C", shop.Customer);
            Data.Exec("INSERT INTO InstallmentDetail (InstallmentId, InstallmentAmount, PaymentDate, CreateDate) VALUES (@M, 150, NOW(), NOW())", "@M", id);
            var site = Site.SignedIn().Get(Sale);
            string text = Preview(site, "btnInstallPreview", new Dictionary<string, string> { { "txtInstallVoucherNo", invoice } });
            Assert.Contains("CRInstalInvoice.rpt", text);
            Assert.Contains(shop.Tag + " Customer", text);
            Assert.Matches(@"\| 150\.00 \| 450\.00 \| 150\.00", text);

            Pick(site, "ddlInstallReportType", "2");
            // The summary with status 1 must list this installment, which shows as Running.
            text = Preview(site, "btnInstallPreview", new Dictionary<string, string> { { "txtInstallVoucherNo", invoice }, { "ddlInstallStatus", "1" } });
            Assert.Contains("CRInstalSummary.rpt", text);
            Assert.Contains("Running", text);
            // The seeded installment has Status 1, so filtering by status 2 must find nothing and
            // give no report.
            site.Post("btnInstallPreview", new Dictionary<string, string> { { "txtInstallVoucherNo", invoice }, { "ddlInstallStatus", "2" } });
            Assert.Equal("No Data Found!", site.Alert());
        }

        [Fact]
        public void BranchAndCentralStockReportsHoldTheStock()
        {
            var shop = new Shop();
            Data.BranchStock(shop.Branch, shop.Product, 7, 80, 100);
            Data.CentralStock(shop.Product, 11, 80, 100);
            var site = Site.SignedIn().Get(Sale);
            site.Post("$ddlStockGroupList", new Dictionary<string, string> { { "ddlStockGroupList", shop.Group.ToString() } });
            string text = Preview(site, "btnStockPreview", new Dictionary<string, string> { { "ddlStockBranchList", shop.Branch.ToString() }, { "ddlStockReportType", "2" } });
            Assert.Contains("CRBRStockDetail.rpt", text);
            // In the branch stock detail, the shop's branch and product must appear with its 7
            // units.
            Assert.Matches(shop.Tag + " Branch.*" + shop.Item + @".*\| 7 \|", text);
            text = Preview(site, "btnStockPreview", new Dictionary<string, string> { { "ddlStockBranchList", shop.Branch.ToString() }, { "ddlStockReportType", "1" } });
            // The summary line has 1 product, 7 units, cost 7×80 = 560 and value 7×100 = 700.
            Assert.Matches(shop.Tag + @" Branch.*\| 1 \| 7 \| 560\.00 \| 700\.00", text);

            site.Get("Report/Controller/CentralStockReport.aspx");
            site.Post("$ddlGroupList", new Dictionary<string, string> { { "ddlGroupList", shop.Group.ToString() } });
            text = Preview(site, "btnPreview", new Dictionary<string, string> { { "ddlReportType", "2" } });
            Assert.Contains("CRCSDetail.rpt", text);
            Assert.Matches(shop.Item + @".*\| 11 \|", text);
            text = Preview(site, "btnPreview", new Dictionary<string, string> { { "ddlReportType", "1" } });
            // The central summary has 1 product, 11 units, 11×80 = 880 and 11×100 = 1100.
            Assert.Matches(@"\| 1 \| 11 \| 880\.00 \| 1100\.00", text);
        }

        [Fact]
        public void TransferChalanAndDetailHoldTheTransfer()
        {
            var shop = new Shop();
            // The transfer goes from branch 1 to the shop's branch: 4 units at 80, so the line
            // total is 320. The 'P' status written by Chalan is expected to print as Pending.
            string voucher = shop.Chalan("TransferMaster", "VoucherNo", "TransferDate", "TransferFrom, TransferTo", "1, @B", "TransferDetail", "TransferId", "Quantity, CPU", "4, 80");
            var site = Site.SignedIn().Get(Sale);
            string text = Preview(site, "btnTransferPreview", new Dictionary<string, string> { { "txtTransferVoucherNo", voucher } });
            Assert.Contains("CRTransferInvoice.rpt", text);
            // The test expects branch 1 to print as Head Office.
            Assert.Matches(voucher + @".*Head Office.*" + shop.Tag + " Branch.*" + shop.Item + @".*\| 4 \| 80\.00 \| 320\.00 \| Pending", text);

            Pick(site, "ddlTransferReportType", "3");
            text = Preview(site, "btnTransferPreview", Dates("txtTransferStartDate", "txtTransferEndDate", "txtTransferVoucherNo", voucher, "ddlTransferToBranch", shop.Branch.ToString()));
            Assert.Contains("CRTransferDetail.rpt", text);
            Assert.Contains(voucher, text);
        }

        [Fact]
        public void ShopReturnChalanAndSummaryHoldTheReturn()
        {
            var shop = new Shop();
            // The return is 2 units at cost 80, which makes 160.
            string chalan = shop.Chalan("ShopReturnMaster", "ChalanNo", "ReturnDate", "BranchId", "@B", "ShopReturnDetail", "ReturnId", "Quantity, CPU", "2, 80");
            var site = Site.SignedIn().Get(Sale);
            string text = Preview(site, "btnReturnPreview", new Dictionary<string, string> { { "txtReturnChalanNo", chalan } });
            Assert.Contains("CRShopReturnInvoice.rpt", text);
            Assert.Matches(chalan + ".*" + shop.Item + @".*\| 2 \| 80\.00 \| 160\.00", text);

            Pick(site, "ddlReturnReportType", "2");
            text = Preview(site, "btnReturnPreview", Dates("txtReturnStartDate", "txtReturnEndDate", "ddlReturnBranchList", shop.Branch.ToString()));
            Assert.Contains("CRShopReturnSummary.rpt", text);
            // The summary line holds the chalan with 1 line, 2 units and 160.
            Assert.Matches(chalan + @".*\| 1 \| 2 \| 160\.00", text);
        }

        [Fact]
        public void DeliverySummaryAndDetailHoldTheDelivery()
        {
            var shop = new Shop();
            // The delivery is 3 units: cost 3×80 = 240 and value 3×100 = 300.
            string chalan = shop.Chalan("DeliveryMaster", "ChalanNo", "DeliveryDate", "BranchId", "@B", "DeliveryDetail", "DeliveryId", "Quantity, CPU, RPU", "3, 80, 100");
            var site = Site.SignedIn().Get("Report/Controller/DeliveryChalan.aspx");
            Pick(site, "ddlReportType", "2");
            string text = Preview(site, "btnPreview", Dates("txtStartDate", "txtEndDate", "ddlBranchList", shop.Branch.ToString()));
            Assert.Contains("CRDeliverySummary.rpt", text);
            Assert.Matches(chalan + @".*\| 1 \| 3 \| 240\.00 \| 300\.00", text);

            Pick(site, "ddlReportType", "3");
            text = Preview(site, "btnPreview", Dates("txtStartDate", "txtEndDate", "txtChalanNo", chalan));
            Assert.Contains("CRDeliveryDetail.rpt", text);
            Assert.Contains(shop.Item, text);
        }

        [Fact]
        public void PurchaseSummaryAndDetailHoldThePurchase()
        {
            var shop = new Shop();
            // The purchase is 5 units at 90, which makes 450 and matches the master total.
            string chalan = shop.Chalan("PurchaseMaster", "ChalanNo", "PurchaseDate", "SupplierId, PurchaseTotal", "@S, 450", "PurchaseDetail", "PurchaseId", "Quantity, UnitPrice", "5, 90");
            var site = Site.SignedIn().Get("Report/Controller/PurchaseReport.aspx");
            Pick(site, "ddlReportType", "2");
            string text = Preview(site, "btnPreview", Dates("txtStartDate", "txtEndDate", "ddlSupplierlist", shop.Supplier.ToString()));
            Assert.Contains("CRPurchaseSummary.rpt", text);
            // Data.Product named the supplier after the product, so the item name plus " Supplier"
            // is the supplier's name.
            Assert.Matches(chalan + ".*" + shop.Item + @" Supplier.*\| 1 \| 5 \| 450\.00", text);

            Pick(site, "ddlReportType", "3");
            text = Preview(site, "btnPreview", Dates("txtStartDate", "txtEndDate", "txtChalanNo", chalan));
            Assert.Contains("CRPurchaseDetail.rpt", text);
            Assert.Matches(shop.Item + @".*\| 5 \| 90\.00 \| 450\.00", text);
        }

        [Fact]
        public void SmsRegisterListsTheLogBetweenTheDatesAndTheInstallmentAlertListsWhatFallsDue()
        {
            var shop = new Shop();
            string mobile = "01" + new Random().Next(100000000, 999999999);
            Data.Exec("INSERT INTO SmsRegister (BranchId, MobileNo, Message, Funtion, SendStatus, SendDate) VALUES (@B, @M, @T, 'Sale', 'Sent', NOW())",
                "@B", shop.Branch, "@M", mobile, "@T", shop.Tag + " thanks");
            // This log is dated 30 days back, outside the seven-day range, so the search by mobile
            // must find only the first log.
            Data.Exec("INSERT INTO SmsRegister (BranchId, MobileNo, Message, Funtion, SendStatus, SendDate) VALUES (@B, @M, @T, 'Sale', 'Sent', NOW() - INTERVAL 30 DAY)",
                "@B", shop.Branch, "@M", mobile, "@T", shop.Tag + " old");
            string insert = "INSERT INTO InstallmentMaster (InvoiceNo, BranchId, CustomerId, BillAmount, InstallmentSize, InstallmentAmount, TotalPaidAmount,"
                + " InstallmentOpeningDate, LastPaymentDate, Status, CreateDate) VALUES (@I, @B, @C, 600, 3, 150, 150, NOW() - INTERVAL 2 MONTH, @L, 1, NOW())";
            // The DUE installment was last paid a month ago and must appear in the alert list. The
            // PAID one, paid today, must not.
            Data.Exec(insert, "@I", shop.Tag + "-DUE", "@B", shop.Branch, "@C", shop.Customer, "@L", DateTime.Today.AddMonths(-1));
            Data.Exec(insert, "@I", shop.Tag + "-PAID", "@B", shop.Branch, "@C", shop.Customer, "@L", DateTime.Today);

            var site = Site.SignedIn().Get("Report/Controller/SmsRegisterDetail.aspx");
            string alerts = site.Html;
            // The alert grid is paged, so each further page is clicked while a link to it exists,
            // and the HTML of all pages is joined before the checks.
            for (int page = 2; site.Html.Contains("Page$" + page); page++)
                alerts += Click(site, "gvlistInstallment", null, "Page$" + page).Html;
            Assert.Contains(shop.Tag + "-DUE", alerts);
            Assert.DoesNotContain(shop.Tag + "-PAID", alerts);

            Click(site, "btnSearch", Dates("txtStartDate", "txtEndDate", "txtSearch", mobile));
            Assert.Equal("Total 1 Row Found", site.Text("lblCount"));
            Assert.Contains(shop.Tag + " thanks", site.Rows("gvList")[0]);

            // Month 13 and day 45 make the replacement start date invalid.
            Click(site, "btnSearch", Dates("txtStartDate", "txtEndDate", "txtStartDate", "2024-13-45"));
            Assert.Equal("Please Enter Valid Date!", site.Alert());
        }

        [Fact]
        public void StartDateAfterEndDateIsRefused()
        {
            var site = Site.SignedIn().Get("Report/Controller/PurchaseReport.aspx");
            Pick(site, "ddlReportType", "2");
            site.Post("btnPreview", new Dictionary<string, string> { { "txtStartDate", Today }, { "txtEndDate", LastWeek } });
            Assert.Equal("start date must be less than end date!", site.Alert());
            // A refused range must not open a report.
            Assert.DoesNotContain("FormShowReport", site.Html);
        }

        [Fact]
        public void QueryWithNoRowsSaysNoDataFound()
        {
            var site = Site.SignedIn().Get("Report/Controller/DeliveryChalan.aspx");
            Pick(site, "ddlReportType", "3");
            site.Post("btnPreview", Dates("txtStartDate", "txtEndDate", "txtChalanNo", Site.Unique("NONE")));
            Assert.Equal("No Data Found!", site.Alert());
            Assert.DoesNotContain("FormShowReport", site.Html);
        }

        [Fact]
        public void FormShowReportServesNothingOutsideRDownload()
        {
            var site = Site.SignedIn().Get(Sale);
            // The test reaches the site's RDownload folder from its own build folder, then asks
            // for a file one level up. The page must not return the configuration file's content.
            string inside = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/RDownload/"));
            site.Get("Report/Controller/FormShowReport.aspx?pdfPath=" + Uri.EscapeDataString(inside + "../web.config"));
            Assert.DoesNotContain("connectionStrings", site.Html);
        }
    }
}
