using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Header values for one return from a branch: date, narration, free-text status and creator.
    /// </summary>
    public class ShopReturn
    {
        public int BranchId { get; set; }
        public DateTime ReturnDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string Narration { get; set; }
        public string Status { get; set; }
        public string CreateBy { get; set; }
    }
}
