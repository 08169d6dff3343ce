using System;
using System.ServiceProcess;
using System.Timers;
using Dorvitec.SmsServiceConfig;

namespace Dorvitec.Services
{
    /// <summary>
    /// Sends the birthday messages once a day at the Hour and Minute set in the ini.
    /// </summary>
    public class SmsService : ServiceBase
    {
        private Timer timer = new Timer(20000);
        private DateTime lastSendDate = DateTime.MinValue;

        public SmsService()
        {
            ServiceName = Configure.ConfigData.InstallServiceName;
            timer.Elapsed += delegate { Check(DateTime.Now); };
        }

        protected override void OnStart(string[] args)
        {
            timer.Start();
        }

        protected override void OnStop()
        {
            timer.Stop();
        }

        /// <summary>
        /// Called by the timer. Hour and Minute are read at each call, so a change in the grid
        /// counts without a restart.
        /// </summary>
        public void Check(DateTime now)
        {
            if (now.Hour == Configure.ConfigData.Hour && now.Minute == Configure.ConfigData.Minute && now.Date != lastSendDate)
            {
                lastSendDate = now.Date;
                BirthdayMsg.DoSend(now);
            }
        }

        static void Main()
        {
            ServiceBase.Run(new SmsService());
        }
    }
}
