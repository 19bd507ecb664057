namespace NORTATRO.PELDEZA.Self.Client.TakeNumber
{
    partial class FrmTakeNumberMessge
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labInfo = new System.Windows.Forms.Label();
            this.labClose = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labInfo.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.ForeColor = System.Drawing.Color.LightYellow;
            this.labInfo.Location = new System.Drawing.Point(0, 0);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(1542, 813);
            this.labInfo.TabIndex = 0;
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labInfo.Click += new System.EventHandler(this.FrmTakeNumberMessge_Click);
            // 
            // labClose
            // 
            this.labClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labClose.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClose.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.labClose.Location = new System.Drawing.Point(0, 813);
            this.labClose.Name = "labClose";
            this.labClose.Size = new System.Drawing.Size(1542, 100);
            this.labClose.TabIndex = 1;
            this.labClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labClose.Click += new System.EventHandler(this.FrmTakeNumberMessge_Click);
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // FrmTakeNumberMessge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(1542, 913);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.labClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTakeNumberMessge";
            this.Text = "FrmTakeNumberMessge";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.FrmTakeNumberMessge_Click);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label labInfo;
        public System.Windows.Forms.Label labClose;
        private System.Windows.Forms.Timer timerClose;
    }
}
