/*
 * Checks a profiled sheet per metre of width and returns a tagged report string. OutText derives
 * one-wave gross properties from the class's geometry fields, then calls secEff twice for the
 * effective section, first with the top flange compressed and then the bottom. It uses those
 * results in the bending, web shear, web crippling, combined action and deflection checks, plus
 * drainage for roof sheets only. bend formats one bending-stress check. Failures appear only as
 * lines tagged 'a'; no status code is returned.
 */
using System;

namespace Commond.MajorClass
{
    public partial class prssData
    {
        /// <summary>
        /// 压型板验算(GB50018-2002 第5.6节有效宽度、第10.2节压型钢板)，按每米板宽输出报告。
        /// p5为设计降雨强度q5(L/(s·hm²))，只用于屋面板的排水验算；is_simple为true时不列公式。
        /// </summary>
        public string OutText(double p5, bool is_simple)
        {
            // mat codes up to 6 take E=206000 N/mm², higher codes 70000.
            double E = mat <= 6 ? 206000 : 70000;
            double a = (lb - b1 - b2) / 2;                                  //腹板水平投影
            double hw = Math.Sqrt(h * h + a * a);                           //腹板斜长
            double th = Math.Atan2(h, Math.Abs(a)) * 180 / Math.PI;         //腹板倾角
            // Each stiffener replaces its flat width bku with two slanted legs: bku=20 and hu=5
            // add 2√(100+25)−20≈2.36 mm.
            double lu = b1 + (ju ? nu * (2 * Math.Sqrt(bku * bku / 4 + hu * hu) - bku) : 0);   //上翼缘展开长度
            double ld = b2 + (jd ? nd * (2 * Math.Sqrt(bkd * bkd / 4 + hd * hd) - bkd) : 0);   //下翼缘展开长度
            double A = t * (lu + ld + 2 * hw);                              //一个波距的毛截面
            // Centroid height above the bottom flange: the top flange sits at h and each web's
            // centroid at h/2, so the two webs contribute hw·h.
            double yg = t * (lu * h + hw * h) / A;
            // Flanges and webs are taken by parallel axes, plus each sloped web's own t·hw·h²/12,
            // doubled to hw·h²/6.
            double I = t * (lu * (h - yg) * (h - yg) + ld * yg * yg + 2 * hw * (h / 2 - yg) * (h / 2 - yg) + hw * h * h / 6);
            double kw = 1000 / lb;                                          //每米板宽的波数

            string TEXT = "\r4计算依据是《冷弯薄壁型钢结构技术规范  GB50018-2002》,按每米板宽计算";
            TEXT += "\r2已知参数";
            TEXT += "\r4板型: " + name + "(" + (lx == 0 ? "屋面板" : lx == 1 ? "墙面板" : "楼承板") + ")";
            TEXT += "\r4材料: " + clxh + ", f=" + ftostr_s(f) + "Mpa, f<sub>v</sub>=" + ftostr_s(fv) + "Mpa, f<sub>y</sub>=" + ftostr_s(fy) + "Mpa";
            TEXT += "\r4板宽B=" + bk + "mm, 波距=" + lb + "mm, 板高H=" + h + "mm, 上翼缘B1=" + b1 + "mm, 下翼缘B2=" + b2 + "mm, 板厚t=" + t + "mm";
            if (ju)
                TEXT += "\r4上翼缘加劲肋" + nu + "个(" + (tyu == 0 ? "V型" : "U型") + "), 宽" + bku + "mm, 高" + hu + "mm";
            if (jd)
                TEXT += "\r4下翼缘加劲肋" + nd + "个(" + (tyd == 0 ? "V型" : "U型") + "), 宽" + bkd + "mm, 高" + hd + "mm";
            TEXT += "\r4跨数: " + ks + ", 跨度: " + ftostr_s(s / 1000) + "m, 支承长度: " + ftostr_s(lc) + "mm";
            if (lx != 1)
                TEXT += "\r4恒载: " + qd + "kN/m², 活载: " + ql + "kN/m², 施工集中荷载: " + fc + "kN";
            TEXT += "\r4正风压: " + qwz + "kN/m², 负风压: " + qwf + "kN/m²";

            TEXT += "\r2截面特性";
            TEXT += "\r4腹板斜长h<sub>w</sub>=" + hw.ToString("f3") + "mm, 腹板倾角θ=" + th.ToString("f3") + "度";
            TEXT += "\r4一个波距的毛截面: A=" + A.ToString("f3") + "mm², 形心距下翼缘" + yg.ToString("f3") + "mm, I=" + I.ToString("f3") + "mm⁴";
            TEXT += "\r4每米板宽毛截面惯性矩: I=" + (I * kw).ToString("f3") + "mm⁴/m";
            double IeA, WeA, IeB, WeB;
            TEXT += secEff(true, A, yg, I, hw, out IeA, out WeA);
            TEXT += secEff(false, A, yg, I, hw, out IeB, out WeB);

            //内力系数(等跨连续板，均布荷载): 跨中弯矩、支座弯矩、最大剪力、端支座反力、中间支座反力、挠度
            int k = Math.Min(Math.Max(ks, 1), 4) - 1;
            double[] cM = { 0.125, 0.070, 0.080, 0.077 }, cN = { 0, 0.125, 0.100, 0.107 }, cV = { 0.5, 0.625, 0.600, 0.607 };
            double[] cA = { 0.5, 0.375, 0.400, 0.393 }, cB = { 0, 1.25, 1.10, 1.143 }, cD = { 5.0 / 384, 0.00521, 0.00677, 0.00632 };
            // L in mm with loads in kN/m² (N/mm per metre width) gives moments in N·mm/m:
            // 0.125×2×1500²=562500, printed as 0.563 kN·m/m.
            double L = s;
            //荷载设计值与标准值(kN/m²，每米板宽即N/mm)：[0]指向板面，[1]离开板面
            double[] qq = new double[2], qk = new double[2];
            if (lx == 1)
            {
                qq[0] = 1.4 * qwz; qq[1] = 1.4 * qwf; qk[0] = qwz; qk[1] = qwf;
            }
            else
            {
                qq[0] = Math.Max(1.2 * qd + 1.4 * ql + 0.84 * qwz, 1.2 * qd + 0.98 * ql + 1.4 * qwz);
                // Suction is reduced by the full dead load, e.g. qwf=0.5 and qd=0.2 give 0.5; a
                // result of zero or less skips that direction below.
                qq[1] = 1.4 * qwf - qd;
                qk[0] = Math.Max(qd + ql + 0.6 * qwz, qd + 0.7 * ql + qwz);
                qk[1] = qwf - qd;
            }
            string[] dir = { "指向板面", "离开板面" };
            double[] We = { WeA * kw, WeB * kw };

            TEXT += "\r2受弯强度验算";
            for (int i = 0; i < 2; i++)
            {
                if (qq[i] <= 0)
                    continue;
                TEXT += "\r3" + dir[i] + "的荷载设计值q=" + qq[i].ToString("f3") + "kN/m²";
                TEXT += bend("跨中", cM[k] * qq[i] * L * L, We[i], is_simple);
                // Hogging at supports compresses the opposite flange, so the support check uses
                // We[1-i].
                if (k > 0)
                    TEXT += bend("中间支座", cN[k] * qq[i] * L * L, We[1 - i], is_simple);
            }
            if (lx != 1 && fc > 0)
            {
                // fc=1 kN and lb=200 give 0.5×1/0.2=2.5 kN/m.
                double Fm = 0.5 * fc / (lb / 1000);                         //公式10.2.7折算的沿板宽线荷载
                TEXT += "\r3施工集中荷载，按公式10.2.7折算为沿板宽的线荷载q<sub>re</sub>=0.5F/b=" + Fm.ToString("f3") + "kN/m，与1.2倍恒载组合，按简支计算";
                // Fm·1000 converts kN to N for the point-load moment P·L/4, which is added to the
                // simply supported moment of 1.2 qd.
                TEXT += bend("跨中", 0.125 * 1.2 * qd * L * L + Fm * 1000 * L / 4, We[0], is_simple);
            }

            // Shear and crippling use only the governing direction, the one with the larger design
            // load.
            int d = qq[1] > qq[0] ? 1 : 0;
            double q = qq[d], nw = 2 * kw;                                  //每米板宽的腹板数
            double ht = hw / t;
            // At hw/t=100 both branches give 85.5, so the limit is continuous; hw/t=80 gives
            // min(106.9, fv).
            double tcr = ht < 100 ? Math.Min(8550 / ht, fv) : 855000 / ht / ht;
            double V = cV[k] * q * L;
            double tau = V / (nw * hw * t);
            TEXT += "\r2腹板剪应力验算(公式10.2.3)";
            TEXT += "\r4最大剪力V=" + (V / 1000).ToString("f3") + "kN/m, 腹板高厚比h<sub>w</sub>/t=" + ht.ToString("f3");
            if (!is_simple)
                TEXT += "\r8τ#=#V/(n#SUB(h,w)#t)#=#" + ftostr(V) + "/(" + ftostr(nw) + "*" + ftostr(hw) + "*" + ftostr(t) + ")#=#" + ftostr(tau) + "#Mpa;";
            TEXT += "\r4τ=" + tau.ToString("f3") + "Mpa, 容许剪应力[τ]=" + tcr.ToString("f3") + "Mpa";
            TEXT += tau > tcr ? "\ra腹板剪应力不满足！！！\r" : "\r5腹板剪应力满足！\r";

            double Rw = 0.06 * t * t * Math.Sqrt(f * E) * (0.5 + Math.Sqrt(0.02 * lc / t)) * (2.4 + Math.Pow(th / 90, 2));
            // Each reaction is shared equally among the nw webs in one metre.
            double R = cA[k] * q * L / nw;
            TEXT += "\r2支座处腹板局部受压验算(公式10.2.4)";
            if (!is_simple)
                TEXT += "\r8SUB(R,w)#=#α#SUP(t,2)#ROOT(fE)#(0.5+ROOT(0.02#SUB(l,c)/t))#(2.4+SUP((θ/90),2));10.2.4";
            TEXT += "\r4端支座: 每个腹板反力R=" + R.ToString("f3") + "N, α=0.06, R<sub>w</sub>=" + Rw.ToString("f3") + "N";
            TEXT += R > Rw ? "\ra端支座腹板局部受压不满足！！！\r" : "\r5端支座腹板局部受压满足！\r";
            if (k > 0)
            {
                // Interior supports are checked against 2Rw, matching the α=0.12 in the printed
                // text.
                R = cB[k] * q * L / nw;
                // Mu uses the opposite face's modulus because the support moment is hogging; Vu is
                // the web shear capacity at tcr.
                double M = cN[k] * q * L * L, Mu = f * We[1 - d], Vu = tcr * nw * hw * t;
                TEXT += "\r4中间支座: 每个腹板反力R=" + R.ToString("f3") + "N, α=0.12, R<sub>w</sub>=" + (2 * Rw).ToString("f3") + "N";
                TEXT += R > 2 * Rw ? "\ra中间支座腹板局部受压不满足！！！\r" : "\r5中间支座腹板局部受压满足！\r";
                double r1 = M / Mu + R / (2 * Rw), r2 = (M / Mu) * (M / Mu) + (V / Vu) * (V / Vu);
                TEXT += "\r3中间支座处弯矩与反力、弯矩与剪力共同作用(公式10.2.5、10.2.6)";
                TEXT += "\r4M/M<sub>u</sub>+R/R<sub>w</sub>=" + r1.ToString("f3") + "(≤1.25), (M/M<sub>u</sub>)²+(V/V<sub>u</sub>)²=" + r2.ToString("f3") + "(≤1.0)";
                TEXT += r1 > 1.25 || r2 > 1 ? "\ra共同作用验算不满足！！！\r" : "\r5共同作用验算满足！\r";
            }

            // Picks the direction with the larger characteristic load, which can differ from the d
            // chosen for shear.
            d = qk[1] > qk[0] ? 1 : 0;
            double Ie = (d == 0 ? IeA : IeB) * kw;
            double fd = cD[k] * qk[d] * L * L * L * L / (E * Ie);
            // Limits: wall L/150, floor deck L/180, roof L/250 when the slope denominator pd
            // exceeds 20, otherwise L/200.
            double fl = lx == 1 ? L / 150 : lx == 2 ? L / 180 : pd > 20 ? L / 250 : L / 200;
            TEXT += "\r2挠度验算";
            TEXT += "\r4荷载标准值q<sub>k</sub>=" + qk[d].ToString("f3") + "kN/m², 有效截面惯性矩I<sub>e</sub>=" + Ie.ToString("f3") + "mm⁴/m";
            if (!is_simple)
                TEXT += "\r8δ#=#" + ftostr(cD[k]) + "#SUB(q,k)#SUP(l,4)/(E#SUB(I,e))#=#" + ftostr(fd) + "#mm;";
            TEXT += "\r4挠度δ=" + fd.ToString("f3") + "mm, 容许值" + fl.ToString("f3") + "mm";
            TEXT += fd > fl ? "\ra挠度超限，不满足！！！\r" : "\r5挠度满足！\r";

            if (lx == 0)
            {
                // lb and zbc are in mm, so /1e6 gives m²; Q divides by 10000 because q5 is per
                // hectare.
                double F = lb * zbc / 1e6;                                  //一个波谷的汇水面积(m²)
                double Q = p5 * F / 10000;
                // The trough area is a trapezoid with bottom b2 and top opening lb−b1, times h;
                // the wetted perimeter is the bottom plus two webs.
                double Aw = (b2 + lb - b1) / 2 * h, X = b2 + 2 * hw;        //波谷过水面积(mm²)、湿周(mm)
                // Manning velocity in m/s, using the hydraulic radius Aw/X converted to m, the
                // slope 1/pd and the roughness ccxs.
                double v = Math.Pow(Aw / X / 1000, 2.0 / 3) * Math.Sqrt(1 / pd) / ccxs;
                double Qc = Aw / 1e6 * v * 1000;
                TEXT += "\r2排水验算";
                TEXT += "\r4地区: " + pro_s + " " + cit_s + ", 设计重现期: " + per_s + ", 设计降雨强度q<sub>5</sub>=" + ftostr_s(p5) + "L/(s·hm²)";
                TEXT += "\r4屋面坡度1/" + pd + ", 排水长度" + zbc + "mm, 粗糙系数n=" + ccxs + ", 径流系数取1.0";
                TEXT += "\r4一个波谷的雨水流量Q=q<sub>5</sub>F/10000=" + Q.ToString("f3") + "L/s";
                if (!is_simple)
                    TEXT += "\r8SUB(Q,c)#=#A#SUP(R,2/3)#SUP(i,1/2)/n#=#" + ftostr(Qc) + "#L/s;";
                TEXT += "\r4波谷排水能力(满流)Q<sub>c</sub>=" + Qc.ToString("f3") + "L/s";
                TEXT += Q > Qc ? "\ra排水能力不满足！！！\r" : "\r5排水能力满足！\r";
            }
            TEXT += "\r4计算结束！";
            return TEXT;
        }

        /// <summary>
        /// 弯矩M(N.mm/m)下的正应力与f比较。
        /// </summary>
        private string bend(string at, double M, double W, bool is_simple)
        {
            // M in N·mm/m over We in mm³/m gives N/mm²; a stress ratio above 1 fails.
            double sig = M / W;
            string s = "\r4" + at + "弯矩M=" + (M / 1e6).ToString("f3") + "kN.m/m, 有效截面模量W<sub>e</sub>=" + W.ToString("f3") + "mm³/m";
            if (!is_simple)
                s += "\r8σ#=#M/SUB(W,e)#=#" + ftostr(M) + "/" + ftostr(W) + "#=#" + ftostr(sig) + "#Mpa;";
            s += "\r5" + at + "正应力σ=" + sig.ToString("f3") + "Mpa, 应力比=" + (sig / f).ToString("f3");
            return s + (sig > f ? "\ra" + at + "强度不满足！！！\r" : "\r5" + at + "强度满足！\r");
        }

        /// <summary>
        /// 上翼缘(up)或下翼缘受压时一个波距的有效截面，板件应力取f(公式5.6.1)，加劲肋按全部有效。
        /// </summary>
        private string secEff(bool up, double A, double yg, double I, double hw, out double Ie, out double We)
        {
            // yf is the compressed flange's height above the bottom flange: h for the top flange,
            // 0 for the bottom.
            double b = up ? b1 : b2, bs = up ? bku : bkd, yf = up ? h : 0;
            int n = (up ? ju : jd) ? (up ? nu : nd) : 0;
            // b=100 with one 20 mm stiffener gives two 40 mm sub-elements.
            double bp = (b - n * bs) / (n + 1);                             //加劲肋间子板件宽度
            ban p = new ban();
            p.yx(1, bp, t, f);
            double lf = (n + 1) * (bp - p.be0);                             //翼缘失效宽度
            ban w = new ban();
            // Signed negative ratio of the web ends' distances from the gross centroid; yg=h/2
            // gives −1.
            double psi = up ? -yg / (h - yg) : -(h - yg) / yg;
            w.yx(psi, hw, t, f);
            // Clamped at 0, so a fully effective web removes nothing.
            double lw = Math.Max(0, w.bc0 - w.be0);                         //每个腹板的失效长度(公式5.6.5，be1=0.4be)
            // The removed strip starts 0.4·be0 from the compressed end; its mid-length becomes a
            // height through h/hw and is measured down from h when the top flange is compressed.
            double yw = (0.4 * w.be0 + lw / 2) * h / hw;
            yw = up ? h - yw : yw;
            double Ae = A - t * lf - 2 * t * lw;
            double ye = (A * yg - t * lf * yf - 2 * t * lw * yw) / Ae;
            Ie = I + A * (yg - ye) * (yg - ye) - t * lf * (yf - ye) * (yf - ye) - 2 * t * lw * ((yw - ye) * (yw - ye) + Math.Pow(lw * h / hw, 2) / 12);
            // Dividing by the farther extreme fibre makes We the smaller section modulus.
            We = Ie / Math.Max(ye, h - ye);
            string s = "\r3" + (up ? "上" : "下") + "翼缘受压时的有效截面(板件应力取f)";
            s += "\r4翼缘子板件宽" + bp.ToString("f3") + "mm, 有效宽度" + p.be0.ToString("f3") + "mm; 腹板ψ=" + psi.ToString("f3") + ", 受压区" + w.bc0.ToString("f3") + "mm, 有效宽度" + w.be0.ToString("f3") + "mm";
            s += "\r4一个波距: 形心距下翼缘" + ye.ToString("f3") + "mm, I<sub>e</sub>=" + Ie.ToString("f3") + "mm⁴, W<sub>e</sub>=" + We.ToString("f3") + "mm³";
            return s;
        }
    }
}
