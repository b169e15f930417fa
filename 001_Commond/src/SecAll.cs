/*
 * Loads steel section catalogues from the Access file Data\Section\GB.mdb under the application's
 * base directory into twelve static ArrayLists on SecAll, one per section family. Each Lib_ struct
 * mirrors the columns of one or more tables, and getSec reads every row into a struct and adds it
 * to the matching list. A list is loaded only while it is still null, so the first getSec call
 * fills the cache and later calls leave filled lists alone. If the database file is absent, every
 * still-null list becomes an empty list instead. Callers read the lists directly and must cast
 * each element back to the matching Lib_ struct.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data.OleDb;

/// <summary>
/// One row of table DL: getSec fills DL_name from column name and DL_b, DL_t, DL_r from columns b,
/// t and r, and stores the struct boxed in SecAll.cn_DL.
/// </summary>
public struct Lib_DL
{
    /// <summary>
    /// 角钢名称
    /// </summary>
    public string DL_name;
    /// <summary>
    /// b
    /// </summary>
    public double DL_b;
    /// <summary>
    /// t
    /// </summary>
    public double DL_t;
    /// <summary>
    /// r
    /// </summary>
    public double DL_r;
}
/// <summary>
/// One row of table BL, read from columns name, bb, b, t and r into the fields of the same suffix;
/// kept in SecAll.cn_BL.
/// </summary>
public struct Lib_BL
{
    /// <summary>
    /// 角钢名称
    /// </summary>
    public string BL_name;

    /// <summary>
    /// bb
    /// </summary>
    public double BL_bb;
    /// <summary>
    /// b
    /// </summary>
    public double BL_b;
    /// <summary>
    /// t
    /// </summary>
    public double BL_t;
    /// <summary>
    /// r
    /// </summary>
    public double BL_r;
}
public struct Lib_I
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string I_name;
    /// <summary>
    /// h
    /// </summary>
    public double I_h;
    /// <summary>
    /// b
    /// </summary>
    public double I_b;  
    /// <summary>
    /// t
    /// </summary>
    public double I_t; 
    /// <summary>
    /// tw
    /// </summary>
    public double I_tw;
    /// <summary>
    /// r
    /// </summary>
    public double I_r; 
    /// <summary>
    /// r1
    /// </summary>
    public double I_r1;

}
/// <summary>
/// One row of table C or table Cq, read from the same seven columns as Lib_I and kept together in
/// SecAll.cn_C.
/// </summary>
public struct Lib_C
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string C_name;
    /// <summary>
    /// h
    /// </summary>
    public double C_h;
    /// <summary>
    /// b
    /// </summary>
    public double C_b;
    /// <summary>
    /// t
    /// </summary>
    public double C_t;
    /// <summary>
    /// tw
    /// </summary>
    public double C_tw;
    /// <summary>
    /// r
    /// </summary>
    public double C_r;
    /// <summary>
    /// r1
    /// </summary>
    public double C_r1;
}
/// <summary>
/// One row of table Ow or table Ozh (name, d, t); rows of both tables are appended to SecAll.cn_O.
/// </summary>
public struct Lib_O
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string O_name;
    /// <summary>
    /// d
    /// </summary>
    public double O_d;
    /// <summary>
    /// t
    /// </summary>
    public double O_t;

}
/// <summary>
/// One row of table H (name, h, b, t, tw, r), kept in SecAll.cn_H.
/// </summary>
public struct Lib_H
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string H_name;
    /// <summary>
    /// h
    /// </summary>
    public double H_h;
    /// <summary>
    /// b
    /// </summary>
    public double H_b;
    /// <summary>
    /// t
    /// </summary>
    public double H_t;
    /// <summary>
    /// tw
    /// </summary>
    public double H_tw;
    /// <summary>
    /// r
    /// </summary>
    public double H_r;
}
/// <summary>
/// One row of table T, with the same six columns as Lib_H, kept in SecAll.cn_T.
/// </summary>
public struct Lib_T
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string T_name;
    /// <summary>
    /// h
    /// </summary>
    public double T_h;
    /// <summary>
    /// b
    /// </summary>
    public double T_b;
    /// <summary>
    /// t
    /// </summary>
    public double T_t;
    /// <summary>
    /// tw
    /// </summary>
    public double T_tw;
    /// <summary>
    /// r
    /// </summary>
    public double T_r;
}
/// <summary>
/// One row of table F (name, a, t), kept in SecAll.cn_F.
/// </summary>
public struct Lib_F
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string F_name;
    /// <summary>
    /// a
    /// </summary>
    public double F_a;
    /// <summary>
    /// t
    /// </summary>
    public double F_t;
}
/// <summary>
/// Element type of SecAll.cn_J, which getSec fills from table Fj using columns name, a, b and t.
/// </summary>
public struct Lib_J
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string J_name;
    /// <summary>
    /// h
    /// </summary>
    public double J_h;
    /// <summary>
    /// b
    /// </summary>
    public double J_b;
    /// <summary>
    /// t
    /// </summary>
    public double J_t;
    /// <summary>
    /// a
    /// </summary>
    public double J_a;
}
/// <summary>
/// One row of table Cb (name, h, b, t, a), kept in SecAll.cn_Cb.
/// </summary>
public struct Lib_Cb
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string Cb_name;
    /// <summary>
    /// h
    /// </summary>
    public double Cb_h;
    /// <summary>
    /// b
    /// </summary>
    public double Cb_b;
    /// <summary>
    /// t
    /// </summary>
    public double Cb_t;
    /// <summary>
    /// a
    /// </summary>
    public double Cb_a;
}
/// <summary>
/// One row of table Zb, with the same five columns as Lib_Cb, kept in SecAll.cn_Zb.
/// </summary>
public struct Lib_Zb
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string Zb_name;
    /// <summary>
    /// h
    /// </summary>
    public double Zb_h;
    /// <summary>
    /// b
    /// </summary>
    public double Zb_b;
    /// <summary>
    /// t
    /// </summary>
    public double Zb_t;
    /// <summary>
    /// a
    /// </summary>
    public double Zb_a;
}
/// <summary>
/// One row of table Hh; Hh_tf1 and Hh_tf2 are read from columns named t1 and t2, while the other
/// fields match their column names.
/// </summary>
public struct Lib_Hh
{
    /// <summary>
    /// 型钢名称
    /// </summary>
    public string Hh_name;
    /// <summary>
    /// h
    /// </summary>
    public double Hh_h;
    /// <summary>
    /// b1
    /// </summary>
    public double Hh_b1;
    /// <summary>
    /// b2
    /// </summary>
    public double Hh_b2;
    /// <summary>
    /// tw
    /// </summary>
    public double Hh_tw;
    /// <summary>
    /// t1
    /// </summary>
    public double Hh_tf1;
    /// <summary>
    /// t2
    /// </summary>
    public double Hh_tf2;
}
 /// <summary>
 /// Process-wide cache of the catalogues: every static list holds boxed Lib_ structs of one kind,
 /// and nothing but getSec assigns the lists here, so callers must call getSec before reading them
 /// or they will find null.
 /// </summary>
 public class SecAll
{
    /// <summary>
    /// 等肢角钢
    /// </summary>
    public static ArrayList cn_DL;
    /// <summary>
    /// 不等肢角钢
    /// </summary>
    public static ArrayList cn_BL;
    /// <summary>
    /// 工字钢
    /// </summary>
    public static ArrayList cn_I;
    /// <summary>
    /// 槽钢
    /// </summary>
    public static ArrayList cn_C;
    /// <summary>
    /// 钢管
    /// </summary>
    public static ArrayList cn_O;
    /// <summary>
    /// H型钢
    /// </summary>
    public static ArrayList cn_H;
    /// <summary>
    /// T型钢
    /// </summary>
    public static ArrayList cn_T;
    /// <summary>
    /// 钢板
    /// </summary>
    public static ArrayList cn_F;
    /// <summary>
    /// Z型钢
    /// </summary>
    public static ArrayList cn_J;
    /// <summary>
    /// 变宽
    /// </summary>
    public static ArrayList cn_Cb;
    /// <summary>
    /// 变宽
    /// </summary>
    public static ArrayList cn_Zb;
    /// <summary>
    /// 翼缘
    /// </summary>
    public static ArrayList cn_Hh;

    /// <summary>
    /// Fills each still-null list in a fixed order (DL, BL, I, C, O, H, T, F, J, Cb, Zb, Hh),
    /// opening a fresh connection per table and closing it after the rows are read; lists already
    /// set are skipped, so repeated calls cost only the file check.
    /// </summary>
    public static void getSec()
    {
        string conString;
        // The path is the application base directory plus a relative folder; the same string is
        // later appended to the provider prefix as the Jet data source.
        conString = AppDomain.CurrentDomain.BaseDirectory + "Data\\Section\\GB.mdb";
        // Without the section tables every list stays empty: the catalogue combos are left empty
        // and the sizes are typed in.
        if (!System.IO.File.Exists(conString))
        {
            // The ?? keeps lists that were already loaded and only replaces nulls; afterwards
            // every list is non-null, so a later getSec call will not read the database even if
            // the file has appeared by then.
            cn_DL = cn_DL ?? new ArrayList(); cn_BL = cn_BL ?? new ArrayList(); cn_I = cn_I ?? new ArrayList(); cn_C = cn_C ?? new ArrayList();
            cn_O = cn_O ?? new ArrayList(); cn_H = cn_H ?? new ArrayList(); cn_T = cn_T ?? new ArrayList(); cn_F = cn_F ?? new ArrayList();
            cn_J = cn_J ?? new ArrayList(); cn_Cb = cn_Cb ?? new ArrayList(); cn_Zb = cn_Zb ?? new ArrayList(); cn_Hh = cn_Hh ?? new ArrayList();
            return;
        }
        #region DL
        // The null test is the load-once guard for this list; assigning null to cn_DL is the only
        // way to make the next getSec call read table DL again.
        if (SecAll.cn_DL == null)
        {

            // The list is assigned before any reading, so if Open or a row conversion throws,
            // cn_DL stays non-null with the rows added so far and later calls will not retry it.
            cn_DL = new ArrayList();
            Lib_DL LT_DL;
            // One struct variable is reused for every row; this works because ArrayList.Add boxes
            // a copy of the struct value, so later assignments do not alter rows already added.
            LT_DL = new Lib_DL();
            string conString_DL;
            // Connection string for the Jet 4.0 OLE DB provider; the data source is the absolute
            // path checked above.
            conString_DL = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_DL += conString;
            OleDbConnection cnn_DL = new OleDbConnection(conString_DL);
            // select * returns whatever columns the table has; rows are then read by column name,
            // so extra columns are ignored and a missing one makes the reader's indexer throw
            // IndexOutOfRangeException.
            OleDbCommand cmdb_DL = new OleDbCommand("select * from DL", cnn_DL);
            cnn_DL.Open();
            OleDbDataReader dr = cmdb_DL.ExecuteReader();
            int s = 0;
            // Read advances one row per pass and returns false after the last, so an empty table
            // leaves cn_DL as an empty list.
            while (dr.Read())
            {
                LT_DL.DL_name = Convert.ToString(dr["name"]);
                LT_DL.DL_b = Convert.ToDouble(dr["b"]);
                LT_DL.DL_t = Convert.ToDouble(dr["t"]);
                LT_DL.DL_r = Convert.ToDouble(dr["r"]);
                cn_DL.Add(LT_DL);
                s = s + 1;
            }
            // The reader is closed before its connection; the connection cannot run another
            // command while a reader on it is open.
            dr.Close();
            cnn_DL.Close();
        }
        #endregion
        #region BL
        //BL
        if (SecAll.cn_BL == null)
        {
            // Same pattern as DL, reading table BL, which has the extra column bb.
            cn_BL = new ArrayList();
            Lib_BL LT_BL;
            LT_BL = new Lib_BL();
            string conString_BL;
            conString_BL = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_BL += conString;
            OleDbConnection cnn_BL = new OleDbConnection(conString_BL);
            OleDbCommand cmdb_BL = new OleDbCommand("select * from BL", cnn_BL);
            cnn_BL.Open();
            OleDbDataReader dr_BL = cmdb_BL.ExecuteReader();
            int s_BL = 0;
            while (dr_BL.Read())
            {
                LT_BL.BL_name = Convert.ToString(dr_BL["name"]);
                // bb is the one column BL has beyond the DL columns; without it in the table this
                // line throws and cn_BL keeps only earlier rows.
                LT_BL.BL_bb = Convert.ToDouble(dr_BL["bb"]);
                LT_BL.BL_b = Convert.ToDouble(dr_BL["b"]);
                LT_BL.BL_t = Convert.ToDouble(dr_BL["t"]);
                LT_BL.BL_r = Convert.ToDouble(dr_BL["r"]);
                cn_BL.Add(LT_BL);
                s_BL = s_BL + 1;
            }
            dr_BL.Close();
            cnn_BL.Close();
        }
        #endregion
        #region I
        //I
        if (SecAll.cn_I == null)
        {
            cn_I = new ArrayList();
            Lib_I LT_I;
            LT_I = new Lib_I();
            string conString_I;
            conString_I = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_I += conString;
            OleDbConnection cnn_I = new OleDbConnection(conString_I);
            OleDbCommand cmdb_I = new OleDbCommand("select * from I", cnn_I);
            cnn_I.Open();
            OleDbDataReader dr_I = cmdb_I.ExecuteReader();
            int s_I = 0;
            while (dr_I.Read())
            {
                LT_I.I_name = Convert.ToString(dr_I["name"]);
                LT_I.I_h = Convert.ToDouble(dr_I["h"]);
                LT_I.I_b = Convert.ToDouble(dr_I["b"]);
                LT_I.I_t = Convert.ToDouble(dr_I["t"]);
                LT_I.I_tw = Convert.ToDouble(dr_I["tw"]);
                LT_I.I_r = Convert.ToDouble(dr_I["r"]);
                LT_I.I_r1 = Convert.ToDouble(dr_I["r1"]);
                cn_I.Add(LT_I);
                s_I = s_I + 1;
            }
            dr_I.Close();
            cnn_I.Close();
            OleDbConnection cnn_Iq = new OleDbConnection(conString_I);
            OleDbCommand cmdb_Iq = new OleDbCommand("select * from Iq", cnn_Iq);
            cnn_Iq.Open();
            OleDbDataReader dr_Iq = cmdb_Iq.ExecuteReader();
            while (dr_Iq.Read())
            {
                LT_I.I_name = Convert.ToString(dr_Iq["name"]);
                LT_I.I_h = Convert.ToDouble(dr_Iq["h"]);
                LT_I.I_b = Convert.ToDouble(dr_Iq["b"]);
                LT_I.I_t = Convert.ToDouble(dr_Iq["t"]);
                LT_I.I_tw = Convert.ToDouble(dr_Iq["tw"]);
                LT_I.I_r = Convert.ToDouble(dr_Iq["r"]);
                LT_I.I_r1 = Convert.ToDouble(dr_Iq["r1"]);
                cn_I.Add(LT_I);
                s_I = s_I + 1;
            }
            dr_Iq.Close();
            cnn_Iq.Close();
        }
        #endregion
        #region C
        //C
        if (SecAll.cn_C == null)
        {
            // Table C is read first and Cq appended after it, giving cn_C the same two-part order
            // as cn_I.
            cn_C = new ArrayList();
            Lib_C LT_C;
            LT_C = new Lib_C();
            string conString_C;
            conString_C = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_C += conString;
            OleDbConnection cnn_C = new OleDbConnection(conString_C);
            OleDbCommand cmdb_C = new OleDbCommand("select * from C", cnn_C);
            cnn_C.Open();
            OleDbDataReader dr_C = cmdb_C.ExecuteReader();
            int s_C = 0;
            while (dr_C.Read())
            {
                LT_C.C_name = Convert.ToString(dr_C["name"]);
                LT_C.C_h = Convert.ToDouble(dr_C["h"]);
                LT_C.C_b = Convert.ToDouble(dr_C["b"]);
                LT_C.C_t = Convert.ToDouble(dr_C["t"]);
                LT_C.C_tw = Convert.ToDouble(dr_C["tw"]);
                LT_C.C_r = Convert.ToDouble(dr_C["r"]);
                LT_C.C_r1 = Convert.ToDouble(dr_C["r1"]);
                cn_C.Add(LT_C);
                s_C = s_C + 1;
            }
            dr_C.Close();
            cnn_C.Close();
            // Cq rows reuse LT_C with every field reassigned, so no value carries over from the
            // last C row.
            OleDbConnection cnn_Cq = new OleDbConnection(conString_C);
            OleDbCommand cmdb_Cq = new OleDbCommand("select * from Cq", cnn_Cq);
            cnn_Cq.Open();
            OleDbDataReader dr_Cq = cmdb_Cq.ExecuteReader();
            while (dr_Cq.Read())
            {
                LT_C.C_name = Convert.ToString(dr_Cq["name"]);
                LT_C.C_h = Convert.ToDouble(dr_Cq["h"]);
                LT_C.C_b = Convert.ToDouble(dr_Cq["b"]);
                LT_C.C_t = Convert.ToDouble(dr_Cq["t"]);
                LT_C.C_tw = Convert.ToDouble(dr_Cq["tw"]);
                LT_C.C_r = Convert.ToDouble(dr_Cq["r"]);
                LT_C.C_r1 = Convert.ToDouble(dr_Cq["r1"]);
                cn_C.Add(LT_C);
                s_C = s_C + 1;
            }
            dr_Cq.Close();
            cnn_Cq.Close();
        }
        #endregion
        #region O
        //O
        if (SecAll.cn_O == null)
        {
            // cn_O is filled from table Ow and then from table Ozh; there is no query on a table
            // named O.
            cn_O = new ArrayList();
            Lib_O LT_O;
            LT_O = new Lib_O();
            string conString_O;
            conString_O = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_O += conString;
            OleDbConnection cnn_O = new OleDbConnection(conString_O);
            OleDbCommand cmdb_O = new OleDbCommand("select * from Ow", cnn_O);
            cnn_O.Open();
            OleDbDataReader dr_O = cmdb_O.ExecuteReader();
            int s_O = 0;
            while (dr_O.Read())
            {
                LT_O.O_name = Convert.ToString(dr_O["name"]);
                LT_O.O_d = Convert.ToDouble(dr_O["d"]);
                LT_O.O_t = Convert.ToDouble(dr_O["t"]);
                cn_O.Add(LT_O);
                s_O = s_O + 1;
            }
            dr_O.Close();
            cnn_O.Close();
            // Rows from Ozh follow all rows from Ow, so an index into cn_O below the Ow row count
            // always refers to an Ow row.
            OleDbConnection cnn_O2 = new OleDbConnection(conString_O);
            OleDbCommand cmdb_O2 = new OleDbCommand("select * from Ozh", cnn_O2);
            cnn_O2.Open();
            OleDbDataReader dr_O2 = cmdb_O2.ExecuteReader();
            while (dr_O2.Read())
            {
                LT_O.O_name = Convert.ToString(dr_O2["name"]);
                LT_O.O_d = Convert.ToDouble(dr_O2["d"]);
                LT_O.O_t = Convert.ToDouble(dr_O2["t"]);
                cn_O.Add(LT_O);
                s_O = s_O + 1;
            }
            dr_O2.Close();
            cnn_O2.Close();
        }
        #endregion
        #region H
        //H
        if (SecAll.cn_H == null)
        {
            cn_H = new ArrayList();
            Lib_H LT_H;
            LT_H = new Lib_H();
            string conString_H;
            conString_H = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_H += conString;
            OleDbConnection cnn_H = new OleDbConnection(conString_H);
            OleDbCommand cmdb_H = new OleDbCommand("select * from H", cnn_H);
            cnn_H.Open();
            OleDbDataReader dr_H = cmdb_H.ExecuteReader();
            int s_H = 0;
            while (dr_H.Read())
            {
                LT_H.H_name = Convert.ToString(dr_H["name"]);
                LT_H.H_h = Convert.ToDouble(dr_H["h"]);
                LT_H.H_b = Convert.ToDouble(dr_H["b"]);
                LT_H.H_t = Convert.ToDouble(dr_H["t"]);
                LT_H.H_tw = Convert.ToDouble(dr_H["tw"]);
                LT_H.H_r = Convert.ToDouble(dr_H["r"]);
                cn_H.Add(LT_H);
                s_H = s_H + 1;
            }
            dr_H.Close();
            cnn_H.Close();
        }
        #endregion
        #region T
        //T
        if (SecAll.cn_T == null)
        {
            // Table T has the same columns as H and is loaded the same way into cn_T.
            cn_T = new ArrayList();
            Lib_T LT_T;
            LT_T = new Lib_T();
            string conString_T;
            conString_T = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_T += conString;
            OleDbConnection cnn_T = new OleDbConnection(conString_T);
            OleDbCommand cmdb_T = new OleDbCommand("select * from T", cnn_T);
            cnn_T.Open();
            OleDbDataReader dr_T = cmdb_T.ExecuteReader();
            int s_T = 0;
            while (dr_T.Read())
            {
                LT_T.T_name = Convert.ToString(dr_T["name"]);
                LT_T.T_h = Convert.ToDouble(dr_T["h"]);
                LT_T.T_b = Convert.ToDouble(dr_T["b"]);
                LT_T.T_t = Convert.ToDouble(dr_T["t"]);
                LT_T.T_tw = Convert.ToDouble(dr_T["tw"]);
                LT_T.T_r = Convert.ToDouble(dr_T["r"]);
                cn_T.Add(LT_T);
                s_T = s_T + 1;
            }
            dr_T.Close();
            cnn_T.Close();
        }
        #endregion
        #region F
        //F
        if (SecAll.cn_F == null)
        {
            // Table F supplies only name, a and t, so each Lib_F element has two numeric fields.
            cn_F = new ArrayList();
            Lib_F LT_F;
            LT_F = new Lib_F();
            string conString_F;
            conString_F = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_F += conString;
            OleDbConnection cnn_F = new OleDbConnection(conString_F);
            OleDbCommand cmdb_F = new OleDbCommand("select * from F", cnn_F);
            cnn_F.Open();
            OleDbDataReader dr_F = cmdb_F.ExecuteReader();
            int s_F = 0;
            while (dr_F.Read())
            {
                LT_F.F_name = Convert.ToString(dr_F["name"]);
                LT_F.F_a = Convert.ToDouble(dr_F["a"]);
                LT_F.F_t = Convert.ToDouble(dr_F["t"]);
                cn_F.Add(LT_F);
                s_F = s_F + 1;
            }
            dr_F.Close();
            cnn_F.Close();
        }
        #endregion
        #region J
        //J
        if (SecAll.cn_J == null)
        {
            // cn_J is the list filled here even though the query targets table Fj.
            cn_J = new ArrayList();
            Lib_J LT_J;
            LT_J = new Lib_J();
            string conString_J;
            conString_J = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_J += conString;
            OleDbConnection cnn_J = new OleDbConnection(conString_J);
            // Columns name, a, b and t are read from Fj; a is assigned before b and t, which has
            // no effect on the result since each assignment is independent.
            OleDbCommand cmdb_J = new OleDbCommand("select * from Fj", cnn_J);
            cnn_J.Open();
            OleDbDataReader dr_J = cmdb_J.ExecuteReader();
            int s_J = 0;
            while (dr_J.Read())
            {
                LT_J.J_name = Convert.ToString(dr_J["name"]);
                LT_J.J_a = Convert.ToDouble(dr_J["a"]);
                LT_J.J_b = Convert.ToDouble(dr_J["b"]);
                LT_J.J_t = Convert.ToDouble(dr_J["t"]);
                cn_J.Add(LT_J);
                s_J = s_J + 1;
            }
            dr_J.Close();
            cnn_J.Close();
        }
        #endregion
        #region Cb
        //Cb
        if (SecAll.cn_Cb == null)
        {
            // Table Cb is loaded with columns name, h, b, t and a.
            cn_Cb = new ArrayList();
            Lib_Cb LT_Cb;
            LT_Cb = new Lib_Cb();
            string conString_Cb;
            conString_Cb = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_Cb += conString;
            OleDbConnection cnn_Cb = new OleDbConnection(conString_Cb);
            OleDbCommand cmdb_Cb = new OleDbCommand("select * from Cb", cnn_Cb);
            cnn_Cb.Open();
            OleDbDataReader dr_Cb = cmdb_Cb.ExecuteReader();
            int s_Cb = 0;
            while (dr_Cb.Read())
            {
                LT_Cb.Cb_name = Convert.ToString(dr_Cb["name"]);
                LT_Cb.Cb_h = Convert.ToDouble(dr_Cb["h"]);
                LT_Cb.Cb_b = Convert.ToDouble(dr_Cb["b"]);
                LT_Cb.Cb_t = Convert.ToDouble(dr_Cb["t"]);
                LT_Cb.Cb_a = Convert.ToDouble(dr_Cb["a"]);
                cn_Cb.Add(LT_Cb);
                s_Cb = s_Cb + 1;
            }
            dr_Cb.Close();
            cnn_Cb.Close();
        }
        #endregion
        #region Zb
        //Zb
        if (SecAll.cn_Zb == null)
        {
            // Table Zb is loaded the same way as Cb, with identical column names.
            cn_Zb = new ArrayList();
            Lib_Zb LT_Zb;
            LT_Zb = new Lib_Zb();
            string conString_Zb;
            conString_Zb = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_Zb += conString;
            OleDbConnection cnn_Zb = new OleDbConnection(conString_Zb);
            OleDbCommand cmdb_Zb = new OleDbCommand("select * from Zb", cnn_Zb);
            cnn_Zb.Open();
            OleDbDataReader dr_Zb = cmdb_Zb.ExecuteReader();
            int s_Zb = 0;
            while (dr_Zb.Read())
            {
                LT_Zb.Zb_name = Convert.ToString(dr_Zb["name"]);
                LT_Zb.Zb_h = Convert.ToDouble(dr_Zb["h"]);
                LT_Zb.Zb_b = Convert.ToDouble(dr_Zb["b"]);
                LT_Zb.Zb_t = Convert.ToDouble(dr_Zb["t"]);
                LT_Zb.Zb_a = Convert.ToDouble(dr_Zb["a"]);
                cn_Zb.Add(LT_Zb);
                s_Zb = s_Zb + 1;
            }
            dr_Zb.Close();
            cnn_Zb.Close();
        }
        #endregion
        #region Hh
        //Hh
        if (SecAll.cn_Hh == null)
        {
            // Table Hh is the last one read; its seven columns fill a Lib_Hh each, with t1 and t2
            // mapped to Hh_tf1 and Hh_tf2.
            cn_Hh = new ArrayList();
            Lib_Hh LT_Hh;
            LT_Hh = new Lib_Hh();
            string conString_Hh;
            conString_Hh = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=";
            conString_Hh += conString;
            OleDbConnection cnn_Hh = new OleDbConnection(conString_Hh);
            OleDbCommand cmdb_Hh = new OleDbCommand("select * from Hh", cnn_Hh);
            cnn_Hh.Open();
            OleDbDataReader dr_Hh = cmdb_Hh.ExecuteReader();
            int s_Hh = 0;
            while (dr_Hh.Read())
            {
                LT_Hh.Hh_name = Convert.ToString(dr_Hh["name"]);
                LT_Hh.Hh_h = Convert.ToDouble(dr_Hh["h"]);
                LT_Hh.Hh_b1 = Convert.ToDouble(dr_Hh["b1"]);
                LT_Hh.Hh_b2 = Convert.ToDouble(dr_Hh["b2"]);
                LT_Hh.Hh_tw = Convert.ToDouble(dr_Hh["tw"]);
                // The column here is t1, not tf1; renaming the struct field does not change which
                // column is read.
                LT_Hh.Hh_tf1 = Convert.ToDouble(dr_Hh["t1"]);
                LT_Hh.Hh_tf2 = Convert.ToDouble(dr_Hh["t2"]);
                cn_Hh.Add(LT_Hh);
                s_Hh = s_Hh + 1;
            }
            // After this close every list that was null on entry has been filled from its tables,
            // unless an exception stopped the method part way.
            dr_Hh.Close();
            cnn_Hh.Close();
        }
        #endregion
         
    }
}
