using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Carries one supplier's contact details and active flag. Its audit fields are named Update
    /// rather than Modify.
    /// </summary>
    public class SupplierInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string CreateBy { get; set; }
        public string UpdateBy { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
