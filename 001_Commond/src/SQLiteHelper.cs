/*
 * Stores calculation cases in a local SQLite file under the application's Data folder. Every
 * public method opens its own connection through Open, which first creates the folder and the
 * calculateData table if absent, and disposes it before returning. Command binds values as
 * positional parameters @p0, @p1 and so on, keeping them out of the SQL text. Rows are keyed by
 * Id, while saving and updating match cases by name and type.
 */
namespace Commond {
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Data.SqlTypes;
    using System.IO;

    /// <summary>
    /// 本地算例库（离线），与DBHelper同名方法
    /// </summary>
    public static class SQLiteHelper {
        /// <summary>
        /// Public and static, so every Open reads its current value.
        /// </summary>
        public static string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Commond.db");

        private static SQLiteConnection Open() {
            Directory.CreateDirectory(Path.GetDirectoryName(DbPath));
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + DbPath);
            conn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS calculateData (Id INTEGER PRIMARY KEY AUTOINCREMENT, userName TEXT, name TEXT, type TEXT, time TEXT, version TEXT, contents TEXT)", conn))
                cmd.ExecuteNonQuery();
            return conn;
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, params object[] values) {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // Null arguments are bound as empty strings, so this helper never stores NULL.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
            return cmd;
        }

        /// <summary>
        /// 获取某种类型的本地计算数据
        /// </summary>
        public static List<CalculateData> GetMyCalculateData(string type) {
            List<CalculateData> list = new List<CalculateData>();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT Id, name, time FROM calculateData WHERE type=@p0", type))
            using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                while (reader.Read()) {
                    CalculateData candata = new CalculateData();
                    candata.Id = Convert.ToInt32(reader["Id"]);
                    candata.Name = Convert.ToString(reader["name"]);
                    // Save and update write time in the sortable "s" format, which
                    // Convert.ToDateTime parses back.
                    candata.Time = Convert.ToDateTime(reader["time"]);
                    candata.IsNetData = false;
                    list.Add(candata);
                }
            }
            return list;
        }

        /// <summary>
        /// 返回值：0保存成功，1有同名算例，2本地算例多于10个，-1失败
        /// </summary>
        public static int saveCalculateData(string calculateDataName, SqlXml calculateDataContents,
            string _UserName, string _CalculateDataType, string _CalculateDataVersion, string remark) {
            // Checks run in order: a matching name and type returns 1 before the size limit is
            // tested, and the limit of 10 counts all rows of every type and user.
            using (SQLiteConnection conn = Open()) {
                using (SQLiteCommand cmd = Command(conn, "SELECT count(*) FROM calculateData WHERE name=@p0 AND type=@p1", calculateDataName, _CalculateDataType))
                    if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                        return 1;
                using (SQLiteCommand cmd = Command(conn, "SELECT count(*) FROM calculateData"))
                    if (Convert.ToInt32(cmd.ExecuteScalar()) >= 10)
                        return 2;
                // Succeeds only when exactly one row is affected; otherwise returns -1.
                using (SQLiteCommand cmd = Command(conn, "INSERT INTO calculateData (userName,name,type,time,version,contents) VALUES (@p0,@p1,@p2,@p3,@p4,@p5)",
                    _UserName, calculateDataName, _CalculateDataType, DateTime.Now.ToString("s"), _CalculateDataVersion, calculateDataContents.Value))
                    return cmd.ExecuteNonQuery() == 1 ? 0 : -1;
            }
        }

        public static int updateCalculateData(string calculateDataName, SqlXml calculateDataContents,
            string _UserName, string _CalculateDataType, string _CalculateDataVersion, string remark, string ID) {
            // Rewrites contents and time of rows matching name and type; returns 0 only if exactly
            // one row matched, so no match or several give -1.
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "UPDATE calculateData SET contents=@p0, time=@p1 WHERE name=@p2 AND type=@p3",
                calculateDataContents.Value, DateTime.Now.ToString("s"), calculateDataName, _CalculateDataType))
                return cmd.ExecuteNonQuery() == 1 ? 0 : -1;
        }

        /// <summary>
        /// 删除一个计算记录，返回删除的行数
        /// </summary>
        public static int DeleteCalculateData(int id) {
            // An Id that is not present deletes nothing and returns 0.
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "DELETE FROM calculateData WHERE Id=@p0", id))
                return cmd.ExecuteNonQuery();
        }

        public static CalculateData GetCalculateData(int id) {
            CalculateData data = new CalculateData();
            // If no row has this Id, the returned object keeps its default fields instead of being
            // null.
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT name, contents FROM calculateData WHERE Id=@p0", id))
            using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                if (reader.Read()) {
                    data.Conetnts = Convert.ToString(reader["contents"]);
                    data.Name = Convert.ToString(reader["name"]);
                }
            }
            return data;
        }
    }
}
