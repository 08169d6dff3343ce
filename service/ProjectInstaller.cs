/*
 * Pairs a process installer that runs the service as LocalSystem with a service installer that
 * starts it automatically. Both names are read from Configure.ConfigData when the installer is
 * constructed, so the ini must hold them before installing, and SmsService reads the same
 * InstallServiceName so its name matches the installed one.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Dorvitec.SmsServiceConfig;

namespace Dorvitec.Services
{
    /// <summary>
    /// Lets InstallUtil register the service under the names set in the ini.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
            processInstaller.Account = ServiceAccount.LocalSystem;
            ServiceInstaller serviceInstaller = new ServiceInstaller();
            serviceInstaller.ServiceName = Configure.ConfigData.InstallServiceName;
            serviceInstaller.DisplayName = Configure.ConfigData.InstallServiceDisplayName;
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }
    }
}
