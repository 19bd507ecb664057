namespace NORTATRO.PELDEZA.Self.UserControls
{
    partial class InfoMsg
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
            this.labInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.BackColor = System.Drawing.Color.Transparent;
            this.labInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labInfo.Font = new System.Drawing.Font("黑体", 32F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.ForeColor = System.Drawing.Color.LightYellow;
            this.labInfo.Location = new System.Drawing.Point(0, 0);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(1000, 100);
            this.labInfo.TabIndex = 0;
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InfoMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.labInfo);
            this.Name = "InfoMsg";
            this.Size = new System.Drawing.Size(1000, 100);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label labInfo;
    }
}
