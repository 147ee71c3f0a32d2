/*
 * Carries one installment plan for an invoice: the bill amount, the installment size and amount,
 * the total paid so far, and its opening, maturity and last-payment dates.
 */
using System;

namespace IXRARIO.DAL
{
    public class InstallmentMaster
    {
        public string InvoiceNo { get; set; }
        public string CreateBy { get; set; }
        public int BranchId { get; set; }
        public int CustomerId { get; set; }
        public int InstallmentSize { get; set; }
        public decimal BillAmount { get; set; }
        public decimal TotalPaidAmount { get; set; }
        public decimal InstallmentAmount { get; set; }
        public DateTime InstallmentOpeningDate { get; set; }
        public DateTime InstallmentMatureDate { get; set; }
        public DateTime LastPaymentDate { get; set; }
        public DateTime CreateDate { get; set; }
        public bool Status { get; set; }
    }
}
