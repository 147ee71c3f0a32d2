/*
 * Holds the header values for one delivery to a branch. BranchId is a decimal and Status is free
 * text.
 */
using System;

namespace IXRARIO.DAL
{
    public class Delivery
    {
        public decimal BranchId { get; set; }
        public DateTime DeliveryDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string Narration { get; set; }
        public string Status { get; set; }
        public string CreateBy { get; set; }
    }
}
