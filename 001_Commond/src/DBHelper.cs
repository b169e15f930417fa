/*
 * Reads and writes saved calculation cases in the SQL Server table calculateData, and offers raw
 * query helpers. The case methods all go through GetReader_PersonalSpace or
 * ExecuteCommand_PersonalSpace, which each open their own connection on PJConnectionString. A
 * reader returned by any method here keeps its connection open until the reader is closed or
 * disposed. The methods that take SQL text with no parameters run whatever string they are given.
 */
namespace Commond {
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public static class DBHelper {
        /// <summary>
        /// Both strings are read from the config file when the class is first touched; a missing
        /// entry throws during type initialization, so every member fails.
        /// </summary>
        public static string ASPNETDBConnectionString = ConfigurationManager.ConnectionStrings["ASPNETDBConnectionString"].ConnectionString;
        public static string PJConnectionString = ConfigurationManager.ConnectionStrings["personSpaceConnection"].ConnectionString;

        /// <summary>
        /// 获取指定用户的某种类型的计算数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static List<CalculateData> GetMyCalculateData(string type, string userName) {
            // Only Id, Name and Time are loaded, so Conetnts stays null; IsNetData is set true to
            // mark each row as coming from this server store.
            string sql = "SELECT Id, Name, Time FROM dbo.calculateData WHERE UserName=@userName AND Type=@type ";
            SqlParameter[] 
            para ={ 
                      new SqlParameter("@userName", userName),
                       new SqlParameter("@type", type) 
                  };
            List<CalculateData> list = new List<CalculateData>();
            using (SqlDataReader reader = DBHelper.GetReader_PersonalSpace(sql, para)) {
                while (reader.Read()) {
                    CalculateData candata = new CalculateData();
                    candata.Id = Convert.ToInt32(reader["Id"]);
                    candata.Name = Convert.ToString(reader["Name"]);
                    candata.Time = Convert.ToDateTime(reader["Time"]);
                    candata.IsNetData = true;
                    list.Add(candata);
                }
                reader.Close();
            }
            return list;
        }


        /// <summary>
        /// Returns 1 when the user already has a case with this name, 0 when exactly one row was
        /// inserted, and -1 otherwise; the StrConn argument is replaced by PJConnectionString.
        /// </summary>
        public static int saveCalculateData(string calculateDataName, SqlXml calculateDataContents,
            string _UserName, string _CalculateDataType, string _CalculateDataVersion,
            string StrConn) {
            StrConn = PJConnectionString;
            // The duplicate check matches only user and name, not type, so the same name under two
            // types counts as a duplicate.
            string countSql = "select count(*) from calculateData where userName=@userName and name=@name";
            SqlParameter[] countPara = {
                new SqlParameter("@userName", _UserName ?? ""),
                new SqlParameter("@name", calculateDataName ?? "")
            };
            int count;
            using (SqlDataReader reader = DBHelper.GetReader_PersonalSpace(countSql, countPara)) {
                // count(*) always yields one row, so reading column 0 after Read is valid even
                // when no case matches.
                reader.Read();
                count = Convert.ToInt32(reader[0].ToString());
                reader.Close();
            }
            if (count > 0)
                //该文集存在
                return 1;
            string strSql = "insert into calculateData (userName,name,type,time,version,contents) values(@userName,@name,@type,@time,@version,@contents)";
            // The time is stored as DateTime.Now converted to text in the current culture's
            // format, not as a typed date parameter.
            SqlParameter[] para = {
                new SqlParameter("@userName", _UserName ?? ""),
                new SqlParameter("@name", calculateDataName ?? ""),
                new SqlParameter("@type", _CalculateDataType ?? ""),
                new SqlParameter("@time", DateTime.Now.ToString()),
                new SqlParameter("@version", _CalculateDataVersion ?? ""),
                new SqlParameter("@contents", calculateDataContents.Value ?? "")
            };
            if (DBHelper.ExecuteCommand_PersonalSpace(strSql, para) == 1)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// 删除一个计算记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns>
        /// 返回值说明：0：删除成功，-1：失败
        /// </returns>
        public static int DeleteCalculateData(int id) {
            // Returns the number of rows deleted, as reported by ExecuteCommand_PersonalSpace, so
            // 1 means the row existed and 0 means no row had that ID.
            string strSql = "DELETE FROM calculateData WHERE ID=@id";
            SqlParameter[] para = { new SqlParameter("@id", id) };
            int count = DBHelper.ExecuteCommand_PersonalSpace(strSql, para);
            return count;
        }

        /// <summary>
        /// Matches on user, name and type and replaces only the contents; returns 0 when exactly
        /// one row changed and -1 when none or several did.
        /// </summary>
        public static int updateCalculateData(string calculateDataName, SqlXml calculateDataContents,
           string _UserName, string _CalculateDataType, string _CalculateDataVersion,
           string StrConn, string ID) {
            StrConn = PJConnectionString;
            string strSql = "update  calculateData  set contents=@contents  where userName=@userName and name=@name and type=@type ";
            SqlParameter[] para = {
                new SqlParameter("@contents", calculateDataContents.Value ?? ""),
                new SqlParameter("@userName", _UserName ?? ""),
                new SqlParameter("@name", calculateDataName ?? ""),
                new SqlParameter("@type", _CalculateDataType ?? "")
            };

            if (DBHelper.ExecuteCommand_PersonalSpace(strSql, para) == 1)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Never returns null: if no row has this ID the returned object has Name and Conetnts
        /// still null.
        /// </summary>
        public static CalculateData GetCalculateData(int id) {
            string strSql = "SELECT Name, Contents FROM calculateData WHERE ID=@id";
            SqlParameter[] para = { new SqlParameter("@id", id) };
            CalculateData data = new CalculateData();
            using (SqlDataReader reader = DBHelper.GetReader_PersonalSpace(strSql, para)) {
                if (reader.Read()) {
                    data.Conetnts = Convert.ToString(reader["Contents"]);
                    data.Name = Convert.ToString(reader["Name"]);
                }
                reader.Close();
            }
            return data;
        }

        /// <summary>
        /// The connection is handed to the reader with CommandBehavior.CloseConnection, so the
        /// caller must close or dispose the reader to free it.
        /// </summary>
        public static SqlDataReader GetReader_PersonalSpace(string sql, params SqlParameter[] values) {
            string strConnection = PJConnectionString;

            SqlConnection conn = new SqlConnection(strConnection);
            conn.Open();

            return DBHelper.ReaderPara(sql, values, conn);
        }
        private static SqlDataReader ReaderPara(string sql, SqlParameter[] values, SqlConnection conn) {

            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddRange(values);
            // CloseConnection ties the connection's lifetime to the reader returned here.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            return reader;
        }






        /// <summary>
        /// Runs the SQL text as given on the supplied connection string; the caller owns the
        /// returned reader and must close it to close the connection.
        /// </summary>
        public static SqlDataReader ExeReader(string sql_query, string StrConn) {
            {
                SqlDataReader result;
                SqlConnection sqlconn = new SqlConnection(StrConn);
                sqlconn.Open();
                if (sqlconn.State != System.Data.ConnectionState.Open)
                    throw new Exception("can not open database connection in public SqlDataReader ExeReader(string sql_query)");
                SqlCommand cmd = new SqlCommand(sql_query, sqlconn);
                result = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return result;
            }
        }

        /// <summary>
        /// execute sql_query and return the first column of the first row
        /// </summary>
        /// <param name="sql_query">sql string</param>
        public static int GetFirstLineFirstColumn(string sql_query,
            string StrConn) {
            int result;
            SqlConnection sqlconn = new SqlConnection(StrConn);
            sqlconn.Open();
            SqlCommand cmd = new SqlCommand(sql_query, sqlconn);
            SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            // If the query returns no row, reading column 0 throws InvalidOperationException; the
            // value is converted through its text form, so a non-numeric or null column throws as
            // well.
            sdr.Read();
            result = Convert.ToInt32(sdr[0].ToString());
            sdr.Close();

            return result;
        }

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery, and disposes the command and
        /// connection after it.
        /// </summary>
        public static int ExeNoneQuery(string sql_none_query,
            string StrConn) {
            int result;
            SqlConnection sqlconn = new SqlConnection(StrConn);
            sqlconn.Open();
            if (sqlconn.State != System.Data.ConnectionState.Open)
                throw new Exception("can not open database connection in  public int ExeNoneQuery(string sql_none_query)");
            SqlCommand cmd = new SqlCommand(sql_none_query, sqlconn);
            result = cmd.ExecuteNonQuery();
            cmd.Dispose();
            sqlconn.Dispose();

            return result;
        }



        /// <summary>
        /// Opens a fresh connection per call; NonQueryPara closes it once the command has run.
        /// </summary>
        public static int ExecuteCommand_PersonalSpace(string sql, params SqlParameter[] values) {
            string strConnection = PJConnectionString;

            SqlConnection conn = new SqlConnection(strConnection);
            conn.Open();
            return DBHelper.NonQueryPara(sql, values, conn);
        }
        private static int NonQueryPara(string sql, SqlParameter[] values, SqlConnection conn) {

            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddRange(values);
            int count = cmd.ExecuteNonQuery();
            // The connection is closed here rather than by the caller, since
            // ExecuteCommand_PersonalSpace never sees it again.
            conn.Close();
            conn.Dispose();
            return count;
        }
    }
}
