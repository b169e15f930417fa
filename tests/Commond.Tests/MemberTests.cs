using System;
using System.Collections;
using Commond.MajorClass;
using Xunit;
using static Commond.MajorClass.Member;
using static Commond.MajorClass.section;

namespace Commond.Tests
{
    /// <summary>
    /// Member windows: the input the window builds (input class + xmlData(), or the member engine with the section
    /// a section window hands back) through the same wrapper/engine, checked against figures worked out by hand.
    /// </summary>
    public class MemberTests
    {
        static string Calc(string input, string wrapper)
        {
            var asm = typeof(AppContext).Assembly;       // some wrappers are internal: reach them as the window does, by type
            object data = Activator.CreateInstance(asm.GetType(input, true));
            string xml = (string)data.GetType().GetMethod("xmlData").Invoke(data, null);
            object w = Activator.CreateInstance(asm.GetType(wrapper, true));
            return (string)w.GetType().GetMethod("calResult").Invoke(w, new object[] { xml, true });
        }

        // The window defaults (what Display shows): span 6 m, spacing S = 1.5 m, slope 1/20, Q235.
        // Areas on the mid-line of the cold-formed plates: C/Z 200x80x20x2: (198 + 2*78 + 2*19)*2 = 784 mm²;
        // tube 100x80x2: 2*(98 + 78)*2 = 704; tube 200x80x2: 2*(198 + 78)*2 = 1104; H 200x100x4.5, tw 2.3:
        // 2*100*4.5 + 191*2.3 = 1339.3; tw 4.5: 900 + 191*4.5 = 1759.5.
        // Self weight g = A*7.85e-6 t/m * 9.8 = 0.060312 (784), 0.054159 (704), 0.103032 (1339.3), 0.084932 (1104),
        // 0.135358 (1759.5) kN/m.
        // Secondary purlins, load normal to the roof (dead + live + 0.6 wind, cosα = 20/√401 = 0.998752):
        // (0.15*1.5 + g + 0.5*1.5*cosα)*cosα → 1.033 (784), 1.027 (704), 1.076 (1339.3) kN/m.
        // Main purlins, point load from each secondary purlin: max(p0 + p1, p0 + 0.7p1, p0 + p5) = 1.3 + 4.5 = 5.8 kN.
        // Wall beams, vertical line load: 0.15*1.5 + g → 0.285 (784), 0.310 (1104), 0.360 (1759.5) kN/m.
        [Theory]
        [InlineData("purlinData", "Member_purlin", "784.000", "垂直指向屋面的线荷载: 1.033kN/m")]       // MRoofCContinuousSpanPurlin
        [InlineData("purlinfData", "Member_purlin_f", "704.000", "垂直指向屋面的线荷载: 1.027kN/m")]    // MRoofSContinuousSpanPurlin
        [InlineData("purlinhData", "Member_purlin_h", "1339.300", "垂直指向屋面的线荷载: 1.076kN/m")]   // MRoofHContinuousSpanPurlin
        [InlineData("purlinzData", "Member_purlin_z", "784.000", "垂直指向屋面的线荷载: 1.033kN/m")]    // MRoofZContinuousSpanPurlin
        [InlineData("purlinMData", "Member_purlinM", "784.000", "组合后所受向下集中荷载: 5.800kN")]       // MRoofCLContinuousSpanPurlin
        [InlineData("purlinhMData", "Member_purlin_hM", "1339.300", "组合后所受向下集中荷载: 5.800kN")] // MRoofHLContinuousSpanPurlin
        [InlineData("purlinzMData", "Member_purlin_zM", "784.000", "组合后所受向下集中荷载: 5.800kN")]  // MRoofZLContinuousSpanPurlin
        [InlineData("purlinfMData", "Member_purlin_fM", "704.000", "组合后所受向下集中荷载: 5.800kN")]  // MRoofSLContinuousSpanPurlin
        [InlineData("wbeamData", "Member_wbeam", "784.000", "垂直线荷载: 0.285kN/m")]                    // MCWallBeam
        [InlineData("wbeamfData", "Member_wbeam_f", "1104.000", "垂直线荷载: 0.310kN/m")]               // MSWallBeam
        [InlineData("wbeamhData", "Member_wbeam_h", "1759.500", "垂直线荷载: 0.360kN/m")]               // MHWallBeam
        [InlineData("wbeamzData", "Member_wbeam_z", "784.000", "垂直线荷载: 0.285kN/m")]                // MZWallBeam
        public void PurlinAndWallBeamWindows(string input, string wrapper, string area, string load)
        {
            string r = Calc("Commond.SubForm.Member." + input, "Commond.MajorClass." + wrapper);
            Assert.Contains("A=" + area + "mm²", r);
            Assert.Contains(load, r);
            Assert.Contains("计算结束", r);
        }

        // MHWallBeam with a thinner web, tw = 3 (h 200, b 100, t 4.5): wind 1.4*0.5 kN/m²*1.5 m = 1.05 kN/m, horizontal
        // shear q = 1.05*6/2 = 3.15 kN, taken by the web: τ = 3q/(2 tw (h - 2t)) = 9450/(2*3*191) = 8.246 MPa.
        [Fact]
        public void HWallBeamWebShearUsesWebThickness()
        {
            string xml = new Commond.SubForm.Member.wbeamhData { tw = 3 }.xmlData();
            string r = new Commond.MajorClass.wbeamhData(xml).OutText(true);
            Assert.Contains("水平向:8.246Mpa", r);
        }

        // The section a section window hands back (WeldHSteelSection's btnBack): welded H 400x200x10x20.
        static SecData WeldedH()
        {
            SecData s = new SecData { OriData = new SecOriData(new Formed_HH(400, 200, 200, 10, 20, 20, 0, "H").outOriData()) };
            s.sec_Comp();
            s.sec_Cal();
            return s;
        }

        // FlexuralMember, Mx = 200 kN·m: Ix = (200*400³ - 190*360³)/12 = 3.27947e8 mm⁴, Wx = Ix/200 = 1.63973e6 mm³,
        // flange outstand 95/20 < 13 → γx = 1.05; σ = 200e6/(1.05*1.63973e6) = 116.163 MPa; t = 20 → f = 205.
        [Fact]
        public void FlexuralMemberBendingStress()
        {
            bendForceData m = new bendForceData { pSec = WeldedH(), Mx = 200 * 1e6, V = 100 * 1e3, mat = 1 };
            Assert.True(m.Main_Calc_Bend(true));
            Assert.Contains("8σ=116.163#Mpa;", m.res.doc_out);
            Assert.Contains("强度设计值f=205.000Mpa", m.res.doc_out);
        }

        // MAxiallyLoadedMembers, N = -1000 kN (compression), Lox = 6 m, Loy = 3 m: A = 11600 mm², ix = √(Ix/A) = 168.141,
        // iy = √(2*20*200³/12 + 360*10³/12)/A = 47.973; λx = 35.684, λy = 62.535. Welded H with sheared flange edges:
        // x class b, y class c (GB50017 table 5.1.2-1). Table C-2: φ(35) = 0.918, φ(36) = 0.914 → 0.915; table C-3:
        // φ(62) = 0.695, φ(63) = 0.689 → 0.692. N/(φA) = 1e6/(0.692*11600) = 124.58 MPa.
        [Fact]
        public void AxiallyLoadedColumnStabilityFactor()
        {
            AxleForceData m = new AxleForceData { pSec = WeldedH(), N = -1000 * 1e3, Lox = 6 * 1e3, Loy = 3 * 1e3, mat = 1, bd = new boardData() };
            Assert.True(m.MainCalc(true));
            Assert.Contains("φ<sub>x</sub>=0.915", m.res.doc_out);
            Assert.Contains("φ<sub>y</sub>=0.692", m.res.doc_out);
        }

        // FlexuralMember, rolled I40a (h 400, b 142, t 16.5, tw 10.5), Q235 (235/fy = 1), no bracing between supports
        // l1 = 6 m apart, a case saved, reopened, saved again and reopened (grid link → bendForceData(xml)).
        // Table B.2, I22–I40 at 6 m: uniform load on the top flange 0.60 (not above 0.6, kept); on the bottom flange
        // 0.85 → B.1-2: 1.07 - 0.282/0.85 = 0.738. The top flange's middle point (t = 16.5 > 0) keeps its stress check.
        [Theory]
        [InlineData(3, "0.600")]
        [InlineData(4, "0.738")]
        public void FlexuralRolledIReopenedCase(int loadType, string phib)
        {
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
            SecData s = new SecData { OriData = new Formed_I(400, 142, 16.5, 10.5, 12.5, 6.3, "I40a").outOriData() };
            s.sec_Comp();
            s.sec_Cal();
            bendForceData m = new bendForceData { pSec = s, Mx = 100 * 1e6, mat = 1, is_needed_stability = true, l1 = 6 * 1e3, force_type = loadType };
            bendForceData r = new bendForceData(new bendForceData(m.xmlData()).xmlData());
            Assert.True(r.Main_Calc_Bend(true));
            Assert.Contains("整体稳定系数为" + phib, r.res.doc_out);
            Assert.Contains("截面上部中间点应力", r.res.doc_out);
        }

        // MBendingCompressionMembers, N = -500 kN, Mx = 100 kN·m: N/A + Mx/(γx Wx) = 500e3/11600 + 100e6/(1.05*1.63973e6)
        // = 43.103 + 58.081 = 101.185 MPa (compression at the lower flange).
        [Fact]
        public void BendingCompressionMemberStrength()
        {
            prebenForceData m = new prebenForceData { pSec = WeldedH(), N = -500 * 1e3, Mx = 100 * 1e6, Lox = 6 * 1e3, Loy = 3 * 1e3, l1 = 3 * 1e3, mat = 1, bd = new boardData() };
            Assert.True(m.MainCalc(true));
            Assert.Contains("截面最大应力σ=-101.185Mpa", m.res.doc_out);
        }

        // MBendingCompressionMembers, cantilever of l1 = Loy = 3.6 m, first load case of the window (combo index 0: point
        // load at the free end on the top flange): ξ = 3600*20/(200*400) = 0.9, βb = 0.21 + 0.67*0.9 = 0.813 (table B.4).
        // λy = 3600/47.973 = 75.042; φb = 0.813*4320/75.042²*(11600*400/1.63973e6)*√(1 + (75.042*20/(4.4*400))²)
        // = 0.813*0.76715*2.82973*1.31422 = 2.319 → B.1-2: 1.07 - 0.282/2.319 = 0.948.
        [Fact]
        public void BendingCompressionCantileverPointLoad()
        {
            prebenForceData m = new prebenForceData { pSec = WeldedH(), N = -100 * 1e3, Mx = 100 * 1e6, Lox = 3.6e3, Loy = 3.6e3, l1 = 3.6e3, mat = 1, bd = new boardData(), bCantilever = true, force_type = 0 };
            m.MainCalc(true);
            Assert.Contains("8SUB(β,b)#=0.813;", m.res.doc_out);
            Assert.Contains("8SUBP(φ,b,')#=0.948;", m.res.doc_out);
        }

        // MBendingCompressionMembers, welded H 400 with a 300x20 top and a 150x14 bottom flange, web 10, N = -100 kN,
        // My = 10 kN·m, Lox = Loy = 3 m. A = 6000 + 2100 + 3660 = 11760 mm², centroid 261.54 mm above the bottom,
        // Ix = 2.91408e8 mm⁴ → ix = 157.415, λx = 19.058, λn = λx/π·√(235/206000) = 0.2049 ≤ 0.215 → φx = 1 - 0.65λn²
        // = 0.97271 (class b). Iy = (20*300³ + 14*150³ + 366*10³)/12 = 4.8968e7 mm⁴; the wide flange's tip (x = 150) is
        // a corner checked after the bottom middle point: W = Iy/150 = 326453 mm³, 5.2.5-1 with η = 1, φby = 1:
        // 1e5/(0.97271*11760) + 1e7/326453 = 8.742 + 30.632 = 39.374 MPa. (5.2.5-2 there: λyz = 1.2*3000/64.529 = 55.789,
        // class c φy = 0.7366, N'Ey = π²EA/(1.1λ²) = 6.9836e6 N: 11.544 + 1e7/(1.2*326453*(1 - 0.8e5/6.9836e6)) = 37.367.)
        [Fact]
        public void BendingCompressionCornerAfterMiddlePointKeepsMy()
        {
            SecData s = new SecData { OriData = new SecOriData(new Formed_HH(400, 300, 150, 10, 20, 14, 0, "H").outOriData()) };
            s.sec_Comp();
            s.sec_Cal();
            prebenForceData m = new prebenForceData { pSec = s, N = -100 * 1e3, My = 10 * 1e6, Lox = 3e3, Loy = 3e3, l1 = 3e3, mat = 1, bd = new boardData() };
            m.MainCalc(true);
            Assert.Equal(39.374, m.res.Stability, 3);
        }

        // Tension skips the stability checks; two- and four-limb lattice columns with battens or lacing reach their
        // limb checks (two-limb sections have no right-hand limbs).
        [Theory]
        [InlineData("H", 100.0, 0, "受拉构件不计算稳定")]
        [InlineData("201", -100.0, 1, "φ<sub>y</sub>")]
        [InlineData("402", -100.0, 2, "φ<sub>y</sub>")]
        public void AxiallyLoadedSectionKinds(string kind, double N, int battensOrLacing, string expect)
        {
            SecOriData o;
            if (kind == "H") o = new Formed_HH(400, 200, 200, 10, 20, 20, 0, "H").outOriData();
            else
            {
                o = new SecOriData { CombingMode = kind == "201" ? "双肢格构式" : "四肢格构式", Sec_Type = int.Parse(kind), Type_Name = "t", Sec_Name = "t" };
                o.sec_Para = new Hashtable { { "H", 400.0 }, { "B", 400.0 } };
                o.formed_Sub = new ArrayList { new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "C"), new Formed_C(100, 48, 8.5, 5.3, 8.5, 4.2, "C") };
                if (kind == "402") o.formed_Sub = new ArrayList { new Formed_O(102, 3.5, "O"), new Formed_O(102, 3.5, "O") };
            }
            SecData s = new SecData { OriData = o };
            s.sec_Comp();
            s.sec_Cal();
            SecData plate = new SecData { OriData = new Formed_DL(50, 5, 0, "L").outOriData() };
            plate.sec_Comp();
            plate.sec_Cal();
            AxleForceData m = new AxleForceData { pSec = s, N = N * 1e3, Lox = 6e3, Loy = 6e3, mat = 1, useboard_strip = battensOrLacing };
            m.bd = new boardData { b = 150, t = 8, m_xs = 300, lx = 600, x_aa = 150, y_b = 150, y_t = 8, m_ys = 300, ly = 600, y_aa = 150, mat = 1, x_sec = plate, y_sec = plate };
            m.sp = new stripData { A1x = 500, A1y = 500, m_xs = 300, m_ys = 300, lx = 400, ly = 400, l_h = 150, y_l_h = 150, h_n = 1, s_n = 1, y_h_n = 1, y_s_n = 1, mat = 1, h_sec = plate, s_sec = plate, y_h_sec = plate, y_s_sec = plate };
            m.MainCalc(true);
            Assert.Contains(expect, m.res.doc_out);
        }

        // MAxiallyLoadedMembers reopening a saved lattice case (grid link → AxleForceData(xml), the local store keeps the
        // indented XML): the y-direction battens and the lacing come back as saved. The lacing reader used to loop
        // forever on the indentation and the board reader dropped the y battens.
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void AxiallyLoadedLatticeCaseReloads(int battensOrLacing)
        {
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
            AxleForceData m = new AxleForceData { pSec = WeldedH(), N = -1e5, mat = 1, useboard_strip = battensOrLacing };
            m.bd = new boardData { b = 150, y_b = 160, y_sec = WeldedH() };
            m.sp = new stripData { A1x = 500, y_h_n = 2, y_h_sec = WeldedH() };
            AxleForceData r = null;
            Assert.True(System.Threading.Tasks.Task.Run(() => r = new AxleForceData(m.xmlData())).Wait(20000));
            Assert.Equal(battensOrLacing == 1 ? 160 : 2, battensOrLacing == 1 ? r.bd.y_b : r.sp.y_h_n);
        }

        // Four-limb column (four pipes 102x3.5, A = 4332 mm²) with 200x10 battens, V = 100 kN about Y (above
        // Af/85 = 10.96 kN), batten spacing 600 + 200, limb distance 300: each plate takes Vt = 100*800/(2*300) = 133.333 kN;
        // τ = 1.5Vt/A = 1.5*133333/2000 = 100 MPa, fv = 125 (Q235, t ≤ 16) → ratio 0.800, as about X.
        [Fact]
        public void FourLimbBattenShearAboutY()
        {
            SecOriData o = new SecOriData { CombingMode = "四肢格构式", Sec_Type = 402, Type_Name = "t", Sec_Name = "t" };
            o.sec_Para = new Hashtable { { "H", 400.0 }, { "B", 400.0 } };
            o.formed_Sub = new ArrayList { new Formed_O(102, 3.5, "O"), new Formed_O(102, 3.5, "O") };
            SecData s = new SecData { OriData = o };
            s.sec_Comp();
            s.sec_Cal();
            SecData plate = new SecData { OriData = new Formed_P(200, 10, "P").outOriData() };
            plate.sec_Comp();
            plate.sec_Cal();
            boardData bd = new boardData { b = 200, t = 10, m_xs = 300, lx = 600, x_aa = 300, x_V = 100e3, y_b = 200, y_t = 10, m_ys = 300, ly = 600, y_aa = 300, y_V = 100e3, mat = 1, x_sec = plate, y_sec = plate };
            Result_Board r;
            Calc_Board(1, s, bd, out r, true);
            Assert.Equal(0.8, r.y_fv, 3);
        }

        // MCraneBeam with one crane from MCraneCarData (two wheels, Pmax = 100 kN, wheel base 4.4 m) on a 6 m span and
        // the section setsec proposes (btnX). 4.4 > 0.586L, so one wheel at mid-span governs: M = PL/4 = 150 kN·m;
        // V = 100 + 100*(6 - 4.4)/6 = 126.667 kN.
        [Fact]
        public void CraneBeamWheelLoadMoment()
        {
            dclData d = new dclData { L = 6, mat = 1, n = 1, sys = 0, cSec = new craneSecData() };
            d.cData1 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 1, Crane_Type = 2, Crane_n = 2, Crane_Pmax = 100, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            d.setsec();
            string r = new Member_dcl().calResult(d.xmlData(), true);
            Assert.Contains("M<sub>max0</sub>=150.000kN.m", r);
            Assert.Contains("V<sub>max0</sub>=126.667kN", r);
        }

        // MCraneBeam reopening a case whose XML comes back without whitespace between elements (as the online store keeps
        // it): every bracing section set comes back, also those written right after another section.
        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void CraneBeamBracingSectionsReloadWithoutWhitespace(int sys)
        {
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
            SecData L()
            {
                SecData s = new SecData { OriData = new Formed_DL(50, 5, 0, "L").outOriData() };
                s.sec_Comp();
                s.sec_Cal();
                return s;
            }
            dclData d = new dclData { L = 6, mat = 1, n = 1, sys = sys, cSec = new craneSecData() };
            d.td = new tuData { be_sec = L(), f_sec = L() };
            d.abd = new as_beData { u_sec = L(), m_sec = L(), d_sec = L(), z_sec = L() };
            d.atd = new as_tuData { u_sec = L(), m_sec = L(), d_sec = L(), f_sec = L(), z_sec = L() };
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(d.xmlData());
            dclData r = new dclData(doc.OuterXml);
            if (sys == 2) Assert.All(new[] { r.td.be_sec, r.td.f_sec }, Assert.NotNull);
            if (sys == 3) Assert.All(new[] { r.abd.u_sec, r.abd.m_sec, r.abd.d_sec, r.abd.z_sec }, Assert.NotNull);
            if (sys == 4) Assert.All(new[] { r.atd.u_sec, r.atd.m_sec, r.atd.d_sec, r.atd.f_sec, r.atd.z_sec }, Assert.NotNull);
        }

        // MProfiledDeck, roof YW35-750-125 with t = 1.5, one span of 1.5 m, q5 = 300 L/(s·hm²). Flange b/t = 18.7 and web
        // 32.8 lie under 18αρ (35.2, 98.8): fully effective. Web a = (125 - 56)/2 = 34.5, hw = √(35² + 34.5²) = 49.145;
        // I per wave = 1.5*(2*28*17.5² + 49.145*35²/6) = 40775.7 mm⁴, W per metre = I/17.5*8 = 18640.3 mm³.
        // q = max(1.2*0.1 + 1.4*0.5 + 0.84*0.3, 1.2*0.1 + 0.98*0.5 + 1.4*0.3) = 1.072; M = qL²/8 = 0.3015 kN·m/m, σ = 16.175.
        // qk = 0.78: δ = 5*0.78*1500⁴/(384*206000*326205.6) = 0.765 mm. Drainage Q = 300*0.125*15/10000 = 0.056 L/s.
        [Fact]
        public void ProfiledDeckBendingDeflectionDrainage()
        {
            Commond.SubForm.Member.prssData d = new Commond.SubForm.Member.prssData { t = 1.5, ks = 1 };
            string r = new Member_prss().calResult(d.xmlData(), 300, true);
            Assert.Contains("跨中正应力σ=16.175Mpa", r);
            Assert.Contains("挠度δ=0.765mm", r);
            Assert.Contains("Q=q<sub>5</sub>F/10000=0.056L/s", r);
        }

        // Roof panels get the drainage check, walls do not and carry wind only (no construction load); the 0.6 mm
        // roof sheet fails under the construction load 0.5F/b = 4 kN/m at mid-span (σ ≈ 222 MPa > 215).
        [Theory]
        [InlineData(0, 0.6, true, true)]
        [InlineData(0, 1.0, true, false)]
        [InlineData(1, 0.6, false, false)]
        public void ProfiledDeckBranches(int lx, double t, bool drainage, bool fails)
        {
            Commond.SubForm.Member.prssData d = new Commond.SubForm.Member.prssData { lx = lx, t = t };
            string r = new Member_prss().calResult(d.xmlData(), 300, true);
            Assert.Equal(drainage, r.Contains("排水验算"));
            Assert.Equal(fails, r.Contains("\ra"));
        }
    }
}
