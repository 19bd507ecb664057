namespace NORTATRO.PELDEZA.Self.Client
{
    partial class FrmReportSuccess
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
            this.labTitle = new System.Windows.Forms.Label();
            this.labInfo = new System.Windows.Forms.Label();
            this.labClose = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("黑体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.labTitle.Location = new System.Drawing.Point(0, 0);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(1434, 124);
            this.labTitle.TabIndex = 0;
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labTitle.Click += new System.EventHandler(this.FrmReportSuccess_Click);
            // 
            // labInfo
            // 
            this.labInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labInfo.Font = new System.Drawing.Font("黑体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.ForeColor = System.Drawing.Color.LightYellow;
            this.labInfo.Location = new System.Drawing.Point(0, 124);
            this.labInfo.Name = "labInfo";
            this.labInfo.Padding = new System.Windows.Forms.Padding(400, 0, 0, 0);
            this.labInfo.Size = new System.Drawing.Size(1434, 606);
            this.labInfo.TabIndex = 1;
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labInfo.Click += new System.EventHandler(this.FrmReportSuccess_Click);
            // 
            // labClose
            // 
            this.labClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labClose.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClose.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.labClose.Location = new System.Drawing.Point(0, 730);
            this.labClose.Name = "labClose";
            this.labClose.Size = new System.Drawing.Size(1434, 100);
            this.labClose.TabIndex = 2;
            this.labClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labClose.Click += new System.EventHandler(this.FrmReportSuccess_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // FrmReportSuccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(1434, 830);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.labClose);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmReportSuccess";
            this.Text = "FrmReportSuccess";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.FrmReportSuccess_Click);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmReportSuccess_FormClosed);
            this.Load += new System.EventHandler(this.FrmReportSuccess_Load);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label labTitle;
        public System.Windows.Forms.Label labInfo;
        public System.Windows.Forms.Label labClose;
        private System.Windows.Forms.Timer timerClose;
    }
}
