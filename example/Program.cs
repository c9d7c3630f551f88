/*
 * Reads comma-separated readings from standard input until the stream ends and sends them to the
 * BLL singleton as one list. The optional sequence update runs only after that insert. A failure
 * in either call is written to standard error and gives exit code 1; otherwise the exit code is 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IxlaTro.Example
{
    /// <summary>
    /// 从标准输入读取数据，每行 DEVCODE,LOGTIME,CELL,LONGITUDE,LATITUDE，整批插入；
    /// 给出列名时再重建该自动增加键
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            List<Model.LANTELIO> readings = new List<Model.LANTELIO>();
            // Taken once before the loop, so every reading in one run carries the same UPTIME.
            DateTime upTime = DateTime.Now;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] fields = line.Split(',');
                Model.LANTELIO reading = new Model.LANTELIO();
                reading.DEVCODE = fields[0];
                // InvariantCulture makes parsing independent of the machine locale, so a value
                // such as 120.5 always uses a dot.
                reading.LOGTIME = DateTime.Parse(fields[1], CultureInfo.InvariantCulture);
                reading.CELL = int.Parse(fields[2], CultureInfo.InvariantCulture);
                reading.LONGITUDE = float.Parse(fields[3], CultureInfo.InvariantCulture);
                reading.LATITUDE = float.Parse(fields[4], CultureInfo.InvariantCulture);
                reading.UPTIME = upTime;
                readings.Add(reading);
            }
            // Parsing happens before this block, so every input line is parsed before any insert
            // is attempted.
            try
            {
                BLL.LANTELIO.getInstance().insert(readings);
                // Reached only if insert returned without throwing.
                if (args.Length > 0)
                {
                    BLL.LANTELIO.getInstance().updateSequence(args[0]);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}
