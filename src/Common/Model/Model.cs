/*
 * Plain data carriers shared by the clients: lookup parameters, service results, database rows,
 * queue records and the kiosk's view models. They hold no logic. The lists in the result types
 * start empty, and ReturnSelfModel nests one QueueRow per queue record next to the patient's
 * QueueInfo.
 */
using System.Collections.Generic;

namespace NORTATRO.PELDEZA.Model
{
    /// <summary>
    /// A lookup's key: the card number and the department ("All" for every one).
    /// </summary>
    public class Param
    {
        public string DepartmentID { get; set; }
        public string PatiInfoID { get; set; }
    }

    public class Reslut
    {
        public string Msg { get; set; }
    }
}

namespace NORTATRO.PELDEZA.Model.PELDEZAService
{
    public class TReslut<T>
    {
        /// <summary>
        /// IsSuccess and Msg start as false and null, so a result left unset reads as a failure
        /// with no message.
        /// </summary>
        public bool IsSuccess { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// Starts as an empty list, so a result with no rows still enumerates unless a caller
        /// assigns null.
        /// </summary>
        public List<T> TList { get; set; } = new List<T>();
    }
}

namespace NORTATRO.PELDEZA.Model.DB
{
    public class Search_Data_exchange_pati
    {
        public string PatiID { get; set; }
        public string PatiName { get; set; }
    }
}

namespace NORTATRO.PELDEZA.Model.BLL
{
    /// <summary>
    /// One queue record. StateID: 0 not checked in, 1 queuing, 2 passed, 5 in treatment,
    /// 6 finished, 7 other.
    /// </summary>
    public class Queue
    {
        public string SerialNumber { get; set; }
        public string PatiInfoID { get; set; }
        public string PatiInfoName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string RoomName { get; set; }
        public string DoctorName { get; set; }
        /// <summary>
        /// Stored as an int, so a default record reads 0, which means not checked in.
        /// </summary>
        public int StateID { get; set; }
        public string PrintQueueNO { get; set; }
        public string RsrctypeID { get; set; }
        public string QueueOrderType { get; set; }
    }

    /// <summary>
    /// A check-in's print record; Totalnumber and Executiontimes are numeric strings.
    /// </summary>
    public class ViewQueue
    {
        public string Drugname { get; set; }
        public string Diagnosis { get; set; }
        /// <summary>
        /// These strings must be parsed before any arithmetic; Util.Extensions.ToInt would give 0
        /// for a non-numeric value.
        /// </summary>
        public string Totalnumber { get; set; }
        public string Executiontimes { get; set; }
        public string PATIID { get; set; }
    }
}

namespace NORTATRO.PELDEZA.Model.Self
{
    using NORTATRO.PELDEZA.Model.BLL;

    public class ReturnSelfModel
    {
        public bool IsSuccess { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// Rows and Info are created with the object, so even a failure result carries an empty
        /// list and a blank QueueInfo.
        /// </summary>
        public List<QueueRow> Rows { get; set; } = new List<QueueRow>();
        public QueueInfo Info { get; set; } = new QueueInfo();
        public int QueueSum { get; set; }
    }

    public class QueueRow
    {
        /// <summary>
        /// The lowercase name stands as written; the row holds the whole queue record rather than
        /// copies of its fields.
        /// </summary>
        public Queue queue { get; set; }
        public string State { get; set; }
        public string BtnState { get; set; }
        /// <summary>
        /// The place in the queue, counting the patient; 0 when the record is not queuing.
        /// </summary>
        public int QueueSum { get; set; }
    }

    public class QueueInfo
    {
        public string Name { get; set; }
        public string CardNo { get; set; }
    }

    public class HelpModel
    {
        public bool IsOpenSelfConfig { get; set; }
    }

    public class ReportSuccess
    {
        public string Msg { get; set; }
        public string Name { get; set; }
        public string CardNo { get; set; }
        public string DepartmentName { get; set; }
        public string Rsrct { get; set; }
        public string QueueOrderType { get; set; }
        public string RoomName { get; set; }
        public string DoctorName { get; set; }
        public string QueueState { get; set; }
        public string QueueAheadSum { get; set; }
        public string waitTime { get; set; }
    }
}

namespace NORTATRO.PELDEZA.Model.PharmacySelf
{
    public class DrugState
    {
        public string PatiId { get; set; }
        public string RoomId { get; set; }
    }
}
