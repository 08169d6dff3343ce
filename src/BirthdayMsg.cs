/*
 * Reads every vip row over ODBC and keeps members with a birth date and a mobile whose month and
 * day match the given date. For each one it fills the configured template, first with fixed
 * variables and then with column names, inserts the result into smsout on the same connection and
 * logs it to a daily file. Any exception ends the run and only its message is logged; rows
 * inserted before the failure are not rolled back here.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using Dorvitec.SmsServiceConfig;

namespace Dorvitec.Services
{
    /// <summary>
    /// Queues the birthday message of each member born on the given day in smsout and logs it.
    /// </summary>
    public class BirthdayMsg
    {
        public static void DoSend(DateTime now)
        {
            // One try covers the open, the query and every insert, so a single bad row, such as a
            // vipbirth that Convert.ToDateTime cannot parse, stops all remaining rows.
            try
            {
                using (OdbcConnection connection = new OdbcConnection(Configure.ConfigData.ConnectionString))
                {
                    connection.Open();
                    // Every column is read so that any field can be a template variable. The
                    // birthday is matched here, so one SQL text serves every database.
                    DataTable vips = new DataTable();
                    new OdbcDataAdapter("select * from vip", connection).Fill(vips);
                    string template = Configure.ConfigData.MsgTemplate;
                    foreach (DataRow vip in vips.Rows)
                    {
                        string mobile = vip["mobile"].ToString();
                        // A null mobile also counts as empty, because DBNull.ToString() returns
                        // "".
                        if (vip.IsNull("vipbirth") || mobile == "")
                        {
                            continue;
                        }
                        DateTime birth = Convert.ToDateTime(vip["vipbirth"]);
                        // The year is ignored: a birth of 1990-12-13 matches a now of 2026-12-13.
                        // A 29 February birthday matches only in leap years.
                        if (birth.Month != now.Month || birth.Day != now.Day)
                        {
                            continue;
                        }
                        string sex = vip["vipsex"].ToString();
                        // The sex "男" gives "先生" and "女" gives "女士"; any other value, null
                        // included, leaves the title empty. For 2026-12-13 the two dates become
                        // "2026年12月13日" and "12月13日".
                        string content = template.Replace("{姓名}", vip["vipname"].ToString())
                            .Replace("{称谓}", sex == "男" ? "先生" : sex == "女" ? "女士" : "")
                            .Replace("{当前日期}", now.ToString("yyyy年M月d日"))
                            .Replace("{当前月日}", now.ToString("M月d日"));
                        // Column placeholders are matched in lower case, so a template must write
                        // {vipgrade} even if the column is named VIPGRADE.
                        foreach (DataColumn column in vips.Columns)
                        {
                            content = content.Replace("{" + column.ColumnName.ToLower() + "}", vip[column].ToString());
                        }
                        // ODBC binds '?' markers by position and ignores parameter names, so the
                        // two Add calls must stay in column order.
                        OdbcCommand insert = new OdbcCommand("insert into smsout(mobile, content) values (?, ?)", connection);
                        insert.Parameters.AddWithValue("mobile", mobile);
                        insert.Parameters.AddWithValue("content", content);
                        insert.ExecuteNonQuery();
                        // The log text is the mobile, a space and the content, which is the form
                        // the tests search for.
                        WriteLog(now, mobile + " " + content);
                    }
                }
            }
            catch (Exception exp)
            {
                // If WriteLog itself throws here, that exception leaves DoSend.
                WriteLog(now, exp.Message);
            }
        }

        private static void WriteLog(DateTime now, string text)
        {
            string logDir = Configure.ConfigData.LogDir;
            // A null or empty LogDir falls back to the base directory.
            if (string.IsNullOrEmpty(logDir))
            {
                logDir = Configure.GetBaseDirectory();
            }
            Directory.CreateDirectory(logDir);
            // Each day has its own file, named like 20261213.log, and every line is appended after
            // a timestamp.
            File.AppendAllText(Path.Combine(logDir, now.ToString("yyyyMMdd") + ".log"),
                now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }
    }
}
