/*
 * Header values for one sale at a branch. It holds the cost, sale, discount, net, paid and credit
 * amounts, the customer and mobile number, the payment status, MOP, narration and dates.
 */
using System;

namespace IXRARIO.DAL
{
    public class Sale
    {
        public decimal BranchId { get; set; }
        public decimal TotalCostAmount { get; set; }
        public decimal TotalSaleAmount { get; set; }
        public decimal TotalDiscAmount { get; set; }
        public decimal DiscPercent { get; set; }
        public decimal NetAmount { get; set; }
        public decimal PaidAmount { get; set; }
        public decimal CreditAmount { get; set; }
        public int CustomerId { get; set; }
        public int PaymentStatus { get; set; }
        public string MobileNo { get; set; }
        public string MOP { get; set; }
        public string Narration { get; set; }
        public string CreateBy { get; set; }
        public DateTime SaleDate { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
