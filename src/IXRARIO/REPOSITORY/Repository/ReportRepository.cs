/*
 * Builds the report queries from shared SQL fragments and runs them through Get, which adds the
 * text-filter parameters. Each document report joins its master as m, its lines as d and the
 * product as p, then applies a WHERE fragment in which id "0" means all and an empty text means no
 * filter. Summary variants group the same joins by m.ID with counts and sums; detail variants
 * return one row per line. Stock builds the stock-in-hand query for either central or branch
 * stock.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ReportRepository : IReportRepository
    {
        /// <summary>The sale invoice: one row per line with the sale's branch, customer and totals.</summary>
        public DataTable GetInvoiceDetail(string invoice)
        {
            // Branch and product are inner joins but the customer is a left join, so a sale
            // without a customer still prints, with a NULL name.
            return DbGateway.GetDataTable("SELECT m.InvoiceNo, DATE_FORMAT(m.SaleDate, '%Y-%m-%d') AS SaleDate, b.BranchName, c.Name AS CustomerName, m.MobileNo,"
                + " p.ProductName, p.ModelNo, d.Quantity, d.RPU, d.Quantity * d.RPU AS Amount, m.TotalSaleAmount, m.TotalDiscAmount, m.NetAmount, m.PaidAmount,"
                + " m.CreditAmount, m.MOP, m.Narration FROM SaleMaster m JOIN SaleDetail d ON d.SaleId = m.ID JOIN ProductInfo p ON p.ID = d.ProductId"
                + " JOIN BranchProfile b ON b.ID = m.BranchId LEFT JOIN CustomerInfo c ON c.ID = m.CustomerId WHERE m.InvoiceNo = @Invoice ORDER BY d.ID",
                "@Invoice", invoice);
        }

        /// <summary>The complaint receipt: the complaint with its branch and customer.</summary>
        public DataTable GetComplainReceipt(string complainNo)
        {
            // The customer is left-joined, so a complaint without a customer row still returns its
            // receipt with NULL contact fields.
            return DbGateway.GetDataTable("SELECT r.ComplainNo, DATE_FORMAT(r.ComplainDate, '%Y-%m-%d') AS ComplainDate, b.BranchName, c.Name AS CustomerName,"
                + " c.Mobile, c.Address, r.Invoice, DATE_FORMAT(r.InvoiceDate, '%Y-%m-%d') AS InvoiceDate, r.ProductDetail, r.Quantity, r.Price, r.Problem, r.Remarks"
                + " FROM ComplainRegister r JOIN BranchProfile b ON b.ID = r.BranchId LEFT JOIN CustomerInfo c ON c.ID = r.CustomerId WHERE r.ComplainNo = @ComplainNo",
                "@ComplainNo", complainNo);
        }

        public DataTable GetSaleSummary(string branchId, string invoice, string fromDate, string toDate)
        {
            // COALESCE shows the customer's mobile when the sale has no mobile number stored. Day
            // formats the date as day, short month name and four-digit year.
            return Get("SELECT m.InvoiceNo, " + Day("m.SaleDate") + " SaleDate, b.BranchName, c.Name CustomerName, COALESCE(m.MobileNo, c.Mobile) MobileNo, m.TotalSaleAmount, m.TotalDiscAmount,"
                + " m.NetAmount, m.PaidAmount, m.CreditAmount, m.MOP" + SaleFrom + SaleWhere + " ORDER BY m.SaleDate DESC, m.ID DESC",
                invoice, "@Branch", branchId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetSaleDetail(string branchId, string invoice, string fromDate, string toDate)
        {
            // ProductLine completes the join as " JOIN SaleDetail d ON d.SaleId = m.ID JOIN
            // ProductInfo p ON p.ID = d.ProductId".
            return Get("SELECT m.InvoiceNo, " + Day("m.SaleDate") + " SaleDate, b.BranchName, c.Name CustomerName, p.ProductName, p.ModelNo, d.Quantity, d.RPU,"
                + " d.Quantity * d.RPU Amount" + SaleFrom + ProductLine("SaleDetail d ON d.SaleId") + SaleWhere + " ORDER BY m.SaleDate, m.ID, d.ID",
                invoice, "@Branch", branchId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetProductwiseSale(string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            // Grouping by branch and product sums the quantity, the cost (quantity x CPU) and the
            // sale value (quantity x RPU) over the period. Two lines of 3 and 2 units at CPU 10
            // give SaleQty 5 and CostAmount 50. The empty text argument leaves @Text and @Like
            // blank.
            return Get("SELECT b.BranchName, g.GroupName, p.ProductName, p.ModelNo, SUM(d.Quantity) SaleQty, SUM(d.Quantity * d.CPU) CostAmount,"
                + " SUM(d.Quantity * d.RPU) SaleAmount FROM SaleMaster m JOIN BranchProfile b ON b.ID = m.BranchId" + ProductLine("SaleDetail d ON d.SaleId")
                + " LEFT JOIN GroupInfo g ON g.ID = p.GroupId WHERE (@Branch = '0' OR m.BranchId = @Branch) AND DATE(m.SaleDate) BETWEEN @From AND @To" + GroupProduct
                + " GROUP BY b.ID, p.ID ORDER BY b.BranchName, g.GroupName, p.ProductName",
                "", "@Branch", branchId, "@Group", groupId, "@Product", productId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetInstallmentInvoice(string invoice)
        {
            // The left join keeps an installment with no payments as a single row whose payment
            // columns are NULL.
            return Get("SELECT " + InstallmentHead + ", " + Day("d.PaymentDate") + " PaymentDate, d.InstallmentAmount PaidAmount"
                + InstallmentFrom + " LEFT JOIN InstallmentDetail d ON d.InstallmentId = m.ID WHERE m.InvoiceNo = @Text ORDER BY d.PaymentDate, d.ID", invoice);
        }

        public DataTable GetInstallmentSummary(string branchId, string invoice, string status)
        {
            // (@Status = '1') evaluates to 1 or 0. Status "1" selects running installments, any
            // other value except "0" selects Status = 0, and "0" selects all.
            return Get("SELECT " + InstallmentHead + ", m.PaymentCount, " + Day("m.LastPaymentDate") + " LastPaymentDate, IF(m.Status = 1, 'Running', 'Closed') Status"
                + InstallmentFrom + " WHERE (@Branch = '0' OR m.BranchId = @Branch) AND (@Text = '' OR m.InvoiceNo LIKE @Like OR c.Name LIKE @Like OR c.Mobile LIKE @Like)"
                + " AND (@Status = '0' OR m.Status = (@Status = '1')) ORDER BY b.BranchName, m.ID", invoice, "@Branch", branchId, "@Status", status);
        }

        public DataTable GetBranchStockSummary(string branchId, string groupId, string productId)
        {
            // Passing a branch id, even "0", switches on the branch column, join and filter in
            // Stock.
            return Stock("BranchStock", false, branchId, groupId, productId);
        }

        public DataTable GetBranchStockDetail(string branchId, string groupId, string productId)
        {
            return Stock("BranchStock", true, branchId, groupId, productId);
        }

        public DataTable GetTransferSummary(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            // GROUP BY m.ID collapses the joined lines into one row per voucher, carrying CpuSum's
            // count and totals.
            return Get("SELECT " + TransferHead + CpuSum + State + TransferFrom + TransferWhere + " GROUP BY m.ID ORDER BY m.TransferDate, m.ID",
                voucher, "@FromBranch", fromBranch, "@ToBranch", toBranch, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetTransferDetail(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            // Same joins and filters as the summary, with one row per transfer line.
            return Get("SELECT " + TransferHead + CpuLine + State + TransferFrom + TransferWhere + " ORDER BY m.TransferDate, m.ID, d.ID",
                voucher, "@FromBranch", fromBranch, "@ToBranch", toBranch, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetTransferChalan(string voucher)
        {
            // Only the voucher filter applies here, so no branch or date parameters are passed.
            return Get("SELECT " + TransferHead + CpuLine + State + ", m.Narration" + TransferFrom + " WHERE m.VoucherNo = @Text ORDER BY d.ID", voucher);
        }

        public DataTable GetReturnSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            // Same shape as the transfer summary, over shop returns filtered by branch, period and
            // chalan text.
            return Get("SELECT " + ReturnHead + CpuSum + State + ReturnFrom + ReturnWhere + " GROUP BY m.ID ORDER BY m.ReturnDate, m.ID",
                chalan, "@Branch", branchId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetReturnDetail(string chalan, string branchId, string fromDate, string toDate)
        {
            return Get("SELECT " + ReturnHead + CpuLine + State + ReturnFrom + ReturnWhere + " ORDER BY m.ReturnDate, m.ID, d.ID",
                chalan, "@Branch", branchId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetReturnChalan(string chalan)
        {
            return Get("SELECT " + ReturnHead + CpuLine + State + ", m.Narration" + ReturnFrom + " WHERE m.ChalanNo = @Text ORDER BY d.ID", chalan);
        }

        public DataTable GetCentralStockSummary(string groupId, string productId)
        {
            // A null branch id makes Stock leave out the branch column, join, filter and grouping
            // level.
            return Stock("CentralStock", false, null, groupId, productId);
        }

        public DataTable GetCentralStockDetail(string groupId, string productId)
        {
            return Stock("CentralStock", true, null, groupId, productId);
        }

        public DataTable GetDeliveryChalanSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            // DeliveryWhere includes the group and product filter, so "0" is passed for both to
            // keep every line in the totals.
            return Get("SELECT " + DeliveryHead + ", COUNT(*) Items, SUM(d.Quantity) Quantity, SUM(d.Quantity * d.CPU) CostAmount, SUM(d.Quantity * d.RPU) SaleAmount"
                + State + ", m.Narration" + DeliveryFrom + DeliveryWhere + " GROUP BY m.ID ORDER BY m.DeliveryDate, m.ID",
                chalan, "@Branch", branchId, "@Group", "0", "@Product", "0", "@From", fromDate, "@To", toDate);
        }

        public DataTable GetDeliveryChalanDetail(string chalan, string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            // Unlike the summary, this passes the caller's group and product ids, so single lines
            // can be filtered out.
            return Get("SELECT " + DeliveryHead + ", p.ProductName, p.ModelNo, d.Quantity, d.CPU, d.RPU, d.Quantity * d.CPU CostAmount, d.Quantity * d.RPU SaleAmount"
                + State + DeliveryFrom + DeliveryWhere + " ORDER BY m.DeliveryDate, m.ID, d.ID",
                chalan, "@Branch", branchId, "@Group", groupId, "@Product", productId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetPurchaseSummary(string chalan, string supplierId, string fromDate, string toDate)
        {
            // Amount here is priced at the purchase unit price instead of CPU.
            return Get("SELECT " + PurchaseHead + ", COUNT(*) Items, SUM(d.Quantity) Quantity, SUM(d.Quantity * d.UnitPrice) Amount" + State + ", m.Narration"
                + PurchaseFrom + PurchaseWhere + " GROUP BY m.ID ORDER BY m.PurchaseDate, m.ID", chalan, "@Supplier", supplierId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetPurchaseDetail(string chalan, string supplierId, string fromDate, string toDate)
        {
            return Get("SELECT " + PurchaseHead + ", p.ProductName, p.ModelNo, d.Quantity, d.UnitPrice, d.Quantity * d.UnitPrice Amount" + State
                + PurchaseFrom + PurchaseWhere + " ORDER BY m.PurchaseDate, m.ID, d.ID", chalan, "@Supplier", supplierId, "@From", fromDate, "@To", toDate);
        }

        public DataTable GetSmsRegisterDetail(string search, string fromDate, string toDate)
        {
            // The send date is shown with its time. The period and text filters apply to the send
            // date and four text columns.
            return Get("SELECT DATE_FORMAT(r.SendDate, '%d-%b-%Y %H:%i') SendDate, b.BranchName, r.MobileNo, r.Funtion, r.Message, r.SendStatus"
                + " FROM SmsRegister r LEFT JOIN BranchProfile b ON b.ID = r.BranchId WHERE DATE(r.SendDate) BETWEEN @From AND @To AND (@Text = ''"
                + " OR r.MobileNo LIKE @Like OR r.Message LIKE @Like OR r.Funtion LIKE @Like OR r.SendStatus LIKE @Like) ORDER BY r.SendDate DESC, r.ID DESC",
                search, "@From", fromDate, "@To", toDate);
        }

        // Documents are read with the master as m, its lines as d and the line's product as p; a filter id "0" means all,
        // an empty text (@Text) means no filter, dates come as yyyy-MM-dd.
        private const string SaleFrom = " FROM SaleMaster m JOIN BranchProfile b ON b.ID = m.BranchId LEFT JOIN CustomerInfo c ON c.ID = m.CustomerId";
        private const string SaleWhere = " WHERE (@Branch = '0' OR m.BranchId = @Branch) AND DATE(m.SaleDate) BETWEEN @From AND @To"
            + " AND (@Text = '' OR m.InvoiceNo LIKE @Like OR m.MobileNo LIKE @Like OR c.Name LIKE @Like OR m.MOP LIKE @Like)";
        /// <summary>
        /// Requires p in scope; it is used by the product-wise sale, delivery and stock queries.
        /// </summary>
        private const string GroupProduct = " AND (@Group = '0' OR p.GroupId = @Group) AND (@Product = '0' OR p.ID = @Product)";
        private const string InstallmentHead = "m.InvoiceNo, b.BranchName, c.Name CustomerName, c.Mobile, c.Address, m.BillAmount, m.InstallmentSize, m.InstallmentAmount,"
            + " m.TotalPaidAmount, m.BillAmount - m.TotalPaidAmount DueAmount, DATE_FORMAT(m.InstallmentOpeningDate, '%d-%b-%Y') OpeningDate,"
            + " DATE_FORMAT(m.InstallmentMatureDate, '%d-%b-%Y') MatureDate";
        private const string InstallmentFrom = " FROM InstallmentMaster m JOIN BranchProfile b ON b.ID = m.BranchId LEFT JOIN CustomerInfo c ON c.ID = m.CustomerId";
        /// <summary>
        /// Maps the one-letter status to a word; any other value is shown as stored.
        /// </summary>
        private const string State = ", CASE m.Status WHEN 'P' THEN 'Pending' WHEN 'A' THEN 'Approved' WHEN 'R' THEN 'Received' WHEN 'D' THEN 'Declined' ELSE m.Status END Status";
        /// <summary>
        /// Aggregates for summary rows; COUNT(*) counts the joined lines of each document.
        /// </summary>
        private const string CpuSum = ", COUNT(*) Items, SUM(d.Quantity) Quantity, SUM(d.Quantity * d.CPU) Amount";
        private const string CpuLine = ", p.ProductName, p.ModelNo, d.Quantity, d.CPU, d.Quantity * d.CPU Amount";
        private const string TransferHead = "m.VoucherNo, DATE_FORMAT(m.TransferDate, '%d-%b-%Y') TransferDate, f.BranchName FromBranch, t.BranchName ToBranch";
        /// <summary>
        /// BranchProfile is joined twice, as f for the sending branch and t for the receiving
        /// branch. Lines are inner-joined, so a transfer without lines does not appear.
        /// </summary>
        private const string TransferFrom = " FROM TransferMaster m JOIN BranchProfile f ON f.ID = m.TransferFrom JOIN BranchProfile t ON t.ID = m.TransferTo"
            + " JOIN TransferDetail d ON d.TransferId = m.ID JOIN ProductInfo p ON p.ID = d.ProductId";
        private const string TransferWhere = " WHERE (@FromBranch = '0' OR m.TransferFrom = @FromBranch) AND (@ToBranch = '0' OR m.TransferTo = @ToBranch)"
            + " AND DATE(m.TransferDate) BETWEEN @From AND @To AND (@Text = '' OR m.VoucherNo LIKE @Like)";
        private const string ReturnHead = "m.ChalanNo, DATE_FORMAT(m.ReturnDate, '%d-%b-%Y') ReturnDate, b.BranchName";
        private const string ReturnFrom = " FROM ShopReturnMaster m JOIN BranchProfile b ON b.ID = m.BranchId JOIN ShopReturnDetail d ON d.ReturnId = m.ID"
            + " JOIN ProductInfo p ON p.ID = d.ProductId";
        private const string ReturnWhere = " WHERE (@Branch = '0' OR m.BranchId = @Branch) AND DATE(m.ReturnDate) BETWEEN @From AND @To"
            + " AND (@Text = '' OR m.ChalanNo LIKE @Like)";
        private const string DeliveryHead = "m.ChalanNo, DATE_FORMAT(m.DeliveryDate, '%d-%b-%Y') DeliveryDate, b.BranchName";
        private const string DeliveryFrom = " FROM DeliveryMaster m JOIN BranchProfile b ON b.ID = m.BranchId JOIN DeliveryDetail d ON d.DeliveryId = m.ID"
            + " JOIN ProductInfo p ON p.ID = d.ProductId";
        private const string DeliveryWhere = " WHERE (@Branch = '0' OR m.BranchId = @Branch) AND DATE(m.DeliveryDate) BETWEEN @From AND @To"
            + " AND (@Text = '' OR m.ChalanNo LIKE @Like)" + GroupProduct;
        private const string PurchaseHead = "m.ChalanNo, DATE_FORMAT(m.PurchaseDate, '%d-%b-%Y') PurchaseDate, s.Name SupplierName";
        private const string PurchaseFrom = " FROM PurchaseMaster m JOIN SupplierInfo s ON s.ID = m.SupplierId JOIN PurchaseDetail d ON d.PurchaseId = m.ID"
            + " JOIN ProductInfo p ON p.ID = d.ProductId";
        private const string PurchaseWhere = " WHERE (@Supplier = '0' OR m.SupplierId = @Supplier) AND DATE(m.PurchaseDate) BETWEEN @From AND @To"
            + " AND (@Text = '' OR m.ChalanNo LIKE @Like)";

        private static string Day(string column)
        {
            return "DATE_FORMAT(" + column + ", '%d-%b-%Y')";
        }

        private static string ProductLine(string detailJoin)
        {
            // The argument must end with the line table's master-key column, because "= m.ID" is
            // appended right after it.
            return " JOIN " + detailJoin + " = m.ID JOIN ProductInfo p ON p.ID = d.ProductId";
        }

        /// <summary>Runs the query with the text filter as @Text (exact) and @Like (contained), and the other parameters.</summary>
        private static DataTable Get(string sql, string text, params object[] args)
        {
            // Null becomes "" and the text is trimmed, so " 12 " gives @Text "12" and @Like
            // "%12%".
            text = (text ?? "").Trim();
            // The caller's name/value pairs are copied first and two more pairs are appended, so
            // every query can refer to @Text and @Like.
            var all = new object[args.Length + 4];
            args.CopyTo(all, 0);
            all[args.Length] = "@Text";
            all[args.Length + 1] = text;
            all[args.Length + 2] = "@Like";
            all[args.Length + 3] = "%" + text + "%";
            return DbGateway.GetDataTable(sql, all);
        }

        /// <summary>Stock in hand (CentralStock, or BranchStock when a branch filter is given): one row per product, or per group when summed.</summary>
        private static DataTable Stock(string table, bool detail, string branchId, string groupId, string productId)
        {
            // A null branch id is the central-stock case: no branch column, join, filter or
            // grouping level.
            string branch = branchId == null ? "" : "b.BranchName, ";
            // For BranchStock, summary and branch "2", the query is SELECT b.BranchName,
            // g.GroupName, COUNT(*) Products, ... GROUP BY b.ID, g.ID ORDER BY b.BranchName,
            // g.GroupName. Rows with a zero balance are excluded.
            string sql = "SELECT " + branch + (detail
                    ? "g.GroupName, p.ProductName, p.ModelNo, p.BarCode, s.BalanceQty, s.CPU, s.RPU, s.BalanceQty * s.CPU CostValue, s.BalanceQty * s.RPU SaleValue"
                    : "g.GroupName, COUNT(*) Products, SUM(s.BalanceQty) BalanceQty, SUM(s.BalanceQty * s.CPU) CostValue, SUM(s.BalanceQty * s.RPU) SaleValue")
                + " FROM " + table + " s JOIN ProductInfo p ON p.ID = s.ProductId LEFT JOIN GroupInfo g ON g.ID = p.GroupId"
                + (branchId == null ? "" : " JOIN BranchProfile b ON b.ID = s.BranchId") + " WHERE s.BalanceQty <> 0" + GroupProduct
                + (branchId == null ? "" : " AND (@Branch = '0' OR s.BranchId = @Branch)")
                + (detail ? "" : " GROUP BY " + (branchId == null ? "" : "b.ID, ") + "g.ID") + " ORDER BY " + branch + "g.GroupName" + (detail ? ", p.ProductName" : "");
            // @Branch is passed even when null; the SQL refers to it only when the branch filter
            // was added.
            return Get(sql, "", "@Branch", branchId, "@Group", groupId, "@Product", productId);
        }
    }
}
