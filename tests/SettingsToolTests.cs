/*
 * Covers the settings window's layout, the OptionsSettings round trip through the ini, and the
 * ODBC editor behind the ConnectionString row. EditorService implements both the service provider
 * and the editor service. It records the names shown in the drop-down and can select one, so
 * EditValue runs without user input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorvitec.SmsServiceConfig;
using Xunit;

namespace Tests
{
    public class SettingsToolTests
    {
        [Fact]
        public void MainFormOpensWithToolbarAndSettingsGrid()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The form is expected to hold exactly one ToolStrip with five items and one
                // PropertyGrid.
                Assert.Equal(5, form.Controls.OfType<ToolStrip>().Single().Items.Count);
                Assert.IsType<OptionsSettings>(form.Controls.OfType<PropertyGrid>().Single().SelectedObject);
            }
        }

        [Fact]
        public void SettingsRoundTripThroughTheIni()
        {
            TestData.ResetIni("");
            OptionsSettings settings = new OptionsSettings();
            Assert.Equal(0, settings.Hour);
            settings.Hour = 8;
            settings.MsgTemplate = "生日快乐";
            // A new instance reads the stored hour, so setters are expected to write to the ini
            // and getters to read from it.
            Assert.Equal(8, new OptionsSettings().Hour);
            Assert.Equal("生日快乐", Configure.ConfigData.MsgTemplate);
            // A Minute that is not a number is expected to read back as 0 rather than throw.
            Utils.WriteConfigString("Minute", "half past");
            Assert.Equal(0, settings.Minute);
            // Setting an empty template or service name is expected to read back the defaults
            // Configure.MsgTemplate and Configure.ServiceName.
            settings.MsgTemplate = "";
            settings.InstallServiceName = "";
            Assert.Equal(Configure.MsgTemplate, settings.MsgTemplate);
            Assert.Equal(Configure.ServiceName, settings.InstallServiceName);
        }

        private class EditorService : IServiceProvider, IWindowsFormsEditorService
        {
            public string Pick;
            public List<string> Listed = new List<string>();
            /// <summary>
            /// This returns itself for any type, so the editor's cast to IWindowsFormsEditorService
            /// succeeds.
            /// </summary>
            public object GetService(Type serviceType) { return this; }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
            /// <summary>
            /// This returns at once instead of blocking, so SelectedItem is already set when
            /// EditValue checks it. Without a Pick it stays null.
            /// </summary>
            public void DropDownControl(Control control)
            {
                ListBox list = (ListBox)control;
                Listed.AddRange(list.Items.Cast<string>());
                if (Pick != null)
                {
                    list.SelectedItem = Pick;
                }
            }
        }

        [Fact]
        public void DatabaseRowListsTheOdbcDataSourcesAndStoresThePick()
        {
            // The ODBCINI variable points the driver manager at this file, which defines one data
            // source named members.
            string odbcIni = Path.GetTempFileName();
            File.WriteAllText(odbcIni, "[members]\nDriver=SQLite3\nDatabase=/tmp/members.db\n");
            Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
            TestData.ResetIni("DSN=old");
            OptionsSettings settings = new OptionsSettings();
            PropertyDescriptor row = TypeDescriptor.GetProperties(settings)["ConnectionString"];
            UITypeEditor editor = (UITypeEditor)row.GetEditor(typeof(UITypeEditor));
            EditorService service = new EditorService();
            // The first call makes no pick, so the old value comes back, but the sources are still
            // listed.
            Assert.Equal("DSN=old", editor.EditValue(service, settings.ConnectionString));
            Assert.Contains("members", service.Listed);
            service.Pick = "members";
            // Setting the value through the property descriptor is expected to store the pick in
            // the ini, which ConfigData then reads.
            row.SetValue(settings, editor.EditValue(service, settings.ConnectionString));
            Assert.Equal("DSN=members", Configure.ConfigData.ConnectionString);
        }
    }
}
