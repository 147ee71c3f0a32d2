using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class InstallmentRepository : IInstallmentRepository
    {
        public Result Insert(InstallmentMaster provider)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchWiseInstallment(string branchId, string search)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallDetailById(string id)
        {
            throw new NotImplementedException();
        }

        public Result InsertDetail(InstallmentDetail provider, bool closing, string reason)
        {
            throw new NotImplementedException();
        }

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
