/*
 * Pending return lines scoped by user and branch, with userId before branchId: list, add, delete
 * one, or clear.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IShopReturnTempRepository
    {
        Result DeleteByUserId(string userId, string branchId);
        DataTable GetDataTable(string userId, string branchId);
        Result Insert(ShopReturnTemp provider);
        Result Delete(int id);
    }
}
