/*
 * Data access for the factory table, mapping rows to and from factorys objects through the static
 * SqlliteHelper methods. Inserts and updates bind every text field as a named parameter, while
 * record IDs are concatenated into the SQL text. The paging pair builds matching filters:
 * pageIndex counts rows for the contact, department and correspondent filters, and GetAllFactorys
 * returns one 25-row slice for the same filters plus an optional ID. Both methods that load rows
 * convert each DataRow through RowTofactorys, so the columns they select must include all nine
 * fields it reads.
 */
using factory.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;

namespace factory.DAL
{
   public class factoryDal
    {
       //添加
       public static int SS(factorys f)
       {
            // ID is left out of the column list; the result is the row count from ExecuteNonQuery,
            // which is 1 when the insert succeeds.
            string sql = "insert into factory( correspondent,contactaddress,contacts,contactway,contactposition,dutydepartment,dutyofficer,note) values (@correspondent,@contactaddress,@contacts,@contactway,@contactposition,@dutydepartment,@dutyofficer,@note)";
            SQLiteParameter[] ps = new SQLiteParameter[]{
            new SQLiteParameter("@correspondent",f.Correspondent),
            new SQLiteParameter("@contactaddress",f.Contactaddress),
            new SQLiteParameter("@contacts",f.Contacts),
            new SQLiteParameter("@contactway",f.Contactway),
            new SQLiteParameter("@contactposition",f.Contactposition),
            new SQLiteParameter("@dutydepartment",f.Dutydepartment),
            new SQLiteParameter("@dutyofficer",f.Dutyofficer),
            new SQLiteParameter("@note",f.Note)
            };

            return SqlliteHelper.ExecuteNonQuery(sql, ps);
            
       }
       /// <summary>
       /// 修改
       /// </summary>
       /// <param name="f"></param>
       /// <returns></returns>
       public int UpdateFactory(factorys f)
       {
           // f.ID is written into the SQL as a number, so an ID with no matching row updates
           // nothing and the method returns 0.
           string sql = "update factory set correspondent=@correspondent,contactaddress=@contactaddress,contacts=" +
                        "@contacts,contactway=@contactway,contactposition=@contactposition,dutydepartment=" +
                        "@dutydepartment,dutyofficer=@dutyofficer,note=@note where ID="+f.ID+"";
           SQLiteParameter[] ps = new SQLiteParameter[]{
           new SQLiteParameter("@correspondent",f.Correspondent),
            new SQLiteParameter("@contactaddress",f.Contactaddress),
            new SQLiteParameter("@contacts",f.Contacts),
            new SQLiteParameter("@contactway",f.Contactway),
            new SQLiteParameter("@contactposition",f.Contactposition),
            new SQLiteParameter("@dutydepartment",f.Dutydepartment),
            new SQLiteParameter("@dutyofficer",f.Dutyofficer),
            new SQLiteParameter("@note",f.Note)           
           };

           return SqlliteHelper.ExecuteNonQuery(sql,ps);
       }
       /// <summary>
       /// 删除
       /// </summary>
       /// <param name="fId"></param>
       /// <returns></returns>
        public static int DeleteFactorys(int fId)
        {
            string sql = "delete from factory where ID =" + fId;
            // The empty array reaches the helper as non-null, so no parameters are added and only
            // the ID in the SQL text selects the rows to delete.
            return SqlliteHelper.ExecuteNonQuery(sql, new SQLiteParameter[] { });

        }
        /// <summary>
        /// 按id查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public factorys GetIdFactorys(int id)
        {
            string sql = "select * from factory where ID="+id;
            DataTable dt=SqlliteHelper.ExecuteTable(sql,new SQLiteParameter[]{});
            factorys f = null;
            // Returns null rather than throwing when no row has that ID, and uses only the first
            // row.
            if (dt.Rows.Count>0)
            {
                f=RowTofactorys(dt.Rows[0]);
            }
            return f;
             
        }
        public object pageIndex(string name, string BM, string KF)
        {
            try
            {

               
                // "where 1=1" lets each filter be appended with " and", whichever filters are
                // present.
                string sql = "select count(*) from factory  where 1=1 ";
                // Only an exactly empty string skips a filter. A null is not skipped and fails at
                // Trim below. A blank string such as "  " keeps the clause but trims to "%%",
                // which matches any non-null value.
                if (name != "")
                {
                    sql = sql + " and contacts like @name";
                }
                if (BM != "")
                {
                    sql = sql + " and dutydepartment like @dutydepartment";
                }
                if (KF != "")
                {
                    sql = sql + " and correspondent like @correspondent";
                }
               
                // All three parameters are always passed, including those whose clause was not
                // appended; for example, BM " abc " becomes "%abc%" and matches any department
                // containing abc.
                SQLiteParameter[] ps = new SQLiteParameter[]{
                new SQLiteParameter("@name", string.Format("%{0}%", name.Trim())),
                new SQLiteParameter("@dutydepartment", string.Format("%{0}%", BM.Trim())),
                new SQLiteParameter("@correspondent",string.Format("%{0}%", KF.Trim()))
            
            };


                // The count comes back boxed as an object for the caller to convert.
                return SqlliteHelper.ExecuteScalar(sql, ps);
               
               
               
               
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
             
        }
       /// <summary>
       /// 查询
       /// </summary>
       /// <param name="id"></param>
       /// <param name="name"></param>
       /// <param name="BM"></param>
       /// <param name="KF"></param>
       /// <param name="pageIndex"></param>
       /// <returns></returns>
       public List<factorys> GetAllFactorys(int id,string name, string BM, string KF,int page,int pageIndex)
       {
           string sql = "select ID,correspondent,contactaddress,contacts,contactway,contactposition,dutydepartment,dutyofficer,note from factory where 1=1";
           // An id of zero or less adds no ID filter.
           if (id>0)
           {
               sql = sql+" and ID="+ id + "";
           }
           if (name != "")
           {
               sql = sql + " and contacts like @name";
           }
           if (BM != "")
           {
               sql = sql + " and dutydepartment like @dutydepartment";
           }
           if (KF != "")
           {
               sql = sql + " and correspondent like @correspondent";
           }
           // Rows are sorted by correspondent before slicing, and the offset counts rows, not
           // pages: pageIndex 0 returns the first 25 rows, and pageIndex 25 returns rows 26 to 50.
           sql += " order by correspondent asc limit 25 offset @page";
           SQLiteParameter[] ps = new SQLiteParameter[]{
                new SQLiteParameter("@name", string.Format("%{0}%", name.Trim())),
                new SQLiteParameter("@dutydepartment", string.Format("%{0}%", BM.Trim())),
                new SQLiteParameter("@correspondent",string.Format("%{0}%", KF.Trim())),
                new SQLiteParameter("@page", pageIndex)
            };

           DataTable dt = SqlliteHelper.ExecuteTable(sql, ps);
          List<factorys> Flist = new List<factorys>();
           // An empty result gives an empty list, never null.
           if (dt.Rows.Count > 0)
           {
               foreach (DataRow dr in dt.Rows)
               {
                   Flist.Add(RowTofactorys(dr));
               }
           }
           return Flist;
       }
       /// <summary>
       /// 封装
       /// </summary>
       /// <param name="dr"></param>
       /// <returns></returns>
       private factorys RowTofactorys(DataRow dr)
       {
           factorys f = new factorys();
           f.ID = Convert.ToInt32(dr["ID"]);
           // A NULL column arrives as DBNull, whose ToString gives an empty string, so missing
           // text fields become "" rather than null; ID, however, must hold a value that converts
           // to Int32.
           f.Correspondent = dr["correspondent"].ToString();
           f.Contactaddress = dr["contactaddress"].ToString();
           f.Contacts = dr["contacts"].ToString();
           f.Contactway = dr["contactway"].ToString();
           f.Contactposition = dr["contactposition"].ToString();
           f.Dutydepartment = dr["dutydepartment"].ToString();
           f.Dutyofficer = dr["dutyofficer"].ToString();
           f.Note = dr["note"].ToString();
           return f;

       }
    }
}
