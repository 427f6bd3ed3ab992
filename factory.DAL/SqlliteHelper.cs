/*
 * Static helpers that run SQL against the SQLite database named by the "conStr" connection string,
 * and each call opens its own connection. ExecuteNonQuery, ExecuteScalar and ExecuteTable close
 * that connection before they return. ExecuteReader instead hands the open connection to the
 * reader it returns. Parameters are attached only when the array is non-null, and exceptions are
 * rethrown to the caller.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SQLite;
namespace factory.DAL
{
   public class SqlliteHelper
    {
       /// <summary>
       /// Read once, when the class is first used; if "conStr" is missing from configuration, that
       /// first call fails with a type initialization error.
       /// </summary>
       static readonly string connectionString = ConfigurationManager.ConnectionStrings["conStr"].ConnectionString;
       /// <summary>
       /// 执行增删改
       /// </summary>
       /// <param name="sql"></param>
       /// <param name="ps"></param>
       /// <returns></returns>
       public static int ExecuteNonQuery(string sql, params SQLiteParameter[] ps)
       {
           try
           {
               using (SQLiteConnection conn = new SQLiteConnection(connectionString))
               {
                   using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                   {
                       // A params array is null only when a caller passes null explicitly; an
                       // empty array adds nothing.
                       if (ps != null)
                       {
                           cmd.Parameters.AddRange(ps);

                       }

                       conn.Open();
                       // Returns the number of rows changed, for example 0 when an UPDATE or
                       // DELETE matches no row.
                       return cmd.ExecuteNonQuery();

                   }
               }
           }
           catch (Exception ex)
           {
               
               throw ex;
           }
       }
       /// <summary>
       /// 执行查询第一行第一列
       /// </summary>
       /// <param name="sql"></param>
       /// <param name="ps"></param>
       /// <returns></returns>
       public static object ExecuteScalar(string sql, params SQLiteParameter[] ps)
       {
           try
           {
               using (SQLiteConnection conn = new SQLiteConnection(connectionString))
               {
                   using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                   {
                       conn.Open();
                       if (ps != null)
                       {
                           cmd.Parameters.AddRange(ps);
                       }

                       // Yields the first column of the first row, or null when the query returns
                       // no rows.
                       return cmd.ExecuteScalar();

                   }
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }
       public static SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] ps)
       {
           SQLiteConnection conn = new SQLiteConnection(connectionString);
           try
           {
               using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
               {
                   if (ps != null)
                   {
                       cmd.Parameters.AddRange(ps);
                   }
                   try
                   {
                       conn.Open();
                       // CloseConnection ties the connection's lifetime to the reader, so the
                       // caller must close or dispose the reader to release the connection.
                       return cmd.ExecuteReader(CommandBehavior.CloseConnection);
                   }
                   catch (Exception ex)
                   {
                       // On failure no reader owns the connection, so it is released here before
                       // the exception is rethrown.
                       conn.Close();
                       conn.Dispose();
                       throw ex;
                   }
               }
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }
       /// <summary>
       /// 查询多行
       /// </summary>
       /// <param name="sql"></param>
       /// <param name="ps"></param>
       /// <returns></returns>
       public static DataTable ExecuteTable(string sql, params SQLiteParameter[] ps)
       {
           try
           {
               DataTable dt = new DataTable();
               // The adapter builds its own connection from the string, and Fill opens and closes
               // it; when nothing matches, dt is returned with no rows.
               using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, connectionString))
               {
                   if (ps != null)
                   {
                       adapter.SelectCommand.Parameters.AddRange(ps);
                   }
                   adapter.Fill(dt);
               }
               return dt;
           }
           catch (Exception ex)
           {

               throw ex;
           }
       }
    }
}
