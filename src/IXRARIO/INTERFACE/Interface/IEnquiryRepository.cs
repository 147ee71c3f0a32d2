/*
 * Enquiry data access: the executive list, search within a string date range, one enquiry's speech
 * rows, and insert or update.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IEnquiryRepository
    {
        DataTable GetExecutives();
        DataTable GetDataTable(string search, string startDate, string endDate);
        DataTable GetEnquirySpeech(string enquiryId);
        Result Insert(EnquiryRegister provider);
        Result Update(EnquiryRegister provider);
    }
}
