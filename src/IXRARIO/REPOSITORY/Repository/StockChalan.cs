using System;
using System.Data;
using IXRARIO.DAL.Gateway;

namespace IXRARIO.REPOSITORY.Repository
{
    /// <summary>
    /// The stock moves of a chalan (delivery, return, transfer): the lines leave their place when it is saved,
    /// arrive when it is received, and go back when it is declined or a line is deleted. A place is central
    /// stock (branch null) or one branch's stock; no balance goes below zero.
    /// </summary>
    internal class StockChalan
    {
        private readonly string master, detail, key, fromColumn, toColumn, lineColumns;

        /// <param name="fromColumn">the master's column naming the branch the goods leave (null: central stock)</param>
        /// <param name="toColumn">the master's column naming the branch they go to (null: central stock)</param>
        /// <param name="lineColumns">the line's price columns, copied from the temp table</param>
        public StockChalan(string master, string detail, string key, string fromColumn, string toColumn, string lineColumns)
        {
            this.master = master;
            this.detail = detail;
            this.key = key;
            this.fromColumn = fromColumn;
            this.toColumn = toColumn;
            this.lineColumns = lineColumns;
        }

        /// <summary>Saves a pending chalan (the master row insertMaster makes) with the staged lines of temp, each taken out of its place.</summary>
        public Result Save(string temp, string tempWhere, object[] tempArgs, Func<DbGateway, long> insertMaster)
        {
            return DbGateway.Run(db =>
            {
                DataTable lines = db.Query("SELECT * FROM " + temp + " WHERE " + tempWhere, tempArgs);
                long id = insertMaster(db);
                object from = Branch(db, fromColumn, id);
                foreach (DataRow line in lines.Rows)
                {
                    Take(db, from, line["ProductId"], Convert.ToInt32(line["Quantity"]));
                    db.Exec("INSERT INTO " + detail + " (" + key + ", ProductId, Quantity, " + lineColumns + ") SELECT @Id, ProductId, Quantity, "
                        + lineColumns + " FROM " + temp + " WHERE ID = @Line", "@Id", id, "@Line", line["ID"]);
                }
                db.Exec("DELETE FROM " + temp + " WHERE " + tempWhere, tempArgs);
            });
        }

        public DataTable GetDetail(string id)
        {
            return DbGateway.GetDataTable("SELECT d.*, p.ProductName, p.BarCode, p.ModelNo, d.Quantity * d.CPU AS TotalPrice FROM " + detail
                + " d JOIN ProductInfo p ON p.ID = d.ProductId WHERE d." + key + " = @Id ORDER BY d.ID", "@Id", id);
        }

        /// <summary>Received: the lines go into the destination at the chalan's prices.</summary>
        public Result Receive(int id, string userId)
        {
            return DbGateway.Run(db =>
            {
                Close(db, id, "R", userId);
                object to = Branch(db, toColumn, id);
                foreach (DataRow line in Lines(db, id).Rows)
                    Put(db, to, line["ProductId"], Convert.ToInt32(line["Quantity"]), line["CPU"], line.Table.Columns.Contains("RPU") ? line["RPU"] : null);
            });
        }

        /// <summary>Declined: the lines go back where they came from.</summary>
        public Result Decline(int id, string userId)
        {
            return DbGateway.Run(db =>
            {
                Close(db, id, "D", userId);
                object from = Branch(db, fromColumn, id);
                foreach (DataRow line in Lines(db, id).Rows)
                    Put(db, from, line["ProductId"], Convert.ToInt32(line["Quantity"]), null, null);
            });
        }

        /// <summary>A line deleted from a pending chalan goes back where it came from; a chalan left without lines goes too.</summary>
        public Result DeleteLine(int detailId)
        {
            return DbGateway.Run(db =>
            {
                DataTable dt = db.Query("SELECT d.* FROM " + detail + " d JOIN " + master + " m ON m.ID = d." + key
                    + " WHERE d.ID = @Id AND m.Status = 'P' FOR UPDATE", "@Id", detailId);
                if (dt.Rows.Count == 0) throw new Exception("This line is no longer pending!");
                DataRow line = dt.Rows[0];
                object id = line[key];
                db.Exec("DELETE FROM " + detail + " WHERE ID = @Id", "@Id", detailId);
                Put(db, Branch(db, fromColumn, id), line["ProductId"], Convert.ToInt32(line["Quantity"]), null, null);
                db.Exec("DELETE FROM " + master + " WHERE ID = @Id AND NOT EXISTS (SELECT 1 FROM " + detail + " WHERE " + key + " = @Id)", "@Id", id);
            });
        }

        private void Close(DbGateway db, int id, string status, string userId)
        {
            if (db.Exec("UPDATE " + master + " SET Status = @Status, ReceiveBy = @UserId, ReceiveDate = NOW() WHERE ID = @Id AND Status = 'P'",
                "@Status", status, "@UserId", userId, "@Id", id) == 0)
                throw new Exception("This chalan is no longer pending!");
        }

        private DataTable Lines(DbGateway db, object id)
        {
            return db.Query("SELECT * FROM " + detail + " WHERE " + key + " = @Id", "@Id", id);
        }

        private object Branch(DbGateway db, string column, object id)
        {
            return column == null ? null : db.Value("SELECT " + column + " FROM " + master + " WHERE ID = @Id", "@Id", id);
        }

        /// <summary>Takes the quantity out of central stock (branch null) or the branch's stock, refusing a balance below zero.</summary>
        public static void Take(DbGateway db, object branchId, object productId, int quantity)
        {
            if (db.Exec("UPDATE " + (branchId == null ? "CentralStock" : "BranchStock") + " SET BalanceQty = BalanceQty - @Qty, LastUpdate = NOW()"
                + " WHERE ProductId = @ProductId AND BalanceQty >= @Qty" + (branchId == null ? "" : " AND BranchId = @BranchId"),
                "@Qty", quantity, "@ProductId", productId, "@BranchId", branchId) == 0)
                throw new Exception("Not Sufficient Stock!");
        }

        /// <summary>Adds the quantity to central stock (branch null) or the branch's stock; null prices keep the stock's own (or the product's, for a new row).</summary>
        public static void Put(DbGateway db, object branchId, object productId, int quantity, object cpu, object rpu)
        {
            db.Exec((branchId == null ? "INSERT INTO CentralStock (ProductId, BalanceQty, CPU, RPU, LastUpdate) VALUES (@ProductId,"
                : "INSERT INTO BranchStock (BranchId, ProductId, BalanceQty, CPU, RPU, LastUpdate) VALUES (@BranchId, @ProductId,")
                + " @Qty, COALESCE(@Cpu, (SELECT CPU FROM ProductInfo WHERE ID = @ProductId)), COALESCE(@Rpu, (SELECT RPU FROM ProductInfo WHERE ID = @ProductId)), NOW())"
                + " ON DUPLICATE KEY UPDATE BalanceQty = BalanceQty + @Qty, CPU = COALESCE(@Cpu, CPU), RPU = COALESCE(@Rpu, RPU), LastUpdate = NOW()",
                "@BranchId", branchId, "@ProductId", productId, "@Qty", quantity, "@Cpu", cpu, "@Rpu", rpu);
        }
    }
}
