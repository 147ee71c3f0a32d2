/*
 * Reads and writes the menu tree and each user's menu permissions. Permissions are stored as one
 * comma-separated list of menu ids per user in MenuPermission. GetByParentID filters one level of
 * the tree against that list, GetStringValue returns the raw list, and InsertOrUpdate writes it
 * back whole.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class MenuUrlRepository : IMenuUrlRepository
    {
        /// <summary>
        /// The menu entries under a parent ("" = the top level) that the user holds;
        /// a user holds an entry that has entries beneath it when he holds one of them.
        /// </summary>
        public DataTable GetByParentID(string parentId, string userId)
        {
            // FIND_IN_SET finds an id inside the comma-separated MenuIdList, so a list "3,7"
            // admits menus 3 and 7. A row also passes when a child or grandchild of it is in the
            // list. Levels below the grandchild are not checked. A null parentId becomes "" and
            // selects the rows whose ParentId IS NULL.
            return DbGateway.GetDataTable("SELECT m.ID, m.ParentId, m.MenuName, m.Url FROM MenuUrl m"
                + " JOIN UserInfo u ON u.UserId = @UserId JOIN MenuPermission p ON p.UId = u.ID"
                + " WHERE (CASE WHEN @ParentId = '' THEN m.ParentId IS NULL ELSE m.ParentId = @ParentId END)"
                + " AND (FIND_IN_SET(m.ID, p.MenuIdList) > 0 OR EXISTS (SELECT 1 FROM MenuUrl c WHERE c.ParentId = m.ID"
                + " AND (FIND_IN_SET(c.ID, p.MenuIdList) > 0 OR EXISTS (SELECT 1 FROM MenuUrl g WHERE g.ParentId = c.ID AND FIND_IN_SET(g.ID, p.MenuIdList) > 0))))"
                + " ORDER BY m.SortOrder, m.ID",
                "@UserId", userId, "@ParentId", parentId ?? "");
        }

        public string GetStringValue(int userId)
        {
            // When the user has no permission row, an empty string comes back instead of null.
            object value = DbGateway.GetValue("SELECT MenuIdList FROM MenuPermission WHERE UId = @UId", "@UId", userId);
            return value == null ? string.Empty : value.ToString();
        }

        public Result InsertOrUpdate(MenuPermission provider)
        {
            // When the insert hits a duplicate key, that row's list, updater and date are
            // overwritten instead, so repeated saves keep one row.
            return DbGateway.Execute("INSERT INTO MenuPermission (UId, MenuIdList, UpdatedBy, UpdateDate) VALUES (@UId, @MenuIdList, @UpdatedBy, NOW())"
                + " ON DUPLICATE KEY UPDATE MenuIdList = @MenuIdList, UpdatedBy = @UpdatedBy, UpdateDate = NOW()",
                "@UId", provider.UId, "@MenuIdList", provider.MenuIdList, "@UpdatedBy", provider.UpdatedBy);
        }
    }
}
