namespace NORTATRO.PELDEZA.Self.Client.TakeNumber
{
    partial class FrmTakeNumberByReadCard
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtHbName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.numberPad_GZ1 = new NORTATRO.PELDEZA.Self.UserControls.NumberPad();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtMsg = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.txtHbName);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1542, 124);
            this.panel1.TabIndex = 1;
            // 
            // txtHbName
            // 
            this.txtHbName.BackColor = System.Drawing.Color.Transparent;
            this.txtHbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHbName.Font = new System.Drawing.Font("黑体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHbName.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.txtHbName.Location = new System.Drawing.Point(0, 0);
            this.txtHbName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtHbName.Name = "txtHbName";
            this.txtHbName.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.txtHbName.Size = new System.Drawing.Size(1512, 124);
            this.txtHbName.TabIndex = 354;
            this.txtHbName.Tag = "0";
            this.txtHbName.Text = "示范诊疗中心";
            this.txtHbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label4.Location = new System.Drawing.Point(1512, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 124);
            this.label4.TabIndex = 355;
            this.label4.Tag = "0";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.LightYellow;
            this.label1.Location = new System.Drawing.Point(20, 34);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(676, 69);
            this.label1.TabIndex = 355;
            this.label1.Tag = "0";
            this.label1.Text = "欢迎使用自助取号机";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel2.Controls.Add(this.numberPad_GZ1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(12, 11);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1518, 617);
            this.panel2.TabIndex = 357;
            // 
            // numberPad_GZ1
            // 
            this.numberPad_GZ1.BackColor = System.Drawing.Color.Transparent;
            this.numberPad_GZ1.Location = new System.Drawing.Point(17, 129);
            this.numberPad_GZ1.Margin = new System.Windows.Forms.Padding(2);
            this.numberPad_GZ1.Name = "numberPad_GZ1";
            this.numberPad_GZ1.Size = new System.Drawing.Size(682, 477);
            this.numberPad_GZ1.TabIndex = 360;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.LightYellow;
            this.label3.Location = new System.Drawing.Point(803, 34);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(699, 438);
            this.label3.TabIndex = 359;
            this.label3.Tag = "0";
            this.label3.Text = "自助取号机注意事项：\r\n\r\n1.请扫码、刷卡或手工输入就诊卡号进行取号\r\n\r\n2.请注意拿取打印的小票，并注意查看小票的排队信息\r\n\r\n3.拿到小票后请保持安静，耐心等待叫号\r\n\r\n4.祝您和您的家人身体健康";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 124);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1542, 639);
            this.panel3.TabIndex = 358;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.Controls.Add(this.txtMsg);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 763);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1542, 150);
            this.panel4.TabIndex = 359;
            // 
            // txtMsg
            // 
            this.txtMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMsg.BackColor = System.Drawing.Color.Transparent;
            this.txtMsg.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMsg.ForeColor = System.Drawing.Color.LightYellow;
            this.txtMsg.Location = new System.Drawing.Point(12, 16);
            this.txtMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(1518, 119);
            this.txtMsg.TabIndex = 356;
            this.txtMsg.Tag = "0";
            this.txtMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmTakeNumberByReadCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1542, 913);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTakeNumberByReadCard";
            this.Text = "FrmReportMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmTakeNumberByReadCard_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label txtHbName;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Label txtMsg;
        public System.Windows.Forms.Label label4;
        private NORTATRO.PELDEZA.Self.UserControls.NumberPad numberPad_GZ1;
    }
}
