/*
 * A design-time property editor that shows a "..." button in the property grid. Clicking it opens
 * a file dialog for choosing one .exe file, and the chosen path becomes the property value. If
 * there is no editor service, or the dialog is not confirmed with OK, the value stays unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
namespace Microsoft.WinControls.TypeEditor
{
    public class AppSelectEditor : UITypeEditor
    {    
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {    
            // Modal style makes the property grid show the "..." button that calls EditValue.
            return UITypeEditorEditStyle.Modal;    
        }    
    
    
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {    
            // Without the Windows Forms editor service no dialog opens and the value is returned
            // unchanged.
            IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service != null)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "可执行程序 (*.exe)|*.exe";
                ofd.Multiselect = false;
                if (ofd.ShowDialog() == DialogResult.OK)
                {    
                    // The full path of the chosen file becomes the new property value.
                    return ofd.FileName;
                }    
                else
                {    
                    // Cancelling the dialog keeps the previous
                    // value.
                    return value;    
                }    
            }
            else 
                return value;    
        }    
    }
}
