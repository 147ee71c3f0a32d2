/*
 * Pending sale lines scoped by branch and user: list, add, delete one by id, or clear them.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ISaleTempRepository
    {
        Result DeleteByUserId(string branchId, string userId);
        DataTable GetDataTable(string branchId, string userId);
        Result Insert(SaleTemp provider);
        Result Delete(int id);
    }
}
