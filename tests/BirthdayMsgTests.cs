/*
 * Runs DoSend against a fresh member database and ini with a date whose month and day, 12-13,
 * match three members. Only the two with a mobile should be queued, and the date also names the
 * log file that is checked.
 */
using System;
using Dorvitec.Services;
using Dorvitec.SmsServiceConfig;
using Xunit;

namespace Tests
{
    public class BirthdayMsgTests
    {
        private static readonly DateTime Birthday = new DateTime(2026, 12, 13, 9, 30, 0);

        [Fact]
        public void DoSendQueuesAndLogsAMessageForEachMemberBornThatDay()
        {
            // CreateMembers runs first because ResetIni stores its connection string.
            string connectionString = TestData.CreateMembers();
            TestData.ResetIni(connectionString);
            BirthdayMsg.DoSend(Birthday);
            Assert.Equal(new[] {
                "13800000001 尊敬的张三先生，12月13日是您的生日，恭祝你生日快乐！",
                "13800000002 尊敬的李四女士，12月13日是您的生日，恭祝你生日快乐！" }, TestData.Outbox(connectionString));
            Assert.Contains("13800000001 尊敬的张三先生，12月13日是您的生日，恭祝你生日快乐！", TestData.Log(Birthday));
            // The member with a different birthday must not appear in the log.
            Assert.DoesNotContain("13800000004", TestData.Log(Birthday));
        }

        [Fact]
        public void DoSendFillsTheDateAndColumnVariables()
        {
            string connectionString = TestData.CreateMembers();
            TestData.ResetIni(connectionString);
            // The template mixes a date variable, the lowercased columns vip and vipgrade, and the
            // name variable, so each is checked in one string.
            Utils.WriteConfigString("MsgTemplate", "{当前日期}{vip}{vipgrade}{姓名}");
            BirthdayMsg.DoSend(Birthday);
            Assert.Equal("13800000001 2026年12月13日V001金卡张三", TestData.Outbox(connectionString)[0]);
        }

        [Fact]
        public void DoSendLogsAFailureInsteadOfThrowing()
        {
            // With an empty connection string Open fails, so the test passes only if that failure
            // is caught and logged.
            TestData.ResetIni("");
            BirthdayMsg.DoSend(Birthday);
            Assert.NotEmpty(TestData.Log(Birthday));
        }
    }
}
