/*
 * Runs as a tray window that polls for patients and calls them out. ProcessTimer fetches waiting
 * patients through DrugStateBFL into DrugStateMsgList; RequestTimer records each one in
 * ProcessMsgList and starts a thread that calls it and marks it called; ClearProcessTimer drops
 * records five or more minutes old, after which that patient can be fetched again. All three are
 * Windows Forms timers, so both lists are only touched on the UI thread. Loading the form also
 * registers the program to start at logon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Self.PELDEZACallService;
using NORTATRO.PELDEZA.Client.BFL;
using System.Threading;
using NORTATRO.PELDEZA.Model;
using NORTATRO.PELDEZA.Model.PharmacySelf;
using NORTATRO.PELDEZA.Client.Common;

namespace NORTATRO.PELDEZA.Self.HelpClient
{
    public partial class PharmacySelefHelpClient : Form
    {
        PELDEZACallService.PELDEZACallService ser = new PELDEZACallService.PELDEZACallService();
        NORTATRO.PELDEZA.Client.BFL.DrugStateBFL oDrugStateBFL = new Client.BFL.DrugStateBFL();
        /// <summary>
        /// Intervals are in milliseconds: 3000 is three seconds and 300000 is five minutes.
        /// </summary>
        System.Windows.Forms.Timer RequestTimer = new System.Windows.Forms.Timer() { Interval = 3000 };
        System.Windows.Forms.Timer ProcessTimer = new System.Windows.Forms.Timer() { Interval = 3000 };
        System.Windows.Forms.Timer ClearProcessTimer = new System.Windows.Forms.Timer() { Interval = 300000 };
        /// <summary>
        /// Patients fetched but not yet called; filled by ProcessTimer_Tick and drained by
        /// RequestTimer_Tick.
        /// </summary>
        List<NORTATRO.PELDEZA.Model.PharmacySelf.DrugState> DrugStateMsgList = new List<Model.PharmacySelf.DrugState>();
        List<ProcessMsg> ProcessMsgList = new List<ProcessMsg>();

        public PharmacySelefHelpClient()
        {
            InitializeComponent();
        }

        private void PharmacySelefHelpClient_Load(object sender, EventArgs e)
        {
            //...每隔3秒检查一次消息，发送请求
            RequestTimer.Tick += RequestTimer_Tick;
            RequestTimer.Enabled = true;
            RequestTimer.Start();
            //...每隔3秒从云服务器获取数据
            ProcessTimer.Tick += ProcessTimer_Tick;
            ProcessTimer.Enabled = true;
            ProcessTimer.Start();
            //...每隔5分钟清理5分钟之前的处理过的请求消息
            ClearProcessTimer.Tick += ClearProcessTimer_Tick;
            ClearProcessTimer.Enabled = true;
            ClearProcessTimer.Start();

            StartUp("1");
        }

        /// <summary>
        /// Flag "1" writes the current user's Run entry, and any other value deletes it. The value
        /// name is the last folder of the startup path: a program in D:\Kiosk\Pharm is stored as
        /// Pharm, pointing to D:\Kiosk\Pharm\PharmacySelfHelp.exe.
        /// </summary>
        private void StartUp(string flag)
        {
            string appPath = Application.StartupPath;
            string name = appPath.Substring(appPath.LastIndexOf('\\') + 1);
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            if (flag.Equals("1"))
            {
                if (key == null)
                {
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                }
                key.SetValue(name, appPath + "\\PharmacySelfHelp.exe");
            }
            else
            {
                if (key != null)
                {
                    key.DeleteValue(name, false);
                }
            }
            if (key != null)
            {
                key.Close();
            }
        }

        /// <summary>
        /// Because this runs every five minutes and removes only records five or more minutes old,
        /// a record survives between five and ten minutes. ToList copies the matches first, so
        /// removing them does not change the list being enumerated.
        /// </summary>
        private void ClearProcessTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                var ForRemoveMsg = ProcessMsgList.Where(a => a.ProcessTime <= DateTime.Now.AddMinutes(-5)).ToList();
                foreach (var msg in ForRemoveMsg)
                {
                    ProcessMsgList.Remove(msg);
                }
            }
            catch (Exception ex)
            {
                Log.Error("定时清理：每隔5分钟清理一次，只保留最近5分钟之内的请求消息:" + ex.ToString());
            }
        }

        /// <summary>
        /// 每隔3秒从云服务器获取要处理的数据
        /// </summary>
        private void ProcessTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //...1、从云服务器获取数据
                // A patient already waiting in DrugStateMsgList is not added a second time.
                DrugStateMsgList.AddRange(oDrugStateBFL.Get().Where(a => !ProcessMsgList.Select(x => x.ProcessMsgId).ToArray().Contains(a.PatiId) && !DrugStateMsgList.Any(x => x.PatiId == a.PatiId)).ToList());
            }
            catch (Exception ex)
            {
                Log.Error("从云服务器获取请求:" + ex.ToString());
            }
        }

        /// <summary>
        /// 每隔3秒检查是否有请求消息
        /// </summary>
        private void RequestTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                List<NORTATRO.PELDEZA.Model.PharmacySelf.DrugState> stateList = new List<Model.PharmacySelf.DrugState>();
                // Iterates over a copy so that removing each handled patient from DrugStateMsgList
                // inside the loop is allowed.
                stateList.AddRange(DrugStateMsgList);
                foreach (NORTATRO.PELDEZA.Model.PharmacySelf.DrugState msg in stateList)
                {
                    // A skipped patient stays in DrugStateMsgList and is checked again on the next
                    // tick.
                    if (ProcessMsgList.Where(a => a.ProcessMsgId == msg.PatiId).Count() > 0)
                    {
                        continue;
                    }

                    // C# 5 gives each foreach iteration its own msg, so each thread calls its own
                    // patient. A failed call is logged; the patient stays uncalled and is fetched
                    // again once the cleanup drops its entry.
                    Thread t = new Thread(() =>
                    {
                        try
                        {
                            ser.TestDoCall(msg.PatiId, msg.RoomId, Util.GlobalVariables.Self.DrugDoctorId, "Call");
                            oDrugStateBFL.Call(msg.PatiId);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("呼叫患者" + msg.PatiId + "失败:" + ex.ToString());
                        }
                    });
                    //...分配请求号
                    ProcessMsgList.Add(new ProcessMsg()
                    {
                        ProcessMsgId = msg.PatiId,
                        ProcessTime = DateTime.Now
                    });
                    // The patient is recorded and dequeued before the thread starts, so later
                    // ticks and fetches skip it even while its call is still running.
                    DrugStateMsgList.Remove(msg);
                    t.Start();
                    // Sleeps on the UI thread 100 ms per patient, spacing the calls out; ten
                    // queued patients hold the window for about a second.
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other ticks, a failure here is not logged but leaves the Tick
                // handler.
                throw ex;
            }
        }

        /// <summary>
        /// Ends the process with exit code 0, which also stops the timers and any call threads
        /// still running.
        /// </summary>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void PharmacySelefHelpClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user just hides the window; a logoff, shutdown or other close
            // goes ahead. The tray menu's Exit ends the process through Environment.Exit, which
            // does not raise FormClosing.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            e.Cancel = true;
            this.Visible = false;
        }

        private void PharmacySelefHelpClient_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
            }
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click restores the window and keeps it on top; the right button opens the
            // Exit menu attached to the icon.
            if (e.Button == MouseButtons.Left)
            {
                this.Visible = true;
                this.TopMost = true;
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }
    }
    /// <summary>
    /// One called patient: ProcessMsgId holds the DrugState PatiId, and ProcessTime holds when its
    /// call thread was started.
    /// </summary>
    public class ProcessMsg
    {
        public string ProcessMsgId { get; set; }
        public DateTime? ProcessTime { get; set; }
    }
}
