/*
 * Reads and writes rows of the ApiConfigaration table through DbGateway, passing every value as a
 * named parameter pair rather than splicing it into the SQL. Each method is one statement, and no
 * state is kept between calls.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class ApiRepository : IApiRepository
    {
        public DataTable GetAll()
        {
            return DbGateway.GetDataTable("SELECT * FROM ApiConfigaration ORDER BY ID");
        }

        public Result Insert(ApiConfigaration provider)
        {
            // CreateBy and CreateDate come from the caller and are written only here, because
            // Update leaves them alone.
            return DbGateway.Execute("INSERT INTO ApiConfigaration (ApiUrl, ApiKey, SenderId, Type, Status, CreateBy, CreateDate)"
                + " VALUES (@ApiUrl, @ApiKey, @SenderId, @Type, @Status, @CreateBy, @CreateDate)",
                "@ApiUrl", provider.ApiUrl, "@ApiKey", provider.ApiKey, "@SenderId", provider.SenderId, "@Type", provider.Type,
                "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        public Result Update(ApiConfigaration provider)
        {
            // The row is matched by provider.ID. The creation fields are not in the SET list, so
            // they keep their first values.
            return DbGateway.Execute("UPDATE ApiConfigaration SET ApiUrl = @ApiUrl, ApiKey = @ApiKey, SenderId = @SenderId, Type = @Type,"
                + " Status = @Status WHERE ID = @Id",
                "@ApiUrl", provider.ApiUrl, "@ApiKey", provider.ApiKey, "@SenderId", provider.SenderId, "@Type", provider.Type,
                "@Status", provider.Status, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            // Removes the row outright. No other table is touched here.
            return DbGateway.Execute("DELETE FROM ApiConfigaration WHERE ID = @Id", "@Id", id);
        }
    }
}
