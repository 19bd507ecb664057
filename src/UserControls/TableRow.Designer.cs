namespace NORTATRO.PELDEZA.Self.UserControls
{
    partial class TableRow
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
            this.labRow = new System.Windows.Forms.Label();
            this.btnState = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labRow
            // 
            this.labRow.BackColor = System.Drawing.Color.Transparent;
            this.labRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labRow.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labRow.ForeColor = System.Drawing.Color.White;
            this.labRow.Location = new System.Drawing.Point(0, 0);
            this.labRow.Name = "labRow";
            this.labRow.Size = new System.Drawing.Size(760, 80);
            this.labRow.TabIndex = 0;
            this.labRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnState
            // 
            this.btnState.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnState.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnState.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnState.Location = new System.Drawing.Point(760, 0);
            this.btnState.Name = "btnState";
            this.btnState.Size = new System.Drawing.Size(240, 80);
            this.btnState.TabIndex = 1;
            this.btnState.UseVisualStyleBackColor = false;
            this.btnState.Click += new System.EventHandler(this.btnState_Click);
            // 
            // TableRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.labRow);
            this.Controls.Add(this.btnState);
            this.Name = "TableRow";
            this.Size = new System.Drawing.Size(1000, 80);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label labRow;
        public System.Windows.Forms.Button btnState;
    }
}
