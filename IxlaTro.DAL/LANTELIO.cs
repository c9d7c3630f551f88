/*
 * Writes device readings into the LANTELIO_DATA MySQL table and rebuilds that table's
 * auto-increment key column. The insert method opens a connection from the shared ConnectionString
 * and works inside a transaction. For each reading it builds a fresh parameter array through
 * GetAdapterParameters and SetAdapterParameters, then runs the fixed INSERT statement. The
 * updateSequence method quotes the given column name with QuoteIdentifier and issues one ALTER
 * TABLE that drops the column and re-adds it as the first, auto-incrementing primary key. Both
 * methods roll back on failure and rethrow the exception.
 */
using System;
using MySql.Data.MySqlClient;
using IxlaTro.IDAL;
using IxlaTro.Model;
using System.Collections.Generic;
namespace IxlaTro.DAL
{
    public class LANTELIO : ILANTELIO
    {
        #region 字段
        private const string TABLE_NAME = "LANTELIO_DATA";
        private const string COLUMN_DEVCODE = "DEVCODE";
        private const string COLUMN_LOGTIME = "LOGTIME";
        private const string COLUMN_CELL = "CELL";
        private const string COLUMN_LONGITUDE = "LONGITUDE";
        private const string COLUMN_LATITUDE = "LATITUDE";
        private const string COLUMN_UPTIME = "UPTIME";

        private const string PARM_DEVCODE = "@" + COLUMN_DEVCODE;
        private const string PARM_LOGTIME = "@" + COLUMN_LOGTIME;
        private const string PARM_CELL = "@" + COLUMN_CELL;
        private const string PARM_LONGITUDE = "@" + COLUMN_LONGITUDE;
        private const string PARM_LATITUDE = "@" + COLUMN_LATITUDE;
        private const string PARM_UPTIME = "@" + COLUMN_UPTIME;

        private const string SQL_INSERT_READING = "INSERT INTO " + TABLE_NAME +
            " (" + COLUMN_DEVCODE + ", " + COLUMN_LOGTIME + ", " + COLUMN_CELL + ", " + COLUMN_LONGITUDE + ", " + COLUMN_LATITUDE + ", " + COLUMN_UPTIME + ") VALUES " +
             " (" + PARM_DEVCODE + ", " + PARM_LOGTIME + ", " + PARM_CELL + ", " + PARM_LONGITUDE + ", " + PARM_LATITUDE + ", " + PARM_UPTIME + ")";
        /// <summary>
        /// Read once, when the type is initialized, from the "MySqlConnString" app setting; each
        /// method opens its own connection with it.
        /// </summary>
        public static readonly string ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["MySqlConnString"];
        #endregion

        #region 成员方法

        /// <summary>
        /// 插入多条数据
        /// </summary>
        /// <param name="readings"></param>
        public void insert(List<Model.LANTELIO> readings)
        {
            // Declared outside the try block so that the catch block can tell whether a
            // transaction was started; if Open fails, tx stays null and no rollback is attempted.
            MySqlTransaction tx = null;
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    tx = conn.BeginTransaction();
                    // An empty list still opens a connection and commits an empty transaction.
                    foreach (Model.LANTELIO reading in readings)
                    {
                        // A reading with a null or empty DEVCODE aborts the whole batch: the catch
                        // block below rolls back any rows already inserted in this call.
                        if (string.IsNullOrEmpty(reading.DEVCODE))
                        {
                            throw new Exception("设备ID为空！");
                        }
                        // New parameter objects are built for every reading, so no parameter
                        // object is shared between two commands.
                        MySqlParameter[] parms = GetAdapterParameters();
                        SetAdapterParameters(parms, reading);
                        MySqlCommand command = new MySqlCommand(SQL_INSERT_READING, conn);
                        foreach (MySqlParameter parm in parms)
                        {
                            command.Parameters.Add(parm);
                        }
                        command.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch (Exception e)
                {
                    if (tx != null)
                    {
                        tx.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// 更新自动增加键的名称
        /// </summary>
        /// <param name="sequenceName"></param>
        public void updateSequence(string sequenceName)
        {
            MySqlTransaction tx = null;
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    tx = conn.BeginTransaction();
                    // The name is wrapped in backticks so MySQL reads it as an identifier, and it
                    // is spliced into the DDL text because identifiers cannot be passed as
                    // parameters.
                    string columnName = QuoteIdentifier(sequenceName);
                    //删除原自动键
                    String dropSql = "ALTER TABLE LANTELIO_DATA DROP " + columnName;
                    //更改自动增加键的序列名; DDL commits implicitly, so the drop and the add run as
                    //one statement (with the old key dropped too) and a failed add leaves the column
	                String updateSql = dropSql + ", DROP PRIMARY KEY, ADD "+columnName+" INT UNSIGNED NOT NULL AUTO_INCREMENT FIRST, " +   
	                " ADD PRIMARY KEY ("+columnName+")";  
                    MySqlCommand updateCommand = new MySqlCommand(updateSql, conn);
                    updateCommand.ExecuteNonQuery();
                    tx.Commit();
                }
                catch (Exception e)
                {
                    if (tx != null)
                    {
                        tx.Rollback();
                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// 将列名作为标识符引用
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // Doubling each embedded backtick keeps the whole name inside one quoted identifier:
            // the name a`b becomes `a``b`.
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }
        /// <summary>
        /// 获取参数集合
        /// </summary>
        /// <returns></returns>
        private static MySqlParameter[] GetAdapterParameters()
        {
            return new MySqlParameter[]
				{
					new MySqlParameter(PARM_DEVCODE, MySqlDbType.VarChar,255),
					new MySqlParameter(PARM_LOGTIME, MySqlDbType.DateTime),
					new MySqlParameter(PARM_CELL, MySqlDbType.VarChar,255),
					new MySqlParameter(PARM_LONGITUDE, MySqlDbType.Float,20),
					new MySqlParameter(PARM_LATITUDE, MySqlDbType.Float,20),
					new MySqlParameter(PARM_UPTIME, MySqlDbType.DateTime)
				};
        }
        /// <summary>
        /// 设置参数集合
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="reading"></param>
        private void SetAdapterParameters(MySqlParameter[] parms, Model.LANTELIO reading)
        {
            // Indexes follow the order in GetAdapterParameters: 0 is DEVCODE, 1 LOGTIME, 2 CELL, 3
            // LONGITUDE, 4 LATITUDE and 5 UPTIME. Reordering one method requires reordering the
            // other.
            parms[0].Value = reading.DEVCODE;
            parms[1].Value = reading.LOGTIME;
            // A null CELL is sent as SQL NULL through DBNull.Value; the other fields are assigned
            // as they are.
            if (reading.CELL != null)
            {
                parms[2].Value = reading.CELL;
            }
            else
            {
                parms[2].Value = DBNull.Value;
            }
            parms[3].Value = reading.LONGITUDE;
            parms[4].Value = reading.LATITUDE;
            parms[5].Value = reading.UPTIME;
        }
        #endregion
    }
}
