using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORTATRO.PELDEZA.Self.UserControls
{
    /// <summary>
    /// The on-screen number pad: digits append to maskTextBox1, 清空 empties it and 确定 hands its
    /// text to OkBtnClick. A scanner may type into the box too.
    /// </summary>
    public partial class NumberPad : UserControl
    {
        /// <summary>
        /// Returns true when the number was taken; the box is then emptied.
        /// </summary>
        public delegate bool OkBtn(string text);

        public event OkBtn OkBtnClick;

        public NumberPad()
        {
            InitializeComponent();
            foreach (string key in new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "清空", "0", "确定" })
            {
                Button button = new Button();
                button.BackColor = key == "确定" ? Color.MediumAquamarine : Color.LightSteelBlue;
                button.Dock = DockStyle.Fill;
                button.FlatStyle = FlatStyle.Flat;
                button.Font = new Font("黑体", 30F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                button.Margin = new Padding(8);
                button.Name = "btn" + key;
                button.Text = key;
                button.UseVisualStyleBackColor = false;
                button.Click += Key_Click;
                tableKeys.Controls.Add(button);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "清空")
            {
                maskTextBox1.Text = string.Empty;
            }
            else if (key == "确定")
            {
                if (OkBtnClick != null && OkBtnClick(maskTextBox1.Text))
                {
                    maskTextBox1.Text = string.Empty;
                }
            }
            else
            {
                maskTextBox1.Text += key;
            }
            SetFocus(maskTextBox1.Text.Length);
        }

        /// <summary>
        /// Focuses the box with the caret at index.
        /// </summary>
        public void SetFocus(int index)
        {
            maskTextBox1.Focus();
            maskTextBox1.SelectionStart = index;
            maskTextBox1.SelectionLength = 0;
        }
    }
}
