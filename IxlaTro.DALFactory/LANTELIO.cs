using System.Reflection;
using System.Configuration;
using IxlaTro.IDAL;

namespace IxlaTro.DALFactory
{
    public class LANTELIO
    {
        public static ILANTELIO Create()
        {
            string ConnStr = ConfigurationManager.AppSettings["mysqlDAL"];
            string Path = ConnStr + ".LANTELIO";
            // The appSetting names both the assembly to load and the namespace of the type
            // created.
            return (ILANTELIO)Assembly.Load(ConnStr).CreateInstance(Path);
        }
    }
}
