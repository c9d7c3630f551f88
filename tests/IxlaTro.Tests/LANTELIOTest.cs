/*
 * Each test starts from an empty LANTELIO_DATA table, because xUnit builds a new instance per test
 * and the constructor deletes every row. Tests write through the BLL singleton and then read the
 * table back over their own MySqlConnection, using the DAL connection string. This checks what
 * actually reached the database, not what the business layer returned.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using Xunit;

namespace IxlaTro.Tests
{
    /// <summary>
    /// 通过 BLL.LANTELIO.getInstance() 对 setup-db.sh 建立的 MariaDB 测试；共用一张表，不并行
    /// </summary>
    [Collection("LANTELIO_DATA")]
    public class LANTELIOTest
    {
        public LANTELIOTest()
        {
            Execute("DELETE FROM LANTELIO_DATA", null);
        }

        /// <summary>
        /// Every field is derived from minute so that rows can be told apart; for minute 1, CELL is
        /// 2, LONGITUDE 121.5 and LATITUDE 31.25.
        /// </summary>
        private static Model.LANTELIO Reading(string devCode, int minute)
        {
            Model.LANTELIO reading = new Model.LANTELIO();
            reading.DEVCODE = devCode;
            reading.LOGTIME = new DateTime(2026, 12, 1, 8, minute, 0);
            reading.CELL = minute + 1;
            reading.LONGITUDE = 120.5f + minute;
            reading.LATITUDE = 30.25f + minute;
            reading.UPTIME = new DateTime(2026, 12, 2, 9, minute, 30);
            return reading;
        }

        private static void Execute(string sql, string devCode)
        {
            using (MySqlConnection conn = new MySqlConnection(DAL.LANTELIO.ConnectionString))
            {
                conn.Open();
                MySqlCommand command = new MySqlCommand(sql, conn);
                // The parameter is added on every call, with a null value when the statement has
                // no @DEVCODE, so one helper serves both DELETE forms.
                command.Parameters.AddWithValue("@DEVCODE", devCode);
                command.ExecuteNonQuery();
            }
        }

        private static List<object[]> Rows(string columns)
        {
            List<object[]> rows = new List<object[]>();
            using (MySqlConnection conn = new MySqlConnection(DAL.LANTELIO.ConnectionString))
            {
                conn.Open();
                // Ordering by DBID lets the tests compare rows by position.
                MySqlCommand command = new MySqlCommand("SELECT " + columns + " FROM LANTELIO_DATA ORDER BY DBID", conn);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void InsertWritesEveryColumnOfEachReading()
        {
            BLL.LANTELIO.getInstance().insert(new List<Model.LANTELIO> { Reading("DEV001", 1), Reading("DEV002", 2) });

            List<object[]> rows = Rows("DEVCODE, LOGTIME, CELL, LONGITUDE, LATITUDE, UPTIME");
            Assert.Equal(2, rows.Count);
            // CELL is compared with the string "2", so the test expects that column to read back
            // as text rather than as the int that was written.
            Assert.Equal(new object[] { "DEV001", new DateTime(2026, 12, 1, 8, 1, 0), "2", 121.5f, 31.25f, new DateTime(2026, 12, 2, 9, 1, 30) }, rows[0]);
            Assert.Equal(new object[] { "DEV002", new DateTime(2026, 12, 1, 8, 2, 0), "3", 122.5f, 32.25f, new DateTime(2026, 12, 2, 9, 2, 30) }, rows[1]);
        }

        [Fact]
        public void InsertWithEmptyDevCodeRollsBackTheBatch()
        {
            Exception e = Assert.ThrowsAny<Exception>(() =>
                BLL.LANTELIO.getInstance().insert(new List<Model.LANTELIO> { Reading("DEV001", 1), Reading("", 2) }));

            Assert.Equal("设备ID为空！", e.Message);
            // Not even the valid DEV001 reading placed before the bad one remains, so the batch is
            // expected to be all or nothing.
            Assert.Empty(Rows("DEVCODE"));
        }

        [Fact]
        public void UpdateSequenceRenumbersTheRowsWithoutGaps()
        {
            BLL.LANTELIO.getInstance().insert(new List<Model.LANTELIO> { Reading("DEV001", 1), Reading("DEV002", 2), Reading("DEV003", 3) });
            // Removing the middle row leaves a gap between the DBIDs of DEV001 and DEV003.
            Execute("DELETE FROM LANTELIO_DATA WHERE DEVCODE = @DEVCODE", "DEV002");

            BLL.LANTELIO.getInstance().updateSequence("DBID");

            List<object[]> rows = Rows("DBID, DEVCODE");
            Assert.Equal(2, rows.Count);
            // After renumbering, the two remaining rows are expected to hold DBID 1 and 2 as
            // unsigned values and to keep their earlier order.
            Assert.Equal(new object[] { 1u, "DEV001" }, rows[0]);
            Assert.Equal(new object[] { 2u, "DEV003" }, rows[1]);
        }

        [Fact]
        public void UpdateSequenceOfUnknownColumnThrowsAndKeepsTheRows()
        {
            BLL.LANTELIO.getInstance().insert(new List<Model.LANTELIO> { Reading("DEV001", 1), Reading("DEV002", 2) });

            Assert.Throws<MySqlException>(() => BLL.LANTELIO.getInstance().updateSequence("NOPE"));

            // A failed updateSequence must leave both inserted rows in place.
            Assert.Equal(2, Rows("DEVCODE").Count);
        }
    }
}
