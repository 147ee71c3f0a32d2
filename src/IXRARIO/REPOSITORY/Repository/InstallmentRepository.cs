/*
 * Handles credit-sale installment plans. InstallmentMaster holds one plan with its running totals,
 * and InstallmentDetail holds one row per collected payment. InsertDetail keeps the two in step:
 * it adds to the master's count and paid total, then writes the payment row, both on the db given
 * by DbGateway.Run. The branch list and the alert query read those totals back; the alert works
 * out when the next monthly payment falls due.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class InstallmentRepository : IInstallmentRepository
    {
        /// <summary>The installment plan of a credit sale.</summary>
        public Result Insert(InstallmentMaster provider)
        {
            // The @OpeningDate and @MatureDate parameters fill InstallmentOpeningDate and
            // InstallmentMatureDate. PaymentCount and CloseReason are not listed, so they start
            // with the table's defaults.
            return DbGateway.Execute("INSERT INTO InstallmentMaster (InvoiceNo, BranchId, CustomerId, BillAmount, InstallmentSize, InstallmentAmount, TotalPaidAmount,"
                    + " InstallmentOpeningDate, InstallmentMatureDate, LastPaymentDate, Status, CreateBy, CreateDate) VALUES (@InvoiceNo, @BranchId, @CustomerId,"
                    + " @BillAmount, @InstallmentSize, @InstallmentAmount, @TotalPaidAmount, @OpeningDate, @MatureDate, @LastPaymentDate, @Status, @CreateBy, @CreateDate)",
                    "@InvoiceNo", provider.InvoiceNo, "@BranchId", provider.BranchId, "@CustomerId", provider.CustomerId, "@BillAmount", provider.BillAmount,
                    "@InstallmentSize", provider.InstallmentSize, "@InstallmentAmount", provider.InstallmentAmount, "@TotalPaidAmount", provider.TotalPaidAmount,
                    "@OpeningDate", provider.InstallmentOpeningDate, "@MatureDate", provider.InstallmentMatureDate, "@LastPaymentDate", provider.LastPaymentDate,
                    "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        /// <summary>The branch's plans, newest first; CreditAmount is what is still due, dates as yyyy-MM-dd.</summary>
        public DataTable GetBranchWiseInstallment(string branchId, string search)
        {
            // CreditAmount is the bill less the amount paid, so 12000 − 4000 gives 8000. Status 1
            // shows as Running and any other value as Closed.
            return DbGateway.GetDataTable("SELECT i.ID, i.InvoiceNo, i.CustomerId, c.Name AS CustomerName, c.Mobile, i.BillAmount, i.TotalPaidAmount AS PaidAmount,"
                + " i.BillAmount - i.TotalPaidAmount AS CreditAmount, i.InstallmentAmount, i.InstallmentSize, i.PaymentCount AS PaidInstallmentNo,"
                + " DATE_FORMAT(i.InstallmentOpeningDate, '%Y-%m-%d') AS OpeningDate, DATE_FORMAT(i.InstallmentMatureDate, '%Y-%m-%d') AS MatureDate,"
                + " DATE_FORMAT(i.LastPaymentDate, '%Y-%m-%d') AS LastPaymentDate, IF(i.Status = 1, 'Running', 'Closed') AS Status, i.CloseReason"
                + " FROM InstallmentMaster i LEFT JOIN CustomerInfo c ON c.ID = i.CustomerId WHERE i.BranchId = @BranchId"
                + " AND (@Search = '' OR i.InvoiceNo LIKE @Like OR c.Name LIKE @Like OR c.Mobile LIKE @Like) ORDER BY i.ID DESC",
                "@BranchId", branchId, "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public DataTable GetInstallDetailById(string id)
        {
            // Lists the payments of one plan, oldest first. CollectedBy is the name of the user in
            // CreateBy.
            return DbGateway.GetDataTable("SELECT d.ID, DATE_FORMAT(d.PaymentDate, '%Y-%m-%d') AS PaymentDate, u.Name AS CollectedBy, d.CreateDate, d.InstallmentAmount"
                + " FROM InstallmentDetail d LEFT JOIN UserInfo u ON u.ID = d.CreateBy WHERE d.InstallmentId = @Id ORDER BY d.ID", "@Id", id);
        }

        /// <summary>Collects a payment of a running plan (count, paid amount and last payment date follow); closing ends the plan with the reason.</summary>
        public Result InsertDetail(InstallmentDetail provider, bool closing, string reason)
        {
            return DbGateway.Run(db =>
            {
                // Every call counts as one payment; for example, 4000 paid plus 1000 makes 5000
                // and the count rises by one. Status drops to 0 and CloseReason is set only when
                // closing is true; otherwise both keep their values.
                db.Exec("UPDATE InstallmentMaster SET PaymentCount = PaymentCount + 1, TotalPaidAmount = TotalPaidAmount + @Amount,"
                    + " LastPaymentDate = @PaymentDate, Status = IF(@Closing, 0, Status), CloseReason = IF(@Closing, @Reason, CloseReason) WHERE ID = @Id",
                    "@Amount", provider.InstallmentAmount, "@PaymentDate", provider.PaymentDate, "@Closing", closing,
                    "@Reason", reason, "@Id", provider.InstallmentId);
                // The payment row is written after the master update, on the same db. Its amount
                // and date equal what was added to the totals.
                db.Exec("INSERT INTO InstallmentDetail (InstallmentId, InstallmentAmount, PaymentDate, CreateBy, CreateDate)"
                    + " VALUES (@Id, @Amount, @PaymentDate, @CreateBy, @CreateDate)", "@Id", provider.InstallmentId, "@Amount", provider.InstallmentAmount,
                    "@PaymentDate", provider.PaymentDate, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
            });
        }

        /// <summary>
        /// NextDate starts from the later of the last payment and the opening date. If only one of
        /// them is set, that one is used; if neither is, CreateDate is used. A plan opened on the
        /// 10th with a last payment on the 5th of the next month is next due a month after that
        /// payment. There is no lower bound, so overdue plans are listed too. With days = 0, the
        /// list shows plans due today or earlier.
        /// </summary>
        public DataTable GetInstallmentAlert(int days)
        {
            // Running installments whose next monthly payment (a month after the later of the opening and the last payment) falls due within the days.
            return DbGateway.GetDataTable("SELECT m.ID, m.InvoiceNo, b.BranchName, c.Name CustomerName, c.Mobile, m.InstallmentAmount, m.InstallmentSize, m.PaymentCount,"
                + " m.TotalPaidAmount, m.BillAmount - m.TotalPaidAmount DueAmount, DATE_FORMAT(m.NextDate, '%d-%b-%Y') NextPaymentDate"
                + " FROM (SELECT *, DATE_ADD(GREATEST(COALESCE(LastPaymentDate, InstallmentOpeningDate, CreateDate), COALESCE(InstallmentOpeningDate, LastPaymentDate, CreateDate)),"
                + " INTERVAL 1 MONTH) NextDate FROM InstallmentMaster WHERE Status = 1 AND TotalPaidAmount < BillAmount) m"
                + " JOIN BranchProfile b ON b.ID = m.BranchId LEFT JOIN CustomerInfo c ON c.ID = m.CustomerId"
                + " WHERE m.NextDate < CURDATE() + INTERVAL @Days + 1 DAY ORDER BY m.NextDate, m.ID", "@Days", days);
        }
    }
}
