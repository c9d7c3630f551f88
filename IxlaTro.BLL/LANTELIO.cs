/*
 * Keeps one lazily created instance that forwards lists of Model.LANTELIO records and
 * sequence-name updates to a data-access object, which is obtained fresh from DALFactory on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxlaTro.BLL
{
    /// <summary>
    /// 本人开具
    /// </summary>
    public class LANTELIO
    {
        private static LANTELIO instance;

        private LANTELIO()
        {
        }

        public static LANTELIO getInstance()
        {
            if (instance == null)
            {
                instance = new LANTELIO();
            }

            return instance;
        }

        public void insert(List<Model.LANTELIO> readings)
        {
            // An empty list returns before any data-access object is created, and a null list
            // throws here.
            if (readings.Count <= 0) return;
            IDAL.ILANTELIO dao = DALFactory.LANTELIO.Create();//创建接口对象
            dao.insert(readings);//调用该接口的INSERT方法
        }

        public void updateSequence(string sequenceName)
        {
            IDAL.ILANTELIO dao = DALFactory.LANTELIO.Create();//创建接口对象
            dao.updateSequence(sequenceName);
        }
    }
}
