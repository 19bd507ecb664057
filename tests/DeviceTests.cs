using System.IO;
using System.Linq;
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
    private static bool MessagesShownFor(string cardNo)
    {
        return Application.OpenForms.OfType<FrmReportMessge>().ToList().Any(m => m.CardNo == cardNo && m.Visible);
    }

    /// <summary>
    /// The card's messages open (on the reader's thread) and close by their countdown.
    /// </summary>
    private static void MessagesOpenAndCloseFor(string cardNo)
    {
        Wait(() => MessagesShownFor(cardNo));
        Wait(() => !MessagesShownFor(cardNo));
    }

    [Fact]
    public void CardReadersOpenThePatientsMessages()
    {
        Queue("S1", "C1", "D1", 1, 1);
        Queue("S2", "C1", "D2", 2, 2);
        Util.GlobalVariables.Self.IsShowSFZReadCard = true;
        Show(new FrmReportMain());
        File.WriteAllText(Device("sfz"), "C1\n");
        MessagesOpenAndCloseFor("C1");
        Assert.False(File.Exists(Device("sfz")));

        Util.GlobalVariables.Self.IsShowSFZReadCard = false;
        Util.GlobalVariables.Self.Use_V81_Reader_Model = true;
        Util.GlobalVariables.Self.IsShowReadCard_Common_v8_1 = true;
        var kiosk = Show(new FrmReportMain());
        File.WriteAllText(Device("v81-common"), "|张三");
        Wait(() => kiosk.txtMsg.Text == "读取的卡为空值");
    }

    [Fact]
    public void KeypadEntrySubmitsTheTypedNumber()
    {
        Queue("S1", "12", "D1", 1, 1);
        Queue("S2", "12", "D2", 2, 2);
        var kiosk = Show(new FrmReportMain());
        PressKeys(kiosk, "31 32 0D");
        MessagesOpenAndCloseFor("12");

        // Esc clears what was typed, with no lookup.
        PressKeys(kiosk, "39 39 1B");
        Wait(() => File.ReadAllText(Device("keys")) == "" && Field<NumberPad>(kiosk, "numberPad_GZ1").maskTextBox1.Text == "");
        Assert.Equal("", kiosk.txtMsg.Text);
    }

    [Fact]
    public void InsuranceCardLineWithFewerThanFourFieldsSubmitsNothing()
    {
        Queue("S1", "C4", "D1", 1, 1);
        Queue("S2", "C4", "D2", 2, 2);
        Util.GlobalVariables.Self.IsShowYBKReadCard = true;
        Show(new FrmReportMain());
        File.WriteAllText(Device("ybk"), "a|b|C4");
        Wait(() => !File.Exists(Device("ybk")));
        Thread.Sleep(1500);
        Assert.False(MessagesShownFor("C4"));

        File.WriteAllText(Device("ybk"), "a|b|c|C4|e");
        MessagesOpenAndCloseFor("C4");
    }
}
