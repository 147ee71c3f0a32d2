/*
 * Stores service complaints and lists them filtered by branch, date range and search text. The
 * pages pass dates as ddMMMyyyy strings; ParseDate turns them into DateTime values. The list then
 * formats dates back as yyyy-MM-dd and turns numeric statuses into names. Insert writes the whole
 * complaint, while Update changes only its follow-up fields.
 */
using System;
using System.Data;
using System.Globalization;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ComplainRepository : IComplainRepository
    {
        /// <summary>Complaints of the branch ("0" = all) made between the dates (ddMMMyyyy, as the pages write them); dates as yyyy-MM-dd.</summary>
        public DataTable GetDataTable(string search, string branchId, string fromDate, string toDate)
        {
            // ELT turns Status 1 to 4 into Received, In Service, Solved and Delivered; any other
            // status gives NULL. The branch join is inner, so a complaint needs a matching branch
            // row to appear, while the customer join is LEFT and keeps complaints with no
            // customer.
            return DbGateway.GetDataTable("SELECT r.ID, r.ComplainNo, DATE_FORMAT(r.ComplainDate, '%Y-%m-%d') AS ComplainDate, b.BranchName, r.CustomerId, c.Name,"
                + " c.Mobile AS MobileNo, c.Address, r.Invoice, DATE_FORMAT(r.InvoiceDate, '%Y-%m-%d') AS InvoiceDate, r.ProductDetail, r.Quantity, r.Price,"
                + " r.Problem, r.Remarks, r.Solution, r.Status, ELT(r.Status, 'Received', 'In Service', 'Solved', 'Delivered') AS StatusName"
                + " FROM ComplainRegister r JOIN BranchProfile b ON b.ID = r.BranchId"
                + " LEFT JOIN CustomerInfo c ON c.ID = r.CustomerId WHERE (@BranchId = '0' OR r.BranchId = @BranchId)"
                + " AND r.ComplainDate >= @FromDate AND r.ComplainDate < @ToDate AND (@Search = '' OR r.ComplainNo LIKE @Like OR r.Invoice LIKE @Like"
                + " OR c.Name LIKE @Like OR c.Mobile LIKE @Like) ORDER BY r.ComplainDate DESC, r.CreateDate DESC",
                "@BranchId", branchId, "@FromDate", ParseDate(fromDate), "@ToDate", ParseDate(toDate).AddDays(1),
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        private static DateTime ParseDate(string date)
        {
            // Any text not in ddMMMyyyy form throws here; a null string throws as well. The month
            // abbreviation is read in the current culture.
            return DateTime.ParseExact(date, "ddMMMyyyy", CultureInfo.CurrentCulture);
        }

        public Result Insert(ComplainRegister provider)
        {
            // The ID is supplied by the caller rather than left to the database.
            return DbGateway.Execute("INSERT INTO ComplainRegister (ID, ComplainNo, BranchId, CustomerId, Invoice, InvoiceDate, ProductDetail, Quantity, Price,"
                + " Problem, Remarks, Solution, Status, ComplainDate, CreateBy, CreateDate) VALUES (@ID, @ComplainNo, @BranchId, @CustomerId, @Invoice, @InvoiceDate,"
                + " @ProductDetail, @Quantity, @Price, @Problem, @Remarks, @Solution, @Status, @ComplainDate, @CreateBy, @CreateDate)",
                "@ID", provider.ID, "@ComplainNo", provider.ComplainNo, "@BranchId", provider.BranchId, "@CustomerId", provider.CustomerId,
                "@Invoice", provider.Invoice, "@InvoiceDate", provider.InvoiceDate, "@ProductDetail", provider.ProductDetail, "@Quantity", provider.Quantity,
                "@Price", provider.Price, "@Problem", provider.Problem, "@Remarks", provider.Remarks, "@Solution", provider.Solution,
                "@Status", provider.Status, "@ComplainDate", provider.ComplainDate, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        public Result Update(ComplainRegister provider)
        {
            // Only the remarks, solution, status and last-modified fields change. The complaint's
            // number, customer, product and dates stay as inserted.
            return DbGateway.Execute("UPDATE ComplainRegister SET Remarks = @Remarks, Solution = @Solution, Status = @Status, LastModifyBy = @LastModifyBy,"
                + " LastModifyDate = @LastModifyDate WHERE ID = @ID", "@Remarks", provider.Remarks, "@Solution", provider.Solution, "@Status", provider.Status,
                "@LastModifyBy", provider.LastModifyBy, "@LastModifyDate", provider.LastModifyDate, "@ID", provider.ID);
        }
    }
}
