/*
 * One pending purchase line, kept per UserId, with product, unit price and quantity.
 */
using System;

namespace IXRARIO.DAL
{
    public class PurchaseTemp
    {
        public decimal ProductId { get; set; }
        public decimal UnitPrice { get; set; }
        public string ProductName { get; set; }
        public string UserId { get; set; }
        public int Quantity { get; set; }
    }
}
