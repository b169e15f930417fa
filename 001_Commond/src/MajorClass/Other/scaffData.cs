/*
 * Checks a steel-tube scaffold joined with right-angle fasteners and builds a tagged text report.
 * The constructor reads input values from an XML string into fields and maps the wall-tie layout,
 * screen, wall and foundation texts to small integer codes. OutText then runs the checks in a
 * fixed order: horizontal tubes, fastener slip, standard stability, allowed height, wall ties and
 * foundation, each stage reusing loads from earlier ones. Every pass/fail comparison goes through
 * chk, which accumulates the failure code and list that OutText hands back through its ref
 * parameters.
 */
using System;
using System.IO;
using System.Xml;
using static Commond.Entity.usua;
using static Commond.MajorClass.Other.embedData;

namespace Commond.MajorClass.Other
{
    /// <summary>
    /// 扣件式钢管脚手架计算：读取OClampAndTubeScaffold写出的xml，按JGJ130-2001验算横向、纵向水平杆，
    /// 扣件抗滑，立杆稳定，允许搭设高度，连墙件及立杆地基。长度单位m，荷载单位kN。
    /// </summary>
    public class scaffData
    {
        /// <summary>
        /// Input codes: tube picks the tube-size row, con the wall-tie layout (0, 1 or 2), nn the
        /// number of standard rows, n the fastener count, and sc, wc and fou the screen, wall and
        /// foundation cases.
        /// </summary>
        int tube, con, nn, n, sc, wc, fou;
        /// <summary>
        /// The report labels He as erection height, h as lift height, lb and la as transverse and
        /// longitudinal spacing, and ar as base area; p0 is live load and p1 the number of board
        /// layers.
        /// </summary>
        double He, h, lb, la, p0, p1, w0, uz, fi, ar;
        /// <summary>
        /// Input texts as read, kept for echoing into the report.
        /// </summary>
        string type_s, con_s, sc_s, wc_s, fou_s;
        int code;          //0满足 1有不满足项
        string info = "";  //不满足项

        public scaffData(string xmlDat)
        {
            // Walks every element; unknown names are skipped, and missing ones leave their fields
            // at 0 or null, which the input check in OutText partly catches.
            XmlReader r = XmlReader.Create(new StringReader(xmlDat));
            while (r.Read())
            {
                if (r.NodeType != XmlNodeType.Element)
                    continue;
                switch (r.Name)
                {
                    case "type": type_s = r.ReadString(); break;
                    case "tube": tube = Convert.ToInt32(r.ReadString()); break;
                    case "con":
                        con_s = r.ReadString();
                        // Any other text, including empty, maps to 2; that skips the wall-tie
                        // check and selects the second μ row.
                        con = con_s == "二步三跨" ? 0 : (con_s == "三步三跨" ? 1 : 2);
                        break;
                    case "nn": nn = Convert.ToInt32(r.ReadString()); break;
                    case "He": He = Convert.ToDouble(r.ReadString()); break;
                    case "h": h = Convert.ToDouble(r.ReadString()); break;
                    case "lb": lb = Convert.ToDouble(r.ReadString()); break;
                    case "la": la = Convert.ToDouble(r.ReadString()); break;
                    // 写入时已加1，即扣件个数1、2、3
                    case "cbn": n = Convert.ToInt32(r.ReadString()); break;
                    case "p0": p0 = Convert.ToDouble(r.ReadString()); break;
                    case "p1": p1 = Convert.ToDouble(r.ReadString()); break;
                    case "w0": w0 = Convert.ToDouble(r.ReadString()); break;
                    case "uz": uz = Convert.ToDouble(r.ReadString()); break;
                    case "fi": fi = Convert.ToDouble(r.ReadString()); break;
                    case "ar": ar = Convert.ToDouble(r.ReadString()); break;
                    // Only the exact text 开敞 gives 0; any other text counts as netted and switches
                    // to the input shielding ratio fi.
                    case "sc": sc_s = r.ReadString(); sc = sc_s == "开敞" ? 0 : 1; break;
                    // Only 封闭 gives 0, which later selects factor 1.0; every other text gives 1.3.
                    case "wc": wc_s = r.ReadString(); wc = wc_s == "封闭" ? 0 : 1; break;
                    case "fou":
                        fou_s = r.ReadString();
                        // IndexOf gives -1 for an unlisted text and Math.Max folds it to 0, the
                        // floor case, so kc is read only at 1 to 3.
                        fou = Math.Max(0, Array.IndexOf(new string[] { "楼面", "岩石,混凝土", "砂石土,回填土", "粘土" }, fou_s));
                        break;
                }
            }
        }

        /// <summary>
        /// 比较计算值与限值，写结果行并记下不满足项
        /// </summary>
        string chk(string name, double v, double lim, string unit)
        {
            // Equality passes and NaN fails; code and info only grow here, and OutText clears them
            // at the start of each call.
            if (v <= lim)
                return "\r5" + name + "=" + v.ToString("f2") + unit + "≤" + lim.ToString("f2") + unit + "，满足要求！";
            code = 1;
            info += name + "不满足；";
            return "\ra" + name + "=" + v.ToString("f2") + unit + ">" + lim.ToString("f2") + unit + "，不满足要求！！！";
        }

        public string OutText(bool is_simple, ref int rtCode, ref string rtInfo)
        {
            // Reset so that a second call does not carry failures over from the first.
            code = 0;
            info = "";
            // Guards the main geometry, the base area and the fastener count; -1 separates bad
            // input from 0 (all pass) and 1 (some fail).
            if (He <= 0 || h <= 0 || la <= 0 || lb <= 0 || ar <= 0 || n < 1)
            {
                rtCode = -1;
                rtInfo = "输入数据有误！";
                return "\ra" + rtInfo;
            }
            // 钢管截面特性(规范附录B): 48x3.5、48x3、51x3，其余序号按51x3
            int k = (tube == 0 || tube == 1) ? tube : 2;
            string[] tn = { "48x3.5", "48x3", "51x3" };
            double[] dA = { 489, 424, 453 }, dI = { 121900, 107800, 130800 }, dW = { 5080, 4490, 5130 };
            double[] di = { 15.8, 15.9, 17.0 }, dg = { 0.0384, 0.0333, 0.0355 }, dd = { 48, 48, 51 };
            double A = dA[k], I = dI[k], W = dW[k], ri = di[k], g = dg[k], f = 205, E = 2.06e5;
            // Slip capacity scales with the fastener count: n=2 gives Rc=16 kN, which the wall-tie
            // check reuses.
            double Rc = 8.0 * n;
            string s = "";
            s += "\r4计算依据是《建筑施工扣件式钢管脚手架安全技术规范》JGJ130-2001，以下简称《规范》";
            s += "\r2已知参数";
            s += "\r4脚手架类型: " + type_s + "，立杆排数: " + nn.ToString();
            s += "\r4钢管规格: φ" + tn[k] + "，A=" + A + "mm²，I=" + I + "mm⁴，W=" + W + "mm³，i=" + ri + "mm，自重g=" + g + "kN/m";
            s += "\r4钢材强度设计值f=205N/mm²，弹性模量E=2.06×10⁵N/mm²";
            s += "\r4搭设高度H=" + He + "m，步距h=" + h + "m，立杆横距l<sub>b</sub>=" + lb + "m，立杆纵距l<sub>a</sub>=" + la + "m";
            s += "\r4连墙件布置: " + con_s;
            s += "\r4施工荷载标准值: " + p0 + "kN/m²，脚手板铺设层数: " + p1 + "，脚手板自重标准值取0.35kN/m²";
            s += "\r4基本风压w<sub>0</sub>=" + w0 + "kN/m²，风压高度变化系数μ<sub>z</sub>=" + uz;
            s += "\r4外侧防护: " + sc_s + "，背靠墙体: " + wc_s;
            s += "\r4立杆基础底面面积: " + ar + "m²，地基土类型: " + fou_s;
            s += "\r4扣件个数: " + n + "，根据《规范》表5.1.7，直角扣件抗滑承载力设计值取8.0kN/个，R<sub>c</sub>=" + Rc.ToString("f1") + "kN";

            // 横向水平杆：简支梁，脚手板铺于其上，横向水平杆间距取la/2(《规范》6.2.2)
            s += "\r2横向水平杆计算";
            s += "\r4横向水平杆按简支梁计算(《规范》5.2.4)，间距取l<sub>a</sub>/2";
            // qk is the characteristic line load and q the factored one. For la=1.5, p0=3 and the
            // 48x3.5 tube, q=1.2×(0.0384+0.2625)+1.4×3×0.75≈3.511 kN/m.
            double qk = g + (0.35 + p0) * la / 2;
            double q = 1.2 * (g + 0.35 * la / 2) + 1.4 * p0 * la / 2;
            s += "\r8q#=#1.2(g+0.35#SUB(l,a)/2)+1.4#SUB(q,k)#SUB(l,a)/2;";
            // When is_simple is false, each formula line is followed by the same formula with its
            // numbers substituted.
            if (!is_simple)
                s += "\r8q#=#1.2*(" + ftostr(g) + "+0.35*" + ftostr(la) + "/2)+1.4*" + ftostr(p0) + "*" + ftostr(la) + "/2#=#" + ftostr(q) + "kN/m;";
            // With lb=1.05 and q≈3.511 this gives M≈0.484 kN·m, so σ=M·1e6/W≈95.2 N/mm² for
            // W=5080.
            double M1 = q * lb * lb / 8;
            s += "\r8M#=#q#SUP(SUB(l,b),2)/8;";
            if (!is_simple)
                s += "\r8M#=#" + ftostr(q) + "*SUP(" + ftostr(lb) + ",2)/8#=#" + ftostr(M1) + "kN.m;";
            s += "\r4根据《规范》公式5.2.1:";
            s += "\r8σ#=#M/W#≤#f;5.2.1";
            s += chk("σ", M1 * 1e6 / W, f, "N/mm²");
            // qk in kN/m equals N/mm and lb is converted to mm, so v comes out in mm; lb=1.05
            // gives a limit of min(7.0, 10)=7.0 mm.
            double v1 = 5 * qk * Math.Pow(lb * 1000, 4) / (384 * E * I);
            s += "\r8v#=#5#SUB(q,k)#SUP(SUB(l,b),4)/(384EI);";
            if (!is_simple)
                s += "\r8v#=#5*" + ftostr(qk) + "*SUP(" + ftostr(lb * 1000) + ",4)/(384*" + ftostr(E) + "*" + ftostr(I) + ")#=#" + ftostr(v1) + "mm;";
            s += "\r4根据《规范》表5.1.8，容许挠度取l/150与10mm的较小值";
            s += chk("v", v1, Math.Min(lb * 1000 / 150, 10), "mm");

            // 纵向水平杆：三跨连续梁，跨中受横向水平杆传来的集中力F
            s += "\r2纵向水平杆计算";
            s += "\r4纵向水平杆按三跨连续梁计算，跨中承受横向水平杆传来的集中荷载";
            // F and Fk are the end reactions of a transverse tube, half its span load, applied to
            // the longitudinal tube as point loads.
            double F = q * lb / 2, Fk = qk * lb / 2;
            s += "\r8F#=#q#SUB(l,b)/2;";
            if (!is_simple)
                s += "\r8F#=#" + ftostr(q) + "*" + ftostr(lb) + "/2#=#" + ftostr(F) + "kN;";
            double M2 = 0.175 * F * la;
            s += "\r8M#=#0.175#F#SUB(l,a);";
            if (!is_simple)
                s += "\r8M#=#0.175*" + ftostr(F) + "*" + ftostr(la) + "#=#" + ftostr(M2) + "kN.m;";
            s += chk("σ", M2 * 1e6 / W, f, "N/mm²");
            // Fk is multiplied by 1000 to convert kN to N, so the deflection is in mm.
            double v2 = 1.146 * Fk * 1000 * Math.Pow(la * 1000, 3) / (100 * E * I);
            s += "\r8v#=#1.146#SUB(F,k)#SUP(SUB(l,a),3)/(100EI);";
            if (!is_simple)
                s += "\r8v#=#1.146*" + ftostr(Fk * 1000) + "*SUP(" + ftostr(la * 1000) + ",3)/(100*" + ftostr(E) + "*" + ftostr(I) + ")#=#" + ftostr(v2) + "mm;";
            s += chk("v", v2, Math.Min(la * 1000 / 150, 10), "mm");

            // 扣件抗滑：支座反力1.15F加主节点处横向水平杆传来的F
            s += "\r2扣件抗滑承载力计算";
            // With F≈1.843 kN from the example above, R≈3.963 kN, which is compared with Rc.
            double R = 2.15 * F;
            s += "\r4纵向水平杆传给立杆的竖向作用力(支座反力1.15F加主节点处横向水平杆的F)，根据《规范》公式5.2.5:";
            s += "\r8R#=#2.15F#≤#SUB(R,c);5.2.5";
            if (!is_simple)
                s += "\r8R#=#2.15*" + ftostr(F) + "#=#" + ftostr(R) + "kN;";
            s += chk("R", R, Rc, "kN");

            // 立杆荷载，b为立杆承担的横向宽度：一、二排取lb/2，多排中间立杆取lb
            s += "\r2立杆荷载计算";
            double b = nn > 2 ? lb : lb / 2;
            double gk = (g * (h + la + lb / 2) + 2 * 0.0132) / h;
            s += "\r4每米立杆承受的结构自重(每步立杆、纵向水平杆、半根横向水平杆及2个直角扣件，扣件重0.0132kN/个):";
            s += "\r8SUB(g,k)#=#(g(h+SUB(l,a)+SUB(l,b)/2)+2*0.0132)/h;";
            if (!is_simple)
                s += "\r8SUB(g,k)#=#(" + ftostr(g) + "*(" + ftostr(h) + "+" + ftostr(la) + "+" + ftostr(lb) + "/2)+2*0.0132)/" + ftostr(h) + "#=#" + ftostr(gk) + "kN/m;";
            double NG1 = He * gk;
            // The 0.01 kN/m² netting term over la×He is added only when sc is 1.
            double NG2 = p1 * 0.35 * la * b + (sc == 1 ? 0.01 * la * He : 0);
            double NQ = p0 * la * b;
            s += "\r5结构自重产生的轴力:N<sub>G1k</sub>=H·g<sub>k</sub>=" + NG1.ToString("f3") + "kN";
            s += "\r5构配件自重(脚手板" + (sc == 1 ? "、密目安全网0.01kN/m²" : "") + ")产生的轴力:N<sub>G2k</sub>=" + NG2.ToString("f3") + "kN";
            s += "\r5施工荷载产生的轴力:∑N<sub>Qk</sub>=" + NQ.ToString("f3") + "kN";

            // 风荷载(《规范》4.2.3、表4.2.4)
            s += "\r3风荷载";
            // In the open case the ratio comes from the tube diameter dd[k] converted to m;
            // otherwise the input fi is used directly.
            double phw = sc == 0 ? 1.2 * (la + h + 0.325 * la * h) * dd[k] / 1000 / (la * h) : fi;
            if (sc == 0)
            {
                s += "\r4敞开式脚手架挡风系数:";
                s += "\r8φ#=#1.2(SUB(l,a)+h+0.325#SUB(l,a)#h)d/(SUB(l,a)#h);";
                if (!is_simple)
                    s += "\r8φ#=#1.2*(" + ftostr(la) + "+" + ftostr(h) + "+0.325*" + ftostr(la) + "*" + ftostr(h) + ")*" + ftostr(dd[k] / 1000) + "/(" + ftostr(la) + "*" + ftostr(h) + ")#=#" + ftostr(phw) + ";";
            }
            else
                s += "\r4挂密目安全网，挡风系数φ=" + phw;
            double us = (wc == 0 ? 1.0 : 1.3) * phw;
            s += "\r4根据《规范》表4.2.4，背靠" + (wc == 0 ? "全封闭墙μ<sub>s</sub>=1.0φ" : "敞开、框架和开洞墙μ<sub>s</sub>=1.3φ") + "=" + us.ToString("f3");
            double wk = 0.7 * uz * us * w0;
            s += "\r8SUB(ω,k)#=#0.7#SUB(μ,z)#SUB(μ,s)#SUB(ω,0);4.2.3";
            if (!is_simple)
                s += "\r8SUB(ω,k)#=#0.7*" + ftostr(uz) + "*" + ftostr(us) + "*" + ftostr(w0) + "#=#" + ftostr(wk) + "kN/SUP(m,2);";
            // Mwk stays unfactored because the height formula needs it; Mw applies 0.85×1.4.
            double Mwk = wk * la * h * h / 10;
            double Mw = 0.85 * 1.4 * Mwk;
            s += "\r8SUB(M,w)#=#0.85*1.4#SUB(ω,k)#SUB(l,a)#SUP(h,2)/10;5.3.4";
            if (!is_simple)
                s += "\r8SUB(M,w)#=#0.85*1.4*" + ftostr(wk) + "*" + ftostr(la) + "*SUP(" + ftostr(h) + ",2)/10#=#" + ftostr(Mw) + "kN.m;";

            // 立杆稳定(《规范》5.3.1～5.3.3)；连墙件不考虑时按三步三跨取μ；长细比限值(表5.1.9)双排210、单排230
            s += "\r2立杆稳定性计算";
            double mu;
            // A single row uses 1.80 for layout 0 and 2.00 for layouts 1 and 2. Several rows take
            // μ from inter1 at lb=1.05, 1.30 and 1.55 m, with layout 0 on the first μ row and
            // layouts 1 and 2 on the second.
            if (nn == 1)
                mu = con == 0 ? 1.80 : 2.00;
            else
                mu = new inter1(new double[] { 1.05, 1.30, 1.55 }, con == 0 ? new double[] { 1.50, 1.55, 1.60 } : new double[] { 1.70, 1.75, 1.80 }, lb).value();
            s += "\r4根据《规范》表5.3.3" + (con == 2 ? "(连墙件不考虑，按三步三跨)" : "") + "，计算长度系数μ=" + mu.ToString("f3");
            // This slenderness uses μh without the factor 1.155 that l0 applies below; the limit
            // is 230 for a single row and 210 otherwise.
            s += chk("长细比λ=μh/i", mu * h * 1000 / ri, nn == 1 ? 230 : 210, "");
            double l0 = 1.155 * mu * h;
            double lam = l0 * 1000 / ri;
            // φ is derived from λ of the factored length l0.
            double phi = Member.GetAxlespressStabCo(lam, 235, 1);
            s += "\r8SUB(l,0)#=#kμh;5.3.3";
            if (!is_simple)
                s += "\r8SUB(l,0)#=#1.155*" + ftostr(mu) + "*" + ftostr(h) + "#=#" + ftostr(l0) + "m;";
            s += "\r4λ=l<sub>0</sub>/i=" + lam.ToString("f1") + "，根据《规范》附录C得稳定系数φ=" + phi.ToString("f3");
            // N1 omits wind and puts 1.4 on live load; N2 combines with wind and scales live load
            // by 0.85. N1 also drives the foundation pressure.
            double N1 = 1.2 * (NG1 + NG2) + 1.4 * NQ;
            double N2 = 1.2 * (NG1 + NG2) + 0.85 * 1.4 * NQ;
            s += "\r3不组合风荷载";
            s += "\r8N#=#1.2(SUB(N,G1k)+SUB(N,G2k))+1.4∑SUB(N,Qk);5.3.2-1";
            if (!is_simple)
                s += "\r8N#=#1.2*(" + ftostr(NG1) + "+" + ftostr(NG2) + ")+1.4*" + ftostr(NQ) + "#=#" + ftostr(N1) + "kN;";
            s += "\r8N/(φA)#≤#f;5.3.1-1";
            s += chk("σ", N1 * 1000 / (phi * A), f, "N/mm²");
            s += "\r3组合风荷载";
            s += "\r8N#=#1.2(SUB(N,G1k)+SUB(N,G2k))+0.85*1.4∑SUB(N,Qk);5.3.2-2";
            if (!is_simple)
                s += "\r8N#=#1.2*(" + ftostr(NG1) + "+" + ftostr(NG2) + ")+0.85*1.4*" + ftostr(NQ) + "#=#" + ftostr(N2) + "kN;";
            s += "\r8N/(φA)+SUB(M,w)/W#≤#f;5.3.1-2";
            // The wind stress Mw·1e6/W in N/mm² is added to the axial stress N·1000/(φA).
            s += chk("σ", N2 * 1000 / (phi * A) + Mw * 1e6 / W, f, "N/mm²");

            // 允许搭设高度(《规范》5.3.6、5.3.7)，取两式较小值
            s += "\r2允许搭设高度计算";
            double PAf = phi * A * f / 1000;
            double Hs1 = (PAf - (1.2 * NG2 + 1.4 * NQ)) / (1.2 * gk);
            // Mwk·1e3·φA/W turns the wind moment into an equivalent axial force in kN: Mwk·1e6/W
            // gives N/mm², times φA gives N, divided by 1000 gives kN.
            double Hs2 = (PAf - (1.2 * NG2 + 0.85 * 1.4 * (NQ + Mwk * 1e3 * phi * A / W))) / (1.2 * gk);
            s += "\r8SUB(H,s)#=#(φAf-(1.2SUB(N,G2k)+1.4∑SUB(N,Qk)))/(1.2SUB(g,k));5.3.6-1";
            s += "\r8SUB(H,s)#=#(φAf-(1.2SUB(N,G2k)+0.85*1.4(∑SUB(N,Qk)+SUB(M,wk)φA/W)))/(1.2SUB(g,k));5.3.6-2";
            double Hs = Math.Min(Hs1, Hs2);
            // Below 26 m Hs is used as it is, even if negative; from 26 m it is reduced and
            // capped, e.g. Hs=40 gives 40/1.04≈38.46 m and Hs=60 gives 56.6, capped to 50 m.
            double Hm = Hs >= 26 ? Math.Min(Hs / (1 + 0.001 * Hs), 50) : Hs;
            s += "\r4H<sub>s</sub>=" + Hs1.ToString("f2") + "m及" + Hs2.ToString("f2") + "m，取较小值" + Hs.ToString("f2") + "m";
            s += "\r4根据《规范》公式5.3.7，H<sub>s</sub>≥26m时[H]=H<sub>s</sub>/(1+0.001H<sub>s</sub>)且不大于50m";
            s += chk("搭设高度H", He, Hm, "m");

            // 连墙件(《规范》5.4)
            s += "\r2连墙件计算";
            if (con == 2)
                s += "\r4连墙件布置不考虑，不进行连墙件计算";
            else
            {
                // Each tie covers 2 or 3 lifts by 3 bays: con=0, h=1.8 and la=1.5 give 16.2 m².
                double Aw = (con == 0 ? 2 : 3) * h * 3 * la;
                double N0 = nn == 1 ? 3 : 5;
                double Nl = 1.4 * wk * Aw + N0;
                s += "\r4每个连墙件的覆盖面积A<sub>w</sub>=" + (con == 0 ? "2" : "3") + "h×3l<sub>a</sub>=" + Aw.ToString("f3") + "m²，N<sub>0</sub>=" + N0 + "kN";
                s += "\r8SUB(N,l)#=#1.4#SUB(ω,k)#SUB(A,w)+SUB(N,0);5.4.1";
                if (!is_simple)
                    s += "\r8SUB(N,l)#=#1.4*" + ftostr(wk) + "*" + ftostr(Aw) + "+" + ftostr(N0) + "#=#" + ftostr(Nl) + "kN;";
                s += "\r4连墙件采用扣件连接:";
                // The tie force is checked against the same fastener capacity Rc as the slip
                // check.
                s += chk("N<sub>l</sub>", Nl, Rc, "kN");
            }

            // 立杆地基(《规范》5.5)
            s += "\r2立杆地基承载力计算";
            // Indexed by fou; entry 0 is never read because the floor case only prints the
            // pressure.
            double[] kc = { 1.0, 1.0, 0.4, 0.5 };
            // N1 in kN over ar in m² gives kPa; e.g. 12 kN on 0.25 m² is 48 kPa, and clay with
            // kc=0.5 then needs 96 kPa.
            double p = N1 / ar;
            s += "\r8p#=#N/A;5.5.1";
            if (!is_simple)
                s += "\r8p#=#" + ftostr(N1) + "/" + ftostr(ar) + "#=#" + ftostr(p) + "kPa;";
            s += "\r5立杆基础底面平均压力p=" + p.ToString("f2") + "kPa";
            // The floor and soil lines bypass chk, so they never change rtCode.
            if (fou == 0)
                s += "\r4立杆支承于楼面，应验算楼面结构承载力不小于" + p.ToString("f2") + "kPa";
            else
                s += "\r4根据《规范》5.5.2，地基承载力调整系数k<sub>c</sub>=" + kc[fou] + "，要求地基承载力标准值f<sub>gk</sub>≥p/k<sub>c</sub>=" + (p / kc[fou]).ToString("f2") + "kPa";
            s += "\r4计算结束！";
            // 0 when every chk passed, 1 otherwise.
            rtCode = code;
            rtInfo = info;
            return s;
        }
    }
}
