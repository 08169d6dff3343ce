/*
 * Exposes the ini settings as properties for a property grid, with attributes supplying the
 * display names, descriptions, category and editor. Each setter writes its key to the ini file at
 * once. Most getters read back through the shared ConfigData, so its fallbacks apply to what the
 * grid shows.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Dorvitec.SmsServiceConfig
{
    /// <summary>
    /// Makes the grid select ConnectionString first.
    /// </summary>
    [DefaultProperty("ConnectionString")]
    class OptionsSettings
    {
        /// <summary>
        /// Version has no setter and is marked ReadOnly, so the grid shows it as read-only and
        /// never writes it to the file.
        /// </summary>
        private string version = "1.0";
        [DisplayName("版本"), ReadOnly(true), DefaultValue("1.0"), Category("通用")]
        public string Version
        {
            get
            {
                return version;
            }
        }
        /// <summary>
        /// Editing goes through the SelectDataSource editor type, registered as a UITypeEditor.
        /// </summary>
        [DisplayName("丽晶数据库"), Description("丽晶数据库。"), Category("通用"), Editor(typeof(SelectDataSource),typeof(UITypeEditor))]
        public string ConnectionString
        {
            get
            {
                return Utils.GetConfigString("ConnectionString");
            }
            set
            {
                Utils.WriteConfigString("ConnectionString", value);
            }
        }
        
        [DisplayName("开始执行时间Hour(小时)"), Description("开始执行时间Hour(小时)。"), Category("通用")]
        public int Hour
        {
            get
            {
                return Configure.ConfigData.Hour;
            }
            set
            {
                // The grid converts typed text to int before calling this setter, so non-numeric
                // input is rejected there; any int, including 25 or -1, is written as is.
                Utils.WriteConfigString("Hour", value.ToString());
            }
        }
        [DisplayName("开始执行时间Minute(分钟)"), Description("开始执行时间Minute(分钟)。"), Category("通用")]
        public int Minute
        {
            get
            {
                return Configure.ConfigData.Minute;
            }
            set
            {
                Utils.WriteConfigString("Minute", value.ToString());
            }
        }
        [DisplayName("日志路径"), Description("日志路径。"), Category("通用")]
        public string LogDir
        {
            get
            {
                return Configure.ConfigData.LogDir;
            }
            set
            {
                Utils.WriteConfigString("LogDir", value);
            }
        }
        [DisplayName("短信模板"), Description("短信模板,其中变量用大括号包括,变量名全部小写。内定的变量为：{姓名}，{称谓}，{当前日期}，{当前月日}。其他的可以用字段名当变量，例如{vip}，{vipgrade}。"), Category("通用")]
        public string MsgTemplate
        {
            get
            {
                return Configure.ConfigData.MsgTemplate;
            }
            set
            {
                // Clearing the template writes an empty value, after which the getter shows the
                // built-in default from Configure.
                Utils.WriteConfigString("MsgTemplate", value);
            }
        }
        [DisplayName("服务显示名称"), Description("服务显示名称。"), Category("通用")]
        public string InstallServiceDisplayName
        {
            get
            {
                return Configure.ConfigData.InstallServiceDisplayName;
            }
            set
            {
                Utils.WriteConfigString("InstallServiceDisplayName", value);
            }
        }
        [DisplayName("服务名称"), Description("服务名称。"), Category("通用")]
        public string InstallServiceName
        {
            get
            {
                return Configure.ConfigData.InstallServiceName;
            }
            set
            {
                Utils.WriteConfigString("InstallServiceName", value);
            }
        }

    }
}
