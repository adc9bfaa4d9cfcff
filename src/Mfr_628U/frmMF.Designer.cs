using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MifareApp
{
    public partial class frmMF : global::System.Windows.Forms.Form
    {
        public global::AxMSCommLib.AxMSComm MSComm1;
        public global::System.Windows.Forms.Timer Timer1;
        public global::System.Windows.Forms.GroupBox Frame2;
        public global::System.Windows.Forms.RadioButton Option1, Option2, Option3, Option4, Option5, Option6;
        public global::System.Windows.Forms.RadioButton Option7, Option8, Option9, Option10, Option11, Option12, Option13, Option14, Option15, Option16;
        public global::System.Windows.Forms.Timer tmrStop;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.Label lbMsg;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MifareApp.frmMF));
            this.MSComm1 = new AxMSCommLib.AxMSComm();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbMsg = new System.Windows.Forms.Label();
            this.Frame2 = new System.Windows.Forms.GroupBox();
            this.Option1 = new System.Windows.Forms.RadioButton();
            this.Option2 = new System.Windows.Forms.RadioButton();
            this.Option3 = new System.Windows.Forms.RadioButton();
            this.Option4 = new System.Windows.Forms.RadioButton();
            this.Option5 = new System.Windows.Forms.RadioButton();
            this.Option6 = new System.Windows.Forms.RadioButton();
            this.Option7 = new System.Windows.Forms.RadioButton();
            this.Option8 = new System.Windows.Forms.RadioButton();
            this.Option9 = new System.Windows.Forms.RadioButton();
            this.Option10 = new System.Windows.Forms.RadioButton();
            this.Option11 = new System.Windows.Forms.RadioButton();
            this.Option12 = new System.Windows.Forms.RadioButton();
            this.Option13 = new System.Windows.Forms.RadioButton();
            this.Option14 = new System.Windows.Forms.RadioButton();
            this.Option15 = new System.Windows.Forms.RadioButton();
            this.Option16 = new System.Windows.Forms.RadioButton();
            this.tmrStop = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.MSComm1)).BeginInit();
            this.Frame2.SuspendLayout();
            this.SuspendLayout();
            //
            //MSComm1
            //
            this.MSComm1.Enabled = true;
            this.MSComm1.Location = new System.Drawing.Point(20, -35);
            this.MSComm1.Name = "MSComm1";
            this.MSComm1.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("MSComm1.OcxState"));
            this.MSComm1.Size = new System.Drawing.Size(38, 38);
            this.MSComm1.TabIndex = 117;
            //
            //Timer1
            //
            this.Timer1.Interval = 1;
            this.Timer1.Tick += new System.EventHandler(Timer1_Tick);
            //
            //lbMsg
            //
            this.lbMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.lbMsg.ForeColor = System.Drawing.Color.Red;
            this.lbMsg.Location = new System.Drawing.Point(5, 18);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(286, 33);
            this.lbMsg.TabIndex = 118;
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //Frame2
            //
            this.Frame2.BackColor = System.Drawing.SystemColors.Control;
            this.Frame2.Controls.Add(this.MSComm1);
            this.Frame2.Controls.Add(this.Option1);
            this.Frame2.Controls.Add(this.Option2);
            this.Frame2.Controls.Add(this.Option3);
            this.Frame2.Controls.Add(this.Option4);
            this.Frame2.Controls.Add(this.Option5);
            this.Frame2.Controls.Add(this.Option6);
            this.Frame2.Controls.Add(this.Option7);
            this.Frame2.Controls.Add(this.Option8);
            this.Frame2.Controls.Add(this.Option9);
            this.Frame2.Controls.Add(this.Option10);
            this.Frame2.Controls.Add(this.Option11);
            this.Frame2.Controls.Add(this.Option12);
            this.Frame2.Controls.Add(this.Option13);
            this.Frame2.Controls.Add(this.Option14);
            this.Frame2.Controls.Add(this.Option15);
            this.Frame2.Controls.Add(this.Option16);
            this.Frame2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Frame2.Location = new System.Drawing.Point(12, 38);
            this.Frame2.Name = "Frame2";
            this.Frame2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame2.Size = new System.Drawing.Size(26, 25);
            this.Frame2.TabIndex = 119;
            this.Frame2.TabStop = false;
            this.Frame2.Text = "Sector";
            this.Frame2.Visible = false;
            //
            //Option1
            //
            this.Option1.BackColor = System.Drawing.SystemColors.Control;
            this.Option1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option1.Location = new System.Drawing.Point(8, 16);
            this.Option1.Name = "Option1";
            this.Option1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option1.Size = new System.Drawing.Size(65, 17);
            this.Option1.TabIndex = 110;
            this.Option1.TabStop = true;
            this.Option1.Text = "S00";
            this.Option1.UseVisualStyleBackColor = false;
            //
            //Option2
            //
            this.Option2.BackColor = System.Drawing.SystemColors.Control;
            this.Option2.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option2.Location = new System.Drawing.Point(64, 16);
            this.Option2.Name = "Option2";
            this.Option2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option2.Size = new System.Drawing.Size(65, 17);
            this.Option2.TabIndex = 109;
            this.Option2.TabStop = true;
            this.Option2.Text = "S01";
            this.Option2.UseVisualStyleBackColor = false;
            //
            //Option3
            //
            this.Option3.BackColor = System.Drawing.SystemColors.Control;
            this.Option3.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option3.Location = new System.Drawing.Point(120, 16);
            this.Option3.Name = "Option3";
            this.Option3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option3.Size = new System.Drawing.Size(65, 17);
            this.Option3.TabIndex = 108;
            this.Option3.TabStop = true;
            this.Option3.Text = "S02";
            this.Option3.UseVisualStyleBackColor = false;
            //
            //Option4
            //
            this.Option4.BackColor = System.Drawing.SystemColors.Control;
            this.Option4.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option4.Location = new System.Drawing.Point(176, 16);
            this.Option4.Name = "Option4";
            this.Option4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option4.Size = new System.Drawing.Size(65, 17);
            this.Option4.TabIndex = 107;
            this.Option4.TabStop = true;
            this.Option4.Text = "S03";
            this.Option4.UseVisualStyleBackColor = false;
            //
            //Option5
            //
            this.Option5.BackColor = System.Drawing.SystemColors.Control;
            this.Option5.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option5.Location = new System.Drawing.Point(232, 16);
            this.Option5.Name = "Option5";
            this.Option5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option5.Size = new System.Drawing.Size(65, 17);
            this.Option5.TabIndex = 106;
            this.Option5.TabStop = true;
            this.Option5.Text = "S04";
            this.Option5.UseVisualStyleBackColor = false;
            //
            //Option6
            //
            this.Option6.BackColor = System.Drawing.SystemColors.Control;
            this.Option6.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option6.Location = new System.Drawing.Point(288, 16);
            this.Option6.Name = "Option6";
            this.Option6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option6.Size = new System.Drawing.Size(65, 17);
            this.Option6.TabIndex = 105;
            this.Option6.TabStop = true;
            this.Option6.Text = "S05";
            this.Option6.UseVisualStyleBackColor = false;
            //
            //Option7
            //
            this.Option7.BackColor = System.Drawing.SystemColors.Control;
            this.Option7.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option7.Location = new System.Drawing.Point(344, 16);
            this.Option7.Name = "Option7";
            this.Option7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option7.Size = new System.Drawing.Size(65, 17);
            this.Option7.TabIndex = 104;
            this.Option7.TabStop = true;
            this.Option7.Text = "S06";
            this.Option7.UseVisualStyleBackColor = false;
            //
            //Option8
            //
            this.Option8.BackColor = System.Drawing.SystemColors.Control;
            this.Option8.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option8.Location = new System.Drawing.Point(400, 16);
            this.Option8.Name = "Option8";
            this.Option8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option8.Size = new System.Drawing.Size(57, 17);
            this.Option8.TabIndex = 103;
            this.Option8.TabStop = true;
            this.Option8.Text = "S07";
            this.Option8.UseVisualStyleBackColor = false;
            //
            //Option9
            //
            this.Option9.BackColor = System.Drawing.SystemColors.Control;
            this.Option9.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option9.Location = new System.Drawing.Point(8, 48);
            this.Option9.Name = "Option9";
            this.Option9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option9.Size = new System.Drawing.Size(65, 17);
            this.Option9.TabIndex = 102;
            this.Option9.TabStop = true;
            this.Option9.Text = "S08";
            this.Option9.UseVisualStyleBackColor = false;
            //
            //Option10
            //
            this.Option10.BackColor = System.Drawing.SystemColors.Control;
            this.Option10.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option10.Location = new System.Drawing.Point(64, 48);
            this.Option10.Name = "Option10";
            this.Option10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option10.Size = new System.Drawing.Size(65, 17);
            this.Option10.TabIndex = 101;
            this.Option10.TabStop = true;
            this.Option10.Text = "S09";
            this.Option10.UseVisualStyleBackColor = false;
            //
            //Option11
            //
            this.Option11.BackColor = System.Drawing.SystemColors.Control;
            this.Option11.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option11.Location = new System.Drawing.Point(120, 48);
            this.Option11.Name = "Option11";
            this.Option11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option11.Size = new System.Drawing.Size(65, 17);
            this.Option11.TabIndex = 100;
            this.Option11.TabStop = true;
            this.Option11.Text = "S10";
            this.Option11.UseVisualStyleBackColor = false;
            //
            //Option12
            //
            this.Option12.BackColor = System.Drawing.SystemColors.Control;
            this.Option12.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option12.Location = new System.Drawing.Point(176, 48);
            this.Option12.Name = "Option12";
            this.Option12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option12.Size = new System.Drawing.Size(65, 17);
            this.Option12.TabIndex = 99;
            this.Option12.TabStop = true;
            this.Option12.Text = "S11";
            this.Option12.UseVisualStyleBackColor = false;
            //
            //Option13
            //
            this.Option13.BackColor = System.Drawing.SystemColors.Control;
            this.Option13.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option13.Location = new System.Drawing.Point(232, 48);
            this.Option13.Name = "Option13";
            this.Option13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option13.Size = new System.Drawing.Size(65, 17);
            this.Option13.TabIndex = 98;
            this.Option13.TabStop = true;
            this.Option13.Text = "S12";
            this.Option13.UseVisualStyleBackColor = false;
            //
            //Option14
            //
            this.Option14.BackColor = System.Drawing.SystemColors.Control;
            this.Option14.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option14.Location = new System.Drawing.Point(288, 48);
            this.Option14.Name = "Option14";
            this.Option14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option14.Size = new System.Drawing.Size(65, 17);
            this.Option14.TabIndex = 97;
            this.Option14.TabStop = true;
            this.Option14.Text = "S13";
            this.Option14.UseVisualStyleBackColor = false;
            //
            //Option15
            //
            this.Option15.BackColor = System.Drawing.SystemColors.Control;
            this.Option15.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option15.Location = new System.Drawing.Point(344, 48);
            this.Option15.Name = "Option15";
            this.Option15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option15.Size = new System.Drawing.Size(65, 17);
            this.Option15.TabIndex = 96;
            this.Option15.TabStop = true;
            this.Option15.Text = "S14";
            this.Option15.UseVisualStyleBackColor = false;
            //
            //Option16
            //
            this.Option16.BackColor = System.Drawing.SystemColors.Control;
            this.Option16.Cursor = System.Windows.Forms.Cursors.Default;
            this.Option16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Option16.Location = new System.Drawing.Point(400, 48);
            this.Option16.Name = "Option16";
            this.Option16.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Option16.Size = new System.Drawing.Size(57, 17);
            this.Option16.TabIndex = 95;
            this.Option16.TabStop = true;
            this.Option16.Text = "S15";
            this.Option16.UseVisualStyleBackColor = false;
            //
            //tmrStop
            //
            this.tmrStop.Tick += new System.EventHandler(tmrStop_Tick);
            //
            //frmMF
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 71);
            this.Controls.Add(this.Frame2);
            this.Controls.Add(this.lbMsg);
            this.Name = "frmMF";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmMF_FormClosed);
            this.Shown += new System.EventHandler(frmMF_Shown);
            this.Load += new System.EventHandler(frmMF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MSComm1)).EndInit();
            this.Frame2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
