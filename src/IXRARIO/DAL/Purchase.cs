using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Header of one supplier purchase: chalan number, total, narration and free-text status, plus
    /// creator, approver and their dates.
    /// </summary>
    public class Purchase
    {
        public decimal ID { get; set; }
        public decimal SupplierId { get; set; }
        public decimal PurchaseTotal { get; set; }
        public DateTime PurchaseDate { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ApproveDate { get; set; }
        public string ChalanNo { get; set; }
        public string Narration { get; set; }
        public string Status { get; set; }
        public string CreateBy { get; set; }
        public string ApproveBy { get; set; }
    }
}
