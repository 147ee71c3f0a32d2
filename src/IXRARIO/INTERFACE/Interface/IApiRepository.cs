/*
 * Contract for reading all API settings as a table, and for inserting, updating or deleting them
 * by id.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface IApiRepository
    {
        DataTable GetAll();
        Result Insert(ApiConfigaration provider);
        Result Update(ApiConfigaration provider);
        Result Delete(int id);
    }
}
