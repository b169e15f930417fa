using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Commond.MajorClass;
using Xunit;
using static Commond.MajorClass.section;

namespace Commond.Tests
{
    /// <summary>
    /// Section windows: curSec built as each window's Load/SaveCurData builds it, then the window's path
    /// new SecData{OriData = new SecOriData(curSec)} → sec_Comp → sec_Cal → OutText("mm").
    /// Expected figures are worked out by hand from the parts (rectangles, tubes: A = Σa, I = Σ(i + a·d²)),
    /// or taken from the GB/T 706 / GB/T 11263 tables for rolled shapes with root fillets and sloped flanges.
    /// </summary>
    public class SectionTests
    {
        static SecOriData Ori(string mode, int type, string typeName, object[] para, params IFormedSecData[] parts)
        {
            SecOriData o = new SecOriData { CombingMode = mode, Sec_Type = type, Type_Name = typeName, Sec_Name = "t" };
            o.sec_Para = new Hashtable();
            for (int i = 0; i < para.Length; i += 2) o.sec_Para[para[i]] = Convert.ToDouble(para[i + 1]);
            o.formed_Sub = new ArrayList(parts);
            return o;
        }

        static SecData Run(SecOriData cur, out string report)
        {
            SecData s = new SecData { OriData = new SecOriData(cur) };
            s.sec_Comp();
            s.sec_Cal();
            report = s.OutText("mm");
            return s;
        }

        // A figure of the report: "\r5面积:;2000.000 mm²"
        static double Fig(string rep, string label)
        {
            int i = rep.IndexOf("\r5" + label + ":;") + label.Length + 4;
            return double.Parse(rep.Substring(i, rep.IndexOf(' ', i) - i));
        }

        static Formed_HH HH(double h, double b, double tw, double tf) { return new Formed_HH(h, b, b, tw, tf, tf, 0, "H"); }
        static Formed_C C10() { return new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "GB_[10"); }
        static Formed_CB CB() { return new Formed_CB(100, 50, 2.5, 15, "C100x50x15x2.5"); }
        static Formed_DL L100() { return new Formed_DL(100, 10, 0, "L100x10"); }
        static Formed_BL L100x63() { return new Formed_BL(100, 63, 10, 0, "L100x63x10"); }
        static Formed_O O(double d, double t) { return new Formed_O(d, t, "O"); }

        static SecOriData Window(string w)
        {
            switch (w)
            {
                case "SteePplate": return Ori("型钢", 1, "钢板", new object[] { "P_B", 200, "P_T", 10 }, new Formed_P(200, 10, "t"));
                case "SquareSteelTtube": return new Formed_DL(100, 10, 12, "GB_L100x10").outOriData();
                case "NotEqualAngleIron": return new Formed_BL(100, 63, 10, 10, "GB_L100x63x10").outOriData();
                case "IShapedSteel": return new Formed_I(100, 68, 7.6, 4.5, 6.5, 3.3, "GB_I10").outOriData();
                case "ChannelSteel": return C10().outOriData();
                case "CircularTube": return O(102, 3.5).outOriData();
                case "HSteelRolling": return new Formed_H(148, 100, 9, 6, 8, "GB_HM150x100").outOriData();
                case "TStructuralSteel": return new Formed_T(100, 100, 10, 10, 0, "T").outOriData();
                case "EqualAngleIron": return new Formed_F(100, 4, "F100x4").outOriData();
                case "RectangPipeTube": return new Formed_J(100, 40, 2, "J100x40x2").outOriData();
                case "CStructuralSteel": return CB().outOriData();
                case "ZStructuralSteel": return new Formed_ZB(100, 40, 2, 20, "Z").outOriData();
                case "WeldHSteelSection": return new Formed_HH(400, 200, 150, 10, 20, 10, 0, "H").outOriData();
                case "BoxPile": return Ori("实腹式", 101, "箱形", new object[] { "H", 500, "B", 300, "B1", 300, "B2", 300, "T1", 20, "T2", 20, "T3", 10 });
                case "StrengthenHSection": return Ori("实腹式", 102, "增强H型", new object[] { "B3", 300, "B4", 300, "T3", 10, "T4", 10 }, HH(400, 200, 10, 16));
                case "EnhanceBoxPile": return Ori("实腹式", 103, "增强箱形", new object[] { "H", 400, "B", 300, "B1", 300, "B2", 300, "B3", 350, "B4", 350, "T", 10, "T1", 20, "T2", 20, "T3", 10, "T4", 10 });
                case "TAndCircularTube": return Ori("实腹式", 104, "T+圆管", new object[] { "H", 500, "B", 200, "TW", 10, "T", 20 }, O(200, 10));
                case "VeneerTwoPipe": return Ori("实腹式", 105, "单板两圆管", new object[] { "H", 600, "T1", 10 }, O(200, 10), O(200, 10));
                case "DoubleBoardTwoPipe": return Ori("实腹式", 106, "双板两圆管", new object[] { "H", 600, "B", 120, "T", 20 }, O(200, 10), O(200, 10));
                case "SilentDoubleCCombSec": return Ori("实腹式", 107, "闭口双C形", new object[] { "A", 100 }, CB());
                case "OpenDoubleCCombSec": return Ori("实腹式", 108, "开口双C形", new object[] { "A", 10 }, CB());
                case "OpenDoubleChannelSteel": return Ori("实腹式", 109, "开口双槽钢", new object[] { "A", 10 }, C10(), C10());
                case "SilentDoubleChannelSteel": return Ori("实腹式", 110, "闭口双槽钢", new object[] { "A", 100 }, C10());
                case "EqualDoubleAngleSteel": return Ori("实腹式", 111, "等边双角钢", new object[] { "A", 10 }, L100());
                case "ShortLimbDoubleAngleSteel": return Ori("实腹式", 112, "短肢连不等边双角钢", new object[] { "A", 10 }, L100x63());
                case "LongLimbsDoubleAngleSteel": return Ori("实腹式", 113, "长肢连不等边双角钢", new object[] { "A", 10 }, L100x63());
                case "TenSidesTwoAngleSteel": return Ori("实腹式", 114, "十字等边双角钢", new object[] { "A", 10 }, L100());
                case "TenSidesFourAngleSteel": return Ori("实腹式", 115, "十字等边四角钢", new object[] { "A", 10 }, L100());
                case "RealAbdomenAngleSteelH": return Ori("实腹式", 116, "实腹角钢H型", new object[] { "H", 600, "B", 300, "B1", 300, "T", 10, "T1", 20 }, HH(400, 200, 10, 16), L100());
                case "RealAbdomenDoubleChannelSteel": return Ori("实腹式", 117, "实腹双槽钢", new object[] { "H", 300, "T", 10 }, C10(), C10());
                case "RealAbdomenDoubleH": return Ori("实腹式", 118, "实腹双H型", new object[] { "H", 800, "T", 10 }, HH(400, 200, 10, 16), HH(400, 200, 10, 16));
                case "THCombinationSection": return Ori("实腹式", 119, "实腹TH型", new object[] { "H", 600, "B1", 300, "T", 10, "T1", 20 }, HH(400, 200, 10, 16));
                case "RealAbdomenChannelSteelH": return Ori("实腹式", 120, "实腹槽钢H型", new object[] { "H", 500, "T", 10 }, HH(300, 200, 8, 12), C10());
                case "SymmCrossColumnComSecxaml": return Ori("实腹式", 119, "十字柱", new object[] { "H", 400, "B", 200, "T", 20, "T1", 10 }, new Formed_HH(400, 200, 200, 10, 20, 20, 1, "H"));
                case "DoubleLimbDoubleChannelSteel": return Ori("双肢格构式", 201, "双槽钢双肢柱", new object[] { "H", 200 }, C10(), C10());
                case "DoubleHSteelColumnBothLimbs": return Ori("双肢格构式", 202, "双肢双H型", new object[] { "H", 600 }, HH(400, 200, 10, 16), HH(400, 200, 10, 16));
                case "DoubleLimbAngleSteelH": return Ori("双肢格构式", 203, "双肢角钢H型", new object[] { "H", 600, "B1", 300, "T1", 20 }, HH(400, 200, 10, 16), L100());
                case "DoubleLimbChannelSteelH": return Ori("双肢格构式", 204, "双肢槽钢H", new object[] { "H", 500 }, HH(300, 200, 8, 12), C10());
                case "ThreeLimbPipe": return Ori("三肢格构式", 301, "三肢圆管", new object[] { "H", 400, "B", 400 }, O(102, 3.5), O(102, 3.5));
                case "FourLimbsAngleSteel": return Ori("四肢格构式", 401, "四肢角钢", new object[] { "H", 400, "B", 400 }, L100(), L100());
                case "FourLimbPipe": return Ori("四肢格构式", 402, "四肢圆管", new object[] { "H", 400, "B", 400 }, O(102, 3.5), O(102, 3.5));
            }
            throw new ArgumentException(w);
        }

        // A: area (mm²), cy: centroid Y in the section's coordinates (mm), Ix, Iy (mm⁴); tol: relative.
        [Theory]
        [InlineData("SteePplate", 2000, 0, 16666.667, 6666666.7, 1e-6)]             // 200×10: 200·10³/12, 10·200³/12
        [InlineData("SquareSteelTtube", 1926.18, 28.4, 1795100, 1795100, 0.01)]     // L100×10 r12: A = 10(200-10)+0.215(12²-2·(10/3)²); table z0 2.84cm, I 179.51cm⁴
        [InlineData("NotEqualAngleIron", 1546.7, 34.0, 1538100, 471200, 0.015)]     // L100×63×10: table 15.467cm², y0 3.40cm, Ix 153.81, Iy 47.12cm⁴
        [InlineData("IShapedSteel", 1434.5, 0, 2450000, 330000, 0.015)]            // I10: A = 100·4.5+2·7.6(68-4.5)+0.615(6.5²-3.3²); table Ix 245, Iy 33.0cm⁴
        [InlineData("ChannelSteel", 1274.8, 0, 1983000, 256000, 0.025)]            // [10: A = 100·5.3+2·8.5(48-5.3)+0.349(8.5²-4.2²); table Ix 198.3, Iy 25.6cm⁴
        [InlineData("CircularTube", 1083.06, 0, 1315178, 1315178, 1e-5)]          // π/4(102²-95²), π/64(102⁴-95⁴)
        [InlineData("HSteelRolling", 2634.9, 74, 10000000, 1500000, 0.01)]         // HM150×100: 6·130+2·100·9+0.858·8²; table Ix 1000, Iy 150cm⁴; bottom at y=0
        [InlineData("TStructuralSteel", 1900, 71.316, 1800044, 840833, 1e-5)]      // flange 100×10 on stem 10×90: cy = (1000·95+900·45)/1900
        [InlineData("EqualAngleIron", 1536, 0, 2363392, 2363392, 1e-6)]            // square tube 100×4: 100²-92², (100⁴-92⁴)/12
        [InlineData("RectangPipeTube", 544, 0, 679125, 160085, 1e-5)]             // 100×40×2: (40·100³-36·96³)/12, (100·40³-96·36³)/12
        [InlineData("CStructuralSteel", 550, 0, 880052, 190050, 1e-5)]            // web 100×2.5, flanges 47.5×2.5, lips 2.5×12.5
        [InlineData("ZStructuralSteel", 424, 0, 643125, 183149, 1e-5)]            // web 2×100, flanges 38×2, lips 2×18 from y 30 to 48
        [InlineData("WeldHSteelSection", 9200, 248.804, 221973514, 16176667, 1e-6)]  // 200×20 top, 150×10 bottom, web 370×10
        [InlineData("BoxPile", 21200, 250, 853826667, 283506667, 1e-6)]           // 2·300×20 + 2·10×460
        [InlineData("StrengthenHSection", 16080, 200, 529796160, 66364000, 1e-6)]  // H400×200×10×16 + 300×10 above and below
        [InlineData("EnhanceBoxPile", 26200, 200, 805593333, 312898333, 1e-6)]     // box 400×300 (20, 10) + 350×10 covers
        [InlineData("TAndCircularTube", 13769.03, 222.383, 671912500, 40374843, 1e-5)]  // D200×10 + web 10×380 + 200×20 at y 490
        [InlineData("VeneerTwoPipe", 15938.05, 300, 1181777707, 54053019, 1e-5)]  // two D200×10 600 apart, plate 10×400
        [InlineData("DoubleBoardTwoPipe", 29009.85, 300, 1387585574, 97268237, 1e-5)]  // plates 20×(400+2·(100-√(100²-50²))) at x ±50
        [InlineData("SilentDoubleCCombSec", 1100, 0, 1760104, 7877292, 1e-5)]      // C100×50×15×2.5 toes 100 apart
        [InlineData("OpenDoubleCCombSec", 1100, 0, 1760104, 934167, 1e-5)]         // backs 10 apart
        [InlineData("OpenDoubleChannelSteel", 2549.6, 0, 3966000, 1552339, 0.025)]  // 2·[10 backs 10 apart: 2(25.6e4+1274.8(5+15.2)²)
        [InlineData("SilentDoubleChannelSteel", 2549.6, 0, 3966000, 17991650, 0.025)]  // toes 100 apart: 2(25.6e4+1274.8(98-15.2)²)
        [InlineData("EqualDoubleAngleSteel", 3800, -28.684, 3600088, 7911667, 1e-5)]   // L100×10 (r 0) back to back, gap 10
        [InlineData("ShortLimbDoubleAngleSteel", 3060, -15.912, 952236, 7831500, 1e-5)]  // L100×63×10, 63 legs joined
        [InlineData("LongLimbsDoubleAngleSteel", 3060, -34.412, 3078441, 2290380, 1e-5)]  // 100 legs joined
        [InlineData("TenSidesTwoAngleSteel", 3800, 0, 7911667, 7911667, 1e-5)]     // cross of two L100×10, gap 10
        [InlineData("TenSidesFourAngleSteel", 7600, 0, 15823333, 15823333, 1e-5)]  // four L100×10 round a 10×10 gap
        [InlineData("RealAbdomenAngleSteelH", 25630, 285.481, 1830315656, 382170743, 1e-5)]  // H lying + web 10×575 + 300×20 + 2 L100×10
        [InlineData("RealAbdomenDoubleChannelSteel", 5443.6, 150, 67039161, 3990117, 0.02)]  // 2·[10 backs 300 apart + plate 10×289.4
        [InlineData("RealAbdomenDoubleH", 28060, 400, 3679193833, 555258153, 1e-5)]  // two H lying 800 apart + plate 10×790
        [InlineData("THCombinationSection", 21830, 239.206, 1511431167, 322644077, 1e-5)]  // H lying + 10×575 + 300×20
        [InlineData("RealAbdomenChannelSteelH", 13189.8, 139.622, 462316569, 115630676, 0.01)]  // H300 lying + 10×490.7 + [10 at 500
        [InlineData("SymmCrossColumnComSecxaml", 23100, 0, 354642500, 354642500, 1e-6)]  // H400×200×10×20 + 2·20×200 + 2·175×10
        [InlineData("DoubleLimbDoubleChannelSteel", 2549.6, 100, 18846276, 3966000, 0.025)]  // 2·[10 backs 200 apart
        [InlineData("DoubleHSteelColumnBothLimbs", 20160, 300, 1857128000, 555192320, 1e-6)]  // two H lying 600 apart
        [InlineData("DoubleLimbAngleSteelH", 19880, 283.451, 1671525948, 329322827, 1e-5)]  // H lying + 2 L100×10 under 300×20 at 600
        [InlineData("DoubleLimbChannelSteelH", 8282.8, 74.615, 269771414, 115589784, 0.01)]  // H300 lying + [10 back at 500
        [InlineData("ThreeLimbPipe", 3249.19, 266.667, 119472369, 90590660, 1e-5)]  // D102×3.5 at (0,0), (±200,400)
        [InlineData("FourLimbsAngleSteel", 7600, 0, 230253333, 230253333, 1e-5)]  // L100×10 heels at (±200,±200)
        [InlineData("FourLimbPipe", 4332.26, 0, 178550964, 178550964, 1e-5)]      // D102×3.5 at (±200,±200)
        public void Window_report(string window, double A, double cy, double Ix, double Iy, double tol)
        {
            Run(Window(window), out string rep);
            Assert.InRange(Fig(rep, "面积"), A * (1 - tol) - 1e-3, A * (1 + tol) + 1e-3);
            Assert.InRange(Fig(rep, "形心坐标Y"), cy - Math.Abs(cy) * tol - 1e-3, cy + Math.Abs(cy) * tol + 1e-3);
            Assert.InRange(Fig(rep, "惯性矩I<sub>x</sub>"), Ix * (1 - tol) - 1e-3, Ix * (1 + tol) + 1e-3);
            Assert.InRange(Fig(rep, "惯性矩I<sub>y</sub>"), Iy * (1 - tol) - 1e-3, Iy * (1 + tol) + 1e-3);
        }
        // An unequal angle typed into the page: B = 100 in the box at the label B, b = 63 in the one at b (t 10, r 0),
        // read as the window reads them (Formed_BL(long box, short box, t, r)); the angle's long leg must be 100.
        // L100×63×10 as rectangles: 63×10 and 10×90 (A 1530), heel at the corner.
        // 116/203: both angles hang under the 300×20 plate (y 580..590), long leg down: 630 at y 575 (i 5250),
        // 900 at y 525 (i 607500); lying H400×200×10×16 about y = 0: A 10080, I 2·16·200³/12+368·10³/12 = 21364000;
        // plate A 6000 at 590; 116 also the web 10×575 at 292.5.
        // 203: A = 19140, S = 6000·590+2(630·575+900·525) = 5209500, I0 = 21364000+200000+6000·590²+2·456969000
        // = 3024102000, Ix = I0 - S²/A. 116: A = 24890, S = 5209500+5750·292.5, I0 += 10·575³/12+5750·292.5².
        // 401: four angles, long legs along x, heels at y = ±200: Σs = 100·10·5+530·36.5 = 24345,
        // Σs² = 100·10³/3+10(63³-10³)/3 = 863490; Ix = 4(200²·1530-400·24345+863490).
        [Theory]
        [InlineData("SubForm/Section/RealAbdomenAngleSteelH.xaml", "uctbEaiNB1", "uctbEaiNB", "RealAbdomenAngleSteelH", 1766437577)]
        [InlineData("SubForm/Section/DoubleLimbAngleSteelH.xaml", "uctbEaiNB1", "uctbEaiNB", "DoubleLimbAngleSteelH", 1606187149)]
        [InlineData("SubForm/Section/FourLimbsAngleSteel.xaml", "uctbNotb", "uctbNotB", "FourLimbsAngleSteel", 209301960)]
        public void Typed_unequal_angle_has_its_long_leg_at_B(string page, string longBox, string shortBox, string window, double Ix)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "001_Commond"))) dir = dir.Parent;
            var typed = Regex.Matches(File.ReadAllText(Path.Combine(dir.FullName, "001_Commond", "src", page)), "Content=\"([Bb])[^\"]*\"[^>]*/>\\s*<uc:UCTextboxNumber x:Name=\"(\\w+)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => m.Groups[1].Value == "B" ? 100.0 : 63.0);
            SecOriData cur = Window(window);
            for (int i = 0; i < cur.formed_Sub.Count; i++)
                if (cur.formed_Sub[i] is Formed_DL) cur.formed_Sub[i] = new Formed_BL(typed[longBox], typed[shortBox], 10, 0, "L");
            Assert.Equal(Ix, Run(cur, out _).sec_Ret.o_Ix, 0);
        }

        // 详细输出 (HH_STY 1) lists the welded H as its three plates; the section must stay the same.
        // 13: H400×200×10×20: A = 2·4000+360·10, Ix = 10·360³/12+2(200·20³/12+4000·190²); 121: as in Window_report.
        [Theory]
        [InlineData(13, 11600, 327946667)]
        [InlineData(121, 23100, 354642500)]
        public void Welded_H_split_into_plates_is_the_same_section(int type, double A, double Ix)
        {
            foreach (double sty in new double[] { 0, 1 })
            {
                Formed_HH h = new Formed_HH(400, 200, 200, 10, 20, 20, sty, "H");
                SecData s = Run(type == 13 ? h.outOriData() : Ori("实腹式", 121, "十字柱", new object[] { "H", 400, "B", 200, "T", 20, "T1", 10 }, h), out _);
                Assert.Equal(A, s.sec_Ret.o_Area, 6);
                Assert.Equal(Ix, s.sec_Ret.o_Ix, 0);
            }
        }

        // 增强H型 with an I-beam: the I is placed by its centre, so the 100×10 plates lie on its flanges: depth 10+100+10.
        [Fact]
        public void Strengthened_I_plates_lie_on_its_flanges()
        {
            SecData s = Run(Ori("实腹式", 102, "增强H型", new object[] { "B3", 100, "B4", 100, "T3", 10, "T4", 10 }, new Formed_I(100, 68, 7.6, 4.5, 6.5, 3.3, "I10")), out _);
            Assert.Equal(120, s.sec_Ret.o_MaxY - s.sec_Ret.o_MinY, 6);
            Assert.Equal(50, s.sec_Ret.o_CntY, 6);
        }

        // Limbs of laced columns: distances of the limb centroids from the centroid and the limbs' least radius.
        // 201: [10 backs 200 apart: y0 = 100-15.2 (table z0), i1 = √(25.6e4/1274.8) (table iy 1.41cm), γx 1.0 on the open axis.
        // 301: D102×3.5 at (0,0), (±200,400): cy = 800/3, so y0u = 400-800/3, y0d = 800/3, x0 = 200, i = √(1315178/1083.06).
        [Theory]
        [InlineData("DoubleLimbDoubleChannelSteel", 84.8, 84.8, 0, 14.17, 0.02)]
        [InlineData("ThreeLimbPipe", 133.333, 266.667, 200, 34.847, 1e-4)]
        public void Limbs_of_laced_columns(string window, double y0u, double y0d, double x0, double i1, double tol)
        {
            SecData s = Run(Window(window), out string rep);
            Assert.InRange(s.sec_Add.o_Y0u, y0u * (1 - tol), y0u * (1 + tol));
            Assert.InRange(s.sec_Add.o_Y0d, y0d * (1 - tol), y0d * (1 + tol));
            Assert.Equal(x0, s.sec_Add.o_X0l, 3);
            Assert.InRange(s.sec_Add.o_i0, i1 * (1 - tol), i1 * (1 + tol));
            Assert.Equal(1.0, s.sec_Add.o_Rxu);
            Assert.Equal(s.result_UL.o_Area, s.result_DL.o_Area, 6);
            Assert.Contains("\r3下分肢几何特性:", rep);
        }

        // What the member checks read from sec_Add. Welded H400×200×10×20: b/t = (200-10)/2/20, h0/tw = 360/10,
        // γx 1.05 (flange along the top), γy 1.2 (flange tips), open, b/c class, W at the upper left point = Ix/200.
        // Box 500×300 (flanges 20, webs 10): b0/t = 280/20, h0/tw = 460/10, closed, b/b class (ratios over 20), W = Ix/250.
        [Theory]
        [InlineData(13, 4.75, 0, 36, 1.2, 1, 1, 2, 327946667 / 200.0)]
        [InlineData(101, 0, 14, 46, 1.05, 0, 1, 1, 853826667 / 250.0)]
        public void Plate_ratios_and_check_points(int type, double bt, double bt0, double htx, double ryl, int cyl, int clx, int cly, double wul)
        {
            SecData s = Run(type == 13 ? new Formed_HH(400, 200, 200, 10, 20, 20, 0, "H").outOriData() : Window("BoxPile"), out _);
            SecAdd a = s.sec_Add;
            Assert.Equal(bt, a.o_b_t, 6);
            Assert.Equal(bt0, a.o_b_t0, 6);
            Assert.Equal(htx, a.o_h_tx, 6);
            Assert.Equal(1.05, a.o_Rxu);
            Assert.Equal(ryl, a.o_Ryl);
            Assert.Equal(cyl, a.o_cyl);
            Assert.Equal(clx, a.o_cla_Axi_X);
            Assert.Equal(cly, a.o_cla_Axi_Y);
            Assert.Equal(20, a.o_tMax);
            Assert.Equal(wul, a.o_Culx, 0);
        }

        // 实腹双槽钢 with webs of different thickness: [10 (tw 5.3) at the bottom, [12.6 (tw 5.5) at the top, H 300.
        // The plate fills the gap between the webs, 5.3 to 300-5.5: length 289.2, centre 5.3 + 289.2/2 = 149.9.
        [Fact]
        public void Double_channel_plate_fills_the_gap_between_the_webs()
        {
            SecData s = Run(Ori("实腹式", 117, "实腹双槽钢", new object[] { "H", 300, "T", 10 }, C10(), new Formed_C(126, 53, 9, 5.5, 9, 4.5, "GB_[12.6")), out _);
            SubSecData plate = (SubSecData)s.sec_Sub[1];
            Assert.Equal(289.2, ((Formed_P)plate.formedSec).P_b, 9);
            Assert.Equal(149.9, plate.P0.Y, 9);
        }

        // 附加计算点 of a 200×10 plate: at (0,2.5) Sx0 = 200·2.5·(2.5+1.25) = 1875, Wx0 = Ix/2.5 = 16666.667/2.5;
        // at (50,0) the point lies on the x axis, so Wx0 is unbounded, and Sy0 = 50·10·75 = 37500.
        // Both points come back when the case is saved (xmlData) and opened again from the grid (SecOriData(xml)),
        // and their figures when the calculated section is saved with a member case and read back (SecData(xml)).
        [Fact]
        public void Additional_points_of_a_saved_case()
        {
            SecOriData cur = Window("SteePplate");
            cur.anoCal_P = new ArrayList { new Point(0, 2.5), new Point(50, 0) };
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
            SecData s = Run(new SecOriData(cur.xmlData()), out string rep);
            Assert.Contains("\r5  面积矩S<sub>x0</sub>:;1875.000 mm³", rep);
            Assert.Contains("\r5  抵抗矩W<sub>x0</sub>:;6666.667 mm³", rep);
            Assert.Contains("\r5  面积矩S<sub>y0</sub>:;37500.000 mm³", rep);
            Assert.Contains("\r5  抵抗矩W<sub>x0</sub>:;附加计算点在中和轴上，抵抗矩无穷大", rep);
            Assert.Equal(rep, new SecData(s.xmlData()).OutText("mm"));
        }

        // Every section page (the 41 whose code reads cbUnit.SelectedValue as ComboBoxItem) must hold in cbUnit
        // ComboBoxItems whose Content OutText knows (mm, cm, m; anything else gives a report without figures) with
        // one selected from the start, and its case-name box must check a name (Value="1"): with Value 0 the
        // names the code writes there ("GB_I10") fail the number check and are deleted letter by letter.
        [Fact]
        public void Section_pages_hold_the_unit_and_name_the_code_reads()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "001_Commond"))) dir = dir.Parent;
            string src = Path.Combine(dir.FullName, "001_Commond", "src");
            var code = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories).Select(File.ReadAllText).ToList();
            var pages = Directory.GetFiles(src, "*.xaml", SearchOption.AllDirectories).Select(File.ReadAllText)
                .Where(x => code.Any(c => Regex.IsMatch(c, "partial class " + Regex.Match(x, "x:Class=\"[\\w.]*\\.(\\w+)\"").Groups[1].Value + "\\b")
                    && Regex.IsMatch(c, @"cbUnit\.SelectedValue as (System\.Windows\.Controls\.)?ComboBoxItem|\(ComboBoxItem\)\s*cbUnit\.SelectedValue"))).ToList();
            Assert.Equal(41, pages.Count);
            Assert.All(pages, x =>
            {
                Match unit = Regex.Match(x, "<ComboBox x:Name=\"cbUnit\"([^>]*)>(.*?)</ComboBox>", RegexOptions.Singleline);
                var items = Regex.Matches(unit.Groups[2].Value, "<ComboBoxItem Content=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                Assert.NotEmpty(items);
                Assert.All(items, i => Assert.Contains(i, new[] { "mm", "cm", "m" }));
                Assert.True(unit.Groups[1].Value.Contains("SelectedIndex=\"0\"") || unit.Groups[2].Value.Contains("IsSelected=\"True\""));
                Assert.Contains("x:Name=\"ucDiffsetName\" Value=\"1\"", x);
            });
        }
    }
}
