/*
 * Holds fixed defaults, a shared settings reader and the base directory from which the ini file
 * path is built.
 */
using System;

namespace Dorvitec.SmsServiceConfig
{
    public class Configure
    {
        public const string ServiceName = "Dorvitec.SmsService";
        public const string MsgTemplate = "尊敬的{姓名}{称谓}，{当前月日}是您的生日，恭祝你生日快乐！";
        public static ConfigData ConfigData = new ConfigData();

        public static string GetBaseDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        
    }
}
