using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using MySqlConnector;
using NORTATRO.PELDEZA.Client.Common;
using NORTATRO.PELDEZA.Model;
using NORTATRO.PELDEZA.Model.BLL;
using NORTATRO.PELDEZA.Model.DB;
using NORTATRO.PELDEZA.Model.PELDEZAService;
using NORTATRO.PELDEZA.Model.Self;

namespace NORTATRO.PELDEZA.Client.BFL
{
    /// <summary>
    /// The kiosks' queue operations on the queue database.
    /// </summary>
    public class SelfBFL
    {
        /// <summary>
        /// The place in the queue of record q, counting it: the queuing records of its department
        /// whose order is not after its own; 0 for a record that is not queuing.
        /// </summary>
        private const string QueueSumSql = "CASE WHEN q.StateID = 1 THEN (SELECT COUNT(*) FROM queue o WHERE o.DepartmentID = q.DepartmentID AND o.StateID = 1 AND o.QueueOrder <= q.QueueOrder) ELSE 0 END";

        /// <summary>
        /// The card's queue records in the department, or in every department for "All".
        /// </summary>
        public ReturnSelfModel GetSelfQueue(Param param)
        {
            var model = new ReturnSelfModel();
            try
            {
                model.Rows = Db.Query("SELECT q.*, " + QueueSumSql + " AS QueueSum FROM queue q WHERE q.PatiInfoID = @p0 AND (@p1 = 'All' OR q.DepartmentID = @p1) ORDER BY q.DepartmentID, q.SerialNumber",
                    r => new QueueRow { queue = ReadQueue(r), QueueSum = Convert.ToInt32(r["QueueSum"]) }, param.PatiInfoID, param.DepartmentID);
            }
            catch (Exception ex)
            {
                Log.Error("查询排队信息失败:" + ex);
                model.Msg = ex.Message;
                return model;
            }
            if (model.Rows.Count == 0)
            {
                model.Msg = "未查询到您的排队信息";
                return model;
            }
            model.IsSuccess = true;
            model.Info = new QueueInfo { Name = model.Rows[0].queue.PatiInfoName, CardNo = param.PatiInfoID };
            return model;
        }

        public int GetSelfQueueNo(Queue queue)
        {
            return Db.Query("SELECT " + QueueSumSql + " AS QueueSum FROM queue q WHERE q.SerialNumber = @p0",
                r => Convert.ToInt32(r["QueueSum"]), queue.SerialNumber).FirstOrDefault();
        }

        /// <summary>
        /// A record not checked in yet joins the end of its department's queue with the next
        /// ticket number.
        /// </summary>
        public ReturnSelfModel SelfCheckIn(Queue queue, HelpModel help)
        {
            return MoveToQueueEnd(queue, 0, true, "该记录不是未报到状态，不能报到");
        }

        /// <summary>
        /// A passed record queues again at the end.
        /// </summary>
        public ReturnSelfModel SelfPassReturn(Queue queue)
        {
            return MoveToQueueEnd(queue, 2, false, "该记录不是已过号状态，不能重新报到");
        }

        /// <summary>
        /// A finished record queues again at the end for a revisit.
        /// </summary>
        public ReturnSelfModel SelfTreatmentCheckIn(Queue queue)
        {
            return MoveToQueueEnd(queue, 6, false, "该记录不是已诊结状态，不能复诊");
        }

        private ReturnSelfModel MoveToQueueEnd(Queue queue, int fromState, bool newPrintNo, string refusal)
        {
            try
            {
                int order, printNo;
                using (var conn = Db.Open())
                using (var tran = conn.BeginTransaction())
                {
                    // The department's records stay locked until the commit, so two check-ins at
                    // once never take the same place or ticket number.
                    var next = Db.Command(conn, "SELECT COALESCE(MAX(QueueOrder), 0) + 1, COALESCE(MAX(PrintQueueNO), 0) + 1 FROM queue WHERE DepartmentID = (SELECT DepartmentID FROM queue WHERE SerialNumber = @p0) FOR UPDATE", queue.SerialNumber);
                    next.Transaction = tran;
                    using (var reader = next.ExecuteReader())
                    {
                        reader.Read();
                        order = Convert.ToInt32(reader[0]);
                        printNo = Convert.ToInt32(reader[1]);
                    }
                    var update = Db.Command(conn, "UPDATE queue SET StateID = 1, QueueOrder = @p1, PrintQueueNO = IF(@p2, @p3, PrintQueueNO) WHERE SerialNumber = @p0 AND StateID = @p4",
                        queue.SerialNumber, order, newPrintNo, printNo, fromState);
                    update.Transaction = tran;
                    if (update.ExecuteNonQuery() == 0)
                    {
                        return new ReturnSelfModel { Msg = refusal };
                    }
                    tran.Commit();
                }
                queue.StateID = 1;
                if (newPrintNo)
                {
                    queue.PrintQueueNO = printNo.ToString();
                }
                return new ReturnSelfModel { IsSuccess = true, QueueSum = GetSelfQueueNo(queue) };
            }
            catch (Exception ex)
            {
                Log.Error("排队状态修改失败:" + ex);
                return new ReturnSelfModel { Msg = ex.Message };
            }
        }

        /// <summary>
        /// Sends the check-in notice to the HIS web service at the setting HisServiceUrl.
        /// </summary>
        public bool GetWebService(Param param)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.UploadValues(ConfigurationManager.AppSettings["HisServiceUrl"], new NameValueCollection { { "PatiInfoID", param.PatiInfoID } });
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("HIS报到接口调用失败:" + ex);
                return false;
            }
        }

        /// <summary>
        /// The message HIS wrote into its intermediate table for the record; null while none.
        /// </summary>
        public Reslut GetHisBrbyserSerialNumber(Queue queue)
        {
            return new Reslut
            {
                Msg = Db.Query("SELECT Msg FROM his_queue WHERE SerialNumber = @p0", r => Db.Text(r, "Msg"), queue.SerialNumber).FirstOrDefault()
            };
        }

        public List<ViewQueue> GetPrintData(List<Queue> queues)
        {
            if (queues.Count == 0)
            {
                return new List<ViewQueue>();
            }
            string names = string.Join(", ", queues.Select((q, i) => "@p" + i));
            return Db.Query("SELECT * FROM queue_print WHERE SerialNumber IN (" + names + ")", r => new ViewQueue
            {
                Drugname = Db.Text(r, "Drugname"),
                Diagnosis = Db.Text(r, "Diagnosis"),
                Totalnumber = Db.Text(r, "Totalnumber"),
                Executiontimes = Db.Text(r, "Executiontimes"),
                PATIID = Db.Text(r, "PATIID")
            }, queues.Select(q => (object)q.SerialNumber).ToArray());
        }

        /// <summary>
        /// The patients whose card number is cardNo.
        /// </summary>
        public TReslut<Search_Data_exchange_pati> GetCardInfo(string cardNo)
        {
            try
            {
                return new TReslut<Search_Data_exchange_pati>
                {
                    IsSuccess = true,
                    TList = Db.Query("SELECT PatiID, PatiName FROM data_exchange_pati WHERE CardNo = @p0",
                        r => new Search_Data_exchange_pati { PatiID = Db.Text(r, "PatiID"), PatiName = Db.Text(r, "PatiName") }, cardNo)
                };
            }
            catch (Exception ex)
            {
                Log.Error("查询患者信息失败:" + ex);
                return new TReslut<Search_Data_exchange_pati> { Msg = ex.Message };
            }
        }

        private static Queue ReadQueue(MySqlDataReader r)
        {
            return new Queue
            {
                SerialNumber = Db.Text(r, "SerialNumber"),
                PatiInfoID = Db.Text(r, "PatiInfoID"),
                PatiInfoName = Db.Text(r, "PatiInfoName"),
                DepartmentID = Db.Text(r, "DepartmentID"),
                DepartmentName = Db.Text(r, "DepartmentName"),
                RoomName = Db.Text(r, "RoomName"),
                DoctorName = Db.Text(r, "DoctorName"),
                StateID = Convert.ToInt32(r["StateID"]),
                PrintQueueNO = Db.Text(r, "PrintQueueNO"),
                RsrctypeID = Db.Text(r, "RsrctypeID"),
                QueueOrderType = Db.Text(r, "QueueOrderType")
            };
        }
    }
}
