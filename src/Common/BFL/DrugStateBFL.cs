using System.Collections.Generic;
using NORTATRO.PELDEZA.Model.PharmacySelf;

namespace NORTATRO.PELDEZA.Client.BFL
{
    /// <summary>
    /// The pharmacy's patients waiting to be called.
    /// </summary>
    public class DrugStateBFL
    {
        public List<DrugState> Get()
        {
            return Db.Query("SELECT PatiId, RoomId FROM drug_state WHERE Called = 0",
                r => new DrugState { PatiId = Db.Text(r, "PatiId"), RoomId = Db.Text(r, "RoomId") });
        }

        /// <summary>
        /// Marks the patient's waiting record called, so Get no longer returns it.
        /// </summary>
        public void Call(string patiId)
        {
            using (var conn = Db.Open())
            {
                Db.Command(conn, "UPDATE drug_state SET Called = 1 WHERE PatiId = @p0 AND Called = 0", patiId).ExecuteNonQuery();
            }
        }
    }
}
