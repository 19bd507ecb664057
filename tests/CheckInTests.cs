/*
 * Drives the check-in kiosk from the number pad through to the printed ticket. Each test seeds
 * records with Queue, whose arguments are serial, card, department, state, queue order and an
 * optional name (the card's patient shows as 张三 when the name is omitted). It then registers
 * OnShown handlers for the forms it expects and calls Submit. The handlers act on each form while
 * it is shown and close it so the test can go on. Results are read from the forms' fields, from
 * the queue table through Rows, and from the ticket text through Printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Model.Self;
using NORTATRO.PELDEZA.Self.Client;
using NORTATRO.PELDEZA.Self.solvofen;
using NORTATRO.PELDEZA.Self.UserControls;
using Xunit;

/// <summary>
/// The check-in kiosk, driven through FrmReportMain's number pad.
/// </summary>
public class CheckInTests : KioskTest
{
    /// <summary>
    /// xUnit builds a new test-class instance for every test, so each test starts from a fresh main
    /// screen.
    /// </summary>
    private readonly FrmReportMain kiosk = Show(new FrmReportMain());

    private static List<string> TableRows(FrmReportMessge messages)
    {
        // Reads the list as it is right now: each TableRow in panelTable, in control order, as
        // label text, a slash and button text.
        return messages.Controls.Find("panelTable", true)[0].Controls.OfType<TableRow>().Select(r => r.labRow.Text + "/" + r.btnState.Text).ToList();
    }

    /// <summary>
    /// Opens the card's messages, presses the row button with that text and returns the result
    /// page's data, closing it.
    /// </summary>
    private ReportSuccess Press(string cardNo, string button)
    {
        // The message handler presses the named row button, and the outer handler captures and
        // closes the result page that this opens; rs stays null if no result page appears.
        ReportSuccess rs = null;
        using (OnShown<FrmReportSuccess>(s => { rs = s.rs; Click(s); }))
        using (OnShown<FrmReportMessge>(m => Click(Find<Button>(m, b => b.Text == button))))
        {
            Submit(kiosk, cardNo);
        }
        return rs;
    }

    [Fact]
    public void NumberPadOpensThePatientsMessages()
    {
        // A waiting record (state 0) offers 点击报到 and a passed one (state 2) offers 重新报到; with two
        // records the list opens instead of a direct check-in.
        Queue("S1", "C1", "D1", 0, 0);
        Queue("S2", "C1", "D2", 2, 1);
        var rows = new List<string>();
        using (OnShown<FrmReportMessge>(m => { rows = TableRows(m); Click(m.Close); }))
        {
            Submit(kiosk, "C1");
        }
        Assert.Equal(new[] { "内科　3诊室　李医生　未报到/点击报到", "外科　3诊室　李医生　已过号/重新报到" }, rows);
        Assert.True(TakesInput(kiosk), "the main screen stays disabled after 退出");

        Submit(kiosk, "C404");
        // An unknown card opens no list, and the refusal stays on the main screen.
        Assert.Equal("未查询到您的排队信息", kiosk.txtMsg.Text);
    }

    [Fact]
    public void SingleWaitingRecordChecksInAndPrintsItsTicket()
    {
        // S0 is another patient's queued record in the same department, so it is the one counted
        // ahead of S1.
        Queue("S0", "C9", "D1", 1, 1, "李四");
        Queue("S1", "C1", "D1", 0, 0);
        ReportSuccess rs = null;
        bool listed = false;
        using (OnShown<FrmReportSuccess>(s => { rs = s.rs; Click(s.labClose); }))
        using (OnShown<FrmReportMessge>(m => listed = true))
        {
            Submit(kiosk, "C1");
        }
        Assert.False(listed, "the record list opened after the result page");
        Assert.Equal("报到成功！", rs.Msg);
        Assert.Equal("1", rs.QueueAheadSum);
        Assert.Equal("5", rs.waitTime);
        // Check-in moved S1 from state 0 to 1 and stored queue number 1, the number printed on the
        // ticket.
        Assert.Equal(new[] { "1|1" }, Rows("SELECT StateID, PrintQueueNO FROM queue WHERE SerialNumber = 'S1'"));
        string ticket = Printed();
        Assert.Contains("姓名：张三", ticket);
        Assert.Contains("排队号：1", ticket);
        Assert.Contains("前面等待人数：1", ticket);
        Assert.Contains("张三请候诊", ticket);
    }

    [Fact]
    public void RowButtonsQueueAgainAtTheEndAndShowThePlace()
    {
        Queue("S0", "C9", "D1", 1, 1, "李四");
        Queue("S2", "C1", "D1", 2, 0);
        Queue("S6", "C1", "D1", 6, 0);

        Assert.Equal("1", Press("C1", "重新报到").QueueAheadSum);
        Assert.Equal("2", Press("C1", "复诊").QueueAheadSum);
        ReportSuccess details = Press("C1", "详情");
        Assert.Equal("详细信息：", details.Msg);
        Assert.Equal("1", details.QueueAheadSum);
        // Each press put its record back at state 1 behind the last one. 重新报到 gave S2 order 2 with
        // one ahead, 复诊 gave S6 order 3 with two ahead, and 详情 changed nothing.
        Assert.Equal(new[] { "S0|1|1", "S2|1|2", "S6|1|3" }, Rows("SELECT SerialNumber, StateID, QueueOrder FROM queue ORDER BY SerialNumber"));
    }

    [Fact]
    public void HisCheckInWaitsForItsMessageWhileTheListStaysOpen()
    {
        // webST makes check-in wait for the HIS message in his_queue, which is appended to the
        // ticket's call line.
        Util.GlobalVariables.Self.webST = true;
        Queue("S1", "C1", "D1", 0, 0);
        Queue("S2", "C1", "D2", 2, 1);
        bool listOpen = false;
        using (OnShown<FrmReportSuccess>(s =>
        {
            listOpen = s.frm.Visible;
            // A list that timed out is not handed to the result page, whose dispose would keep
            // this thread in the list's dialog loop under Mono; the test then fails, not hangs.
            s.frm = listOpen ? s.frm : null;
            Click(s);
        }))
        using (OnShown<FrmReportMessge>(m =>
        {
            // HIS writes its message after the list's three-second countdown would have run out.
            new Thread(() => { Thread.Sleep(4500); Sql("INSERT INTO his_queue VALUES ('S1', '请到3诊室')"); }).Start();
            Click(Find<Button>(m, b => b.Text == "点击报到"));
        }))
        {
            Submit(kiosk, "C1");
        }
        Assert.True(listOpen, "the list timed out during the check-in");
        Assert.Contains("张三请候诊请到3诊室", Printed());
        Assert.Contains("HIS C1", File.ReadAllText(Device("standin-calls.log")));
    }

    [Fact]
    public void CheckInAllTriesTheOpenRecordsAndRebuildsTheList()
    {
        // These records cover states 0, 1, 2, 5, 6 and 7 across two departments, to show which
        // states checkInALL touches.
        Queue("S0", "C1", "D1", 0, 0);
        Queue("S1", "C1", "D1", 1, 1);
        Queue("S2", "C1", "D1", 2, 2);
        Queue("S5", "C1", "D2", 5, 3);
        Queue("S6", "C1", "D2", 6, 4);
        Queue("S7", "C1", "D2", 7, 5);
        var rows = new List<string>();
        using (OnShown<FrmReportMessge>(m =>
        {
            Click(m.Controls.Find("checkInALL", true)[0]);
            rows = TableRows(m);
            Click(m.Close);
        }))
        {
            Submit(kiosk, "C1");
        }
        // Only the state 0, 2 and 6 records moved to state 1; states 5 and 7 were left alone, and
        // the printout holds a single 32-dash rule.
        Assert.Equal(new[] { "S0|1", "S1|1", "S2|1", "S5|5", "S6|1", "S7|7" }, Rows("SELECT SerialNumber, StateID FROM queue ORDER BY SerialNumber"));
        Assert.Equal(1, Regex.Matches(Printed(), "-{32}").Count);
        // The list is rebuilt after the batch, so its first row now reads 正在排队 with a 详情 button.
        Assert.Equal("内科　3诊室　李医生　正在排队/详情", rows[0]);
    }

    [Fact]
    public void SpecialFieldTicketPrintsTheDrugAndTheTimesLeft()
    {
        Util.GlobalVariables.Self.IsPrintSpecialField = true;
        Queue("S1", "C1", "D1", 0, 0);
        Sql("INSERT INTO queue_print VALUES ('S1', '阿莫西林', '感冒', '10', '3', 'H001')");
        using (OnShown<FrmReportSuccess>(Click))
        {
            Submit(kiosk, "C1");
        }
        string ticket = Printed();
        Assert.Contains("排队号：1", ticket);
        Assert.Contains("带药名称：阿莫西林", ticket);
        Assert.Contains("诊断：感冒", ticket);
        // 未执行 is derived: a total of 10 minus 3 executed gives 7.
        Assert.Contains("总次数：10  已执行：3  未执行：7", ticket);
        Assert.Contains("患者ID：H001", ticket);
    }

    [Fact]
    public void PrinterFaultsRefuseTheLookupAndTheCheckIn()
    {
        Queue("S1", "C1", "D1", 0, 0);
        Queue("S2", "C1", "D2", 2, 1);
        // The kiosk reads the printer state from this file. Values 56 and 8 each refuse with their
        // own message, while 24 lets the lookup through.
        File.WriteAllText(Device("printer-status"), "56");
        Submit(kiosk, "C1");
        Assert.Equal("打印机无纸,请联系管理员添加纸后操作", kiosk.txtMsg.Text);
        File.WriteAllText(Device("printer-status"), "8");
        Submit(kiosk, "C1");
        Assert.Equal("打印机其他异常,请联系管理员对打印机复位", kiosk.txtMsg.Text);

        File.WriteAllText(Device("printer-status"), "24");
        var refusals = new List<string>();
        using (OnShown<FrmReportMessge>(m =>
        {
            foreach (string status in new[] { "56", "8" })
            {
                // The same states also refuse a row's check-in, checked when the button is
                // pressed.
                File.WriteAllText(Device("printer-status"), status);
                Click(Find<Button>(m, b => b.Text == "点击报到"));
                refusals.Add(m.txtMsg.Text);
            }
            // Checked in at another kiosk meanwhile: the server refuses, and no ticket prints.
            File.WriteAllText(Device("printer-status"), "24");
            Sql("UPDATE queue SET StateID = 1 WHERE SerialNumber = 'S1'");
            Click(Find<Button>(m, b => b.Text == "点击报到"));
            refusals.Add(m.txtMsg.Text);
            Click(m.Close);
        }))
        {
            Submit(kiosk, "C1");
        }
        Assert.Equal(new[] { "打印机无纸,请联系管理员添加纸后操作", "打印机其他异常,请联系管理员对打印机复位", "该记录不是未报到状态，不能报到" }, refusals);
        // S1 holds only the state the test wrote and S2 keeps its seeded 2, so no refusal changed
        // a record, and nothing printed.
        Assert.Equal(new[] { "1|2" }, Rows("SELECT StateID, (SELECT StateID FROM queue WHERE SerialNumber = 'S2') FROM queue WHERE SerialNumber = 'S1'"));
        Assert.Equal(string.Empty, Printed());
    }
}
