using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;
using In = Commond.SubForm.Member;

namespace Commond.Tests
{
    /// <summary>
    /// Purlin windows: the input class as the window fills it → xmlData → wrapper (reached by type, as some are
    /// internal) → report, checked against figures worked out by hand.
    /// </summary>
    public class PurlinTests
    {
        static string Calc(object input, string wrapper)
        {
            string xml = (string)input.GetType().GetMethod("xmlData").Invoke(input, null);
            object w = Activator.CreateInstance(typeof(AppContext).Assembly.GetType("Commond.MajorClass." + wrapper, true));
            return (string)w.GetType().GetMethod("calResult").Invoke(w, new object[] { xml, true });
        }

        // the number right after the n-th (0-based) occurrence of a label in the report
        static double Fig(string rep, string label, int n = 0)
        {
            int i = -1;
            for (int k = 0; k <= n; k++)
            {
                i = rep.IndexOf(label, i + 1, StringComparison.Ordinal);
                Assert.True(i >= 0, "missing: " + label);
            }
            return double.Parse(Regex.Match(rep.Substring(i + label.Length), @"-?\d+(\.\d+)?").Value, CultureInfo.InvariantCulture);
        }

        // C purlin, window defaults (span 6 m, S = 1.5 m, slope 1/20, one brace: My = -qL²/32; p0 = 0.15, p1 = 0.5,
        // p5 = 1 kN; A = 784 mm², g = 784*7.85e-6*9.8 = 0.0603131 kN/m, sinα = 1/√401 = 0.0499376).
        // Construction case, dead load only: My = -(1.2*0.15*1.5 + 1.2g)*sinα*6²e6/32 + 0.7*1*6e6*sinα
        // = -0.3423757*0.0499376*36e6/32 + 209738.0 = -19234.6 + 209738.0 = 190503.4 N·mm; it outweighs the
        // combinations without it (|-qL²/32| with live load: 78150), so it governs.
        [Fact]
        public void CPurlinConstructionMomentTakesDeadLoadOnly()
        {
            string r = Calc(new In.purlinData(), "Member_purlin");
            Assert.Equal(190503.4, Fig(r, "4考虑施工荷载各项荷载组合的跨中弯矩My最大值为:"), 0);
            Assert.Equal(190503.4, Fig(r, "4My最大值为:"), 0);
        }

        // Z purlin, window defaults: both roof-normal deflections divide by the same Ix1, so their ratio is
        // (5*qj*L⁴/384 + P*L³/48)/(5*q*L⁴/384) = qj/q + 1.6*P/(q*L), with q = (0.225 + g + 0.75*cosα)*cosα = 1.0330868,
        // qj = (0.225 + g)*cosα = 0.2849572 kN/m (cosα = 20/√401): 0.2758307 + 1.6/(1.0330868*6) = 0.5339570.
        [Fact]
        public void ZPurlinConstructionDeflectionUsesTheRoofNormalInertia()
        {
            string r = Calc(new In.purlinzData(), "Member_purlin_z");
            double ratio = Fig(r, "考虑施工荷载+恒载组合下屋面的挠度为:") / Fig(r, "计算简支均布荷载下垂直屋面的挠度为:");
            Assert.Equal(0.53396, ratio, 3);
        }

        // Z purlin with light loads (0.05 kN/m² each): every plate is fully effective, se = 1 and N = 0, so the
        // strength check sees the gross moduli and the gross moments on the same principal axes: its corner stresses
        // are the gross-section ones.
        [Fact]
        public void ZPurlinFullyEffectiveSectionKeepsTheGrossStresses()
        {
            string r = Calc(new In.purlinzData { p0 = 0.05, p1 = 0.05, p3 = 0.05, p5 = 0.05 }, "Member_purlin_z");
            Assert.Contains("4全截面有效\r", r);
            foreach (string corner in new[] { "腹板上角点应力:", "上翼缘外角点应力:", "腹板下角点应力:", "下翼缘外角点应力:" })
                Assert.Equal(Fig(r, corner), Fig(r, corner, 1), 3);
        }

        // Z main purlin with light point loads (0.3 kN each): the whole section is effective, so its principal axes
        // are the gross ones and the moment resolves as before.
        [Fact]
        public void ZMainPurlinFullyEffectiveSectionKeepsThePrincipalAxes()
        {
            string r = Calc(new In.purlinzMData { p0 = 0.3, p1 = 0.3, p3 = 0.3, p5 = 0.3 }, "Member_purlin_zM");
            Assert.Contains("4全截面有效，考虑冷弯效应", r);
            Assert.Equal(Fig(r, "沿主轴分解: Mx="), Fig(r, "弯矩重新沿主轴分解: Mx="), 3);
            Assert.Equal(Fig(r, "kN.m  My="), Fig(r, "kN.m  My=", 1), 3);
        }

        // Tube main purlin (Q235) with light point loads: fully effective, so the strength check may use the raised
        // cold-forming value, but the stability check keeps f = 205 MPa (GB 50018 raises the strength only).
        [Fact]
        public void TubeMainPurlinStabilityUsesThePlainDesignStrength()
        {
            string r = Calc(new In.purlinfMData { p0 = 0.3, p1 = 0.3, p3 = 0.3, p5 = 0.3 }, "Member_purlin_fM");
            Assert.Contains("4全截面有效，考虑冷弯效应", r);
            int i = r.IndexOf("最大稳定应力:", StringComparison.Ordinal);
            string line = r.Substring(i, r.IndexOf('\r', i) - i);       // "最大稳定应力:σMpa, 应力比为:σ/f"
            Assert.Equal(Math.Round(Math.Abs(Fig(line, "最大稳定应力:")) / 205, 3), Fig(line, "应力比为:"), 3);
        }
    }
}
