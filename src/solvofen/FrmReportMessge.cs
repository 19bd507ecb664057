/*
 * Lists a patient's queue records on a self-service kiosk and acts on them: check-in, queueing
 * again after a passed number, a return visit, or showing the current place in line. The
 * constructor lays out the rows through SetInfoMsg and, when there is exactly one record, runs
 * that record's action at once; with more, each row's button leads to btn_Click, and the batch
 * button walks every row. Actions go through SelfBFL. On success FrmReportSuccess opens with data
 * from GetReportSuccess, and on failure the message shows in txtMsg. A one-second countdown
 * started on Load closes the form unless an action pauses it.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORTATRO.PELDEZA.Client.BFL;
using NORTATRO.PELDEZA.Client.Common;
using NORTATRO.PELDEZA.Drive;
using NORTATRO.PELDEZA.Drive.ElectronicHealthCard;
using NORTATRO.PELDEZA.Model;
using NORTATRO.PELDEZA.Model.BLL;
using NORTATRO.PELDEZA.Model.Self;
using NORTATRO.PELDEZA.RptManager;
using NORTATRO.PELDEZA.Self.Client;
using NORTATRO.PELDEZA.Self.Help;
using NORTATRO.PELDEZA.Self.UserControls;
using Label = System.Windows.Forms.Label;

namespace NORTATRO.PELDEZA.Self.solvofen
{
    public partial class FrmReportMessge : Form
    {
        /// <summary>
        /// Service object behind every queue action, lookup and print-data fetch on this form.
        /// </summary>
        private SelfBFL selfBfl = new SelfBFL();
        /// <summary>
        /// Holds the latest record fetched by GetHisBrbyserSerialNumber in CheckIn. Its Msg, once
        /// not null, becomes the text put into the ticket's end title.
        /// </summary>
        private Reslut hisQueue = new Reslut();  //HIS排队记录
        /// <summary>
        /// 退出的计时器
        /// </summary>
        public System.Windows.Forms.Timer CloseTimer = new Timer();
        /// <summary>
        /// 退出的时间
        /// </summary>
        public int CloseTime = Util.Extensions.ToInt(Util.GlobalVariables.Self.ColseTime1);



        /// <summary>
        /// 初始化计时器
        /// </summary>
        private void Init()
        {
            // The tick runs once a second, so CloseTime counts whole seconds.
            CloseTimer.Interval = 1000;
            CloseTimer.Tick += (o, ee) =>
            {
                try
                {
                    // The label shows the value this tick will leave, and then the count drops.
                    // Starting from 30 it reads 29s first and closes on the 30th tick, about 30
                    // seconds. CloseTime must start above zero, because closing happens only when
                    // the count lands exactly on zero.
                    Close.Text = string.Format("{0}s后将自动关闭，点击也可直接退出", CloseTime - 1);
                    CloseTime--;
                    if (CloseTime == 0)
                    {
                        // Close is a Label field that hides the inherited Close method, so the
                        // form has to be closed through base. The countdown ends with it.
                        CloseTimer.Stop();
                        base.Close();
                    }
                }
                catch
                {
                }
                finally
                {
                }
            };

            // Init is called only from the Load handler, so the Tick handler is attached once.
            CloseTimer.Start();
        }

        private string roomName = string.Empty;
        private string serialNumber = string.Empty;
        /// <summary>
        /// Side margin in pixels. Every control in panelTable is placed this far from the left and
        /// made 2 * 25 = 50 pixels narrower than the panel.
        /// </summary>
        private int widthIndex = 25;
        /// <summary>
        /// Vertical gap in pixels, used above the info block and between rows.
        /// </summary>
        private int heightIndex = 5;
        public string CardNo = string.Empty;
        /// <summary>
        /// Prefix of the string sent to the electronic health card upload in CheckIn. If it stays
        /// null, concatenation treats it as an empty string.
        /// </summary>
        public string InData = null;
        List<QueueRow> queueRows = new List<QueueRow>();
        QueueInfo queueInfo = new QueueInfo();
        /// <summary>
        /// Created once per form and shown with Show while a ticket is being prepared in CheckIn.
        /// </summary>
        private FrmShowMsg frmMsg = new FrmShowMsg("");
        private WJPrinter WjPrint = new WJPrinter();
        public FrmReportMessge(List<QueueRow> rows, QueueInfo info, string cardno)
        {
            InitializeComponent();
            queueRows = rows;
            queueInfo = info;
            CardNo = cardno;
            // The rows are drawn first, so the list is on screen behind any success dialog opened
            // below.
            SetInfoMsg(rows, info);
            // With exactly one record the kiosk acts without waiting for a button press. The
            // switch repeats btn_Click's mapping by raw StateID: 0 checks in, 1 and 5 only fetch
            // the queue number, 2 queues again, and 6 is a return visit.
            if (rows.Count == 1)
            {
                ReturnSelfModel returnModel = new ReturnSelfModel();
                switch (rows[0].queue.StateID)
                {
                    case 0:
                        returnModel = CheckIn(rows[0]);
                        break;
                    case 1:
                    case 5:
                        // Nothing is changed on the server here. The number returned is the
                        // position that GetReportSuccess turns into a count of people ahead.
                        returnModel.QueueSum = selfBfl.GetSelfQueueNo(rows[0].queue);
                        returnModel.IsSuccess = true;
                        break;
                    case 2:
                        returnModel = Reunion(rows[0]);
                        break;
                    case 6:
                        returnModel = Revisit(rows[0]);
                        break;
                }
                if (returnModel.IsSuccess)
                {
                    // PatiInfoName is set before GetReportSuccess reads it, so the success page
                    // shows the name from QueueInfo.
                    rows[0].queue.PatiInfoName = info.Name;//有个别接口未保存病人姓名，成功的时候重新赋值下
                    txtMsg.Text = string.Empty;
                    txtMsg.Visible = false;
                    FrmReportSuccess report = new FrmReportSuccess();
                    report.CardNo = CardNo;
                    report.rs = GetReportSuccess(rows[0], returnModel.QueueSum);
                    report.frm = this;
                    // This modal dialog opens from inside the constructor, before the caller has
                    // shown this form, and receives this form through report.frm.
                    report.ShowDialog();
                }
                else
                {
                    // Failure leaves the list on screen and shows the server's or printer's
                    // message in the bottom panel.
                    txtMsg.Text = returnModel.Msg;
                    txtMsg.Visible = true;
                }
            }
        }

        /// <summary>
        /// 设置页面数据
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="info"></param>
        public void SetInfoMsg(List<QueueRow> rows, QueueInfo info)
        {
            // The old rows are disposed, not only removed, so their handles go with them.
            foreach (Control control in panelTable.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            // The old rows were disposed above, and Clear then empties the collection. Each
            // rebuild starts with only the info block and the new rows.
            panelTable.Controls.Clear();
            InfoMsg infomsg = new InfoMsg(info);
            // Every child stretches with the panel through its Anchor, so only the starting width
            // needs setting.
            infomsg.Width = panelTable.Width - 2 * widthIndex;
            infomsg.Location = new Point(widthIndex, heightIndex);
            infomsg.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelTable.Controls.Add(infomsg);
            var i = 0;
            // This loop writes State, BtnState and a placeholder DoctorName back into the caller's
            // QueueRow objects. GetReportSuccess later depends on that BtnState text.
            foreach (var row in rows)
            {
                row.queue.DoctorName = row.queue.DoctorName == null ? "分配中" : row.queue.DoctorName;
                row.State = GetStateByStateID(row.queue.StateID);
                row.BtnState = GetBtnStateByStateID(row.queue.StateID);
                TableRow tableRow = new TableRow(row);
                tableRow.Width = panelTable.Width - 2 * widthIndex;
                // Rows stack under the info block. For example, with an info block 100 pixels high
                // and rows 80 pixels high, row 0 sits at y = 100 + 10 = 110 and row 1 at 110 + 85
                // = 195.
                tableRow.Location = new Point(widthIndex, infomsg.Height + 2 * heightIndex + (tableRow.Height + heightIndex) * i);
                tableRow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panelTable.Controls.Add(tableRow);
                // Each new row is wired to btn_Click. Rows from earlier calls were disposed, so
                // their buttons no longer fire.
                tableRow.OkBtnClick += btn_Click;
                i++;
            }
        }

        /// <summary>
        /// 获取流程中文名称
        /// </summary>
        /// <param name="stateid">流程状态</param>
        /// <returns></returns>
        private string GetStateByStateID(int stateid)
        {
            // Any state not listed, for example 7, gives an empty label.
            switch (stateid)
            {
                case 0:
                    return "未报到";
                case 1:
                    return "正在排队";
                case 2:
                    return "已过号";
                case 5:
                    return "正在就诊";
                case 6:
                    return "已诊结";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据流程状态 返回按钮文本
        /// </summary>
        /// <param name="stateid"></param>
        /// <returns></returns>
        private string GetBtnStateByStateID(int stateid)
        {
            // The texts returned here are matched word for word in GetReportSuccess. Changing one
            // here without changing it there leaves the success message empty.
            switch (stateid)
            {
                case 0:
                    return "点击报到";
                case 1:
                    return "详情";
                case 2:
                    return "重新报到";
                case 5:
                    return "详情";
                case 6:
                    return "复诊";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 获取成功页面数据
        /// </summary>
        /// <param name="row">选择的行数据</param>
        /// <param name="queueNo">前面人数</param>
        /// <returns></returns>
        private ReportSuccess GetReportSuccess(QueueRow row, int queueNo)
        {
            var msg = string.Empty;
            // An empty or unknown BtnState matches no case, so Msg stays empty.
            switch (row.BtnState)
            {
                case "点击报到":
                    msg = "报到成功！";
                    break;
                case "详情":
                    msg = "详细信息：";
                    break;
                case "重新报到":
                    msg = "报到成功！";
                    break;
                case "复诊":
                    msg = "复诊成功！";
                    break;
            }
            ReportSuccess rs = new ReportSuccess
            {
                Msg = msg,
                Name = row.queue.PatiInfoName,
                CardNo = row.queue.PatiInfoID,
                DepartmentName = row.queue.DepartmentName,
                Rsrct = row.queue.RsrctypeID,
                QueueOrderType = row.queue.QueueOrderType
            };

            // The room is left blank when it is missing or its name contains the ordinary-room
            // marker. Otherwise it is shown as it is.
            rs.RoomName = string.IsNullOrEmpty(row.queue.RoomName) ? "" : row.queue.RoomName.Contains("普通") ? "": row.queue.RoomName;
            rs.DoctorName = row.queue.DoctorName;
            // The state is fixed to queueing for every action, including detail views.
            rs.QueueState = "正在排队";
            // queueNo counts the patient as well, so one is taken off. For example, queueNo 4 with
            // WaitTime 5 gives 3 people ahead and a wait of 15. A queueNo of 0 gives -1 and a
            // negative wait.
            rs.QueueAheadSum = (queueNo - 1).ToString();
            rs.waitTime = ((queueNo - 1) * Util.GlobalVariables.Self.WaitTime).ToString();
            return rs;
        }

        /// <summary>
        /// 病人报到方法
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReturnSelfModel CheckIn(QueueRow row)
        {
            // The printer is checked before anything is sent to the server, so a check-in is never
            // recorded when its ticket cannot print. The status code 0x38 gets its own message.
            // Only 0x10 and 0x18 let the check-in go on.
            if (Util.GlobalVariables.Self.IsShowPrint)
            {
                int result = WjPrint.GetPrinterStatus();
                if (result == 0x38)
                {
                    txtMsg.Text = "打印机无纸,请联系管理员添加纸后操作";
                    return new ReturnSelfModel { IsSuccess = false, Msg = txtMsg.Text };
                }
                else if (result != 0x10 && result != 0x18)
                {
                    txtMsg.Text = "打印机其他异常,请联系管理员对打印机复位";
                    return new ReturnSelfModel { IsSuccess = false, Msg = txtMsg.Text };
                }
            }
            // Every later step depends on this result. Printing and the web-service call run only
            // when IsSuccess is true.
            ReturnSelfModel returnSelfModel = selfBfl.SelfCheckIn(row.queue, new HelpModel { IsOpenSelfConfig = Util.GlobalVariables.Self.IsOpenSelfConfig });  //病人报到
            Log.Debug("服务端SelfCheckIn报到接口调用完毕，返回的IsSuccess值为" + returnSelfModel.IsSuccess);
            //报到完以后向电子健康码上传数据
            if(Util.GlobalVariables.Self.IsShowEHReadCard == true)
            {
                Log.Debug("启用IsShowEHReadCard开关，准备向电子健康码上传数据。。。");
                string inPut = InData + "|01|010102|" + row.queue.DepartmentID;
                String outPut = null;
                ElectronicHealthCard eHCard = new ElectronicHealthCard();
                int uploadFlag = eHCard.asynQRcodeStaticVerify(inPut, ref outPut);
                if(uploadFlag == 1)
                {
                    Console.WriteLine(@"上传数据成功！");
                    Log.Debug("电子健康码上传数据成功！");

                }
            }

            // WebServcie 报到 HIS
            if (Util.GlobalVariables.Self.webST && returnSelfModel.IsSuccess)
            {
                Log.Debug("启用webST开关，且IsSuccess为成功，调用HIS接口。。。");
                selfBfl.GetWebService(new Param { PatiInfoID = row.queue.PatiInfoID });
            }
            if (Util.GlobalVariables.Self.IsShowPrint && returnSelfModel.IsSuccess)
            {
                string msg = string.Empty;
                frmMsg.Show();
                Log.Debug("弹出【打印中】提示窗口。。。");
                // DoEvents lets the just-shown popup paint before the blocking server calls that
                // follow.
                System.Windows.Forms.Application.DoEvents();
                hisQueue = selfBfl.GetHisBrbyserSerialNumber(row.queue);   //从中间表重新获取数据，实时性更好
                if (hisQueue.Msg != null)
                {
                    msg = hisQueue.Msg;
                }
                // This wait happens only when the first read gave no message. It polls up to 20
                // more times at one-second intervals, so it waits at most about 20 seconds, and it
                // stops at the first non-null Msg.
                if (Util.GlobalVariables.Self.webST && msg == string.Empty)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        hisQueue = selfBfl.GetHisBrbyserSerialNumber(row.queue);   //从中间表重新获取数据，实时性更好
                        if (hisQueue.Msg != null)
                        {
                            msg = hisQueue.Msg;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                        // DoEvents keeps the printing popup painted during the blocking wait. The
                        // close countdown is stopped meanwhile, so the form cannot time out here.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // This branch prints from separately fetched print data with extra fields. The
                // other branch refreshes the queue number from GetSelfQueue and fills in the
                // end-title placeholders.
                if(Util.GlobalVariables.Self.IsPrintSpecialField)     //用开关作为区分医院使用，后续有其他不同打印需求可扩展开关
                {
                    Log.Debug("进入obsarix打印方法");
                    List<Queue> queueList = new List<Queue>();
                    queueList.Add(row.queue);
                    Log.Debug("准备重新获取自助机患者报到打印记录。。。");
                    List<ViewQueue> queue2 = selfBfl.GetPrintData(queueList);
                    Log.Debug("获取到的数据条数为：" + queue2.Count);

                    if (queue2.Count > 0)
                    {
                        try
                        {
                            // 取出第一条记录
                            ViewQueue queue = queue2[0];
                            // The remaining count is the total minus the executed count. For
                            // example, totals "10" and "3" give "7". Text that is not a number
                            // makes int.Parse throw, and the catch below logs it without printing.
                            string residuetimes = (int.Parse(queue.Totalnumber) - int.Parse(queue.Executiontimes)).ToString();

                            Log.Debug("准备FastReport打印");
                            // The configured end title is passed here without the {0} and {1}
                            // replacement done in the other branch. row.QueueSum is the value this
                            // row already had.
                            Print(
                                Util.GlobalVariables.Self.RptFileName
                                , Util.GlobalVariables.Self.HospitalName
                                , row.queue.PrintQueueNO
                                , row.queue.PatiInfoID
                                , row.queue.PatiInfoName
                                , row.queue.DepartmentName
                                , row.queue.RoomName
                                , row.queue.DoctorName
                                , row.QueueSum.ToString()
                                , Util.GlobalVariables.Self.Printendtitle
                                , row.queue.SerialNumber
                                , queue.Drugname//带药名称
                                , queue.Diagnosis,//诊断
                                queue.Totalnumber//一共多少
                                , queue.Executiontimes//已执行
                                , residuetimes//未执行
                                , queue.PATIID  //第三方患者ID

                                );
                            // After an attempted print here, the bottom label text and the
                            // returned message are both emptied.
                            txtMsg.Text = "";
                            returnSelfModel.Msg = "";

                        }
                        catch (Exception ex)
                        {
                            Log.Error("打印异常：" + ex.ToString());
                        }
                    }
                }
                else
                {
                    Log.Debug("准备重新获取自助机患者报到打印记录。。。");
                    // The queue is read again after the check-in so the ticket shows the queue
                    // number the server has just assigned.
                    ReturnSelfModel data = selfBfl.GetSelfQueue(new Param
                    {
                        DepartmentID = string.IsNullOrEmpty(Util.GlobalVariables.Self.SelfDepID) ? "All" : Util.GlobalVariables.Self.SelfDepID,
                        PatiInfoID = row.queue.PatiInfoID
                    });
                    // Records are matched by SerialNumber. If several match, the last one's values
                    // stay. If none match, the row keeps its earlier values.
                    for (int x = 0; x < data.Rows.Count; x++)
                    {
                        if (data.Rows[x].queue.SerialNumber == row.queue.SerialNumber)
                        {
                            row.queue.PrintQueueNO = data.Rows[x].queue.PrintQueueNO;
                            if(data.Rows[x].QueueSum > 0)
                            {
                                // The server count includes the patient, so one is taken off only
                                // when it is positive. For example, 3 prints as 2 waiting, and 0
                                // leaves the earlier value.
                                row.QueueSum = data.Rows[x].QueueSum - 1;
                            }
                            row.queue.PatiInfoID = data.Rows[x].queue.PatiInfoID;
                        }
                    }
                    // The placeholders are replaced with Replace rather than string.Format, so
                    // other braces in the template stay as they are. {0} becomes the patient's
                    // name and {1} the message from the polling above.
                    string endtitle = Util.GlobalVariables.Self.Printendtitle.Replace("{0}", row.queue.PatiInfoName);
                    endtitle = endtitle.Replace("{1}", msg);
                    Log.Debug("准备FastReport打印");
                    Print(
                        Util.GlobalVariables.Self.RptFileName
                        , Util.GlobalVariables.Self.HospitalName
                        , row.queue.PrintQueueNO
                        , row.queue.PatiInfoID
                        , row.queue.PatiInfoName
                        , row.queue.DepartmentName
                        , row.queue.RoomName
                        , row.queue.DoctorName
                        , row.QueueSum.ToString()
                        , endtitle
                        );
                }
                   
                msg = string.Empty;
            }
            
            return returnSelfModel;
        }

        /// <summary>
        /// 重复报到 只有肿瘤医院用
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReturnSelfModel Reunion(QueueRow row)
        {
            // Used for state 2 records, both from their button and in the batch run.
            return selfBfl.SelfPassReturn(row.queue);
        }
        /// <summary>
        /// 复诊
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ReturnSelfModel Revisit(QueueRow row)
        {
            // Used for state 6 records, both from their button and in the batch run.
            return selfBfl.SelfTreatmentCheckIn(row.queue);
        }




        /// <summary>
        /// 处理按钮点击事件
        /// </summary>
        /// <param name="otherBtn"></param>
        /// <param name="row"></param>
        private void btn_Click(TableRow.OtherBtnChange otherBtn, QueueRow row)
        {
            // The countdown is paused before any action, because CheckIn can block for many
            // seconds on the printer, the server and the polling.
            CloseTimer.Stop();
            ReturnSelfModel returnModel = new ReturnSelfModel();
            switch (otherBtn)
            {
                case TableRow.OtherBtnChange.点击报到:
                    returnModel = CheckIn(row);
                    break;
                case TableRow.OtherBtnChange.详细消息:
                    // The detail view changes nothing on the server. It only fetches the queue
                    // number and always counts as a success.
                    returnModel.QueueSum = selfBfl.GetSelfQueueNo(row.queue);
                    returnModel.IsSuccess = true;
                    break;
                case TableRow.OtherBtnChange.重新报到:
                    returnModel = Reunion(row);
                    break;
                case TableRow.OtherBtnChange.复诊:
                    returnModel = Revisit(row);
                    break;
            }
            if (returnModel.IsSuccess)
            {
                txtMsg.Text = string.Empty;
                txtMsg.Visible = false;
                FrmReportSuccess report = new FrmReportSuccess();
                report.CardNo = CardNo;
                report.rs = GetReportSuccess(row, returnModel.QueueSum);
                report.frm = this;
                // The countdown, stopped while the button's action runs, stays stopped during the
                // modal dialog so the form cannot close under it. On failure it goes on.
                CloseTimer.Stop();
                report.ShowDialog();
            }
            else
            {
                txtMsg.Text = returnModel.Msg;
                txtMsg.Visible = true;
                // After a failure the countdown picks up from the remaining CloseTime. It does not
                // start over.
                CloseTimer.Start();
            }
        }

        private void Del_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so no tick reaches the disposed form. Disposing the form
            // also disposes the controls it holds.
            CloseTimer.Stop();
            this.Dispose();
        }

        private void FrmReportMessge_Load(object sender, EventArgs e)
        {
            // The batch check-in button is hidden when showCheckIn is true.
            if (Util.GlobalVariables.Self.showCheckIn)
            {
                checkInALL.Visible = false;
            }
            // The countdown starts only once the form loads, after any automatic action and dialog
            // in the constructor have finished.
            Init();
        }

        /// <summary>
        /// Only the first ten values are required. The trailing ones default to empty strings, so
        /// the short call from CheckIn still fills every report field.
        /// </summary>
        private void Print(string RptFileName
            , string Title
            , string PrintQueueNo
            , string PatiInfoID
            , string PatiName
            , string DepartmentName
            , string RoomName
            , string DoctorName
            , string WatingCount
            , string endtitle,
            string SerialNumber = ""
            , string Drugname = ""  //带药名称
            , string Diagnosis = "" //诊断
            , string Totalnumber = "" //一共多少
            , string Executiontimes = ""//已执行
            , string Residuetimes = ""  //未执行
            , string PATIID = ""     //第三方患者ID
            )
        {
            Log.Debug("进入打印方法");
            Log.Debug("打印数据输出：" + RptFileName + "," + Title + "," + PrintQueueNo + "," + PatiInfoID + "," + PatiName + "," + DepartmentName + "," + RoomName + "," + DoctorName + "," + WatingCount + "," + endtitle + "," + SerialNumber+ "," + Drugname + "," + Diagnosis + "," + Totalnumber + "," + Executiontimes + "," + Residuetimes + "," + PATIID);
            // The keys are the field names the report file reads. Every key is always added, with
            // empty values where nothing was passed.
            System.Collections.Generic.Dictionary<string, string> kv = new System.Collections.Generic.Dictionary<string, string>();
            kv.Add("Title", Title);
            kv.Add("SerialNumber", SerialNumber);
            kv.Add("PrintQueueNo", PrintQueueNo);
            kv.Add("PatiInfoID", PatiInfoID);
            kv.Add("PatiName", PatiName);
            kv.Add("DepartmentName", DepartmentName);
            kv.Add("RoomName", RoomName);
            kv.Add("DoctorName", DoctorName);
            kv.Add("WatingCount", WatingCount);
            kv.Add("endtitle", endtitle);

            //新增配置字段打印
            kv.Add("Drugname", Drugname);
            kv.Add("Diagnosis", Diagnosis);
            kv.Add("Totalnumber", Totalnumber);
            kv.Add("Executiontimes", Executiontimes);
            kv.Add("Residuetimes", Residuetimes);
            kv.Add("PATIID", PATIID);
            string strMsg = "";
            NORTATRO.PELDEZA.RptManager.FastRpt ft = new NORTATRO.PELDEZA.RptManager.FastRpt();
            // FastRpt.Print is given the report file and the values. A return of 0 is logged as
            // success. Anything else logs strMsg, and the caller is not told.
            int nResult = ft.Print(RptFileName, kv, null, ref strMsg);
            if (nResult == 0)
            {
                Log.Debug("打印成功");
            }
            else
            {
                Log.Debug("打印失败:" + strMsg);
            }
        }

        private void checkInALL_Click(object sender, EventArgs e)
        {
            // The countdown is paused while the batch runs, because each CheckIn may block on
            // printing and polling.
            CloseTimer.Stop();
            for (int i = 0; i < queueRows.Count; i++)
            {
                // States 1, 5 and 7 are skipped. A passed record (2) queues again through Reunion
                // and a finished one (6) through Revisit, as their buttons do; all others go
                // through CheckIn. The results are ignored, and each check-in may print its own
                // ticket.
                if (queueRows[i].queue.StateID != 1 && queueRows[i].queue.StateID != 5 && queueRows[i].queue.StateID != 7)
                {
                    switch (queueRows[i].queue.StateID)
                    {
                        case 2:
                            Reunion(queueRows[i]);
                            break;
                        case 6:
                            Revisit(queueRows[i]);
                            break;
                        default:
                            CheckIn(queueRows[i]);
                            break;
                    }
                }
            }
            // The list, and the rows a later press goes through, are rebuilt from the server
            // afterwards so the new states show.
            ReturnSelfModel data = selfBfl.GetSelfQueue(new Param
            {
                DepartmentID = string.IsNullOrEmpty(Util.GlobalVariables.Self.SelfDepID) ? "All" : Util.GlobalVariables.Self.SelfDepID,
                PatiInfoID = queueInfo.CardNo
            });
            // The fresh rows replace queueRows, so a later batch press works from the server's
            // current states and not from the stale list.
            queueRows = data.Rows;
            SetInfoMsg(data.Rows, data.Info);
            // The countdown starts again only after the rebuilt list is on screen.
            CloseTimer.Start();
        }
    }
}
