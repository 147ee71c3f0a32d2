/*
 * Complaint data access: search filtered by branch and a from/to date range passed as strings,
 * plus insert and update.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IComplainRepository
    {
        DataTable GetDataTable(string search, string branchId, string fromDate, string toDate);
        Result Insert(ComplainRegister provider);
        Result Update(ComplainRegister provider);
    }
}
