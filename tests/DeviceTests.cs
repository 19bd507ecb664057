using System.IO;
using System.Threading;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Self.solvofen;
using NORTATRO.PELDEZA.Self.UserControls;
using Xunit;

/// <summary>
/// FrmReportMain's card reader pollers and PIN keypad, with cards put into the device files.
/// </summary>
public class DeviceTests : KioskTest
{
    /// <summary>
    /// The card's messages open (on the kiosk's thread, which the reader hands the card to) and
    /// close by their countdown.
    /// </summary>
    private static FrmReportMessge MessagesOpenAndCloseFor(string cardNo)
    {
        FrmReportMessge messages = null;
        using (OnShown<FrmReportMessge>(m => messages = m.CardNo == cardNo ? m : messages))
        {
            Pump(() => messages != null && !messages.Visible);
        }
        return messages;
    }

    [Fact]
    public void CardReadersOpenThePatientsMessages()
    {
        Queue("S1", "C1", "D1", 1, 1);
        Queue("S2", "C1", "D2", 2, 2);
        Util.GlobalVariables.Self.IsShowSFZReadCard = true;
        // The readers touch the kiosk's controls only on its own thread.
        WithCrossThreadChecks(() =>
        {
            var first = Show(new FrmReportMain());
            File.WriteAllText(Device("sfz"), "C1\n");
            MessagesOpenAndCloseFor("C1");
            Assert.False(File.Exists(Device("sfz")));

            // A closed kiosk reads no more cards.
            first.Close();
            Idle(1000);
            File.WriteAllText(Device("sfz"), "C1\n");
            Idle(1500);
            Assert.True(File.Exists(Device("sfz")));

            Util.GlobalVariables.Self.IsShowSFZReadCard = false;
            Util.GlobalVariables.Self.Use_V81_Reader_Model = true;
            Util.GlobalVariables.Self.IsShowReadCard_Common_v8_1 = true;
            var kiosk = Show(new FrmReportMain());
            File.WriteAllText(Device("v81-common"), "|张三");
            Pump(() => kiosk.txtMsg.Text == "读取的卡为空值");
        });
    }

    [Fact]
    public void HealthCodesOpenEachPatientsMessagesInTurn()
    {
        Queue("S1", "C1", "D1", 1, 1);
        Queue("S2", "C1", "D2", 2, 2);
        Queue("T1", "C2", "D1", 1, 3, "李四");
        Queue("T2", "C2", "D2", 2, 4, "李四");
        File.WriteAllText(Device("ehcodes"), "777 C1\n888 C2\n");
        Util.GlobalVariables.Self.IsShowEHReadCard = true;
        var box = Field<NumberPad>(Show(new FrmReportMain()), "numberPad_GZ1").maskTextBox1;
        // The scanner types each code into the number pad's box.
        box.Text += "777";
        MessagesOpenAndCloseFor("C1");
        box.Text += "888";
        MessagesOpenAndCloseFor("C2");
    }

    [Fact]
    public void KeypadEntrySubmitsTheTypedNumber()
    {
        Queue("S1", "12", "D1", 1, 1);
        Queue("S2", "12", "D2", 2, 2);
        var kiosk = Show(new FrmReportMain());
        PressKeys(kiosk, "31 32 0D");
        var messages = MessagesOpenAndCloseFor("12");
        // The countdown that closed the list stops with it.
        Idle(1500);
        Assert.Equal(0, messages.CloseTime);

        // Esc clears what was typed, with no lookup.
        PressKeys(kiosk, "39 39 1B");
        Pump(() => File.ReadAllText(Device("keys")) == "" && Field<NumberPad>(kiosk, "numberPad_GZ1").maskTextBox1.Text == "");
        Assert.Equal("", kiosk.txtMsg.Text);
    }

    [Fact]
    public void InsuranceCardLineWithFewerThanFourFieldsSubmitsNothing()
    {
        Queue("S1", "C4", "D1", 1, 1);
        Queue("S2", "C4", "D2", 2, 2);
        Util.GlobalVariables.Self.IsShowYBKReadCard = true;
        Show(new FrmReportMain());
        bool opened = false;
        using (OnShown<FrmReportMessge>(m => opened = true))
        {
            File.WriteAllText(Device("ybk"), "a|b|C4");
            Pump(() => !File.Exists(Device("ybk")));
            Idle(1500);
        }
        Assert.False(opened);

        File.WriteAllText(Device("ybk"), "a|b|c|C4|e");
        MessagesOpenAndCloseFor("C4");
    }
}
