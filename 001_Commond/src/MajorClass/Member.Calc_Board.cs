/*
 * Checks the batten plates of a built-up column about the X axis and, for three-limb or four-limb
 * columns, again about the Y axis, writing a text report and filling a Result_Board. For each axis
 * the input shear is raised to the code minimum, turned into a per-plate shear and an end moment,
 * and then checked for stiffness ratio, shear, slenderness, bending and stability. Stability needs
 * GetQbx to supply the coefficient, and a failure there ends the method early with the report so
 * far stored in res. GetAxlespressStabCo is a separate helper that returns the axial-compression
 * stability factor from slenderness and yield strength.
 */
namespace Commond.MajorClass
{
    using System;
    using System.Windows.Forms;
    using MessageBox = System.Windows.MessageBox;

    public partial class Member
    {
        /// <summary>
        /// Returns false only when GetQbx fails. Failed checks are written into the report but do
        /// not stop the run. Units: lengths in mm, forces in N, moments in N·mm and stresses in
        /// MPa, as the /1000 and /1000000 conversions in the report show. The pSec.result_UL and
        /// result_DL limbs are read without null checks, so they must exist; result_UR and
        /// result_DR may be null.
        /// </summary>
        public static bool Calc_Board(int mat, section.SecData pSec, Member.boardData bd, out Member.Result_Board res, bool is_simple)
        {
            bool flag;
            // res is created before any work, so an early return still hands back the partly
            // filled result and its doc_out.
            res = new Result_Board();
            string doc_out = "\r2绕X轴缀板计算";
            // Column strength comes from the column material and its thickest plate, and is used
            // only for the minimum-shear formula.
            steelStruc.matF matF = new steelStruc.matF(mat, pSec.sec_Add.o_tMax);
            double f = matF.Mat_f;
            double fy = matF.Mat_fy;

            // Board strength comes from the board material and the X board section's thickest
            // plate. These values are replaced later if the Y pass runs.
            steelStruc.matF matF2 = new steelStruc.matF(bd.mat, bd.x_sec.sec_Add.o_tMax);
            double board_f = matF2.Mat_f;
            double board_fy = matF2.Mat_fy;
            double fv = matF2.Mat_fv;
            // Each report line starts with "\r" followed by a one-character code that the report
            // reader interprets, then the text.
            doc_out = doc_out + "\r" + "c" + "绕X轴缀板输入参数";
            double x_rx = 1.0;
            double x_Qx = 0.0;
            double x_V = bd.x_V;
            double y_V = bd.y_V;
            double lx = bd.lx;
            double ly = bd.ly;
            double m_xs = bd.m_xs;
            double m_ys = bd.m_ys;
            double b = bd.b;
            double y_b = bd.y_b;
            double x_aa = bd.x_aa;
            double y_aa = bd.y_aa;
            // The material label printed is the board material bd.mat. A value outside 1–4 prints
            // no material line.
            switch (bd.mat)
            {
                case 1:
                    doc_out = doc_out + "\r" + "4" + "材料：Q235";
                    break;

                case 2:
                    doc_out = doc_out + "\r" + "4" + "材料：Q345";
                    break;

                case 3:
                    doc_out = doc_out + "\r" + "4" + "材料：Q390";
                    break;

                case 4:
                    doc_out = doc_out + "\r" + "4" + "材料：Q420";
                    break;
            }

            doc_out = doc_out + "\r" + "4" + "缀板规格：" + bd.x_sec.OriData.Sec_Name;
            doc_out = doc_out + "\r" + "4" + "相邻缀板的净距离或相邻缀板边缘螺栓距离：" + ftostr_s(lx / 1000.0) + "m";
            doc_out = doc_out + "\r" + "4" + "缀板的宽度：" + ftostr_s(b) + "mm";
            doc_out = doc_out + "\r" + "4" + "缀板中心距：" + ftostr(b + lx) + "mm";
            doc_out = doc_out + "\r" + "4" + "分肢形心轴距离：" + ftostr_s(bd.m_xs / 1000.0) + "m";
            doc_out = doc_out + "\r" + "4" + "缀板长度：" + ftostr_s(bd.x_aa / 1000.0) + "m";
            // The plate-plane angle is printed only for three-limb columns, the only case in which
            // it changes the numbers.
            if (pSec.OriData.CombingMode == "三肢格构式")
            {
                doc_out = doc_out + "\r" + "4" + "缀材面与Y轴的夹角θ：" + ftostr_s(bd.angel) + "度";
            }
            doc_out = doc_out + "\r" + "4" + "输入剪力：" + ftostr_s(x_V / 1000.0) + "kN";
            doc_out = doc_out + "\r" + "4" + "缀件受柱截面水平剪力，不应小于《钢结构设计规范 》GB50017-2003的公式5.1.6";
            // Minimum shear is A·f/85·√(fy/235). For example, A=10000 mm², f=215 and fy=235 give
            // 10000·215/85·1 ≈ 25294 N, or about 25.29 kN.
            double x_Vmin = ((pSec.sec_Ret.o_Area * f) / 85.0) * Math.Sqrt(fy / 235.0);
            doc_out = doc_out + "\r" + "8" + "V=#Af/85#ROOT(SUB(f,y)/235);5.1.6";
            // In simple mode the substituted-value formula line is left out and only the result
            // line follows.
            if (!is_simple)
            {
                doc_out = doc_out + "\r" + "8" + "V=#" + ftostr(pSec.sec_Ret.o_Area) + "*" + ftostr(f) + "/85*ROOT(" + ftostr(fy) + "/235)#=#" + ftostr(x_Vmin) + "#N;";
            }
            doc_out = doc_out + "\r" + "8" + "V=#" + ftostr(x_Vmin) + "N;";
            // The larger of the input shear and the minimum is kept. An input of 20 kN against a
            // 25.29 kN minimum becomes 25.29 kN.
            if (x_V < x_Vmin)
            {
                x_V = x_Vmin;
                doc_out = doc_out + "\r" + "4" + "输入剪力小于公式5.1.6中值,因此取计算剪力V：" + ftostr_s(x_V / 1000.0) + "kN";
            }
            else
            {
                doc_out = doc_out + "\r" + "4" + "输入剪力大于公式5.1.6中值,因此取计算剪力V：" + ftostr_s(x_V / 1000.0) + "kN";
            }
            // Per-plate shear is V·(lx+b)/2/m_xs and the end moment is V·(lx+b)/4. For V=30000 N,
            // lx=400, b=200 and m_xs=300, this gives 30000 N and 4.5e6 N·mm (4.5 kN·m). A zero
            // m_xs would divide by zero.
            double x_Vt = (x_V * (lx + b)) / 2.0 / m_xs;
            double x_Mt = (x_V * (lx + b)) / 4.0;
            if (pSec.OriData.CombingMode == "三肢格构式")
            {
                // At 90° or 270° the cosine is zero, so the three-limb adjustment is skipped there
                // and the plain values stay in x_Vt and x_Mt.
                if ((bd.angel != 90.0) && (bd.angel != 270.0))
                {
                    doc_out = doc_out + "\r" + "4" + "三肢柱与Y轴的成夹角缀材面，首先考虑沿Y向剪力的影响N=N/cos(θ)";
                    // The shear and moment are divided by cos θ. At 30° (cos 0.866), 30000 N
                    // becomes about 34641 N.
                    x_Vt = x_Vt / Math.Cos((bd.angel * Math.PI) / 180.0);
                    x_Mt = x_Mt / Math.Cos((bd.angel * Math.PI) / 180.0);
                    doc_out = doc_out + "\r" + "4" + "每片缀板承受剪力=" + ftostr_s(x_Vt / 1000.0) + "kN";
                    doc_out = doc_out + "\r" + "4" + "缀板与肢件连接处弯矩=" + ftostr_s(x_Mt / 1000000.0) + "kN.m";
                    // The Y-direction shear gets the same code minimum as the X shear. One third
                    // of it goes to this plate plane and is added after division by sin θ (0.5 at
                    // 30°, which doubles that share).
                    double y_Vshare = y_V;
                    if (y_Vshare < ((pSec.sec_Ret.o_Area * f) / 85.0) * Math.Sqrt(fy / 235.0))
                    {
                        y_Vshare = ((pSec.sec_Ret.o_Area * f) / 85.0) * Math.Sqrt(fy / 235.0);
                    }
                    y_Vshare /= 3.0;
                    x_Vt += ((y_Vshare * ly) / 2.0) / m_ys / Math.Sin((bd.angel * Math.PI) / 180.0);
                    x_Mt += ((y_Vshare * ly) / 4.0) / Math.Sin((bd.angel * Math.PI) / 180.0);
                    doc_out = doc_out + "\r" + "4" + "再考虑沿X向剪力的影响，假定X向剪力作用在形心处，那么进而假定两个与Y轴的成夹角缀材面承担X向剪力的1/3，";
                    doc_out = doc_out + "再与Y向剪力影响进行叠加得";
                    doc_out = doc_out + "\r" + "5" + "每片缀板承受剪力最终=" + ftostr_s(x_Vt / 1000.0) + "kN";
                    doc_out = doc_out + "\r" + "5" + "缀板与肢件连接处弯矩最终=" + ftostr_s(x_Mt / 1000000.0) + "kN.m";
                }
            }
            else
            {
                doc_out = doc_out + "\r" + "5" + "每片缀板承受剪力=" + ftostr_s(x_Vt / 1000.0) + "kN";
                doc_out = doc_out + "\r" + "5" + "缀板与肢件连接处弯矩=" + ftostr_s(x_Mt / 1000000.0) + "kN.m";
            }
            // The per-plate shear and moment are saved before the checks, so they survive a later
            // early return.
            res.x_Vt = x_Vt;
            res.x_Mt = x_Mt;
            doc_out = doc_out + "\r" + "3" + "绕X轴缀板线刚度检查";
            // Board linear stiffness is Ix / board length aa. The limb value is the largest Iy0 /
            // (lx+b) over the limbs that exist, so the ratio is taken against the stiffest limb.
            double x_board_ir = bd.x_sec.sec_Ret.o_Ix / bd.x_aa;
            double x_limb_ir = 0.0;
            x_limb_ir = pSec.result_UL.o_Iy0 / (lx + b);
            if ((pSec.result_DL.o_Iy0 / (lx + b)) > x_limb_ir)
            {
                x_limb_ir = pSec.result_DL.o_Iy0 / (lx + b);
            }
            if (((pSec.result_UR != null) && ((pSec.result_UR.o_Iy0 / (lx + b)) > x_limb_ir)))
            {
                x_limb_ir = pSec.result_UR.o_Iy0 / (lx + b);
            }
            if (((pSec.result_DR != null) && ((pSec.result_DR.o_Iy0 / (lx + b)) > x_limb_ir)))
            {
                x_limb_ir = pSec.result_DR.o_Iy0 / (lx + b);
            }
            // The ratio counts two boards. With board Ix 2e7 and aa 300 (66667 each, 133333
            // together) against a limb at 1.2e7/600 = 20000, the ratio is 6.67, which passes the
            // threshold of 6.
            double x_ratio = (x_board_ir * 2.0) / x_limb_ir;
            doc_out = doc_out + "\r" + "4" + "缀板线刚度之和为：" + ftostr_s(x_board_ir * 2.0) + ",较大分肢线刚度为：" + ftostr_s(x_limb_ir);
            doc_out = doc_out + "\r" + "5" + "缀板的线刚度与较大分肢的线刚度之比=" + ftostr_s(x_ratio);
            if (x_ratio < 6.0)
            {
                doc_out = doc_out + "\r" + "6" + "不满足《钢结构设计规范 》GB50017-2003的8.4.1条的要求！";
            }

            doc_out = doc_out + "\r" + "3" + "绕X轴缀板计算";
            x_rx = 1.0;
            // The stronger axis of the board section is used: the larger of Ix and Iy, and the
            // section modulus (Wx1 or Wy1) that belongs to that same axis.
            double x_Ix = (bd.x_sec.sec_Ret.o_Ix > bd.x_sec.sec_Ret.o_Iy) ? bd.x_sec.sec_Ret.o_Ix : bd.x_sec.sec_Ret.o_Iy;
            double x_Wx = (bd.x_sec.sec_Ret.o_Ix > bd.x_sec.sec_Ret.o_Iy) ? bd.x_sec.sec_Ret.o_Wx1 : bd.x_sec.sec_Ret.o_Wy1;
            // res.x_V_f holds the mean stress V/A. The 1.5 factor for peak shear is applied only
            // in the ratio against fv.
            res.x_V_f = x_Vt / bd.x_sec.sec_Ret.o_Area;
            res.x_fv = (1.5 * res.x_V_f) / fv;
            doc_out = doc_out + "\r" + "4" + "根据公式τ=1.5V/A，得截面剪应力τ=" + ftostr_s(res.x_V_f) + "Mpa";
            doc_out = doc_out + "\r" + "5" + "应力比=" + ftostr_s(res.x_fv);
            if (res.x_fv > 1.0)
            {
                doc_out = doc_out + "\r" + "a" + "抗剪强度不满足！！！";
            }
            double x_i = 0.0;
            // Radius of gyration is √(I/A) and slenderness is aa/i. The limit 120·√(235/fy) is 120
            // for fy 235 and about 99.0 for fy 345.
            x_i = Math.Sqrt(x_Ix / bd.x_sec.sec_Ret.o_Area);
            double x_la = x_aa / x_i;
            res.x_la = x_la;
            res.x_i = x_i;
            doc_out = doc_out + "\r" + "5" + "长细比=" + ftostr_s(x_la);
            if (x_la > (120.0 * Math.Sqrt(235.0 / board_fy)))
            {
                doc_out = doc_out + "\r" + "6" + "长细比不满足！允许值为：" + ftostr_s(120.0 * Math.Sqrt(235.0 / board_fy));
            }
            else
            {
                doc_out = doc_out + "\r" + "5" + "长细比满足！";
            }
            string err_info = "";
            doc_out = doc_out + err_info;
            res.x_Ix = x_Ix;
            res.x_Wx = x_Wx;
            res.x_rx = x_rx;
            res.x_Qx = x_Qx;
            res.x_Eir = x_ratio;
            // Bending stress is |M|/(γx·W), with γx fixed at 1.0 here. Its ratio against board_f
            // is saved in res.x_f.
            double x_Bend_f = Math.Abs(x_Mt) / x_rx / x_Wx;
            res.x_Bend_f = x_Bend_f;
            res.x_f = x_Bend_f / board_f;
            doc_out = doc_out + "\r" + "4" + "根据《钢结构设计规范 》GB50017-2003的公式4.1.1计算抗弯强度";
            doc_out = doc_out + "\r" + "8" + "SUB(M,x)/(SUB(γ,x)#SUB(W,nx))#≤f;4.1.4";
            if (!is_simple)
            {
                doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(Math.Abs(x_Mt)) + "/(" + ftostr(x_rx) + "*" + ftostr(x_Wx) + ");";
            }
            doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(x_Bend_f) + "Mpa;";
            doc_out = doc_out + "\r" + "4" + "抗弯强度应力值=" + ftostr_s(x_Bend_f);
            doc_out = doc_out + "\r" + "5" + "抗弯强度应力比=" + ftostr_s(res.x_f);

            if (res.x_f > 1.0)
            {
                doc_out = doc_out + "\r" + "a" + "抗弯强度不满足！！！";
            }
            doc_out = doc_out + "\r" + "4" + "根据《钢结构设计规范 》GB50017-2003的公式4.2.2进行整体稳定验算";
            doc_out = doc_out + "\r" + "8" + "SUB(M,x)/(SUB(φ,b)#SUB(W,x))#≤f;4.1.4";
            // GetQbx returns the stability coefficient through x_Qx. On failure its message is
            // appended and the report is stored before returning false, so later fields such as
            // x_Stab_f stay unset.
            if (!GetQbx(Math.Abs(x_Mt), bd.mat, bd.x_sec, x_la, x_aa, 0, 0, false, 0.0, false, is_simple, out x_Qx, out err_info, out res.errorInfo, 0))
            {
                doc_out = doc_out + err_info;
                res.doc_out = doc_out;
                return false;
            }
            // Stability stress is M/(φb·W). It uses the signed moment, while the printed formula
            // line uses |M|.
            double x_stab_stress = x_Mt / x_Qx / x_Wx;
            res.x_Stab_f = x_stab_stress;
            if (!is_simple)
            {
                doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(Math.Abs(x_Mt)) + "/(" + ftostr(x_Qx) + "*" + ftostr(x_Wx) + ");";
            }
            doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(x_stab_stress) + "Mpa;";
            doc_out = doc_out + "\r" + "4" + "整体稳定应力值=" + ftostr_s(x_stab_stress);
            doc_out = doc_out + "\r" + "5" + "整体稳定应力比=" + ftostr(x_stab_stress / board_f);
            if ((x_stab_stress / board_f) > 1.0)
            {
                doc_out = doc_out + "\r" + "a" + "整体稳定验算不满足！！！";
            }
            // The Y-axis pass runs only for three-limb and four-limb columns and repeats the X
            // steps with the Y board section and Y geometry.
            if ((pSec.OriData.CombingMode == "三肢格构式") || (pSec.OriData.CombingMode == "四肢格构式"))
            {
                // Board strengths are reloaded for the Y board section's thickest plate, because
                // it can differ from the X board.
                matF2 = new steelStruc.matF(bd.mat, bd.y_sec.sec_Add.o_tMax);
                board_f = matF2.Mat_f;
                board_fy = matF2.Mat_fy;
                fv = matF2.Mat_fv;
                doc_out = doc_out + "\r" + "2" + "绕Y轴缀板计算";
                doc_out = doc_out + "\r" + "c" + "绕Y轴缀板输入参数";
                // x_rx and x_Qx are reused as working variables for the Y pass, so they are reset
                // first.
                x_rx = 1.0;
                x_Qx = 0.0;
                y_V = bd.y_V;
                ly = bd.ly;
                m_ys = bd.m_ys;
                y_b = bd.y_b;
                y_aa = bd.y_aa;
                switch (bd.mat)
                {
                    case 1:
                        doc_out = doc_out + "\r" + "4" + "材料：Q235";
                        break;

                    case 2:
                        doc_out = doc_out + "\r" + "4" + "材料：Q345";
                        break;

                    case 3:
                        doc_out = doc_out + "\r" + "4" + "材料：Q390";
                        break;

                    case 4:
                        doc_out = doc_out + "\r" + "4" + "材料：Q420";
                        break;
                }

                doc_out = doc_out + "\r" + "4" + "缀板规格：" + bd.y_sec.OriData.Sec_Name;
                doc_out = doc_out + "\r" + "4" + "相邻缀板的净距离或相邻缀板边缘螺栓距离：" + ftostr_s(ly / 1000.0) + "m";
                doc_out = doc_out + "\r" + "4" + "缀板宽度：" + ftostr_s(y_b) + "mm";
                doc_out = doc_out + "\r" + "4" + "缀板中心距：" + ftostr_s(y_b + ly) + "mm";
                doc_out = doc_out + "\r" + "4" + "分肢形心轴距离：" + ftostr_s(m_ys / 1000.0) + "m";
                doc_out = doc_out + "\r" + "4" + "缀板长度：" + ftostr_s(y_aa / 1000.0) + "m";
                if (pSec.OriData.CombingMode == "三肢格构式")
                {
                    doc_out = doc_out + "\r" + "4" + "缀材面与Y轴的夹角θ：" + ftostr_s(bd.angel) + "度";
                }
                doc_out = doc_out + "\r" + "4" + "输入剪力：" + ftostr_s(y_V / 1000.0) + "kN";
                doc_out = doc_out + "\r" + "4" + "缀件受柱截面水平剪力，不应小于《钢结构设计规范 》GB50017-2003的公式5.1.6";
                // The Y-axis minimum shear uses the same column area and column strengths as the X
                // pass, so both minimums are equal.
                double y_Vmin = ((pSec.sec_Ret.o_Area * f) / 85.0) * Math.Sqrt(fy / 235.0);
                doc_out = doc_out + "\r" + "8" + "V=#Af/85#ROOT(SUB(f,y)/235);5.1.6";
                if (!is_simple)
                {
                    doc_out = doc_out + "\r" + "8" + "V=#" + ftostr(pSec.sec_Ret.o_Area) + "*" + ftostr(f) + "/85*ROOT(" + ftostr(fy) + "/235);";
                }
                doc_out = doc_out + "\r" + "8" + "V=#" + ftostr(y_Vmin) + "N;";

                if (y_V < y_Vmin)
                {
                    y_V = y_Vmin;
                    doc_out = doc_out + "\r" + "4" + "输入剪力小于公式5.1.6中值,因此取计算剪力V：" + ftostr_s(y_V / 1000.0) + "kN";
                }
                else
                {
                    doc_out = doc_out + "\r" + "4" + "输入剪力大于公式5.1.6中值,因此取计算剪力V：" + ftostr_s(y_V / 1000.0) + "kN";
                }
                // These are the same per-plate formulas as the X pass, using ly, y_b and m_ys.
                double y_Vt = (y_V * (ly + y_b)) / 2.0 / m_ys;
                double y_Mt = (y_V * (ly + y_b)) / 4.0;
                if (pSec.OriData.CombingMode == "三肢格构式")
                {
                    doc_out = doc_out + "\r" + "4" + "三肢柱考虑沿X向剪力的影响，假定X向剪力作用在形心处，那么平行于X轴的缀材面承担X向剪力的2/3，这里计算该缀材面";
                    // For three-limb columns this plate plane takes 2/3 of the shear, and the code
                    // multiplies by 2·2/3 = 4/3. A per-plate shear of 30000 N becomes 40000 N.
                    y_Vt = y_Vt * 2.0 * 2.0 / 3.0;
                    y_Mt = y_Mt * 2.0 * 2.0 / 3.0;
                    doc_out = doc_out + "\r" + "5" + "每片缀板承受剪力最终=" + ftostr_s(y_Vt / 1000.0) + "kN";
                    doc_out = doc_out + "\r" + "5" + "缀板与肢件连接处弯矩最终=" + ftostr_s(y_Mt / 1000000.0) + "kN.m";
                }
                else
                {
                    doc_out = doc_out + "\r" + "5" + "每片缀板承受剪力=" + ftostr_s(y_Vt / 1000.0) + "kN";
                    doc_out = doc_out + "\r" + "5" + "缀板与肢件连接处弯矩=" + ftostr_s(y_Mt / 1000000.0) + "kN.m";
                }
                res.y_Vt = y_Vt;
                res.y_Mt = y_Mt;
                doc_out = doc_out + "\r" + "3" + "绕Y轴缀板线刚度检查";
                // The limb stiffness again takes the maximum Iy0 over the existing limbs, now
                // divided by y_b + ly.
                double y_board_ir = bd.y_sec.sec_Ret.o_Ix / bd.y_aa;
                double y_limb_ir = 0.0;
                y_limb_ir = pSec.result_UL.o_Iy0 / (y_b + bd.ly);
                if ((pSec.result_DL.o_Iy0 / (y_b + bd.ly)) > y_limb_ir)
                {
                    y_limb_ir = pSec.result_DL.o_Iy0 / (y_b + bd.ly);
                }
                if (((pSec.result_UR != null) && ((pSec.result_UR.o_Iy0 / (y_b + bd.ly)) > y_limb_ir)))
                {
                    y_limb_ir = pSec.result_UR.o_Iy0 / (y_b + bd.ly);
                }
                if (((pSec.result_DR != null) && ((pSec.result_DR.o_Iy0 / (y_b + bd.ly)) > y_limb_ir)))
                {
                    y_limb_ir = pSec.result_DR.o_Iy0 / (y_b + bd.ly);
                }
                double y_ratio = (y_board_ir * 2.0) / y_limb_ir;
                doc_out = doc_out + "\r" + "4" + "缀板线刚度之和为：" + ftostr_s(y_board_ir * 2.0) + ",较大分肢线刚度为：" + ftostr_s(y_limb_ir);
                doc_out = doc_out + "\r" + "5" + "缀板的线刚度与较大分肢的线刚度之比=" + ftostr_s(y_ratio);
                if (y_ratio < 6.0)
                {
                    doc_out = doc_out + "\r" + "6" + "不满足《钢结构设计规范 》GB50017-2003的8.4.1条的要求！";
                }

                doc_out = doc_out + "\r" + "3" + "绕Y轴缀板计算";
                x_rx = 1.0;
                double y_Ix = (bd.y_sec.sec_Ret.o_Ix > bd.y_sec.sec_Ret.o_Iy) ? bd.y_sec.sec_Ret.o_Ix : bd.y_sec.sec_Ret.o_Iy;
                double y_Wx = (bd.y_sec.sec_Ret.o_Ix > bd.y_sec.sec_Ret.o_Iy) ? bd.y_sec.sec_Ret.o_Wx1 : bd.y_sec.sec_Ret.o_Wy1;
                // res.y_V_f is the mean stress V/A, and the 1.5 peak factor appears only in y_fv.
                res.y_V_f = y_Vt / bd.y_sec.sec_Ret.o_Area;
                res.y_fv = (1.5 * res.y_V_f) / fv;
                doc_out = doc_out + "\r" + "4" + "根据公式τ=1.5V/A，得截面剪应力τ=" + ftostr_s(res.y_V_f) + "Mpa";
                doc_out = doc_out + "\r" + "5" + "应力比=" + ftostr_s(res.y_fv);
                if (res.y_fv > 1.0)
                {
                    doc_out = doc_out + "\r" + "a" + "抗剪强度不满足！！！";
                }
                double y_i = 0.0;
                // The slenderness limit uses the reloaded Y board yield strength.
                y_i = Math.Sqrt(y_Ix / bd.y_sec.sec_Ret.o_Area);
                double y_la = y_aa / y_i;
                res.y_la = y_la;
                res.y_i = y_i;
                doc_out = doc_out + "\r" + "5" + "长细比=" + ftostr_s(y_la);
                if (y_la > (120.0 * Math.Sqrt(235.0 / board_fy)))
                {
                    doc_out = doc_out + "\r" + "a" + "长细比不满足！！！允许值：" + ftostr_s(120.0 * Math.Sqrt(235.0 / board_fy));
                }
                else
                {
                    doc_out = doc_out + "\r" + "5" + "长细比满足！";
                }
                string y_err_info = "";
                doc_out = doc_out + y_err_info;
                res.y_Ix = y_Ix;
                res.y_Wx = y_Wx;
                res.y_rx = x_rx;
                res.y_Qx = x_Qx;
                res.y_Eir = y_ratio;
                // Bending stress uses the same γx = 1.0 that was held in x_rx.
                double y_Bend_f = Math.Abs(y_Mt) / x_rx / y_Wx;
                res.y_Bend_f = y_Bend_f;
                res.y_f = y_Bend_f / board_f;
                doc_out = doc_out + "\r" + "4" + "根据《钢结构设计规范 》GB50017-2003的公式4.1.1计算抗弯强度";
                doc_out = doc_out + "\r" + "8" + "SUB(M,x)/(SUB(γ,x)#SUB(W,nx))#≤f;4.1.4";
                if (!is_simple)
                {
                    doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(Math.Abs(y_Mt)) + "/(" + ftostr(x_rx) + "*" + ftostr(y_Wx) + ");";
                }
                doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(y_Bend_f) + "Mpa;";
                doc_out = doc_out + "\r" + "4" + "抗弯强度应力值=" + ftostr_s(y_Bend_f);
                doc_out = doc_out + "\r" + "5" + "抗弯强度应力比=" + ftostr_s(res.y_f);
                if (res.y_f > 1.0)
                {
                    doc_out = doc_out + "\r" + "a" + "抗弯强度不满足！！！";
                }
                doc_out = doc_out + "\r" + "4" + "根据《钢结构设计规范 》GB50017-2003的公式4.2.2进行整体稳定验算";
                doc_out = doc_out + "\r" + "8" + "SUB(M,x)/(SUB(φ,b)#SUB(W,x))#≤f;4.1.4";
                // φb for the Y board comes back in the reused x_Qx. A failure stores the report
                // and returns false.
                if (!GetQbx(Math.Abs(y_Mt), bd.mat, bd.y_sec, y_la, y_aa, 0, 0, false, 0.0, false, is_simple, out x_Qx, out y_err_info, out res.errorInfo, 0))
                {
                    doc_out = doc_out + y_err_info;
                    res.doc_out = doc_out;
                    flag = false;
                    return flag;
                }
                double y_stab_stress = y_Mt / x_Qx / y_Wx;
                res.y_Stab_f = y_stab_stress;
                if (!is_simple)
                {
                    doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(Math.Abs(y_Mt)) + "/(" + ftostr(x_Qx) + "*" + ftostr(y_Wx) + ");";
                }
                doc_out = doc_out + "\r" + "8" + "σ=#" + ftostr(y_stab_stress) + "Mpa;";
                doc_out = doc_out + "\r" + "4" + "整体稳定应力值=" + ftostr(y_stab_stress);
                doc_out = doc_out + "\r" + "5" + "整体稳定应力比=" + ftostr(y_stab_stress / board_f);
                if ((y_stab_stress / board_f) > 1.0)
                {
                    doc_out = doc_out + "\r" + "a" + "整体稳定验算不满足！！！";
                }
            }
            // The full report is stored only on this path or the two early returns, so res.doc_out
            // always holds the text up to the point where the method stopped.
            res.doc_out = doc_out;
            flag = true;
            return flag;
        }

        /// <summary>
        /// Returns the axial-compression stability factor φ for slenderness ltr and yield strength
        /// fy. type 0–3 selects one of four coefficient sets, and any other type returns -1.
        /// </summary>
        public static double GetAxlespressStabCo(double ltr, double fy, int type)
        {
            // Normalized slenderness is λ/π·√(fy/E) with E = 206000 MPa. λ=100 and fy=235 give
            // about 1.075.
            double lambda_n = (ltr / Math.PI) * Math.Sqrt(fy / 206000.0);
            double alpha1;
            double alpha2;
            double alpha3;
            double phi;
            switch (type)
            {
                case 0:
                    alpha1 = 0.41;
                    alpha2 = 0.986;
                    alpha3 = 0.152;
                    break;

                case 1:
                    alpha1 = 0.65;
                    alpha2 = 0.965;
                    alpha3 = 0.3;
                    break;

                // Types 2 and 3 switch α2 and α3 at a normalized slenderness of 1.05. Types 0 and
                // 1 use a single set.
                case 2:
                    alpha1 = 0.73;
                    if (lambda_n <= 1.05)
                    {
                        alpha2 = 0.906;
                        alpha3 = 0.595;
                    }
                    else
                    {
                        alpha2 = 1.216;
                        alpha3 = 0.302;
                    }
                    break;

                case 3:
                    alpha1 = 1.35;
                    if (lambda_n <= 1.05)
                    {
                        alpha2 = 0.868;
                        alpha3 = 0.915;
                    }
                    else
                    {
                        alpha2 = 1.375;
                        alpha3 = 0.432;
                    }
                    break;

                default:
                    return -1.0;
            }
            // At low slenderness (≤ 0.215) φ = 1 − α1·λn², so λn=0 gives 1.0. This branch also
            // avoids dividing by λn² in the general formula.
            if (lambda_n <= 0.215)
            {
                phi = 1.0 - (alpha1 * Math.Pow(lambda_n, 2.0));
            }
            else
            {
                // The general branch is φ = (A − √(A² − 4λn²)) / (2λn²) with A = α2 + α3·λn + λn².
                // For type 1 with λn ≈ 1.075, A ≈ 2.443 and φ ≈ (2.443 − 1.160)/2.312 ≈ 0.555.
                phi = ((alpha2 + (alpha3 * lambda_n) + Math.Pow(lambda_n, 2.0)) - Math.Sqrt(Math.Pow(alpha2 + (alpha3 * lambda_n) + Math.Pow(lambda_n, 2.0), 2.0) - (4.0 * Math.Pow(lambda_n, 2.0)))) / (2.0 * Math.Pow(lambda_n, 2.0));
            }
            return phi;
        }
    }
}
