/*
 * Menu access values for one user: MenuIdList, the user's UId, and who updated it.
 */
using System;

namespace IXRARIO.DAL
{
    public class MenuPermission
    {
        public string MenuIdList { get; set; }
        public decimal UId { get; set; }
        public string UpdatedBy { get; set; }
    }
}
