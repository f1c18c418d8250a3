/*
 * Property-grid editor that lets a string property be chosen through an open-file dialog limited
 * to .exe files. It stores the full path that was picked.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Microsoft.WinControls.TypeEditor {
    public class AppSelectEditor : UITypeEditor {
        /// <summary>
        /// Modal style makes the property grid show an ellipsis button, which calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows a modal .exe picker. Cancelling returns the old value, so the property is kept.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without the Windows Forms editor service, as when no designer host supplies it, no
            // dialog is shown and the value comes back unchanged.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null) {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "可执行程序 (*.exe)|*.exe";
                fileDialog.Multiselect = false;
                DialogResult _dialogResult = fileDialog.ShowDialog();
                if (_dialogResult == DialogResult.OK) {
                    return fileDialog.FileName;
                } else {
                    return value;
                }
            }
            return value;
        }
    }
}
