namespace BriteLor.Dialogs
{
    partial class EditLinkDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new WHSUtils.Controls.Button();
            this.CTRL_Ok = new WHSUtils.Controls.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(411, 236);
            this.panel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.AutoSize = true;
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.button2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.button2.IsHovered = false;
            this.button2.IsPressed = false;
            this.button2.Location = new System.Drawing.Point(356, 277);
            this.button2.Margins = 0;
            this.button2.MaximumSize = new System.Drawing.Size(360, 21);
            this.button2.MinimumSize = new System.Drawing.Size(72, 21);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 21);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnCancel);
            // 
            // CTRL_Ok
            // 
            this.CTRL_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CTRL_Ok.AutoSize = true;
            this.CTRL_Ok.BackColor = System.Drawing.Color.Transparent;
            this.CTRL_Ok.DisabledForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.CTRL_Ok.FlatAppearance.BorderSize = 0;
            this.CTRL_Ok.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CTRL_Ok.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CTRL_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CTRL_Ok.Font = new System.Drawing.Font("Tahoma", 8F);
            this.CTRL_Ok.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.CTRL_Ok.IsHovered = false;
            this.CTRL_Ok.IsPressed = false;
            this.CTRL_Ok.Location = new System.Drawing.Point(275, 277);
            this.CTRL_Ok.Margins = 0;
            this.CTRL_Ok.MaximumSize = new System.Drawing.Size(360, 21);
            this.CTRL_Ok.MinimumSize = new System.Drawing.Size(72, 21);
            this.CTRL_Ok.Name = "CTRL_Ok";
            this.CTRL_Ok.Size = new System.Drawing.Size(75, 21);
            this.CTRL_Ok.TabIndex = 3;
            this.CTRL_Ok.Text = "OK";
            this.CTRL_Ok.UseVisualStyleBackColor = true;
            this.CTRL_Ok.Click += new System.EventHandler(this.OnOK);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(7, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(423, 261);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // EditLinkDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 306);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.CTRL_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditLinkDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EditLink";
            this.Shown += new System.EventHandler(this.OnShow);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private WHSUtils.Controls.Button button2;
        private WHSUtils.Controls.Button CTRL_Ok;
    }
}
