using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Carries one user account: its BranchId, name, login UserId and Password, contact details,
    /// active flag and creator.
    /// </summary>
    public class UserInfo
    {
        public int ID { get; set; }
        public int BranchId { get; set; }
        public string Name { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string CreateBy { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
