/*
 * Carries one customer record, with a photo kept as raw bytes and separate create and modify audit
 * fields.
 */
using System;

namespace IXRARIO.DAL
{
    public class CustomerInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Gurdian { get; set; }
        public string Mobile { get; set; }
        public string NID { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string CreateBy { get; set; }
        public string ModifyBy { get; set; }
        /// <summary>
        /// Photo is a byte array, unlike ProductInfo.Photo, which is a string.
        /// </summary>
        public byte[] Photo { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
    }
}
