/*
 * Carries one product group record with its name, code, a double DiscountPercent, and create and
 * modify audit fields.
 */
using System;

namespace IXRARIO.DAL
{
    public class GroupInfo
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
        public string GroupCode { get; set; }
        public string CreateBy { get; set; }
        public string ModifyBy { get; set; }
        public double DiscountPercent { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
    }
}
