using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// One pending return line, kept per UserId and branch, with product, model, quantity and CPU
    /// price.
    /// </summary>
    public class ShopReturnTemp
    {
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public int BranchId { get; set; }
        public string ProductName { get; set; }
        public string ModelNo { get; set; }
        public string UserId { get; set; }
        public decimal CPU { get; set; }
    }
}
