/*
 * Sales: insert with a ref invoice, read sale or credit-sale rows by invoice, and delete by
 * invoice and user.
 */
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.INTERFACE.Interface
{
    public interface ISaleRepository
    {
        Result Insert(Sale provider, ref string invoice);
        DataTable GetByInvoice(string invoice);
        DataTable GetCreditSaleByInvoice(string invoice);
        Result DeleteByInvoice(string invoice, string userId);
    }
}
