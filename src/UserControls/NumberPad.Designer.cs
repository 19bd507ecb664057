namespace NORTATRO.PELDEZA.Self.UserControls
{
    partial class NumberPad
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
            this.maskTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.tableKeys = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // maskTextBox1
            // 
            this.maskTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.maskTextBox1.Font = new System.Drawing.Font("黑体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.maskTextBox1.Location = new System.Drawing.Point(10, 10);
            this.maskTextBox1.Name = "maskTextBox1";
            this.maskTextBox1.Size = new System.Drawing.Size(678, 62);
            this.maskTextBox1.TabIndex = 0;
            this.maskTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tableKeys
            // 
            this.tableKeys.ColumnCount = 3;
            this.tableKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tableKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableKeys.Location = new System.Drawing.Point(10, 72);
            this.tableKeys.Name = "tableKeys";
            this.tableKeys.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableKeys.RowCount = 4;
            this.tableKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableKeys.Size = new System.Drawing.Size(678, 426);
            this.tableKeys.TabIndex = 1;
            // 
            // NumberPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableKeys);
            this.Controls.Add(this.maskTextBox1);
            this.Name = "NumberPad";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(698, 508);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.MaskedTextBox maskTextBox1;
        private System.Windows.Forms.TableLayoutPanel tableKeys;
    }
}
