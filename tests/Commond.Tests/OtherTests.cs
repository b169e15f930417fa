using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;
using static Commond.MajorClass.section;
using In = Commond.SubForm.Other;
using Calc = Commond.MajorClass.Other;

namespace Commond.Tests
{
    /// <summary>
    /// Other calculations: each input class as its window fills it → xmlData → wrapper → report.
    /// </summary>
    public class OtherTests
    {
        public OtherTests()
        {
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
        }

        // the number right after a label in the report
        static double Fig(string rep, string label)
        {
            int i = rep.IndexOf(label);
            Assert.True(i >= 0, "missing: " + label);
            return double.Parse(Regex.Match(rep.Substring(i + label.Length), @"-?\d+(\.\d+)?").Value, CultureInfo.InvariantCulture);
        }

        // a section as a section window hands it back (AppContext.SectionData)
        static SecData Sec(double ix)
        {
            return new SecData { OriData = new Formed_O(100, 5, "圆管").outOriData(), sec_Ret = new SecResult { o_Ix = ix } };
        }

        [Fact]
        public void TwoWaySlabFullPatchGivesItsOwnLoad()
        {
            // 3x3 m slab, patch covering the whole slab, q=10: the equivalent load is q itself;
            // Mx at centre = (1+μ)·0.03685·q·a² (Timoshenko, ν=0) = 1.167·0.03685·10·9 = 3.87 kN·m
            var d = new In.ssxbData { lx = 3000, ly = 3000, btx = 3000, bty = 3000, pnq = 1, pq = 10, bl = 1, cl = 0 };
            string rep = new Calc.Other_sxb().calResult(d.xmlData());
            Assert.Equal(3.87, Fig(rep, "M<sub>x</sub>="), 0.02);
            Assert.Equal(10.0, Fig(rep, "最后取两者较大值，得:q<sub>e</sub>="), 3);
        }

        [Fact]
        public void TwoWaySlabLoadPointRuleOffCentre()
        {
            // 4 m span, 40 m long (cylindrical bending mid-length), q=3 over the full width on x=0..2 m,
            // moments equated at the patch centre x=1 m: as a beam M=R·1-q·1²/2 with R=q·2·3/4=1.5q → M=q;
            // full uniform load there: 1·(4-1)/2=1.5 → qe=q/1.5=2.0 (both directions, My=μMx)
            var d = new In.ssxbData { lx = 4000, ly = 40000, btx = 2000, bty = 40000, dx = 1000, dy = 20000, pnq = 1, pq = 3, bl = 0, rule = 1, cl = 0 };
            string rep = new Calc.Other_sxb().calResult(d.xmlData());
            Assert.Equal(2.0, Fig(rep, "最后取两者较大值，得:q<sub>e</sub>="), 2);
        }

        [Fact]
        public void CantileverSlabCornerPointLoad()
        {
            // lx=1000, ly=3000, 5 kN at the corner: dx=900, dy=100; bcy=200+100+100=400 → 100+200=300;
            // b=300+1800=2100 → 1050+100=1150; M=5·900=4500 kN.mm; qe=2·4500/1150/1000²·1e6=7.826
            string rep = new Calc.Other_xbb().calResult(new In.XbbData().xmlData(), false);
            Assert.Equal(4.5, Fig(rep, "M<sub>max</sub>="), 3);
            Assert.Equal(7.826, Fig(rep, "\r5q<sub>e</sub>="), 3);
        }

        [Fact]
        public void OneWaySlabMidspanPointLoad()
        {
            // lx=3000, ly=6000, 5 kN at midspan on the free edge: dx=1500, dy=100; bcy=400 → 300;
            // b=300+0.7·3000=2400 → 1200+100=1300; M=5·1500·1500/3000=3750; qe=8·3750/1300/9=2.564
            string rep = new Calc.Other_dxb().calResult(new In.DxbData().xmlData(), false);
            Assert.Equal(3.75, Fig(rep, "M<sub>max</sub>="), 3);
            Assert.Contains("q<sub>e</sub>=2.564Kpa,有效分布宽度为:1300mm", rep);
        }

        static In.scaffData Scaff()
        {
            return new In.scaffData { tube = 0, type_s = "普通脚手架", con = 0, con_s = "二步三跨", nn = 2, He = 30, h = 1.8, lb = 1.05, la = 1.5, cbn = 0,
                p0 = 3, p1 = 2, w0 = 0.4, uz = 1, sc = 0, sc_s = "开敞", wc = 0, wc_s = "封闭", ar = 0.25, fou = 2, fou_s = "砂石土,回填土" };
        }

        [Fact]
        public void ScaffoldDoubleRowChecks()
        {
            // φ48x3.5 (A=489, W=5080, I=121900, i=15.8, g=0.0384), one fastener Rc=8
            // transverse bar: q=1.2(0.0384+0.35·0.75)+1.4·3·0.75=3.511, M=q·1.05²/8=0.4839 → σ=95.25
            // v=5·2.551·1050⁴/(384·2.06e5·121900)=1.61; longitudinal F=q·1.05/2=1.843, M=0.175F·1.5 → 95.25
            // fastener R=2.15F=3.96; gk=(0.0384·3.825+0.0264)/1.8=0.09627, NG1=2.888, NG2=2·0.35·1.5·0.525=0.551,
            // NQ=3·1.5·0.525=2.3625, N=1.2·3.439+1.4·2.3625=7.435; λ=1.155·1.5·1800/15.8=197.4, φ(b)=0.1906 → σ=79.76
            // wind φ=1.2(1.5+1.8+0.8775)·0.048/2.7=0.0891, wk=0.7·0.0891·0.4=0.02495, tie 1.4·wk·16.2+5=5.57
            // ground p=7.435/0.25=29.74 kPa, kc=0.4 → 74.35
            int code = -9;
            string info = "x";
            string rep = new Calc.Other_scaff().calResult(Scaff().xmlData(), false, ref code, ref info);
            Assert.Contains("σ=95.25N/mm²≤205.00N/mm²", rep);
            Assert.Contains("v=1.61mm≤7.00mm", rep);
            Assert.Contains("v=2.06mm≤10.00mm", rep);
            Assert.Contains("R=3.96kN≤8.00kN", rep);
            Assert.Contains("σ=79.76N/mm²≤205.00N/mm²", rep);
            Assert.Contains("N<sub>l</sub>=5.57kN≤8.00kN", rep);
            Assert.Equal(29.74, Fig(rep, "平均压力p="), 2);
            Assert.Equal(74.35, Fig(rep, "p/k<sub>c</sub>="), 2);
            Assert.Equal(0, code);
            Assert.Equal("", info);
        }

        [Theory]
        [InlineData(2, 1, 1.30, 1.75)]  // double row, three steps three bays
        [InlineData(1, 0, 1.05, 1.80)]  // single row, two steps three bays
        [InlineData(2, 2, 1.05, 1.70)]  // ties not considered: three steps three bays
        [InlineData(1, 1, 1.05, 2.00)]  // single row, three steps: λ=2·1800/15.8=227.8 within the single-row limit 230
        public void ScaffoldEffectiveLengthFactor(int nn, int con, double lb, double mu)
        {
            var d = Scaff();
            d.nn = nn;
            d.lb = lb;
            d.con_s = new[] { "二步三跨", "三步三跨", "不考虑" }[con];
            int code = 0;
            string info = "";
            string rep = new Calc.Other_scaff().calResult(d.xmlData(), true, ref code, ref info);
            Assert.Equal(mu, Fig(rep, "计算长度系数μ="), 3);
            Assert.Contains("长细比λ=μh/i=" + (mu * 1800 / 15.8).ToString("f2") + "≤" + (nn == 1 ? "230.00" : "210.00"), rep);
        }

        [Fact]
        public void ScaffoldReopenedCaseWritesItsXml()
        {
            // the case saved and reopened from the grid (scaffData(string)) writes its XML again with its own
            // protection, wall and ground texts: open scaffold (no net weight) N=7.435 → σ=79.76; closed wall
            // μs=1.0φ → tie 5.57; sand and fill kc=0.4 → p/kc=74.35 (hand working in ScaffoldDoubleRowChecks)
            var d = new In.scaffData(Scaff().xmlData());
            int code = 0;
            string info = "";
            string rep = new Calc.Other_scaff().calResult(d.xmlData(), false, ref code, ref info);
            Assert.Contains("σ=79.76N/mm²≤205.00N/mm²", rep);
            Assert.Contains("N<sub>l</sub>=5.57kN≤8.00kN", rep);
            Assert.Equal(74.35, Fig(rep, "p/k<sub>c</sub>="), 2);
        }

        [Fact]
        public void ScaffoldWithoutStepGivesNoReport()
        {
            var d = Scaff();
            d.h = 0;
            int code = 0;
            string info = "";
            new Calc.Other_scaff().calResult(d.xmlData(), false, ref code, ref info);
            Assert.Equal(-1, code);
        }

        [Theory]
        // K1=(1e8/2e9)·12/3=0.2, η1=3/12·√(12.5/62.5·20)=0.5 → table D-3: μ2=2.12
        // (0.5·0.2·tan(π/2.12)·tan(π·0.5/2.12)=1.03≈1); μ1=μ2/η1=4.24
        [InlineData(3, 12, 12.5, 62.5, 1e8, 2e9, 2.12, 4.24)]
        // K1=(9.6e8/1e10)·10/8=0.12, η1=8/10·√(38.4/100·1e10/9.6e8)=0.8·2=1.6 → table D-3: μ2=3.71
        // (root of 1.6·0.12·tan(π/μ2)·tan(1.6π/μ2)=1 is 3.705); μ1=3.71/1.6=2.319
        [InlineData(8, 10, 38.4, 100, 9.6e8, 1e10, 3.71, 2.319)]
        public void SteppedColumnTopFree(double hU, double hD, double nU, double nD, double iU, double iD, double mu2, double mu1)
        {
            var d = new In.stepCData { typ = 0, con = 0, isD = 0, hU = hU, hD = hD, nU = nU, nD = nD, iU = iU, i_D = iD, secU = Sec(iU), secD = Sec(iD) };
            string rep = new Calc.Member_stepC().calResult(d.xmlData());
            Assert.Equal(mu2, Fig(rep, "下柱计算长度系数:"), 0.001);
            Assert.Equal(mu1, Fig(rep, "上柱计算长度系数:"), 0.001);
        }

        [Fact]
        public void RectangularSectionSingleReinforced()
        {
            // 250x500, C30 (fc=14.3), 3φ20 HRB335: cover 25, h0=500-35=465, x=300·942.5/(14.3·250)=79.09,
            // Mu=14.3·250·79.09·(465-39.55)/1e6=120.3
            var d = new In.sqMData { b = 250, h = 500, conT = 3, conT_s = "C30", enV = 0, beaM = 1, moD = 0, stT = 1, stT_s = "HRB335", area = 942.5 };
            d.stB.Add("3d20");
            string rep = new Calc.Other_sqM().calResult(d.xmlData(), false);
            Assert.Equal(120.3, Fig(rep, "受弯承载力Mu="), 1);
        }

        [Fact]
        public void TSectionFirstClass()
        {
            // 250x600, hf'=100, l0=6000, sn=2000 (ribbed): bf'=min(l0/3, b+sn)=2000; 4φ25 HRB335 As=1963.5,
            // h0=600-37.5=562.5; 300·1963.5 < 14.3·2000·100 → class 1; x=20.60; Mu=589050·(562.5-10.30)/1e6=325.3
            var d = new In.tiMData { b = 250, h = 600, hf1 = 100, hf = 0, bf = 250, l0 = 6000, sn = 2000, beaM = 1, conT = 3, conT_s = "C30", stT = 1, stT_s = "HRB335", area = 1963.5 };
            d.stB.Add("4d25");
            string rep = new Calc.Other_tiM().calResult(d.xmlData(), false);
            Assert.Contains("属于第一类T形截面", rep);
            Assert.Equal(325.3, Fig(rep, "受弯承载力Mu="), 1);
        }

        [Fact]
        public void TSectionPlainConcreteWithTensionFlange()
        {
            // web 200x500, tension flange 400x100 at the bottom, no bars: A=100000+20000=120000,
            // y from the compressed face=(100000·250+20000·450)/120000=283.33;
            // I=200·500³/12+100000·33.33²+200·100³/12+20000·166.67²=2.7667e9; W=I/(500-283.33)=12769230.8;
            // γ=(0.7+120/500)·1.55=1.457, C30 ft=1.43: Mu=1.457·0.55·1.43·12769230.8/1e6=14.6
            var d = new In.tiMData { b = 200, h = 500, bf = 400, hf = 100, hf1 = 0, l0 = 6000, sn = 2000, beaM = 1, conT = 3, conT_s = "C30", stT = 1, stT_s = "HRB335" };
            string rep = new Calc.Other_tiM().calResult(d.xmlData(), false);
            Assert.Equal(12769230.8, Fig(rep, "截面抵抗矩W="), 1);
            Assert.Equal(14.6, Fig(rep, "受弯承载力Mu="), 1);
        }

        [Theory]
        [InlineData(2, 3, 10, -5, 0.791)]  // crossing, other in tension, interrupted: √(1-0.75·5/10)
        [InlineData(1, 0, 10, 5, 0.875)]   // K-type out of plane: 0.75+0.25·5/10
        [InlineData(2, 0, 10, 5, 0.866)]   // crossing, other compressed: √(0.5·(1+0.5))
        [InlineData(2, 2, 10, -10, 0.5)]   // crossing, tension, continuous: √(0.5·0.25)=0.354 → 0.5
        [InlineData(2, 3, 10, -20, 0.5)]   // crossing, tension, interrupted: 1-0.75·2 < 0 → 0.5
        public void TrussMemberLengthFactor(int type, int cro, double n1, double n2, double mu)
        {
            var d = new In.trusslData { type = type, cro = cro, N1 = n1, N2 = n2 };
            string rep = new Calc.Member_trussL().calResult(d.xmlData());
            Assert.Equal(mu, Fig(rep, "平面外计算长度系数:"), 3);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void TrussCrossingMemberWithoutForce(int cro)
        {
            var d = new In.trusslData { type = 2, cro = cro, N1 = 0, N2 = 5 };
            string rep = new Calc.Member_trussL().calResult(d.xmlData());
            Assert.Contains("此杆压力不能为0", rep);
            Assert.DoesNotContain("平面外计算长度系数:", rep);
        }

        [Fact]
        public void EmbeddedPlateUnderCompression()
        {
            // window defaults: N=-80 kN, V=20 kN, M=60 kN·m, 3x3 φ14, C20 (fc=9.6), spacing 100:
            // 0.6·14 gives 10, but a plate under bending needs ≥ 100/8, so t=12.5; h1/t=8 → 3-2a,
            // αv=2.88·√(9.6/310)=0.5068, αb=0.6+0.25·12.5/14=0.8232, M-0.4Nz=53.6e6,
            // As=53.6e6/(0.4·0.9·0.8232·310·200)=2917.14 > 9·153.94=1385.4
            string rep = new Calc.Other_embed().calResult(new In.embedData().xmlData(), false);
            Assert.Equal(12.5, Fig(rep, "板厚: "), 3);
            Assert.Equal(2917.143, Fig(rep, "需要锚筋截面面积不得小于: "), 2);
            Assert.Contains("锚筋截面积不满足", rep);
        }

        [Fact]
        public void EmbeddedPlateThicknessFor16mmBars()
        {
            // 0.6·16=9.6 rounded up to an even millimetre: 10 (≥6, ≥100/16 under compression without moment)
            var d = new In.embedData { Dia = 4, D_s = "16", M = 0 };
            string rep = new Calc.Other_embed().calResult(d.xmlData(), false);
            Assert.Equal(10, Fig(rep, "板厚: "), 3);
        }

        [Fact]
        public void GutterCapacityAndDownpipe()
        {
            // w=0.09·0.5=0.045, χ=0.68, R=0.06618, v=R^(2/3)·√0.003/0.015=0.5974, Q=26.883 L/s;
            // F=20.5·18=369, Qr=369·4/100=14.76 < 19 → φ100 pipe; the depth H is in m, as the window takes it
            var d = new In.gutterData { L = 20.5 };
            string rep = new Calc.Other_gutter().calResult(d.xmlData(), 4, false);
            Assert.Contains("\r4积水深度: 0.09m\r", rep);
            Assert.Equal(26.883, Fig(rep, "天沟排水量:"), 3);
            Assert.Equal(14.76, Fig(rep, "暴雨量计算:"), 3);
            Assert.Contains("直径为100的立管允许排水量为19.0升/秒", rep);
        }

        [Fact]
        public void WindOnTaperedConcreteChimney()
        {
            // w0·T²=0.5·1.44=0.72 → ξ (concrete) 1.38+0.6·0.04=1.404; ν (B, 50 m)=0.87, taper 0.5 → ×1.75, ×0.8 → 1.218;
            // φz=1 at top; βz=1+1.404·1.218/1.67=2.024; wk=(1.67+1.404·1.218)·0.6·0.5=3.3801·0.3=1.014
            var d = new In.windData { w0 = 0.5, h0 = 50, uz = 1.67, us = 0.6, isbz = 1, ss = 2, ss_s = "钢筋混凝土及砌体结构", st = 0, st_s = "高耸结构",
                h = 50, b = 0.5, b1 = 0.8, tat = 2, tat_s = "钢筋混凝土烟囱", d = 4, ts = 1.2 };
            string rep = new Calc.Other_wind().calResult(d.xmlData());
            Assert.Contains("E.1.2-2", rep);
            Assert.Equal(1.404, Fig(rep, "脉动增大系数: "), 3);
            Assert.Equal(1.218, Fig(rep, "最后脉动影响系数: "), 3);
            Assert.Equal(2.024, Fig(rep, "计算得风振系数: "), 3);
            Assert.Equal(1.014, Fig(rep, "\r5风荷载标准值: "), 3);
        }

        [Theory]
        [InlineData(0, 1.463)]  // not considered: the βz box (1.0): wk=1.0·1.4·2.09·0.5=1.463
        // considered, high-rise steel building 100 m, B/H 50/100, class B, T1=2 s: w0T1²=0.5·4=2 → ξ=2.80 (table 7.4.3);
        // H/B=2, H=100 → ν=0.47 (table 7.4.4-3); z/H=1 → φz=1; βz=1+2.80·0.47/2.09=1.630;
        // wk=(2.09+1.316)·1.4·0.5=2.384 (the βz box 1.0 is not used)
        [InlineData(1, 2.384)]
        public void WindOnHighRiseBuilding(int isbz, double wk)
        {
            var d = new In.windData { w0 = 0.5, h0 = 100, uz = 2.09, us = 1.4, isbz = isbz, ss = 0, ss_s = "钢结构", st = 1, st_s = "高层建筑",
                h = 100, b = 50, tat = 0, tat_s = "自填周期", ts = 2 };
            string rep = new Calc.Other_wind().calResult(d.xmlData());
            Assert.Equal(wk, Fig(rep, "\r5风荷载标准值: "), 3);
        }

        [Fact]
        public void WindWithZeroTerrainFactorStillReports()
        {
            // the high-rise case above with the terrain factor typed as 0: βz=1+ξν·φz/μz/0 is infinite and
            // wk=βz·μs·μz·0·w0 has no value, yet the report is written to its end
            var d = new In.windData { w0 = 0.5, h0 = 100, uz = 2.09, us = 1.4, isbz = 1, ss = 0, ss_s = "钢结构", st = 1, st_s = "高层建筑",
                h = 100, b = 50, tat = 0, tat_s = "自填周期", ts = 2, ye = 0 };
            string rep = new Calc.Other_wind().calResult(d.xmlData());
            Assert.Contains("\r4计算结束！", rep);
        }

        [Fact]
        public void WindOnHillWithDecimalSlopeAndHeight()
        {
            // the slope angle and hill height boxes take decimals (double fields): 12.5° and 30.5 m are read back as such
            var d = new In.windData { mod = 1, mod_s = "山峰", alf = 12.5, hp = 30.5, aa = 10, ye = 1.2 };
            string rep = new Calc.Other_wind().calResult(d.xmlData());
            Assert.Contains("迎风面坡度角: 12.5度", rep);
            Assert.Contains("山顶全高: 30.5m", rep);
        }

        [Theory]
        [InlineData(1, 2, 1.03)]   // sway, K1=10, fixed base K2=10: table D-2
        [InlineData(0, 2, 0.549)]  // braced, K1=K2=10: table D-1
        [InlineData(1, 1, 2.03)]   // sway, K1=10, hinged base K2=0: table D-2
        public void FrameColumnLengthFactor(int typ, int down, double mu)
        {
            // column I/H=2e8/4/1000=5e4, beam I/L=4e9/8/1000=5e5 (far end rigid) → K1=10
            var d = new In.frameLData { typ = typ, down = down, H = 4, sec = Sec(2e8) };
            d.beamU.Add(new Calc.beamData { L = 8, sec = Sec(4e9) });
            string rep = new Calc.Member_frameL().calResult(d.xmlData());
            Assert.Equal(mu, Fig(rep, "得计算长度系数:"), 0.01);
        }
    }
}
