/*
 * Keeps sales enquiries and their conversation history. EnquiryRegister holds the enquiry, and
 * EnquirySpeech holds one row per conversation, whose highest ID is the latest. Insert and Update
 * each run inside a DbGateway.Run callback. Both add a speech row through AddSpeech, which skips
 * blank text. Dates from the page arrive as ddMMMyyyy and are parsed before querying.
 */
using System;
using System.Data;
using System.Globalization;
using IXRARIO.DAL;
using IXRARIO.DAL.Gateway;
using IXRARIO.INTERFACE.Interface;

namespace IXRARIO.REPOSITORY.Repository
{
    public class EnquiryRepository : IEnquiryRepository
    {
        /// <summary>The site's active users.</summary>
        public DataTable GetExecutives()
        {
            return DbGateway.GetDataTable("SELECT ID, Name FROM UserInfo WHERE Status = 1 ORDER BY Name");
        }

        /// <summary>
        /// Enquiries made, or due for follow-up, between the dates (ddMMMyyyy, as the page writes them), with the customer,
        /// the executive and the latest conversation; dates as yyyy-MM-dd.
        /// </summary>
        public DataTable GetDataTable(string search, string startDate, string endDate)
        {
            // An enquiry matches if either its enquiry date or its alert date falls in the range.
            // LastSpeech is the conversation with the highest ID, or NULL when there is none.
            return DbGateway.GetDataTable("SELECT e.ID, e.CustomerId, c.Name, c.Mobile AS MobileNo, c.Email, c.Address, DATE_FORMAT(e.EnquiryDate, '%Y-%m-%d') AS EnquiryDate,"
                + " e.ExecutiveId, u.Name AS ExecutiveName, DATE_FORMAT(e.AlertDate, '%Y-%m-%d') AS AlertDate, e.Product, e.Status,"
                + " (SELECT s.Conversation FROM EnquirySpeech s WHERE s.EnquiryId = e.ID ORDER BY s.ID DESC LIMIT 1) AS LastSpeech"
                + " FROM EnquiryRegister e LEFT JOIN CustomerInfo c ON c.ID = e.CustomerId LEFT JOIN UserInfo u ON u.ID = e.ExecutiveId"
                + " WHERE ((e.EnquiryDate >= @StartDate AND e.EnquiryDate < @EndDate) OR (e.AlertDate >= @StartDate AND e.AlertDate < @EndDate))"
                + " AND (@Search = '' OR c.Name LIKE @Like OR c.Mobile LIKE @Like OR e.Product LIKE @Like) ORDER BY e.ID DESC",
                "@StartDate", ParseDate(startDate), "@EndDate", ParseDate(endDate).AddDays(1), "@Search", search ?? "", "@Like", "%" + search + "%");
        }

        private static DateTime ParseDate(string date)
        {
            // Text not in ddMMMyyyy form throws a format error. The month name is read in the
            // current culture.
            return DateTime.ParseExact(date, "ddMMMyyyy", CultureInfo.CurrentCulture);
        }

        public DataTable GetEnquirySpeech(string enquiryId)
        {
            // SpeechBy is the name of the user in CreateBy; the LEFT JOIN leaves it NULL if that
            // user is gone. Rows come oldest first.
            return DbGateway.GetDataTable("SELECT s.ID, s.Conversation, u.Name AS SpeechBy, s.CreateDate FROM EnquirySpeech s"
                + " LEFT JOIN UserInfo u ON u.ID = s.CreateBy WHERE s.EnquiryId = @EnquiryId ORDER BY s.ID", "@EnquiryId", enquiryId);
        }

        /// <summary>The enquiry and its first conversation.</summary>
        public Result Insert(EnquiryRegister provider)
        {
            return DbGateway.Run(db =>
            {
                // InsertId returns the new enquiry's ID, which the first conversation needs as its
                // key.
                long id = db.InsertId("INSERT INTO EnquiryRegister (CustomerId, ExecutiveId, EnquiryDate, AlertDate, Product, Status, CreateBy, CreateDate)"
                    + " VALUES (@CustomerId, @ExecutiveId, @EnquiryDate, @AlertDate, @Product, @Status, @CreateBy, @CreateDate)",
                    "@CustomerId", provider.CustomerId, "@ExecutiveId", provider.ExecutiveId, "@EnquiryDate", provider.EnquiryDate,
                    "@AlertDate", provider.AlertDate, "@Product", provider.Product, "@Status", provider.Status, "@CreateBy", provider.CreateBy,
                    "@CreateDate", provider.CreateDate);
                // A blank first conversation leaves the enquiry with no speech rows.
                AddSpeech(db, id, provider.Conversation, provider.CreateBy);
            });
        }

        /// <summary>Updates alert date, product and status; a conversation other than the latest joins the history.</summary>
        public Result Update(EnquiryRegister provider)
        {
            return DbGateway.Run(db =>
            {
                db.Exec("UPDATE EnquiryRegister SET AlertDate = @AlertDate, Product = @Product, Status = @Status, LastModifyBy = @LastModifyBy,"
                    + " LastModifyDate = @LastModifyDate WHERE ID = @Id", "@AlertDate", provider.AlertDate, "@Product", provider.Product,
                    "@Status", provider.Status, "@LastModifyBy", provider.LastModifyBy, "@LastModifyDate", provider.LastModifyDate, "@Id", provider.ID);
                // Reads only the latest conversation to decide whether the page sent new text.
                object last = db.Value("SELECT Conversation FROM EnquirySpeech WHERE EnquiryId = @Id ORDER BY ID DESC LIMIT 1", "@Id", provider.ID);
                // Both sides are trimmed and null counts as empty, so sending " call back " again
                // after "call back" adds nothing. The new row is credited to provider.CreateBy.
                if ((provider.Conversation ?? "").Trim() != ((string)last ?? "").Trim()) AddSpeech(db, provider.ID, provider.Conversation, provider.CreateBy);
            });
        }

        private static void AddSpeech(DbGateway db, long enquiryId, string conversation, string createBy)
        {
            // Null, empty or whitespace-only text writes nothing.
            if (string.IsNullOrWhiteSpace(conversation)) return;
            // CreateDate is set by the database's NOW(), not by a value from the caller.
            db.Exec("INSERT INTO EnquirySpeech (EnquiryId, Conversation, CreateBy, CreateDate) VALUES (@EnquiryId, @Conversation, @CreateBy, NOW())",
                "@EnquiryId", enquiryId, "@Conversation", conversation, "@CreateBy", createBy);
        }
    }
}
