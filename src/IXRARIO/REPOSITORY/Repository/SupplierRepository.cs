/*
 * Lists, adds, updates and deletes SupplierInfo rows, each through one DbGateway statement.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SupplierRepository : ISupplierRepository
    {
        public DataTable GetDataTable(string search)
        {
            // A null or empty search returns every supplier. Otherwise the text is matched as a
            // substring of name, mobile, email or address. The newest ID comes first.
            return DbGateway.GetDataTable("SELECT * FROM SupplierInfo WHERE @Search = '' OR Name LIKE @Like OR Mobile LIKE @Like"
                + " OR Email LIKE @Like OR Address LIKE @Like ORDER BY ID DESC", "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result Insert(SupplierInfo provider)
        {
            return DbGateway.Execute("INSERT INTO SupplierInfo (Name, Mobile, Email, Address, Status, CreateBy, CreateDate)"
                + " VALUES (@Name, @Mobile, @Email, @Address, @Status, @CreateBy, @CreateDate)",
                "@Name", provider.Name, "@Mobile", provider.Mobile, "@Email", provider.Email, "@Address", provider.Address,
                "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        public Result Update(SupplierInfo provider)
        {
            // The update time comes from the model's UpdateDate, so the caller must set it.
            // CreateBy and CreateDate keep their inserted values.
            return DbGateway.Execute("UPDATE SupplierInfo SET Name = @Name, Mobile = @Mobile, Email = @Email, Address = @Address,"
                + " Status = @Status, UpdateBy = @UpdateBy, UpdateDate = @UpdateDate WHERE ID = @Id",
                "@Name", provider.Name, "@Mobile", provider.Mobile, "@Email", provider.Email, "@Address", provider.Address,
                "@Status", provider.Status, "@UpdateBy", provider.UpdateBy, "@UpdateDate", provider.UpdateDate, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            // Deletes one supplier by row ID.
            return DbGateway.Execute("DELETE FROM SupplierInfo WHERE ID = @Id", "@Id", id);
        }
    }
}
