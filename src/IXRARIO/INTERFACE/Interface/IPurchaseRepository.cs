/*
 * Purchase vouchers: insert, list all, read one voucher's lines, approve, and delete by id.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IPurchaseRepository
    {
        Result Insert(Purchase provider);
        DataTable GetDataTable();
        DataTable GetPurchaseDetail(string id);
        Result Approve(Purchase provider);
        Result Delete(int id);
    }
}
