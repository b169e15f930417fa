/*
 * Supplies steel design values and runs base-plate and plate-width checks that build a
 * step-by-step report. matF, bolt, anchor_bolt and boltMu are lookup records: each constructor
 * stores a grade or size code plus options, then calls setvalue, which fills the numeric fields
 * from hard-coded tables. rig_Foot and bottomplate_Th do all their work from the constructor and
 * append tagged lines to outText. rig_Foot reads area and capacity from anchor_bolt, and
 * bottomplate_Th re-reads matF when its chosen thickness moves the steel into another strength
 * tier. pre_plate only stores inputs, and its calc_k, calc_k1 and calc_be must run in that order.
 */
using System;
namespace Commond.MajorClass
{
    /// <summary>
    /// Outer container for the nested lookup and calculator classes. It keeps no state of its own,
    /// and its constructor does nothing, so every nested class is used on its own through
    /// steelStruc.matF and similar names.
    /// </summary>
    public class steelStruc
    {
        public steelStruc()
        {
        }
        /*########################################################################
         钢材强度*/
        public class matF
        {
            /// <summary>
            /// Holds one steel grade's design strengths for a given plate thickness and weld grade.
            /// The constructors map the numeric code 1–4 to the names Q235, Q345, Q390 and Q420 and
            /// back. setvalue then fills the strength fields from mat_no, mat_t and mat_wgd; no
            /// other code here computes them.
            /// </summary>
            string mat_name;    //名称
            int mat_no;     //编号
            double mat_t;    //板厚
            /// <summary>
            /// setvalue only compares this against 1 and 2. Those two make the butt-weld tensile
            /// value mat_ftw equal to mat_f. Any other value, including 0, picks the lower
            /// tabulated value.
            /// </summary>
            int mat_wgd;     //焊缝质量等级
            double mat_f;    //钢材抗拉强度
            double mat_fv;   //钢材抗剪强度
            double mat_fce;  //钢材端面承压强度
            double mat_fy;   //钢材屈服强度
            double mat_fu;   //钢材极限强度
            /// <summary>
            /// Within each thickness tier, setvalue sets mat_fcw equal to mat_f and mat_fvw equal
            /// to mat_fv. Of the weld values, only mat_ftw also depends on the weld grade.
            /// </summary>
            double mat_fcw;  //焊缝抗压强度
            double mat_ftw;  //焊缝抗拉
            double mat_fvw;  //焊缝抗剪
            /// <summary>
            /// Set per grade only, independent of thickness and weld grade, like mat_fce, mat_fy
            /// and mat_fu.
            /// </summary>
            double mat_ffw;  //角焊缝强度
            /// <summary>
            /// The setters only store. Changing Mat_t, Mat_no or Mat_wgd does not refresh the
            /// strengths, so a caller that edits them must call setvalue afterwards. The setters
            /// also do not keep Mat_no and Mat_name in step; setvalue reads only the number.
            /// </summary>
            public string Mat_name
            {
                get { return mat_name; }
                set { mat_name = value; }
            }
            public int Mat_no
            {
                get { return mat_no; }
                set { mat_no = value; }
            }
            public double Mat_t
            {
                get { return mat_t; }
                set { mat_t = value; }
            }
            public int Mat_wgd
            {
                get { return mat_wgd; }
                set { mat_wgd = value; }
            }
            public double Mat_f
            {
                get { return mat_f; }
                set { mat_f = value; }
            }
            public double Mat_fv
            {
                get { return mat_fv; }
                set { mat_fv = value; }
            }
            public double Mat_fce
            {
                get { return mat_fce; }
                set { mat_fce = value; }
            }
            public double Mat_fy
            {
                get { return mat_fy; }
                set { mat_fy = value; }
            }
            public double Mat_fu
            {
                get { return mat_fu; }
                set { mat_fu = value; }
            }
            public double Mat_fcw
            {
                get { return mat_fcw; }
                set { mat_fcw = value; }
            }
            public double Mat_ftw
            {
                get { return mat_ftw; }
                set { mat_ftw = value; }
            }
            public double Mat_fvw
            {
                get { return mat_fvw; }
                set { mat_fvw = value; }
            }
            public double Mat_ffw
            {
                get { return mat_ffw; }
                set { mat_ffw = value; }
            }
            /// <summary>
            /// Builds from the grade code, the plate thickness and the weld grade, then derives the
            /// strengths. Code 1 is Q235, 2 is Q345, 3 is Q390 and 4 is Q420. A code outside 1–4
            /// leaves mat_name null. Because setvalue also switches on the code, every strength
            /// then stays at 0.
            /// </summary>
            public matF(int no, double t, int wgd)
            {
                switch (no)
                {
                    case 1: mat_name = "Q235"; break;
                    case 2: mat_name = "Q345"; break;
                    case 3: mat_name = "Q390"; break;
                    case 4: mat_name = "Q420"; break;
                }
                mat_no = no;
                mat_t = t;
                mat_wgd = wgd;
                // setvalue reads mat_no, mat_t and mat_wgd, so it has to run after all three are
                // assigned above.
                setvalue();
            }
            /// <summary>
            /// Same as the numeric constructor but keyed by the grade name. Matching is exact and
            /// case-sensitive. A name outside the four leaves mat_no at 0 and all strengths at 0,
            /// while mat_name still holds the given text.
            /// </summary>
            public matF(string name, double t, int wgd)
            {
                switch (name)
                {
                    case "Q235": mat_no = 1; break;
                    case "Q345": mat_no = 2; break;
                    case "Q390": mat_no = 3; break;
                    case "Q420": mat_no = 4; break;
                }
                // The name is stored as passed, after the switch has derived mat_no from it.
                mat_name = name;
                mat_t = t;
                mat_wgd = wgd;
                setvalue();
            }
            /// <summary>
            /// The shorter constructors fill in grade 1, thickness 16.0 and weld grade 1 as
            /// defaults. A thickness of 16.0 falls in the thinnest tier, because the tier tests use
            /// ≤ 16.0. bottomplate_Th relies on the name-plus-thickness form.
            /// </summary>
            public matF()
                : this(1, 16.0, 1) { }
            public matF(int no)
                : this(no, 16.0, 1) { }
            public matF(int no, double t)
                : this(no, t, 1) { }
            public matF(string name)
                : this(name, 16.0, 1) { }
            public matF(string name, double t)
                : this(name, t, 1) { }
            /// <summary>
            /// Fills the strengths from the grade code, thickness and weld grade. For each grade
            /// the thickness is tested against four contiguous ranges; the first is ≤ 16.0 with no
            /// lower bound. A thickness above 100.0 matches no range, so mat_f, mat_fv, mat_fcw,
            /// mat_ftw and mat_fvw keep their previous values (0 on a fresh object), while the
            /// grade-wide values are still set. Example: Q345, t = 20, weld grade 3 gives f = 295,
            /// fv = 170, ftw = 250.
            /// </summary>
            public void setvalue()
            {
                // An unknown code matches no case, and the method then changes nothing.
                switch (mat_no)
                {
                    // Q235 uses breakpoints 16, 40, 60 and 100; the other three grades use 16, 35,
                    // 50 and 100. Each range is open on the left and closed on the right. So t =
                    // 40.0 stays in the 16–40 tier, while t = 40.5 moves to the 40–60 tier with f
                    // = 200.
                    case 1:
                        if (mat_t <= 16.0)
                        {
                            mat_f = 215.0;
                            mat_fv = 125.0;
                            mat_fcw = 215.0;
                            // Weld grades 1 and 2 take the full tensile value; any other grade
                            // number takes the reduced one. In this Q235 tier that is 215 against
                            // 185.
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 215.0;
                            }
                            else
                            {
                                mat_ftw = 185.0;
                            }
                            mat_fvw = 125.0;
                        }
                        // The tier tests are separate ifs rather than else-ifs. Because the ranges
                        // do not overlap, at most one of them assigns for any thickness.
                        if (mat_t > 16.0 && mat_t <= 40.0)
                        {
                            mat_f = 205.0;
                            mat_fv = 120.0;
                            mat_fcw = 205.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 205.0;
                            }
                            else
                            {
                                mat_ftw = 175.0;
                            }
                            mat_fvw = 120.0;
                        }
                        if (mat_t > 40.0 && mat_t <= 60.0)
                        {
                            mat_f = 200.0;
                            mat_fv = 115.0;
                            mat_fcw = 200.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 200.0;
                            }
                            else
                            {
                                mat_ftw = 170.0;
                            }
                            mat_fvw = 115.0;
                        }
                        if (mat_t > 60.0 && mat_t <= 100.0)
                        {
                            mat_f = 190.0;
                            mat_fv = 110.0;
                            mat_fcw = 190.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 190.0;
                            }
                            else
                            {
                                mat_ftw = 160.0;
                            }
                            mat_fvw = 110.0;
                        }
                        // These four values depend only on the grade. They are set after the tier
                        // tests, so they are filled even when the thickness matched no tier.
                        mat_fce = 325.0;
                        mat_fy = 235.0;
                        mat_fu = 375.0;
                        mat_ffw = 160.0;
                        break;
                    // Q345 starts at f = 310 for t ≤ 16. Each thicker tier lowers f, fv and the
                    // weld values together, down to f = 250 for 50 < t ≤ 100.
                    case 2:
                        if (mat_t <= 16.0)
                        {
                            mat_f = 310.0;
                            mat_fv = 180.0;
                            mat_fcw = 310.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 310.0;
                            }
                            else
                            {
                                mat_ftw = 265.0;
                            }
                            mat_fvw = 180.0;
                        }
                        // Second Q345 tier, 16 < t ≤ 35. A 20 mm plate lands here, which is the
                        // tier used in the worked example above.
                        if (mat_t > 16.0 && mat_t <= 35.0)
                        {
                            mat_f = 295.0;
                            mat_fv = 170.0;
                            mat_fcw = 295.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 295.0;
                            }
                            else
                            {
                                mat_ftw = 250.0;
                            }
                            mat_fvw = 170.0;
                        }
                        if (mat_t > 35.0 && mat_t <= 50.0)
                        {
                            mat_f = 265.0;
                            mat_fv = 155.0;
                            mat_fcw = 265.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 265.0;
                            }
                            else
                            {
                                mat_ftw = 225.0;
                            }
                            mat_fvw = 155.0;
                        }
                        if (mat_t > 50.0 && mat_t <= 100.0)
                        {
                            mat_f = 250.0;
                            mat_fv = 145.0;
                            mat_fcw = 250.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 250.0;
                            }
                            else
                            {
                                mat_ftw = 210.0;
                            }
                            mat_fvw = 145.0;
                        }
                        mat_fce = 400.0;
                        mat_fy = 345.0;
                        mat_fu = 470.0;
                        mat_ffw = 200.0;
                        break;
                    // Q390 uses the same 16/35/50/100 breakpoints as Q345 with higher values. Its
                    // grade-wide fillet weld value is 220.
                    case 3:
                        if (mat_t <= 16.0)
                        {
                            mat_f = 350.0;
                            mat_fv = 205.0;
                            mat_fcw = 350.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 350.0;
                            }
                            else
                            {
                                mat_ftw = 300.0;
                            }
                            mat_fvw = 205.0;
                        }
                        if (mat_t > 16.0 && mat_t <= 35.0)
                        {
                            mat_f = 335.0;
                            mat_fv = 190.0;
                            mat_fcw = 335.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 335.0;
                            }
                            else
                            {
                                mat_ftw = 285.0;
                            }
                            mat_fvw = 190.0;
                        }
                        if (mat_t > 35.0 && mat_t <= 50.0)
                        {
                            mat_f = 315.0;
                            mat_fv = 180.0;
                            mat_fcw = 315.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 315.0;
                            }
                            else
                            {
                                mat_ftw = 270.0;
                            }
                            mat_fvw = 180.0;
                        }
                        if (mat_t > 50.0 && mat_t <= 100.0)
                        {
                            mat_f = 295.0;
                            mat_fv = 170.0;
                            mat_fcw = 295.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 295.0;
                            }
                            else
                            {
                                mat_ftw = 250.0;
                            }
                            mat_fvw = 170.0;
                        }
                        mat_fce = 415.0;
                        mat_fy = 390.0;
                        mat_fu = 490.0;
                        mat_ffw = 220.0;
                        break;
                    // Q420 shares the fillet weld value 220 with Q390 but has its own tier values.
                    // A 30 mm plate with weld grade 1 gets f = 360 and ftw = 360. With weld grade
                    // 3 it gets ftw = 305.
                    case 4:
                        if (mat_t <= 16.0)
                        {
                            mat_f = 380.0;
                            mat_fv = 220.0;
                            mat_fcw = 380.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 380.0;
                            }
                            else
                            {
                                mat_ftw = 320.0;
                            }
                            mat_fvw = 220.0;
                        }
                        if (mat_t > 16.0 && mat_t <= 35.0)
                        {
                            mat_f = 360.0;
                            mat_fv = 210.0;
                            mat_fcw = 360.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 360.0;
                            }
                            else
                            {
                                mat_ftw = 305.0;
                            }
                            mat_fvw = 210.0;
                        }
                        if (mat_t > 35.0 && mat_t <= 50.0)
                        {
                            mat_f = 340.0;
                            mat_fv = 195.0;
                            mat_fcw = 340.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 340.0;
                            }
                            else
                            {
                                mat_ftw = 290.0;
                            }
                            mat_fvw = 195.0;
                        }
                        // The thickest Q420 tier. It still needs t ≤ 100; a thicker plate leaves
                        // the tiered values unset, as for the other grades.
                        if (mat_t > 50.0 && mat_t <= 100.0)
                        {
                            mat_f = 325.0;
                            mat_fv = 185.0;
                            mat_fcw = 325.0;
                            if (mat_wgd == 1 || mat_wgd == 2)
                            {
                                mat_ftw = 325.0;
                            }
                            else
                            {
                                mat_ftw = 275.0;
                            }
                            mat_fvw = 185.0;
                        }
                        mat_fce = 440.0;
                        mat_fy = 420.0;
                        mat_fu = 520.0;
                        mat_ffw = 220.0;
                        break;
                }
            }
        }
        /*#########################################################################
         连接螺栓参数*/
        public class bolt
        {
            /// <summary>
            /// Holds one bolt size and property grade with its diameter, area, pretension and
            /// ultimate strength. The constructors map the six sizes M16–M30 to numbers 1–6.
            /// setvalue then fills the numeric fields by switching on the name, so both
            /// constructors end up on the same table.
            /// </summary>
            int bolt_no;   //螺栓编号
            /// <summary>
            /// Grade stored as a double and compared with == against 8.8 and 10.9. Values written
            /// as the same literals compare equal. A grade computed in some other way, or any other
            /// grade, matches neither pretension branch.
            /// </summary>
            double bolt_gd; //螺栓级别
            string bolt_name; //螺栓名称
            double bolt_d;    //螺杆直径
            double bolt_a;    //螺杆面积
            double bolt_P;    //预拉力
            double bolt_fu;   //强度极限
            /// <summary>
            /// Setters only store. After changing Bolt_name or Bolt_gd, call setvalue to refresh
            /// Bolt_d, Bolt_a, Bolt_P and Bolt_fu. Changing Bolt_no alone has no effect on the
            /// values, because setvalue reads the name.
            /// </summary>
            public int Bolt_no
            {
                get { return bolt_no; }
                set { bolt_no = value; }
            }
            public double Bolt_gd
            {
                get { return bolt_gd; }
                set { bolt_gd = value; }
            }
            public string Bolt_name
            {
                get { return bolt_name; }
                set { bolt_name = value; }
            }
            public double Bolt_d
            {
                get { return bolt_d; }
                set { bolt_d = value; }
            }
            public double Bolt_a
            {
                get { return bolt_a; }
                set { bolt_a = value; }
            }
            public double Bolt_P
            {
                get { return bolt_P; }
                set { bolt_P = value; }
            }
            public double Bolt_fu
            {
                get { return bolt_fu; }
                set { bolt_fu = value; }
            }
            /// <summary>
            /// Maps the name to a number 1–6 and derives the values. An unknown name leaves bolt_no
            /// at 0 and bolt_d, bolt_a and bolt_P at 0, but bolt_fu is still set from the grade.
            /// </summary>
            public bolt(string name, double gd)
            {
                bolt_gd = gd;
                bolt_name = name;
                switch (name)
                {
                    case "M16":
                        bolt_no = 1; break;
                    case "M20":
                        bolt_no = 2; break;
                    case "M22":
                        bolt_no = 3; break;
                    case "M24":
                        bolt_no = 4; break;
                    case "M27":
                        bolt_no = 5; break;
                    case "M30":
                        bolt_no = 6; break;
                }
                // setvalue reads bolt_name and bolt_gd, both assigned above, so it must come last.
                setvalue();
            }
            /// <summary>
            /// Maps the number to a name: 1 is M16 and 6 is M30. A number outside 1–6 leaves
            /// bolt_name null. setvalue then matches no size case and sets only bolt_fu.
            /// </summary>
            public bolt(int no, double gd)
            {
                bolt_no = no;
                bolt_gd = gd;
                switch (no)
                {
                    case 1:
                        bolt_name = "M16"; break;
                    case 2:
                        bolt_name = "M20"; break;
                    case 3:
                        bolt_name = "M22"; break;
                    case 4:
                        bolt_name = "M24"; break;
                    case 5:
                        bolt_name = "M27"; break;
                    case 6:
                        bolt_name = "M30"; break;
                }
                setvalue();
            }
            /// <summary>
            /// The default is M20 of grade 10.9, which gives d = 20, a = 245, P = 155 and fu =
            /// 1040. The name-only and number-only forms also default the grade to 10.9.
            /// </summary>
            public bolt()
                : this("M20", 10.9) { }
            public bolt(string name)
                : this(name, 10.9) { }
            public bolt(int no)
                : this(no, 10.9) { }
            /// <summary>
            /// Looks up diameter and area by name, pretension by name and grade, and then the
            /// ultimate strength by grade alone. Example: M22 with grade 8.8 gives d = 22, a = 303,
            /// P = 150, fu = 830.
            /// </summary>
            public void setvalue()
            {
                // Switches on the name rather than bolt_no. This is why the numeric constructor
                // sets bolt_name before calling here.
                switch (bolt_name)
                {
                    case "M16":
                        bolt_d = 16;
                        bolt_a = 157;
                        // Pretension is assigned only for grades 8.8 and 10.9. For any other grade
                        // bolt_P keeps its previous value, which is 0 on a new object.
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 80;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 100;
                        }
                        break;
                    case "M20":
                        bolt_d = 20;
                        bolt_a = 245;
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 125;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 155;
                        }
                        break;
                    case "M22":
                        bolt_d = 22;
                        bolt_a = 303;
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 150;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 190;
                        }
                        break;
                    case "M24":
                        bolt_d = 24;
                        bolt_a = 353;
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 175;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 225;
                        }
                        break;
                    case "M27":
                        bolt_d = 27;
                        bolt_a = 459;
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 230;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 290;
                        }
                        break;
                    case "M30":
                        bolt_d = 30;
                        bolt_a = 561;
                        if (bolt_gd == 8.8)
                        {
                            bolt_P = 280;
                        }
                        if (bolt_gd == 10.9)
                        {
                            bolt_P = 355;
                        }
                        break;
                }
                // Only exactly 8.8 gets 830; every other grade value gets 1040, whether it is 10.9
                // or not.
                if (bolt_gd == 8.8)
                {
                    bolt_fu = 830;
                }
                else
                {
                    bolt_fu = 1040;
                }
            }
        }
        /*##########################################################
         锚栓*/
        public class anchor_bolt
        {
            /// <summary>
            /// Describes one anchor bolt by size and fills its table values in setvalue. The size
            /// is held three ways: m_no 1–25, m_name M16–M100 and m_d, the integer diameter. The
            /// constructors keep these consistent, and setvalue switches on m_d only. Material and
            /// concrete grade are strings matched exactly, m_nut selects one of two m_la/m_lb
            /// pairs, and m_type picks which m_l rows apply.
            /// </summary>
            int m_no;
            string m_name;
            /// <summary>
            /// The key setvalue switches on. It stays 0 after a constructor given an unrecognised
            /// number or name; setvalue then assigns only m_c, m_t and m_Nt, leaving m_Nt at 0.
            /// </summary>
            int m_d;
            string m_mat;
            /// <summary>
            /// Compared as an exact string. Types 1, 2 and 4 only distinguish "C15" from everything
            /// else, while type 3 distinguishes "C20", "C25" and everything else.
            /// </summary>
            string m_concgd;
            /// <summary>
            /// A value of 1 or 2 chooses the m_la/m_lb pair in setvalue; any other value leaves
            /// both at 0.
            /// </summary>
            int m_nut;
            /// <summary>
            /// Selects the m_l rows. Types 1, 2, 3 and 4 each have their own rows, but only for
            /// certain diameters. The four-argument constructors derive 1, 2 or 4 from the size and
            /// never 3.
            /// </summary>
            int m_type;
            /// <summary>
            /// The tabulated area. rig_Foot multiplies it by the bolt count for the total area Af,
            /// and setvalue derives m_Nt from it.
            /// </summary>
            double m_A0;
            /// <summary>
            /// Set in setvalue to m_A0 × 140 for Q235 or m_A0 × 180 for Q345, and to 0 for any
            /// other material.
            /// </summary>
            double m_Nt;
            /// <summary>
            /// m_aa, m_lt and m_cc depend on m_d alone. m_la and m_lb depend on m_d and m_nut. m_l
            /// depends on m_d, m_type, m_concgd and m_mat. m_c and m_t are nonzero only for type 4
            /// at diameters 42 and above.
            /// </summary>
            double m_lt;
            double m_aa;
            double m_cc;
            double m_lb;
            double m_la;
            double m_l;
            double m_c;
            double m_t;
            /// <summary>
            /// All setters only store. Changing d, mat, concgd, nut or type leaves the derived
            /// values stale until setvalue is called again. Changing d does not update M_no or
            /// M_name.
            /// </summary>
            public int M_no
            {
                get { return m_no; }
                set { m_no = value; }
            }
            public string M_name
            {
                get { return m_name; }
                set { m_name = value; }
            }
            public int d
            {
                get { return m_d; }
                set { m_d = value; }
            }
            public string mat
            {
                get { return m_mat; }
                set { m_mat = value; }
            }
            public string concgd
            {
                get { return m_concgd; }
                set { m_concgd = value; }
            }
            public int nut
            {
                get { return m_nut; }
                set { m_nut = value; }
            }
            public int type
            {
                get { return m_type; }
                set { m_type = value; }
            }
            public double A0
            {
                get { return m_A0; }
                set { m_A0 = value; }
            }
            public double Nt
            {
                get { return m_Nt; }
                set { m_Nt = value; }
            }
            public double lt
            {
                get { return m_lt; }
                set { m_lt = value; }
            }
            public double aa
            {
                get { return m_aa; }
                set { m_aa = value; }
            }
            public double cc
            {
                get { return m_cc; }
                set { m_cc = value; }
            }
            public double lb
            {
                get { return m_lb; }
                set { m_lb = value; }
            }
            public double la
            {
                get { return m_la; }
                set { m_la = value; }
            }
            public double l
            {
                get { return m_l; }
                set { m_l = value; }
            }
            public double c
            {
                get { return m_c; }
                set { m_c = value; }
            }
            public double t
            {
                get { return m_t; }
                set { m_t = value; }
            }
            /// <summary>
            /// Takes an explicit type. Size numbers 1–25 map to M16 through M100 and their
            /// diameters. A number outside that range leaves m_name null and m_d 0, so setvalue
            /// fills no table values.
            /// </summary>
            public anchor_bolt(int no, string MAT, string CONCGD, int NUT, int TYPE)
            {
                m_no = no;
                switch (no)
                {
                    case 1:
                        m_name = "M16";
                        m_d = 16;
                        break;
                    case 2:
                        m_name = "M18";
                        m_d = 18;
                        break;
                    case 3:
                        m_name = "M20";
                        m_d = 20;
                        break;
                    case 4:
                        m_name = "M22";
                        m_d = 22;
                        break;
                    case 5:
                        m_name = "M24";
                        m_d = 24;
                        break;
                    case 6:
                        m_name = "M27";
                        m_d = 27;
                        break;
                    case 7:
                        m_name = "M30";
                        m_d = 30;
                        break;
                    case 8:
                        m_name = "M33";
                        m_d = 33;
                        break;
                    case 9:
                        m_name = "M36";
                        m_d = 36;
                        break;
                    case 10:
                        m_name = "M39";
                        m_d = 39;
                        break;
                    case 11:
                        m_name = "M42";
                        m_d = 42;
                        break;
                    case 12:
                        m_name = "M45";
                        m_d = 45;
                        break;
                    case 13:
                        m_name = "M48";
                        m_d = 48;
                        break;
                    case 14:
                        m_name = "M52";
                        m_d = 52;
                        break;
                    case 15:
                        m_name = "M56";
                        m_d = 56;
                        break;
                    case 16:
                        m_name = "M60";
                        m_d = 60;
                        break;
                    case 17:
                        m_name = "M64";
                        m_d = 64;
                        break;
                    case 18:
                        m_name = "M68";
                        m_d = 68;
                        break;
                    case 19:
                        m_name = "M72";
                        m_d = 72;
                        break;
                    case 20:
                        m_name = "M76";
                        m_d = 76;
                        break;
                    case 21:
                        m_name = "M80";
                        m_d = 80;
                        break;
                    case 22:
                        m_name = "M85";
                        m_d = 85;
                        break;
                    case 23:
                        m_name = "M90";
                        m_d = 90;
                        break;
                    case 24:
                        m_name = "M95";
                        m_d = 95;
                        break;
                    case 25:
                        m_name = "M100";
                        m_d = 100;
                        break;
                }
                m_mat = MAT;
                m_concgd = CONCGD;
                m_nut = NUT;
                m_type = TYPE;
                // setvalue reads m_d, m_mat, m_concgd, m_nut and m_type, all assigned above, so
                // the call must stay last.
                setvalue();
            }
            /// <summary>
            /// Name-keyed twin of the constructor above. The name is stored as given even when it
            /// matches no size; in that case m_no and m_d stay 0.
            /// </summary>
            public anchor_bolt(string name, string MAT, string CONCGD, int NUT, int TYPE)
            {
                m_name = name;
                switch (name)
                {
                    case "M16":
                        m_no = 1;
                        m_d = 16;
                        break;
                    case "M18":
                        m_no = 2;
                        m_d = 18;
                        break;
                    case "M20":
                        m_no = 3;
                        m_d = 20;
                        break;
                    case "M22":
                        m_no = 4;
                        m_d = 22;
                        break;
                    case "M24":
                        m_no = 5;
                        m_d = 24;
                        break;
                    case "M27":
                        m_no = 6;
                        m_d = 27;
                        break;
                    case "M30":
                        m_no = 7;
                        m_d = 30;
                        break;
                    case "M33":
                        m_no = 8;
                        m_d = 33;
                        break;
                    case "M36":
                        m_no = 9;
                        m_d = 36;
                        break;
                    case "M39":
                        m_no = 10;
                        m_d = 39;
                        break;
                    case "M42":
                        m_no = 11;
                        m_d = 42;
                        break;
                    case "M45":
                        m_no = 12;
                        m_d = 45;
                        break;
                    case "M48":
                        m_no = 13;
                        m_d = 48;
                        break;
                    case "M52":
                        m_no = 14;
                        m_d = 52;
                        break;
                    case "M56":
                        m_no = 15;
                        m_d = 56;
                        break;
                    case "M60":
                        m_no = 16;
                        m_d = 60;
                        break;
                    case "M64":
                        m_no = 17;
                        m_d = 64;
                        break;
                    case "M68":
                        m_no = 18;
                        m_d = 68;
                        break;
                    case "M72":
                        m_no = 19;
                        m_d = 72;
                        break;
                    case "M76":
                        m_no = 20;
                        m_d = 76;
                        break;
                    case "M80":
                        m_no = 21;
                        m_d = 80;
                        break;
                    case "M85":
                        m_no = 22;
                        m_d = 85;
                        break;
                    case "M90":
                        m_no = 23;
                        m_d = 90;
                        break;
                    case "M95":
                        m_no = 24;
                        m_d = 95;
                        break;
                    case "M100":
                        m_no = 25;
                        m_d = 100;
                        break;
                }
                m_mat = MAT;
                m_concgd = CONCGD;
                m_nut = NUT;
                m_type = TYPE;
                setvalue();
            }
            /// <summary>
            /// Without a type argument, the type is derived from the size. Numbers 1–5 (M16–M24)
            /// get type 1, 6–20 (M27–M76) get type 2, and 21–25 (M80–M100) get type 4. Each of
            /// these size and type pairs has m_l rows in setvalue. So for material Q235 or Q345 and
            /// any concrete string, m_l always ends up nonzero.
            /// </summary>
            public anchor_bolt(int no, string MAT, string CONCGD, int NUT)
            {
                m_no = no;
                m_mat = MAT;
                m_concgd = CONCGD;
                m_nut = NUT;
                switch (no)
                {
                    case 1:
                        m_name = "M16";
                        m_d = 16;
                        m_type = 1;
                        break;
                    case 2:
                        m_name = "M18";
                        m_d = 18;
                        m_type = 1;
                        break;
                    case 3:
                        m_name = "M20";
                        m_d = 20;
                        m_type = 1;
                        break;
                    case 4:
                        m_name = "M22";
                        m_d = 22;
                        m_type = 1;
                        break;
                    case 5:
                        m_name = "M24";
                        m_d = 24;
                        m_type = 1;
                        break;
                    // From M27 the derived type changes from 1 to 2. This matches setvalue, which
                    // has no type 1 rows for diameters above 24.
                    case 6:
                        m_name = "M27";
                        m_d = 27;
                        m_type = 2;
                        break;
                    case 7:
                        m_name = "M30";
                        m_d = 30;
                        m_type = 2;
                        break;
                    case 8:
                        m_name = "M33";
                        m_d = 33;
                        m_type = 2;
                        break;
                    case 9:
                        m_name = "M36";
                        m_d = 36;
                        m_type = 2;
                        break;
                    case 10:
                        m_name = "M39";
                        m_d = 39;
                        m_type = 2;
                        break;
                    case 11:
                        m_name = "M42";
                        m_d = 42;
                        m_type = 2;
                        break;
                    case 12:
                        m_name = "M45";
                        m_d = 45;
                        m_type = 2;
                        break;
                    case 13:
                        m_name = "M48";
                        m_d = 48;
                        m_type = 2;
                        break;
                    case 14:
                        m_name = "M52";
                        m_d = 52;
                        m_type = 2;
                        break;
                    case 15:
                        m_name = "M56";
                        m_d = 56;
                        m_type = 2;
                        break;
                    case 16:
                        m_name = "M60";
                        m_d = 60;
                        m_type = 2;
                        break;
                    case 17:
                        m_name = "M64";
                        m_d = 64;
                        m_type = 2;
                        break;
                    case 18:
                        m_name = "M68";
                        m_d = 68;
                        m_type = 2;
                        break;
                    case 19:
                        m_name = "M72";
                        m_d = 72;
                        m_type = 2;
                        break;
                    case 20:
                        m_name = "M76";
                        m_d = 76;
                        m_type = 2;
                        break;
                    // From M80 the derived type is 4, the only type setvalue tabulates for
                    // diameters 80 and above.
                    case 21:
                        m_name = "M80";
                        m_d = 80;
                        m_type = 4;
                        break;
                    case 22:
                        m_name = "M85";
                        m_d = 85;
                        m_type = 4;
                        break;
                    case 23:
                        m_name = "M90";
                        m_d = 90;
                        m_type = 4;
                        break;
                    case 24:
                        m_name = "M95";
                        m_d = 95;
                        m_type = 4;
                        break;
                    case 25:
                        m_name = "M100";
                        m_d = 100;
                        m_type = 4;
                        break;
                }
                setvalue();
            }
            /// <summary>
            /// Name-keyed twin of the four-argument constructor, with the same size-to-type rule.
            /// An unknown name leaves m_no, m_d and m_type at 0.
            /// </summary>
            public anchor_bolt(string name, string MAT, string CONCGD, int NUT)
            {
                m_name = name;
                m_mat = MAT;
                m_concgd = CONCGD;
                m_nut = NUT;
                switch (name)
                {
                    case "M16":
                        m_no = 1;
                        m_d = 16;
                        m_type = 1;
                        break;
                    case "M18":
                        m_no = 2;
                        m_d = 18;
                        m_type = 1;
                        break;
                    case "M20":
                        m_no = 3;
                        m_d = 20;
                        m_type = 1;
                        break;
                    case "M22":
                        m_no = 4;
                        m_d = 22;
                        m_type = 1;
                        break;
                    case "M24":
                        m_no = 5;
                        m_d = 24;
                        m_type = 1;
                        break;
                    case "M27":
                        m_no = 6;
                        m_d = 27;
                        m_type = 2;
                        break;
                    case "M30":
                        m_no = 7;
                        m_d = 30;
                        m_type = 2;
                        break;
                    case "M33":
                        m_no = 8;
                        m_d = 33;
                        m_type = 2;
                        break;
                    case "M36":
                        m_no = 9;
                        m_d = 36;
                        m_type = 2;
                        break;
                    case "M39":
                        m_no = 10;
                        m_d = 39;
                        m_type = 2;
                        break;
                    case "M42":
                        m_no = 11;
                        m_d = 42;
                        m_type = 2;
                        break;
                    case "M45":
                        m_no = 12;
                        m_d = 45;
                        m_type = 2;
                        break;
                    case "M48":
                        m_no = 13;
                        m_d = 48;
                        m_type = 2;
                        break;
                    case "M52":
                        m_no = 14;
                        m_d = 52;
                        m_type = 2;
                        break;
                    case "M56":
                        m_no = 15;
                        m_d = 56;
                        m_type = 2;
                        break;
                    case "M60":
                        m_no = 16;
                        m_d = 60;
                        m_type = 2;
                        break;
                    case "M64":
                        m_no = 17;
                        m_d = 64;
                        m_type = 2;
                        break;
                    case "M68":
                        m_no = 18;
                        m_d = 68;
                        m_type = 2;
                        break;
                    case "M72":
                        m_no = 19;
                        m_d = 72;
                        m_type = 2;
                        break;
                    case "M76":
                        m_no = 20;
                        m_d = 76;
                        m_type = 2;
                        break;
                    case "M80":
                        m_no = 21;
                        m_d = 80;
                        m_type = 4;
                        break;
                    case "M85":
                        m_no = 22;
                        m_d = 85;
                        m_type = 4;
                        break;
                    case "M90":
                        m_no = 23;
                        m_d = 90;
                        m_type = 4;
                        break;
                    case "M95":
                        m_no = 24;
                        m_d = 95;
                        m_type = 4;
                        break;
                    case "M100":
                        m_no = 25;
                        m_d = 100;
                        m_type = 4;
                        break;
                }
                setvalue();
            }
            /// <summary>
            /// The shorter forms default the material to Q235, the concrete to C20 and the nut
            /// option to 2. They go through the four-argument constructors, so the type is derived
            /// from the size. rig_Foot uses the two-argument numeric form.
            /// </summary>
            public anchor_bolt(int no)
                : this(no, "Q235", "C20", 2) { }
            public anchor_bolt(int no, string MAT)
                : this(no, MAT, "C20", 2) { }
            public anchor_bolt(int no, string MAT, string CONCGD)
                : this(no, MAT, CONCGD, 2) { }
            public anchor_bolt(string name)
                : this(name, "Q235", "C20", 2) { }
            public anchor_bolt(string name, string MAT)
                : this(name, MAT, "C20", 2) { }
            public anchor_bolt(string name, string MAT, string CONCGD)
                : this(name, MAT, CONCGD, 2) { }
            //锚栓参数===============================================
            public void setvalue()
            {
                // Fills the table values for m_d. m_c and m_t are reset here because only the type
                // 4 rows for diameters 42 and up assign them. Without the reset, a second call
                // after switching away from type 4 would keep the old values. Each case likewise
                // resets m_la, m_lb and m_l before its conditional assignments. An m_d that
                // matches no case leaves m_aa, m_lt, m_cc and m_A0 as they were.
                m_c = 0.0;
                m_t = 0.0;
                // Switches on the integer diameter, so only the 25 listed diameters are
                // recognised.
                switch (m_d)
                {
                    // Diameters 16 to 22 have m_l rows for type 1 only; any other type leaves m_l
                    // at 0.
                    case 16:
                        m_aa = 50.0;
                        m_lt = 30.0;
                        m_cc = 40.0;
                        m_A0 = 157.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        // Nut option 1 gives the smaller pair and option 2 the larger; for M16
                        // that is 40/70 against 55/85.
                        if (m_nut == 1)
                        {
                            m_la = 40.0;
                            m_lb = 70.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 55.0;
                            m_lb = 85.0;
                        }
                        m_l = 0.0;
                        if (m_type == 1)
                        {
                            // Any concrete grade other than exactly "C15" uses the second row. A
                            // material other than Q235 or Q345 leaves m_l at 0. Example: M16, type
                            // 1, C20, Q345 gives m_l = 560.
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 580.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 740.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 420.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 560.0;
                                }
                            }
                        }
                        break;
                    case 18:
                        m_aa = 55.0;
                        m_lt = 35.0;
                        m_cc = 45.0;
                        m_A0 = 192.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 45.0;
                            m_lb = 75.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 60.0;
                            m_lb = 90.0;
                        }
                        m_l = 0.0;
                        if (m_type == 1)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 650.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 830.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 470.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 630.0;
                                }
                            }
                        }
                        break;
                    case 20:
                        m_aa = 60.0;
                        m_lt = 40.0;
                        m_cc = 50.0;
                        m_A0 = 245.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 45.0;
                            m_lb = 75.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 60.0;
                            m_lb = 90.0;
                        }
                        m_l = 0.0;
                        if (m_type == 1)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 720.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 920.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 520.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 700.0;
                                }
                            }
                        }
                        break;
                    case 22:
                        m_aa = 65.0;
                        m_lt = 45.0;
                        m_cc = 55.0;
                        m_A0 = 303.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 45.0;
                            m_lb = 75.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 65.0;
                            m_lb = 95.0;
                        }
                        m_l = 0.0;
                        if (m_type == 1)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 790.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1010.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 570.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 770.0;
                                }
                            }
                        }
                        break;
                    // M24 is the one diameter with rows for types 1, 2 and 3. The types are tested
                    // in separate ifs, but m_type holds a single value, so at most one block
                    // assigns m_l.
                    case 24:
                        m_aa = 70.0;
                        m_lt = 50.0;
                        m_cc = 60.0;
                        m_A0 = 353.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 50.0;
                            m_lb = 80.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 70.0;
                            m_lb = 100.0;
                        }
                        m_l = 0.0;
                        if (m_type == 1)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 860.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1100.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 620.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 840.0;
                                }
                            }
                        }
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 840.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 990.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 720.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 960.0;
                                }
                            }
                        }
                        // Type 3 has three concrete rows: exactly "C20", exactly "C25", and any
                        // other string. For M24 with Q235 these give 840, 720 and 600 in that
                        // order.
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 840.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 990.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 720.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 960.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 600.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 840.0;
                                }
                            }
                        }
                        break;
                    // From M27 to M39 only types 2 and 3 have rows; a type 1 or type 4 request
                    // leaves m_l at 0.
                    case 27:
                        m_aa = 70.0;
                        m_lt = 55.0;
                        m_cc = 70.0;
                        m_A0 = 459.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 50.0;
                            m_lb = 80.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 75.0;
                            m_lb = 105.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 950.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1220.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 810.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1080.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 950.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1220.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 810.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1080.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 950.0;
                                }
                            }
                        }
                        break;
                    case 30:
                        m_aa = 75.0;
                        m_lt = 60.0;
                        m_cc = 75.0;
                        m_A0 = 561.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 55.0;
                            m_lb = 85.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 80.0;
                            m_lb = 110.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1050.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1350.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 900.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1200.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1050.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1350.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 900.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1200.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 750.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1050.0;
                                }
                            }
                        }
                        break;
                    case 33:
                        m_aa = 75.0;
                        m_lt = 65.0;
                        m_cc = 85.0;
                        m_A0 = 694.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 55.0;
                            m_lb = 90.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 85.0;
                            m_lb = 120.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1160.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1490.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 990.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1320.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1100.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1490.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 990.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1320.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 830.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1160.0;
                                }
                            }
                        }
                        break;
                    case 36:
                        m_aa = 80.0;
                        m_lt = 70.0;
                        m_cc = 90.0;
                        m_A0 = 817.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 60.0;
                            m_lb = 95.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 90.0;
                            m_lb = 125.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1260.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1620.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1080.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1440.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1260.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1620.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1080.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1440.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 900.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1260.0;
                                }
                            }
                        }
                        break;
                    case 39:
                        m_aa = 85.0;
                        m_lt = 80.0;
                        m_cc = 100.0;
                        m_A0 = 976.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 65.0;
                            m_lb = 100.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 95.0;
                            m_lb = 130.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1370.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1760.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1170.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1560.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1370.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1760.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1170.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1560.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 980.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1370.0;
                                }
                            }
                        }
                        break;
                    // From M42 to M76, types 2, 3 and 4 have rows. Type 4 also sets m_c and m_t.
                    // Example: M42, type 4, C20, Q235 gives m_l = 1050, m_c = 140 and m_t = 20.
                    case 42:
                        m_aa = 85.0;
                        m_lt = 85.0;
                        m_cc = 105.0;
                        m_A0 = 1121.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 70.0;
                            m_lb = 105.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 100.0;
                            m_lb = 135.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1470.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1890.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1260.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1680.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1470.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1890.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1260.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1680.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1050.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1470.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1260.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1680.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1050.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1470.0;
                                }
                            }
                            m_c = 140.0;
                            m_t = 20.0;
                        }
                        break;
                    case 45:
                        m_aa = 90.0;
                        m_lt = 90.0;
                        m_cc = 110.0;
                        m_A0 = 1306.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 75.0;
                            m_lb = 110.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 105.0;
                            m_lb = 140.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1580.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2030.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1350.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1800.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1580.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2030.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1350.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1800.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1130.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1580.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1350.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1800.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1130.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1580.0;
                                }
                            }
                            m_c = 140.0;
                            m_t = 20.0;
                        }
                        break;
                    case 48:
                        m_aa = 90.0;
                        m_lt = 95.0;
                        m_cc = 120.0;
                        m_A0 = 1473.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 80.0;
                            m_lb = 120.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 110.0;
                            m_lb = 150.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2160.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1440.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1920.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2160.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1440.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1920.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1200.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1680.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1440.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1920.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1200.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1680.0;
                                }
                            }
                            // m_c grows in steps with diameter: 140 for M42 and M45, 200 for M48
                            // to M56, 240 for M60 and M64, 280 for M68 and M72, and 320 for M76.
                            m_c = 200.0;
                            m_t = 20.0;
                        }
                        break;
                    case 52:
                        m_aa = 100.0;
                        m_lt = 105.0;
                        m_cc = 130.0;
                        m_A0 = 1758.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 85.0;
                            m_lb = 125.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 120.0;
                            m_lb = 160.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1820.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2340.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1560.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2080.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1820.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2340.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1560.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2080.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1300.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1820.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1560.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2080.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1300.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1820.0;
                                }
                            }
                            m_c = 200.0;
                            m_t = 20.0;
                        }
                        break;
                    case 56:
                        m_aa = 105.0;
                        m_lt = 110.0;
                        m_cc = 140.0;
                        m_A0 = 2030.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 90.0;
                            m_lb = 130.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 130.0;
                            m_lb = 170.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1960.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2520.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2240.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1960.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2520.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2240.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1400.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1960.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1680.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2240.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1400.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 1960.0;
                                }
                            }
                            m_c = 200.0;
                            m_t = 20.0;
                        }
                        break;
                    // From M60 the type 4 thickness value m_t rises from 20 to 25, and m_c to 240.
                    case 60:
                        m_aa = 110.0;
                        m_lt = 120.0;
                        m_cc = 150.0;
                        m_A0 = 2362.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 95.0;
                            m_lb = 135.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 140.0;
                            m_lb = 180.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2100.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2700.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1800.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2400.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2100.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2700.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1800.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2400.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1500.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2100.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1800.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2400.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1500.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2100.0;
                                }
                            }
                            m_c = 240.0;
                            m_t = 25.0;
                        }
                        break;
                    case 64:
                        m_aa = 120.0;
                        m_lt = 130.0;
                        m_cc = 160.0;
                        m_A0 = 2676.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 100.0;
                            m_lb = 145.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 150.0;
                            m_lb = 195.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2240.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2880.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1920.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2560.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2240.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2880.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1920.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2560.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1600.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2240.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1920.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2560.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1600.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2240.0;
                                }
                            }
                            m_c = 240.0;
                            m_t = 25.0;
                        }
                        break;
                    case 68:
                        m_aa = 130.0;
                        m_lt = 135.0;
                        m_cc = 170.0;
                        m_A0 = 3055.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 105.0;
                            m_lb = 150.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 160.0;
                            m_lb = 205.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2380.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3060.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2040.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2720.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2380.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3060.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2040.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2720.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1700.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2380.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2040.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2720.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1700.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2380.0;
                                }
                            }
                            m_c = 280.0;
                            m_t = 30.0;
                        }
                        break;
                    case 72:
                        m_aa = 140.0;
                        m_lt = 145.0;
                        m_cc = 180.0;
                        m_A0 = 3460.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 110.0;
                            m_lb = 155.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 170.0;
                            m_lb = 215.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2520.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3240.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2160.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2880.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2520.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3240.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2160.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2880.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1800.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2520.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2160.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2880.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1800.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2520.0;
                                }
                            }
                            m_c = 280.0;
                            m_t = 30.0;
                        }
                        break;
                    case 76:
                        m_aa = 150.0;
                        m_lt = 150.0;
                        m_cc = 190.0;
                        m_A0 = 3889.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 115.0;
                            m_lb = 160.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 180.0;
                            m_lb = 225.0;
                        }
                        m_l = 0.0;
                        if (m_type == 2)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2660.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3420.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2280.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3040.0;
                                }
                            }
                        }
                        if (m_type == 3)
                        {
                            if (m_concgd == "C20")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2660.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3420.0;
                                }
                            }
                            else if (m_concgd == "C25")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2280.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3040.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1900.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2660.0;
                                }
                            }
                        }
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2280.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3040.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 1900.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2660.0;
                                }
                            }
                            m_c = 320.0;
                            m_t = 30.0;
                        }
                        break;
                    // M80 to M100 have rows for type 4 only. An explicit type 1, 2 or 3 leaves m_l
                    // at 0 and leaves m_c and m_t at their reset value of 0.
                    case 80:
                        m_aa = 160.0;
                        m_lt = 160.0;
                        m_cc = 200.0;
                        m_A0 = 4344.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 120.0;
                            m_lb = 165.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 190.0;
                            m_lb = 235.0;
                        }
                        m_l = 0.0;
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2400.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3200.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2000.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2800.0;
                                }
                            }
                            m_c = 350.0;
                            m_t = 40.0;
                        }
                        break;
                    case 85:
                        m_aa = 170.0;
                        m_lt = 170.0;
                        m_cc = 210.0;
                        m_A0 = 4948.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 130.0;
                            m_lb = 180.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 200.0;
                            m_lb = 250.0;
                        }
                        m_l = 0.0;
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2550.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3400.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2130.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 2980.0;
                                }
                            }
                            m_c = 350.0;
                            m_t = 40.0;
                        }
                        break;
                    case 90:
                        m_aa = 180.0;
                        m_lt = 180.0;
                        m_cc = 230.0;
                        m_A0 = 5591.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 140.0;
                            m_lb = 190.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 210.0;
                            m_lb = 260.0;
                        }
                        m_l = 0.0;
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2700.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3600.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2250.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3150.0;
                                }
                            }
                            m_c = 400.0;
                            m_t = 40.0;
                        }
                        break;
                    case 95:
                        m_aa = 190.0;
                        m_lt = 190.0;
                        m_cc = 240.0;
                        m_A0 = 6273.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 150.0;
                            m_lb = 200.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 220.0;
                            m_lb = 270.0;
                        }
                        m_l = 0.0;
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2850.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3800.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2380.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3330.0;
                                }
                            }
                            m_c = 450.0;
                            m_t = 45.0;
                        }
                        break;
                    // The largest size. M100 with type 4 gives m_c = 500 and m_t = 45, and m_l =
                    // 2500 for C20 with Q235.
                    case 100:
                        m_aa = 200.0;
                        m_lt = 200.0;
                        m_cc = 250.0;
                        m_A0 = 6995.0;
                        m_la = 0.0;
                        m_lb = 0.0;
                        if (m_nut == 1)
                        {
                            m_la = 160.0;
                            m_lb = 210.0;
                        }
                        if (m_nut == 2)
                        {
                            m_la = 230.0;
                            m_lb = 280.0;
                        }
                        m_l = 0.0;
                        if (m_type == 4)
                        {
                            if (m_concgd == "C15")
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 3000.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 4000.0;
                                }
                            }
                            else
                            {
                                if (m_mat == "Q235")
                                {
                                    m_l = 2500.0;
                                }
                                if (m_mat == "Q345")
                                {
                                    m_l = 3500.0;
                                }
                            }
                            m_c = 500.0;
                            m_t = 45.0;
                        }
                        break;
                }
                // m_Nt is reset before the material tests, so an unknown material yields 0.
                // Example: M24 with Q235 gives 353 × 140 = 49420. Q345 would give 353 × 180 =
                // 63540.
                m_Nt = 0;
                if (m_mat == "Q235")
                {
                    m_Nt = m_A0 * 140;
                }
                if (m_mat == "Q345")
                {
                    m_Nt = m_A0 * 180;
                }
            }
        }
        /*#########################################################################
         连接摩擦系数*/
        public class boltMu
        {
            /// <summary>
            /// Looks up one friction coefficient from a steel grade number mat_no and a surface
            /// code bolt_fri, both taken as given. The constructor runs setvalue. The setters only
            /// store, so call setvalue after changing either input.
            /// </summary>
            int mat_no;
            int bolt_fri;
            double bolt_mu;
            public int Mat_no
            {
                get { return mat_no; }
                set { mat_no = value; }
            }
            public int Bolt_fri
            {
                get { return bolt_fri; }
                set { bolt_fri = value; }
            }
            public double Bolt_mu
            {
                get { return bolt_mu; }
                set { bolt_mu = value; }
            }
            public boltMu(int no, int fri)
            {
                mat_no = no;
                bolt_fri = fri;
                setvalue();
            }
            /// <summary>
            /// The defaults are grade 1 and surface code 1, which give 0.45.
            /// </summary>
            public boltMu()
                : this(1, 1) { }
            public boltMu(int no)
                : this(no, 1) { }
            /// <summary>
            /// Grade numbers 1–4 each have four surface codes. A grade or code outside 1–4 assigns
            /// nothing, leaving bolt_mu at its prior value (0 on a new object).
            /// </summary>
            public void setvalue()
            {
                switch (mat_no)
                {
                    // For grade 1, codes 1 and 3 give 0.45, code 2 gives 0.35 and code 4 gives
                    // 0.30.
                    case 1:
                        if (bolt_fri == 1)
                        {
                            bolt_mu = 0.45;
                        }
                        if (bolt_fri == 2)
                        {
                            bolt_mu = 0.35;
                        }
                        if (bolt_fri == 3)
                        {
                            bolt_mu = 0.45;
                        }
                        if (bolt_fri == 4)
                        {
                            bolt_mu = 0.30;
                        }
                        break;
                    // Grades 2 and 3 have identical rows: 0.50, 0.40, 0.50 and 0.35 for codes 1 to
                    // 4.
                    case 2:
                        if (bolt_fri == 1)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 2)
                        {
                            bolt_mu = 0.40;
                        }
                        if (bolt_fri == 3)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 4)
                        {
                            bolt_mu = 0.35;
                        }
                        break;
                    case 3:
                        if (bolt_fri == 1)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 2)
                        {
                            bolt_mu = 0.40;
                        }
                        if (bolt_fri == 3)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 4)
                        {
                            bolt_mu = 0.35;
                        }
                        break;
                    // Grade 4 differs from grades 2 and 3 only in code 4, which gives 0.40.
                    case 4:
                        if (bolt_fri == 1)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 2)
                        {
                            bolt_mu = 0.40;
                        }
                        if (bolt_fri == 3)
                        {
                            bolt_mu = 0.50;
                        }
                        if (bolt_fri == 4)
                        {
                            bolt_mu = 0.40;
                        }
                        break;
                }
            }
        }
        /*#################################################3
        刚性柱脚*/
        public class rig_Foot
        {
            /// <summary>
            /// Checks a column base under an axial force, a shear and an eccentricity. It stores
            /// the concrete stress, the total anchor tension and the base friction, and writes each
            /// step to m_outText. The constructor stores the inputs and runs calc once. Forces are
            /// handled in newtons and lengths in millimetres: the report divides forces by 1000 for
            /// kN and labels stresses in Mpa.
            /// </summary>
            string m_outText;
            /// <summary>
            /// Enters the e ≤ L/6 test, the lever arm L - lt and the root range 0 &lt; xn ≤ L. m_B
            /// divides every stress formula.
            /// </summary>
            double m_L;
            double m_B;
            /// <summary>
            /// Subtracted from L in the lever arm L - lt and in e + L/2 - lt. It also widens the
            /// second compression case to e ≤ L/6 + lt/3.
            /// </summary>
            double m_lt;
            /// <summary>
            /// Its sign chooses the branch in calc. N ≥ 0 is handled as compression; N &lt; 0 is
            /// handled as tension, using the magnitude in the formulas.
            /// </summary>
            double m_N;
            /// <summary>
            /// Only compared. In compression it is checked against the friction m_Vfb; in tension
            /// any positive value triggers a shear-key line.
            /// </summary>
            double m_V;
            /// <summary>
            /// Selects the compression case through e ≤ L/6 and e ≤ L/6 + lt/3. In tension, 0 ≤ e ≤
            /// L/2 - lt is the case where all anchors are in tension.
            /// </summary>
            double m_e;
            string m_concgd;      //混凝土强度
            int m_anchorB_num;     //锚栓数
            int m_anchorB_no;     //锚栓序号
            string m_anchorB_mat;  //锚栓材料
            double m_sigc;         //底板下混凝土最大压应力
            double m_Ta;           //锚栓所受总拉力
            double m_Vfb;          //底板底面摩擦力
            /// <summary>
            /// Setters only store. Changing an input does not rerun calc, and calling calc again
            /// appends to the existing outText instead of replacing it.
            /// </summary>
            public string outText
            {
                get { return m_outText; }
                set { m_outText = value; }
            }
            public double L
            {
                get { return m_L; }
                set { m_L = value; }
            }
            public double B
            {
                get { return m_B; }
                set { m_B = value; }
            }
            public double lt
            {
                get { return m_lt; }
                set { m_lt = value; }
            }
            public double N
            {
                get { return m_N; }
                set { m_N = value; }
            }
            public double V
            {
                get { return m_V; }
                set { m_V = value; }
            }
            public double e
            {
                get { return m_e; }
                set { m_e = value; }
            }
            public string concgd
            {
                get { return m_concgd; }
                set { m_concgd = value; }
            }
            public int anchorB_num
            {
                get { return m_anchorB_num; }
                set { m_anchorB_num = value; }
            }
            public int anchorB_no
            {
                get { return m_anchorB_no; }
                set { m_anchorB_no = value; }
            }
            public string anchorB_mat
            {
                get { return m_anchorB_mat; }
                set { m_anchorB_mat = value; }
            }
            public double sigc
            {
                get { return m_sigc; }
                set { m_sigc = value; }
            }
            public double Ta
            {
                get { return m_Ta; }
                set { m_Ta = value; }
            }
            public double Vfb
            {
                get { return m_Vfb; }
                set { m_Vfb = value; }
            }
            /// <summary>
            /// Integer to plain decimal text.
            /// </summary>
            public static string itostr(int a)
            {
                return a.ToString("d");
            }
            /// <summary>
            /// Formats a number for the formula text. Magnitudes strictly between 0.0001 and 10000
            /// get three decimals, and magnitudes below 1e-20 become "0". All others go through
            /// exponent form. Negatives are wrapped in parentheses so they can be spliced into
            /// expressions such as 2*(…).
            /// </summary>
            public static string ftostr(double a)
            {
                string s;
                if (Math.Abs(a) < 10000.0 && Math.Abs(a) > 0.0001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    // Format e4 yields text like 1.2346e+005 for 123456. Splitting at 'e' gives
                    // the mantissa 1.2346 and the exponent text +005, which Convert.ToInt32 reads
                    // as 5, producing 1.2346*SUP(10,5). The value 10000 itself and values from
                    // 1e-20 up to 0.0001 also take this path.
                    s = a.ToString("e4");
                    string[] sArray = s.Split(new char[] { 'e' });
                    int b = Convert.ToInt32(sArray[1]);
                    s = sArray[0] + "*SUP(10," + b.ToString() + ")";
                }
                // The sign test runs after formatting, so -2.5 becomes (-2.500) and -123456
                // becomes (-1.2346*SUP(10,5)).
                if (a < 0)
                {
                    s = "(" + s + ")";
                }
                return s;
            }
            /// <summary>
            /// Variant for values shown in running text. It has a wider fixed-point range of 1e-8
            /// to 1e8, no SUP rewrite of the exponent and no parentheses around negatives. calc
            /// uses it for the shear value in kN.
            /// </summary>
            public static string ftostr_s(double a)
            {
                string s;
                if (Math.Abs(a) < 100000000.00 && Math.Abs(a) > 0.00000001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    s = a.ToString("e4");
                }
                return s;
            }
            /// <summary>
            /// Stores the inputs and runs calc immediately, so the results and outText are ready
            /// once construction returns. calc's boolean result is not kept.
            /// </summary>
            public rig_Foot(double L, double B, double Lt, double N, double V, double e, string ConcGd, int ten_anchorB_Num, int ten_anchorB_no,string ten_anchorB_mat,bool is_simple)
            {
                m_L = L;
                m_B = B;
                m_lt = Lt;
                m_N = N;
                m_V = V;
                m_e = e;
                m_concgd = ConcGd;
                m_anchorB_num = ten_anchorB_Num;
                m_anchorB_no = ten_anchorB_no;
                m_anchorB_mat = ten_anchorB_mat;
                // Starts empty because calc only appends.
                m_outText = "";
                calc(is_simple);
            }
            /// <summary>
            /// Picks one of five cases from the sign of N and the size of e. It computes the
            /// concrete stress, anchor tension and base friction that case needs, and appends text
            /// for each step. It returns false if the concrete stress exceeds Mat_fc × Mat_Bc, the
            /// anchor tension exceeds Nta, or the neutral-axis cubic gives no usable root. A shear
            /// warning does not change the result. Fields a case does not compute keep their
            /// earlier values.
            /// </summary>
            public bool calc(bool is_simple)
            {
                // Starts true and is only ever set to false, so one failing check fails the whole
                // result.
                bool b_c_file = true;
                double Af, Nta;
                // Built with the two-argument constructor, so concrete C20, nut option 2 and the
                // size-derived type apply. Only A0, Nt and M_name are read from it.
                anchor_bolt temp_B = new anchor_bolt(m_anchorB_no, m_anchorB_mat);
                // Af is the total anchor area and Nta the total tension capacity with a 0.8
                // factor. Example: four M24 Q235 anchors give Af = 4 × 353 = 1412 and Nta = 49420
                // × 4 × 0.8 = 158144 N.
                Af = m_anchorB_num * temp_B.A0;
                Nta = temp_B.Nt * m_anchorB_num * 0.8;
                // N = 0 takes the compression path. With e = 0 it gives σc = 0 and a friction of
                // 0.
                if (m_N >= 0)
                {
                    // Every appended report line starts with "\r" plus a single tag character.
                    // Failed checks are written with tag a and formula lines with tag 8. The lines
                    // that substitute the actual numbers are added only when is_simple is false.
                    m_outText += "\r4根据《钢结构连接节点设计手册》(第二版)8-85条及表8-3";
                    m_outText += "\r4轴向力为压力，按压弯计算";
                    // First compression case: σc = N/(LB)·(1 + 6e/L), with no anchor tension.
                    // Example: N = 500000, L = 600, B = 400 and e = 80 (under L/6 = 100) give
                    // 500000/240000 × 1.8 = 3.75 MPa.
                    if (m_e <= m_L / 6)
                    {
                        m_outText += "\r3底板下混凝土最大压应力验算";
                        m_outText += "\r4根据偏心距的大小判断，e<=L/6,属于表8-3的第一类情况，按公式8-130";
                        m_outText += "\r8SUB(σ,c)#=#N/(L#B)*(1+6e/L)#≤#SUB(β,c)#SUB(f,c);8-130;";
                        m_sigc = m_N / m_L / m_B * (1 + 6 * m_e / m_L);
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(σ,c)#=#" + ftostr(m_N) + "/(" + ftostr(m_L) + "*" + ftostr(m_B) + ")*(1+6*" + ftostr(m_e) + "/(" + ftostr(m_L) + "))#=#" + ftostr(m_sigc) + "#Mpa;";
                        }
                        m_outText += "\r5底板混凝土最大受压应力=" + m_sigc.ToString("f3") + "Mpa";

                        // The concrete grade string is passed to matClass. Its Mat_fc × Mat_Bc is
                        // the allowable stress, and only a σc strictly greater than that product
                        // fails.
                        matClass temp_cmat = new matClass(m_concgd);
                        m_outText += "\r4底板下混凝土为" + m_concgd + ";f<sub>c</sub>=" + temp_cmat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + temp_cmat.Mat_Bc;
                        if (m_sigc > temp_cmat.Mat_fc * temp_cmat.Mat_Bc)
                        {
                            m_outText += "\ra底板下混凝土压应力不满足！！！";
                            b_c_file = false;
                        }
                        else
                        {
                            m_outText += "\r5底板下混凝土压应力满足要求！";
                        }
                        // In the first two cases no anchor tension is computed. Ta is reported as
                        // 0 and Nta is not compared.
                        m_Ta = 0;
                        m_outText += "\r3锚拴受拉验算";
                        m_outText += "\r5锚拴不受拉！";
                        m_outText += "\r3水平抗剪验算";
                        m_outText += "\r4根据公式8-127";
                        m_outText += "\r8SUB(V,fb)#=#0.4N#≥#V;8-127";
                        // Friction is 0.4N. For the example N = 500000 it is 200 kN, and a V of
                        // 200 kN or less passes because the test is Vfb ≥ V. A failing shear check
                        // only adds a warning line and does not change the return value.
                        m_Vfb = 0.4 * m_N;
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(V,fb)#=#0.4*" + ftostr(m_N) + "#=#" + ftostr(m_Vfb) + "N;";
                        }
                        m_outText += "\r5底板底面的摩擦力=" + (m_Vfb / 1000).ToString("f3") + "kN,V=" + ftostr_s(m_V / 1000) + "kN";
                        if (m_Vfb >= m_V)
                        {
                            m_outText += "\r5摩擦力大于剪力，无需另加抗剪件！";
                        }
                        else
                        {
                            m_outText += "\ra摩擦力小于剪力，需要另加抗剪件！";
                        }
                    }
                    else if (m_e <= m_L / 6 + m_lt / 3)
                    {
                        // Second compression case, for L/6 < e ≤ L/6 + lt/3: σc = 2N/(3B(L/2 -
                        // e)). With L = 600, B = 400 and lt = 60 the upper bound is 120. Then e =
                        // 110 and N = 500000 give 1000000/(1200 × 190) ≈ 4.386 MPa. Anchor tension
                        // and friction are handled as in the first case.
                        m_outText += "\r3底板下混凝土最大压应力验算";
                        m_outText += "\r4根据偏心距的大小判断，e>L/6且e<=(L/6+lt/3),属于表8-3的第二类情况，按公式8-131";
                        m_outText += "\r8SUB(σ,c)#=#2N/(3B#(L/2-e))#≤#SUB(β,c)#SUB(f,c);8-131;";
                        m_sigc = 2 * m_N / 3 / m_B / (m_L / 2 - m_e);
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(σ,c)#=#2*" + ftostr(m_N) + "/(3*" + ftostr(m_B) + "*(" + ftostr(m_L) + "/2-" + ftostr(m_e) + "))#=#" + ftostr(m_sigc) + "#Mpa;";
                        }
                        m_outText += "\r5底板混凝土最大受压应力=" + m_sigc.ToString("f3") + "Mpa";

                        matClass temp_cmat = new matClass(m_concgd);
                        m_outText += "\r4底板下混凝土为" + m_concgd + ";f<sub>c</sub>=" + temp_cmat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + temp_cmat.Mat_Bc;
                        if (m_sigc > temp_cmat.Mat_fc * temp_cmat.Mat_Bc)
                        {
                            m_outText += "\ra底板下混凝土压应力不满足！！！";
                            b_c_file = false;
                        }
                        else
                        {
                            m_outText += "\r5底板下混凝土压应力满足要求！";
                        }
                        m_Ta = 0;
                        m_outText += "\r3锚拴受拉验算";
                        m_outText += "\r5锚拴不受拉！";
                        m_outText += "\r3水平抗剪验算";
                        m_outText += "\r4根据公式8-127";
                        m_outText += "\r8SUB(V,fb)#=#0.4N#≥#V;8-127";
                        m_Vfb = 0.4 * m_N;
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(V,fb)#=#0.4*" + ftostr(m_N) + "#=#" + ftostr(m_Vfb) + "#N;";
                        }
                        m_outText += "\r5底板底面的摩擦力=" + (m_Vfb / 1000).ToString("f3") + "kN,V=" + ftostr_s(m_V / 1000) + "kN";
                        if (m_Vfb >= m_V)
                        {
                            m_outText += "\r5摩擦力大于剪力，无需另加抗剪件！";
                        }
                        else
                        {
                            m_outText += "\ra摩擦力小于剪力，需要另加抗剪件！";
                        }
                    }
                    else
                    {
                        // Third compression case, for e above L/6 + lt/3. Here the anchors carry
                        // tension Ta, and the compressed length xn is solved from a cubic before
                        // σc and Ta can be computed.
                        m_outText += "\r3底板下混凝土最大压应力验算";
                        m_outText += "\r4根据偏心距的大小判断，e>(L/6+lt/3),属于表8-3的第三类情况，按公式8-132";
                        m_outText += "\r8SUB(σ,c)#=#2N#(e+L/2-SUB(l,t))/(B#SUB(x,n)#(L-SUB(l,t)-SUB(x,n)/3))#≤#SUB(β,c)#SUB(f,c);8-132";
                        matClass temp_cmat = new matClass(m_concgd);
                        double Mur;
                        // Mur is 206000 divided by Mat_Ec from matClass. It appears as n in the
                        // printed cubic.
                        Mur= 206000.0 / temp_cmat.Mat_Ec;
                        // Coefficients, highest power first, of xn³ + 3(e - L/2)xn² +
                        // 6·Mur·Af/B·(e + L/2 - lt)·xn - 6·Mur·Af/B·(e + L/2 - lt)(L - lt) = 0.
                        // This is the printed equation with its last bracket multiplied out.
                        PolyEquation temp_po = new PolyEquation(new double[] { 1, 3 * (m_e - m_L / 2), 6 * Mur * Af / m_B * (m_e + m_L / 2 - m_lt), -6 * Mur * Af / m_B * (m_e + m_L / 2 - m_lt) * (m_L - m_lt) });
                        double[] Sol;
                        Sol = temp_po.GetRealSolve();
                        double xn=-1;
                        // Every real root is scanned, and the last one in (0, L] overwrites any
                        // earlier one. When several roots qualify, the result therefore depends on
                        // the order GetRealSolve returns them in.
                        for (int i = 0; i < Sol.Length; i++)
                        {
                            if (Sol[i] > 0 && Sol[i] <= m_L)
                            {
                                xn = Sol[i];
                            }
                        }
                        // xn = -1 marks that no root was found. The case then writes an error
                        // line, returns false and leaves m_sigc, m_Ta and m_Vfb as they were.
                        if (xn == -1)
                        {
                            m_outText += "\ra方程无解或解无效！！！";
                            b_c_file = false;
                        }
                        else
                        {
                            m_outText += "\r4根据公式8-136解方程";
                            m_outText += "\r8SUBP(x,n,3)+3*(e-L/2)*SUBP(x,n,2)-6*n*SUBP(A,e,a)/B*(e+L/2-SUB(l,t))*(L-SUB(l,t)-SUB(x,n))#=#0;8-136";
                            if (!is_simple)
                            {
                                m_outText += "\r8SUBP(x,n,3)+3*(" + ftostr(m_e) + "-" + ftostr(m_L) + "/2)*SUBP(x,n,2)-6*" + ftostr(Mur) + "*" + ftostr(Af) + "/" + ftostr(m_B) + " " + "*(" + ftostr(m_e) + "+" + ftostr(m_L) + "/2-" + ftostr(m_lt) + ")*(" + ftostr(m_L) + "-" + ftostr(m_lt) + "-SUB(x,n))#=#0;";
                            }
                            m_outText += "\r4得到底板受压区长度x<sub>n</sub>=" + xn.ToString("f3") + "mm,代入式8-132中可得σ<sub>c</sub>";
                            // σc = 2N(e + L/2 - lt)/(B·xn·(L - lt - xn/3)). The concrete check and
                            // the anchor tension below use the same xn.
                            m_sigc = 2 * m_N * (m_e + m_L / 2 - m_lt) / m_B / xn / (m_L - m_lt - xn / 3);
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(σ,c)#=#2.0*" + ftostr(m_N) + "*(" + ftostr(m_e) + "+" + ftostr(m_L / 2) + "-" + ftostr(m_lt) + ")/(" + ftostr(m_B) + "*" + ftostr(xn) + "*" + ftostr(m_L - m_lt - xn / 3) + ")#=#" + ftostr(m_sigc) + "#Mpa;";
                            }
                            m_outText += "\r5底板混凝土最大受压应力=" + m_sigc.ToString("f3") + "Mpa";

                            m_outText += "\r4底板下混凝土为" + m_concgd + ";f<sub>c</sub>=" + temp_cmat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + temp_cmat.Mat_Bc;
                            if (m_sigc > temp_cmat.Mat_fc * temp_cmat.Mat_Bc)
                            {
                                m_outText += "\ra底板下混凝土压应力不满足！！！";
                                b_c_file = false;
                            }
                            else
                            {
                                m_outText += "\r5底板下混凝土压应力满足要求！";
                            }
                            m_outText += "\r3锚拴受拉验算";
                            m_outText += "\r4根据公式8-133";
                            m_outText += "\r8SUB(T,a)#=#N#(e-L/2+SUB(x,n)/3)/(L-SUB(l,t)-SUB(x,n)/3);8-133";
                            // Ta = N(e - L/2 + xn/3)/(L - lt - xn/3). It is compared against the
                            // group capacity Nta.
                            m_Ta = m_N * (m_e - m_L / 2 + xn / 3) / (m_L - m_lt - xn / 3);
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(T,a)#=#" + ftostr(m_N) + "*(" + ftostr(m_e) + "-" + ftostr(m_L) + "/2+" + ftostr(xn) + "/3)/(" + ftostr(L) + "-" + ftostr(m_lt) + "-" + ftostr(xn) + "/3)#=#" + ftostr(m_Ta) + "#N;";
                            }
                            m_outText += "\r5得锚拴所受总拉力=" + (m_Ta / 1000).ToString("f3") + "kN";

                            // The per-bolt line repeats A0 × 140 or A0 × 180, times 0.8, according
                            // to the material. For a material other than Q235 or Q345 no formula
                            // line is written, and Nt, and with it Nta, is 0.
                            m_outText += "\r4" + temp_B.M_name + "锚栓的有效面积为:" + temp_B.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
                            if (m_anchorB_mat == "Q235")
                            {
                                m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(140.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                            }
                            if (m_anchorB_mat == "Q345")
                            {
                                m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(180.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                            }
                            m_outText += "\r4即单个锚栓承载力=" + (temp_B.Nt * 0.8 / 1000).ToString("f3") + "kN";
                            m_outText += "\r5锚拴承载力=" + (Nta / 1000).ToString("f3") + "kN";
                            // Nta already includes the 0.8 factor and the bolt count. The test is
                            // strictly greater, so a Ta equal to Nta passes.
                            if (m_Ta > Nta)
                            {
                                m_outText += "\ra锚拴受拉不满足！！！";
                                b_c_file = false;
                            }
                            else
                            {
                                m_outText += "\r5锚拴受拉满足！";
                            }
                            m_outText += "\r3水平抗剪验算";
                            m_outText += "\r4根据公式8-135";
                            m_outText += "\r8SUB(V,fb)#=#0.4*(N+SUB(T,a))#≥#V;8-135";
                            // Friction here is 0.4(N + Ta), so the anchor tension adds to the
                            // available friction.
                            m_Vfb = 0.4 * (m_N + m_Ta);
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(V,fb)#=#0.4*(" + ftostr(m_N) + "+" + ftostr(m_Ta) + ")#=#" + ftostr(m_Vfb) + "#N;";
                            }
                            m_outText += "\r5底板底面的摩擦力=" + (m_Vfb / 1000).ToString("f3") + "kN,V=" + ftostr_s(m_V / 1000) + "kN";
                            if (m_Vfb >= m_V)
                            {
                                m_outText += "\r5摩擦力大于剪力，无需另加抗剪件！";
                            }
                            else
                            {
                                m_outText += "\ra摩擦力小于剪力，需要另加抗剪件！";
                            }
                        }
                    }
                }
                else
                {
                    // N < 0 is treated as tension, and the formulas use |N|. The detailed text
                    // passes the signed m_N to ftostr, which wraps it in parentheses.
                    m_outText += "\r4参照《钢结构连接节点设计手册》(第二版)8-85条及表8-3";
                    m_outText += "\r4轴向力为拉力，按拉弯计算";
                    // Case where all anchors are in tension, for 0 ≤ e ≤ L/2 - lt: Ta = |N|(e +
                    // L/2 - lt)/(L - 2lt). There is no concrete check, and σc and Vfb are not
                    // updated. Example: N = -200000, L = 600, lt = 60 and e = 100 give 200000 ×
                    // 340/480 ≈ 141667 N. A negative e falls to the next case.
                    if (m_e <= m_L / 2 - m_lt && m_e >= 0)
                    {
                        m_outText += "\r4偏心距很小，所有锚栓受拉，底板下混凝土不受压";
                        m_Ta = Math.Abs(m_N) * (m_e + m_L / 2 - m_lt) / (m_L - 2 * m_lt);
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(T,sum)#=#|#" + ftostr(Math.Abs(m_N)) + "*(" + ftostr(m_e) + "+" + ftostr(m_L) + "/2-" + ftostr(m_lt) + ")/(" + ftostr(m_L) + "-2*" + ftostr(m_lt) + ")#|#=#" + ftostr(m_Ta) + "#N;";
                        }
                        m_outText += "\r5得锚拴所受总拉力=" + (m_Ta / 1000).ToString("f3") + "kN";

                        m_outText += "\r4" + temp_B.M_name + "锚栓的有效面积为:" + temp_B.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
                        if (m_anchorB_mat == "Q235")
                        {
                            m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(140.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                        }
                        if (m_anchorB_mat == "Q345")
                        {
                            m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(180.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                        }
                        m_outText += "\r4即单个锚栓承载力=" + (temp_B.Nt * 0.8 / 1000).ToString("f3") + "kN";
                        m_outText += "\r5锚拴承载力=" + (Nta / 1000).ToString("f3") + "kN";
                        if (m_Ta > Nta)
                        {
                            m_outText += "\ra锚拴受拉不满足！！！";
                            b_c_file = false;
                        }
                        else
                        {
                            m_outText += "\r5锚拴受拉满足！";
                        }
                        // No friction is computed in tension. Any positive V writes a shear-key
                        // line, but the return value is unchanged.
                        if (m_V > 0)
                        {
                            m_outText += "\r3水平抗剪验算";
                            m_outText += "\r4V>0";
                            m_outText += "\ra需加抗剪件！！！";
                        }
                    }
                    else
                    {
                        // Remaining tension case, for e > L/2 - lt or e < 0. It solves a cubic for
                        // xn like the third compression case, keeps the last root in (0, L], and
                        // on failure returns false with the stored results untouched.
                        m_outText += "\r4偏心距很大，一侧锚栓受拉，另一侧底板下混凝土受压";
                        m_outText += "\r3底板下混凝土最大压应力验算，根据下面公式a";
                        m_outText += "\r8SUB(σ,c)#=#2N#(e+L/2-SUB(l,t))/(B#SUB(x,n)#(L-SUB(l,t)-SUB(x,n)/3))#≤#SUB(β,c)#SUB(f,c);a";
                        matClass temp_cmat = new matClass(m_concgd);
                        double Mur;
                        Mur = 206000.0 / temp_cmat.Mat_Ec;
                        // Coefficients of xn³ - 3(e + L/2)xn² - 6·Mur·Af/B·(e - L/2 + lt)·xn +
                        // 6·Mur·Af/B·(e - L/2 + lt)(L - lt) = 0, with Af and Mur as in the
                        // compression case.
                        PolyEquation temp_po = new PolyEquation(new double[] { 1, -3 * (m_e + m_L / 2), -6 * Mur * Af / m_B * (m_e - m_L / 2 + m_lt), 6 * Mur * Af / m_B * (m_e - m_L / 2 + m_lt) * (m_L - m_lt) });
                        double[] Sol;
                        Sol = temp_po.GetRealSolve();
                        double xn = -1;
                        for (int i = 0; i < Sol.Length; i++)
                        {
                            if (Sol[i] > 0 && Sol[i] <= m_L)
                            {
                                xn = Sol[i];
                            }
                        }
                        if (xn == -1)
                        {
                            m_outText += "\ra方程无解或解无效！！！";
                            b_c_file = false;
                        }
                        else
                        {
                            m_outText += "\r4根据下面公式b解方程";
                            m_outText += "\r8SUBP(x,n,3)+3*(e-L/2)*SUBP(x,n,2)-6*n*SUBP(A,e,a)/B*(e+L/2-SUB(l,t))*(L-SUB(l,t)-SUB(x,n))#=#0;b";
                            if (!is_simple)
                            {
                                m_outText += "\r8SUBP(x,n,3)+3*(" + ftostr(m_e) + "-" + ftostr(m_L) + "/2)*SUBP(x,n,2)-6*" + ftostr(Mur) + "*" + ftostr(Af) + "/(" + ftostr(m_B) + ")*(" + ftostr(m_e) +  "+" + ftostr(m_L) + "/2-" + ftostr(m_lt) + ")*(" + ftostr(m_L) + "-" + ftostr(m_lt) + "-SUB(x,n))#=#0;";
                            }
                            m_outText += "\r4得到底板受压区长度x<sub>n</sub>=" + xn.ToString("f3") + "mm，代入方程a可求底板混凝土最大压应力";
                            // σc = 2|N|(e - L/2 + lt)/(B·xn·(L - lt - xn/3)), then compared with
                            // Mat_fc × Mat_Bc as before.
                            m_sigc = 2 * Math.Abs(m_N) * (m_e - m_L / 2 + m_lt) / m_B / xn / (m_L - m_lt - xn / 3);
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(σ,c)#=#2.0*" + ftostr(m_N) + "*(" + ftostr(m_e) + "-" + ftostr(m_L / 2) + "+" + ftostr(m_lt) + ")/(" + ftostr(m_B) + "*" + ftostr(xn) + "*" + ftostr(m_L - m_lt - xn / 3) + ")#=#" + ftostr(m_sigc) + "#Mpa;";
                            }
                            m_outText += "\r5底板混凝土最大受压应力=" + m_sigc.ToString("f3") + "Mpa";

                            m_outText += "\r4底板下混凝土为" + m_concgd + ";f<sub>c</sub>=" + temp_cmat.Mat_fc + "Mpa;强度影响系数β<sub>c</sub>=" + temp_cmat.Mat_Bc;
                            if (m_sigc > temp_cmat.Mat_fc * temp_cmat.Mat_Bc)
                            {
                                m_outText += "\ra底板下混凝土压应力不满足！！！";
                                b_c_file = false;
                            }
                            else
                            {
                                m_outText += "\r5底板下混凝土压应力满足要求！";
                            }
                            m_outText += "\r3锚拴受拉验算";
                            m_outText += "\r4根据下面公式c";
                            m_outText += "\r8SUB(T,a)#=#N#(e+L/2-SUB(x,n)/3)/(L-SUB(l,t)-SUB(x,n)/3);c";
                            // Ta = |N|(e + L/2 - xn/3)/(L - lt - xn/3), checked against Nta like
                            // the other cases.
                            m_Ta = Math.Abs(m_N) * (m_e + m_L / 2 - xn / 3) / (m_L - m_lt - xn / 3);
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(T,a)#=#" + ftostr(m_N) + "*(" + ftostr(m_e) + "+" + ftostr(m_L) + "/2-" + ftostr(xn) + "/3)/(" + ftostr(L) + "-" + ftostr(m_lt) + "-" + ftostr(xn) + "/3)#=#" + ftostr(m_Ta) + "#N;";
                            }
                            m_outText += "\r5得锚拴所受总拉力=" + (m_Ta / 1000).ToString("f3") + "kN";

                            m_outText += "\r4" + temp_B.M_name + "锚栓的有效面积为:" + temp_B.A0.ToString("f3") + ",单个锚栓承载力为：(考虑20%的富余)";
                            if (m_anchorB_mat == "Q235")
                            {
                                m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(140.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                            }
                            if (m_anchorB_mat == "Q345")
                            {
                                m_outText += "\r8" + ftostr(temp_B.A0) + "*" + ftostr(180.0) + "*0.8#=#" + ftostr(temp_B.Nt * 0.8) + "N;";
                            }
                            m_outText += "\r4即单个锚栓承载力=" + (temp_B.Nt * 0.8 / 1000).ToString("f3") + "kN";
                            m_outText += "\r5锚拴承载力=" + (Nta / 1000).ToString("f3") + "kN";
                            if (m_Ta > Nta)
                            {
                                m_outText += "\ra锚拴受拉不满足！！！";
                                b_c_file = false;
                            }
                            else
                            {
                                m_outText += "\r5锚拴受拉满足！";
                            }
                            if (m_V > 0)
                            {
                                m_outText += "\r3水平抗剪验算";
                                m_outText += "\ra需加抗剪件！！！";
                            }
                        }
                    }
                }
                // True only when no check in the chosen case failed.
                return b_c_file;
            }
        }
        /*###########################################################3
        底板厚度计算*/
        public class bottomplate_Th
        {
            /// <summary>
            /// Chooses a base-plate thickness for one panel. The constructor stores the panel
            /// inputs and runs calc. calc starts from 12 mm, computes a bending moment for the
            /// panel type, derives the required thickness sqrt(6M/f) and rounds it to an even
            /// millimetre value. If the new thickness puts the steel in a different matF strength
            /// tier, calc recomputes once with the new f.
            /// </summary>
            string m_outText;
            string m_mat;          //底板材料
            double m_sigc;         //混凝土净反力最大值
            int m_type;            //板类型 0--按锚栓拉力，1--悬臂板，2--三边和两邻边支承板，3--四边支承板，4--圆形周边支承板，5--对边支承板
            double m_aa;            //计算参数--跨度等
            double m_bb;            //计算参数--跨度等
            double m_Nta;         //锚栓拉力
            double m_la;          //锚栓至支承边距离
            /// <summary>
            /// Divisor, together with f, in the type 0 formula t = sqrt(6·Nta·la/(f·D0)). It is set
            /// only when the type is 0.
            /// </summary>
            double m_D0;          
            int m_Th;              //板厚设计值
            public string outText
            {
                get { return m_outText; }
                set { m_outText = value; }
            }
            public string mat
            {
                get { return m_mat; }
                set { m_mat = value; }
            }
            public double sigc
            {
                get { return m_sigc; }
                set { m_sigc = value; }
            }
            public int type
            {
                get { return m_type; }
                set { m_type = value; }
            }
            public double aa
            {
                get { return m_aa; }
                set { m_aa = value; }
            }
            public double bb
            {
                get { return m_bb; }
                set { m_bb = value; }
            }
            public double Nta
            {
                get { return m_Nta; }
                set { m_Nta = value; }
            }
            public double la
            {
                get { return m_la; }
                set { m_la = value; }
            }
            public double D0
            {
                get { return m_D0; }
                set { m_D0 = value; }
            }
            public int Th
            {
                get { return m_Th; }
                set { m_Th = value; }
            }
            public static string itostr(int a)
            {
                return a.ToString("d");
            }
            /// <summary>
            /// Same rule as rig_Foot.ftostr: three decimals inside (0.0001, 10000), "0" below
            /// 1e-20, and mantissa*SUP(10,exponent) otherwise, with negatives in parentheses.
            /// </summary>
            public static string ftostr(double a)
            {
                string s;
                if (Math.Abs(a) < 10000.0 && Math.Abs(a) > 0.0001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    s = a.ToString("e4");
                    string[] sArray = s.Split(new char[] { 'e' });
                    int b = Convert.ToInt32(sArray[1]);
                    s = sArray[0] + "*SUP(10," + b.ToString() + ")";
                }
                if (a < 0)
                {
                    s = "(" + s + ")";
                }
                return s;
            }
            /// <summary>
            /// Same as rig_Foot.ftostr_s: fixed-point form between 1e-8 and 1e8, plain e4 form
            /// outside it.
            /// </summary>
            public static string ftostr_s(double a)
            {
                string s;
                if (Math.Abs(a) < 100000000.00 && Math.Abs(a) > 0.00000001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    s = a.ToString("e4");
                }
                return s;
            }
            /// <summary>
            /// The meaning of the three numeric arguments depends on the type. For type 0 they are
            /// stored as the anchor tension m_Nta, the distance m_la and m_D0. For every other type
            /// they are stored as the stress m_sigc and the spans m_aa and m_bb. The fields of the
            /// other group stay 0.
            /// </summary>
            public bottomplate_Th(string mat, int type, double sigc, double aa, double bb,bool is_simple)
            {
                m_mat = mat;
                m_type = type;
                if (m_type != 0)
                {
                    m_sigc = sigc;
                    m_aa = aa;
                    m_bb = bb;
                }
                else
                {
                    m_Nta = sigc;
                    m_la = aa;
                    m_D0 = bb;
                }
                m_outText = "";
                calc(is_simple);
            }
            /// <summary>
            /// Rounds a required thickness to an even integer. Convert.ToInt32 rounds t + 1.999 to
            /// the nearest integer, and integer division by 2 followed by ×2 drops any odd
            /// remainder. Examples: 13.2 → 15.199 → 15 → 14, and 22.875 → 24.874 → 25 → 24. The
            /// result is always even.
            /// </summary>
            public int fun2(double t)
            {
                int Th;
                Th = Convert.ToInt32(t + 1.999) / 2 * 2;
                return Th;
            }
            /// <summary>
            /// Interpolates the panel coefficient α from the ratio b/a. Row 0 of the table holds 22
            /// ratios from 0.30 to 2.00 and row 1 the coefficients. The loop finds the first ratio
            /// strictly greater than ba2 and interpolates linearly with the entry before it.
            /// Example: 0.62 lies between 0.60 (0.075) and 0.65 (0.081), which gives 0.075 + 0.4 ×
            /// 0.006 = 0.0774. A ratio at or above 2.00 returns 0.133.
            /// </summary>
            private double salf(double ba2)
            {
                double ax = 0.133;
                int i, j = 0;
                double[,] a = new double[,]{
                     {0.3,0.35,0.40,0.45,0.50,0.55,0.60,0.65,0.70,0.75,0.80,0.85,0.90,0.95,1.00,1.10,1.20,1.30,1.40,1.50,1.75,2.00},
                     {0.027,0.036,0.044,0.052,0.060,0.068,0.075,0.081,0.087,0.092,0.097,0.101,0.105,0.109,0.112,0.117,0.121,0.124,0.126,0.128,0.130,0.132}
                 };
                for (i = 0; i <= 21; i++)
                {
                    if (ba2 < a[0, i])
                    {
                        j = i;
                        break;
                    }
                }
                // j is tested instead of i because after a full loop i is 22, one past the table.
                // j is 0 both then and when the first entry already exceeds ba2; calc only calls
                // salf for ratios of at least 0.3.
                if (j == 0)
                {
                    ax = 0.133;
                }
                else
                {
                    ax = a[1, i - 1] + (ba2 - a[0, i - 1]) / (a[0, i] - a[0, i - 1]) * (a[1, i] - a[1, i - 1]);
                }
                return ax;
            }
            /// <summary>
            /// Same lookup scheme for β, over 19 ratios from 1.00 to 2.00 with linear interpolation
            /// between neighbours. A ratio below 1.00, or at or above 2.00, leaves j at 0 and
            /// returns 0.125. Example: 1.12 lies between 1.10 (0.055) and 1.15 (0.059), which gives
            /// 0.055 + 0.4 × 0.004 = 0.0566.
            /// </summary>
            private double sblt(double ba3)
            {
                double ax = 0.125;
                int i, j = 0;
                double[,] a = new double[,]{
                     {1.00,1.05,1.10,1.15,1.20,1.25,1.30,1.35,1.40,1.45,1.50,1.55,1.60,1.65,1.70,1.75,1.80,1.90,2.00},
                     {0.048,0.052,0.055,0.059,0.063,0.066,0.069,0.072,0.075,0.078,0.081,0.084,0.086,0.089,0.091,0.093,0.095,0.099,0.102}
                 };
                for (i = 0; i <= 18; i++)
                {
                    if (ba3 < a[0, i])
                    {
                        j = i;
                        break;
                    }
                }
                // As in salf, j rather than i signals a match, because i ends at 19 when no ratio
                // is greater.
                if (j == 0)
                {
                    ax = 0.125;
                }
                else
                {
                    ax = a[1, i - 1] + (ba3 - a[0, i - 1]) / (a[0, i] - a[0, i - 1]) * (a[1, i] - a[1, i - 1]);
                }
                return ax;
            }
            /// <summary>
            /// Each type block follows the same steps. It computes the moment M and the required t
            /// = sqrt(6M/f), raises m_Th to fun2(t) if that is larger, and then re-checks once with
            /// f from matF at the new thickness. Types are tested with separate ifs on m_type, so
            /// exactly one block runs for 0–5. For any other value no block runs, m_Th stays 12 and
            /// outText stays empty.
            /// </summary>
            public void calc(bool is_simple)
            {
                // 12 mm is both the starting and the minimum thickness. It also selects the ≤ 16
                // strength tier for the first f.
                m_Th = 12;
                double f,M,l;//钢材强度设计值，弯矩，板厚
                // f for the starting 12 mm. matF picks the tier from this thickness, so f may
                // change once m_Th is raised.
                steelStruc.matF temp_fmat = new steelStruc.matF(m_mat, m_Th);
                f = temp_fmat.Mat_f;
                // Cantilever panel: M = σc·a²/2 with a = m_aa. Example: σc = 3.75 MPa and a = 100
                // mm give M = 18750 N·mm. With Q235, f = 215 and t = sqrt(112500/215) ≈ 22.875,
                // which fun2 rounds to 24.
                if (m_type == 1)
                {
                    m_outText += "\r\r4计算区格按悬臂板考虑";
                    m_outText += "\r4计算区格内底板混凝土基础最大分布反力为" + m_sigc.ToString("f3") + "Mpa";

                    m_outText += "\r4悬臂长度为" + m_aa.ToString("f3") + "mm";
                    m_outText += "\r4根据公式8-119";                    
                    m_outText += "\r8SUB(M,1)#=#1/2#SUB(σ,c)#SUBP(a,1,2);8-119";
                    M = 0.5 * m_sigc * m_aa * m_aa;
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(M,1)#=#1/2*" + ftostr(m_sigc) + "*SUP(" + ftostr(m_aa) + ",2)#=#" + ftostr(M) + "N.mm;";
                    }
                    m_outText += "\r4得M<sub>1</sub>=" + (M / 1000000).ToString("f3") + "kN.m";
                    l = Math.Sqrt(6 * M / f);
                    m_outText += "\r4根据公式8-118";
                    m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                    }
                    m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                    // m_Th is only ever raised, never lowered, so a small required t still reports
                    // 12 mm.
                    if (fun2(l) > m_Th)
                    {
                        m_Th = fun2(l);
                    }
                    m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                    // At 24 mm, Q235 falls in the 16–40 tier, so f drops to 205. t is then
                    // recomputed as sqrt(112500/205) ≈ 23.426, which still rounds to 24. Only this
                    // one re-check is made, even if the raised thickness would move f into yet
                    // another tier.
                    steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                    if (f != new_temp_fmat.Mat_f)
                    {
                        f = new_temp_fmat.Mat_f;
                        m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                    }
                    m_outText += "\r5按悬臂板计算的底板厚度为" + m_Th.ToString() + "mm";
                }
                // Anchor-tension panel: t = sqrt(6·Nta·la/(f·D0)), with no separate moment step.
                // Example: Nta = 50000 N, la = 40, D0 = 200 and Q235 give sqrt(12000000/43000) ≈
                // 16.7 and a thickness of 18. The re-check with f = 205 gives ≈ 17.1, which still
                // rounds to 18.
                if (m_type == 0)
                {
                    m_outText += "\r\r4按锚拴拉力计算";
                    m_outText += "\r4锚拴拉力为" + (m_Nta / 1000).ToString("f3") + "kN";
                    m_outText += "\r4锚拴至支承边距离为" + m_la.ToString("f3") + "mm";
                    m_outText += "\r4支承边上有效长度为" + m_D0.ToString("f3") + "mm";
                    l = Math.Sqrt(6*m_Nta*m_la/f/m_D0);
                    m_outText += "\r4根据公式8-137";
                    m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(N,ta)#SUB(l,ai)/((D+2#SUB(l,ai))*f));8-137";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(m_Nta) + "*" + ftostr(m_la) + "/(" + ftostr(f) + "*" + ftostr(m_D0) + "))#=#" + ftostr(l) + "mm;";
                    }
                    m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                    if (fun2(l) > m_Th)
                    {
                        m_Th = fun2(l);
                    }
                    m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                    steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                    if (f != new_temp_fmat.Mat_f)
                    {
                        f = new_temp_fmat.Mat_f;
                        m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                        l = Math.Sqrt(6 * m_Nta * m_la / f / m_D0);
                        m_outText += "\r4根据公式8-137";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(N,ta)#SUB(l,ai)/((D+2#SUB(l,ai))*f));8-137";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(m_Nta) + "*" + ftostr(m_la) + "/(" + ftostr(f) + "*" + ftostr(m_D0) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                    }
                    m_outText += "\r5按锚拴拉力计算的底板厚度为" + m_Th.ToString() + "mm";
                }
                // Panel supported on three sides or on two adjacent sides. When b/a is under 0.3
                // it is handled as a cantilever of length m_bb. Otherwise M = α·σc·a², with α from
                // salf.
                if (m_type == 2)
                {
                    m_outText += "\r\r4计算区格按三边或两邻边支承考虑";
                    m_outText += "\r4计算区格内底板混凝土基础最大分布反力为" + m_sigc.ToString("f3") + "Mpa";
                    if (m_bb / m_aa < 0.3)
                    {
                        m_outText += "\r4b<sub>2</sub>/a<sub>2</sub><0.3按悬臂长度为" + m_bb.ToString("f3") + "mm考虑";
                        m_outText += "\r4根据公式8-119";
                        m_outText += "\r8SUB(M,1)#=#1/2#SUB(σ,c)#SUBP(a,1,2);8-119";
                        // Uses m_bb, not m_aa, as the cantilever length. The rest follows the type
                        // 1 steps.
                        M = 0.5 * m_sigc * m_bb * m_bb;
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(M,1)#=#1/2*" + ftostr(m_sigc) + "*SUP(" + ftostr(m_bb) + ",2)#=#" + ftostr(M) + "#N.mm;";
                        }
                        m_outText += "\r4得M<sub>1</sub>=" + (M / 1000000).ToString("f3") + "kN.m";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "));";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                        m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                        steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                        if (f != new_temp_fmat.Mat_f)
                        {
                            f = new_temp_fmat.Mat_f;
                            m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                            l = Math.Sqrt(6 * M / f);
                            m_outText += "\r4根据公式8-118";
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                            }
                            m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                            if (fun2(l) > m_Th)
                            {
                                m_Th = fun2(l);
                            }
                        }
                        m_outText += "\r5按三边或两邻边支承考虑的底板厚度为" + m_Th.ToString() + "mm";
                    }
                    else
                    {
                        m_outText += "\r4根据b<sub>2</sub>/a<sub>2</sub>=" + (m_bb / m_aa).ToString("f3") + "查表8-4得α=" + salf(m_bb / m_aa).ToString("f3");

                        m_outText += "\r4根据公式8-120";
                        // Example: b/a = 0.62 gives α ≈ 0.0774. With σc = 3.75 and a = 300, M =
                        // 0.0774 × 3.75 × 90000 ≈ 26123 N·mm.
                        M = salf(m_bb / m_aa) * m_sigc * m_aa * m_aa;
                        m_outText += "\r8SUB(M,2)#=#α#SUB(σ,c)#SUBP(a,2,2) ;8-120";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(M,2)#=#" + ftostr(salf(m_bb / m_aa)) + "*" + ftostr(m_sigc) + "*" + ftostr(m_aa) + "*" + ftostr(m_aa) + "#=#" + ftostr(M) + "#N.mm;";
                        }
                        m_outText += "\r4得M<sub>2</sub>=" + (M / 1000000).ToString("f3") + "kN.m";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                        m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                        steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                        if (f != new_temp_fmat.Mat_f)
                        {
                            f = new_temp_fmat.Mat_f;
                            m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                            l = Math.Sqrt(6 * M / f);
                            m_outText += "\r4根据公式8-118";
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                            if (!is_simple)
                            {
                                m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                            }
                            m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                            if (fun2(l) > m_Th)
                            {
                                m_Th = fun2(l);
                            }
                        }
                        m_outText += "\r5按三边或两邻边支承考虑的底板厚度为" + m_Th.ToString() + "mm";
                    }
                }
                // Four-side panel: M = β·σc·a², with β = sblt(b/a). Example: b/a = 1.12 gives β ≈
                // 0.0566, and with σc = 3.75 and a = 300, M ≈ 19103 N·mm.
                if (m_type == 3)
                {
                    m_outText += "\r\r4计算区格按四边支承考虑";
                    m_outText += "\r4计算区格内底板混凝土基础最大分布反力为" + m_sigc.ToString("f3") + "Mpa";
                    m_outText += "\r4根据b3/a3=" + (m_bb / m_aa).ToString("f3") + "查表8-5得β=" + sblt(m_bb / m_aa).ToString("f3");
                    m_outText += "\r4根据公式8-138";
                    M = sblt(m_bb / m_aa) * m_sigc * m_aa * m_aa;
                    m_outText += "\r8SUB(M,3)#=#β#SUB(σ,c)#SUBP(a,3,2) ;8-138";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(M,3)#=#" + ftostr(sblt(m_bb / m_aa)) + "*" + ftostr(m_sigc) + "*" + ftostr(m_aa) + "*" + ftostr(m_aa) + "#=#" + ftostr(M) + "#N.mm;";
                    }
                    m_outText += "\r4得M3=" + (M / 1000000).ToString("f3") + "kN.m";
                    l = Math.Sqrt(6 * M / f);
                    m_outText += "\r4根据公式8-118";
                    m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                    }

                    m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                    if (fun2(l) > m_Th)
                    {
                        m_Th = fun2(l);
                    }
                    m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                    steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                    if (f != new_temp_fmat.Mat_f)
                    {
                        f = new_temp_fmat.Mat_f;
                        m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                    }
                    m_outText += "\r5按四边支承考虑的底板厚度为" + m_Th.ToString() + "mm";
                }
                // Circular panel with m_aa as the radius r: M = 0.21·σc·r². For example, σc = 4
                // and r = 100 give 8400 N·mm.
                if (m_type == 4)
                {
                    m_outText += "\r\r4计算区格按圆形周边支承板考虑";
                    m_outText += "\r4计算区格内底板混凝土基础最大分布反力为" + m_sigc.ToString("f3") + "Mpa";
                    m_outText += "\r4半径为" + m_aa.ToString("f3") + "mm";
                    m_outText += "\r4根据公式8-122";                   
                    M = 0.21 * m_sigc * m_aa * m_aa;
                    m_outText += "\r8SUB(M,4)#=#0.21SUB(σ,c)#SUP(r,2) ;8-122";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(M,4)#=#0.21*" + ftostr(m_sigc) + "*" + ftostr(m_aa) + "*" + ftostr(m_aa) + "#=#" + ftostr(M) + "#N.mm;";
                    }
                    m_outText += "\r4得M<sub>4</sub>=" + (M / 1000000).ToString("f3") + "kN.m";
                    l = Math.Sqrt(6 * M / f);
                    m_outText += "\r4根据公式8-118";
                    m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                    }
                    m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                    if (fun2(l) > m_Th)
                    {
                        m_Th = fun2(l);
                    }
                    m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                    steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                    if (f != new_temp_fmat.Mat_f)
                    {
                        f = new_temp_fmat.Mat_f;
                        m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                    }
                    m_outText += "\r5按圆形周边支承板考虑的底板厚度为" + m_Th.ToString() + "mm";
                }
                // Panel supported on two opposite edges with span m_aa: M = σc·a²/8. For example,
                // σc = 4 and a = 200 give 20000 N·mm.
                if (m_type == 5)
                {
                    m_outText += "\r\r4计算区格按对边支承板考虑";
                    m_outText += "\r4计算区格内底板混凝土基础最大分布反力为" + m_sigc.ToString("f3") + "Mpa";
                    m_outText += "\r4对边跨度为" + m_aa.ToString("f3") + "mm";
                    m_outText += "\r4根据公式8-139";                   
                    M = m_sigc * m_aa * m_aa / 8;
                    m_outText += "\r8SUB(M,5)#=#1/8*SUB(σ,c)#SUBP(a,5,2) ;8-139";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(M,5)#=#1/8*" + ftostr(m_sigc) + "*" + ftostr(m_aa) + "*" + ftostr(m_aa) + "#=#" + ftostr(M) + "#N.mm;";
                    }
                    m_outText += "\r4得M5=" + (M / 1000000).ToString("f3") + "kN.m";
                    l = Math.Sqrt(6 * M / f);
                    m_outText += "\r4根据公式8-118";
                    m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                    if (!is_simple)
                    {
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                    }
                    m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                    if (fun2(l) > m_Th)
                    {
                        m_Th = fun2(l);
                    }
                    m_outText += "\r4取板厚为" + m_Th.ToString() + "mm";
                    steelStruc.matF new_temp_fmat = new steelStruc.matF(m_mat, m_Th);
                    if (f != new_temp_fmat.Mat_f)
                    {
                        f = new_temp_fmat.Mat_f;
                        m_outText += "\r\r4底板材料强度设计值根据板厚重新取为" + f.ToString("f3") + "Mpa";
                        l = Math.Sqrt(6 * M / f);
                        m_outText += "\r4根据公式8-118";
                        m_outText += "\r8SUB(t,Pb)#≥#ROOT(6#SUB(M,imax)/f);8-118";
                        if (!is_simple)
                        {
                            m_outText += "\r8SUB(t,Pb)#≥#ROOT(6*" + ftostr(M) + "/(" + ftostr(f) + "))#=#" + ftostr(l) + "mm;";
                        }
                        m_outText += "\r4得t>" + l.ToString("f3") + "mm";
                        if (fun2(l) > m_Th)
                        {
                            m_Th = fun2(l);
                        }
                    }
                    m_outText += "\r5按对边支承板考虑的底板厚度为" + m_Th.ToString() + "mm";
                }
            }
        }
        /*#######################################################
          受压板件有效宽度计算 */
        public class pre_plate
        {
            /// <summary>
            /// Effective width of one compressed plate element. The constructor only stores inputs
            /// and sets defaults. The caller then runs calc_k, calc_k1 and calc_be in that order:
            /// calc_k1 reads m_k, and calc_be reads both m_k and m_k1, so a skipped step leaves a
            /// default in the formula. Each method returns its own text; none of them writes
            /// m_outText.
            /// </summary>
            string m_outText;
            /// <summary>
            /// Stresses at the two edges. The ratio sigMin/sigMax is the ψ used by calc_k and
            /// calc_be, so sigMax must be nonzero.
            /// </summary>
            double m_sigMax;
            double m_sigMin;
            /// <summary>
            /// Element type 1–5. It selects the k formula, the k1 bound and the Be1/Be2 split. A
            /// type outside 1–5 gets no k formula and no k1 bound.
            /// </summary>
            int m_Type;
            double m_B;
            double m_T;
            /// <summary>
            /// Bc is the compressed width, Be the effective width, and Be1 and Be2 the two parts of
            /// Be. calc_be overwrites all four.
            /// </summary>
            double m_Bc;
            double m_Be;
            double m_Be1;
            double m_Be2;
            double m_k;       //受压板件稳定系数
            double m_k1;      //板组约束系数
            public string outText
            {
                get { return m_outText; }
                set { m_outText = value; }
            }
            public double sigMax
            {
                get { return m_sigMax; }
                set { m_sigMax = value; }
            }
            public double sigMin
            {
                get { return m_sigMin; }
                set { m_sigMin = value; }
            }
            public int Type
            {
                get { return m_Type; }
                set { m_Type = value; }
            }
            public double B
            {
                get { return m_B; }
                set { m_B = value; }
            }
            public double T
            {
                get { return m_T; }
                set { m_T = value; }
            }
            public double Bc
            {
                get { return m_Bc; }
                set { m_Bc = value; }
            }
            public double Be
            {
                get { return m_Be; }
                set { m_Be = value; }
            }
            public double Be1
            {
                get { return m_Be1; }
                set { m_Be1 = value; }
            }
            public double Be2
            {
                get { return m_Be2; }
                set { m_Be2 = value; }
            }
            public double k
            {
                get { return m_k; }
                set { m_k = value; }
            }
            public double k1
            {
                get { return m_k1; }
                set { m_k1 = value; }
            }
            public static string itostr(int a)
            {
                return a.ToString("d");
            }
            public static string ftostr(double a)
            {
                string s;
                if (Math.Abs(a) < 10000.0 && Math.Abs(a) > 0.0001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    s = a.ToString("e4");
                    string[] sArray = s.Split(new char[] { 'e' });
                    int b = Convert.ToInt32(sArray[1]);
                    s = sArray[0] + "*SUP(10," + b.ToString() + ")";
                }
                if (a < 0)
                {
                    s = "(" + s + ")";
                }
                return s;
            }
            public static string ftostr_s(double a)
            {
                string s;
                if (Math.Abs(a) < 100000000.00 && Math.Abs(a) > 0.00000001)
                {
                    s = a.ToString("f3");
                }
                else if (Math.Abs(a) < 0.00000000000000000001)
                {
                    s = "0";
                }
                else
                {
                    s = a.ToString("e4");
                }
                return s;
            }
            /// <summary>
            /// No calculation happens here. The defaults k = 0, k1 = 1, Bc = Be = Be1 = B and Be2 =
            /// 0 hold until the calc methods run.
            /// </summary>
            public pre_plate(double sigMax, double sigMin, int Type, double B, double T)
            {
                m_sigMax = sigMax;
                m_sigMin = sigMin;
                m_Type = Type;
                m_B = B;
                m_T = T;
                m_outText = "";
                m_k = 0;
                m_k1 = 1;
                m_Bc = m_B;
                m_Be = m_B;
                m_Be1 = m_B;
                m_Be2 = 0;
            }
            /// <summary>
            /// Computes the buckling coefficient k from ψ = sigMin/sigMax, clamped below at -1,
            /// using one quadratic per type and range. Where a type's ranges do not cover ψ (types
            /// 1 and 4 with ψ &gt; 1), m_k keeps its prior value and no formula text is written.
            /// </summary>
            public string calc_k(bool is_simple)
            {
                string text = "";
                double ksi;
                ksi = m_sigMin / m_sigMax;
                text += "\r4压应力分布不均匀系数=" + ksi.ToString("f3");
                // The clamp affects only the k formulas; calc_be recomputes ψ without it.
                if (ksi < -1)
                {
                    ksi = -1;
                    text += "\r4压应力分布不均匀系数<-1取为-1";
                }
                // Example: ψ = 0.5 gives 7.8 - 4.075 + 1.0875 = 4.8125. ψ = -1 uses the second
                // formula and gives 7.8 + 6.29 + 9.78 = 23.87.
                if (m_Type == 1)
                {
                    if (ksi <= 1 && ksi > 0)
                    {
                        m_k = 7.8 - 8.15 * ksi + 4.35 * ksi * ksi;
                        text += "\r4按公式5.6.2-1";
                        text += "\r8k#=#7.8-8.15ψ+4.35#SUP(ψ,2);5.6.2-1";
                        if (!is_simple)
                        {
                            text += "\r8k#=#7.8-8.15*" + ftostr(ksi) + "+4.35*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                        }
                        text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                    }
                    if (ksi <= 0 && ksi >= -1)
                    {
                        m_k = 7.8 - 6.29 * ksi + 9.78 * ksi * ksi;
                        text += "\r4按公式5.6.2-2";
                        text += "\r8k#=#7.8-6.29ψ+9.78#SUP(ψ,2);5.6.2-2";
                        if (!is_simple)
                        {
                            text += "\r8k#=#7.8-6.29*" + ftostr(ksi) + "+9.78*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                        }
                        text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                    }
                }
                // Types 2, 3 and 5 each use one quadratic for the whole range of ψ. For example,
                // type 3 at ψ = 1 gives 1.15 - 0.22 + 0.045 = 0.975.
                if (m_Type == 2)
                {
                    m_k = 5.89 - 11.59 * ksi + 6.68 * ksi * ksi;
                    text += "\r4按公式5.6.2-3";
                    text += "\r8k#=#5.89-11.59ψ+6.68#SUP(ψ,2);5.6.2-3";
                    if (!is_simple)
                    {
                        text += "\r8k#=#5.89-11.59*" + ftostr(ksi) + "+6.68*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                    }
                    text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                }
                if (m_Type == 3)
                {
                    m_k = 1.15 - 0.22 * ksi + 0.045 * ksi * ksi;
                    text += "\r4按公式5.6.2-4";
                    text += "\r8k#=#1.15-0.22ψ+0.045#SUP(ψ,2);5.6.2-4";
                    if (!is_simple)
                    {
                        text += "\r8k#=#1.15-0.22*" + ftostr(ksi) + "+0.045*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                    }
                    text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                }
                if (m_Type == 4)
                {
                    if (ksi <= 1 && ksi > 0)
                    {
                        m_k = 1.7 - 3.025 * ksi + 1.75 * ksi * ksi;
                        text += "\r4按公式5.6.2-5";
                        text += "\r8k#=#1.70-3.025ψ+1.75#SUP(ψ,2);5.6.2-5";
                        if (!is_simple)
                        {
                            text += "\r8k#=#1.70-3.025*" + ftostr(ksi) + "+1.75*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                        }
                        text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                    }
                    // At exactly ψ = -0.4 both this block and the next run, and the later formula
                    // wins. The value 1.7 + 0.7 + 8.8 = 11.2 is replaced by 6.07 + 3.804 + 1.3328
                    // ≈ 11.207, and both formula lines appear in the text.
                    if (ksi <= 0 && ksi >= -0.4)
                    {
                        m_k = 1.7 - 1.75 * ksi + 55 * ksi * ksi;
                        text += "\r4按公式5.6.2-6";
                        text += "\r8k#=#1.70-1.75ψ+55#SUP(ψ,2);5.6.2-6";
                        if (!is_simple)
                        {
                            text += "\r8k#=#1.70-1.75*" + ftostr(ksi) + "+55*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                        }
                        text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                    }
                    if (ksi <= -0.4)
                    {
                        m_k = 6.07 - 9.51 * ksi + 8.33 * ksi * ksi;
                        text += "\r4按公式5.6.2-7";
                        text += "\r8k#=#6.07-9.51ψ+8.33#SUP(ψ,2);5.6.2-7";
                        if (!is_simple)
                        {
                            text += "\r8k#=#6.07-9.51*" + ftostr(ksi) + "+8.33*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                        }
                        text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                    }
                }
                if (m_Type == 5)
                {
                    m_k = 0.567 - 0.213 * ksi + 0.071 * ksi * ksi;
                    text += "\r4按公式5.6.2-8";
                    text += "\r8k#=#0.567-0.213ψ+0.071#SUP(ψ,2);5.6.2-8";
                    if (!is_simple)
                    {
                        text += "\r8k#=#0.567-0.213*" + ftostr(ksi) + "+0.071*SUP(" + ftostr(ksi) + ",2)#=#" + ftostr(m_k) + ";";
                    }
                    text += "\r4受压板件稳定系数=" + m_k.ToString("f3");
                }
                return text;
            }
            /// <summary>
            /// Computes the plate-group constraint coefficient k1. kc = 0 takes the type's upper
            /// bound directly: 1.7 for type 1, 2.4 for types 2 and 3, and 3 for types 4 and 5.
            /// Otherwise ξ = c/B·sqrt(k/kc) is formed. k1 = 1/sqrt(ξ) for ξ ≤ 1.1, or 0.11 +
            /// 0.93/(ξ - 0.05)² above that, and the result is then capped at the same bound.
            /// </summary>
            public string calc_k1(double c, double kc,bool is_simple)
            {
                string text = "";
                double ksi;
                if (kc == 0)
                {
                    if (m_Type == 1)
                    {
                        m_k1 = 1.7;
                    }
                    if (m_Type == 2 || m_Type == 3)
                    {
                        m_k1 = 2.4;
                    }
                    if (m_Type == 4 || m_Type == 5)
                    {
                        m_k1 = 3;
                    }
                    text += "\r4板组约束系数为" + m_k1.ToString("f3");
                }
                else
                {
                    // Example: c = 100, B = 200, k = 4 and kc = 1 give ξ = 0.5 × 2 = 1.0 and k1 =
                    // 1. ξ = 0.25 would give 2, capped to 1.7 for type 1, and ξ = 2.05 gives 0.11
                    // + 0.93/4 = 0.3425. If calc_k has not run, k = 0 gives ξ = 0, an infinite
                    // 1/sqrt(ξ), and then the cap.
                    ksi = c / m_B * Math.Sqrt(m_k / kc);
                    text += "\r4按公式5.6.3-3";
                    text += "\r8ξ#=#c/b#ROOT(k/SUB(k,c));5.6.3-3";
                    if (!is_simple)
                    {
                        text += "\r8ξ#=#" + ftostr(c) + "/(" + ftostr(m_B) + ")*ROOT(" + ftostr(m_k) + "/" + ftostr(kc) + ")#=#" + ftostr(ksi) + ";";
                    }
                    text += "\r4ξ=" + ksi.ToString("f3");
                    if (ksi <= 1.1)
                    {
                        m_k1 = 1 / Math.Sqrt(ksi);
                        text += "\r4按公式5.6.3-1";
                        text += "\r8SUB(k,1)#=#1/ROOT(ξ);5.6.3-1";
                        if (!is_simple)
                        {
                            text += "\r8SUB(k,1)#=#1/ROOT(" + ftostr(ksi) + ")#=#" + ftostr(m_k1) + ";";
                        }
                        text += "\r4板组约束系数为" + m_k1.ToString("f3");
                    }
                    else
                    {
                        m_k1 = 0.11 + 0.93 / (ksi - 0.05) / (ksi - 0.05);
                        text += "\r4按公式5.6.3-2";
                        text += "\r8SUB(k,1)#=#0.11+0.93/SUP(((ξ-0.05)),2);5.6.3-2";
                        if (!is_simple)
                        {
                            text += "\r8SUB(k,1)#=#0.11+0.93/SUP(((" + ftostr(ksi) + "-0.05)),2)#=#" + ftostr(m_k1) + ";";
                        }
                        text += "\r4板组约束系数为" + m_k1.ToString("f3");
                    }
                    // The cap is applied after the formula, and the final line reports the capped
                    // value. Types outside 1–5 have no cap, so that line repeats the uncapped
                    // value.
                    if (m_Type == 1 && m_k1 > 1.7) m_k1 = 1.7;
                    if (m_Type == 2 || m_Type == 3)
                    {
                        if (m_k1 > 2.4) m_k1 = 2.4;
                    }
                    if (m_Type == 4 || m_Type == 5)
                    {
                        if (m_k1 > 3) m_k1 = 3;
                    }
                    text += "\r4考虑到上限值，取为" + m_k1.ToString("f3");
                }
                return text;
            }
            /// <summary>
            /// Computes the compressed width Bc and the effective width Be for the reference stress
            /// sig1, then splits Be into Be1 and Be2. α is 1.15 for ψ &lt; 0 and 1.15 - 0.15ψ
            /// otherwise. Bc = B when ψ ≥ 0, else B/(1 - ψ); for example, B = 300 and ψ = -0.5 give
            /// Bc = 200.
            /// </summary>
            public string calc_be(double sig1,bool is_simple)
            {
                string text = "";
                double ksi, alf, lambda;
                ksi = m_sigMin / m_sigMax;
                text += "\r4压应力分布不均匀系数=" + ksi.ToString("f3");
                if (ksi < 0)
                {
                    alf = 1.15;
                }
                else
                {
                    alf = 1.15 - 0.15 * ksi;
                }
                if (ksi >= 0)
                {
                    m_Bc = m_B;
                    text += "\r4板件全截面受压";
                }
                else
                {
                    m_Bc = m_B / (1 - ksi);
                    text += "\r4板件部分截面受压";
                }
                text += "\r4板件受压区宽(高)度:" + m_Bc.ToString("0.0") + "mm";
                // λ uses the k and k1 left by the earlier calls. With k still 0, λ is 0, the first
                // two tests fail for any positive B/T, and the third branch sets Be to 0.
                lambda = Math.Sqrt(205 * m_k1 * m_k / sig1);
                // The slenderness B/T against 18αλ and 38αλ chooses between a fully effective, a
                // partly reduced and a strongly reduced width.
                if (m_B / m_T <= 18 * alf * lambda)
                {
                    m_Be = m_Bc;
                    text += "\r4按公式5.6.1-1";
                    text += "\r8SUB(b,e)/t#=#SUB(b,c)/t;5.6.1-1";
                    text += "\r4板件全截面有效";
                    text += "\r4板件受压区有效宽度为" + m_Be.ToString("0.0") + "mm";
                }
                if (m_B / m_T > 18 * alf * lambda && m_B / m_T < 38 * alf * lambda)
                {
                    // Example: B = 200, T = 4, k = 4, k1 = 1, sig1 = 205 and ψ = 1 give λ = 2 and
                    // α = 1.0. B/T = 50 lies between 36 and 76, so Be = (sqrt(21.8 × 2 × 4/200) -
                    // 0.1) × 200 = (0.934 - 0.1) × 200 ≈ 166.8 mm.
                    m_Be = (Math.Sqrt(21.8 * alf * lambda / m_B * m_T) - 0.1) * m_Bc;
                    text += "\r4按公式5.6.1-2";
                    text += "\r8SUB(b,e)/t#=#(ROOT(21.8αρ/((b/t)))-0.1)#SUB(b,c)/t;5.6.1-2";
                    if (!is_simple)
                    {
                        text += "\r8SUB(b,e)#=#(ROOT(21.8*" + ftostr(alf) + "*" + ftostr(lambda) + "/" + ftostr(m_B) + "*" + ftostr(m_T) + ")-0.1)*" + ftostr(m_Bc) + "#=#" + ftostr(m_Be) + "mm;";
                    }
                    text += "\r4板件受压区" + (m_Be / m_Bc * 100).ToString("0.0") + "%有效,有效宽度为" + m_Be.ToString("0.0") + "mm";
                }
                // Beyond 38αλ the width falls off as 25αλ·T/B·Bc. At exactly 38αλ this branch is
                // taken, because the middle test is strict.
                if (m_B / m_T >= 38 * alf * lambda)
                {
                    m_Be = 25 * alf * lambda / m_B * m_T * m_Bc;
                    text += "\r4按公式5.6.1-3";
                    text += "\r8SUB(b,e)/t#=#25αρ/((b/t))#SUB(b,c)/t;5.6.1-3";
                    if (!is_simple)
                    {
                        text += "\r8SUB(b,e)#=#(25*" + ftostr(alf) + "*" + ftostr(lambda) + "/(" + ftostr(m_B) + ")*" + ftostr(m_T) + ")*" + ftostr(m_Bc) + "#=#" + ftostr(m_Be) + "mm;";
                    }
                    text += "\r4板件受压区" + (m_Be / m_Bc * 100).ToString("0.0") + "%有效,有效宽度为" + m_Be.ToString("0.0") + "mm";
                }
                // When the whole compressed width is effective, Be1 becomes 0 and Be2 equals Be.
                // In every outcome Be1 + Be2 = Be.
                if (m_Be == m_Bc)
                {
                    m_Be1 = 0;
                    m_Be2 = m_Be;
                }
                else
                {
                    if (m_Type == 1)
                    {
                        if (ksi >= 0)
                        {
                            // Type 1 with ψ ≥ 0 puts 2Be/(5 - ψ) on one side. With the example Be
                            // ≈ 166.8 and ψ = 1, that is about 83.4 on each side.
                            m_Be1 = 2 * m_Be / (5 - ksi);
                            m_Be2 = m_Be - m_Be1;
                            text += "\r4按公式5.6.5-1";
                            text += "\r8SUB(b,e1)#=#2#SUB(b,e)/(5-ψ);5.6.5-1";
                            text += "\r8SUB(b,e2)#=#SUB(b,e)-SUB(b,e1);5.6.5-1";
                            if (!is_simple)
                            {
                                text += "\r8SUB(b,e1)#=#2*" + ftostr(m_Be) + "/(5.0-" + ftostr(ksi) + ")#=#" + ftostr(m_Be1) + "#mm;";
                                text += "\r8SUB(b,e2)#=#" + ftostr(m_Be) + "-" + ftostr(m_Be1) + "#=#" + ftostr(m_Be2) + "#mm;";
                            }
                            text += "\r4板件失效区域两边的有效宽度分别为" + m_Be1.ToString("0.0") + "mm，" + m_Be2.ToString("0.0") + "mm";
                        }
                        else
                        {
                            // Type 1 with ψ < 0 splits Be 40/60. Be2 is computed as Be - Be1,
                            // which equals the 0.6 factor shown in the text.
                            m_Be1 = 0.4 * m_Be;
                            m_Be2 = m_Be - m_Be1;
                            text += "\r4按公式5.6.5-2";
                            text += "\r8SUB(b,e1)#=#0.4#SUB(b,e);5.6.5-2";
                            text += "\r8SUB(b,e2)#=#0.6#SUB(b,e) ;5.6.5-2";
                            if (!is_simple)
                            {
                                text += "\r8SUB(b,e1)#=#0.4*" + ftostr(m_Be) + "#=#" + ftostr(m_Be1) + "#mm;";
                                text += "\r8SUB(b,e2)#=#0.6*" + ftostr(m_Be) + "#=#" + ftostr(m_Be2) + "#mm;";
                            }
                            text += "\r4板件失效区域两边的有效宽度分别为" + m_Be1.ToString("0.0") + "mm，" + m_Be2.ToString("0.0") + "mm";
                        }
                    }
                    else
                    {
                        // Every type other than 1 uses the same 40/60 split, whatever the sign of
                        // ψ.
                        m_Be1 = 0.4 * m_Be;
                        m_Be2 = m_Be - m_Be1;
                        text += "\r4按公式5.6.5-3";
                        text += "\r8SUB(b,e1)#=# 0.4#SUB(b,e);5.6.5-3";
                        text += "\r8SUB(b,e2)#=#0.6#SUB(b,e) ;5.6.5-3";
                        if (!is_simple)
                        {
                            text += "\r8SUB(b,e1)#=#0.4*" + ftostr(m_Be) + "#=#" + ftostr(m_Be1) + "#mm;";
                            text += "\r8SUB(b,e2)#=#0.6*" + ftostr(m_Be) + "#=#" + ftostr(m_Be2) + "#mm;";
                        }
                        text += "\r4板件失效区域两边的有效宽度分别为" + m_Be1.ToString("0.0") + "mm，" + m_Be2.ToString("0.0") + "mm";
                    }
                }
                return text;
            }
        }
    }
}
