/*
 * Carries one complaint record, linking a complaint number to an invoice, a branch and a customer,
 * with problem, remarks, solution and audit fields.
 */
using System;

namespace IXRARIO.DAL
{
    public class ComplainRegister
    {
        /// <summary>
        /// ID is a string, unlike the int ID of most other records here.
        /// </summary>
        public string ID { get; set; }
        public string ComplainNo { get; set; }
        public string Invoice { get; set; }
        public string ProductDetail { get; set; }
        public string Problem { get; set; }
        public string Remarks { get; set; }
        public string Solution { get; set; }
        public string CreateBy { get; set; }
        public string LastModifyBy { get; set; }
        public int BranchId { get; set; }
        public int CustomerId { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Status is an int here, not a bool as in most other records.
        /// </summary>
        public int Status { get; set; }
        public decimal Price { get; set; }
        public DateTime ComplainDate { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastModifyDate { get; set; }
    }
}
