using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Self.Client.TakeNumber;
using NORTATRO.PELDEZA.Self.HelpClient;
using NORTATRO.PELDEZA.Self.PELDEZACallService;
using NORTATRO.PELDEZA.Self.UserControls;
using Xunit;

/// <summary>
/// The take-number kiosk and the pharmacy call service.
/// </summary>
public class ServiceTests : KioskTest
{
    [Fact]
    public void TakeNumberShowsThePatientOfAKnownCard()
    {
        Sql("INSERT INTO data_exchange_pati VALUES ('P1', '王五', 'C1'), ('P2', '李四', 'C2')");
        File.WriteAllText(Device("ehcodes"), "888 C2\n777 C1\n");
        Util.GlobalVariables.Self.IsShowEHReadCard = true;
        var kiosk = Show(new FrmTakeNumberByReadCard());
        var shown = new List<string>();
        // The readers touch the kiosk's controls only on its own thread.
        WithCrossThreadChecks(() =>
        {
            using (OnShown<FrmTakeNumberMessge>(f => { shown.Add(f.labInfo.Text); Click(f); }))
            {
                Submit(kiosk, "C1");
                // The scanner types each health code into the number pad's box.
                var box = Field<NumberPad>(kiosk, "numberPad_GZ1").maskTextBox1;
                box.Text += "888";
                Pump(() => shown.Count == 2);
                box.Text += "777";
                Pump(() => shown.Count == 3);
            }
        });
        Assert.Contains("王五", shown[0]);
        Assert.Contains("P1", shown[0]);
        Assert.Contains("李四", shown[1]);
        Assert.Contains("王五", shown[2]);

        PressKeys(kiosk, "34 30 34 0D");
        Pump(() => kiosk.txtMsg.Text == "卡号没有查询到有效信息，不能操作取号！");
    }

    private static void Tick(PharmacySelefHelpClient service, string timer)
    {
        typeof(PharmacySelefHelpClient).GetMethod(timer + "_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void PharmacyCallsEachWaitingPatientOnce()
    {
        string log = Device("standin-calls.log");
        // The web service proxy starts the web server's runtime, which in the test host (unlike in
        // the program) puts a web configuration in place of this one; it is started first and undone.
        var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        object config = configSystem.GetValue(null);
        RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
        configSystem.SetValue(null, config);

        // Timer by timer: a patient fetched twice before the call is called once, also after the
        // cleanup; a call service that is down, and a shutdown, do not end the service.
        var service = new PharmacySelefHelpClient();
        Sql("INSERT INTO drug_state (PatiId, RoomId) VALUES ('P3', 'R3')");
        Tick(service, "ProcessTimer");
        Tick(service, "ProcessTimer");
        Tick(service, "RequestTimer");
        Pump(() => Rows("SELECT PatiId FROM drug_state WHERE Called = 0").Count == 0);
        Field<List<ProcessMsg>>(service, "ProcessMsgList").ForEach(m => m.ProcessTime = DateTime.Now.AddMinutes(-10));
        Tick(service, "ClearProcessTimer");
        Tick(service, "RequestTimer");
        Idle(1000);
        Assert.Equal(new[] { "TestDoCall P3 R3 D9 Call" }, File.ReadAllLines(log));

        string errors = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Error.log");
        File.Delete(errors);
        Field<PELDEZACallService>(service, "ser").Url = "http://127.0.0.1:1/PELDEZACallService.asmx";
        Sql("INSERT INTO drug_state (PatiId, RoomId) VALUES ('P4', 'R4')");
        Tick(service, "ProcessTimer");
        Tick(service, "RequestTimer");
        Pump(() => File.Exists(errors) && File.ReadAllText(errors).Contains("呼叫患者P4失败"));
        var shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
        typeof(Form).GetMethod("OnFormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { shutdown });
        Assert.False(shutdown.Cancel);
        Sql("DELETE FROM drug_state");
        File.Delete(log);

        Sql("INSERT INTO drug_state (PatiId, RoomId) VALUES ('P1', 'R1'), ('P2', 'R2')");
        Show(new PharmacySelefHelpClient());
        Pump(() => Rows("SELECT PatiId FROM drug_state WHERE Called = 0").Count == 0 && File.Exists(log) && File.ReadAllLines(log).Length == 2, 15000);
        Idle(4000);
        Assert.Equal(new[] { "TestDoCall P1 R1 D9 Call", "TestDoCall P2 R2 D9 Call" }, File.ReadAllLines(log).OrderBy(l => l));
    }
}
