using System.Globalization;
using System.Linq;
using Commond.MajorClass;
using Commond.SubForm.Node;
using Xunit;

namespace Commond.Tests
{
    // Each node window as its Calculate button runs it: the window's input object (defaults as the
    // window shows them, fields set as SaveCurData sets them) → xmlData() → the Node* wrapper → report.
    // Units as stored: mm, N, N·mm; the reports print kN, kN·m, MPa.
    public class NodeTests
    {
        // The number printed right after a label in the line-coded report.
        static double Fig(string report, string label)
        {
            int i = report.IndexOf(label);
            Assert.True(i >= 0, "missing: " + label);
            string s = new string(report.Substring(i + label.Length).TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        // Rectangular base plate, compression + bending, L×B = 400×300, N = 400 kN, lt = 50:
        // e = 50 ≤ L/6: σ = N/(LB)(1 + 6e/L) = 3.3333·1.75 = 5.833; e = 80 ≤ L/6 + lt/3 = 83.3:
        // σ = 2N/(3B(L/2 - e)) = 8e5/(900·120) = 7.407. No bolt tension: friction 0.4N = 160 kN.
        [Theory]
        [InlineData(50.0, 5.833)]
        [InlineData(80.0, 7.407)]
        public void NRectangleFootBend(double e, double sigma)
        {
            var d = new Commond.SubForm.Node.prefootData { e = e };
            string r = new NodeRectanglePreFootBend().calResult(d.xmlData(), false);
            Assert.Equal(sigma, Fig(r, "底板混凝土最大受压应力="), 3);
            Assert.Equal(160.0, Fig(r, "底板底面的摩擦力="), 3);
        }

        // Tension N = 400 kN at e = 100 ≤ L/2 - lt = 150: all bolts pull,
        // T = N(e + L/2 - lt)/(L - 2lt) = 400·250/300 = 333.333 kN.
        [Fact]
        public void NRectanglePullFootBend()
        {
            string r = new NodeRectangleFootBend().calResult(new tenPllfootData().xmlData(), false);
            Assert.Equal(333.333, Fig(r, "得锚拴所受总拉力="), 3);
        }

        // Circular plate D = 400 (R = 200), N = 400 kN, e = 25 ≤ R/4: trapezoid,
        // Pc = N/(πR²)(1 + 4e/R) = 3.18310·1.5 = 4.775 MPa, no bolt tension, friction 0.4N = 160 kN.
        // 4 bolts M30 Q235: 4·561·140·0.8 = 251.328 kN.
        [Fact]
        public void NCycloFootBend()
        {
            var d = new Commond.SubForm.Node.prefootCData { e = 25 };
            string r = new NodeCycloFootBend().calResult(d.xmlData(), false);
            Assert.Contains("梯形分布", r);
            Assert.Equal(4.775, Fig(r, "底板下混凝土最大压应力: "), 3);
            Assert.Equal(0.0, Fig(r, "锚栓拉力: "), 3);
            Assert.Equal(160.0, Fig(r, "底板底面的摩擦力="), 3);
            Assert.Equal(251.328, Fig(r, "锚拴承载力="), 3);
        }

        // Circular plate in tension, N = 400 kN, e = 100; bolt line li = Lt + 0.19R = 88, d = R - li = 112
        // ≥ e: the bolts alone, T·2d = N(d + e): T = 400·212/224 = 378.571 kN.
        [Fact]
        public void NCycloPullFootBend()
        {
            string r = new NodeCycloPullFootBend().calResult(new Commond.SubForm.Node.tenfootCData().xmlData(), false);
            Assert.Contains("底板下混凝土无压应力", r);
            Assert.Equal(378.571, Fig(r, "锚栓拉力: "), 3);
        }

        // Rectangular space-truss bearing 350×350, R = 400 kN: σ = R/(LB) = 3.265 MPa; stiffener
        // weld M = R·l/8 = 4e5·175/8 = 8.75 kN·m, V = R/4 = 100 kN.
        [Fact]
        public void NNetReckRectanglePresup()
        {
            string r = new NodeRectanglePresup().calResult(new Commond.SubForm.Node.presupData().xmlData(), false);
            Assert.Equal(3.265, Fig(r, "得到支座底板下混凝土分布压应力为:"), 3);
            Assert.Equal(8.75, Fig(r, "得到偏心弯矩为:"), 3);
            Assert.Equal(100.0, Fig(r, "得到剪力为:"), 3);
        }

        // Tension bearing, 4 bolts M20 Q235: one bolt A0·140 = 245·140 = 34.3 kN, four 137.2 kN;
        // 1.3·100/4 = 32.5 kN ≤ 34.3 passes. Plate under one bolt: lever L/2 - Lt = 175 - 50 = 125 mm.
        [Fact]
        public void NNetReckRectanglePullsup()
        {
            string r = new NodeRectanglePullsup().calResult(new Commond.SubForm.Node.tensupData().xmlData(), false);
            Assert.Equal(34.3, Fig(r, "即单个锚栓承载力="), 3);
            Assert.Equal(137.2, Fig(r, "四个锚拴的承载力="), 3);
            Assert.Contains("锚拴受拉满足", r);
            Assert.Equal(125.0, Fig(r, "锚拴至支承边距离为"), 3);
        }

        // Circular bearing D = 350 (R = 175), N = 400 kN, V = 50 kN at H = 300: e = VH/N = 37.5 ≤ R/4:
        // Pc = N/(πR²)(1 + 4e/R) = 4.15740·1.85714 = 7.721 MPa, friction 0.4N = 160 kN ≥ V.
        [Fact]
        public void NNetReckRoundPresup()
        {
            string r = new NodeRoundPresup().calResult(new Commond.SubForm.Node.presupCData().xmlData(), false);
            Assert.Equal(7.721, Fig(r, "底板下混凝土最大压应力: "), 3);
            Assert.Equal(160.0, Fig(r, "底板底面的摩擦力="), 3);
        }

        // Circular tension bearing, N = 100 kN, V = 20 kN at H = 300: e = 60; li = 50 + 0.08·175 = 64,
        // d = 111 ≥ e: T = N(d + e)/(2d) = 100·171/222 = 77.027 kN; two M30 Q235: 2·561·140·0.8 = 125.664.
        [Fact]
        public void NNetReckRoundPullsup()
        {
            var d = new Commond.SubForm.Node.tensupCData { Vx = 20000 };
            string r = new NodeRoundPullsup().calResult(d.xmlData(), false);
            Assert.Equal(77.027, Fig(r, "锚栓拉力: "), 3);
            Assert.Equal(125.664, Fig(r, "两个锚拴承载力="), 3);
        }

        // Rubber bearing 350×300, N = 300 kN: σ = 2.857 MPa; sliding Gr·a·b·Δ/(t - ts) =
        // 1.1·105000·12/40 = 34.65 kN against 0.2·Nd = 36 kN.
        [Fact]
        public void NNetReckRubberSup()
        {
            string r = new Node_rubsup().calResult(new Commond.SubForm.Node.rubsupData().xmlData(), false);
            Assert.Equal(2.857, Fig(r, "得到支座底板下分布压应力为:"), 3);
            Assert.Equal(34.65, Fig(r, "支座的滑动力: "), 3);
            Assert.Equal(36.0, Fig(r, "支座的抗滑力: "), 3);
            Assert.Contains("橡胶垫满足抗滑要求", r);
        }

        // Rubber bearing 300×300, layers tr = 5: shape factor ab/(2(a + b)tr) = 90000/6000 = 15, the
        // table's last entry, E = 1157 MPa; Δ = N(t - ts)/(abE) = 3e5·40/(90000·1157) = 0.115 mm.
        [Fact]
        public void NNetReckRubberSupShapeFactor15()
        {
            var d = new Commond.SubForm.Node.rubsupData { L = 300, B = 300, Tr = 5 };
            string r = new Node_rubsup().calResult(d.xmlData(), false);
            Assert.Equal(1157.0, Fig(r, "支座的抗压弹性模量: "), 3);
            Assert.Equal(0.115, Fig(r, "支座的平均压缩变形量: "), 3);
        }

        // Embedded foot, H400×250×8×12, Q235: N_B = (250·400 - 242·376)·215 = 1936.72 kN; end
        // concrete area (250 + 500)(250 + 200) - 250·400/2 = 287500 mm². The concrete is the one the
        // window's list shows at that index (C15, C20, ... : index 3 is C30, fc 14.3).
        // Depth 1.5 m as typed in the window (hb = 1500 mm), storey 3 m: Ms = W·f = 1306631.25·215
        // = 280.926 kN·m, V = 2Ms/3000 = 187283.8 N; B = 8 + 2(20 + 12) = 72, stirrups 2×Φ8 @100:
        // fB = π·64/4·2·210/(100·72) = 2.932153 (< 14.3·√(450/72) = 35.75); Hv = V/(B·fB) = 887.117
        // < hb: M_B = Ms + V·hb/2 - B·fB/4·(hb² - Hv²) = 280.926 + 140.463 - 52.7788·(2.25e6 -
        // 786977)/1e6 = 344.172 kN·m; end shear B·fB·(hb + Hv)/2 = 211.115·2387.117/2 = 251.978 kN.
        [Fact]
        public void NEmbedSFoot()
        {
            var d = new Commond.SubForm.Node.SSfootData { hd = 3, ms = 1.5 };
            string r = new NodeNEmbedSFoot().calResult(d.xmlData(), false);
            Assert.Contains("混凝土:C30", r);
            Assert.Equal(14.3, Fig(r, "混凝土轴心抗压强度设计值fc:"), 3);
            Assert.Equal(1936.72, Fig(r, "型钢轴力承载力(按型钢截面积等强计算):"), 3);
            Assert.Equal(287500.0, Fig(r, "端部混凝土受剪面积:"), 3);
            Assert.Equal(1500.0, Fig(r, "柱脚埋深H<sub>b</sub>="), 3);
            Assert.Equal(344.172, Fig(r, "\r5弯矩设计值:"), 3);
            Assert.Equal(251.978, Fig(r, "对端部混凝土作用的剪力设计值:"), 3);
        }

        // Column splice H400×250×8×12, N = 1000 kN, M = 100 kN·m, V = 200 kN: A = 2·3000 + 376·8 = 9008,
        // I = (250·400³ - 242·376³)/12 = 2.613263e8, W = 1306631.25; σc = 111.012, σb = 76.533,
        // τ = V/(0.85·3008) = 78.223 MPa. Web bolt M24 10.9 double shear: 0.9·2·0.45·225 = 182.25 kN.
        [Fact]
        public void NHColumnSpellConnect()
        {
            string r = new NodeNHColumnSpellConnect().calResult(new HColumnSC().xmlData(), false);
            Assert.Equal(111.012, Fig(r, "受压应力："), 3);
            Assert.Equal(76.533, Fig(r, "弯曲应力："), 3);
            Assert.Equal(78.223, Fig(r, "剪应力："), 3);
            Assert.Contains("0.9*2.0*0.450*225.000#=#182.250kN", r);
        }

        // Same splice, flanges in single shear with 4×2 M24 10.9 bolts a side: bolt-shear moment
        // 0.75·1·8·353·1040·(400 - 12) = 854.655 kN·m (one shear plane, fu = 1040 MPa, Ae = 353 mm²).
        [Fact]
        public void NHColumnSpellConnectSingleShearBolts()
        {
            string r = new NodeNHColumnSpellConnect().calResult(new HColumnSC().xmlData(), false);
            Assert.Contains("单侧翼缘螺栓排列为4行2列", r);
            Assert.Equal(854.655, Fig(r, "柱翼缘连接高强度螺栓的抗剪最大承载力的相应最大弯矩为："), 3);
        }

        // Rigid beam-column joint, welded web (type 2): flange butt weld σ = M/((h - tf)·b·tf) =
        // 300e6/(388·250·12) = 257.732 MPa. Precise method, flange as an equivalent fillet (8-69):
        // b = 250·ftw/ffw = 250·215/160 = 335.9375, I = 2(335.9375·12³/12 + 335.9375·12·194²) = 303537000.
        // Flange 20 mm, web 8 mm, M = 400 kN·m: σ = 400e6/(380·250·20) = 210.526 MPa against the
        // flange's ftw = 205 (16 < t ≤ 40), not the web's 215.
        // Brief report, welded web: leg hf from 8-68b 8·125/(4·0.7·160) = 2.232 → 3, below 1.5√8 = 4.243 →
        // 5; Vu = 1.4·5·296·375/√3 = 448.601 kN ≥ 1.4Vp = 1.4·2·(1446752·235)/6000 = 158.660 kN.
        // Bolted web (default, M24 8.8, d0 = 26): 5 rows, arms 0, ±78, ±156 →
        // Mu = 12·250·375·388 + 0.75·353·830·2·(78 + 156) = 436.5 + 102.839 = 539.339 kN·m.
        // Same with M = 500, M2 = 100 kN·m, span 2 m: 8-8c n = 600e6/(2000·0.9·0.45·175e3) = 4.233 → 5 bolts
        // (8-8a 100/70.875 → 2, 8-8b 0.85·376·8·125/(2·70875) → 3), so 5 govern.
        [Fact]
        public void NHSectionGirderAndPillarJC()
        {
            var d = new sectionGriderPillarJCData { fp = 2 };
            string r = new NodeNHSectionGirderAndPillarJC().calResult(d.xmlData(), false);
            Assert.Equal(257.732, Fig(r, "梁翼缘对接焊缝的强度σ="), 3);
            Assert.Equal(303537000.0, Fig(r, "梁翼缘等效角焊缝的截面惯性矩为:"), 3);
            Assert.Contains("抗剪最大承载力为：448.601kN\r5V<sub>u</sub>>1.4V<sub>p</sub>", new NodeNHSectionGirderAndPillarJC().calResult(d.xmlData(), true));
            r = new NodeNHSectionGirderAndPillarJC().calResult(new sectionGriderPillarJCData { fp = 2, lyt = 20, m = 400 }.xmlData(), false);
            Assert.Contains("强度σ=210.526Mpa\r4梁翼缘对接焊缝的强度设计值f=205.000Mpa\raσ>f", r);
            r = new NodeNHSectionGirderAndPillarJC().calResult(new sectionGriderPillarJCData().xmlData(), false);
            Assert.Equal(539.339, Fig(r, "腹板高强度螺栓的抗弯最大承载力为："), 3);
            Assert.Contains("所需的高强螺栓数目为:5\r", new NodeNHSectionGirderAndPillarJC().calResult(new sectionGriderPillarJCData { m = 500, kd = 2 }.xmlData(), false));
        }

        // Beam splice H400×250×8×12 Q235, M = 200 kN·m, V = 100 kN, span 6 m. I = 2.613263e8,
        // Iw = 8·376³/12 = 3.543825e7, W = 1306631.25: Ma = 280.93 kN·m, Va = 3008·125 = 376 kN → V
        // raised to 188 kN. Web M22 (d0 = 24) single shear, plate 400 - 60 - 24 = 316 → 320:
        // 4 rows at (320 - 96)/3 = 74.667, columns 3d0 = 72 apart; Nv = 0.9·0.45·190 = 76.95 kN.
        // Worst bolt = √((Mw·x/Σr²)² + (V/n + Mw·Σy/Σr²)²), Σy over the half-column, Σr² = Σx² + Σy².
        // a) Mw given 3 kN·m, 2 columns: Σr² = 2·2(37.333² + 112²) + 4·2·36² = 66119.1;
        //    √((3e6·36/66119.1)² + (23500 + 3e6·149.333/66119.1)²) = √(1633.4² + 30275.7²) = 30.320 kN.
        //    Flange (double shear, M24): N_F = (200 - 3)/0.388 = 507.732 kN.
        //    Mu = (3000 - 2·12·26)·375·388 = 345.708 kN·m.
        // b) Mw = M·Iw/I = 27.12185 kN·m: 2 columns give 86.0 kN > 76.95, so 3 (x = 0, ±72):
        //    Σr² = 3·27875.56 + 4·2·72² = 125098.7; √((27.12185e6·72/125098.7)² + (188000/12 +
        //    27.12185e6·149.333/125098.7)²) = √(15609.9² + 48042.7²) = 50.515 kN; N_F = 172.878/0.388 = 445.562.
        // c) welded flanges: Mu = 3000·375·388 = 436.5 kN·m ≥ 1.2Mp, Mp = (250·12·388 + 376²·8/4)·235
        //    = 339.987 kN·m; Vp = 2Mp/6000 = 113.329 kN.
        // d) as a) with web M16 (d0 = 18, Nv = 0.9·0.45·100 = 40.5 kN): 5 rows at 248/4 = 62 (odd, one on
        //    the axis), Σy = 62 + 124 = 186; Σr² = 2·2(62² + 124²) + 5·2·27² = 84170;
        //    √((3e6·27/84170)² + (18800 + 3e6·186/84170)²) = √(962.3² + 25429.4²) = 25.448 kN.
        [Theory]
        [InlineData(1, 3e6, 2, 30.320, 507.732, 345.708)]
        [InlineData(1, 0.0, 3, 50.515, 445.562, 345.708)]
        [InlineData(2, 3e6, 2, 30.320, 0.0, 436.5)]
        [InlineData(1, 3e6, 2, 25.448, 507.732, 345.708, 0, 5)]
        public void NHSectionGirderSpliceC(int yp, double mh, int cols, double N1, double NF, double Mu, int fd = 2, int rows = 4)
        {
            var d = new NHSectionGSCData { yp = yp, fp = 0, mh = mh, fd = fd };
            string r = new NodeNHSectionGirderSpliceC().calResult(d.xmlData(), false);
            Assert.Contains("腹板一侧螺栓排列为" + rows + "行" + cols + "列", r);
            Assert.Equal(N1, Fig(r, "\r4受力最大的一个高强螺栓所受的力为:"), 3);
            Assert.Equal(Mu, Fig(r, "拼接连接节点抗弯最大承载力为："), 3);
            Assert.Equal(339.987, Fig(r, "梁的全塑性弯矩为"), 3);
            Assert.Equal(113.329, Fig(r, "对应的剪力为："), 3);
            if (yp != 2) Assert.Equal(NF, Fig(r, "翼缘承担的轴向力为："), 3);
        }

        // Case a) above, saved without whitespace between elements: the web bolt block directly
        // follows the flange bolt block and must still be read (web M22 10.9, worst bolt 30.320 kN).
        [Fact]
        public void NHSectionGirderSpliceCCompactXml()
        {
            string xml = new NHSectionGSCData { yp = 1, fp = 0, mh = 3e6 }.xmlData();
            xml = System.Text.RegularExpressions.Regex.Replace(xml, @">\s+<", "><");
            string r = new NodeNHSectionGirderSpliceC().calResult(xml, false);
            Assert.Contains("腹板拼接类型:单剪\r4螺栓直径为:M22,螺栓性能等级10.9级", r);
            Assert.Equal(30.320, Fig(r, "\r4受力最大的一个高强螺栓所受的力为:"), 3);
        }

        // Shear-plate hinge joint, M24 10.9, μ = 0.45: 0.9·0.45·225 = 91.125 kN; plate height:
        // outer row fun5(12 + 25 + 2·26) = 90 from the flange face, n0 = 376 - 2·78 = 220, + 4·26 = 324.
        // Shallow beam h = 270, V = 180 kN: n0 = 246 - 156 = 90, so 3 rows (45 < 78) give way to more
        // columns with 2 rows kept. 2×2 (e = 80 + 39): √(45000² + (21.42e6/(4·59.548))²) = 100.558 > 91.125;
        // 2×3 (e = 80 + 78 = 158, Σr² = 2·45² + 4·(45² + 78²) = 36486, r = √8109 = 90.050):
        // √(30000² + (28.44e6·90.050/36486)²) = √(30000² + 70192²) = 76.334 kN.
        [Fact]
        public void NHSectionGrirderAColumnHingeJoint()
        {
            string r = new NodeNHSectionGrirderAColumnHingeJoint().calResult(new NHSGAHingeJoint().xmlData(), false);
            Assert.Equal(91.125, Fig(r, "一个高强螺栓抗剪承载力为:"), 3);
            Assert.Equal(324.0, Fig(r, "连接板高度为"), 3);
            r = new NodeNHSectionGrirderAColumnHingeJoint().calResult(new NHSGAHingeJoint { h = 270, v = 180000 }.xmlData(), false);
            Assert.Contains("左边=76.334kN\r4右边=91.125kN\r5计算结果:2行3列", r);
        }

        // Plate heights go up to the next multiple of 5 (fun5): column splice h - 60 - 2·12 with
        // h = 492, 400, 489: 408 → 410, 316 → 320, 405 stays; bolted beam-column joint 400 - 60 - 24
        // = 316 → 320; hinge joint with M22 (d0 = 24): 12 + 25 + 48 = 85 stays, so the outer rows
        // are 73 inside the flanges, n0 = 376 - 2·73 = 230, plate 230 + 4·24 = 326.
        [Fact]
        public void NodePlateHeightsRoundUpTo5()
        {
            foreach (var (h, plate) in new[] { (492.0, 410.0), (400.0, 320.0), (489.0, 405.0) })
                Assert.Equal(plate, Fig(new NodeNHColumnSpellConnect().calResult(new HColumnSC { h = h }.xmlData(), false), "根据构造取腹板连接板高度为:"), 3);
            Assert.Equal(320.0, Fig(new NodeNHSectionGirderAndPillarJC().calResult(new sectionGriderPillarJCData().xmlData(), false), "连接板高度为:"), 3);
            Assert.Equal(326.0, Fig(new NodeNHSectionGrirderAColumnHingeJoint().calResult(new NHSGAHingeJoint { d = 2 }.xmlData(), false), "连接板高度为"), 3);
        }

        // Lower column H300×250×8×12 about its strong axis: (250·300³ - 242·276³)/12·2/300 = 923362.56;
        // about its weak axis (window's second choice): (2·12·250³/12 + 276·8³/12)·2/250 = 250094.208.
        [Theory]
        [InlineData(0, 923362.56)]
        [InlineData(1, 250094.208)]
        public void NSectionConcreteGirderArea(int xk, double w)
        {
            var d = new SectionConcreteGirderArea { Xk = xk };
            string r = new NodeSectionConcreteGirderA().calResult(d.xmlData());
            Assert.Equal(w, Fig(r, "下柱柱端型钢的截面模量为:"), 3);
        }

        // Top-floor edge joints, beams H250×200×8×10 Q235: W = (200·250³ - 192·230³)/12·2/250 =
        // 525957.333, Mb = W/0.85·1.05·215 = 139.688 kN·m; no storey reduction on the top floor:
        // Vj = 1.05·Mb/(250 - 10) = 611.135 kN for one beam (position 5), 1222.271 kN for two (4).
        [Theory]
        [InlineData(4, 1222.271)]
        [InlineData(5, 611.135)]
        public void NSectionConcreteGirderAreaTopEdgeShear(int wz, double vj)
        {
            var d = new SectionConcreteGirderArea { wz = wz };
            string r = new NodeSectionConcreteGirderA().calResult(d.xmlData());
            Assert.Equal(vj, Fig(r, "节点剪力设计值为:"), 3);
        }
    }
}
