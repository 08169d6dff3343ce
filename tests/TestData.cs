/*
 * Gives each test its own state. ResetIni deletes the ini in the base directory and writes a
 * connection string and a fresh log directory. CreateMembers builds a new SQLite file holding vip
 * and smsout. Outbox and Log read back what DoSend wrote. Tests call CreateMembers first and pass
 * its result to ResetIni, and Log depends on the LogDir that ResetIni stored.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using Dorvitec.SmsServiceConfig;

namespace Tests
{
    /// <summary>
    /// A fresh ini, and a member database in a temporary SQLite file reached through ODBC.
    /// </summary>
    static class TestData
    {
        public static void ResetIni(string connectionString)
        {
            // Deleting first drops values such as Hour or MsgTemplate left by earlier tests.
            // File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(Configure.GetBaseDirectory(), "Dorvitec.SmsService.ini"));
            Utils.WriteConfigString("ConnectionString", connectionString);
            // A new GUID folder means each reset starts with no log files; WriteLog creates the
            // folder when it first writes.
            Utils.WriteConfigString("LogDir", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        public static string CreateMembers()
        {
            // GetTempFileName creates an empty file, which SQLite opens as a new, empty database.
            string connectionString = "Driver=SQLite3;Database=" + Path.GetTempFileName();
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                // Two members match 12-13 and have a mobile; one matches but has a null mobile;
                // one has a different birthday; one has a null birth date. Together they reach
                // each skip in DoSend.
                foreach (string sql in new[] {
                    "create table vip (vip varchar(20), vipname varchar(40), vipsex varchar(2), vipbirth date, vipgrade varchar(20), mobile varchar(20))",
                    "create table smsout (mobile varchar(20), content varchar(500))",
                    "insert into vip values ('V001', '张三', '男', '1990-12-13', '金卡', '13800000001')",
                    "insert into vip values ('V002', '李四', '女', '1985-12-13', '银卡', '13800000002')",
                    "insert into vip values ('V003', '王五', '女', '1980-12-13', '普通', null)",
                    "insert into vip values ('V004', '赵六', '男', '1975-06-01', '普通', '13800000004')",
                    "insert into vip values ('V005', '钱七', '男', null, '普通', '13800000005')" })
                {
                    new OdbcCommand(sql, connection).ExecuteNonQuery();
                }
            }
            return connectionString;
        }

        public static List<string> Outbox(string connectionString)
        {
            List<string> messages = new List<string>();
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                // Ordering by mobile keeps the list order fixed for Assert.Equal. Each entry has
                // the same mobile-space-content form as the log lines.
                OdbcDataReader reader = new OdbcCommand("select mobile, content from smsout order by mobile", connection).ExecuteReader();
                while (reader.Read())
                {
                    messages.Add(reader.GetString(0) + " " + reader.GetString(1));
                }
            }
            return messages;
        }

        public static string Log(DateTime day)
        {
            // This reads the whole file for the day and throws if nothing was logged on that day.
            return File.ReadAllText(Path.Combine(Configure.ConfigData.LogDir, day.ToString("yyyyMMdd") + ".log"));
        }
    }
}
