/*
 * Pending transfer lines scoped by user and branch, with userId first: list, add, delete one by
 * id, or clear.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ITransferTempRepository
    {
        Result DeleteByUserId(string userId, string branchId);
        DataTable GetDataTable(string userId, string branchId);
        Result Insert(TransferTemp provider);
        Result Delete(int id);
    }
}
