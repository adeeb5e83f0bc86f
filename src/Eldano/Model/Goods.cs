/*
 * Holds one goods record as a serializable data carrier: an integer id, a name, a nullable price
 * and two nullable timestamps, each exposed through a property that stores and returns the value
 * unchanged, with no validation.
 */
using System;
namespace Eldano.Model
{
    /// <summary>
    /// 实体类Goods
    /// </summary>
    [Serializable]
    public class Goods
    {
        public Goods()
        { }
        #region Model
        private int _goodid;
        private string _goodname;
        private Nullable<Double> _goodprice;
        /// <summary>
        /// Each new instance stamps both dates with the local clock at construction, so they are
        /// non-null until a caller sets them, for example to null.
        /// </summary>
        private Nullable<DateTime> _createdate=  DateTime.Now;
        private Nullable<DateTime> _modifydate = DateTime.Now;
        public int goodID
        {
            set { _goodid = value; }
            get { return _goodid; }
        }
        public string goodName
        {
            set { _goodname = value; }
            get { return _goodname; }
        }
        public Nullable<double> goodPrice
        {
            set { _goodprice = value; }
            get { return _goodprice; }
        }
        public Nullable<DateTime> createDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        public Nullable<DateTime> modifyDate
        {
            set { _modifydate = value; }
            get { return _modifydate; }
        }
        #endregion Model

    }
}
