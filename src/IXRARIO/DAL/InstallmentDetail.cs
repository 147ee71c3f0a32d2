/*
 * One payment against an installment plan, linked by InstallmentId, with its amount, payment date
 * and creator.
 */
using System;

namespace IXRARIO.DAL
{
    public class InstallmentDetail
    {
        public int InstallmentId { get; set; }
        public decimal InstallmentAmount { get; set; }
        public DateTime PaymentDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreateBy { get; set; }
    }
}
