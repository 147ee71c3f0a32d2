/*
 * Keeps CustomerInfo rows. It looks a customer up by mobile number, searches across the contact
 * columns, and inserts, updates and deletes by ID. The photo travels as a byte array. On update a
 * null photo keeps the stored one, because the SQL uses COALESCE.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class CustomerRepository : ICustomerRepository
    {
        /// <summary>The customer with the mobile number; an empty one (ID 0) when there is none.</summary>
        public CustomerInfo GetByMobileNo(string mobile)
        {
            var provider = new CustomerInfo();
            // When several customers share a mobile number, the one with the lowest ID is
            // returned.
            DataTable dt = DbGateway.GetDataTable("SELECT * FROM CustomerInfo WHERE Mobile = @Mobile ORDER BY ID LIMIT 1", "@Mobile", mobile);
            if (dt.Rows.Count == 0) return provider;
            DataRow r = dt.Rows[0];
            provider.ID = Convert.ToInt32(r["ID"]);
            provider.Name = r["Name"].ToString();
            provider.Gurdian = r["Gurdian"].ToString();
            provider.Mobile = r["Mobile"].ToString();
            provider.NID = r["NID"].ToString();
            provider.Email = r["Email"].ToString();
            provider.Address = r["Address"].ToString();
            // The 'as' cast gives null for a NULL photo instead of throwing.
            provider.Photo = r["Photo"] as byte[];
            // Convert.ToBoolean throws if Status is NULL.
            provider.Status = Convert.ToBoolean(r["Status"]);
            return provider;
        }

        public DataTable GetDataTable(string search)
        {
            // An empty or null search lists everyone. Otherwise any of the five columns may
            // contain the text. Newest customers come first.
            return DbGateway.GetDataTable("SELECT * FROM CustomerInfo WHERE @Search = '' OR Name LIKE @Like OR Mobile LIKE @Like"
                + " OR NID LIKE @Like OR Email LIKE @Like OR Address LIKE @Like ORDER BY ID DESC", "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result Insert(CustomerInfo provider)
        {
            return DbGateway.Execute("INSERT INTO CustomerInfo (Name, Gurdian, Mobile, NID, Email, Address, Photo, Status, CreateBy, CreateDate)"
                + " VALUES (@Name, @Gurdian, @Mobile, @NID, @Email, @Address, @Photo, @Status, @CreateBy, @CreateDate)",
                "@Name", provider.Name, "@Gurdian", provider.Gurdian, "@Mobile", provider.Mobile, "@NID", provider.NID,
                "@Email", provider.Email, "@Address", provider.Address, "@Photo", provider.Photo, "@Status", provider.Status,
                "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        /// <summary>Updates the customer; the photo stays as it was when no new one is given.</summary>
        public Result Update(CustomerInfo provider)
        {
            // COALESCE(@Photo, Photo) keeps the stored photo when provider.Photo is null. Any
            // non-null array replaces it.
            return DbGateway.Execute("UPDATE CustomerInfo SET Name = @Name, Gurdian = @Gurdian, Mobile = @Mobile, NID = @NID, Email = @Email,"
                + " Address = @Address, Photo = COALESCE(@Photo, Photo), Status = @Status, ModifyBy = @ModifyBy, ModifyDate = @ModifyDate WHERE ID = @Id",
                "@Name", provider.Name, "@Gurdian", provider.Gurdian, "@Mobile", provider.Mobile, "@NID", provider.NID,
                "@Email", provider.Email, "@Address", provider.Address, "@Photo", provider.Photo, "@Status", provider.Status,
                "@ModifyBy", provider.ModifyBy, "@ModifyDate", provider.ModifyDate, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            // Deletes only the CustomerInfo row. Rows elsewhere that refer to the customer are not
            // touched here.
            return DbGateway.Execute("DELETE FROM CustomerInfo WHERE ID = @Id", "@Id", id);
        }
    }
}
