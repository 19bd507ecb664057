using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NORTATRO.PELDEZA.Self.Help;

namespace NORTATRO.PELDEZA.RptManager
{
    /// <summary>
    /// Prints a ticket template on the receipt printer: each [Key] of the template is replaced by
    /// that key's value, and a line whose fields are all empty is left out.
    /// </summary>
    public class FastRpt
    {
        /// <summary>
        /// TxDoFunction's function number for a paper cut.
        /// </summary>
        private const int TxFunctionCut = 1;

        /// <summary>
        /// 0 when printed; otherwise non-zero with the reason in msg. The template is found
        /// relative to the program's folder; data is not used by plain-text templates.
        /// </summary>
        public int Print(string rptFile, Dictionary<string, string> kv, object data, ref string msg)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, rptFile ?? string.Empty);
            if (!File.Exists(path))
            {
                msg = "打印模板不存在:" + path;
                return 1;
            }
            var lines = new List<string>();
            foreach (string line in File.ReadAllLines(path))
            {
                var fields = Regex.Matches(line, @"\[(\w+)\]").Cast<Match>().Where(m => kv.ContainsKey(m.Groups[1].Value)).ToList();
                if (fields.Count > 0 && fields.All(m => string.IsNullOrEmpty(kv[m.Groups[1].Value])))
                {
                    continue;
                }
                lines.Add(fields.Aggregate(line, (text, m) => text.Replace(m.Value, kv[m.Groups[1].Value])));
            }
            try
            {
                if (!WJPrinter.TxOpenPrinter(1, 0))
                {
                    msg = "打印机打开失败";
                    return 2;
                }
                WJPrinter.TxInit();
                foreach (string line in lines)
                {
                    WJPrinter.TxOutputStringLn(line);
                }
                WJPrinter.TxDoFunction(TxFunctionCut, 0, 0);
                WJPrinter.TxClosePrinter();
                return 0;
            }
            catch (Exception ex)
            {
                msg = "打印机驱动调用失败:" + ex.Message;
                return 3;
            }
        }
    }
}
