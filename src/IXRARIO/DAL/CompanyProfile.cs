/*
 * Holds the company's profile details as plain properties. Unlike most records here, it has no
 * creator, status or creation-date fields.
 */
using System;

namespace IXRARIO.DAL
{
    public class CompanyProfile
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string TradeLicense { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Slogan { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public DateTime OpeningDate { get; set; }
    }
}
