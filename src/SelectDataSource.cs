/*
 * Provides the drop-down editor for the connection-string row by calling odbc32 directly.
 * EditValue allocates an environment handle, requests ODBC 3 behavior, copies each data source
 * name into a ListBox and frees the handle before showing the list. It returns the previous value
 * when nothing is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dorvitec.SmsServiceConfig
{
    /// <summary>
    /// Drop-down of the ODBC data sources for the database row. A pick returns "DSN=name".
    /// </summary>
    class SelectDataSource : UITypeEditor
    {
        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr environmentHandle, int attribute, IntPtr value, int stringLength);

        [DllImport("odbc32.dll")]
        private static extern short SQLDataSources(IntPtr environmentHandle, short direction, StringBuilder serverName, short bufferLength1,
         out short nameLength1, StringBuilder description, short bufferLength2, out short nameLength2);

        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            ListBox listBox = new ListBox();
            // A single click picks an item, because DropDownControl blocks until CloseDropDown is
            // called.
            listBox.Click += delegate { editorService.CloseDropDown(); };
            // SQL_HANDLE_ENV = 1, SQL_ATTR_ODBC_VERSION = 200, SQL_OV_ODBC3 = 3, SQL_FETCH_FIRST = 2, SQL_FETCH_NEXT = 1;
            // a source is returned while the result is SQL_SUCCESS (0) or SQL_SUCCESS_WITH_INFO (1).
            IntPtr env;
            SQLAllocHandle(1, IntPtr.Zero, out env);
            SQLSetEnvAttr(env, 200, new IntPtr(3), 0);
            StringBuilder name = new StringBuilder(256);
            StringBuilder description = new StringBuilder(256);
            short nameLength, descriptionLength;
            // The first call fetches the first source, and the loop step then switches to fetching
            // the next one. Any other return code, including the end of the list, stops the loop,
            // so with no sources the list stays empty. The length of 256 matches the buffer
            // capacity.
            for (short direction = 2; (SQLDataSources(env, direction, name, 256, out nameLength, description, 256, out descriptionLength) & ~1) == 0; direction = 1)
            {
                // ToString copies the buffer, so the next call overwriting it leaves the items
                // already added unchanged.
                listBox.Items.Add(name.ToString());
            }
            // The handle is freed before the drop-down opens, so it is not held while the user
            // chooses.
            SQLFreeHandle(1, env);
            editorService.DropDownControl(listBox);
            // Closing without a click, for example by pressing Escape or clicking away, leaves
            // SelectedItem null, and the stored connection string is kept.
            if (listBox.SelectedItem == null)
            {
                return value;
            }
            return "DSN=" + listBox.SelectedItem;
        }
    }
}
