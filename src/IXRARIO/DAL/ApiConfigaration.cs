/*
 * Holds one API settings record. Every property is a plain auto-property with no checks, so
 * callers fill and read it directly.
 */
using System;

namespace IXRARIO.DAL
{
    public class ApiConfigaration
    {
        public int ID { get; set; }
        public string ApiUrl { get; set; }
        public string ApiKey { get; set; }
        public string SenderId { get; set; }
        public string Type { get; set; }
        public string CreateBy { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
