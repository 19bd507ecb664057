using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using NORTATRO.PELDEZA.Self.Client.TakeNumber;
using NORTATRO.PELDEZA.Self.HelpClient;
using Xunit;

/// <summary>
/// The take-number kiosk and the pharmacy call service.
/// </summary>
public class ServiceTests : KioskTest
{
    [Fact]
    public void TakeNumberShowsThePatientOfAKnownCard()
    {
        Sql("INSERT INTO data_exchange_pati VALUES ('P1', '王五', 'C1')");
        var kiosk = Show(new FrmTakeNumberByReadCard());
        string shown = null;
        using (OnShown<FrmTakeNumberMessge>(f => { shown = f.labInfo.Text; Click(f); }))
        {
            Submit(kiosk, "C1");
        }
        Assert.Contains("王五", shown);
        Assert.Contains("P1", shown);

        PressKeys(kiosk, "34 30 34 0D");
        Wait(() => kiosk.txtMsg.Text == "卡号没有查询到有效信息，不能操作取号！");
    }

    [Fact]
    public void PharmacyCallsEachWaitingPatientOnce()
    {
        Sql("INSERT INTO drug_state (PatiId, RoomId) VALUES ('P1', 'R1'), ('P2', 'R2')");
        string log = Device("standin-calls.log");
        // The web service proxy starts the web server's runtime, which in the test host (unlike in
        // the program) puts a web configuration in place of this one; it is started first and undone.
        var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        object config = configSystem.GetValue(null);
        RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
        configSystem.SetValue(null, config);
        Show(new PharmacySelefHelpClient());
        Pump(() => Rows("SELECT PatiId FROM drug_state WHERE Called = 0").Count == 0 && File.Exists(log) && File.ReadAllLines(log).Length == 2, 15000);
        Idle(4000);
        Assert.Equal(new[] { "TestDoCall P1 R1 D9 Call", "TestDoCall P2 R2 D9 Call" }, File.ReadAllLines(log).OrderBy(l => l));
    }
}
