using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Header values for one transfer between two branches, given as int TransferFrom and
    /// TransferTo ids, with date, narration and status.
    /// </summary>
    public class Transfer
    {
        public int TransferFrom { get; set; }
        public int TransferTo { get; set; }
        public DateTime TransferDate { get; set; }
        public DateTime CreateDate { get; set; }
        public string Narration { get; set; }
        public string Status { get; set; }
        public string CreateBy { get; set; }
    }
}
