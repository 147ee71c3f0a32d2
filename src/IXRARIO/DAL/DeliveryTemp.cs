using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// One pending delivery line, kept per UserId, with product, quantity and the CPU and RPU
    /// prices as decimals.
    /// </summary>
    public class DeliveryTemp
    {
        public decimal ProductId { get; set; }
        public decimal CPU { get; set; }
        public decimal RPU { get; set; }
        public string ProductName { get; set; }
        public string UserId { get; set; }
        public int Quantity { get; set; }
    }
}
