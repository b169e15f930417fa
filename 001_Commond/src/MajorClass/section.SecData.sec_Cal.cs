/*
 * Computes the geometric and supplementary properties of a steel section assembled from
 * sub-sections, for the whole section and for up to four branch groups. sec_Cal turns each
 * sub-section list into rectangles, tubes and fillet or taper corrections in section coordinates
 * (Els, Local). Props then integrates area, moments, principal values and elastic and plastic
 * moduli. Adds derives plate ratios, thicknesses and edge check points with their factors. Cut,
 * which gives the area and first moment beyond a line, is shared by Props, Wp and S0. sec_Cal
 * writes sec_Ret, sec_Add and the branch result fields, and needs OriData and the sub-section
 * lists filled first.
 */
using System.Xml;
using System.Windows;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Commond.MajorClass
{
    public partial class section
    {
        public interface IFormedSecData
        {
            int Sec_Type { get; set; }

            string Type_Name { get; set; }

            string Name { get; set; }

            int Pare_Num { get; set; }

            IFormedSecData selfCopy();

            SecOriData outOriData();

            string xmlData();
            void xmlData(ref XmlWriter writer);
        }

        public partial class SecData
        {
            // 计算单元: k=0 板件(矩形, 中心x,y, 宽w, 高h); k=1 圆管(外径w=h, 壁厚t);
            // k=2 轧制型钢的根部圆角和翼缘斜度(小矩形, neg为扣除, 只计面积和惯性矩)
            private struct El { public double x, y, w, h, t; public int k; public bool neg; }
            /// <summary>
            /// Length tolerance used for touching edges, interval contact, mirror matching, the
            /// side a check point lies on and point-on-boundary tests.
            /// </summary>
            private const double eps = 0.01;

            /// <summary>
            /// 截面计算: 由sec_Comp排好的子截面(sec_Sub及各分肢subUL等)求全截面及各分肢的几何特性和附加特性。
            /// 子截面的插入转角只取90°的整数倍(sec_Comp中均如此)。
            /// </summary>
            public void sec_Cal()
            {
                // A null sub-section list gives an empty element list, so Props returns null and
                // that branch result stays null.
                List<El> all = Els(sec_Sub), ul = Els(subUL), ur = Els(subUR), dl = Els(subDL), dr = Els(subDR);
                int ty = OriData.Sec_Type;
                // 闭口截面(圆管、方管、矩形管、箱形、双板两圆管、闭口双C、闭口双槽钢)
                bool closed = ty == 6 || ty == 9 || ty == 10 || ty == 101 || ty == 103 || ty == 106 || ty == 107 || ty == 110;
                // sec_Ret must exist before Adds, which reads its centroid and extreme
                // coordinates. Branch groups are always treated as open sections.
                sec_Ret = Props(all);
                sec_Add = Adds(all, sec_Ret, closed);
                result_UL = Props(ul); result_UR = Props(ur); result_DL = Props(dl); result_DR = Props(dr);
                add_UL = Adds(ul, result_UL, false); add_UR = Adds(ur, result_UR, false); add_DL = Adds(dl, result_DL, false); add_DR = Adds(dr, result_DR, false);
                double cx = sec_Ret.o_CntX, cy = sec_Ret.o_CntY;
                // 附加计算点处的面积矩和抵抗矩(点在截面边缘或中和轴上时记为1e99)
                if (OriData.AnoCal_Num > 0)
                {
                    // The lists are rebuilt on every call, with one entry per point in anoCal_P,
                    // in order. W uses a fixed 1-unit band around the centroid line, not eps.
                    // Example: Ix=1e8 and p.Y-cy=200 give Wx0=5e5; points below the centroid give
                    // a negative value.
                    sec_Ret.Sx0 = new ArrayList(); sec_Ret.Sy0 = new ArrayList(); sec_Ret.Wx0 = new ArrayList(); sec_Ret.Wy0 = new ArrayList();
                    foreach (Point p in OriData.anoCal_P)
                    {
                        sec_Ret.Sx0.Add(S0(all, p.Y, cy, sec_Ret.o_MinY, sec_Ret.o_MaxY, false));
                        sec_Ret.Sy0.Add(S0(all, p.X, cx, sec_Ret.o_MinX, sec_Ret.o_MaxX, true));
                        sec_Ret.Wx0.Add(Math.Abs(p.Y - cy) < 1 ? 1e99 : sec_Ret.o_Ix / (p.Y - cy));
                        sec_Ret.Wy0.Add(Math.Abs(cx - p.X) < 1 ? 1e99 : sec_Ret.o_Iy / (cx - p.X));
                    }
                }
                // 格构式: 分肢形心至截面形心的距离, 分肢最小回转半径; 对虚轴的塑性发展系数取1.0
                if (OriData.CombingMode.Contains("格构"))
                {
                    // The smallest minor-principal radius over the branches that exist. If no
                    // branch exists, it stays double.MaxValue.
                    double i0 = double.MaxValue;
                    foreach (SecResult q in new[] { result_UL, result_UR, result_DL, result_DR })
                        if (q != null) i0 = Math.Min(i0, Math.Sqrt(q.o_Iy0 / q.o_Area));
                    sec_Add.o_i0 = i0;
                    // Offsets are signed distances from the section centroid. UL supplies both the
                    // upper and the left offset, DL the lower one, UR the right one; DR is not
                    // used here.
                    if (result_UL != null) { sec_Add.o_Y0u = result_UL.o_CntY - cy; sec_Add.o_X0l = cx - result_UL.o_CntX; }
                    if (result_DL != null) sec_Add.o_Y0d = cy - result_DL.o_CntY;
                    if (result_UR != null) sec_Add.o_X0r = result_UR.o_CntX - cx;
                    // This overrides the top and bottom γ that Adds derived from the sides. Left
                    // and right are also set to 1.0 unless the mode starts with "双".
                    sec_Add.o_Rxu = sec_Add.o_Rxd = 1.0;
                    if (!OriData.CombingMode.StartsWith("双")) sec_Add.o_Ryl = sec_Add.o_Ryr = 1.0;
                }
                // 对称性: 0双轴对称, 1仅对Y轴对称, 2仅对X轴对称, 3无对称轴
                bool sy = Mir(all, cx, true), sx = Mir(all, cy, false);
                // sy means each element has a mirror partner about the vertical line x=cx, and sx
                // about y=cy.
                sec_Add.o_sym = sy && sx ? 0 : sy ? 1 : sx ? 2 : 3;
                // 闭口截面0(截面影响系数η取0.7), 其他1
                sec_Add.o_cyl = closed ? 0 : 1;
                // 轴心受压构件的截面分类(GB50017-2003表5.1.2-1), 0~3为a~d类
                int ax = 1, ay = 1;
                // The first matching case wins; otherwise both axes stay at class 1. Example for
                // types 4/7: width 200 and height 300 give 200 ≤ 240, so ax=0. The case for
                // 101/103 reads ratios that Adds has already filled.
                if (ty == 6) ax = ay = 0;
                else if ((ty == 4 || ty == 7) && (sec_Ret.o_MaxX - sec_Ret.o_MinX) <= 0.8 * (sec_Ret.o_MaxY - sec_Ret.o_MinY)) ax = 0;
                else if (ty == 13) ay = 2;
                else if ((ty == 101 || ty == 103) && Math.Max(sec_Add.o_b_t0, sec_Add.o_h_tx) <= 20) ax = ay = 2;
                sec_Add.o_cla_Axi_X = ax; sec_Add.o_cla_Axi_Y = ay;
            }

            // 子截面列表 -> 截面坐标中的单元
            private static List<El> Els(ArrayList subs)
            {
                List<El> r = new List<El>();
                if (subs == null) return r;
                foreach (SubSecData s in subs)
                {
                    // Rounding cos and sin to -1, 0 or 1 makes the rotation exact for multiples of
                    // 90°. Example: Ang0=π/2 gives c=0 and n=1, so local (x,y) maps to (P0.X−y,
                    // P0.Y+x), and w and h swap.
                    double c = Math.Round(Math.Cos(s.Ang0)), n = Math.Round(Math.Sin(s.Ang0));
                    foreach (El e in Local(s.formedSec))
                        r.Add(new El { x = s.P0.X + c * e.x - n * e.y, y = s.P0.Y + n * e.x + c * e.y, w = Math.Abs(c) * e.w + Math.Abs(n) * e.h, h = Math.Abs(n) * e.w + Math.Abs(c) * e.h, t = e.t, k = e.k, neg = e.neg });
                }
                return r;
            }

            // 型钢在自身坐标中的单元(插入点即自身原点): 钢板、方管、矩形管、工字钢、圆管以形心为原点;
            // 角钢以肢背交点为原点, 两肢沿+x(肢宽b)和+y(不等边角钢的长肢bb); 槽钢、C型钢以腹板背面中点为原点, 翼缘朝+x;
            // H型钢、焊接H型钢(下翼缘b2)、T型钢以底面中点为原点; Z型钢以腹板中心为原点。
            // 轧制型钢按平均翼缘厚度取矩形, 根部圆角按GB/T 706的面积公式计入, 工字钢(1:6)和槽钢(1:10)的翼缘斜度以两个三角形增减。
            private static List<El> Local(IFormedSecData f)
            {
                // A shape type not matched below contributes no elements.
                List<El> r = new List<El>();
                const double g = 0.2234, q = 1 - Math.PI / 4;   // 圆角面积形心至两边的距离/r, 直角圆角面积/r²
                // P drops plates with a non-positive size, so a missing flange (T section,
                // b2=t2=0) or a zero lip vanishes. L adds k=2 correction squares that count only
                // toward area and inertia; neg makes them subtract.
                void P(double x, double y, double w, double h) { if (w > 0 && h > 0) r.Add(new El { x = x, y = y, w = w, h = h }); }
                void L(double x, double y, double w, double h, bool neg) { if (w * h > 0) r.Add(new El { x = x, y = y, w = w, h = h, k = 2, neg = neg }); }
                // 翼缘斜度: 外伸宽c的翼缘(外表面在yo, 向内为sy)自根部xr向外(sx)变薄, 坡度1:sl, 平均厚t
                void Slope(double xr, double sx, double yo, double sy, double c, double t, double sl)
                {
                    // dl is the thickness change over half the outstand at slope 1:sl. Each
                    // triangle (legs c/2 and dl) becomes a c/2×dl/2 rectangle of equal area,
                    // placed at its centroid. Example: c=60, sl=6 gives dl=5 and two 75-area
                    // corrections at 10 and 50 from the root.
                    double dl = c / 2 / sl;
                    L(xr + sx * c / 6, yo + sy * (t + dl / 3), c / 2, dl / 2, false);
                    L(xr + sx * 5 * c / 6, yo + sy * (t - dl / 3), c / 2, dl / 2, true);
                }
                // 工字形: 底面在y0, 上翼缘b1×t1, 下翼缘b2×t2, 腹板厚tw, 每个根部圆角面积a
                void Ish(double y0, double h, double b1, double t1, double b2, double t2, double tw, double a, double rr)
                {
                    // Bottom flange, top flange, then the web between them, so the parts do not
                    // overlap. Each fillet is a square of side √a (area a), g·rr from the web face
                    // and the flange.
                    P(0, y0 + t2 / 2, b2, t2); P(0, y0 + h - t1 / 2, b1, t1); P(0, y0 + t2 + (h - t1 - t2) / 2, tw, h - t1 - t2);
                    for (int s = -1; s <= 1; s += 2)
                    {
                        L(s * (tw / 2 + g * rr), y0 + h - t1 - g * rr, Math.Sqrt(a), Math.Sqrt(a), false);
                        // Bottom fillets are added only when a bottom flange exists.
                        if (t2 > 0) L(s * (tw / 2 + g * rr), y0 + t2 + g * rr, Math.Sqrt(a), Math.Sqrt(a), false);
                    }
                }
                // 槽形: 腹板背面在x=0, 卷边高lip
                void Chan(double h, double b, double t, double tw, double a, double rr, double lip)
                {
                    // The web runs the full height at x=tw/2. Flanges span from tw to b; lips sit
                    // at the toes. With lip=0 the lip height is −t, so P skips it.
                    P(tw / 2, 0, tw, h);
                    for (int s = -1; s <= 1; s += 2)
                    {
                        P((b + tw) / 2, s * (h - t) / 2, b - tw, t);
                        P(b - t / 2, s * (h - lip - t) / 2, t, lip - t);
                        L(tw + g * rr, s * (h / 2 - t - g * rr), Math.Sqrt(a), Math.Sqrt(a), false);
                    }
                }
                void Box(double h, double b, double t)
                {
                    // Webs run full height; flanges fit between them with width b−2t, so corners
                    // are not counted twice.
                    for (int s = -1; s <= 1; s += 2) { P(s * (b - t) / 2, 0, t, h); P(0, s * (h - t) / 2, b - 2 * t, t); }
                }
                void Ang(double b, double bb, double t, double rr)
                {
                    // The first leg is the full b×t; the second stands on it with length bb−t.
                    // Max(0, …) keeps the fillet square's side real.
                    P(b / 2, t / 2, b, t); P(t / 2, (bb + t) / 2, t, bb - t); double a = Math.Sqrt(Math.Max(0, 0.215 * (rr * rr - 2 * t * t / 9))); L(t + g * rr, t + g * rr, a, a, false);
                }
                if (f is Formed_P p) P(0, 0, p.P_b, p.P_t);
                else if (f is Formed_DL dl) Ang(dl.DL_b, dl.DL_b, dl.DL_t, dl.DL_r);
                else if (f is Formed_BL bl) Ang(bl.BL_b, bl.BL_bb, bl.BL_t, bl.BL_r);
                else if (f is Formed_I i)
                {
                    // I-beams are centred on the origin, so the bottom face is at −h/2. The loops
                    // add taper corrections to both sides of both flanges.
                    Ish(-i.I_h / 2, i.I_h, i.I_b, i.I_t, i.I_b, i.I_t, i.I_tw, 0.615 * (i.I_r * i.I_r - i.I_r1 * i.I_r1) / 4, i.I_r);
                    for (int s = -1; s <= 1; s += 2)
                        for (int sy = -1; sy <= 1; sy += 2) Slope(s * i.I_tw / 2, s, -sy * i.I_h / 2, sy, (i.I_b - i.I_tw) / 2, i.I_t, 6);
                }
                else if (f is Formed_C c)
                {
                    // Tapers run from the web face outward over the outstand b−tw, on the top and
                    // bottom flanges.
                    Chan(c.C_h, c.C_b, c.C_t, c.C_tw, 0.349 * (c.C_r * c.C_r - c.C_r1 * c.C_r1) / 2, c.C_r, 0);
                    for (int sy = -1; sy <= 1; sy += 2) Slope(c.C_tw, 1, -sy * c.C_h / 2, sy, c.C_b - c.C_tw, c.C_t, 10);
                }
                else if (f is Formed_O o) r.Add(new El { w = o.O_d, h = o.O_d, t = o.O_t, k = 1 });
                else if (f is Formed_H hr) Ish(0, hr.H_h, hr.H_b, hr.H_t, hr.H_b, hr.H_t, hr.H_tw, q * hr.H_r * hr.H_r, hr.H_r);
                else if (f is Formed_T tt) Ish(0, tt.T_h, tt.T_b, tt.T_t, 0, 0, tt.T_tw, q * tt.T_r * tt.T_r, tt.T_r);
                else if (f is Formed_F ff) Box(ff.F_a, ff.F_a, ff.F_t);
                else if (f is Formed_J j) Box(j.J_a, j.J_b, j.J_t);
                else if (f is Formed_CB cb) Chan(cb.CB_h, cb.CB_b, cb.CB_t, cb.CB_t, 0, 0, cb.CB_a);
                else if (f is Formed_HH hh) Ish(0, hh.HH_h, hh.HH_b1, hh.HH_tf1, hh.HH_b2, hh.HH_tf2, hh.HH_tw, 0, 0);
                else if (f is Formed_ZB z)
                {
                    // Web centred on the origin. Flanges go in opposite directions (sign s) at the
                    // top and bottom, with a lip at each toe.
                    P(0, 0, z.ZB_t, z.ZB_h);
                    for (int s = -1; s <= 1; s += 2)
                    {
                        P(s * z.ZB_b / 2, s * (z.ZB_h - z.ZB_t) / 2, z.ZB_b - z.ZB_t, z.ZB_t);
                        P(s * (z.ZB_b - z.ZB_t), s * (z.ZB_h - z.ZB_a - z.ZB_t) / 2, z.ZB_t, z.ZB_a - z.ZB_t);
                    }
                }
                return r;
            }

            private static double Ar(El e)
            {
                // Tubes use the annulus area; neg rectangles return negative area. Example: d=100,
                // t=5 gives π/4·(10000−8100)≈1492.3.
                return e.k == 1 ? Math.PI / 4 * (e.w * e.w - (e.w - 2 * e.t) * (e.w - 2 * e.t)) : e.neg ? -e.w * e.h : e.w * e.h;
            }

            // 单元对自身形心轴的惯性矩(d为垂直于该轴的尺寸)
            private static double I0(El e, double d)
            {
                // Tubes use the annulus formula for either axis. For rectangles, d is h for Ix and
                // w for Iy, and the sign of Ar carries through.
                return e.k == 1 ? Math.PI / 64 * (Math.Pow(e.w, 4) - Math.Pow(e.w - 2 * e.t, 4)) : Ar(e) * d * d / 12;
            }

            // 一组单元的几何特性
            private static SecResult Props(List<El> es)
            {
                // Callers rely on null to mean an absent group (sec_Cal, Adds).
                if (es.Count == 0) return null;
                double A = 0, Mx = 0, My = 0, Ix = 0, Iy = 0, Ixy = 0, P = 0;
                double x0 = double.MaxValue, x1 = double.MinValue, y0 = double.MaxValue, y1 = double.MinValue;
                foreach (El e in es)
                {
                    double a = Ar(e);
                    A += a; Mx += a * e.x; My += a * e.y;
                    x0 = Math.Min(x0, e.x - e.w / 2); x1 = Math.Max(x1, e.x + e.w / 2);
                    y0 = Math.Min(y0, e.y - e.h / 2); y1 = Math.Max(y1, e.y + e.h / 2);
                }
                double cx = Mx / A, cy = My / A;
                foreach (El e in es)
                {
                    double a = Ar(e);
                    // Each element's own inertia plus the parallel-axis transfer to the group
                    // centroid.
                    Ix += I0(e, e.h) + a * (e.y - cy) * (e.y - cy);
                    Iy += I0(e, e.w) + a * (e.x - cx) * (e.x - cx);
                    Ixy += a * (e.x - cx) * (e.y - cy);
                    // 表面积按外周长: 板件周长减去相贴的边, 圆管取外周
                    P += e.k == 1 ? Math.PI * e.w : e.k == 0 ? 2 * (e.w + e.h) : 0;
                    // The loop visits each touching pair in both orders, so a shared edge is
                    // removed once from each plate. Touch of a plate with itself returns 0.
                    if (e.k == 0) foreach (El f in es) if (f.k == 0) P -= Touch(e, f);
                }
                // Principal moments m±d. Example: Ix=300, Iy=100, Ixy=0 give m=200, d=100, so 300
                // and 100.
                double m = (Ix + Iy) / 2, d = Math.Sqrt((Ix - Iy) * (Ix - Iy) / 4 + Ixy * Ixy);
                SecResult r = new SecResult();
                r.o_Area = A; r.o_Peri = P; r.o_Ix = Ix; r.o_Iy = Iy; r.o_Ixy = Ixy; r.o_Ix0 = m + d; r.o_Iy0 = m - d;
                r.o_Alpha = Math.Atan2(-2 * Ixy, Ix - Iy) / 2;
                r.o_MinX = x0; r.o_MaxX = x1; r.o_MinY = y0; r.o_MaxY = y1;
                // The neutral-axis names cross over: NeutralAxisY holds the x position (cx) and
                // NeutralAxisX holds cy.
                r.o_CntX = r.o_NeutralAxisY = cx; r.o_CntY = r.o_NeutralAxisX = cy;
                r.o_Wx1 = Ix / (y1 - cy); r.o_Wx2 = Ix / (cy - y0); r.o_Wy1 = Iy / (cx - x0); r.o_Wy2 = Iy / (x1 - cx);
                // The first moment of the part beyond the centroid line, about that line.
                r.o_Sx = Cut(es, cy, false)[1]; r.o_Sy = Cut(es, cx, true)[1];
                r.o_Wpx = Wp(es, y0, y1, A, cy, false); r.o_Wpy = Wp(es, x0, x1, A, cx, true);
                return r;
            }

            // 两矩形单元相贴边的长度
            private static double Touch(El a, El b)
            {
                // Overlaps along x and y. The edge length is returned only when one overlap is
                // about zero and the other positive. Example: a web of width 8 standing on a
                // flange gives oy≈0 and ox=8, so 8.
                double ox = Math.Min(a.x + a.w / 2, b.x + b.w / 2) - Math.Max(a.x - a.w / 2, b.x - b.w / 2);
                double oy = Math.Min(a.y + a.h / 2, b.y + b.h / 2) - Math.Max(a.y - a.h / 2, b.y - b.h / 2);
                return Math.Abs(ox) < eps && oy > 0 ? oy : Math.Abs(oy) < eps && ox > 0 ? ox : 0;
            }

            // 直线y=c(v为true时x=c)以上(以右)部分的面积及其对该直线的面积矩
            private static double[] Cut(List<El> es, double c, bool v)
            {
                double A = 0, Q = 0;
                foreach (El e in es)
                {
                    double u = v ? e.x : e.y, s = v ? e.w : e.h;
                    if (e.k == 1)
                    {
                        double[] o = Seg(e.w / 2, c - u), i = Seg(e.w / 2 - e.t, c - u);
                        A += o[0] - i[0]; Q += o[1] - i[1];
                        continue;
                    }
                    // The slice from max(bottom, c) to the top. Area is taken pro rata using
                    // Ar(e)/s, so negative corrections subtract proportionally.
                    double lo = Math.Max(u - s / 2, c), hi = u + s / 2;
                    if (hi <= lo) continue;
                    double a = Ar(e) / s * (hi - lo);
                    A += a; Q += a * ((hi + lo) / 2 - c);
                }
                return new[] { A, Q };
            }

            // 半径R的圆在距圆心d的弦线以外部分的面积及其对弦线的面积矩
            private static double[] Seg(double R, double d)
            {
                // Nothing lies beyond a line at or past the far edge. A line at or before the near
                // edge leaves the whole circle, whose centre is −d beyond it. Example: R=10, d=0
                // gives a=50π and Q=2000/3, a centroid of 4R/3π.
                if (R <= 0 || d >= R) return new double[2];
                if (d <= -R) return new[] { Math.PI * R * R, -d * Math.PI * R * R };
                double q = Math.Sqrt(R * R - d * d), a = R * R * Math.Acos(d / R) - d * q;
                return new[] { a, 2 * q * q * q / 3 - d * a };
            }

            // 塑性截面模量: 等分面积轴两侧面积对该轴的面积矩之和
            private static double Wp(List<El> es, double lo, double hi, double A, double cen, bool v)
            {
                // Bisection keeps the area beyond lo above A/2 and the area beyond hi at or below
                // it. 100 halvings pin down the equal-area line.
                for (int n = 0; n < 100; n++)
                {
                    double m = (lo + hi) / 2;
                    if (Cut(es, m, v)[0] > A / 2) lo = m; else hi = m;
                }
                // The first moment of all area about lo is A·(cen−lo), so the opposite half's
                // moment is that minus Q. Adding the two halves' magnitudes gives 2Q−A·(cen−lo).
                return 2 * Cut(es, lo, v)[1] - A * (cen - lo);
            }

            // 附加计算点以外部分对中和轴的面积矩
            private static double S0(List<El> es, double u, double cen, double lo, double hi, bool v)
            {
                // Points on the boundary, or within eps of it, get the sentinel 1e99.
                if (u <= lo + eps || u >= hi - eps) return 1e99;
                double[] q = Cut(es, u, v);
                // Q is about the line u; adding A·(u−cen) shifts it to the centroid axis, and Abs
                // drops the side sign.
                return Math.Abs(q[1] + q[0] * (u - cen));
            }

            private static double Chord(double R, double d)
            {
                return Math.Abs(d) < R ? 2 * Math.Sqrt(R * R - d * d) : 0;
            }

            // 各单元关于直线x=c(v为false时y=c)是否都有对称的单元
            private static bool Mir(List<El> es, double c, bool v)
            {
                // Each element needs a partner of the same kind and size, mirrored across the
                // line. An element lying on the line matches itself, and one partner may serve
                // several elements.
                foreach (El e in es)
                {
                    bool ok = false;
                    foreach (El f in es)
                        ok |= f.k == e.k && Math.Abs(f.w - e.w) < eps && Math.Abs(f.h - e.h) < eps && Math.Abs(f.t - e.t) < eps
                            && (v ? Math.Abs(f.x + e.x - 2 * c) < eps && Math.Abs(f.y - e.y) < eps : Math.Abs(f.y + e.y - 2 * c) < eps && Math.Abs(f.x - e.x) < eps);
                    if (!ok) return false;
                }
                return true;
            }

            // 一组单元的附加特性: 板件宽厚比, 最大板厚, 中和轴处的板厚与截面宽度, 四边计算点及其塑性发展系数(无此分肢时全为0)
            private static SecAdd Adds(List<El> es, SecResult r, bool closed)
            {
                // A missing group gives an all-zero SecAdd.
                if (r == null) return new SecAdd();
                SecAdd d = new SecAdd();
                for (int j = 0; j < es.Count; j++)
                {
                    El e = es[j];
                    if (e.k == 2) continue;
                    // A plate's thickness is its smaller dimension. dy is the distance from the
                    // group centroid to the element centre.
                    double t = e.k == 1 ? e.t : Math.Min(e.w, e.h), dy = r.o_CntY - e.y;
                    d.o_tMax = Math.Max(d.o_tMax, t);
                    // Elements cut by the horizontal centroid axis add their width there; for a
                    // tube this is the outer chord minus the inner chord.
                    if (Math.Abs(dy) < e.h / 2)
                    {
                        d.o_xft += e.k == 1 ? Chord(e.w / 2, dy) - Chord(e.w / 2 - e.t, dy) : e.w;
                        d.o_Tx = Math.Max(d.o_Tx, t);
                    }
                    if (e.k == 0) Plate(es, j, t, closed, d);
                }
                // Index order is 0 top, 1 bottom, 2 left, 3 right, with the array layout given
                // above Side.
                double[] u = Side(es, r, 0), w = Side(es, r, 1), lf = Side(es, r, 2), rt = Side(es, r, 3);
                d.o_Culx = u[0]; d.o_Culy = u[1]; d.o_Tul = u[2]; d.o_Cumx = u[3]; d.o_Cumy = u[4]; d.o_Tum = u[5]; d.o_Curx = u[6]; d.o_Cury = u[7]; d.o_Tur = u[8]; d.o_Rxu = u[9];
                d.o_Cdlx = w[0]; d.o_Cdly = w[1]; d.o_Tdl = w[2]; d.o_Cdmx = w[3]; d.o_Cdmy = w[4]; d.o_Tdm = w[5]; d.o_Cdrx = w[6]; d.o_Cdry = w[7]; d.o_Tdr = w[8]; d.o_Rxd = w[9];
                d.o_Clux = lf[0]; d.o_Cluy = lf[1]; d.o_Tlu = lf[2]; d.o_Clmx = lf[3]; d.o_Clmy = lf[4]; d.o_Tlm = lf[5]; d.o_Cldx = lf[6]; d.o_Cldy = lf[7]; d.o_Tld = lf[8]; d.o_Ryl = lf[9];
                d.o_Crux = rt[0]; d.o_Cruy = rt[1]; d.o_Tru = rt[2]; d.o_Crmx = rt[3]; d.o_Crmy = rt[4]; d.o_Trm = rt[5]; d.o_Crdx = rt[6]; d.o_Crdy = rt[7]; d.o_Trd = rt[8]; d.o_Ryr = rt[9];
                // getW is called last, once every field it might read is set.
                d.getW(r);
                return d;
            }

            // 板件es[j]沿长度方向与其他单元相接的区段: 两端悬伸的部分计入b/t; 相接区段之间的部分,
            // 竖板计入h0/tw(h_tx), 横板在闭口截面中计入b0/t(b_t0), 否则计入h0/tw(h_ty)
            private static void Plate(List<El> es, int j, double t, bool closed, SecAdd d)
            {
                El e = es[j];
                // The longer side is the plate's length; a square plate counts as horizontal.
                bool hor = e.w >= e.h;
                double p0 = hor ? e.x - e.w / 2 : e.y - e.h / 2, p1 = p0 + (hor ? e.w : e.h);
                List<double[]> iv = new List<double[]>();
                for (int k = 0; k < es.Count; k++)
                {
                    El f = es[k];
                    if (k == j || f.k == 2) continue;
                    // a0..a1 is the overlap along the plate's length, oc the overlap across it.
                    // Contact counts when neither is clearly negative and at least one is clearly
                    // positive.
                    double a0 = Math.Max(p0, hor ? f.x - f.w / 2 : f.y - f.h / 2), a1 = Math.Min(p1, hor ? f.x + f.w / 2 : f.y + f.h / 2);
                    double oc = hor ? Math.Min(e.y + e.h / 2, f.y + f.h / 2) - Math.Max(e.y - e.h / 2, f.y - f.h / 2)
                                    : Math.Min(e.x + e.w / 2, f.x + f.w / 2) - Math.Max(e.x - e.w / 2, f.x - f.w / 2);
                    if (a1 - a0 > -eps && oc > -eps && (a1 - a0 > eps || oc > eps)) iv.Add(new[] { a0, a1 });
                }
                if (iv.Count == 0) return;
                // Contacts are swept from the plate's start. pos tracks the furthest covered
                // point, so overlapping contacts merge.
                iv.Sort((a, b) => a[0].CompareTo(b[0]));
                double pos = p0;
                for (int k = 0; k < iv.Count; k++)
                {
                    double gap = iv[k][0] - pos;
                    if (gap > eps)
                    {
                        // Only a gap before the first contact is a free end. Example: a 200-wide,
                        // 10-thick flange with an 8-wide centred web has a 96 gap, giving b/t=9.6;
                        // the trailing end adds the same.
                        if (k == 0) d.o_b_t = Math.Max(d.o_b_t, gap / t);
                        else if (!hor) d.o_h_tx = Math.Max(d.o_h_tx, gap / t);
                        else if (closed) d.o_b_t0 = Math.Max(d.o_b_t0, gap / t);
                        else d.o_h_ty = Math.Max(d.o_h_ty, gap / t);
                    }
                    pos = Math.Max(pos, iv[k][1]);
                }
                if (p1 - pos > eps) d.o_b_t = Math.Max(d.o_b_t, (p1 - pos) / t);
            }

            // 截面第s条边(0上,1下,2左,3右)上的计算点: 两端点(上下边为左、右端, 左右边为上、下端)和正对形心的中点,
            // 返回{x1,y1,T1, xm,ym,Tm, x2,y2,T2, γ}; 该处无板件时板厚为0。γ: 板件沿边平放1.05, 圆管1.15, 板件端头1.2
            private static double[] Side(List<El> es, SecResult r, int s)
            {
                // v selects the left and right sides, where points run along y. sg is +1 on the
                // top and right faces.
                bool v = s > 1;
                double sg = s == 0 || s == 3 ? 1 : -1;
                double bound = s == 0 ? r.o_MaxY : s == 1 ? r.o_MinY : s == 2 ? r.o_MinX : r.o_MaxX, c = v ? r.o_CntY : r.o_CntX;
                double lo = double.MaxValue, hi = double.MinValue, tlo = 0, thi = 0, tm = 0, g = 1.2;
                foreach (El e in es)
                {
                    double u = v ? e.y : e.x, hs = (v ? e.h : e.w) / 2, ns = (v ? e.w : e.h) / 2;
                    // An element counts only if its outer face lies on this side's boundary within
                    // eps. Correction squares are ignored.
                    if (e.k == 2 || Math.Abs((v ? e.x : e.y) + sg * ns - bound) > eps) continue;
                    double t = e.k == 1 ? e.t : Math.Min(e.w, e.h);
                    // γ is the minimum over the qualifying elements and stays 1.2 if there are
                    // none.
                    g = Math.Min(g, e.k == 1 ? 1.15 : hs > ns ? 1.05 : 1.2);
                    // A tube counts as a single point at its centre coordinate along the side.
                    if (e.k == 1) hs = 0;
                    if (u - hs < lo) { lo = u - hs; tlo = t; }
                    if (u + hs > hi) { hi = u + hs; thi = t; }
                    if (u - hs - eps <= c && c <= u + hs + eps) tm = t;
                }
                // Top and bottom list the left end first. Left and right list the upper end (hi)
                // first.
                return v ? new[] { bound, hi, thi, bound, c, tm, bound, lo, tlo, g }
                         : new[] { lo, bound, tlo, c, bound, tm, hi, bound, thi, g };
            }
        }
    }
}
