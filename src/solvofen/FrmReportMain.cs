/*
 * Check-in kiosk screen that turns a card read or a typed number into a queue request. On load it
 * starts background pollers for the ID-card, sbk, ybk, EH and common readers, plus a loop on the
 * serial PIN pad. Each number they produce goes to Ok_Click, which moves to the UI thread, checks
 * the printer, asks selfBfl.GetSelfQueue for the patient's queue and shows the result dialog. The
 * pollers share _LockReaders and five busy flags, so at most one of them reads at a time. The
 * keypad text box is shared by the keypad loop, the EH poller and Ok_Click.
 */
using NortaLor.Loger;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using NORTATRO.PELDEZA.Client.BFL;
using NORTATRO.PELDEZA.Drive;
using NORTATRO.PELDEZA.Drive.BaseIntf;
using NORTATRO.PELDEZA.Drive.Dev.sbk1;
using NORTATRO.PELDEZA.Drive.Dev.sfz_sz;
using NORTATRO.PELDEZA.Drive.ElectronicHealthCard;
using NORTATRO.PELDEZA.Drive.MELBELIO;
using NORTATRO.PELDEZA.Drive.KMY350X;
using NORTATRO.PELDEZA.Model.Self;
using NORTATRO.PELDEZA.Self.Client;
using NORTATRO.PELDEZA.Self.Help;
using NORTATRO.PELDEZA.Self.UserControls;

namespace NORTATRO.PELDEZA.Self.solvofen
{
    /// <summary>
    /// Borderless and maximized per InitializeComponent. All background reading starts from
    /// FrmReportMain_Load, so no reader is polled before the form loads.
    /// </summary>
    public class FrmReportMain : Form
    {
        /// <summary>
        /// One busy flag per poller: _inCardNo for the ID-card loop (also checked by CardNo), and
        /// _insbkCard, _inybkCard, _inEHCard and _inCommonCard for their same-named loops. The
        /// pollers write them only while holding _LockReaders.
        /// </summary>
        private bool _inCardNo = false;
        private bool _insbkCard = false;
        private bool _inybkCard = false;
        private bool _inEHCard = false;
        private bool _inPasscode = false;
        private bool _inCommonCard = false;
        // Taken with the busy flags, so no two pollers pass their flag checks at once.
        private readonly object _LockReaders = new object();

        /// <summary>
        /// Ok_Click asks this printer for its status before each request; Ok_Click always runs on
        /// the UI thread.
        /// </summary>
        WJPrinter WjPrint = new WJPrinter();
        /// <summary>
        /// Performs the queue lookup for a card number inside Ok_Click.
        /// </summary>
        SelfBFL selfBfl = new SelfBFL();

        private static int _passCodePort = 0;

        /// <summary>
        /// One-shot timer set up in FrmReportMain_Load.
        /// </summary>
        private System.Timers.Timer _clearText = null;

        /// <summary>
        /// Poller threads, each created in ThreadInit only when its IsShow setting is on, so any of
        /// them may stay null.
        /// </summary>
        private Thread _listeningCardNo;
        private Thread _listeningsbkCard;
        private Thread _listeningybkCard;
        private Thread _listeningEHCard;
        private Thread _listeningPasscode;
        private Thread _listeningCommonCard;

        /// <summary>
        /// Runs ClearMemory once; ThreadInit starts it last.
        /// </summary>
        private Thread _clearMemory;

        /// <summary>
        /// Places panel2 halfway across and a fifth of the way down the spare space. For example,
        /// form 1434x830 and panel 1000x600 give left = 0.5*434 = 217 and top = 0.2*230 = 46.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            //居中
            int left = (int)(0.5 * (this.Width - panel2.Width));
            int top = (int)(0.2 * (this.Height - panel2.Height));
            panel2.Location = new Point(left, top);
        }

        private bool _isConnectedServer = false;


        /// <summary>
        /// Forces a full collection, then blocks until the finalizers it queued have run. It does
        /// this once, not in a loop, so the thread that runs it ends right after.
        /// </summary>
        public void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Static, so every instance of the form shares it. Only _listeningCommonCardTimer_Tick
        /// takes it, with a 3000 ms limit, around Init and ReadCard of the common reader.
        /// </summary>
        private static object _LockReadCard = new object();
        /// <summary>
        /// Double-buffered user painting is turned on before InitializeComponent builds the
        /// controls. Then the layout is adjusted from settings and the one-time startup steps run.
        /// A failure in the shortcut or registry step is logged and does not stop the form.
        /// </summary>
        public FrmReportMain()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();

            #region 隐藏文字区域
            // With tips off, label1 and the keypad move to fixed coordinates and the tips text in
            // label3 is hidden.
            if (Util.GlobalVariables.Self.IsShowTips == 0)
            {
                label1.Location = new Point(418, 41);
                numberPad_GZ1.Location = new Point(418, 105);
                label3.Visible = false;
            }
            #endregion

            // With cross-thread checks off, the keypad loop can write the keypad text box from its
            // background thread without an InvalidOperationException.
            if (Util.GlobalVariables.Self.IsDebug)
                Control.CheckForIllegalCrossThreadCalls = false;

            try
            {
                // Places a shortcut to the running executable in the all-users Startup folder.
                // CreateShortcut leaves an existing shortcut untouched and signals failure by
                // returning false, which is ignored here.
                CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), "自助报到机", Application.ExecutablePath);

                Microsoft.Win32.RegistryKey RunKey = Microsoft.Win32.Registry.LocalMachine;
                // CreateSubKey opens the HKLM Run key, or creates it, and returns it writable.
                // This needs write rights on HKLM; without them the exception is caught and logged
                // below.
                Microsoft.Win32.RegistryKey RunKey2 = RunKey.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");

                // Passing false makes a missing value a no-op instead of an exception.
                RunKey2.DeleteValue("NORTATRO_SelfHelpQueue", false);
                RunKey2.Close();
                RunKey.Close();
            }
            catch (Exception ex)
            {
                LogFactory.GetLogger("Error").Error(ex.ToString());
            }
        }

        private void _clearText_Elapsed(object sender, ElapsedEventArgs e) { }

        /// <summary>
        /// Called from FrmReportMain_Load. The readers are created before any poller starts, so the
        /// pollers see them. A reader left null sends its poller down the older driver path. The
        /// common poller is the exception: with no reader it only takes and releases the lock each
        /// pass.
        /// </summary>
        public void ThreadInit()
        {
            if (Util.GlobalVariables.Self.Use_V81_Reader_Model)
            {
                // CreateReader fills each field through ref from the model name in settings.
                ReaderBase.CreateReader(ref oReader_sbk, Util.GlobalVariables.Self.V81_ReaderModelName_For_sbk);
                ReaderBase.CreateReader(ref oReader_ybk, Util.GlobalVariables.Self.V81_ReaderModelName_For_ybk);
                ReaderBase.CreateReader(ref oReader_sfz, Util.GlobalVariables.Self.V81_ReaderModelName_For_sfz);
                ReaderBase.CreateReader(ref oReader_jkm, Util.GlobalVariables.Self.V81_ReaderModelName_For_jkm);
                ReaderBase.CreateReader(ref oReader_Common, Util.GlobalVariables.Self.V81_ReaderModelName_For_Common);
            }

            // Each poller thread starts only when its IsShow flag is set. These are foreground
            // threads that loop until the form is disposed, so closing the kiosk ends them.
            if (Util.GlobalVariables.Self.IsShowSFZReadCard)
            {
                _listeningCardNo = new Thread(new ThreadStart(_listeningCardIdTimer_Tick));
                _listeningCardNo.Start();
            }

            if (Util.GlobalVariables.Self.IsShowSBKReadCard)
            {
                _listeningsbkCard = new Thread(new ThreadStart(_listeningsbkCardTimer_Tick));
                _listeningsbkCard.Start();
            }

            if (Util.GlobalVariables.Self.IsShowYBKReadCard)
            {
                _listeningybkCard = new Thread(new ThreadStart(_listeningybkCardTimer_Tick));
                _listeningybkCard.Start();
            }

            if (Util.GlobalVariables.Self.IsShowEHReadCard)
            {
                _listeningEHCard = new Thread(new ThreadStart(_listeningEHCardTimer_Tick));
                _listeningEHCard.Start();
            }

            if (Util.GlobalVariables.Self.IsShowReadCard_Common_v8_1)
            {
                _listeningCommonCard = new Thread(new ThreadStart(_listeningCommonCardTimer_Tick));
                _listeningCommonCard.Start();
            }

            // The keypad loop and the memory thread start regardless of the IsShow settings.
            _listeningPasscode = new Thread(new ThreadStart(Passcode));
            _listeningPasscode.Start();

            _clearMemory = new Thread(new ThreadStart(ClearMemory));
            _clearMemory.Start();
        }

        /// <summary>
        /// 新的读卡模块v8.1 通用版线程轮询
        /// </summary>
        public void _listeningCommonCardTimer_Tick()
        {
            // One ReaderModel is reused across passes. ReadCard replaces it on each pass that gets
            // the read lock.
            ReaderModel oReaderModel = new ReaderModel();

            while (!IsDisposed)
            {
                if (_inCommonCard == false && Monitor.TryEnter(_LockReaders))
                {
                    string strError = "";
                    try
                    {
                        // Every poller raises all five busy flags before it reads, so the other
                        // pollers skip their pass while this one holds a reader. Each poller
                        // checks only its own flag, with _LockReaders taken, before entering.
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        _inCommonCard = true;

                        // With the v8.1 model off or no common reader, a pass does no reading, but
                        // the flags and _LockReaders are still taken and released.
                        if (Util.GlobalVariables.Self.Use_V81_Reader_Model && oReader_Common != null)
                        {
                            Console.WriteLine("准备读取社保卡或4442卡或身份证基本信息(读卡模块v8.1)");

                            //轮询读卡加锁
                            if (Monitor.TryEnter(_LockReadCard, 3000))
                            {
                                oReader_Common.Init(ref strError, "");
                                oReaderModel = oReader_Common.ReadCard("");
                                Monitor.Exit(_LockReadCard);
                            }
                            // ResultCode 1 is a successful read and -1 is no card or a card in the
                            // wrong slot. Any other code leads to nothing in this pass.
                            if (oReaderModel.ResultCode == 1) //读取成功
                            {
                                Console.WriteLine("社保卡或4442卡或身份证基本信息读取成功！(读卡模块v8.1)" + oReaderModel.Name + ":" + oReaderModel.IDCardNo);
                                // A successful read with an empty IDCardNo shows a message instead
                                // of sending a request. Invoke is needed because this runs on the
                                // poller thread.
                                if (!string.IsNullOrEmpty(oReaderModel.IDCardNo))
                                {
                                    Ok_Click(oReaderModel.IDCardNo);
                                }
                                else
                                {
                                    Invoke(new Action(() => txtMsg.Text = "读取的卡为空值"));
                                }
                            }
                            else if (oReaderModel.ResultCode == -1)
                            {
                                Console.WriteLine("读取卡失败，没有检测到有卡或插卡的位置不对！");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other pollers, this log entry also carries the method's name
                        // from reflection.
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + ex.ToString()));
                    }
                    finally
                    {
                        // The flags are cleared and the lock released in finally, so a reader
                        // that throws still hands the turn back to the others. Until this runs,
                        // every other poller keeps skipping, including while Ok_Click waits on
                        // its result dialog.
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        _inCommonCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                // Each poller sleeps 500 ms between passes, whether or not it got the lock, so
                // each reader is tried about twice a second.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 身份证卡轮询
        /// </summary>
        public void _listeningCardIdTimer_Tick()
        {
            while (!IsDisposed)
            {
                if (_inCardNo == false && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        _inCommonCard = true;

                        // Uses YinanCardReader when the v8.1 model is off or oReader_sfz is null,
                        // and oReader_sfz otherwise.
                        if (!Util.GlobalVariables.Self.Use_V81_Reader_Model || oReader_sfz == null)
                        {
                            Console.WriteLine("准备读取身份证基本信息");

                            YinanCardReader.PERSONINFOW pinfo = new YinanCardReader.PERSONINFOW();
                            string retMsg = string.Empty;

                            YinanCardReader reader = new YinanCardReader();
                            // Only pinfo.cardId is checked below, not retMsg, so any read that
                            // leaves cardId empty counts as no card.
                            reader.ReadCard(out pinfo, out retMsg, 1001);

                            if (!string.IsNullOrEmpty(pinfo.cardId))
                            {
                                Console.WriteLine("身份证基本信息读取成功！" + pinfo.cardId);
                                Ok_Click(pinfo.cardId);
                            }
                        }
                        else
                        {
                            Console.WriteLine("准备读取身份证基本信息(读卡模块v8.1)");

                            ReaderModel oReaderModel = oReader_sfz.ReadCard("");
                            // Only ResultCode 1 leads to a request. Unlike the common poller, this
                            // path sends IDCardNo to Ok_Click without checking it for empty.
                            if (oReaderModel.ResultCode == 1)//读取成功
                            {
                                Console.WriteLine("身份证基本信息读取成功！(读卡模块v8.1)" + oReaderModel.IDCardNo);
                                Ok_Click(oReaderModel.IDCardNo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + ex.ToString()));
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        _inCommonCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 社保卡轮询
        /// </summary>
        public void _listeningsbkCardTimer_Tick()
        {
            while (!IsDisposed)
            {
                if (_insbkCard == false && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        _inCommonCard = true;

                        // The older sbkReader returns the card number as a plain string, which is
                        // sent as is when non-empty.
                        if (!Util.GlobalVariables.Self.Use_V81_Reader_Model || oReader_sbk == null)
                        {
                            Console.WriteLine("准备读取社保卡内基本信息");
                            sbkReader sbk = new sbkReader();
                            string strOut = sbk.ReadCard();
                            if (!string.IsNullOrEmpty(strOut))
                            {
                                Console.WriteLine("读取社保卡内基本信息成功！" + strOut);
                                Ok_Click(strOut);
                            }
                        }
                        else
                        {
                            Console.WriteLine("准备读取社保卡内基本信息(读卡模块v8.1)");

                            ReaderModel oReaderModel = oReader_sbk.ReadCard("");
                            if (oReaderModel.ResultCode == 1)//读取成功
                            {
                                Console.WriteLine("读取社保卡内基本信息成功！(读卡模块v8.1)" + oReaderModel.IDCardNo);
                                Ok_Click(oReaderModel.IDCardNo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + ex.ToString()));
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        _inCommonCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 医保卡轮询
        /// </summary>
        public void _listeningybkCardTimer_Tick()
        {
            while (!IsDisposed)
            {
                if (_inybkCard == false && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        _inCommonCard = true;

                        // The older Mwic_32_Dev path returns a '|'-separated record, of which only
                        // one field is used.
                        if (!Util.GlobalVariables.Self.Use_V81_Reader_Model || oReader_ybk == null)
                        {
                            Console.WriteLine("准备读取医保卡内基本信息");
                            Mwic_32_Dev ybk = new Mwic_32_Dev();
                            string strOut = ybk.ReadCardInfo();
                            if (!string.IsNullOrEmpty(strOut))
                            {
                                Console.WriteLine("读取医保卡内基本信息成功！" + strOut);
                                // Keeps the fourth field as the card number: "a|b|c|D|e" yields
                                // "D". A record with fewer than four fields throws here, and the
                                // catch logs it.
                                strOut = strOut.Split('|')[3];

                                Console.WriteLine("医保卡读取成功！卡号为：" + strOut);
                                Ok_Click(strOut);
                            }
                        }
                        else
                        {
                            Console.WriteLine("准备读取医保卡内基本信息(读卡模块v8.1)");

                            ReaderModel oReaderModel = oReader_ybk.ReadCard("");
                            if (oReaderModel.ResultCode == 1)//读取成功
                            {
                                Console.WriteLine("读取医保卡内基本信息成功！(读卡模块v8.1)" + oReaderModel.IDCardNo);
                                Ok_Click(oReaderModel.IDCardNo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + ex.ToString()));
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        _inCommonCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 电子健康码轮询
        /// </summary>
        public void _listeningEHCardTimer_Tick()
        {
            while (!IsDisposed)
            {
                if (_inEHCard == false && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        _inCommonCard = true;

                        // Reads the keypad text box from this background thread and acts only when
                        // it is non-empty. The text itself is sent as the scan data, and a code that
                        // was submitted is cleared from the box for the next scan.
                        string strCard = numberPad_GZ1.maskTextBox1.Text;
                        if (strCard.Length > 0)
                        {
                            // When decoding returns nothing, the text stays in the box, so the
                            // same input is tried again on the next 500 ms pass.
                            if (!Util.GlobalVariables.Self.Use_V81_Reader_Model || oReader_jkm == null)
                            {
                                Console.WriteLine("准备读取电子健康码内基本信息");
                                ElectronicHealthCard ehc = new ElectronicHealthCard();
                                string strEHCardNo = ehc.getCardNo(strCard);
                                if (!string.IsNullOrEmpty(strEHCardNo))
                                {
                                    Console.WriteLine("读取电子健康码内基本信息成功！" + strEHCardNo);
                                    Ok_Click(strEHCardNo);
                                    Invoke(new Action(() => numberPad_GZ1.maskTextBox1.Text = string.Empty));
                                }
                            }
                            else
                            {
                                Console.WriteLine("准备读取电子健康码内基本信息(读卡模块v8.1)");

                                // In the v8.1 path the typed or scanned text is passed to
                                // ReadCard. The other readers are given an empty string.
                                ReaderModel oReaderModel = oReader_jkm.ReadCard(strCard);
                                if (oReaderModel.ResultCode == 1)//读取成功
                                {
                                    Console.WriteLine("读取电子健康码内基本信息成功！！(读卡模块v8.1)卡号为：" + oReaderModel.IDCardNo);
                                    Ok_Click(oReaderModel.IDCardNo);
                                    Invoke(new Action(() => numberPad_GZ1.maskTextBox1.Text = string.Empty));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + ex.ToString()));
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        _inCommonCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Creates the directory when it is missing. It writes a .lnk through the Windows Script
        /// Host COM object only if no shortcut of that name exists yet, so an existing shortcut's
        /// settings are never updated. Any exception, such as missing rights, returns false instead
        /// of propagating.
        /// </summary>
        public static bool CreateShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // The shortcut file is the given name plus ".lnk" inside directory; name A gives
                // A.lnk.
                string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));

                if (!System.IO.File.Exists(shortcutPath))
                {
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)(shell.CreateShortcut(shortcutPath));
                    shortcut.TargetPath = targetPath;
                    // The working directory is the folder that holds the target.
                    shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
                    shortcut.WindowStyle = 1;
                    shortcut.Description = description;
                    // The icon falls back to the target's own icon when none is given.
                    shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;
                    shortcut.Save();
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Removes the .lnk of the same name from directory. A missing directory or file is a
        /// no-op.
        /// </summary>
        private void DeleteShortcut(string directory, string shortcutName, string targetPath)
        {
            if (!Directory.Exists(directory)) return;

            string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            if (System.IO.File.Exists(shortcutPath))
            {
                File.Delete(shortcutPath);
            }
        }

        /// <summary>
        /// Loop that tries the ybk reader first and the DC_SSSE32 sbk reader second in the same
        /// pass. It checks _inCardNo and takes _LockReaders like the pollers but sets no busy
        /// flags, so the lock alone keeps it apart from them.
        /// </summary>
        public void CardNo()
        {
            Console.WriteLine("CardNo");
            while (!IsDisposed)
            {
                if (_inCardNo == false && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        Console.WriteLine("准备读取医保卡内基本信息");
                        Mwic_32_Dev ybk = new Mwic_32_Dev();
                        string strOut = ybk.ReadCardInfo();
                        // An empty ybk result falls through to the sbk reader in the same pass.
                        if (!string.IsNullOrEmpty(strOut))
                        {
                            Console.WriteLine("医保卡读取成功！解密后为：" + strOut);
                            strOut = strOut.Split('|')[3];

                            Console.WriteLine("医保卡读取成功！卡号为：" + strOut);
                            Ok_Click(strOut);
                        }
                        else
                        {
                            Console.WriteLine("准备读取社保卡内基本信息");
                            StringBuilder aae036 = new StringBuilder(2048);//社会保障卡卡号/个人编号
                            StringBuilder aaz500 = new StringBuilder(2048);

                            StringBuilder sb = new StringBuilder(2048);
                            // The three 2048-character buffers receive the reader's outputs.
                            // aae036 carries the XML that holds the card number, parsed below.
                            if (NORTATRO.PELDEZA.Drive.DC_SSSE32.DC_SSSE32_Dev.ReadCardInfo(aae036, aaz500, sb, "AUTO"))
                            {
                                strOut = aae036.ToString();
                                Console.WriteLine("社保卡内基本信息1：" + strOut);
                                Console.WriteLine("社保卡内基本信息2：" + aaz500.ToString());

                                XmlDocument xmldoc = new XmlDocument();

                                // The root element's "1001" tags are renamed "c"; a value holding
                                // 1001 stays as it is. After this the document must have a root
                                // element named "c" or SelectSingleNode returns null and the loop
                                // throws.
                                strOut = strOut.Replace("<1001", "<c").Replace("</1001", "</c");
                                xmldoc.LoadXml(strOut);
                                XmlNodeList xnlist = xmldoc.SelectSingleNode("c").ChildNodes;
                                // Only the first child named 卡号 is used, and its first child
                                // node's value is taken as its text. If no child has that name,
                                // this pass sends no request.
                                foreach (XmlNode node in xnlist)
                                {
                                    if (node.Name == "卡号")
                                    {
                                        strOut = node.FirstChild.Value;
                                        Console.WriteLine("社保卡读取成功！卡号为：" + strOut);
                                        Ok_Click(strOut);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFactory.GetLogger("Error").Error(("发生错误时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine
                                + "错误内容:" + ex.ToString()));
                    }
                    finally
                    {
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        #region 密码键盘
        /// <summary>
        /// Keypad loop on the serial PIN pad. The outer loop opens the port when PortStatus is
        /// false and sends KeyboardControl(2). The inner loop polls ScoutKeyPress while the port
        /// stays open; Enter and Esc close it. On an exception the port is closed and the outer
        /// loop starts over.
        /// </summary>
        public void Passcode()
        {
            while (!IsDisposed)
            {
                try
                {
                    if (KMY350X_Dev.PortStatus == false)
                        KMY350X_Dev.OpenPort(1, 9600);//1为COM1

                    KMY350X_Dev.KeyboardControl(2);
                    while (KMY350X_Dev.PortStatus && !IsDisposed)
                    {
                        StringBuilder sb = new StringBuilder();
                        // Only a 0 result is decoded; any other result is polled again at once.
                        if (KMY350X_Dev.ScoutKeyPress(sb) == 0)
                        {
                            // A key arrives as two hex digits: "35" parses to 0x35 and appends
                            // "5". Any other length becomes "00", which matches no case and is
                            // ignored.
                            byte b = Convert.ToByte(sb.ToString().Length == 2 ? sb.ToString() : "00", 16);

                            switch (b)
                            {
                                case 0x30://0
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "0";
                                        break;
                                    }
                                case 0x31://1
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "1";
                                        break;
                                    }
                                case 0x32://2
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "2";
                                        break;
                                    }
                                case 0x33://3
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "3";
                                        break;
                                    }
                                case 0x34://4
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "4";
                                        break;
                                    }
                                case 0x35://5
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "5";
                                        break;
                                    }
                                case 0x36://6
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "6";
                                        break;
                                    }
                                case 0x37://7
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "7";
                                        break;
                                    }
                                case 0x38://8
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "8";
                                        break;
                                    }
                                case 0x39://9
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += "9";
                                        break;
                                    }
                                // Clears the whole entry, not one character.
                                case 0x08://退格键
                                    {
                                        numberPad_GZ1.maskTextBox1.Text = string.Empty;
                                        break;
                                    }
                                case 0x2E://.
                                    {
                                        numberPad_GZ1.maskTextBox1.Text += ".";
                                        break;
                                    }
                                // Closes the port before calling Ok_Click, so no keys are read
                                // while the request and its dialog are pending. The outer loop
                                // reopens the port afterwards. The entry is not cleared in this
                                // case.
                                case 0x0D://确定按钮
                                    {
                                        KMY350X_Dev.KeyboardControl(1);
                                        KMY350X_Dev.ClosePort();
                                        Ok_Click(numberPad_GZ1.maskTextBox1.Text);
                                        numberPad_GZ1.SetFocus(0);
                                        break;
                                    }
                                // Keys 0x21 and 0x22 are read and dropped.
                                case 0x21:
                                    {
                                        break;
                                    }
                                case 0x22:
                                    {
                                        break;
                                    }
                                // Esc closes the port and clears the entry without sending a
                                // request.
                                case 0x1b:
                                    {
                                        KMY350X_Dev.KeyboardControl(1);
                                        KMY350X_Dev.ClosePort();
                                        numberPad_GZ1.maskTextBox1.Text = string.Empty;
                                        numberPad_GZ1.SetFocus(0);
                                        break;
                                    }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogFactory.GetLogger("Error").Error(ex.ToString());
                    KMY350X_Dev.ClosePort();
                }
            }
        }
        #endregion


        //返回结果值，为true表示刷报到机请求成功，为false表示请求失败
        private bool Ok_Click(string cardNo)
        {
            // A poller's card is handed to the form's own thread, where the controls and dialogs
            // belong; the poller waits until it returns.
            if (InvokeRequired)
            {
                // The call through Invoke runs this same method on the UI thread. Its boxed bool
                // is cast back for the waiting caller.
                return (bool)Invoke(new UserControls.NumberPad.OkBtn(Ok_Click), cardNo);
            }

            //检测打印机状态
            if (Util.GlobalVariables.Self.IsShowPrint)
            {
                // Status 0x38 shows the out-of-paper message. Any status other than 0x10 or 0x18
                // shows the general printer message. In both cases no request is sent and false is
                // returned.
                int status = WjPrint.GetPrinterStatus();
                if (status == 0x38)
                {
                    txtMsg.Text = "打印机无纸,请联系管理员添加纸后操作";
                    return false;
                }
                if (status != 0x10 && status != 0x18)
                {
                    txtMsg.Text = "打印机其他异常,请联系管理员对打印机复位";
                    return false;
                }
            }


            // An empty SelfDepID sends "All" as the department. The card number goes as
            // PatiInfoID.
            ReturnSelfModel model = selfBfl.GetSelfQueue(new NORTATRO.PELDEZA.Model.Param
            {
                DepartmentID = string.IsNullOrEmpty(Util.GlobalVariables.Self.SelfDepID) ? "All" : Util.GlobalVariables.Self.SelfDepID,
                PatiInfoID = cardNo
            });

            // On success the message line is cleared and the dialog gets the rows, info and card
            // number. On failure the service's message is shown and no dialog opens.
            if (model.IsSuccess)
            {
                txtMsg.Text = string.Empty;
                var msg = new FrmReportMessge(model.Rows, model.Info, cardNo);
                // The dialog is shown only if it is not already disposed right after construction.
                if (!msg.IsDisposed)
                {
                    // InData carries the current keypad text, which can differ from cardNo when
                    // the number came from a reader.
                    msg.InData = numberPad_GZ1.maskTextBox1.Text;
                    // ShowDialog blocks until the patient closes the dialog. A poller that handed
                    // the card over waits that whole time with its busy flags raised, so no other
                    // card is read meanwhile.
                    msg.ShowDialog();
                }
            }
            else
            {
                txtMsg.Text = model.Msg;
            }
            return model.IsSuccess;
        }

        /// <summary>
        /// Links the on-screen keypad's OK to Ok_Click, so a touch entry takes the same path as a
        /// card, then starts the readers and pollers. The timer fires once after 7000 ms because
        /// AutoReset is false.
        /// </summary>
        private void FrmReportMain_Load(object sender, EventArgs e)
        {
            txtHbName.Text = Util.GlobalVariables.Self.HospitalName;
            numberPad_GZ1.OkBtnClick += new UserControls.NumberPad.OkBtn(Ok_Click);
            ThreadInit();

            _clearText = new System.Timers.Timer()
            {
                Interval = 7000,
                AutoReset = false,
                Enabled = true
            };
            _clearText.Elapsed += _clearText_Elapsed;


            ConfigsBFL configsbfl = new ConfigsBFL(true);
            LoginBFL bfl = new LoginBFL();
            NORTATRO.PELDEZA.Model.Param param = new NORTATRO.PELDEZA.Model.Param();
            param.DepartmentID = string.IsNullOrEmpty(Util.GlobalVariables.Self.SelfDepID) ? "" : Util.GlobalVariables.Self.SelfDepID;
        }

        #region 右侧版本设置
        private int DepType = -1;
        /// <summary>
        /// label4 is the 26-pixel strip at the right of the title bar, with a blank full-width
        /// space as its text. Tapping it opens FrmClose modally.
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            FrmClose selfRefresh = new FrmClose();
            selfRefresh.ShowDialog();
        }

        #endregion

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Once the form is disposed, IsDisposed turns true, which is the exit condition of
            // every poller loop and of the keypad loop.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtHbName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.numberPad_GZ1 = new NORTATRO.PELDEZA.Self.UserControls.NumberPad();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtMsg = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.PanelLayout.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.txtHbName);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1434, 104);
            this.panel1.TabIndex = 1;
            // 
            // txtHbName
            // 
            this.txtHbName.BackColor = System.Drawing.Color.Transparent;
            this.txtHbName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHbName.Font = new System.Drawing.Font("黑体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHbName.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.txtHbName.Location = new System.Drawing.Point(0, 0);
            this.txtHbName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtHbName.Name = "txtHbName";
            this.txtHbName.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.txtHbName.Size = new System.Drawing.Size(1408, 104);
            this.txtHbName.TabIndex = 354;
            this.txtHbName.Tag = "0";
            this.txtHbName.Text = "示例综合诊疗中心";
            this.txtHbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label4.Location = new System.Drawing.Point(1408, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 104);
            this.label4.TabIndex = 355;
            this.label4.Tag = "0";
            this.label4.Text = "　";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.PanelLayout);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1434, 603);
            this.panel2.TabIndex = 357;
            // 
            // PanelLayout
            // 
            this.PanelLayout.ColumnCount = 2;
            this.PanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.PanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.PanelLayout.Controls.Add(this.label3, 1, 0);
            this.PanelLayout.Controls.Add(this.panelLeft, 0, 0);
            this.PanelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelLayout.Location = new System.Drawing.Point(0, 0);
            this.PanelLayout.Name = "PanelLayout";
            this.PanelLayout.RowCount = 1;
            this.PanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PanelLayout.Size = new System.Drawing.Size(1434, 603);
            this.PanelLayout.TabIndex = 361;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.LightYellow;
            this.label3.Location = new System.Drawing.Point(798, 10);
            this.label3.Margin = new System.Windows.Forms.Padding(10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(626, 583);
            this.label3.TabIndex = 360;
            this.label3.Tag = "0";
            this.label3.Text = "自助报到机注意事项：\r\n\r\n1.请扫码、刷卡或手工输入就诊卡号进行报到\r\n\r\n2.请注意提示信息进行操作\r\n\r\n3.报到后排队如遇" +
    "高峰期请您耐心进行等待\r\n\r\n4.祝您和您的家人身体健康";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.numberPad_GZ1);
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(3, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new System.Windows.Forms.Padding(10);
            this.panelLeft.Size = new System.Drawing.Size(782, 597);
            this.panelLeft.TabIndex = 0;
            // 
            // numberPad_GZ1
            // 
            this.numberPad_GZ1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numberPad_GZ1.BackColor = System.Drawing.Color.Transparent;
            this.numberPad_GZ1.Location = new System.Drawing.Point(42, 79);
            this.numberPad_GZ1.Margin = new System.Windows.Forms.Padding(0);
            this.numberPad_GZ1.Name = "numberPad_GZ1";
            this.numberPad_GZ1.Padding = new System.Windows.Forms.Padding(10);
            this.numberPad_GZ1.Size = new System.Drawing.Size(698, 508);
            this.numberPad_GZ1.TabIndex = 361;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.LightYellow;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(762, 69);
            this.label1.TabIndex = 356;
            this.label1.Tag = "0";
            this.label1.Text = "欢迎使用自助报到机";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 104);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1434, 603);
            this.panel3.TabIndex = 358;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.Controls.Add(this.txtMsg);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 707);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(10);
            this.panel4.Size = new System.Drawing.Size(1434, 123);
            this.panel4.TabIndex = 359;
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.Color.Transparent;
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsg.Font = new System.Drawing.Font("黑体", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMsg.ForeColor = System.Drawing.Color.LightYellow;
            this.txtMsg.Location = new System.Drawing.Point(10, 10);
            this.txtMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(1414, 103);
            this.txtMsg.TabIndex = 356;
            this.txtMsg.Tag = "0";
            this.txtMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmReportMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1434, 830);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmReportMain";
            this.Text = "FrmReportMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmReportMain_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.PanelLayout.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shows HospitalName from settings; FrmReportMain_Load sets it.
        /// </summary>
        public System.Windows.Forms.Label txtHbName;
        /// <summary>
        /// Docked to fill, and recentered by OnResize.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Status line for the patient, written by Ok_Click on the UI thread and by the common
        /// poller through Invoke.
        /// </summary>
        public System.Windows.Forms.Label txtMsg;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel PanelLayout;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelLeft;
        /// <summary>
        /// Its maskTextBox1 holds the entry shared by the keypad loop, _listeningEHCardTimer_Tick
        /// and Ok_Click.
        /// </summary>
        private NORTATRO.PELDEZA.Self.UserControls.NumberPad numberPad_GZ1;
        public System.Windows.Forms.Label label1;

        #region 读卡模块v8.1 对象
        // 社保卡读取对象
        private IReadCard oReader_sbk = null;

        // 医保卡读取对象
        private IReadCard oReader_ybk = null;

        // 身份证读取对象
        private IReadCard oReader_sfz = null;

        // 电子健康码读取对象
        private IReadCard oReader_jkm = null;

        // 通用型读取对象
        private IReadCard oReader_Common = null;
        #endregion
    }
}
