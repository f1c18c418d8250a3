namespace DorteLor
{
    partial class NumKeyBoard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Control ControlFocus;

        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelNum9;
        private System.Windows.Forms.Panel panelNum8;
        private System.Windows.Forms.Panel panelNum7;
        private System.Windows.Forms.Panel panelNumB;
        private System.Windows.Forms.Panel panelDot;
        private System.Windows.Forms.Panel panelNum4;
        private System.Windows.Forms.Panel panelNum6;
        public System.Windows.Forms.Panel panelESC;
        public System.Windows.Forms.Panel panelEnter;
        private System.Windows.Forms.Panel panelNum3;
        private System.Windows.Forms.Panel panelNum2;
        private System.Windows.Forms.Panel panelNum1;
        private System.Windows.Forms.Panel panelNum5;
        private System.Windows.Forms.Panel panelNum0;
        private System.Windows.Forms.Panel panel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelNum9 = new System.Windows.Forms.Panel();
            this.panelNum8 = new System.Windows.Forms.Panel();
            this.panelNum7 = new System.Windows.Forms.Panel();
            this.panelNumB = new System.Windows.Forms.Panel();
            this.panelDot = new System.Windows.Forms.Panel();
            this.panelNum4 = new System.Windows.Forms.Panel();
            this.panelNum6 = new System.Windows.Forms.Panel();
            this.panelESC = new System.Windows.Forms.Panel();
            this.panelEnter = new System.Windows.Forms.Panel();
            this.panelNum3 = new System.Windows.Forms.Panel();
            this.panelNum2 = new System.Windows.Forms.Panel();
            this.panelNum1 = new System.Windows.Forms.Panel();
            this.panelNum5 = new System.Windows.Forms.Panel();
            this.panelNum0 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panelBack
            //
            this.panelBack.BackColor = System.Drawing.Color.Transparent;
            this.panelBack.Location = new System.Drawing.Point(292, 1);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(74, 74);
            this.panelBack.TabIndex = 20;
            this.panelBack.Tag = "{BACKSPACE}";
            this.panelBack.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum9
            //
            this.panelNum9.BackColor = System.Drawing.Color.Transparent;
            this.panelNum9.Location = new System.Drawing.Point(219, 1);
            this.panelNum9.Name = "panelNum9";
            this.panelNum9.Size = new System.Drawing.Size(74, 74);
            this.panelNum9.TabIndex = 19;
            this.panelNum9.Tag = "9";
            this.panelNum9.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum8
            //
            this.panelNum8.BackColor = System.Drawing.Color.Transparent;
            this.panelNum8.Location = new System.Drawing.Point(145, 1);
            this.panelNum8.Name = "panelNum8";
            this.panelNum8.Size = new System.Drawing.Size(74, 74);
            this.panelNum8.TabIndex = 18;
            this.panelNum8.Tag = "8";
            this.panelNum8.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum7
            //
            this.panelNum7.BackColor = System.Drawing.Color.Transparent;
            this.panelNum7.Location = new System.Drawing.Point(72, 1);
            this.panelNum7.Name = "panelNum7";
            this.panelNum7.Size = new System.Drawing.Size(74, 74);
            this.panelNum7.TabIndex = 21;
            this.panelNum7.Tag = "7";
            this.panelNum7.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNumB
            //
            this.panelNumB.BackColor = System.Drawing.Color.Transparent;
            this.panelNumB.Location = new System.Drawing.Point(1, 1);
            this.panelNumB.Name = "panelNumB";
            this.panelNumB.Size = new System.Drawing.Size(74, 74);
            this.panelNumB.TabIndex = 24;
            this.panelNumB.Tag = "-";
            this.panelNumB.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelDot
            //
            this.panelDot.BackColor = System.Drawing.Color.Transparent;
            this.panelDot.Location = new System.Drawing.Point(1, 75);
            this.panelDot.Name = "panelDot";
            this.panelDot.Size = new System.Drawing.Size(74, 74);
            this.panelDot.TabIndex = 23;
            this.panelDot.Tag = ".";
            this.panelDot.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum4
            //
            this.panelNum4.BackColor = System.Drawing.Color.Transparent;
            this.panelNum4.Location = new System.Drawing.Point(72, 75);
            this.panelNum4.Name = "panelNum4";
            this.panelNum4.Size = new System.Drawing.Size(74, 74);
            this.panelNum4.TabIndex = 22;
            this.panelNum4.Tag = "4";
            this.panelNum4.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum6
            //
            this.panelNum6.BackColor = System.Drawing.Color.Transparent;
            this.panelNum6.Location = new System.Drawing.Point(220, 75);
            this.panelNum6.Name = "panelNum6";
            this.panelNum6.Size = new System.Drawing.Size(74, 74);
            this.panelNum6.TabIndex = 17;
            this.panelNum6.Tag = "6";
            this.panelNum6.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelESC
            //
            this.panelESC.BackColor = System.Drawing.Color.Transparent;
            this.panelESC.Location = new System.Drawing.Point(293, 73);
            this.panelESC.Name = "panelESC";
            this.panelESC.Size = new System.Drawing.Size(74, 74);
            this.panelESC.TabIndex = 16;
            this.panelESC.Tag = "{ESC}";
            this.panelESC.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelEnter
            //
            this.panelEnter.BackColor = System.Drawing.Color.Transparent;
            this.panelEnter.Location = new System.Drawing.Point(294, 147);
            this.panelEnter.Name = "panelEnter";
            this.panelEnter.Size = new System.Drawing.Size(74, 74);
            this.panelEnter.TabIndex = 15;
            this.panelEnter.Tag = "{ENTER}";
            this.panelEnter.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum3
            //
            this.panelNum3.BackColor = System.Drawing.Color.Transparent;
            this.panelNum3.Location = new System.Drawing.Point(220, 147);
            this.panelNum3.Name = "panelNum3";
            this.panelNum3.Size = new System.Drawing.Size(74, 74);
            this.panelNum3.TabIndex = 14;
            this.panelNum3.Tag = "3";
            this.panelNum3.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum2
            //
            this.panelNum2.BackColor = System.Drawing.Color.Transparent;
            this.panelNum2.Location = new System.Drawing.Point(146, 148);
            this.panelNum2.Name = "panelNum2";
            this.panelNum2.Size = new System.Drawing.Size(74, 74);
            this.panelNum2.TabIndex = 13;
            this.panelNum2.Tag = "2";
            this.panelNum2.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum1
            //
            this.panelNum1.BackColor = System.Drawing.Color.Transparent;
            this.panelNum1.Location = new System.Drawing.Point(74, 148);
            this.panelNum1.Name = "panelNum1";
            this.panelNum1.Size = new System.Drawing.Size(74, 74);
            this.panelNum1.TabIndex = 12;
            this.panelNum1.Tag = "1";
            this.panelNum1.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum5
            //
            this.panelNum5.BackColor = System.Drawing.Color.Transparent;
            this.panelNum5.Location = new System.Drawing.Point(146, 75);
            this.panelNum5.Name = "panelNum5";
            this.panelNum5.Size = new System.Drawing.Size(74, 74);
            this.panelNum5.TabIndex = 11;
            this.panelNum5.Tag = "5";
            this.panelNum5.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panelNum0
            //
            this.panelNum0.BackColor = System.Drawing.Color.Transparent;
            this.panelNum0.Location = new System.Drawing.Point(1, 148);
            this.panelNum0.Name = "panelNum0";
            this.panelNum0.Size = new System.Drawing.Size(74, 74);
            this.panelNum0.TabIndex = 10;
            this.panelNum0.Tag = "0";
            this.panelNum0.Click += new System.EventHandler(this.NumKeyBoard_Click);
            //
            // panel1
            //
            this.panel1.BackgroundImage = global::DorteLor.Properties.Resources.键盘;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.panelBack);
            this.panel1.Controls.Add(this.panelNum7);
            this.panel1.Controls.Add(this.panelNum9);
            this.panel1.Controls.Add(this.panelNum0);
            this.panel1.Controls.Add(this.panelNum8);
            this.panel1.Controls.Add(this.panelNum5);
            this.panel1.Controls.Add(this.panelNum1);
            this.panel1.Controls.Add(this.panelNumB);
            this.panel1.Controls.Add(this.panelNum2);
            this.panel1.Controls.Add(this.panelDot);
            this.panel1.Controls.Add(this.panelNum3);
            this.panel1.Controls.Add(this.panelNum4);
            this.panel1.Controls.Add(this.panelEnter);
            this.panel1.Controls.Add(this.panelNum6);
            this.panel1.Controls.Add(this.panelESC);
            this.panel1.Location = new System.Drawing.Point(2, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 224);
            this.panel1.TabIndex = 25;
            //
            // NumKeyBoard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            // Under Mono, whose fonts differ, the keypad is not scaled, so its keys fit its fixed size.
            this.AutoScaleMode = System.Type.GetType("Mono.Runtime") != null ? System.Windows.Forms.AutoScaleMode.None : System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panel1);
            this.Name = "NumKeyBoard";
            this.Size = new System.Drawing.Size(369, 224);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
