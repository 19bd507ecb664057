/*
 * Runs a kiosk screen for taking a queue number. Background threads poll the ID-card,
 * social-security-card, medical-insurance-card and electronic-health-code readers, plus a serial
 * keypad, and pass any card number they get to Ok_Click. Ok_Click moves onto the form's thread,
 * optionally checks the printer, looks the card up through SelfBFL and opens FrmTakeNumberMessge
 * for the first matching patient; otherwise it shows a message in txtMsg. The card loops share one
 * lock and a set of busy flags, so only one of them reads at a time. Load wires the number pad's
 * OK button to Ok_Click and then starts the threads through ThreadInit.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Util;
using NORTATRO.PELDEZA.Self.Help;
using System.IO;
using NORTATRO.PELDEZA.Client.BFL;
using NORTATRO.PELDEZA.Drive.MELBELIO;
using System.Xml;
using NORTATRO.PELDEZA.Drive.DC_SSSE32;
using System.Timers;
using NORTATRO.PELDEZA.Model.PELDEZAService;
using NORTATRO.PELDEZA.Model.DB;
using NORTATRO.PELDEZA.Model;
using NortaLor.Loger;
using NORTATRO.PELDEZA.Drive.ElectronicHealthCard;
using NORTATRO.PELDEZA.Drive.Dev.sfz_sz;
using NORTATRO.PELDEZA.Drive.Dev.sbk1;
using NORTATRO.PELDEZA.Drive.KMY350X;
using System.Drawing;
using NORTATRO.PELDEZA.Drive.BaseIntf;

namespace NORTATRO.PELDEZA.Self.Client.TakeNumber
{
    public partial class FrmTakeNumberByReadCard : Form
    {
        /// <summary>
        /// Each thread is started by ThreadInit only when its reader is switched on in
        /// GlobalVariables.Self. Each loop ends on its own once the form is disposed.
        /// </summary>
        private Thread           _listeningCardNo;
        private Thread           _listeningsbkCard;
        private Thread           _listeningybkCard;
        private Thread           _listeningEHCard;
        private Thread           _listeningPasscode;
        private static int       _passCodePort;
        /// <summary>
        /// Ok_Click asks this printer for its status before every lookup, but only when printing is
        /// enabled.
        /// </summary>
        WJPrinter               WjPrint=new WJPrinter();

        /// <summary>
        /// Business layer that Ok_Click uses to turn a card number into patient records.
        /// </summary>
        SelfBFL selfBfl = new SelfBFL();

        /// <summary>
        /// Busy flags shared by all reader loops; each loop sets and clears all four, not just its
        /// own, while it holds _LockReaders, so no two loops pass their flag checks at once.
        /// </summary>
        private bool _inCardNo = false;
        private bool _insbkCard = false;
        private bool _inybkCard = false;
        private bool _inEHCard = false;
        private bool _inPasscode = false;
        /// <summary>
        /// Loops use Monitor.TryEnter on this lock, so a loop that finds it held skips its turn
        /// instead of waiting.
        /// </summary>
        private readonly object _LockReaders = new object();
        /// <summary>
        /// These reader objects are filled by ReaderBase.CreateReader only in V8.1 reader mode and
        /// stay null otherwise. Each loop touches them only under that same mode check.
        /// </summary>
        private IReadCard oReader_sbk = null;
        private IReadCard oReader_ybk = null;
        private IReadCard oReader_sfz = null;
        private IReadCard oReader_jkm = null;

        /// <summary>
        /// One-shot timer created in Load with a 7000 ms interval.
        /// </summary>
        System.Timers.Timer _clearText = null;
        private bool _isConnectedServer=false;

        /// <summary>
        /// Sets up drawing and layout, puts a startup shortcut in place and removes an old registry
        /// autostart entry. Any failure in that last part is only logged.
        /// </summary>
        public FrmTakeNumberByReadCard()
        {
            // 先得到控件缓存，然后再画的处理代码，可防止闪烁
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();
            // When tips are off, the notes label is hidden and the title and number pad move to
            // the fixed points given.
            if (GlobalVariables.Self.IsShowTips == 0)
            {
                label1.Location = new Point(418, 41);
                numberPad_GZ1.Location = new Point(418, 105);
                label3.Visible = false;
            }


            
            if (GlobalVariables.Self.IsDebug)
            {
                // The keypad loop writes to the number pad's box directly, so the cross-thread check
                // is switched off, but only in debug mode.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            try
            {
                // Makes a shortcut to this executable in the all-users Startup folder.
                // CreateShortcut leaves an existing shortcut of that name untouched, and its
                // true/false result is ignored here.
                CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), "自助报到机", Application.ExecutablePath);

                Microsoft.Win32.RegistryKey loKey = Microsoft.Win32.Registry.LocalMachine;
                // CreateSubKey opens the HKLM Run key, or creates it if it is missing. DeleteValue
                // with false does not throw when the entry is already absent.
                Microsoft.Win32.RegistryKey RegKey = loKey.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                RegKey.DeleteValue("NORTATRO_SelfHelpQueue", false);
                RegKey.Close();
                loKey.Close();


            }
            catch (Exception err)
            {
                // A failure here, such as a refused registry write, is logged and the form still
                // opens.
                LogFactory.GetLogger("Error").Error(err.ToString());
            }

        }

        /// <summary>
        /// Centers panel2 horizontally and places it a fifth of the way down the free height. For
        /// example, a 1542×913 form with the 1518×617 panel gives left = 0.5×24 = 12 and top =
        /// (int)(0.2×296) = 59.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int left = (int)(0.5 * (this.Width - panel2.Width));
            int top = (int)(0.2 * (this.Height - panel2.Height));
            panel2.Location = new Point(left, top);
        }

        /// <summary>
        /// 清除显示文本超时
        /// </summary>
        void _clearText_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Called from Load, after the window handle exists, so the threads' Invoke calls into
        /// Ok_Click have a handle to post to. The reader objects are created before any thread
        /// starts, so the V8.1 branches never see them unset.
        /// </summary>
        public void ThreadInit()
        {
            // Each reader is built from the model name configured for it and handed back through
            // the ref parameter.
            if (GlobalVariables.Self.Use_V81_Reader_Model)
            {
                //创建卡模块
                ReaderBase.CreateReader(ref oReader_sbk, GlobalVariables.Self.V81_ReaderModelName_For_sbk);//初始化社保卡读卡器
                ReaderBase.CreateReader(ref oReader_ybk, GlobalVariables.Self.V81_ReaderModelName_For_ybk);//初始化医保卡读卡器
                ReaderBase.CreateReader(ref oReader_sfz, GlobalVariables.Self.V81_ReaderModelName_For_sfz);//初始化身份证读卡器
                ReaderBase.CreateReader(ref oReader_jkm, GlobalVariables.Self.V81_ReaderModelName_For_jkm);//初始化电子健康卡读卡器
            }
                
            //二代身份证线程
            if (GlobalVariables.Self.IsShowSFZReadCard)
            {
                _listeningCardNo = new Thread(_listeningCardIdTimer_Tick);
                _listeningCardNo.Start();
            }

            //社保卡读卡延迟线程
            if (GlobalVariables.Self.IsShowSBKReadCard)
            {
                _listeningsbkCard = new Thread(_listeningsbkCardTimer_Tick);
                _listeningsbkCard.Start();
            }
            //医保卡读卡延迟线程
            if (GlobalVariables.Self.IsShowYBKReadCard)
            {
                _listeningybkCard = new Thread(_listeningybkCardTimer_Tick);
                _listeningybkCard.Start();
            }
            //健康卡读卡延迟线程
            if (GlobalVariables.Self.IsShowEHReadCard)
            {
                _listeningEHCard = new Thread(_listeningEHCardTimer_Tick);
                _listeningEHCard.Start();
            }
            // Unlike the card readers, the keypad thread is started whatever the configuration.
            _listeningPasscode = new Thread(Passcode);
            _listeningPasscode.Start();


        }

        /// <summary>
        /// 二代身份证刷卡触发方法1
        /// </summary>
        public void _listeningCardIdTimer_Tick()
        {
            // IsDisposed is checked only between turns, so a read or dialog already under way
            // finishes first.
            while (!IsDisposed)
            {
                // The lock and all four busy flags are taken together, so while one reader is being
                // polled or its card is being handled, the other loops skip their turn; the finally
                // block below clears and releases them all again.
                if (!_inCardNo && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                    // In the legacy path a new YinanCardReader is created on every turn.
                    if (!GlobalVariables.Self.Use_V81_Reader_Model)
                    {

                        Console.WriteLine("准备读取身份证基本信息");


                        YinanCardReader.PERSONINFOW personInfo = new YinanCardReader.PERSONINFOW();
                        String                    errInfo    = String.Empty;
                        YinanCardReader           reader     = new YinanCardReader();
                        reader.ReadCard(out personInfo, out errInfo, 1001);
                        // An empty cardId, for example when no card is on the reader, just ends
                        // this turn without a message.
                        if (!String.IsNullOrEmpty(personInfo.cardId))
                        {
                            Console.WriteLine("身份证基本信息读取成功！" + personInfo.cardId);
                            // Ok_Click runs on the form's thread while this loop waits, so the
                            // patient dialog it opens blocks this loop, and, with the flags still
                            // set, every other reader until the dialog closes.
                            Ok_Click(personInfo.cardId);
                        }

                    }
                    else
                    {
                        
                        Console.WriteLine("准备读取身份证基本信息(读卡模块v8.1)");


                        // The V8.1 module takes an empty argument for an ID card. Only ResultCode
                        // 1 counts as a read; every other code is dropped silently.
                        ReaderModel readerModel = oReader_sfz.ReadCard("");

                        
                        if (readerModel.ResultCode == 1)
                        {

                            Console.WriteLine("身份证基本信息读取成功！(读卡模块v8.1)" + readerModel.IDCardNo);
                            Ok_Click(readerModel.IDCardNo);


                        } 
                    }
                }
                catch (Exception err)
                {
                    // An exception ends only this turn. It is logged with a microsecond timestamp,
                    // and the loop polls again after the pause.
                    LogFactory.GetLogger("Error").Error("发生错误时间:" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine + "错误内容:" + err.ToString());
                }
                finally
                {
                    _inCardNo = false;
                    _insbkCard = false;
                    _inybkCard = false;
                    _inEHCard = false;
                    // This pairs with the successful TryEnter above. Releasing in finally keeps an
                    // exception from locking out all the other readers.
                    Monitor.Exit(_LockReaders);
                }
            }
                // A 500 ms pause between turns, whether or not this loop got the lock.
                Thread.Sleep(500);
            }
        }



        /// <summary>
        /// 社保卡刷卡触发方法2
        /// </summary>
        public void _listeningsbkCardTimer_Tick()
        {
            // Same pattern as the ID-card loop, using the social-security reader. Its own busy
            // flag, already set by whichever loop holds the lock, keeps it out meanwhile.
            while (!IsDisposed)
            {
                if (!_insbkCard && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        if (!GlobalVariables.Self.Use_V81_Reader_Model)
                        {
                            Console.WriteLine("准备读取社保卡内基本信息");
                            sbkReader reader = new sbkReader();

                            // The legacy social-security reader returns the card number itself.
                            // Null or empty means nothing was read.
                            string cardNo = reader.ReadCard();

                            if (!String.IsNullOrEmpty(cardNo))
                            {
                                Console.WriteLine("读取社保卡内基本信息成功！" + cardNo);
                                Ok_Click(cardNo);
                            }
                        }
                        else
                        {
                            Console.WriteLine("准备读取社保卡内基本信息(读卡模块v8.1)");
                            ReaderModel readerModel = oReader_sbk.ReadCard("");
                            if (readerModel.ResultCode == 1)
                            {
                                Console.WriteLine("读取社保卡内基本信息成功！(读卡模块v8.1)" + readerModel.IDCardNo);
                                Ok_Click(readerModel.IDCardNo);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogFactory.GetLogger("Error").Error("发生错误时间:" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine + "错误内容:" + err.ToString());
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 医保卡刷卡触发方法3
        /// </summary>
        public void _listeningybkCardTimer_Tick()
        {
            // Same pattern again, for the medical-insurance card.
            while (!IsDisposed)
            {
                if (!_inybkCard && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        if (!GlobalVariables.Self.Use_V81_Reader_Model)
                        {
                            Console.WriteLine("准备读取医保卡内基本信息");
                            Mwic_32_Dev mwi_dev = new Mwic_32_Dev();
                            string cardInfo = mwi_dev.ReadCardInfo();

                            if (!String.IsNullOrEmpty(cardInfo))
                            {
                                Console.WriteLine("读取医保卡内基本信息成功！" + cardInfo);
                                // The legacy reader returns a '|'-separated record, and the fourth
                                // field is taken as the card number. For example, "a|b|c|123|x"
                                // yields "123". A record with fewer than four fields throws, and
                                // the catch below logs it.
                                cardInfo = cardInfo.Split('|')[3];

                                Console.WriteLine("医保卡读取成功！卡号为：" + cardInfo);

                                Ok_Click(cardInfo);
                            }
                        }
                        else
                        {
                            Console.WriteLine("准备读取社保卡内基本信息(读卡模块v8.1)");
                            ReaderModel readerModel = oReader_ybk.ReadCard("");
                            if (readerModel.ResultCode == 1)
                            {
                                Console.WriteLine("医保卡读取成功！！(读卡模块v8.1)卡号为：" + readerModel.IDCardNo);
                                Ok_Click(readerModel.IDCardNo);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogFactory.GetLogger("Error").Error("发生错误时间:" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine + "错误内容:" + err.ToString());
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 电子健康卡刷卡触发方法4
        /// </summary>
        public void _listeningEHCardTimer_Tick()
        {
            // Same locking pattern. Here nothing is polled from hardware; the code comes from text
            // in the number pad box.
            while (!IsDisposed)
            {
                if (!_inEHCard && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        _inCardNo = true;
                        _insbkCard = true;
                        _inybkCard = true;
                        _inEHCard = true;
                        // The electronic health code is looked up only once the number pad box
                        // holds text; its content is passed as the code to read, and a code that
                        // was submitted is cleared from the box for the next scan.
                        string passCode = numberPad_GZ1.maskTextBox1.Text;
                        string cardNo = null;
                        if (passCode.Length > 0)
                        {
                            if (!GlobalVariables.Self.Use_V81_Reader_Model)
                            {
                                Console.WriteLine("准备读取电子健康码内基本信息");
                                ElectronicHealthCard elecHealthCard = new ElectronicHealthCard();
                                cardNo = elecHealthCard.getCardNo(passCode);
                                if (!String.IsNullOrEmpty(cardNo))
                                {
                                    Console.WriteLine("读取电子健康码内基本信息成功！" + cardNo);
                                    Ok_Click(cardNo);
                                    // Invoke is needed because this loop runs on a worker thread.
                                    // The box is cleared only when a card number was found,
                                    // whatever Ok_Click returned.
                                    Invoke(new Action(() => numberPad_GZ1.maskTextBox1.Text = string.Empty));
                                }
                            }
                            else
                            {
                                Console.WriteLine("准备读取电子健康码内基本信息(读卡模块v8.1)");
                                // In V8.1 mode the typed or scanned text is handed to the
                                // health-code reader module as its argument.
                                ReaderModel readerModel = oReader_jkm.ReadCard(passCode);
                                if (readerModel.ResultCode == 1)
                                {
                                    Console.WriteLine("读取电子健康码内基本信息成功！！(读卡模块v8.1)卡号为：" + readerModel.IDCardNo);
                                    Ok_Click(readerModel.IDCardNo);
                                    Invoke(new Action(() => numberPad_GZ1.maskTextBox1.Text = string.Empty));
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogFactory.GetLogger("Error").Error("发生错误时间:" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine + "错误内容:" + err.ToString());
                    }
                    finally
                    {
                        _inCardNo = false;
                        _insbkCard = false;
                        _inybkCard = false;
                        _inEHCard = false;
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Creates the directory if needed, then writes "&lt;name&gt;.lnk" only when no file by
        /// that name exists. Any exception, including one from the COM shortcut API, makes it
        /// return false instead of throwing.
        /// </summary>
        public static bool CreateShortcut(string directory, string shortcutName, string targetPath,
                                       string description = null, string iconLocation = null)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
                if (!System.IO.File.Exists(shortcutPath))
                {
                    // The shell COM object is created from its CLSID and cast to WshShell;
                    // CreateShortcut on it returns an unsaved shortcut for the given path.
                    IWshRuntimeLibrary.WshShell shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")));
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
                    shortcut.TargetPath = targetPath;
                    shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
                    shortcut.WindowStyle = 1;
                    shortcut.Description = description;
                    // With no icon given, the shortcut uses the target executable's own icon.
                    shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;
                    shortcut.Save();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A missing directory or file is a no-op. An exception from File.Delete is not caught
        /// here.
        /// </summary>
        private void DeleteShortcut(string directory, string shortcutName, string targetPath)
        {
            if (!Directory.Exists(directory))
                return;
            string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            if (System.IO.File.Exists(shortcutPath))
            {
                System.IO.File.Delete(shortcutPath);
            }
        }
        /// <summary>
        /// 医保卡刷卡方法
        /// </summary>
        public void CardNo()
        {
            // Polls the medical-insurance card first and falls back to the DC_SSSE32
            // social-security reader when that read comes back empty. It takes the shared lock but
            // sets none of the busy flags.
            Console.WriteLine("CardNo");
            while (!IsDisposed)
            {
                if (!_inCardNo && Monitor.TryEnter(_LockReaders))
                {
                    try
                    {
                        Console.WriteLine("准备读取医保卡内基本信息");
                        Mwic_32_Dev mwi_dev = new Mwic_32_Dev();
                        string cardInfo = mwi_dev.ReadCardInfo();

                        if (!String.IsNullOrEmpty(cardInfo))
                        {
                            Console.WriteLine("医保卡读取成功！解密后为：" + cardInfo);
                            cardInfo = cardInfo.Split('|')[3];

                            Console.WriteLine("医保卡读取成功！卡号为：" + cardInfo);

                            Ok_Click(cardInfo);

                        }
                        else
                        {
                            Console.WriteLine("准备读取社保卡内基本信息");
                            // Capacity-2048 buffers for the native call to fill with its output
                            // strings.
                            StringBuilder aae036 = new StringBuilder(2048);
                            StringBuilder aaz500 = new StringBuilder(2048);
                            StringBuilder sb = new StringBuilder(2048);
                            if (DC_SSSE32_Dev.ReadCardInfo(aae036, aaz500, sb, "AUTO"))
                            {
                                cardInfo = aae036.ToString();
                                Console.WriteLine("社保卡内基本信息1：" + cardInfo);
                                Console.WriteLine("社保卡内基本信息2：" + aaz500.ToString());
                                XmlDocument doc = new XmlDocument();
                                // With no resolver, the parser does not fetch anything that the
                                // returned XML refers to.
                                doc.XmlResolver = null;
                                // The root element's "1001" tags are renamed "c", values left as
                                // they are; the root must become "c", or SelectSingleNode returns
                                // null and the throw is logged below.
                                cardInfo = cardInfo.Replace("<1001", "<c").Replace("</1001", "</c");
                                doc.LoadXml(cardInfo);
                                XmlNodeList nodelist = doc.SelectSingleNode("c").ChildNodes;
                                foreach (XmlNode node in nodelist)
                                {
                                    // Only the first child element named 卡号 is used. Its first
                                    // child node's value is taken as the card number, and the
                                    // search stops there.
                                    if (node.Name == "卡号")
                                    {
                                        cardInfo = node.FirstChild.Value;
                                        Console.WriteLine("社保卡读取成功！卡号为：" + cardInfo);
                                        Ok_Click(cardInfo);
                                        break;
                                    }
                                }
                            }
                    }
                }
                    catch (Exception err)
                    {
                        LogFactory.GetLogger("Error").Error("发生错误时间:" + DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff") + Environment.NewLine + "错误内容:" + err.ToString());
                    }
                    finally
                    {
                        Monitor.Exit(_LockReaders);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// 键盘扫描读取触发方法
        /// </summary>
        public void Passcode()
        {

            // The outer loop reopens the keypad port after Enter or Esc closes it, or after an
            // error. The inner loop then reads keys while the port stays open.
            while (!IsDisposed)
            {
                try
                {

                    // Opens port 1 at 9600 baud, but only when it is not already open.
                    if (!KMY350X_Dev.PortStatus) KMY350X_Dev.OpenPort(1, 9600);
                    // This mode is sent on every pass of the outer loop. The Enter and Esc cases
                    // send mode 1 before closing the port.
                    KMY350X_Dev.KeyboardControl(2);
                    while (KMY350X_Dev.PortStatus && !IsDisposed)
                    {
                        StringBuilder keyChar = new StringBuilder();
                        if (KMY350X_Dev.ScoutKeyPress(keyChar) == 0)
                        {
                            // The key comes back as a two-character hex string. For example, "35"
                            // becomes 0x35 and appends "5". Any other length becomes "00", which
                            // matches no case, so the key is ignored.
                            Byte keyValue = Convert.ToByte(keyChar.ToString().Length == 2 ? keyChar.ToString() : "00", 16);
                            switch (keyValue)
                            {
                                case 0x30:
                                    // These writes go straight to the box from this worker thread.
                                    // If the health-code loop is enabled, it also reads this box
                                    // every 500 ms and may submit the text on its own.
                                    numberPad_GZ1.maskTextBox1.Text += "0";
                                    break;
                                case 0x31:
                                    numberPad_GZ1.maskTextBox1.Text += "1";
                                    break;
                                case 0x32:
                                    numberPad_GZ1.maskTextBox1.Text += "2";
                                    break;
                                case 0x33:
                                    numberPad_GZ1.maskTextBox1.Text += "3";
                                    break;
                                case 0x34:
                                    numberPad_GZ1.maskTextBox1.Text += "4";
                                    break;
                                case 0x35:
                                    numberPad_GZ1.maskTextBox1.Text += "5";
                                    break;
                                case 0x36:
                                    numberPad_GZ1.maskTextBox1.Text += "6";
                                    break;
                                case 0x37:
                                    numberPad_GZ1.maskTextBox1.Text += "7";
                                    break;
                                case 0x38:
                                    numberPad_GZ1.maskTextBox1.Text += "8";
                                    break;
                                case 0x39:
                                    numberPad_GZ1.maskTextBox1.Text += "9";
                                    break;
                                case 0x08:
                                    // Backspace clears the whole entry, not just the last
                                    // character.
                                    numberPad_GZ1.maskTextBox1.Text = string.Empty;
                                    break;
                                case 0x2E:
                                    numberPad_GZ1.maskTextBox1.Text += ".";
                                    break;
                                case 0x0D://回车键
                                    KMY350X_Dev.KeyboardControl(1);
                                    KMY350X_Dev.ClosePort();
                                    // The port is closed first, and the outer loop reopens it
                                    // afterwards. Ok_Click blocks this thread until its dialog
                                    // closes, and this path takes neither the lock nor the busy
                                    // flags.
                                    Ok_Click(numberPad_GZ1.maskTextBox1.Text);
                                    numberPad_GZ1.SetFocus(0);
                                    break;
                                // These two key codes are read and ignored on purpose.
                                case 0x21:
                                case 0x22:
                                    break;
                                case 0x1B:
                                    KMY350X_Dev.KeyboardControl(1);
                                    KMY350X_Dev.ClosePort();
                                    // Esc discards the entry and, like Enter, closes the port so
                                    // the outer loop reopens it.
                                    numberPad_GZ1.maskTextBox1.Text = String.Empty;
                                    numberPad_GZ1.SetFocus(0);
                                    break;
                            }



                        }

                    }
                }
                catch (Exception err)
                {
                    // Closing the port drops the inner loop's condition, and the outer loop tries
                    // to reopen it on its next pass.
                    LogFactory.GetLogger("Error").Error(err.ToString());
                    KMY350X_Dev.ClosePort();
                }
            }
        }



        /// <summary>
        /// 负责根据号源卡号读取的项目信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        private bool Ok_Click(string cardNo)
        {        
            // A reader loop's card is handed to the form's own thread, where the controls and the
            // dialog belong; the loop waits until it returns.
            if (InvokeRequired)
            {
                // NumberPad.OkBtn has this method's signature, so the worker's call is sent as the
                // same method. Its bool result comes back through Invoke.
                return (bool)Invoke(new UserControls.NumberPad.OkBtn(Ok_Click), cardNo);
            }

            // The printer check runs only when printing is enabled. With printing off, the lookup
            // goes ahead directly.
            if(GlobalVariables.Self.IsShowPrint)
            {
            int status = WjPrint.GetPrinterStatus();
            // Status 56 gets the out-of-paper message. Only 16 and 24 let the lookup go ahead; any
            // other status returns false before the card is looked up.
            if (status == 56)
            {
                txtMsg.Text = "打印机无纸,请联系管理员添加纸后操作";
                return false;
            }
            if (status != 16 && status != 24)
            {
                txtMsg.Text = "打印机其他异常,请联系管理员对打印机复位";
                return false;
            }
            }



            // Failure messages come from the service result, and its Msg is shown as is.
            TReslut<Search_Data_exchange_pati> tRes = selfBfl.GetCardInfo(cardNo);
            if (tRes.IsSuccess)
            {
                // When several patients match, only the first is used.
                if(tRes.TList.Count >0)
                {
                    txtMsg.Text = string.Empty;
                  
                    // ShowDialog is modal. It blocks the form's thread, and the worker that
                    // invoked this method waits until the dialog closes.
                    FrmTakeNumberMessge frmRead = new FrmTakeNumberMessge(tRes.TList[0].PatiID,tRes.TList[0].PatiName);
                frmRead.ShowDialog();
                }else 
                {
                    txtMsg.Text = "卡号没有查询到有效信息，不能操作取号！";
                }
            }
            else
            {
                txtMsg.Text = tRes.Msg;
            }
            // True means the lookup call succeeded, even when no patient was found. For example,
            // IsSuccess with an empty list shows the "no valid information" message and still
            // returns true.
            return tRes.IsSuccess;
        }



        private void FrmTakeNumberByReadCard_Load(object sender, EventArgs e)
        {
            txtHbName.Text = GlobalVariables.Self.HospitalName ;
            // The number pad's OK button goes through the same Ok_Click path as the card readers.
            numberPad_GZ1.OkBtnClick += Ok_Click;
            
            ThreadInit();
            // Enabled right away and fires once after 7 s on a thread-pool thread. AutoReset is
            // false, so it does not repeat.
            _clearText = new System.Timers.Timer() { Interval = 7000, AutoReset = false, Enabled = true };
            _clearText.Elapsed+=_clearText_Elapsed;

            ConfigsBFL bfl = new ConfigsBFL(true);
            Param param = new Param();
            // A missing or empty SelfDepID becomes an empty string instead of null.
            param.DepartmentID = string.IsNullOrEmpty(GlobalVariables.Self.SelfDepID) ? "" : GlobalVariables.Self.SelfDepID;

        }

        /// <summary>
        /// The blank 30-pixel label at the right end of the top banner opens FrmClose as a modal
        /// dialog.
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            FrmClose frmc = new FrmClose();
            frmc.ShowDialog();
        }




    }
}
