/*
 * Wraps the Win32 private profile calls, building one ini path for every read and write from the
 * base directory and the service name constant.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Dorvitec.SmsServiceConfig
{
    /// <summary>
    /// Reads and writes keys in the Config section of Dorvitec.SmsService.ini, which sits in the
    /// application base directory.
    /// </summary>
    public class Utils
    {
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
         int size, string filePath);

        public static string GetProfileString(string section, string key,int size)
        {
            // The buffer holds size characters including the terminating null, so with the 500
            // used by GetConfigString a value is cut to at most 499 characters.
            StringBuilder temp = new StringBuilder(size);
            // A missing key or file yields the default passed here.
            GetPrivateProfileString(section, key, "", temp, size,
            string.Format("{0}\\{1}.ini", Configure.GetBaseDirectory(), Configure.ServiceName));
            return temp.ToString();
        }
        public static string GetConfigString(string key)
        {
            return GetProfileString("Config", key,500);
        }
        public static long WriteProfileString(string section, string key, string val)
        {
            // WritePrivateProfileString creates the file, section or key when absent, and a null
            // val deletes the key.
            return WritePrivateProfileString(section, key, val,
            string.Format("{0}\\{1}.ini", Configure.GetBaseDirectory(), Configure.ServiceName));
        }
        public static long WriteConfigString(string key, string val)
        {
            return WriteProfileString("Config", key, val);
        }
    }
}
