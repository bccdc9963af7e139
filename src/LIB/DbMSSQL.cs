/*
 * Runs SQL Server stored procedures by name and maps their results to model objects through
 * reflection. mProcDS opens a connection with the static connection string and turns the public
 * properties of the model and common objects into parameters via setProcParam. It then fills a
 * DataSet and reads back the @sVal and @TotalQuery outputs; mProcDT keeps only the first table.
 * mDT2List builds one object per row, copying each column into the property of the same name.
 * Failures are reported through the strError reference and a private message field rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using System.Windows;
using System.Linq;

namespace RENVILIO.LIB
{
    class DbMSSQL
    {

        /// <summary>
        /// Shared static state: replaced by each setConString call and read when every connection
        /// opens.
        /// </summary>
        public static string _mConString = "Password=<password>; Persist Security Info=True;User ID=caldavio_qms;Initial Catalog=SSMERP;Data Source=203.0.113.10";
         /// <summary>
         /// Holds the last exception text; reset at the start of mProcDS and mDT2List.
         /// </summary>
         private static string _mSqlErrorMsg;

        public static void setConString(string Password, string UserID, string Database, string IP)
        {
            _mConString = "Password=" + Password + "; Persist Security Info=True;User ID=" + UserID + "; Initial Catalog=" + Database + "; Data Source=" + IP;
        }

        // SP 실행하면서 DataTable 반환
        public static DataTable mProcDT(eSP procedure, object ModelField, object CommonField, ref string strError, ref Int32? TotalQuery)
        {
            // Returns null both when the call fails and when the procedure returns no result set;
            // only strError tells the two apart.
            DataSet ds = mProcDS(procedure, ModelField, CommonField, ref strError, ref TotalQuery);
            if (ds == null) return null;
            if (ds.Tables.Count == 0) return null;
            return ds.Tables[0];
        }

        // SP 실행하면서 DataSet 반환
        public static DataSet mProcDS(eSP procedure, object ModelField, object CommonField, ref string strError, ref Int32? TotalQuery)
        {
            // Created outside the try so that the catch can close it.
            SqlConnection sqlConn = new SqlConnection();
            try
            {
                _mSqlErrorMsg = "";
                sqlConn.ConnectionString = DbMSSQL._mConString;
                sqlConn.Open();
                // The enum member's name is used as the procedure name, e.g. eSP.PAC_SET runs
                // PAC_SET.
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(procedure.ToString(), sqlConn);
                sqlAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                List<SqlParameter> sqlParam = setProcParam(ModelField, CommonField);
                foreach (SqlParameter p in sqlParam)
                {
                    sqlAdapter.SelectCommand.Parameters.Add(p);
                }

                DataSet myDataSet = new DataSet();
                // Fill runs the procedure, and output parameter values are read only after it
                // completes.
                sqlAdapter.Fill(myDataSet);

                // DXProc treats an empty @sVal as success. A NULL output becomes an empty string,
                // because DBNull's ToString is empty.
                strError = sqlAdapter.SelectCommand.Parameters["@sVal"].Value.ToString();
                var sTotalQuery = sqlAdapter.SelectCommand.Parameters["@TotalQuery"].Value;
                // The procedure must assign @TotalQuery: Convert.ToInt32 cannot convert a NULL
                // output, so the call lands in the catch and returns null.
                TotalQuery = Convert.ToInt32(sTotalQuery);


                sqlConn.Close();
                return myDataSet;
            }
            catch (Exception e)
            {
                // DXProc.Set shows this "Exception :" text to the user.
                strError = "Exception :" + e.Message;
                _mSqlErrorMsg = "Exception :" + e.Message;
                sqlConn.Close();
                return null;
            }
        }

        // Model 에서 프로시저 파라미터 만들기
        public static List<SqlParameter> setProcParam(object model1, object model2 = null)
        {
            // Every public property with a non-null value becomes an input parameter named "@"
            // plus the property name, e.g. a property Code holding "A1" becomes @Code = "A1"; null
            // properties are left out entirely.
            List<SqlParameter> paramList = new List<SqlParameter>();

            if (model1 != null)
            {
                PropertyInfo[] properties1 = model1.GetType().GetProperties();
                foreach (PropertyInfo p in properties1)
                {
                    object val = p.GetValue(model1, null);
                    if (val != null)
                    {
                        paramList.Add(new SqlParameter("@" + p.Name, val));
                    }
                }
            }

            // Properties of the second object are appended after the model's in the same way.
            if (model2 != null)
            {
                PropertyInfo[] properties2 = model2.GetType().GetProperties();
                foreach (PropertyInfo p in properties2)
                {
                    object val = p.GetValue(model2, null);
                    if (val != null)
                    {
                        paramList.Add(new SqlParameter("@" + p.Name, val));
                    }
                }
            }


            // The two output parameters are always appended last; @sVal is declared as varchar of
            // length 200.
            SqlParameter totalQueryParam = new SqlParameter("@TotalQuery", SqlDbType.Int) { Direction = ParameterDirection.Output };
            SqlParameter sValParam = new SqlParameter("@sVal", SqlDbType.VarChar, 200) { Direction = ParameterDirection.Output };
            paramList.Add(totalQueryParam);
            paramList.Add(sValParam);

            return paramList;
        }

        /// <summary>
        /// Requires a public parameterless constructor. Without one, GetConstructor returns null,
        /// Invoke throws and default(T) is returned.
        /// </summary>
        private static T GetNewObject<T>()
        {
            try
            {
                return (T)typeof(T).GetConstructor(new Type[0]).Invoke(new object[0]);
            }
            catch (Exception e)
            {
                _mSqlErrorMsg = "Exception :" + e.Message;
                return default(T);
            }

        }
        // DataTable에서 Model로 변환 (F12)
        public static List<T> mDT2List<T>(DataTable dt)
        {
            // A null table throws on dt.Rows, and the catch then returns null, the same as any
            // failed conversion; an empty table gives an empty list.
            try
            {
                _mSqlErrorMsg = "";

                List<T> lst = new List<T>();
                foreach (DataRow dr in dt.Rows)
                {
                    // If the object could not be created, the GetType call below throws and the
                    // whole list becomes null.
                    T xTable = GetNewObject<T>();
                    foreach (PropertyInfo pi in xTable.GetType().GetProperties())
                    {
                        string columnName = pi.Name;

                        // Only properties whose names match a column are filled; the others keep
                        // the values set by the constructor.
                        if (dr.Table.Columns.IndexOf(columnName) > -1)
                        {
                            // NULL columns are skipped, so the property stays at its default.
                            if (dr[columnName] != DBNull.Value)
                            {
                                Type propertyType;
                                // For a generic type such as int?, the first type argument (int)
                                // becomes the conversion target, because Convert.ChangeType cannot
                                // convert to Nullable<int> directly.
                                if (pi.PropertyType.GetGenericArguments().Count() > 0)
                                {
                                    propertyType = pi.PropertyType.GetGenericArguments()[0];
                                }
                                else
                                {
                                    propertyType = pi.PropertyType;
                                }

                                // A value that cannot be converted throws, and the list built so
                                // far is dropped: null is returned.
                                pi.SetValue(xTable, Convert.ChangeType(dr[columnName], propertyType), null);
                            }
                        }
                    }
                    lst.Add(xTable);
                }
                return lst;
            }
            catch (Exception e)
            {
                _mSqlErrorMsg = "Exception :" + e.Message;
                return null;
            }
        }

    }
}
