using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Carries one product record: barcode, model, photo as a string, CPU and RPU prices, discount,
    /// and the ids of its group, brand and supplier.
    /// </summary>
    public class ProductInfo
    {
        public int ID { get; set; }
        public string ProductName { get; set; }
        public string BarCode { get; set; }
        public string ModelNo { get; set; }
        public string Photo { get; set; }
        public string CreateBy { get; set; }
        public string ModifyBy { get; set; }
        public decimal GroupId { get; set; }
        public decimal BrandId { get; set; }
        public decimal SupplierId { get; set; }
        public decimal Discount { get; set; }
        public decimal CPU { get; set; }
        public decimal RPU { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        /// <summary>
        /// BrandInfo and GroupInfo are nested objects alongside the BrandId and GroupId values.
        /// Nothing in this class keeps the two in step.
        /// </summary>
        public BrandInfo BrandInfo { get; set; }
        public GroupInfo GroupInfo { get; set; }
    }
}
