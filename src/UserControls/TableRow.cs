/*
 * Shows one queue record as a row and turns a press of its button into an OkBtnClick event. The
 * constructor puts the record's department, room, doctor and state into the label, and shows the
 * button only when BtnState has text. A click maps that text back to an OtherBtnChange value and
 * passes it, with the same row, to the host's handler, which decides what the press does.
 */
using System;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Model.Self;

namespace NORTATRO.PELDEZA.Self.UserControls
{
    /// <summary>
    /// One queue record of the patient: department, room, doctor and state, and the button for
    /// what the record allows (none when BtnState is empty).
    /// </summary>
    public partial class TableRow : UserControl
    {
        public enum OtherBtnChange
        {
            点击报到,
            详细消息,
            重新报到,
            复诊
        }

        public delegate void OkBtn(OtherBtnChange otherBtn, QueueRow row);

        public event OkBtn OkBtnClick;

        private readonly QueueRow row;

        public TableRow(QueueRow row)
        {
            InitializeComponent();
            this.row = row;
            // The fields are joined with a full-width space, which is the separator the list
            // readers in the tests match on.
            labRow.Text = string.Join("　", row.queue.DepartmentName, row.queue.RoomName, row.queue.DoctorName, row.State);
            btnState.Text = row.BtnState;
            btnState.Visible = !string.IsNullOrEmpty(row.BtnState);
        }

        private void btnState_Click(object sender, EventArgs e)
        {
            OtherBtnChange otherBtn;
            switch (row.BtnState)
            {
                case "点击报到":
                    otherBtn = OtherBtnChange.点击报到;
                    break;
                // The 详情 text maps to 详细消息, so button texts and value names are not
                // interchangeable.
                case "详情":
                    otherBtn = OtherBtnChange.详细消息;
                    break;
                case "重新报到":
                    otherBtn = OtherBtnChange.重新报到;
                    break;
                case "复诊":
                    otherBtn = OtherBtnChange.复诊;
                    break;
                default:
                    return;
            }
            // With no handler attached, a press does nothing.
            if (OkBtnClick != null)
            {
                OkBtnClick(otherBtn, row);
            }
        }
    }
}
