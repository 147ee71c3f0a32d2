/*
 * Keeps GroupInfo rows, each with a name, a code and a discount percent. Lists can be filtered by
 * search text, and rows are inserted, updated and deleted by ID. Each call is one parameterised
 * DbGateway statement, and no state is kept between calls.
 */
using System;
using System.Data;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class GroupRepository : IGroupRepository
    {
        public DataTable GetDataTable(string search)
        {
            // An empty or null search returns all groups. Otherwise the name or code is matched
            // against %search%. Newest rows come first.
            return DbGateway.GetDataTable("SELECT * FROM GroupInfo WHERE @Search = '' OR GroupName LIKE @Like OR GroupCode LIKE @Like ORDER BY ID DESC",
                "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        public Result Insert(GroupInfo provider)
        {
            // GroupCode is taken from the caller, not generated here. DiscountPercent is stored as
            // given, with no range check in this code.
            return DbGateway.Execute("INSERT INTO GroupInfo (GroupName, GroupCode, DiscountPercent, Status, CreateBy, CreateDate)"
                + " VALUES (@GroupName, @GroupCode, @DiscountPercent, @Status, @CreateBy, @CreateDate)",
                "@GroupName", provider.GroupName, "@GroupCode", provider.GroupCode, "@DiscountPercent", provider.DiscountPercent,
                "@Status", provider.Status, "@CreateBy", provider.CreateBy, "@CreateDate", provider.CreateDate);
        }

        /// <summary>Writes what the page's update sends: name, code, discount and status.</summary>
        public Result Update(GroupInfo provider)
        {
            // CreateBy and CreateDate are left alone. ModifyBy and ModifyDate record this edit.
            return DbGateway.Execute("UPDATE GroupInfo SET GroupName = @GroupName, GroupCode = @GroupCode, DiscountPercent = @DiscountPercent,"
                + " Status = @Status, ModifyBy = @ModifyBy, ModifyDate = @ModifyDate WHERE ID = @Id",
                "@GroupName", provider.GroupName, "@GroupCode", provider.GroupCode, "@DiscountPercent", provider.DiscountPercent, "@Status", provider.Status,
                "@ModifyBy", provider.ModifyBy, "@ModifyDate", provider.ModifyDate, "@Id", provider.ID);
        }

        public Result Delete(int id)
        {
            // Deletes the group row by ID only.
            return DbGateway.Execute("DELETE FROM GroupInfo WHERE ID = @Id", "@Id", id);
        }
    }
}
