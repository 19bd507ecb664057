using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;
using NORTATRO.PELDEZA.Self.UserControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a clean database and devices folder for each test, settings from the
/// tests' App.config, and ways to drive the forms on the test thread.
/// </summary>
public abstract class KioskTest
{
    protected static readonly string Devices = Environment.GetEnvironmentVariable("PELDEZA_DEVICES");

    protected KioskTest()
    {
        Util.GlobalVariables.Self = new Util.GlobalVariables();
        Sql("DELETE FROM queue; DELETE FROM his_queue; DELETE FROM queue_print; DELETE FROM data_exchange_pati; DELETE FROM drug_state");
        Directory.CreateDirectory(Devices);
        foreach (string file in Directory.GetFiles(Devices))
        {
            File.Delete(file);
        }
    }

    protected static void Sql(string sql, params object[] values)
    {
        using (var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["PELDEZA"].ConnectionString))
        {
            conn.Open();
            var cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            cmd.ExecuteNonQuery();
        }
    }

    protected static List<string> Rows(string sql)
    {
        var rows = new List<string>();
        using (var conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["PELDEZA"].ConnectionString))
        {
            conn.Open();
            using (var reader = new MySqlCommand(sql, conn).ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                }
            }
        }
        return rows;
    }

    /// <summary>
    /// A queue record of patient 张三 (or name) with that card, department, state and order.
    /// </summary>
    protected static void Queue(string serial, string card, string dep, int state, int order, string name = "张三")
    {
        Sql("INSERT INTO queue (SerialNumber, PatiInfoID, PatiInfoName, DepartmentID, DepartmentName, RoomName, DoctorName, StateID, QueueOrder) VALUES (@p0, @p1, @p2, @p3, @p4, '3诊室', '李医生', @p5, @p6)",
            serial, card, name, dep, dep == "D1" ? "内科" : "外科", state, order);
    }

    protected static string Device(string name)
    {
        return Path.Combine(Devices, name);
    }

    protected static string Printed()
    {
        return File.Exists(Device("printer.out")) ? File.ReadAllText(Device("printer.out")) : string.Empty;
    }

    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>
    /// Clicks a control as a touch would.
    /// </summary>
    protected static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }

    protected static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c as T, Find(c, match) }).FirstOrDefault(c => c != null && match(c));
    }

    /// <summary>
    /// Runs the message loop until the condition holds; fails after ten seconds. A card that a
    /// reader hands to a kiosk is taken in here, as the kiosk's dialogs run on this thread.
    /// </summary>
    protected static void Pump(Func<bool> until, int milliseconds = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!until() && watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(until(), "timed out waiting");
    }

    /// <summary>
    /// Runs the message loop for that long.
    /// </summary>
    protected static void Idle(int milliseconds)
    {
        var watch = Stopwatch.StartNew();
        Pump(() => watch.ElapsedMilliseconds >= milliseconds);
    }

    /// <summary>
    /// Hands every form of type T, once it shows (also inside another form's ShowDialog), to handle.
    /// </summary>
    protected static System.Windows.Forms.Timer OnShown<T>(Action<T> handle) where T : Form
    {
        var handled = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible && handled.Add(f)).ToList())
            {
                handle(form);
            }
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Whether the window system lets touches reach the form (a dialog disables it while open).
    /// </summary>
    protected static bool TakesInput(Form form)
    {
        return (bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { form.Handle });
    }

    /// <summary>
    /// Runs run with cross-thread checks on, so a reader that touches a kiosk's controls off its
    /// thread throws; they are off again afterwards.
    /// </summary>
    protected static void WithCrossThreadChecks(Action run)
    {
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            run();
        }
        finally
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }
    }

    private static readonly List<Form> shown = new List<Form>();

    protected static T Show<T>(T form) where T : Form
    {
        shown.Add(form);
        form.Show();
        Pump(() => form.Visible);
        return form;
    }

    /// <summary>
    /// Types the card number on the form's number pad and presses 确定.
    /// </summary>
    protected static void Submit(Form kiosk, string cardNo)
    {
        var pad = Field<NumberPad>(kiosk, "numberPad_GZ1");
        pad.maskTextBox1.Text = cardNo;
        Click(Find<Button>(pad, b => b.Text == "确定"));
    }

    /// <summary>
    /// Presses the keys (codes such as "31 32 0D") on the PIN keypad. Every kiosk shown so far runs
    /// its own keypad loop, as its Load starts one; the loops of the others are stopped first, so
    /// that each key reaches this kiosk.
    /// </summary>
    protected static void PressKeys(Form kiosk, string codes)
    {
        foreach (Form other in shown.Where(f => f != kiosk))
        {
            (other.GetType().GetField("_listeningPasscode", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(other) as Thread)?.Abort();
        }
        File.WriteAllText(Device("keys"), codes);
    }
}
