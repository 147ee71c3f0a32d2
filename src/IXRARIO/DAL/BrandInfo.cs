/*
 * Holds one brand record for repository and page code to fill and read.
 */
using System;

namespace IXRARIO.DAL
{
    public class BrandInfo
    {
        public int ID { get; set; }
        public string BrandName { get; set; }
        public string CreateBy { get; set; }
        public bool Status { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
