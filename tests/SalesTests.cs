/*
 * xUnit tests that drive the outlet's sale, installment, complaint and enquiry pages through a
 * signed-in Site and then check both what the pages show and the database rows behind them. Each
 * test builds its own Shop, with a fresh branch, user, two stocked products and a customer, so
 * queries filtered by branch see only that test's rows. The helpers build on each other: Cart
 * fills the SalePosting cart, Sell saves that cart and reads back the newest invoice number, and
 * CreatePlan turns a credit invoice into an installment plan. Posts go in the same order a user
 * would click, because each post works on the page state the previous one left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static IXRARIO.Tests.Site;

namespace IXRARIO.Tests
{
    public class SalesTests
    {
        /// <summary>
        /// Every user the tests create, including the inactive and head office ones, signs in with
        /// this one password.
        /// </summary>
        private const string Password = "Pass@123";
        private const string Button = "$ctl00$MainContent$"; // HtmlButtons post back through __EVENTTARGET under their full name

        /// <summary>A branch holding 10 phones (150 each) and 10 cases (20 each), its signed-in user and a registered customer.</summary>
        private class Shop
        {
            public int Branch;
            /// <summary>
            /// All names are built from the unique User, so the Contains checks on grid rows and
            /// PDF text match only this shop's items.
            /// </summary>
            public string User, Phone, Case, Mobile, Customer;
            public Site Site;

            public Shop()
            {
                // The branch must exist before the user, because Data.User takes its id.
                User = Site.Unique("Sl");
                Branch = Data.Branch(User + " Branch");
                Data.User(User, Password, Branch);
                Phone = User + "Phone";
                Case = User + "Case";
                // The arguments read as quantity 10, cost and price. The first test's expected
                // cost of 230 matches 2 phones at 100 plus 3 cases at 10.
                Data.BranchStock(Branch, Data.Product(Phone, 100, 150), 10, 100, 150);
                Data.BranchStock(Branch, Data.Product(Case, 10, 20), 10, 10, 20);
                Mobile = NewMobile();
                Customer = User + " Customer";
                Data.Customer(Customer, Mobile);
                // Sign-in comes last, after the stock and the customer exist for the pages to
                // load.
                Site = Site.SignedIn(User, Password);
            }

            public object Scalar(string sql)
            {
                // Only @B is bound, so the SQL passed in may use no other parameter.
                return Data.Scalar(sql, "@B", Branch);
            }
        }

        private static string NewMobile()
        {
            // "01" plus nine zero-padded digits gives 11 characters; a hash of 1234 gives
            // "01000001234". Each call produces a new mobile for cash sales and unregistered
            // lookups.
            return "01" + (Math.Abs(Guid.NewGuid().GetHashCode()) % 1000000000).ToString("D9");
        }

        /// <summary>Puts the lines (barcode or model no, quantity) into the cart of SalePosting.</summary>
        private static Site Cart(Shop shop, bool findCustomer, params string[] lines)
        {
            // The cart is taken from the page's state on each Get, which is why the refused sale
            // in the second test can be rebuilt by calling Cart again.
            var site = shop.Site.Get("Outlet/SalePosting.aspx");
            if (findCustomer) site.Post(Button + "btnFindCustomer", Values("txtMobile", shop.Mobile));
            // Items are read in pairs; six items make three cart lines, and an odd trailing item
            // is ignored.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                // Each line is searched first and then added with its quantity, because btnAdd
                // adds whatever the last search found.
                site.Post(Button + "btnSearch", Values("txtSearch", lines[i]));
                site.Post("btnAdd", Values("txtSaleQty", lines[i + 1]));
            }
            return site;
        }

        /// <summary>2 phones and 3 cases (360), discount 10: a credit sale to the registered customer or a cash sale; returns the invoice no.</summary>
        private static string Sell(Shop shop, bool credit)
        {
            // 2 × 150 + 3 × 20 = 360, and the discount of 10 leaves a net of 350. Credit splits
            // this as paid 100 plus credit 250; cash pays all 350.
            var site = Cart(shop, credit, shop.Phone + "-BC", "2", shop.Case + "-M", "3");
            // On credit the mobile field that the customer lookup filled is posted back, so the
            // sale stays with the registered customer.
            site.Post("btnSave", Values("txtMobile", credit ? site.Value("txtMobile") : NewMobile(), "txtDiscountAmt", "10",
                "txtPaidAmt", credit ? "100" : "350", "txtCreditAmt", credit ? "250" : "0"));
            Assert.Null(site.Alert());
            // The highest ID within the branch is the sale just saved, since no other test writes
            // to this branch.
            return (string)shop.Scalar("SELECT InvoiceNo FROM SaleMaster WHERE BranchId = @B ORDER BY ID DESC LIMIT 1");
        }

        /// <summary>The report the page opened through FormShowReport, fetched from ~/RDownload/ and read as text.</summary>
        private static string OpenedPdf(Site site)
        {
            // The capture runs up to the closing single quote of the script call. Only the file
            // name is kept and joined to /RDownload/.
            var m = Regex.Match(site.Html, @"FormShowReport\.aspx\?pdfPath=([^']*)'");
            Assert.True(m.Success, "no report opened");
            return Site.PdfText(site.GetBytes("/RDownload/" + Path.GetFileName(m.Groups[1].Value)));
        }

        /// <summary>Clicks the image button of the grid row that shows the text.</summary>
        private static Site ClickRow(Site site, string grid, string button, string rowText, bool last = false)
        {
            // Rows are taken both directly under the table and under tbody, then kept when their
            // text contains rowText.
            var rows = site.Element(grid).SelectNodes("./tr|./tbody/tr").Where(tr => tr.InnerText.Contains(rowText));
            // last picks the final match when several rows share the text, as in the first test
            // where two cart lines hold the case.
            var row = last ? rows.Last() : rows.First();
            // First throws if no image input ends with "$" + button, so a missing button fails the
            // test right here.
            var input = row.SelectNodes(".//input[@type='image']").First(n => n.GetAttributeValue("name", "").EndsWith("$" + button));
            // An image input submits its click as name.x, so posting that key is how the server
            // sees the button pressed.
            return site.Post(input.GetAttributeValue("name", "") + ".x");
        }

        private static List<string> RowWith(Site site, string grid, string text)
        {
            // Returns null when no cell contains the text, which the tests use with Assert.Null to
            // prove a row is absent.
            return site.Rows(grid).FirstOrDefault(r => r.Any(c => c.Contains(text)));
        }

        [Fact]
        public void SaleSavesCartTotalsShrinksBranchStockEmptiesCartAndPrintsInvoice()
        {
            var shop = new Shop();
            // 2 phones (300) + 3 cases by model (60) + 1 case by barcode (20) = 380.
            var site = Cart(shop, true, shop.Phone + "-BC", "2", shop.Case + "-M", "3", shop.Case + "-BC", "1");
            Assert.StartsWith(shop.Mobile + "-" + shop.Customer, site.Value("txtMobile"));
            Assert.Equal("380", site.Value("txtTotalAmt"));
            // Deleting the last case row removes the single case added by barcode, which brings
            // the total to 360.
            ClickRow(site, "gvList", "btnDelete", shop.Case, true);
            Assert.Equal(2, site.Rows("gvList").Count(r => r.Contains(shop.Case) || r.Contains(shop.Phone)));
            Assert.Equal("360", site.Value("txtTotalAmt"));

            site.Post("btnSave", Values("txtDiscountAmt", "10", "txtPaidAmt", "100", "txtCreditAmt", "250", "ddlPaymentType", "Card"));
            Assert.Null(site.Alert());
            string pdf = OpenedPdf(site);
            Assert.Equal(new[] { "", "" }, new[] { "txtMobile", "hfCustomerId" }.Select(site.Value));  // the next sale starts with no customer

            // CustomerId = (subquery) gives 1 when the sale is linked to the shop's customer, and
            // CONCAT_WS joins every column with '|'.
            var sale = Data.Scalar("SELECT CONCAT_WS('|', InvoiceNo, CustomerId = (SELECT ID FROM CustomerInfo WHERE Mobile = @M), MobileNo, TotalSaleAmount,"
                + " TotalCostAmount, TotalDiscAmount, NetAmount, PaidAmount, CreditAmount, PaymentStatus, MOP) FROM SaleMaster WHERE BranchId = @B",
                "@B", shop.Branch, "@M", shop.Mobile).ToString().Split('|');
            string code = Data.Scalar("SELECT BranchCode FROM BranchProfile WHERE ID = @B", "@B", shop.Branch).ToString();
            // The invoice number is INV + branch code + two-digit year + a six-digit counter that
            // starts at 000001 for a new branch.
            Assert.Equal("INV" + code + DateTime.Now.ToString("yy") + "000001", sale[0]);
            // Net 350 = 360 − 10, cost 230 = 2 × 100 + 3 × 10, paid 100 plus credit 250 equals the
            // net, then status 1 and the chosen mode Card.
            Assert.Equal(new[] { "1", shop.Mobile, "360.00", "230.00", "10.00", "350.00", "100.00", "250.00", "1", "Card" }, sale.Skip(1));
            Assert.Equal("2,3", shop.Scalar("SELECT GROUP_CONCAT(d.Quantity ORDER BY d.Quantity) FROM SaleDetail d JOIN SaleMaster m ON m.ID = d.SaleId WHERE m.BranchId = @B"));
            // Each product started at 10, so 10 − 2 = 8 phones and 10 − 3 = 7 cases remain.
            Assert.Equal("8,7", shop.Scalar("SELECT GROUP_CONCAT(BalanceQty ORDER BY ProductId) FROM BranchStock WHERE BranchId = @B"));
            // The temporary cart rows are gone once the sale is saved.
            Assert.Equal(0L, shop.Scalar("SELECT COUNT(*) FROM SaleTemp WHERE BranchId = @B"));
            Assert.DoesNotContain(site.Rows("gvList"), r => r.Contains(shop.Phone));
            Assert.Contains(sale[0], pdf);
            Assert.Contains(shop.Phone, pdf);
            Assert.Contains(shop.Case, pdf);

            // the next sale of the branch takes the next number
            Assert.Equal("INV" + code + DateTime.Now.ToString("yy") + "000002", Sell(shop, false));
            // The cash sale takes 2 phones and 3 cases more: 8 − 2 = 6 and 7 − 3 = 4.
            Assert.Equal("6,4", shop.Scalar("SELECT GROUP_CONCAT(BalanceQty ORDER BY ProductId) FROM BranchStock WHERE BranchId = @B"));
        }

        [Fact]
        public void SaleIsRefusedOnCreditWithoutCustomerAndBeyondTheBranchBalance()
        {
            var shop = new Shop();
            // 11 cases exceed the balance of 10, so the line is refused when it is added, not when
            // the sale is saved.
            var site = Cart(shop, false, shop.Case + "-M", "11");
            Assert.Equal("Not Sufficient Stock!", site.Alert());

            // two lines each within the balance of 10, together beyond it; the customer found first, then a mobile not registered
            site = Cart(shop, true, shop.Case + "-M", "6", shop.Case + "-BC", "6");
            // The same values are reused and changed step by step, so each later save differs from
            // the one before it by only the field under test.
            var pay = Values("txtMobile", NewMobile(), "txtDiscountAmt", "0", "txtPaidAmt", "140", "txtCreditAmt", "100");
            // Looking up an unregistered mobile after the registered one leaves the sale with no
            // known customer.
            site.Post(Button + "btnFindCustomer", pay);
            site.Post("btnSave", pay);
            Assert.Equal("Customer must register before credit sale", site.Alert());
            // 12 cases at 20 make 240, so the whole amount is paid and nothing goes on credit.
            pay["txtPaidAmt"] = "240";
            pay["txtCreditAmt"] = "0";
            // 501 characters overflow the narration column, and the database error reaches the
            // page as an alert.
            pay["txtNarration"] = new string('n', 501);
            site.Post("btnSave", pay);
            Assert.StartsWith("Data too long for column", site.Alert());
            pay["txtNarration"] = "";
            site.Post("btnSave", pay);
            // Only after the other checks pass is the combined quantity of 12 set against the
            // balance of 10.
            Assert.Equal("Not Sufficient Stock of " + shop.Case + "!", site.Alert());

            // None of the refused saves wrote a sale or moved stock.
            Assert.Equal(0L, shop.Scalar("SELECT COUNT(*) FROM SaleMaster WHERE BranchId = @B"));
            Assert.Equal("10,10", shop.Scalar("SELECT GROUP_CONCAT(BalanceQty ORDER BY ProductId) FROM BranchStock WHERE BranchId = @B"));
        }

        /// <summary>Finds the credit invoice on InstallmentCreate and saves a plan of 5 installments of 50.</summary>
        private static Site CreatePlan(Shop shop, string invoice)
        {
            // Five installments of 50 cover exactly the 250 left on credit by Sell's credit sale.
            var site = shop.Site.Get("Outlet/InstallmentCreate.aspx");
            site.Post(Button + "btnFind", Values("txtInvoiceNo", invoice));
            return site.Post("btnSave", Values("txtEndDate", "2027-06-30", "txtInstallmentSize", "5", "txtInstallmentAmount", "50"));
        }

        [Fact]
        public void InstallmentPlanIsSavedForOwnBranchCreditSaleOnly()
        {
            var shop = new Shop();
            // The cash sale is made first so its invoice exists, and can then be shown as not
            // found on the installment page.
            string cash = Sell(shop, false), invoice = Sell(shop, true);
            var site = shop.Site.Get("Outlet/InstallmentCreate.aspx").Post(Button + "btnFind", Values("txtInvoiceNo", cash));
            Assert.Equal("invoice no does not exist!", site.Alert());

            var other = new Shop();
            // The second shop is signed in to another branch, so it may find the invoice but not
            // post a plan for it.
            site = CreatePlan(other, invoice);
            Assert.Equal("Can not Posting Other Branch Sale Voucher", site.Alert());
            Assert.Equal(0L, Data.Scalar("SELECT COUNT(*) FROM InstallmentMaster WHERE InvoiceNo = @I", "@I", invoice));

            site = shop.Site.Get("Outlet/InstallmentCreate.aspx").Post(Button + "btnFind", Values("txtInvoiceNo", invoice));
            // The amounts are filled in from the credit sale, and the start date defaults to
            // today.
            Assert.Equal(new[] { "350.00", "100.00", "250.00", DateTime.Now.ToString("yyyy-MM-dd") },
                new[] { "txtBillAmount", "txtPaidAmount", "txtCreditAmount", "txtStartDate" }.Select(site.Value));
            Assert.Contains(shop.Customer, site.Value("txtCustomerName"));
            site.Post("btnSave", Values("txtStartDate", "2026-01-15", "txtEndDate", "2027-06-30", "txtInstallmentSize", "5", "txtInstallmentAmount", "50"));
            Assert.Null(site.Alert());
            // A new plan records the opening date as its last payment date and starts with status
            // 1.
            Assert.Equal("350.00|100.00|5|50.00|2026-01-15|2027-06-30|2026-01-15|1", Data.Scalar("SELECT CONCAT_WS('|', BillAmount, TotalPaidAmount,"
                + " InstallmentSize, InstallmentAmount, DATE(InstallmentOpeningDate), DATE(InstallmentMatureDate), DATE(LastPaymentDate), Status)"
                + " FROM InstallmentMaster WHERE InvoiceNo = @I AND BranchId = @B", "@I", invoice, "@B", shop.Branch));
            Assert.NotNull(RowWith(site, "gvList", invoice));
        }

        [Fact]
        public void InstallmentPaymentsFollowOnThePlanUntilItIsClosed()
        {
            var shop = new Shop();
            string invoice = Sell(shop, true);
            CreatePlan(shop, invoice);
            var site = shop.Site.Get("Outlet/InstallmentCollection.aspx");
            ClickRow(site, "gvList", "btnSelect", invoice);
            // The collection defaults to one installment of 50, against the 250 on credit.
            Assert.Equal("50.00", site.Value("txtCollectionAmount"));
            Assert.Equal("250.00", site.Value("txtCreditAmount"));
            site.Post("btnSave", Values("txtCollectionDate", "2027-01-10"));
            Assert.Null(site.Alert());
            var row = RowWith(site, "gvList", invoice);
            // 100 down plus 50 collected makes 150 paid, which leaves 350 − 150 = 200 due.
            Assert.Contains("150.00", row);  // paid
            Assert.Contains("200.00", row);  // due
            Assert.Equal("1|150.00|2027-01-10|1", Data.Scalar("SELECT CONCAT_WS('|', PaymentCount, TotalPaidAmount, DATE(LastPaymentDate), Status)"
                + " FROM InstallmentMaster WHERE InvoiceNo = @I", "@I", invoice));
            Assert.Contains("2027-01-10", row.Last()); // nested payment

            ClickRow(site, "gvList", "btnSelect", invoice);
            // The checkbox is posted on its own first, so the page switches into closing mode
            // before the save.
            site.Post("$chkClosing", Values("chkClosing", "on"));
            // A payment of 200 clears the due: 150 + 200 = 350, after which the plan is closed
            // with status 0 and the reason is stored.
            site.Post("btnSave", Values("txtCollectionDate", "2027-02-10", "txtCollectionAmount", "200", "txtReason", "Settled early"));
            Assert.Null(site.Alert());
            Assert.Equal("2|350.00|2027-02-10|0|Settled early", Data.Scalar("SELECT CONCAT_WS('|', PaymentCount, TotalPaidAmount, DATE(LastPaymentDate), Status,"
                + " CloseReason) FROM InstallmentMaster WHERE InvoiceNo = @I", "@I", invoice));
            Assert.Contains("Closed", RowWith(site, "gvList", invoice));

            // 21 more plans: a search for them keeps its filter on the grid's second page
            Data.Exec("INSERT INTO InstallmentMaster (InvoiceNo, BranchId, CustomerId, BillAmount, InstallmentSize, InstallmentAmount, CreateDate)"
                + " SELECT CONCAT(@I, seq), @B, 0, 100, 2, 50, NOW() FROM seq_1_to_21", "@I", shop.User + "P", "@B", shop.Branch);
            site.Post(Button + "btnSearch", Values("txtSearch", shop.User + "P"));
            // The grid's page change is posted with "Page$2" as its argument.
            site.Post(Button + "gvList", null, "Page$2");
            Assert.NotNull(RowWith(site, "gvList", shop.User + "P"));
            Assert.Null(RowWith(site, "gvList", invoice));
        }

        [Fact]
        public void ComplaintsTakeGrowingNumbersPrintReceiptsAndAreUpdated()
        {
            var shop = new Shop();
            string invoice = Sell(shop, false);
            string prefix = "CMP" + Data.Scalar("SELECT BranchCode FROM BranchProfile WHERE ID = @B", "@B", shop.Branch) + DateTime.Now.ToString("yy");
            var site = shop.Site.Get("Outlet/ComplainEnroll.aspx");
            // Before any save, the page already shows the first number, ending in 0001.
            Assert.Equal(prefix + "0001", site.Value("txtComplainNo"));
            foreach (var problem in new[] { "Screen flickers", "Cover cracked" })
            {
                // The customer and invoice are looked up again on every pass, because a save
                // clears what the page had chosen.
                site.Post(Button + "btnFindCustomer", Values("txtMobile", shop.Mobile));
                Assert.Equal(shop.Customer, site.Value("txtCustomerName"));
                site.Post(Button + "btnFindInvoice", Values("txtInvoice", invoice));
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), site.Value("txtInvoiceDate"));
                ClickRow(site, "gvInvoice", "btnSelect", shop.Case);
                // The case line of the sale holds 3 cases at 20, for a net price of 60.
                Assert.Equal(new[] { shop.Case, "3", "60.00" }, new[] { "txtProductName", "txtQuantity", "txtNetPrice" }.Select(site.Value));
                site.Post("btnSave", Values("txtProblem", problem));
                Assert.Null(site.Alert());
                Assert.Contains(problem, OpenedPdf(site));
            }
            site.Post(Button + "btnFindCustomer", Values("txtMobile", shop.Mobile));
            // A registered lookup followed by an unregistered one leaves no customer chosen, so
            // the save is refused.
            site.Post(Button + "btnFindCustomer", Values("txtMobile", NewMobile()));  // not registered
            site.Post("btnSave", Values("txtInvoice", invoice, "txtProductName", shop.Case, "txtProblem", "Not registered"));
            Assert.Equal("Please Choose Customer!", site.Alert());
            // The refused save does not use up a number, so the next one is still 0003.
            Assert.Equal(prefix + "0003", site.Value("txtComplainNo"));
            site.Post(Button + "btnSearch", Values("txtSearch", prefix + "0002"));
            Assert.Equal("Total 1 Complain Found", site.Text("lblCount"));
            Assert.Equal("Screen flickers", Data.Scalar("SELECT Problem FROM ComplainRegister WHERE ComplainNo = @N", "@N", prefix + "0001"));
            Assert.Equal(shop.Case + "|3|60.00|1", Data.Scalar("SELECT CONCAT_WS('|', ProductDetail, Quantity, Price, Status) FROM ComplainRegister WHERE ComplainNo = @N",
                "@N", prefix + "0002"));

            ClickRow(site, "gvList", "btnChoice", prefix + "0002");
            // Status 3 is shown in the grid as Solved.
            site.Post("btnUpdate", Values("txtRemarks", "Sent to service", "txtSolution", "Cover replaced", "ddlStatus", "3"));
            Assert.Null(site.Alert());
            Assert.Equal("Sent to service|Cover replaced|3", Data.Scalar("SELECT CONCAT_WS('|', Remarks, Solution, Status) FROM ComplainRegister WHERE ComplainNo = @N",
                "@N", prefix + "0002"));
            Assert.Contains("Solved", RowWith(site, "gvList", prefix + "0002"));
            // 30 February is not a real date, so the search is refused before it runs.
            site.Post(Button + "btnSearch", Values("txtStartDate", "2026-02-30", "txtEndDate", "2026-03-01"));
            Assert.Equal("Please Enter Valid Date!", site.Alert());

            // Admin sees every branch, another user of the head office only its own
            Assert.NotNull(RowWith(Site.SignedIn().Get("Outlet/ComplainEnroll.aspx"), "gvList", prefix + "0002"));
            string headOfficeUser = Site.Unique("Ho");
            Data.User(headOfficeUser, Password, 1);
            Assert.Null(RowWith(Site.SignedIn(headOfficeUser, Password).Get("Outlet/ComplainEnroll.aspx"), "gvList", prefix + "0002"));
        }

        [Fact]
        public void EnquiryIsSavedWithItsConversationAndUpdatedIntoTheHistory()
        {
            var shop = new Shop();
            string inactive = Site.Unique("In");
            // The inactive user belongs to the same branch, so it is missing from the list only
            // because of its status.
            Data.Exec("UPDATE UserInfo SET Status = 0 WHERE ID = @Id", "@Id", Data.User(inactive, Password, shop.Branch));
            var site = shop.Site.Get("Enquiry/EnquiryAlert.aspx");
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), site.Value("txtEnruiryDate"));
            var executives = site.Options("ddlExcutive");
            // The dropdown's option text is the user name with " Name" appended, and the option
            // key is what gets posted.
            Assert.Contains(shop.User + " Name", executives.Values);
            Assert.DoesNotContain(inactive + " Name", executives.Values);
            string executive = executives.First(o => o.Value == shop.User + " Name").Key;

            site.Post(Button + "btnFindCustomer", Values("txtMobile", shop.Mobile));
            Assert.Equal(shop.Customer, site.Value("txtCustomerName"));
            site.Post("btnSave", Values("ddlExcutive", executive, "txtAlertDate", DateTime.Now.AddDays(3).ToString("yyyy-MM-dd"),
                "txtProduct", "Phone", "txtConversation", "Asked for the price"));
            Assert.Null(site.Alert());
            // The last cell of the enquiry row lists its conversation.
            Assert.Contains("Asked for the price", RowWith(site, "gvList", shop.Customer).Last());

            ClickRow(site, "gvList", "btnSelect", shop.Customer);
            Assert.Equal("Asked for the price", site.Value("txtConversation").Trim());
            // An update appends a new conversation instead of replacing the old one, so the
            // history holds both.
            site.Post("btnUpdate", Values("txtAlertDate", "2027-03-01", "txtProduct", "Phone and case", "txtConversation", "Will visit on Friday"));
            Assert.Null(site.Alert());
            var row = RowWith(site, "gvList", shop.Customer);
            Assert.Contains("2027-03-01", row);
            Assert.Contains("Will visit on Friday", row);
            Assert.Contains("Asked for the price", row.Last());
            Assert.Contains("Will visit on Friday", row.Last());
            // After one save and one update, the enquiry has two speech rows and the updated
            // product.
            Assert.Equal("Phone and case|2", Data.Scalar("SELECT CONCAT_WS('|', e.Product, COUNT(*)) FROM EnquiryRegister e JOIN EnquirySpeech s ON s.EnquiryId = e.ID"
                + " JOIN CustomerInfo c ON c.ID = e.CustomerId WHERE c.Mobile = @M GROUP BY e.ID", "@M", shop.Mobile));
        }

        [Fact]
        public void EnquiryOfAnUnknownMobileRegistersTheCustomer()
        {
            string mobile = NewMobile(), name = Site.Unique("Lead"), known = NewMobile();
            Data.Customer(name + " Known", known);
            var site = Site.SignedIn().Get("Enquiry/EnquiryAlert.aspx");
            // The known mobile is looked up first, so the unknown lookup that follows has to clear
            // the customer it filled.
            site.Post(Button + "btnFindCustomer", Values("txtMobile", known));
            site.Post(Button + "btnFindCustomer", Values("txtMobile", mobile));
            Assert.Equal("customer does not registerd!", site.Alert());
            // With no customer found, the save registers one from the name, email and address, and
            // then stores the enquiry against it.
            site.Post("btnSave", Values("txtCustomerName", name, "txtEmail", "lead@example.com", "txtAddress", "Khulna", "ddlExcutive", "1",
                "txtAlertDate", DateTime.Now.ToString("yyyy-MM-dd"), "txtProduct", "Tablet", "txtConversation", "Wants a demo"));
            Assert.Null(site.Alert());
            Assert.Equal(name + "|lead@example.com|Khulna|Tablet|Wants a demo", Data.Scalar("SELECT CONCAT_WS('|', c.Name, c.Email, c.Address, e.Product, s.Conversation)"
                + " FROM CustomerInfo c JOIN EnquiryRegister e ON e.CustomerId = c.ID JOIN EnquirySpeech s ON s.EnquiryId = e.ID WHERE c.Mobile = @M", "@M", mobile));
            Assert.NotNull(RowWith(site, "gvList", name));
            // The invalid date is refused here as well, on the enquiry page's search.
            site.Post(Button + "btnSearch", Values("txtStartDate", "2026-02-30", "txtEndDate", "2026-03-01"));
            Assert.Equal("Please Enter Valid Date!", site.Alert());
        }
    }
}
