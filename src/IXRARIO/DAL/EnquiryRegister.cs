/*
 * Carries one customer enquiry: the customer, the executive, the enquiry and alert dates, the
 * product and conversation text, and the audit fields.
 */
using System;

namespace IXRARIO.DAL
{
    public class EnquiryRegister
    {
        public int ID { get; set; }
        public int CustomerId { get; set; }
        public int ExecutiveId { get; set; }
        public DateTime EnquiryDate { get; set; }
        public DateTime AlertDate { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastModifyDate { get; set; }
        public string Product { get; set; }
        public string Conversation { get; set; }
        public string CreateBy { get; set; }
        public string LastModifyBy { get; set; }
        public bool Status { get; set; }
    }
}
