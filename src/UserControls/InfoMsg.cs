using System.Windows.Forms;
using NORTATRO.PELDEZA.Model.Self;

namespace NORTATRO.PELDEZA.Self.UserControls
{
    /// <summary>
    /// The head of the patient's queue list: name and card number.
    /// </summary>
    public partial class InfoMsg : UserControl
    {
        public InfoMsg(QueueInfo info)
        {
            InitializeComponent();
            labInfo.Text = string.Format("姓名：{0}　　卡号：{1}", info.Name, info.CardNo);
        }
    }
}
