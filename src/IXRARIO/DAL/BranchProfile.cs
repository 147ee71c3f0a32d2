/*
 * Carries one branch record between pages and repositories. It only holds values, so an unset
 * OpeningDate or CreateDate stays at DateTime.MinValue.
 */
using System;

namespace IXRARIO.DAL
{
    public class BranchProfile
    {
        public int ID { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string Email { get; set; }
        public string ContactNo { get; set; }
        public string Address { get; set; }
        public string CreateBy { get; set; }
        public DateTime OpeningDate { get; set; }
        public DateTime CreateDate { get; set; }
        public bool Status { get; set; }
    }
}
