/*
 * Declares the company profile store: all rows as a table, one profile by ID, and insert and
 * update that each return a Result.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.REPOSITORY.Interface
{
    public interface ICompanyRepository
    {
        DataTable GetDataTable();
        CompanyProfile GetByID(int id);
        Result Insert(CompanyProfile provider);
        Result Update(CompanyProfile provider);
    }
}
