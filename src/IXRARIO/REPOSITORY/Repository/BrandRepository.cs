/*
 * Lists, adds, edits and deletes BrandInfo rows through DbGateway. Each call runs a single
 * parameterised statement.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class BrandRepository : IBrandRepository
    {
        public DataTable GetDataTable(string search)
        {
            // An empty or null search returns every brand. Otherwise BrandName is matched against
            // %search%. Newest IDs come first.
            return DbGateway.GetDataTable("SELECT * FROM BrandInfo WHERE @Search = '' OR BrandName LIKE @Like ORDER BY ID DESC",
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result Insert(BrandInfo provider)
        {
            return DbGateway.Execute("INSERT INTO BrandInfo (BrandName, Status, CreateBy, CreateDate) VALUES (@BrandName, @Status, @CreateBy, @CreateDate)",
                "@BrandName", provider.BrandName, "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        public Result Update(BrandInfo provider)
        {
            // Only the name and status change. The creation fields stay as they were inserted.
            return DbGateway.Execute("UPDATE BrandInfo SET BrandName = @BrandName, Status = @Status WHERE ID = @Id",
                "@BrandName", provider.BrandName, "@Status", provider.Status, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            return DbGateway.Execute("DELETE FROM BrandInfo WHERE ID = @Id", "@Id", id);
        }
    }
}
