/*
 * Checks that the installer and the service take their names from the ini. Also checks that Check
 * sends only within the configured minute and only once per date, by calling Check directly with
 * chosen times rather than waiting for the timer.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using Dorvitec.Services;
using Dorvitec.SmsServiceConfig;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        [Fact]
        public void InstallerAndServiceTakeTheirNamesFromTheIni()
        {
            TestData.ResetIni("");
            Utils.WriteConfigString("InstallServiceName", "BirthdaySms");
            Utils.WriteConfigString("InstallServiceDisplayName", "生日短信");
            ServiceInstaller installer = new ProjectInstaller().Installers.OfType<ServiceInstaller>().Single();
            Assert.Equal("BirthdaySms", installer.ServiceName);
            Assert.Equal("生日短信", installer.DisplayName);
            Assert.Equal("BirthdaySms", new SmsService().ServiceName);
        }

        [Fact]
        public void CheckSendsAtTheConfiguredMinuteOnceADay()
        {
            string connectionString = TestData.CreateMembers();
            TestData.ResetIni(connectionString);
            Utils.WriteConfigString("Hour", "9");
            Utils.WriteConfigString("Minute", "30");
            SmsService service = new SmsService();
            // 9:29:50 falls in the wrong minute, so nothing is queued.
            service.Check(new DateTime(2026, 12, 13, 9, 29, 50));
            Assert.Empty(TestData.Outbox(connectionString));
            // 9:30:10 queues both birthday members. At 9:30:30 the date equals lastSendDate, so
            // the count stays at 2; sending again would give 4.
            service.Check(new DateTime(2026, 12, 13, 9, 30, 10));
            service.Check(new DateTime(2026, 12, 13, 9, 30, 30));
            Assert.Equal(2, TestData.Outbox(connectionString).Count);
        }
    }
}
