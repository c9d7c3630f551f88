using System.Reflection;
using System.Configuration;
using IxlaTro.IDAL;

namespace IxlaTro.DALFactory
{
    public class LANTELIO
    {
        public static IBRKKJ Create()
        {
            string ConnStr = ConfigurationManager.AppSettings["mysqlDAL"];
            string Path = ConnStr + ".LANTELIO";
            // The appSetting names both the assembly to load and the namespace of the type
            // created.
            return (IBRKKJ)Assembly.Load(ConnStr).CreateInstance(Path);
        }
    }
}
