/*
 * Passes factory list, lookup, add, delete and update calls straight to factoryDal and adds no
 * logic of its own. The instance field serves the list, count and by-ID queries. Add and delete
 * use static factoryDal members, and update builds a new factoryDal on each call.
 */
using factory.DAL;
using factory.Model;
using System.Collections.Generic;

namespace factory.BLL
{
    public class factorysBll
    {

        #region 查询工厂
        /// <summary>
        /// Only instance methods can reach this field, so the static SS and UpdateFactorys cannot
        /// use it.
        /// </summary>
        factoryDal fDal = new factoryDal();
        public                 List<factorys> GetAllFactorys(int id,string name,string BM,string KF,int page, int pageIndex)
        {
            return fDal.GetAllFactorys(id,name, BM,KF, page, pageIndex);
            
        }

        /// <summary>
        /// The result is typed object, so callers must cast it to whatever the data layer returns.
        /// </summary>
        public object pageIndex(string name, string BM, string KF)
        {
            return fDal.pageIndex( name, BM, KF);
        }
        #endregion

        #region 根据ID查询工厂
        public factorys GetIdFactorys(int id) 
        {
            return fDal.GetIdFactorys(id);
        }

        #endregion

        #region 添加工厂
        public static int SS(factorys f)
        {
            return factoryDal.SS(f);
        }
        #endregion

        #region 删除工厂
        public int DeleteFactorys(int fId) 
        {
            return factoryDal.DeleteFactorys(fId);
        }
        #endregion
        #region 修改工厂
        public static int UpdateFactorys(factorys f) 
        {
            return new factoryDal().UpdateFactory(f);
        
        }
        #endregion
    }
}
