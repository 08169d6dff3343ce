/*
 * Reads the service's settings from the Config section of its ini file on every property access,
 * keeping no cached state, and returns them as typed values. Numeric keys that are missing or
 * unparsable come back as 0. The template and the two service names fall back to constants on
 * Configure when their keys are empty or absent.
 */
namespace Dorvitec.SmsServiceConfig
{
    public class ConfigData
    {
        public int Hour
        {
            get
            {
                int h=0;
                // TryParse sets h to 0 on failure, so a missing key or text such as "abc" yields
                // 0, while "7" yields 7; no range check is made.
                int.TryParse(Utils.GetConfigString("Hour"), out h);
                return h;
            }
        }
        public int Minute
        {
            get
            {
                int minute = 0;
                int.TryParse(Utils.GetConfigString("Minute"), out minute);
                return minute;
            }
        }
        public string ConnectionString
        {
            get
            {
                return Utils.GetConfigString("ConnectionString");
            }
        }
        public string LogDir
        {
            get
            {
                return Utils.GetConfigString("LogDir");
            }
        }
        public string MsgTemplate
        {
            get
            {
                string config = Utils.GetConfigString("MsgTemplate");
                // Empty covers both a missing key and one written as empty, since the reader
                // returns its empty default in both cases.
                if (string.IsNullOrEmpty(config))
                {
                    return Configure.MsgTemplate;
                }
                return config;
            }
        }

        public string InstallServiceDisplayName
        {
            get
            {
                string config = Utils.GetConfigString("InstallServiceDisplayName");
                if (string.IsNullOrEmpty(config))
                {
                    return Configure.ServiceName;
                }
                return config;
            }
        }
        public string InstallServiceName
        {
            get
            {
                string config = Utils.GetConfigString("InstallServiceName");
                if (string.IsNullOrEmpty(config))
                {
                    return Configure.ServiceName;
                }
                return config;
            }
        }
        
    }
}
