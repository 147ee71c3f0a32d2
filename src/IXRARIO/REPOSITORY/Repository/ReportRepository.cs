using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ReportRepository : IReportRepository
    {
        public DataTable GetInvoiceDetail(string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetComplainReceipt(string complainNo)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSaleSummary(string branchId, string invoice, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSaleDetail(string branchId, string invoice, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProductwiseSale(string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallmentInvoice(string invoice)
        {
            throw new NotImplementedException();
        }

        public DataTable GetInstallmentSummary(string branchId, string invoice, string status)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchStockSummary(string branchId, string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetBranchStockDetail(string branchId, string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferSummary(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferDetail(string fromBranch, string toBranch, string fromDate, string toDate, string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTransferChalan(string voucher)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnDetail(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetReturnChalan(string chalan)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCentralStockSummary(string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetCentralStockDetail(string groupId, string productId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDeliveryChalanSummary(string chalan, string branchId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetDeliveryChalanDetail(string chalan, string branchId, string groupId, string productId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPurchaseSummary(string chalan, string supplierId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetPurchaseDetail(string chalan, string supplierId, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSmsRegisterDetail(string search, string fromDate, string toDate)
        {
            throw new NotImplementedException();
        }
    }
}
