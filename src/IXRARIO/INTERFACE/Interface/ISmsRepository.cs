/*
 * SMS template data access: search, insert, update and delete by id. Each write returns a Result.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ISmsRepository
    {
        DataTable GetSmsTemplate(string search);
        Result InsertSmsTemplate(SmsTemplate provider);
        Result UpdateSmsTemplate(SmsTemplate provider);
        Result DeleteSmsTemplate(int id);
    }
}
