/*
 * Provides add, fetch, update, delete, existence, count, list and paged-list operations over
 * stored setting records, mapping the Setting model's fields to SQLite parameters and back. Each
 * method builds its SQL text by appending fragments fetched by numeric key from
 * StringTable.ColumnNameLookup, then passes the text and any parameter array to DatabaseHelper, or
 * to DataConverter for the count. Each call uses its own StringBuilder and parameter array and
 * reads no field, so the query methods can be called in any order. Constructing the repository
 * runs InvokeGuard.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Runtime.CompilerServices;
using Eldano.Model;
namespace SettingsStorage
{
    partial class SettingsRepository
    {
        #region 最大Setting标识+1
        /// <summary>
        /// The NoInlining attribute, repeated on every member here, stops the JIT from inlining the
        /// method into its callers, so each call keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxId()
        {
            // The first key, 2488, is the same key GetSetting uses to read a row's settingID; the
            // returned number comes straight from DatabaseHelper.GetMaxId unchanged.
            return DatabaseHelper.GetMaxId(StringTable.ColumnNameLookup.zeRtRU3Y2L(2488), StringTable.ColumnNameLookup.zeRtRU3Y2L(2510));
        }
        #endregion

        #region 是否存在该记录

        /// <summary>
        /// Builds a query from two fragments and one Int32 parameter bound to settingID; the
        /// true/false answer comes entirely from DatabaseHelper.Exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Exists(int settingID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2528));
            // Key 2588 is the closing fragment shared with UpdateSetting, DeleteSettingById and
            // GetSetting, and key 2648 names the id parameter in all of them, so changing either
            // lookup entry changes how every one of these methods matches a row.
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2588));
            SQLiteParameter[] parameters = {
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(2648), DbType.Int32,8)
            };
            parameters[0].Value = settingID;
            return DatabaseHelper.Exists(strSql.ToString(), parameters);
        }
        #endregion
        #region 添加记录

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertSetting(Eldano.Model.Setting model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2672));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2716));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2982));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3004));
            // Value assignments below index this array by position, so adding a column means
            // inserting a parameter here and shifting every later index to match.
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(2648),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3292),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3320),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3346),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3372),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3390),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3418),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3446),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3474),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3502),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3532),DbType.Int32,8)
            };
            // settingID goes first, at index 0, ahead of the ten data fields; UpdateSetting puts
            // it last, at index 10.
            parameters[0].Value = model.settingID;
            parameters[1].Value = model.strShopName;
            parameters[2].Value = model.strCashier;
            parameters[3].Value = model.strAddress;
            parameters[4].Value = model.strTel;
            parameters[5].Value = model.strReserve1;
            parameters[6].Value = model.strReserve2;
            parameters[7].Value = model.strReserve3;
            // Indices 8 to 10 are the three integer fields and line up with the DbType.Int32
            // entries at the end of the array.
            parameters[8].Value = model.intPrintNum;
            parameters[9].Value = model.intClearList;
            parameters[10].Value = model.intPrintSmallTotal;
            // ExecuteSql returns an affected-row count: one inserted record (count 1) gives true,
            // and a count of 0 gives false.
            return DatabaseHelper.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        #endregion
        #region 更新一条数据

        /// <summary>
        /// Rewrites all ten data fields of the record whose id equals model.settingID; an UPDATE
        /// matching no row affects 0 rows, so an absent id yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateSetting(Eldano.Model.Setting model)
        {
            StringBuilder strSql = new StringBuilder();
            // Twelve fragments make up the statement; the first eleven use keys that appear only
            // in this method, and the last is the shared id tail, key 2588.
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3574));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3616));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3670));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3720));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3770));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3804));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3858));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3912));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(3966));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4020));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4078));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2588));
            // Here the id parameter (key 2648) sits at the end, index 10, so settingID is assigned
            // last below; keep each array position and its Value index in step when editing.
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3292),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3320),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3346),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3372),DbType.String,100),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3390),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3418),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3446),DbType.String,250),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3474),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3502),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(3532),DbType.Int32,8),
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(2648),DbType.Int32,8)
            };
            // Indices 0 to 9 hold the same fields as InsertSetting's indices 1 to 10, each shifted
            // down by one.
            parameters[0].Value = model.strShopName;
            parameters[1].Value = model.strCashier;
            parameters[2].Value = model.strAddress;
            parameters[3].Value = model.strTel;
            parameters[4].Value = model.strReserve1;
            parameters[5].Value = model.strReserve2;
            parameters[6].Value = model.strReserve3;
            parameters[7].Value = model.intPrintNum;
            parameters[8].Value = model.intClearList;
            parameters[9].Value = model.intPrintSmallTotal;
            parameters[10].Value = model.settingID;
            return DatabaseHelper.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        #endregion
        #region 删除一条数据
        /// <summary>
        /// Uses the delete head fragment 4158, which DeleteWhere shares, plus the shared id tail;
        /// deleting an id that is not stored affects 0 rows and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteSettingById(int settingID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4158));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2588));
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(2648),DbType.Int32,8)
            };
            parameters[0].Value = settingID;
            return DatabaseHelper.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        #endregion

        #region 根据条件执行
        /// <summary>
        /// Starts from the same fragment 4158, but splices value into the SQL as text between
        /// fragments 4202 and 4248 and passes no parameter array to ExecuteSql.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteWhere(string value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4158));
            // With value "7" this appends fragment 4202, then 7, then fragment 4248 as one string;
            // a null value joins as an empty string.
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4202) + value + StringTable.ColumnNameLookup.zeRtRU3Y2L(4248));
            return DatabaseHelper.ExecuteSql(strSql.ToString()) > 0;
        }
        #endregion
        #region 得到一个对象实体

        /// <summary>
        /// Copies the first returned row onto a new Setting and returns null when no row comes
        /// back; any rows after the first are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Eldano.Model.Setting GetSetting(int settingID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4258));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(2588));
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                    new SQLiteParameter(StringTable.ColumnNameLookup.zeRtRU3Y2L(2648),DbType.Int32,8)
            };
            parameters[0].Value = settingID;
            Eldano.Model.Setting model = new Eldano.Model.Setting();
            // Tables[0] is indexed directly, so Query must return a DataSet holding at least one
            // table or the row-count check throws.
            DataSet ds = DatabaseHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return null;
            }
            // A field is copied only when its cell is non-null with non-empty text; a database
            // NULL arrives as DBNull.Value, whose ToString() is "", so NULL columns keep the
            // model's default value.
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(2488)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(2488)].ToString() != "")
            {
                // int.Parse reads the cell's text, so a stored "12" becomes 12 while non-numeric
                // text throws FormatException.
                model.settingID = int.Parse(ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(2488)].ToString());
            }
            // Columns are read with keys from 4564 onward, not the parameter keys the write
            // methods use; only settingID is read through 2488.
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4564)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4564)].ToString() != "")
            {
                model.strShopName = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4564)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4590)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4590)].ToString() != "")
            {
                model.strCashier = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4590)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4614)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4614)].ToString() != "")
            {
                model.strAddress = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4614)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4638)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4638)].ToString() != "")
            {
                model.strTel = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4638)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4654)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4654)].ToString() != "")
            {
                model.strReserve1 = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4654)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4680)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4680)].ToString() != "")
            {
                model.strReserve2 = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4680)].ToString();
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4706)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4706)].ToString() != "")
            {
                model.strReserve3 = ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4706)].ToString();
            }
            // The three integer fields are parsed the same way as settingID, through their text.
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4732)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4732)].ToString() != "")
            {
                model.intPrintNum = int.Parse(ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4732)].ToString());
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4758)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4758)].ToString() != "")
            {
                model.intClearList = int.Parse(ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4758)].ToString());
            }
            if (ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4786)] != null && ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4786)].ToString() != "")
            {
                model.intPrintSmallTotal = int.Parse(ds.Tables[0].Rows[0][StringTable.ColumnNameLookup.zeRtRU3Y2L(4786)].ToString());
            }
            // The model is returned even if every check above was skipped, in which case it
            // carries only the values set by its constructor.
            return model;
        }
        #endregion

        #region 获得数据列表

        /// <summary>
        /// Returns the matching records as a DataSet; a blank or whitespace-only strWhere leaves
        /// the query unfiltered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet LoadSettingsDataSet(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(4826));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5106));
            // strWhere is trimmed without a null check, so callers pass "" rather than null to
            // mean no filter.
            if (strWhere.Trim() != "")
            {
                // strWhere is appended as raw text after prefix fragment 5138, the same prefix
                // ExecuteScalarInt uses.
                strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5138) + strWhere);
            }
            return DatabaseHelper.Query(strSql.ToString());
        }
        #endregion
        #region 条数
        /// <summary>
        /// Runs its single-value query through DataConverter.GetSingle rather than DatabaseHelper;
        /// Convert.ToInt32 turns the result into an int, so a boxed long 5 becomes 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExecuteScalarInt(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5156));
            if (strWhere.Trim() != "")
            {
                strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5138) + strWhere);
            }
            object obj = DataConverter.GetSingle(strSql.ToString());
            // Only a null result becomes 0; a DBNull.Value result goes on to Convert.ToInt32,
            // which throws InvalidCastException for it.
            if (obj == null)
            {
                return 0;
            }
            return Convert.ToInt32(obj);
        }
        #endregion
        #region 分页获取数据列表

        /// <summary>
        /// Wraps caller-supplied orderby, strWhere, startIndex and endIndex in fixed fragments and
        /// returns the resulting DataSet; both strings are trimmed without a null check, so pass ""
        /// rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet QuerySettingsPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5218));
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5254));
            // A non-blank orderby is appended after fragment 5312, and a blank one is replaced by
            // fragment 5338, so exactly one of the two ordering branches always runs.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5312) + orderby);
            }
            else
            {
                strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5338));
            }
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5392));
            // The filter here is prefixed by fragment 5454, not by the 5138 used in the list and
            // count methods.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5454) + strWhere);
            }
            strSql.Append(StringTable.ColumnNameLookup.zeRtRU3Y2L(5472));
            // AppendFormat places startIndex at any {0} and endIndex at any {1} in fragment 5486,
            // so values 11 and 20 enter the SQL as the text 11 and 20 rather than as parameters.
            strSql.AppendFormat(StringTable.ColumnNameLookup.zeRtRU3Y2L(5486), startIndex, endIndex);
            return DatabaseHelper.Query(strSql.ToString());
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// Every new repository runs InvokeGuard before the constructor returns; the query methods
        /// do not call it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsRepository()
        {
            InvokeGuard();
        }
        #endregion
        /// <summary>
        /// Being internal and static, it can be called elsewhere in the assembly without an
        /// instance; its only work is the single Bootstrapper call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeGuard() { Bootstrap.Bootstrapper.NLD8WrKzeTwCf(); }
    }
}
