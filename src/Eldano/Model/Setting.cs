/*
 * Holds one settings record as a serializable data carrier: an integer settingID, three nullable
 * integers and eight strings for shop details, cashier and three reserve slots. Every property
 * simply stores and returns its backing field, so no range or format checks happen here and any
 * validation falls to whoever fills or reads the object.
 */
using System;
namespace Eldano.Model
{
    /// <summary>
    /// 实体类Setting
    /// </summary>
    [Serializable]
    public class Setting
    {
        /// <summary>
        /// Unlike Goods, nothing is initialized here, so a new instance has settingID 0 and every
        /// nullable and string property null until set.
        /// </summary>
        public Setting()
        { }
        #region Model
        /// <summary>
        /// Null here tells "not set" apart from an explicit 0, which a plain int could not express;
        /// the same holds for the next two fields.
        /// </summary>
        private Nullable<int> _intclearlist;
        private Nullable<int> _intprintnum;
        private Nullable<int> _intprintsmalltotal;
        private int _settingid;
        private string _straddress;
        private string _strcashier;
        /// <summary>
        /// The three reserve strings carry no logic in this class and pass through unchanged.
        /// </summary>
        private string _strreserve1;
        private string _strreserve2;
        private string _strreserve3;
        private string _strshopname;
        private string _strtel;
        public Nullable<int> intClearList
        {
            set { _intclearlist = value; }
            get { return _intclearlist; }
        }
        public Nullable<int> intPrintNum
        {
            set { _intprintnum = value; }
            get { return _intprintnum; }
        }
        public Nullable<int> intPrintSmallTotal
        {
            set { _intprintsmalltotal = value; }
            get { return _intprintsmalltotal; }
        }
        public int settingID
        {
            set { _settingid = value; }
            get { return _settingid; }
        }
        public string strAddress
        {
            set { _straddress = value; }
            get { return _straddress; }
        }
        public string strCashier
        {
            set { _strcashier = value; }
            get { return _strcashier; }
        }
        public string strReserve1
        {
            set { _strreserve1 = value; }
            get { return _strreserve1; }
        }
        public string strReserve2
        {
            set { _strreserve2 = value; }
            get { return _strreserve2; }
        }
        public string strReserve3
        {
            set { _strreserve3 = value; }
            get { return _strreserve3; }
        }
        public string strShopName
        {
            set { _strshopname = value; }
            get { return _strshopname; }
        }
        public string strTel
        {
            set { _strtel = value; }
            get { return _strtel; }
        }
        #endregion Model

    }
}
