/*
 * Maintains the SmsTemplate rows: a search listing plus insert, update and delete, each a single
 * DbGateway call. Funtion is the column and property name as the table and model spell it.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class SmsRepository : ISmsRepository
    {
        public DataTable GetSmsTemplate(string search)
        {
            // One query covers both cases. A null or empty search makes @Search = '' true and
            // returns every row. Otherwise the text is matched anywhere in Funtion or Message, so
            // "due" becomes "%due%". A null search yields "%%", but the first condition already
            // returns all rows.
            return DbGateway.GetDataTable("SELECT * FROM SmsTemplate WHERE @Search = '' OR Funtion LIKE @Like OR Message LIKE @Like ORDER BY ID",
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result InsertSmsTemplate(SmsTemplate provider)
        {
            return DbGateway.Execute("INSERT INTO SmsTemplate (Funtion, Parameter, ParameterName, Message, Status, CreateBy, CreateDate)"
                + " VALUES (@Funtion, @Parameter, @ParameterName, @Message, @Status, @CreateBy, @CreateDate)",
                "@Funtion", provider.Funtion, "@Parameter", provider.Parameter, "@ParameterName", provider.ParameterName,
                "@Message", provider.Message, "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        public Result UpdateSmsTemplate(SmsTemplate provider)
        {
            // LastModifyDate comes from the database clock through NOW(). CreateDate on insert
            // comes from the caller's model.
            return DbGateway.Execute("UPDATE SmsTemplate SET Funtion = @Funtion, Parameter = @Parameter, ParameterName = @ParameterName,"
                + " Message = @Message, Status = @Status, LastModifyBy = @LastModifyBy, LastModifyDate = NOW() WHERE ID = @Id",
                "@Funtion", provider.Funtion, "@Parameter", provider.Parameter, "@ParameterName", provider.ParameterName,
                "@Message", provider.Message, "@Status", provider.Status, "@LastModifyBy", provider.LastModifyBy, "@Id", provider.ID);
        }

        public Result DeleteSmsTemplate(int id)
        {
            // Deletes one template by row ID.
            return DbGateway.Execute("DELETE FROM SmsTemplate WHERE ID = @Id", "@Id", id);
        }
    }
}
