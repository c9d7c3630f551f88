using System.Collections.Generic;

namespace IxlaTro.IDAL
{
    /// <summary>
    /// 数据访问接口，由 appSettings mysqlDAL 指定的程序集实现
    /// </summary>
    public interface ILANTELIO
    {
        /// <summary>
        /// 插入多条数据
        /// </summary>
        /// <param name="readings"></param>
        void insert(List<Model.LANTELIO> readings);

        /// <summary>
        /// 更新自动增加键的名称
        /// </summary>
        /// <param name="sequenceName"></param>
        void updateSequence(string sequenceName);
    }
}
