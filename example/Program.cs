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
            List<Model.LANTELIO> djs = new List<Model.LANTELIO>();
            DateTime upTime = DateTime.Now;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] fields = line.Split(',');
                Model.LANTELIO dj = new Model.LANTELIO();
                dj.DEVCODE = fields[0];
                dj.LOGTIME = DateTime.Parse(fields[1], CultureInfo.InvariantCulture);
                dj.CELL = int.Parse(fields[2], CultureInfo.InvariantCulture);
                dj.LONGITUDE = float.Parse(fields[3], CultureInfo.InvariantCulture);
                dj.LATITUDE = float.Parse(fields[4], CultureInfo.InvariantCulture);
                dj.UPTIME = upTime;
                djs.Add(dj);
            }
            try
            {
                BLL.LANTELIO.getInstance().insert(djs);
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
