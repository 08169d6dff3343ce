/*
 * Shows a window whose property grid edits the ini settings and whose toolbar installs,
 * uninstalls, starts and stops the Windows service, or sends messages at once. Each service button
 * first scans the installed services for the configured service name. It then launches an external
 * tool in a hidden window and reports back with a message box. Errors raised while scanning or
 * launching are shown as message text rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;

namespace Dorvitec.SmsServiceConfig
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A fresh OptionsSettings is bound each time the form loads; its properties read and
            // write the ini file directly, so grid edits are saved without a separate save step.
            this.propertyGrid1.SelectedObject = new OptionsSettings();  
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceController[] controllers = ServiceController.GetServices();
                foreach (ServiceController controller in controllers)
                {
                    // The comparison is exact and case-sensitive, so a name that differs only in
                    // letter case is not treated as installed.
                    if (controller.ServiceName == Configure.ConfigData.InstallServiceName)
                    {
                        MessageBox.Show(string.Format("服务[{0}]已经存在。",Configure.ConfigData.InstallServiceName),"提示信息");
                        return;
                    }
                }
                //install Dorvitec.SmsService
                string filename = "InstallUtil";
                // The assembly to install is fixed here and does not follow the configured service
                // name, which is used only for the existence check and the messages.
                string arguments = @"Dorvitec.SmsService.exe";
                ProcessStartInfo defProcessStartInfo = new ProcessStartInfo(filename, arguments);
                defProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Start returns once the process is launched and the handle is disposed without
                // waiting, so the message below appears right after launch and the tool's exit
                // code is not examined.
                Process.Start(defProcessStartInfo)?.Dispose();
                MessageBox.Show(string.Format("执行安装服务[{0}]完毕",Configure.ConfigData.InstallServiceName), "提示信息");
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示信息");
            }
        }

        private void btnUnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                bool isInstall = false;
                ServiceController[] controllers = ServiceController.GetServices();
                foreach (ServiceController controller in controllers)
                {
                    if (controller.ServiceName == Configure.ConfigData.InstallServiceName)
                    {
                        isInstall = true;
                        break;
                    }
                }
                if(!isInstall)
                {
                    MessageBox.Show(string.Format("服务[{0}]不存在。", Configure.ConfigData.InstallServiceName), "提示信息");
                    return;
                }
                //unInstall Dorvitec.SmsService
                string filename = "InstallUtil";
                // The /u switch tells InstallUtil to uninstall the same assembly.
                string arguments = @"/u Dorvitec.SmsService.exe";
                ProcessStartInfo defProcessStartInfo = new ProcessStartInfo(filename, arguments);
                defProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(defProcessStartInfo)?.Dispose();
                MessageBox.Show(string.Format("执行卸载服务[{0}]完毕。",Configure.ConfigData.InstallServiceName), "提示信息");
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示信息");
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                bool isInstall = false;
                ServiceController[] controllers = ServiceController.GetServices();
                foreach (ServiceController controller in controllers)
                {
                    if (controller.ServiceName == Configure.ConfigData.InstallServiceName)
                    {
                        isInstall = true;
                        break;
                    }
                }
                if (!isInstall)
                {
                    MessageBox.Show(string.Format("服务[{0}]不存在。",Configure.ConfigData.InstallServiceName), "提示信息");
                    return;
                }
                //Start Dorvitec.SmsService
                string arguments = "START \"" + Configure.ConfigData.InstallServiceName.Replace("\"", "") + "\"";
                ProcessStartInfo defProcessStartInfo = new ProcessStartInfo("NET", arguments);
                defProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(defProcessStartInfo)?.Dispose();
                // The check uses the service name, while this message shows the display name,
                // which may differ if both are configured.
                MessageBox.Show(string.Format("执行启动服务[{0}]完毕。",Configure.ConfigData.InstallServiceDisplayName), "提示信息");
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示信息");
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                bool isInstall = false;
                ServiceController[] controllers = ServiceController.GetServices();
                foreach (ServiceController controller in controllers)
                {
                    if (controller.ServiceName == Configure.ConfigData.InstallServiceName)
                    {
                        isInstall = true;
                        break;
                    }
                }
                if (!isInstall)
                {
                    MessageBox.Show(string.Format("服务[{0}]不存在。",Configure.ConfigData.InstallServiceName), "提示信息");
                    return;
                }
                //Stop Dorvitec.SmsService
                string arguments = "STOP \"" + Configure.ConfigData.InstallServiceName.Replace("\"", "") + "\"";
                ProcessStartInfo defProcessStartInfo = new ProcessStartInfo("NET", arguments);
                defProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(defProcessStartInfo)?.Dispose();
                MessageBox.Show(string.Format("执行停止服务[{0}]完毕。",Configure.ConfigData.InstallServiceDisplayName), "提示信息");
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "提示信息");
            }
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Sends directly in this process for the current local time, without going through the
            // installed service.
            Dorvitec.Services.BirthdayMsg.DoSend(DateTime.Now);
        }


    }
}
