/*
 * Calls SelfBFL directly, without the kiosk forms, and checks both the returned ReturnSelfModel
 * and the queue table. Check-in is refused outside state 0, pass-return is refused for state 6,
 * and treatment check-in is refused for state 2. Queue lookups filter by department, or return
 * every record when the department is "All". FastRpt refuses to print a missing template.
 */
using System.Collections.Generic;
using System.Linq;
using NORTATRO.PELDEZA.Client.BFL;
using NORTATRO.PELDEZA.Model;
using NORTATRO.PELDEZA.Model.BLL;
using NORTATRO.PELDEZA.Model.Self;
using NORTATRO.PELDEZA.RptManager;
using Xunit;

/// <summary>
/// The queue rules under the kiosk's jobs, and the ticket printer's refusal.
/// </summary>
public class RuleTests : KioskTest
{
    /// <summary>
    /// A fresh instance per test, since xUnit builds the class anew for each one.
    /// </summary>
    private readonly SelfBFL bfl = new SelfBFL();

    [Fact]
    public void OnlyTheMatchingStateMovesToTheQueue()
    {
        Queue("S1", "C1", "D1", 1, 1);
        Queue("S2", "C1", "D1", 2, 2);
        Queue("S6", "C1", "D1", 6, 3);
        ReturnSelfModel queuing = bfl.SelfCheckIn(new Queue { SerialNumber = "S1" }, new HelpModel());
        ReturnSelfModel passed = bfl.SelfCheckIn(new Queue { SerialNumber = "S2" }, new HelpModel());
        Assert.False(queuing.IsSuccess || passed.IsSuccess);
        Assert.Equal("该记录不是未报到状态，不能报到", passed.Msg);
        Assert.False(bfl.SelfPassReturn(new Queue { SerialNumber = "S6" }).IsSuccess);
        Assert.False(bfl.SelfTreatmentCheckIn(new Queue { SerialNumber = "S2" }).IsSuccess);
        // No refused call wrote anything: states and orders are as seeded, and PrintQueueNO is
        // still empty.
        Assert.Equal(new[] { "S1|1|1|", "S2|2|2|", "S6|6|3|" }, Rows("SELECT SerialNumber, StateID, QueueOrder, PrintQueueNO FROM queue ORDER BY SerialNumber"));
    }

    [Fact]
    public void QueuePlacesAreCountedPerDepartment()
    {
        Queue("A1", "C9", "D1", 1, 1, "李四");
        Queue("A2", "C8", "D2", 1, 2, "王五");
        Queue("A3", "C7", "D1", 2, 3, "赵六");
        Queue("S1", "C1", "D1", 1, 4);
        Queue("S2", "C1", "D2", 0, 0);

        ReturnSelfModel all = bfl.GetSelfQueue(new Param { DepartmentID = "All", PatiInfoID = "C1" });
        // With All, both of C1's records come back; S2, still waiting, counts 0.
        Assert.Equal(new[] { "S1:2", "S2:0" }, all.Rows.Select(r => r.queue.SerialNumber + ":" + r.QueueSum));
        Assert.Equal("张三", all.Info.Name);

        ReturnSelfModel checkedIn = bfl.SelfCheckIn(all.Rows[1].queue, new HelpModel());
        Assert.Equal(2, checkedIn.QueueSum);
        // SelfCheckIn writes the new queue number into the Queue object it was given, so the
        // list's own row sees it.
        Assert.Equal("1", all.Rows[1].queue.PrintQueueNO);

        Assert.Equal(new[] { "S1" }, bfl.GetSelfQueue(new Param { DepartmentID = "D1", PatiInfoID = "C1" }).Rows.Select(r => r.queue.SerialNumber));
        ReturnSelfModel none = bfl.GetSelfQueue(new Param { DepartmentID = "D3", PatiInfoID = "C1" });
        // An unmatched department fails with a message and an empty, not null, row list.
        Assert.False(none.IsSuccess);
        Assert.Equal("未查询到您的排队信息", none.Msg);
        Assert.Empty(none.Rows);
    }

    [Fact]
    public void MissingTicketTemplateIsNotPrinted()
    {
        string msg = string.Empty;
        // Print returns nonzero on failure and names the template in msg, and nothing reaches the
        // printer.
        Assert.NotEqual(0, new FastRpt().Print("missing.txt", new Dictionary<string, string>(), null, ref msg));
        Assert.Contains("missing.txt", msg);
        Assert.Equal(string.Empty, Printed());
    }
}
