/*
 * Keeps goods rows in a SQLite table named goods, which the constructor creates when it is
 * missing, and serves counts, lookups, paged and filtered reads, inserts, updates and deletes over
 * it. Each call opens its own connection through DatabaseHelper or DataConverter, so calls share
 * no connection or transaction. Reads build their statement through Select, which appends a
 * caller's where text as given. Values go in through Parameter, which turns null into DBNull.
 * Inserts and updates share the five parameters that Parameters builds from a Goods.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using Eldano.Model;
using SettingsStorage;

namespace DataAccess
{
    /// <summary>
    /// GoodsRepository's store: the goods table, created where missing. Conditions and orders
    /// that callers pass are SQL and are appended as given; values go in as parameters.
    /// </summary>
    internal class SqliteGoodsRepository
    {
        public SqliteGoodsRepository()
        {
            // This runs on every construction; "if not exists" leaves an existing table and its
            // rows untouched.
            DatabaseHelper.ExecuteSql("create table if not exists goods(goodID integer primary key,goodName varchar(100),goodPrice double,createDate datetime,modifyDate datetime)");
        }

        public int CountAll()
        {
            // count(1) always yields one row, so the scalar is never null; an empty table gives 0.
            return Convert.ToInt32(DataConverter.GetSingle("select count(1) from goods"));
        }

        public bool ExistsById(int id)
        {
            return DatabaseHelper.Exists("select count(1) from goods where goodID=@goodID", new[] { Parameter("@goodID", DbType.Int32, id) });
        }

        public bool DeleteById(int id)
        {
            // False means no row had this id, since ExecuteSql returns the number of changed rows.
            return DatabaseHelper.ExecuteSql("delete from goods where goodID=@goodID", new[] { Parameter("@goodID", DbType.Int32, id) }) > 0;
        }

        public int CountGoods(string name)
        {
            // A null name binds as NULL, and goodName=NULL is never true in SQL, so it counts 0.
            return Convert.ToInt32(DataConverter.GetSingle("select count(1) from goods where goodName=@goodName", new[] { Parameter("@goodName", DbType.String, name) }));
        }

        /// <summary>
        /// Rows startIndex to endIndex, counted from 1 and both included, in the given order
        /// (goodID where none is given).
        /// </summary>
        public DataSet GetPagedGoods(string strWhere, string orderBy, int startIndex, int endIndex)
        {
            StringBuilder strSql = Select(strWhere);
            // orderBy must not be null because Trim is called on it; blank falls back to goodID,
            // which is unique, so the order of pages is fixed.
            strSql.Append(" order by " + (orderBy.Trim() != "" ? orderBy : "goodID"));
            // Example: startIndex 11 and endIndex 20 give limit 10 offset 10, which is rows 11 to
            // 20.
            strSql.Append(" limit @count offset @skip");
            return DatabaseHelper.Query(strSql.ToString(), new[] { Parameter("@count", DbType.Int32, endIndex - startIndex + 1), Parameter("@skip", DbType.Int32, startIndex - 1) });
        }

        /// <summary>
        /// Inserts the goods and returns the id the database gave it.
        /// </summary>
        public int SaveGoods(Goods model)
        {
            // The statement does not name @goodID, so the id comes from the integer primary key,
            // and last_insert_rowid() on the same connection reads it back.
            object id = DataConverter.GetSingle("insert into goods(goodName,goodPrice,createDate,modifyDate) values(@goodName,@goodPrice,@createDate,@modifyDate);select last_insert_rowid()", Parameters(model));
            return Convert.ToInt32(id);
        }

        public bool UpdateGoods(Goods model)
        {
            // Every column is overwritten, createDate included, so the caller must pass the stored
            // creation date to keep it; false means no row had goodID.
            return DatabaseHelper.ExecuteSql("update goods set goodName=@goodName,goodPrice=@goodPrice,createDate=@createDate,modifyDate=@modifyDate where goodID=@goodID", Parameters(model)) > 0;
        }

        public bool ExistsByName(string name)
        {
            return CountGoods(name) > 0;
        }

        /// <summary>
        /// The goods with this id, or null when there is none.
        /// </summary>
        public Goods FindById(int id)
        {
            // The condition text holds only the placeholder; the id itself goes in as a parameter.
            DataSet ds = DatabaseHelper.Query(Select("goodID=@goodID").ToString(), new[] { Parameter("@goodID", DbType.Int32, id) });
            // An unknown id gives an empty first table, so this returns null rather than failing
            // on Rows[0].
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            Goods model = new Goods();
            model.goodID = Convert.ToInt32(row["goodID"]);
            // "as string" gives null for DBNull.
            model.goodName = row["goodName"] as string;
            // Each nullable column maps DBNull to null; Convert also accepts a stored integer as a
            // double price.
            model.goodPrice = row["goodPrice"] == DBNull.Value ? (double?)null : Convert.ToDouble(row["goodPrice"]);
            model.createDate = row["createDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["createDate"]);
            model.modifyDate = row["modifyDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["modifyDate"]);
            return model;
        }

        /// <summary>
        /// Every goods row, or those that meet the condition, with the columns goodID, goodName,
        /// goodPrice, createDate and modifyDate in that order.
        /// </summary>
        public DataSet SearchGoods(string strWhere)
        {
            // The condition is run with no parameters, so any value in it must already be written
            // into the text.
            return DatabaseHelper.Query(Select(strWhere).ToString());
        }

        private static StringBuilder Select(string strWhere)
        {
            StringBuilder strSql = new StringBuilder("select goodID,goodName,goodPrice,createDate,modifyDate from goods");
            // strWhere must not be null; blank means no where clause, while "goodPrice>2" gives
            // "... from goods where goodPrice>2".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return strSql;
        }

        private static SQLiteParameter[] Parameters(Goods model)
        {
            return new[]
            {
                Parameter("@goodID", DbType.Int32, model.goodID),
                Parameter("@goodName", DbType.String, model.goodName),
                Parameter("@goodPrice", DbType.Double, model.goodPrice),
                Parameter("@createDate", DbType.DateTime, model.createDate),
                Parameter("@modifyDate", DbType.DateTime, model.modifyDate)
            };
        }

        private static SQLiteParameter Parameter(string name, DbType type, object value)
        {
            SQLiteParameter parameter = new SQLiteParameter(name, type);
            // A null value, such as a Goods with no price, is written as a NULL column.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }
    }
}
