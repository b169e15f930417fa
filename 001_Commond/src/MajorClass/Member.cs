/*
 * Holds the member-check routines that compute stresses and write them into a formatted
 * calculation report. bendcalResult parses an XML input into a bendForceData object, runs its
 * bending calculation and returns both the result XML and a report document. The static checks
 * take section properties and forces, return a governing stress in ret, and append report lines to
 * doc_out. Those lines are built from ftostr-formatted numbers. When a check has two axis cases,
 * ret keeps the larger of the two sums.
 */
using System;
namespace Commond.MajorClass
{
    public partial class Member
    {
        /// <summary>
        /// 受弯构件承载能力计算
        /// </summary>
        public bool bendcalResult(string xmlDat, out string calValue, out string calDoc)
        {
            // The timestamp is taken before the calculation runs and is passed to outXml as the
            // report time.
            string Time = DateTime.Now.ToString();

            Member.bendForceData dat = new Member.bendForceData(xmlDat);

            // is_simple is fixed to true here, so Main_Calc_Bend is always asked for the short
            // form of the report.
            bool is_simple = true;
            // Both branches fill calValue and calDoc the same way. The only difference is the
            // returned flag, which passes on the result of Main_Calc_Bend.
            if (dat.Main_Calc_Bend(is_simple))
            {
                calValue = dat.res.xmlData();
                calDoc = Commond.Entity.usua.res_doc.outXml(dat.res.doc_out, " ", " ", Time, "受弯构件计算书");
                return true;
            }
            else
            {
                calValue = dat.res.xmlData();
                calDoc = Commond.Entity.usua.res_doc.outXml(dat.res.doc_out, " ", " ", Time, "受弯构件计算书");
                return false;
            }
        }
        /// <summary>
        /// 将int类型内容转换为string类型
        /// </summary>
        public static string itostr(int a)
        {
            string s;
            // The "d" format writes plain digits with a leading minus for negatives. For example,
            // -42 becomes "-42".
            s = "" + a.ToString("d");

            return s;
        }
        /// <summary>
        /// 将double类型内容转换为string类型
        /// </summary>
        public static string ftostr(double a)
        {
            // NaN is replaced by zero, so a failed division upstream is printed as "0" rather than
            // "NaN".
            if (double.IsNaN(a))
            {
                a = 0;
            }
            string s;
            // Values strictly between 0.0001 and 10000 use three decimals, for example 1234.5678
            // becomes "1234.568". Exactly 10000 or 0.0001 fall through to scientific form. Both
            // operands of & are always evaluated, which makes no difference here.
            if (Math.Abs(a) < 1.0E+4 & Math.Abs(a) > 0.0001)
            {
                s = "" + a.ToString("f3");
            }
            else if (Math.Abs(a) < 1.0E-20)
            {
                s = "0";
            }
            else
            {
                // The e4 format gives, for example, 12345 → "1.2345e+004". Splitting on 'e' gives
                // "1.2345" and "+004", which becomes "1.2345*SUP(10,4)". Likewise 0.00005 becomes
                // "5.0000*SUP(10,-5)".
                s = "" + a.ToString("e4");
                string[] ss = s.Split(new char[] { 'e' });
                if (ss.Length > 1)
                {
                    int b = Convert.ToInt32(ss[1]);
                    s = ss[0] + "*SUP(10," + b.ToString() + ")";
                }
            }
            // Negative results are wrapped in parentheses so they can be dropped into a printed
            // formula after an operator. For example, -0.5 becomes "(-0.500)".
            if (a < 0.0)
                s = "(" + s + ")";

            return s;
        }

        /// <summary>
        /// This is a variant of ftostr with a wider fixed-point band, from 1e-8 to 1e8. Outside
        /// that band it keeps the raw e4 text without the SUP rewrite, and it does not put
        /// parentheses around negatives.
        /// </summary>
        public static string ftostr_s(double a)
        {
            if (double.IsNaN(a))
            {
                a = 0.0;
            }
            string s;
            if (Math.Abs(a) < 1.0E+08 & Math.Abs(a) > 1.0E-08)
            {
                s = "" + a.ToString("f3");
            }
            else if (Math.Abs(a) < 1.0E-20)
            {
                s = "0";
            }
            else
            {
                s = "" + a.ToString("e4");
            }
            return s;
        }


        /// <summary>
        /// 轴心受力构件计算文件
        /// </summary>
        /// <param name="N">轴力</param>
        /// <param name="Mx">x方向弯矩</param>
        /// <param name="My">y方向弯矩</param>
        /// <param name="An">净截面面积</param>
        /// <param name="rx">截面塑性发展系数</param>
        /// <param name="ry">截面塑性发展系数</param>
        /// <param name="Wnx">净截面模量</param>
        /// <param name="Wny">净截面模量</param>
        /// <param name="is_simple">是否省略计算过程</param>
        /// <param name="doc_out">计算过程</param>
        /// <param name="err">返回内容</param>
        public static bool CheckPullOrPressIntensity(double N, double Mx, double My, double An, double rx, double ry, double Wnx, double Wny, bool is_simple, out double ret, out string doc_out, out string err)
        {
            doc_out = "";
            err = "";

            // Zero or near-zero area or plasticity factors stop the check before any division. In
            // that case the message is written to both doc_out and err, and ret is 0.
            if (An <= 0.000001 || rx <= 0.000001 || ry <= 0.000001)
            {
                doc_out += "\r6压弯构件强度计算出错！截面An或rx、ry<=0";
                err = "压弯构件强度计算出错！截面An或rx、ry<=0";
                ret = 0;
                return false;
            }
            double u1 = 0;
            // After the guard above, An is always positive, so u1 is always N / An.
            if (An > 0)
                u1 = N / An;
            double u2 = 0;
            // A section modulus of near zero drops its bending term instead of dividing by it. A
            // member with no Wny therefore gets only the axial and x-bending parts.
            if (Math.Abs(Wnx) > 0.000001)
                u2 = Mx / (rx * Wnx);
            double u3 = 0;
            if (Math.Abs(Wny) > 0.000001)
                u3 = My / (ry * Wny);
            // Worked example: N=100000 and An=5000 give u1=20. Mx=2e7, rx=1.05 and Wnx=4e5 give
            // u2≈47.619. My=0 gives u3=0. So ret≈67.619, and because it is not negative the
            // tension message is written.
            ret = u1 + u2 + u3;

            //轴心受拉构件计算文件
            //计算轴心受拉构件承载能力计算文件
            doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.2.1";
            // Each report line begins with a carriage return and a digit code. "#", SUB(...) and
            // the text after ";" are formatting tokens inside the line, not arithmetic.
            doc_out += "\r8N/SUB(A,n)#±#SUB(M,x)/(SUB(γ,x)#SUB(W,nx))#±#SUB(M,y)/(SUB(γ,y)#SUB(W,ny))#≤f;5.2.1";
            if (!is_simple)
            {
                doc_out += "\r8σ=#" + Member.ftostr(N) + "/(" + Member.ftostr(An) +
                  ")+" + Member.ftostr(Mx) + "/(" + Member.ftostr(rx) + "*" + Member.ftostr(Wnx) +
                  ")+" + Member.ftostr(My) + "/(" + Member.ftostr(ry) + "*" + Member.ftostr(Wny) + ");";
                doc_out += "\r8=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + ";";
            }
            doc_out += "\r8σ=" + Member.ftostr(ret) + "#Mpa;";
            // The sign of the summed stress alone picks the tension or compression wording. Zero
            // counts as tension.
            if (ret >= 0)
            {
                doc_out += "\r4此处应力为拉应力";
            }
            else
            {
                doc_out += "\r4此处应力为压应力";
            }
            return true;
        }

        /// <summary>
        /// 单对称截面压弯构件计算书
        /// </summary>
        /// <param name="dspb">压弯构件计算参数</param>
        /// <param name="is_simple"></param>
        /// <param name="doc_out">计算过程</param>
        public static bool ChecDbSymPreBen(Member.DSPB dspb, bool is_simple, out double ret, out string doc_out)
        {
            doc_out = "";
            ret = 0;
            //当构件是型钢或者实腹组合截面时，须验算弯矩作用平面内，及弯矩作用平面外的稳定。
            if (dspb.combingMode == "型钢" || dspb.combingMode == "实腹式")
            {
                double u1 = dspb.N / (dspb.px * dspb.A);
                // The x-moment term is amplified by 1/(1 - 0.8·N/Nex). As N approaches Nex/0.8
                // this term grows without bound, and past it the sign flips.
                double u2 = dspb.Bmx * dspb.Mx / (dspb.rx * dspb.W1x * (1 - 0.8 * dspb.N / dspb.Nex));
                double u3 = dspb.Bty * dspb.n * dspb.My / (dspb.pby * dspb.W1y);
                ret = u1 + u2 + u3;
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.2.5-1";
                doc_out += "\r8N/(SUB(φ,x)#A)+(SUB(β,mx)#SUB(M,x))/(SUB(γ,x)#SUB(W,x)#(1-0.8#N/SUBP(N,Ex,')))+η#(SUB(β,ty)#SUB(M,y))/(SUB(φ,by)#SUB(W,y))#≤f;5.2.5-1";
                if (!is_simple)
                {
                    doc_out += "\r8σ=#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.px) + "*" + Member.ftostr(dspb.A) + ");";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bmx) + "*" + Member.ftostr(dspb.Mx) + "/(" +
                     Member.ftostr(dspb.rx) + "*" + Member.ftostr(dspb.W1x) +
                     "*(1-0.8#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Nex) + ")));";
                    doc_out += "\r8+" + Member.ftostr(dspb.n) + "#" + Member.ftostr(dspb.Bty) + "*" + Member.ftostr(dspb.My) + "/(" + Member.ftostr(dspb.pby) + "*" + Member.ftostr(dspb.W1y) + ");";
                    doc_out += "\r8σ=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + ";";
                }
                doc_out += "\r8σ=" + Member.ftostr(ret) + "#Mpa;";


                //计算塑性发展区域应力---以Y轴为主方向，x方向屈曲----一定是一种情况，计算取大
                u1 = dspb.N / (dspb.py * dspb.A);
                u2 = dspb.Bmy * dspb.My / (dspb.ry * dspb.W1y * (1 - 0.8 * dspb.N / dspb.Ney));
                u3 = dspb.Btx * dspb.n * dspb.Mx / (dspb.pbx * dspb.W1x);
                doc_out += "\r4再根据《钢结构设计规范 》GB50017-2003的公式5.2.5-2";
                doc_out += "\r8N/(SUB(φ,y)#A)+(SUB(β,my)#SUB(M,y))/(SUB(γ,y)#SUB(W,y)#(1-0.8#N/SUBP(N,Ey,')))+η#(SUB(β,tx)#SUB(M,x))/(SUB(φ,bx)#SUB(W,x))#≤f;5.2.5-1";
                if (!is_simple)
                {
                    doc_out += "\r8σ=#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.py) + "*" + Member.ftostr(dspb.A) + ");";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bmy) + "*" + Member.ftostr(dspb.My) + "/(" +
                         Member.ftostr(dspb.ry) + "*" + Member.ftostr(dspb.W1y) +
                         "*(1-0.8#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Ney) + ")));";
                    doc_out += "\r8+" + Member.ftostr(dspb.n) + "#" + Member.ftostr(dspb.Btx) + "*" + Member.ftostr(dspb.Mx) + "/(" + Member.ftostr(dspb.pbx) + "*" + Member.ftostr(dspb.W1x) + ");";
                    doc_out += "\r8σ=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + ";";
                }
                doc_out += "\r8σ=" + Member.ftostr(u1 + u2 + u3) + "#Mpa;";
                // Only the larger of the two axis sums is returned. For example, 180 for the first
                // check and 195 for the second give ret = 195.
                if (u1 + u2 + u3 > ret)
                {
                    ret = u1 + u2 + u3;
                }
            }
            if (dspb.combingMode == "双肢格构式")
            {
                //计算弯曲平面自身稳定带入计算
                double u1 = dspb.N / (dspb.px * dspb.A);

                //计算塑性发展区域应力----以X轴为主方向，y方向屈曲
                //1.弯曲平面根据弯曲方向 计算稳定性
                double u2 = dspb.Bmx * dspb.Mx / (dspb.W1x * (1 - dspb.px * dspb.N / dspb.Nex));
                // The y-moment is added directly as Bty·My/W1y, and only this one x-dominant check
                // is made, so ret is this single sum.
                double u3 = dspb.Bty * dspb.My / (dspb.W1y);
                ret = u1 + u2 + u3;
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.2.6-1";
                doc_out += "\r8N/(SUB(φ,x)#A)+(SUB(β,mx)#SUB(M,x))/(SUB(W,1x)#(1-SUB(φ,x)#N/SUBP(N,Ex,')))+(SUB(β,ty)#SUB(M,y))/SUB(W,1y)#≤f;5.2.6-1";
                if (!is_simple)
                {
                    doc_out += "\r8σ=#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.px) + "*" + Member.ftostr(dspb.A) + ");";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bmx) + "*" + Member.ftostr(dspb.Mx) + "/(" +
                         Member.ftostr(dspb.W1x) +
                         "*(1-" + Member.ftostr(dspb.px) + "*" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Nex) + ")));";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bty) + "*" + Member.ftostr(dspb.My) + "/(" + Member.ftostr(dspb.W1y) + ");";
                    doc_out += "\r8σ=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + ";";
                }
                doc_out += "\r8σ=" + Member.ftostr(ret) + "#Mpa;";
            }
            if (dspb.combingMode == "三肢格构式" || dspb.combingMode == "四肢格构式")
            {
                //计算弯曲平面自身稳定带入计算
                double u1 = dspb.N / (dspb.px * dspb.A);

                //计算塑性发展区域应力----以X轴为主方向，y方向屈曲-----两种情况，取大者
                //1.弯曲平面根据弯曲方向 计算稳定性
                double u2 = dspb.Bmx * dspb.Mx / (dspb.W1x * (1 - dspb.px * dspb.N / dspb.Nex));
                // For three- or four-limb members the other-plane moment term is set to zero. The
                // printed text gives the reason, and the formula line omits that term.
                double u3 = 0;
                ret = u1 + u2 + u3;
                doc_out += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.2.6-1,其中My的平面外稳定作用根据规范5.2.3条忽略。";
                doc_out += "\r8N/(SUB(φ,x)#A)+(SUB(β,mx)#SUB(M,x))/(SUB(W,1x)#(1-SUB(φ,x)#N/SUBP(N,Ex,')))#≤f;5.2.6-1";
                if (!is_simple)
                {
                    doc_out += "\r8σ=#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.px) + "*" + Member.ftostr(dspb.A) + ");";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bmx) + "*" + Member.ftostr(dspb.Mx) + "/(" +
                    Member.ftostr(dspb.W1x) +
                    "*(1-" + Member.ftostr(dspb.px) + "*" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Nex) + ")));";
                    doc_out += "\r8σ=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + ";";
                }
                doc_out += "\r8σ=" + Member.ftostr(ret) + "#Mpa;";

                //计算绕另一个方向
                u1 = dspb.N / (dspb.py * dspb.A);
                // The y-direction case has the same form with py, Bmy and Ney. It also has a zero
                // third term, so each case is just axial plus amplified bending.
                u2 = dspb.Bmy * dspb.My / (dspb.W1y * (1 - dspb.py * dspb.N / dspb.Ney));
                u3 = 0;
                doc_out += "\r4以My为主的另一个方向计算：";
                doc_out += "\r8N/(SUB(φ,y)#A)+(SUB(β,my)#SUB(M,y))/(SUB(W,1y)#(1-SUB(φ,y)#N/SUBP(N,Ey,')))#≤f;5.2.6-1";
                if (!is_simple)
                {
                    doc_out += "\r8σ=#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.py) + "*" + Member.ftostr(dspb.A) + ");";
                    doc_out += "\r8+" + Member.ftostr(dspb.Bmy) + "*" + Member.ftostr(dspb.My) + "/(" +
                    Member.ftostr(dspb.W1y) +
                    "*(1-" + Member.ftostr(dspb.py) + "*" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Ney) + ")));";
                    doc_out += "\r8σ=" + Member.ftostr(u1) + "+" + Member.ftostr(u2) + ";";

                }
                doc_out += "\r8σ=" + Member.ftostr(u1 + u2 + u3) + "#Mpa;";

                //只考虑最严格条件。
                if (u1 + u2 + u3 > ret)
                    ret = u1 + u2 + u3;


            }
            return true;
        }

        /// <summary>
        ///  计算力学单对称截面压弯构件--仅考虑受拉侧计算，不计轴心抗压强度设计值f,(4.3.2注明不适用于格构式构件)
        /// </summary>
        public static bool ChecDbSymPreBen_Pull(Member.DSPB dspb, bool is_simple, out double ret, out string doc_out)
        {
            doc_out = "";
            ret = 0;


            // Here the axial stress is N/A with no stability factor, and it is subtracted from the
            // bending terms rather than added.
            double u1 = dspb.N / dspb.A;
            //以x方向塑性发展区为主，以y方向塑性光工发展区
            double u2 = dspb.Bmx * dspb.Mx / (dspb.rx * dspb.W1x * (1 - 1.25 * dspb.N / dspb.Nex));
            double u3 = dspb.My / dspb.W1y;
            // Taking the absolute value means a result dominated by axial stress and one dominated
            // by bending are compared by size alone. For example, N=2e5 and A=1e4 give u1=20. With
            // u2=120 and u3=10, ret = |130-20| = 110.
            ret = Math.Abs(u2 + u3 - u1);
            doc_out += "\r4再根据《钢结构设计规范 》GB50017-2003的公式5.2.2-2来验算受拉侧，同时考虑另一方向弯矩的影响(取强度验算叠加)";
            doc_out += "\r8σ=#ABS(N/A-(SUB(β,mx)#SUB(M,x))/(SUB(γ,x)#SUB(W,x)#(1-1.25#N/SUBP(N,Ex,')))-SUB(M,y)/SUB(W,y))#≤f;5.2.2-2";
            if (!is_simple)
            {
                doc_out += "\r8σ=#" + Member.ftostr(dspb.Bmx) + "*" + Member.ftostr(dspb.Mx) + "/(" +
                    Member.ftostr(dspb.rx) + "*" + Member.ftostr(dspb.W1x) +
                    "*(1-1.25#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Nex) + ")));";
                doc_out += "\r8+" + Member.ftostr(dspb.My) + "/(" + Member.ftostr(dspb.W1y) + ");";
                doc_out += "\r8-" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.A) + ");";
                doc_out += "\r8σ=" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + "-" + Member.ftostr(u1) + ";";
                // At this point ret still holds only the first result, so this detailed line shows
                // the x-dominant value.
                doc_out += "\r8σ=" + Member.ftostr(ret) + "#Mpa;";
            }
            // The report shows the absolute value, which ret also holds for the first result.
            doc_out += "\r4σ=" + Member.ftostr(Math.Abs(u2 + u3 - u1)) + "Mpa";
            //计算另一个主审平面内是否满足要求，比较两个值，取大值
            u1 = dspb.N / dspb.A;
            u2 = dspb.Bmy * dspb.My / (dspb.ry * dspb.W1y * (1 - 1.25 * dspb.N / dspb.Ney));
            u3 = dspb.Mx / dspb.W1x;
            doc_out += "\r4交换X、Y方向，以Y为主方向验算";
            doc_out += "\r8σ=#ABS(N/A-(SUB(β,my)#SUB(M,y))/(SUB(γ,y)#SUB(W,y)#(1-1.25#N/SUBP(N,Ey,')))-SUB(M,x)/SUB(W,x))#≤f;5.2.2-2";
            if (!is_simple)
            {
                doc_out += "\r8σ=#" + Member.ftostr(dspb.Bmy) + "*" + Member.ftostr(dspb.My) + "/(" +
                Member.ftostr(dspb.ry) + "*" + Member.ftostr(dspb.W1y) +
                "*(1-1.25#" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.Ney) + ")));";
                doc_out += "\r8+" + Member.ftostr(dspb.Mx) + "/(" + Member.ftostr(dspb.W1x) + ");";
                doc_out += "\r8-" + Member.ftostr(dspb.N) + "/(" + Member.ftostr(dspb.A) + ");";
                doc_out += "\r8σ=" + Member.ftostr(u2) + "+" + Member.ftostr(u3) + "-" + Member.ftostr(u1) + ";";
                doc_out += "\r8σ=" + Member.ftostr(Math.Abs(u2 + u3 - u1)) + "#Mpa;";
            }
            // This summary line is written whether or not is_simple is set, so the second result
            // always appears in the report.
            doc_out += "\r4σ=" + Member.ftostr(Math.Abs(u2 + u3 - u1)) + "Mpa";
            // The returned value is the larger absolute value of the two axis cases. The method
            // returns true in every case.
            if (Math.Abs(u2 + u3 - u1) > ret)
            {
                ret = Math.Abs(u2 + u3 - u1);
            }
            return true;
        }
    }
}
