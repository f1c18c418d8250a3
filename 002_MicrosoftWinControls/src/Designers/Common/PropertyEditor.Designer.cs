namespace Microsoft.WinControls.Designers.Common {
    partial class PropertyEditor {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Microsoft.WinControls.Designers.PropertyGrid.PropertyGridEx property;
        private System.Windows.Forms.Panel icc;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.icc = new System.Windows.Forms.Panel();
            this.property = new Microsoft.WinControls.Designers.PropertyGrid.PropertyGridEx();
            this.icc.SuspendLayout();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.property);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(319, 556);
            this.icc.TabIndex = 1;
            // 
            // property
            // 
            this.property.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.property.IsProcessing = false;
            this.property.Location = new System.Drawing.Point(-2, 0);
            this.property.Name = "property";
            this.property.Size = new System.Drawing.Size(322, 557);
            this.property.TabIndex = 0;
            this.property.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.property_propertyValueChanged);
            // 
            // PropertyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.icc);
            this.Name = "PropertyEditor";
            this.Size = new System.Drawing.Size(319, 556);
            this.icc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
