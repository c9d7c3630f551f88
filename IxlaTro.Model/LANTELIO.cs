/*
 * Holds one record as plain get/set properties over private fields, with no checks, so each
 * property returns the last value assigned or its type's default.
 */
using System;

namespace IxlaTro.Model
{
    public class LANTELIO
    {
        /// <summary>
        /// Stays 0 until a caller assigns it; nothing here generates it.
        /// </summary>
        private long dbId;
        /// <summary>
        /// 数据库ID
        /// </summary>
        public long DBID
        {
            get { return dbId; }
            set { dbId = value; }
        }

        /// <summary>
        /// Null until assigned; null and empty strings pass through unchanged.
        /// </summary>
        private string devCode;
        /// <summary>
        /// 设备编码
        /// </summary>
        public string DEVCODE
        {
            get { return devCode; }
            set { devCode = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue, and the assigned DateTime's Kind is kept as given.
        /// </summary>
        private DateTime logTime;
        /// <summary>
        /// 采集时间
        /// </summary>
        public DateTime LOGTIME
        {
            get { return logTime; }
            set { logTime = value; }
        }

        /// <summary>
        /// Any int is accepted, including negatives.
        /// </summary>
        private int cell;
        public int CELL
        {
            get { return cell; }
            set { cell = value; }
        }

        /// <summary>
        /// A float keeps about seven significant digits, so 116.397128 reads back as roughly
        /// 116.39713; no range check is applied.
        /// </summary>
        private float longitude;
        /// <summary>
        /// 经度
        /// </summary>
        public float LONGITUDE
        {
            get { return longitude; }
            set { longitude = value; }
        }

        private float latitude;
        /// <summary>
        /// 纬度
        /// </summary>
        public float LATITUDE
        {
            get { return latitude; }
            set { latitude = value; }
        }

        private DateTime upTime;
        /// <summary>
        /// 入库时间
        /// </summary>
        public DateTime UPTIME
        {
            get { return upTime; }
            set { upTime = value; }
        }


    }
}
