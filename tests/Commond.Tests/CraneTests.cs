using System;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Xml;
using Commond.MajorClass;
using Xunit;
using static Commond.MajorClass.section;

namespace Commond.Tests
{
    public class CraneTests
    {
        // Crane beam as MajorClass/dclData.cs builds it: span L (m), wheel loads (kN), spacings (m, last 0).
        // Hand results: two wheels P=100 at a=4 < 0.586L: M = P(2L-a)^2/(8L) = 100*400/96 = 416.667; V = 100 + 100*8/12
        // = 166.667; maximum moment under the wheel at L/2 - a/4 = 5 m, resultant at 7 m: left shear
        // R_A = 200*5/12 = 83.333, right 83.333 - 100 = -16.667.
        // Train longer than span: L=6, three wheels 100 at 5 m: two wheels give 100*(12-5)^2/48 = 102.1 < PL/4
        // = 150; V = 100 + 100*1/6 = 116.667. Zero spacing: two 50 kN wheels at one place act as 100 kN.
        [Theory]
        [InlineData(12.0, "100,100", "4,0", 416.667, 166.667, 83.333)]
        [InlineData(6.0, "100,100,100", "5,5,0", 150.0, 116.667, 50.0)]
        [InlineData(10.0, "50,50", "0,0", 250.0, 100.0, 50.0)]
        public void CraneBeamMovingLoads(double L, string f, string d, double M, double V, double Vm)
        {
            double[] F = f.Split(',').Select(double.Parse).ToArray(), D = d.Split(',').Select(double.Parse).ToArray();
            double maxM = 0.0, maxV = 0.0, maxdelta = 0.0, maxVm = 0.0;
            CraneDLL.CraneBeamNet beam = new CraneDLL.CraneBeamNet(L, F, D);
            beam.Calc(ref maxM, ref maxV, ref maxdelta);
            beam.GetMaxVatMaxM(ref maxVm);
            beam.Dispose();
            Assert.Equal(M, maxM, 3);
            Assert.Equal(V, maxV, 3);
            Assert.Equal(Vm, maxVm, 3);
        }

        // MCraneBeam with a braking beam (制动梁) whose plate is typed 4 mm thick: the case saved (cur_dcl.xmlData() as the
        // store keeps it), reopened (new dclData(contents)) and calculated. The plate is taken as 6 mm. Crane-beam top
        // flange 350x14 without holes, plate 500x6 at c = 400, edge beam welded H 400x200x10x20 at S = 700
        // (A = 11600, Iy = 2*20*200³/12 + 360*10³/12 = 26696667): A1 = 4900 + 3000 + 11600 = 19500;
        // centroid S = (3000*400 + 11600*700)/19500 = 477.949; Iy0 = 14*350³/12 + 4900*S² + 6*500³/12 + 3000*(400 - S)²
        // + 26696667 + 11600*(700 - S)² = 50020833 + 1119331387 + 62500000 + 18228008 + 26696667 + 571958554
        // = 1848735449; Wyn1 = Iy0/(S + 350/2) = 2831363.931 mm³. The edge beam stays a 焊接H型钢 (type 13).
        [Fact]
        public void CraneBeamBrakingPlateCaseReopened()
        {
            AppContext.User = new Commond.Entity.EntUser { Account = "", Password = "", IsOnline = false };
            SecData h = new SecData { OriData = new Formed_HH(400, 200, 200, 10, 20, 20, 0, "H").outOriData() };
            h.sec_Comp();
            h.sec_Cal();
            dclData d = new dclData { L = 6, mat = 1, n = 1, sys = 1, cSec = new craneSecData { Sec_d1 = 0 }, bd = new beData { T = 4, be_sec = h } };
            d.cData1 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 1, Crane_Type = 2, Crane_n = 2, Crane_Pmax = 100, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            string saved = new SqlXml(XmlReader.Create(new StringReader(d.xmlData()))).Value;
            string r = new Member_dcl().calResult(new dclData(saved).xmlData(), true);
            Assert.Contains("W<sub>yn1</sub>: 2831363.931mm³", r);
            Assert.Contains("jm13.gif", r);
        }

        // MCraneBeam without braking, section 536 high with flanges 14 and 12 and a 6 mm web: h0 = 536 - 14 - 12 = 510,
        // h0/tw = 85 lies between 80 and 150 (Q235), so transverse stiffeners only. Outstand h0/30 + 40 = 57 on the
        // 5 mm module goes up to 60 mm.
        // Section 2426 high with a 12 mm web: h0 = 2400, h0/tw = 200 > 150, so a longitudinal stiffener as well.
        // Transverse outstand 2400/30 + 40 = 120, thickness even-rounded from 120/15 = 8 to 10; longitudinal outstand
        // 120 - 20 = 100: Iy = 2*(10*100³/12 + 10*100*(100/2 + 12/2)²) = 2*(833333.333 + 3136000) = 7938666.667 mm⁴.
        [Theory]
        [InlineData(536, 6, "两侧成对配置,外伸：60mm")]
        [InlineData(2426, 12, "纵向加劲肋截面惯性矩I<sub>y</sub>=：7938667mm⁴")]
        public void CraneBeamStiffenerOutstandOnFiveModule(double H, double tw, string expected)
        {
            dclData d = new dclData { L = 6, mat = 1, n = 1, sys = 0, cSec = new craneSecData { Sec_H = H, Sec_Tw = tw } };
            d.cData1 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 1, Crane_Type = 2, Crane_n = 2, Crane_Pmax = 100, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            string r = new Member_dcl().calResult(d.xmlData(), true);
            Assert.Contains(expected, r);
        }

        // MCraneBeam with two cranes of grade A4,A5 on a 6 m span: crane 1 an electric single-beam (type 1), crane 2 a
        // soft-hook crane (type 2). The heavier crane governs, so the vertical limit stays L/1000 = 6000/1000 = 6 mm
        // and is not relaxed to L/500.
        [Fact]
        public void CraneBeamTwoCranesDeflectionLimit()
        {
            dclData d = new dclData { L = 6, mat = 1, n = 2, sys = 0, cSec = new craneSecData() };
            d.cData1 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 1, Crane_Type = 1, Crane_n = 2, Crane_Pmax = 100, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            d.cData2 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 1, Crane_Type = 2, Crane_n = 2, Crane_Pmax = 100, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            string r = new Member_dcl().calResult(d.xmlData(), true);
            Assert.Contains("容许垂直挠度L/1000=6.000mm", r);
            Assert.DoesNotContain("L/500", r);
        }

        // MCraneBeam, one soft-hook crane (hu = 0.1) of grade above A5 with Pmax = 1000 kN, two wheels 4.4 m apart on a
        // 6 m span: H = 0.1*1.4*1000 = 140 kN, support shear 140 + 140*(6 - 4.4)/6 = 177.333 kN. One 10.9 bolt carries
        // 0.9*0.45*155 = 62.775 kN (M20) or 0.9*0.45*190 = 76.95 kN (M22). Column connection: 177.333/62.775 = 2.82 -> 3 M20
        // or 177.333/76.95 = 2.30 -> 3 M22; one wheel only: 140/62.775 = 2.23 -> 3 M20 or 140/76.95 = 1.82 -> 2 M22.
        [Fact]
        public void CraneBeamColumnConnectionBoltsRoundUp()
        {
            dclData d = new dclData { L = 6, mat = 1, n = 1, sys = 0, cSec = new craneSecData { Sec_H = 536, Sec_Tw = 6 } };
            d.cData1 = new infoData { Crane_Name = "10t", Crane_L = 16.5, Crane_G = 10, Crane_Grade = 2, Crane_Type = 2, Crane_n = 2, Crane_Pmax = 1000, Crane_Pmin = 30, Crane_g0 = 3.8, Crane_h = 140, Crane_BB = 5500, Crane_W = 4400 };
            string r = new Member_dcl().calResult(d.xmlData(), true);
            Assert.Contains("5采用3个10.9级M20高强螺栓\r5或3个10.9级M22高强螺栓", r);
            Assert.Contains("4采用3个10.9级M20高强螺栓\r4或2个10.9级M22高强螺栓", r);
        }

        // ∫ g(t)·b(t) dt over the compressed depth [0, x] of a circle of radius R, b the chord width;
        // t = R(1 - cos θ) makes the integrand smooth (Simpson).
        static double Integrate(double R, double x, Func<double, double> g)
        {
            double th = Math.Acos(1.0 - x / R), h = th / 2000, s = 0.0;
            for (int i = 0; i <= 2000; i++)
            {
                double a = i * h, w = (i == 0 || i == 2000) ? 1 : (i % 2 == 1 ? 4 : 2);
                s += w * g(R * (1 - Math.Cos(a))) * 2 * R * R * Math.Sin(a) * Math.Sin(a);
            }
            return s * h / 3;
        }

        // Plates as the node windows build them: N (N), e, R = L/2, bolt line Lt (mm), n = 206000/Ec, A = bolts' area.
        // Triangular cases: pressure Pc·(1 - t/Xn) over depth Xn from the compressed edge, bolts at
        // v = 2R - Lt carry T = nA·Pc·(v - Xn)/Xn (0 when Xn ≥ v). Checked: forces and moments about the
        // compressed edge balance. Compression (Calc): C = N + T, ∫p·t = N(R - e) + T·v.
        // Tension (Calc2): C = T - N, ∫p·t = T·v - N(R + e).
        // Hand cases: Calc e = 50 ≤ R/4: trapezoid, Pc = N/(πR²)(1 + 4e/R) = 3.5368·1.6667 = 5.895 MPa.
        // Calc2 e = 100 ≤ R - Lt = 226: bolts alone, T·2·226 = N(226 + 100): T = 2e5·326/452 = 144247.8 N.
        [Theory]
        [InlineData(false, 1e6, 50.0, 1)]
        [InlineData(false, 1e6, 90.0, 2)]
        [InlineData(false, 1e6, 400.0, 3)]
        [InlineData(true, 2e5, 100.0, 1)]
        [InlineData(true, 2e5, 500.0, 2)]
        public void CircleSolePlateCases(bool tension, double N, double e, int code)
        {
            double R = 300.0, Lt = 74.0, n = 206000.0 / 30000.0, A = 706.0, v = 2 * R - Lt;
            CirlceSolePlate.CirlceSolePlate csp = new CirlceSolePlate.CirlceSolePlate(N, e, R, Lt, n, A);
            Assert.Equal(code, tension ? csp.Calc2() : csp.Calc());
            if (!tension && code == 1) { Assert.Equal(5.895, csp.Pc, 3); Assert.Equal(0.0, csp.T); return; }
            if (tension && code == 1) { Assert.Equal(144247.8, csp.T, 1); Assert.Equal(0.0, csp.Pc); return; }
            double x = csp.Xn, Pc = csp.Pc, T = csp.T;
            Assert.Equal(x < v ? n * A * Pc * (v - x) / x : 0.0, T, 3);
            double C = Integrate(R, x, t => Pc * (1 - t / x)), Mc = Integrate(R, x, t => Pc * (1 - t / x) * t);
            Assert.Equal(tension ? T - N : N + T, C, 1e-6 * N);
            Assert.Equal(tension ? T * v - N * (R + e) : N * (R - e) + T * v, Mc, 1e-6 * N * R);
        }
    }
}
