/*
 * Pending delivery lines per user: list, add, delete one by id, or clear all of a user's lines.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IDeliveryTempRepository
    {
        Result DeleteByUserId(string userId);
        DataTable GetDataTable(string userId);
        Result Insert(DeliveryTemp provider);
        Result Delete(int id);
    }
}
