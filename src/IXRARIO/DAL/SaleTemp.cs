using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// One pending sale line, kept per branch and UserId, with product id, name, model, quantity,
    /// and the RPU and CPU prices.
    /// </summary>
    public class SaleTemp
    {
        public decimal BranchId { get; set; }
        public decimal RPU { get; set; }
        public decimal CPU { get; set; }
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public string ProductName { get; set; }
        public string ModelNo { get; set; }
        public string UserId { get; set; }
    }
}
