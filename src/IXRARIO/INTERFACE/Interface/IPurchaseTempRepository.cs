/*
 * Pending purchase lines per user: list, add, delete one by id, or clear all of a user's lines.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IPurchaseTempRepository
    {
        Result DeleteByUserId(string userId);
        DataTable GetDataTable(string userId);
        Result Insert(PurchaseTemp provider);
        Result Delete(int id);
    }
}
