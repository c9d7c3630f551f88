/*
 * Creates the ILANTELIO implementation by reflection from the assembly named in the mysqlDAL app
 * setting.
 */
using System.Reflection;
using System.Configuration;
using IxlaTro.IDAL;

namespace IxlaTro.DALFactory
{
    public class LANTELIO
    {
        public static ILANTELIO Create()
        {
            string AssemblyName = ConfigurationManager.AppSettings["mysqlDAL"];
            // Expects the type's namespace to equal the assembly name.
            string ClassName = AssemblyName + ".LANTELIO";
            return (ILANTELIO)Assembly.Load(AssemblyName).CreateInstance(ClassName);
        }
    }
}
