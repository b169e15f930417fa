/*
 * Checks a C-section cold-formed steel purlin that carries point loads from secondary purlins, and
 * builds a marked-up calculation report as one string. The constructor fills the inputs from XML:
 * span, spacing, loads, section sizes, material index and net-section factor. OutText then drives
 * the whole check: it calls seccale for the gross section properties, beamcl for the peak moment
 * and deflection of each load case, seceF for the effective-section properties and refb for the
 * overall stability factor. These methods pass results through shared fields rather than return
 * values, so the order matters: seccale before anything that reads Ix or area, beamcl before Mmax
 * or Fmax are read, seceF before xn, yn, Ixn or allEff are read, and refb before fb is read. Each
 * report line starts with a carriage return and a one-character code, and formula lines use SUB,
 * SUP and ROOT markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.IO;
using System.Xml;

namespace Commond.MajorClass
{
	/// <summary>
	/// Holds the inputs and every intermediate result; each method overwrites these fields, so a
	/// value read after a call reflects only the latest call.
	/// </summary>
	[Serializable]
	public class purlinMData
	{
		/// <summary>
		/// Span in metres; the methods multiply it by 1000 to work in millimetres.
		/// </summary>
		public double L;
		/// <summary>
		/// Spacing of the secondary purlins in metres; OutText derives their count n as
		/// floor(L/S)+1.
		/// </summary>
		public double S;
		/// <summary>
		/// Point loads in kN from each secondary purlin, following the report labels: p0 dead, p1
		/// live or snow, p2 ash, p3 wind suction, p4 wind pressure, p5 construction.
		/// </summary>
		public double p0;
		public double p1;
		public double p2;
		public double p3;
		public double p4;
		public double p5;
		/// <summary>
		/// Section depth, flange width, thickness and lip length in mm; seccale works on the
		/// centreline values h-t, b-t and a-t/2.
		/// </summary>
		public double h;
		public double b;
		public double t;
		public double a;
		
		/// <summary>
		/// Net-section factor; the strength stresses divide by Ixn*se.
		/// </summary>
		public double se;
		
		/// <summary>
		/// Zero-based material index: the constructor subtracts one from mat_No, and each
		/// steelStruc.matF lookup adds it back.
		/// </summary>
		public int sMat;
		
		/// <summary>
		/// Gross section results written by seccale, in mm, mm², mm⁴ and mm⁶.
		/// </summary>
		public double area;
		public double z0;
		public double Ix;
		public double Iy;
		public double It;
		public double Iw;
		/// <summary>
		/// Distance from the shear centre to the y axis; after seccale, d equals e0 minus the
		/// shifted z0.
		/// </summary>
		public double e0;
		public double d;
		public double Uy;
		
		/// <summary>
		/// Overall stability factor written by refb; when the raw value exceeds 0.7, the reduced
		/// value is stored here.
		/// </summary>
		public double fb;
		
		/// <summary>
		/// Effective-section results written by seceF: the centroid shift from the gross centroid
		/// (y positive toward the top flange), plus the effective inertias and area.
		/// </summary>
		public double xn;
		public double yn;
		public double Ixn;
		public double Iyn;
		public double arean;
		
		/// <summary>
		/// Peak moment in N·mm and deflection in mm from the most recent beamcl call.
		/// </summary>
		public double Mmax;
		public double Fmax;
		
		/// <summary>
		/// True when seceF found every plate fully effective; OutText reads it to decide whether to
		/// apply the cold-forming strength increase.
		/// </summary>
		bool allEff;
		
		/// <summary>
		/// Formats a number for the report's formula markup. Magnitudes between 0.0001 and 10000
		/// get three decimals, near-zero values print as 0, and all others become
		/// mantissa*SUP(10,exponent). Negatives are wrapped in parentheses so they can sit inside
		/// products. Example: 12345.678 formats as 1.2346e+004, splits to the exponent +004, and
		/// returns 1.2346*SUP(10,4).
		/// </summary>
		public static string ftostr(double a)
		{
			string ret;
			if(Math.Abs(a) < 10000 && Math.Abs(a) > 0.0001)
			{
				ret = a.ToString("f3");
			}
			else
			{
				if(Math.Abs(a) < 1e-20)
				{
					ret = "0";
				}
				else
				{
					ret = a.ToString("e4");
					string[] c;
					c = ret.Split('e');
					// Convert.ToInt32 accepts the signed, zero-padded exponent, so +004 becomes 4.
					int d = Convert.ToInt32(c[1]);
					ret = c[0] + "*SUP(10," + d.ToString() + ")";
				}
			}
			if(a<0)
			{ret = "(" + ret + ")";}
			return ret;
		}
		
		/// <summary>
		/// Plain variant with a wider fixed-point band (1e-8 to 1e8), plain e4 notation outside it,
		/// and no parentheses around negatives.
		/// </summary>
		public static string ftostr_s(double a)
		{
			string ret;
			if(Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
			{
				ret = a.ToString("f3");
			}
			else
			{
				if(Math.Abs(a) < 1e-20)
				{
					ret = "0";
				}
				else
				{
					ret = a.ToString("e4");
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Computes the gross C-section properties into the shared fields and returns their report
		/// text. Dimensions are first reduced to centreline lengths: h=160, b=60, t=2, a=20 give
		/// hi=158, bi=58 and ai=19, so area = 312*2 = 624 mm² and z0 = 58*96/312 = 17.846 mm.
		/// </summary>
		public string seccale()//截面特性
		{
			//根据规范附录B.2.6近似计算
			string calc = "";
				double hi;double bi;double ai;
				hi = h - t;bi =  b - t;ai = a - t/2;
				area = (hi + 2*bi + 2*ai) * t;
				z0 = bi * (bi + 2* ai)/(hi + 2*bi + 2*ai);
				Ix = hi*hi*hi*t/12 + bi*hi*hi*t/2 + ai*ai*ai*t/6 + ai*(hi-ai)*(hi-ai)*t/2;
				Iy = hi*z0*z0*t + bi*bi*bi*t/6 + 2*bi*t*(bi/2-z0)*(bi/2-z0) + 2*ai*t*(bi-z0)*(bi-z0);
				It = (hi + 2 * bi + 2 * ai) * t * t * t / 3; //自由扭转常数
				d = bi / Ix * t * (bi*hi*hi/4 + ai*hi*hi/2 - 2* ai*ai*ai/3);//剪力中心到腹板物理距离的负值
				Iw = d*d*hi*hi*hi*t/12 + (hi*hi*t/6) * (d*d*d + (bi-d)*(bi-d)*(bi-d)) +
					ai*t/6*(3*hi*hi*(d-bi)*(d-bi) - 6*hi*ai*(d*d-bi*bi) + 4*ai*ai*(d+bi)*(d+bi)); //扭曲常数
				e0 = d + z0;//剪心至y轴距离
				Uy = t * (0.5 * (bi - z0) * (bi - z0) * (bi - z0) * (bi - z0) - z0 * z0 * z0 * z0 / 2
					  - z0 * z0 * z0 * hi
					  + (bi - z0) * (bi - z0) * hi * hi / 4 - z0 * z0 * hi * hi / 4 - z0 * hi * hi * hi / 12
					  + 2 * ai * (bi - z0) * (bi - z0) * (bi - z0) + 2 * ai * (bi - z0) * (ai * ai / 3
					  - hi * ai / 2 + hi * hi / 4));//截面不对称系数
				// z0 was measured from the web centreline, and adding t/2 moves it to the web's
				// outer face (17.846 becomes 18.846 in the example). d is then recomputed from the
				// unchanged e0 so that it uses the same reference.
				z0 += t/2;
				d = e0 - z0;
				// The report lines are built only after every field is final, so the printed z0
				// and d are the shifted values.
				calc += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》附录B.2.6截面特性近似计算公式，得C型截面特性如下：";
				calc += "\r4 A=" + area.ToString("f3") + @"mm²";
				calc += "\r4 z<sub>0</sub>=" + z0.ToString("f3") + @"mm";
				calc += "\r4 I<sub>x</sub>=" + Ix.ToString("f3") + @"mm⁴";
				calc += "\r4 I<sub>y</sub>=" + Iy.ToString("f3") + @"mm⁴";
				calc += "\r4 I<sub>t</sub>=" + It.ToString("f3") + @"mm⁴";
				calc += "\r4 I<sub>w</sub>=" + Iw.ToString("f3") + @"mm⁶";
				calc += "\r4 d=" + d.ToString("f3") + @"mm";
				calc += "\r4 e<sub>0</sub>=" + e0.ToString("f3") + @"mm";
				calc += "\r4 U<sub>y</sub>=" + Uy.ToString("f3") + @"mm^5";
			return calc;
		}
		
		/// <summary>
		/// Returns a stability coefficient from slenderness lmt and yield strength fy. fAEy is the
		/// slenderness normalised with E=206000, ha is an imperfection term chosen piecewise, and
		/// the result is the smaller root of the quadratic. Example: lmt=100 and fy=235 give
		/// fAEy≈1.075, ha≈0.223 and a result near 0.589. lmt must be nonzero because fAEy divides
		/// the later terms.
		/// </summary>
		public double refi(double lmt,double fy)
		{
			double ret,ha;
			double fAEy;
			fAEy = lmt / 3.14159265359 * Math.Sqrt(fy/206000);
			if(fAEy <= 0.5)
			{
				ha =  0.25 * fAEy;
			}
			else
			{
				if(fAEy > 1)
				{ha = 0.05 + 0.15*fAEy*fAEy;}
				else
				{ha = 0.05 + 0.15*fAEy;}
			}
			ret = 0.5 * (1 + (1+ha)/fAEy/fAEy) - Math.Sqrt((1 + (1+ha)/fAEy/fAEy) * (1 + (1+ha)/fAEy/fAEy)/4
			                                               - 1/fAEy/fAEy);
			return ret;
		}
		
		/// <summary>
		/// Computes fb for the current section and span and returns the report text. The sign of
		/// dir picks the coefficients: positive selects one set, otherwise n&gt;1 and n==1 select
		/// two others. ax_1 scales the span to the effective length L_0 in mm, while ax_2 and ax_3
		/// enter fb and Eta. Needs Iw, Iy, It, Ix and area from seccale.
		/// </summary>
		public string refb(double dir,int n,bool is_simple)//整体稳定系数计算
		{
			string calc = "";
			double L_0,u,V;
			double Rao,Eta;
			double px_3;
                        double ax_1,ax_2,ax_3;
			if (dir > 0)
			{
                            ax_1 = 1;
                            ax_2 = 1.35;
                            ax_3 = 0.55;
                        }
			else
			{
                            if (n > 1)
                            {
                                ax_1 = 0.33;
                                ax_2 = 1.68;
                                ax_3 = 0.08;
                            }
                            else
                            {
                                ax_1 = 0.5;
                                ax_2 = 1.83;
                                ax_3 = 0;
                            }
			}
                        // With dir=-1 and n>1, a 6 m span gives L_0 = 0.33*6000 = 1980 mm.
                        L_0 = ax_1 * L * 1000;
                        // px_3 is the load's offset of ±h/2, so Eta changes sign with dir.
                        px_3 = dir * (h / 2);
			Rao = 4 * Iw / h / h / Iy + 0.156 * It / Iy * (L_0 / h) * (L_0 / h);
			Eta = 2 * ax_3 * px_3 / h;
			u = Math.Sqrt(Iy / area);
			V = L_0 / u;
			// sMat is zero-based, so one is added for the material lookup; only the yield strength
			// is used here.
			steelStruc.matF mat = new steelStruc.matF(sMat+1);
			// Dividing by Ix and multiplying by h/2 is the same as dividing by the section modulus
			// 2Ix/h.
			fb = 4320 * area * h * ax_2 / V / V / Ix * h / 2
				* (Math.Sqrt(Eta * Eta + Rao) + Eta) * (235 / mat.Mat_fy);
			calc += "\r4根据《冷弯薄壁型钢结构技术规范 GB50018-2002》公式A.2.1-1,A.2.1-2,A.2.1-3得:";
			calc += "\r8ζ#=#4*SUB(I,ω)/(SUP(h,2))*SUB(I,y)+0.156*SUB(I,t)/SUB(I,y)*SUP((SUB(l,0)/h),2);A.2.1-3";
			calc += "\r8η#=#2*SUB(ξ,2)*SUB(e,a)/h;A.2.1-2";
			calc += "\r8SUB(φ,bx)#=#4320Ah/(SUBP(λ,y,2)*SUB(W,x))*SUB(ξ,1)*(ROOT(SUP(η,2)+ζ))*(235/SUB(f,y));A.2.1-1";
			// Numeric substitutions are appended only in the detailed report; the formula lines
			// above always appear.
			if(!is_simple)
			{
				calc += "\r8ζ#=#4*" + ftostr(Iw) + @"/SUP(" + ftostr(h) + ",2)*" + ftostr(Iy) + @"+0.156*" + ftostr(It) + @"/("
					+ ftostr(Iy) + @")*SUP((" + ftostr(L_0) + @"/" + ftostr(h) + @"),2)#=#" + ftostr(Rao) + @";";
                                calc += "\r8η#=#2*" + ftostr(ax_3) + @"*" + ftostr(px_3) + @"/(" + ftostr(h) + @")#=#" + ftostr(Eta) + @";";
				calc += "\r8SUB(φ,bx)#=#4320*" + ftostr(area) + "*" + ftostr(h) + "*" + ftostr(ax_2) + "/(SUP(" + ftostr(V)
					+ ",2)*" + ftostr(Ix * 2 / h) + ")*ROOT(SUP(" + ftostr(Eta) + ",2)+" + ftostr(Eta) + ")*(235.0/"
					+ ftostr(mat.Mat_fy) + ")#=#" + ftostr(fb) + ";";
			}
			
			calc += "\r5整体稳定系数为：" + fb.ToString("f3");
			// The factor is replaced in place, so callers always read the adjusted value; for
			// example, 1.0 becomes 1.091-0.274 = 0.817.
			if(fb > 0.7)
			{
				fb = 1.091 - 0.274 / fb;
				calc += "\r4因为系数>0.7，根据公式A.2.1-4得:";
				calc += "\r8SUBP(φ,bx,')#=#1.091-0.274/SUB(φ,bx);A.2.1-4";
				calc += "\r5调整后的整体稳定系数为：" + fb.ToString("f3");
			}
			return calc;
		}//整体稳定系数计算
		
		/// <summary>
		/// Builds the effective-width model for the top flange, web and bottom flange, and writes
		/// the effective section into xn, yn, Ixn, Iyn, arean and allEff. The edge stresses are
		/// sig1/sig2 for the top flange, sig1/sig3 for the web and sig3/sig4 for the bottom flange,
		/// compression positive; OutText passes equal pairs for each flange. Needs area, z0, Ix and
		/// Iy from seccale.
		/// </summary>
		public string seceF(double sig1,double sig2,double sig3,double sig4,double f,bool is_simple)
		{
			string calc = "";
			calc += "\r\r42、计算各板件有效宽度:";
			steelStruc.pre_plate ss_up,ss_down,ss_weap;
			// The larger edge stress is always passed first, and the integer passed with it
			// depends on which edge is more compressed.
			if (sig2 > sig1)
			{
                            ss_up = new steelStruc.pre_plate(sig2, sig1, 3, b, t);
			}
			else
			{
                            ss_up = new steelStruc.pre_plate(sig1, sig2, 2, b, t);
			}
			if (sig1 > sig3)
			{
                            ss_weap = new steelStruc.pre_plate(sig1, sig3, 1, h, t);
			}
			else
			{
                            ss_weap = new steelStruc.pre_plate(sig3, sig1, 1, h, t);
			}
			if (sig4 > sig3)
			{
                            ss_down = new steelStruc.pre_plate(sig4, sig3, 3, b, t);
			}
			else
			{
                            ss_down = new steelStruc.pre_plate(sig3, sig4, 2, b, t);
			}

			// Only plates with some positive stress get calculations; a plate with both stresses
			// zero or negative skips them.
			if (sig2 > 0 || sig1 > 0)
			{
				calc += "\r4◇上翼缘板件稳定系数:";
				calc += ss_up.calc_k(is_simple);
			}

			if (sig1 > 0 || sig3 > 0)
			{
				calc += "\r4◇腹板板件稳定系数:";
				calc += ss_weap.calc_k(is_simple);
			}
			if (sig4 > 0 || sig3 > 0)
			{
				calc += "\r4◇下翼缘板件稳定系数:";
				calc += ss_down.calc_k(is_simple);
			}
			// Every calc_k call runs before any calc_k1 call, and calc_k1 takes a neighbouring
			// plate's k. The flanges use the web's k, and the web uses the k of the flange at its
			// more compressed edge.
			if (sig2 > 0 || sig1 > 0)
			{
				calc += "\r4◇上翼缘板组约束系数:";
				calc += ss_up.calc_k1(h, ss_weap.k, is_simple);
				calc += "\r4◇上翼缘有效宽度:";
                                calc += ss_up.calc_be(Math.Max(sig2, sig1), is_simple);
			}
			if (sig1 > 0 || sig3 > 0)
			{
				calc += "\r4◇腹板板组约束系数:";
				if (sig1 > sig3)
				{
					calc += ss_weap.calc_k1(b, ss_up.k, is_simple);
				}
				else
				{
					calc += ss_weap.calc_k1(b, ss_down.k, is_simple);
				}
				calc += "\r4◇腹板有效宽度:";
                                calc += ss_weap.calc_be(Math.Max(sig3, sig1), is_simple);
			}
			if (sig4 > 0 || sig3 > 0)
			{
				calc += "\r4◇下翼缘板组约束系数:";
				calc += ss_down.calc_k1(h, ss_weap.k, is_simple);
				calc += "\r4◇下翼缘有效宽度:";
                                calc += ss_down.calc_be(Math.Max(sig3, sig4), is_simple);
			}

			double S1_1,S1_2,S2_1,S2_2,S3_1,S3_2;
			// S?_1 is the offset of the ineffective strip along its plate, and S?_2 its length
			// Bc-Be. When sig2 exceeds sig1, the offset is b-Bc+Be2; otherwise it is Be1.
			if(sig2 > sig1)
			{S1_1 = b - ss_up.Bc + ss_up.Be2;}
			else
			{S1_1 = ss_up.Be1;}
			S1_2 = ss_up.Bc - ss_up.Be;

			if (sig1 > sig3)
			{
				S2_1 = ss_weap.Be1;
			}
			else
			{
				S2_1 = h - ss_weap.Bc + ss_weap.Be2;
			}
			S2_2 = ss_weap.Bc - ss_weap.Be;

			if (sig4 > sig3)
			{
				S3_1 = b - ss_down.Bc + ss_down.Be2;
			}
			else
			{
				S3_1 = ss_down.Be1;
			}
			S3_2 = ss_down.Bc - ss_down.Be;

			// Plates with both stresses negative are dropped from the deductions, whatever
			// pre_plate reported for them.
			if (sig2 < 0 && sig1 < 0)
			{
				S1_1 = 0;
				S1_2 = 0;
			}
			if (sig3 < 0 && sig1 < 0)
			{
				S2_1 = 0;
				S2_2 = 0;
			}
			if (sig4 < 0 && sig3 < 0)
			{
				S3_1 = 0;
				S3_2 = 0;
			}
			calc += "\r\r43、有效截面特性计算:";
			// Exact equality is the test for full effectiveness; in that case the gross properties
			// are copied and no shift is applied.
			if(ss_up.Be == ss_up.Bc && ss_down.Be == ss_down.Bc && ss_weap.Be == ss_weap.Bc)//全截面有效
			{
				xn = 0;
				yn = 0;
				Ixn = this.Ix;
                                Iyn = Iy;
                                arean = area;
                                calc += "\r4全截面有效";
                                allEff = true;
			}
			else
			{
				// The centroid shift is the moment of the removed strips about the gross centroid,
				// divided by the remaining area. Example: removing only a 20 mm strip of a 2 mm
				// top flange from a 624 mm² section with h=160 gives yn = -40*79/584 ≈ -5.41 mm.
				xn = (-S1_2 * t * (S1_1 + S1_2 / 2 - z0) - S3_2 * t * (S3_1 + S3_2 / 2 - z0) - S2_2 * t * (-z0 + t / 2)) /
					(area - S1_2 * t - S3_2 * t - S2_2 * t);
				yn = (-S1_2 * t * (h / 2 - t / 2) + S3_2 * t * (h / 2 - t / 2) - S2_2 * t * (h / 2 - S2_1 - S2_2 / 2)) /
					(area - S1_2 * t - S3_2 * t - S2_2 * t);
				calc += "\r4以原形心为原点，扣除失效部分后的截面形心坐标:";
				calc += "\r4X<sub>n</sub>:" + xn.ToString("f3") + @"mm";
				calc += "\r4Y<sub>n</sub>:" + yn.ToString("f3") + @"mm";
				calc += "\r4对新轴的截面有效惯性矩:";
				// Parallel-axis step: Ix is moved to the new axis by adding area*yn², then each
				// strip's own inertia and its transfer term about the new axis are subtracted.
				Ixn = Ix + area * yn * yn
					- S1_2 * t * t * t / 12 - S1_2 * t * (h / 2 - t / 2 - yn) * (h / 2 - t / 2 - yn)
					- S3_2 * t * t * t / 12 - S3_2 * t * (h / 2 - t / 2 + yn) * (h / 2 - t / 2 + yn)
					- t * S2_2 * S2_2 * S2_2 / 12 - S2_2 * t * (h / 2 -t / 2 - yn - S2_1 - S2_2 / 2) * (h / 2 - t / 2 - yn - S2_1 - S2_2 / 2);
				Iyn = Iy + area * xn * xn
					- t * S1_2 * S1_2 * S1_2 / 12 - S1_2 * t * (S1_1 + S1_2 / 2 - z0 - xn) * (S1_1 + S1_2 / 2 - z0 - xn)
					- t * S3_2 * S3_2 * S3_2 / 12 - S3_2 * t * (S3_1 + S3_2 / 2 - z0 - xn) * (S3_1 + S3_2 / 2 - z0 - xn)
					- S2_2 * t * t * t / 12 - S2_2 * t * (z0 - t / 2 + xn) * (z0 - t / 2 + xn);
				arean = area - S1_2 * t - S3_2 * t - S2_2 * t;
				calc += "\r4I<sub>xn</sub>:" + Ixn.ToString("f3") + @"mm⁴";
				calc += "\r4I<sub>yn</sub>:" + Iyn.ToString("f3") + @"mm⁴";
				calc += "\r4A<sub>n</sub>:" + arean.ToString("f3") + @"mm²";
				
				allEff = false;
			}
			return calc;
		}
		
		/// <summary>
		/// Reads the input XML as a stream. Each recognised element name sets one field from its
		/// text, and the material element sets sMat from its mat_No attribute minus one; other
		/// elements are skipped. Fields whose element is absent stay 0, and non-numeric text makes
		/// Convert throw.
		/// </summary>
		public purlinMData(string xmlData)
		{
			var rd = XmlReader.Create(new StringReader(xmlData));
			while (rd.Read())
			{
				if (rd.NodeType == XmlNodeType.Element)
				{
					switch(rd.Name)
					{
						case @"材料信息":sMat = Convert.ToInt32(rd["mat_No"]) - 1;break;
						case @"Span":L = Convert.ToDouble(rd.ReadString());break;
						case @"Pur_Dis":S = Convert.ToDouble(rd.ReadString());break;
						case @"Dead_L":p0 = Convert.ToDouble(rd.ReadString());break;
						case @"Snow_L":p1 = Convert.ToDouble(rd.ReadString());break;
						case @"Ash_L":p2 = Convert.ToDouble(rd.ReadString());break;
						case @"Wind_F":p3 = Convert.ToDouble(rd.ReadString());break;
						case @"Wind_Z":p4 = Convert.ToDouble(rd.ReadString());break;
						case @"con_L":p5 = Convert.ToDouble(rd.ReadString());break;
						case @"h":h = Convert.ToDouble(rd.ReadString());break;
						case @"b":b = Convert.ToDouble(rd.ReadString());break;
						case @"t":t = Convert.ToDouble(rd.ReadString());break;
						case @"a":a = Convert.ToDouble(rd.ReadString());break;
						case @"se":se = Convert.ToDouble(rd.ReadString());break;
					}
				}
			}
		}//构造方法
		
		/// <summary>
		/// Sets Mmax (N·mm) and Fmax (mm) for n equal point loads P (kN) on span L (m), with one
		/// formula pair for even n and another for odd n. Example with P=1 and L=6: n=4 gives Mmax
		/// = 4/8*6e6 = 3e6, and n=3 gives (9+1)/3/8*6e6 = 2.5e6. Needs Ix from seccale and n above
		/// zero.
		/// </summary>
		public void beamcl(int n, double P)
		{//梅花布置；
			if(n % 2 == 0)
			{
				Mmax = ((double)n / 8 * P * L * 1000000);
				Fmax = ((5.0 * n * n + 2) / 384 / n / 206000 / Ix * P * 1000 * L * 1000 * L * 1000 * L * 1000);
			}
			else
			{
				Mmax = ((n * n + 1.0) / n / 8 * P * L * 1000000);
				Fmax = ((5.0 * n * n * n * n + 2.0 * n * n + 1) / 384 / n / n / n / 206000 / Ix * P * 1000 * L * 1000 * L * 1000 * L * 1000);
			}
		}//根据n的数量计算Mmax与Fmax
		
		/// <summary>
		/// Runs the whole check and returns the report: inputs, n, section properties and weight,
		/// then deflection, downward strength and stability, and wind-suction strength and
		/// stability. When is_simple is true, the numeric substitution lines are left out. The
		/// locals num1–num4 and Wkx_* are reused for different quantities from section to section.
		/// </summary>
		public string OutText(bool is_simple)
		{
			steelStruc.matF mat = new steelStruc.matF(sMat+1);
			string ret = "";
			
			ret += "\r4计算依据是《建筑结构静力计算手册》《冷弯薄壁型钢结构技术规范  GB50018-2002》,按简支计算";
			ret += "\r2已知参数";
			ret += "\r4材料: " + mat.Mat_name;
			ret += "\r4檩条跨度: " + Convert.ToString(L) + @"m";
			ret += "\r4次檩间距: " + Convert.ToString(S) + @"m";
			ret += "\r4每个次檩传来静载: " + Convert.ToString(p0) + @"kN";
			ret += "\r4每个次檩传来活(雪)荷载: " + Convert.ToString(p1) + @"kN";
			ret += "\r4每个次檩传来积灰荷载: " + Convert.ToString(p2) + @"kN";
			ret += "\r4每个次檩传来风吸力: " + Convert.ToString(p3) + @"kN";
			ret += "\r4每个次檩传来风压力: " + Convert.ToString(p4) + @"kN";
			ret += "\r4每个次檩传来施工荷载: " + Convert.ToString(p5) + @"kN";
			ret += "\r4C型檩条截面: ";
			ret += "\r4h: " + Convert.ToString(h) + @"mm";
			ret += "\r4b: " + Convert.ToString(b) + @"mm";
			ret += "\r4t: " + Convert.ToString(t) + @"mm";
			ret += "\r4a: " + Convert.ToString(a) + @"mm";
			ret += "\r4净截面系数: " + Convert.ToString(se);
			ret += "\r2檩条计算";
			int n;

			// Example: L=6 and S=1.5 give n = floor(4)+1 = 5.
			n = Convert.ToInt32(Math.Floor(L / S)) + 1;
			ret += "\r4主檩上布置次檩个数n: " + Convert.ToString(n);

			ret += "\r4截面特性计算:";
			
			ret += seccale();
			
			// area in mm² times 7.85/1000 gives kg per metre; 624 mm² is about 4.898 kg/m.
			ret += "\r4该截面重量: " + (area/1000*7.85).ToString("f3") + @"kg/m";
			
			ret += "\r3挠度计算";
			double num1,num2,num3,num4;
			double Wkx_a,Wkx_c,Wkx_d,Wkx_e;
			double gama;
			double f;
			// Unfactored combinations for deflection; the largest downward one ends up in num1.
			num1 = p0 + p1 + 0.9 * p2 + 0.6 * p4;
			num2 = p0 + 0.7 * p1 + p2 + 0.6 * p4;
			num3 = p0 + 0.7 * p1 + 0.9 * p2 + p4;
			num4 = p0 + p5;
			if (num2 > num1) num1 = num2;
			if (num3 > num1) num1 = num3;
			if (num4 > num1) num1 = num4;//取得一个组合大值，供正挠度及强度计算用
			// Upward net load for deflection: suction minus dead load, with no factors.
			num2 = p3 - p0;//供负挠度计算用
			ret += "\r4组合后所受向下集中荷载: " + num1.ToString("f3") + @"kN";
			ret += "\r4组合后所受向上集中荷载: " + num2.ToString("f3") + @"kN";
			//挠度计算
			//首先计算仅在自重作用下挠度（该挠度应与正挠度相叠加）
			num3 = 5 * area * 7.85 / 1000 * 9.8 / 1000 * L * 1000 * L * 1000 * L * 1000 * L * 1000 / 384 / 206000 / Ix;
			ret += "\r4根据建筑结构静力计算手册下列公式a计算自重下挠度: ";
			ret += "\r8SUB(f,max)#=#(5#w#SUP(l,4))/(384#EI);a";
			if(!is_simple){
				ret += "\r8SUB(f,max)#=#(5*" + ftostr(area / 1000 * 7.85) + @"*9.8*SUP("
					+ ftostr(L * 1000) + @",4))/(384*" + ftostr(206000000) + @"*" + ftostr(Ix)
					+ @")#=#" + ftostr(num3) + @"mm;";
			}
			ret += "\r4自重下挠度为: " + num3.ToString("f3") + @"mm";
			// This call must come before Fmax is printed below, because the next beamcl call
			// overwrites it.
			beamcl(n,num1);
			ret += "\r4根据建筑结构静力计算手册下列公式b计算";
			if (n % 2 == 0)
			{
				ret += "\r8SUB(f,max)#=#(5#SUP(n,2)+2)/(384#nEI)*P#SUP(l,3);b";
				if(!is_simple){
				ret += "\r8SUB(f,max)#=#(5*" + ftostr(n) + @"*" + ftostr(n) + @"+2)/(384*" + ftostr(n) + @"*"
				        + ftostr(206000000) + @"*" + ftostr(Ix) + @")*" + ftostr(num1) + @"*SUP("
				        + ftostr(L * 1000) + @",3)#=#" + ftostr(Fmax) + @"mm;";
				}
			}
			else
			{
				ret += "\r8SUB(f,max)#=#(5#SUP(n,4)+2#SUP(n,2)+1)/(384#SUP(n,3)#EI)*P#SUP(l,3);b";
				if(!is_simple){
				ret += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + @",4)+2*SUP(" + ftostr(n) + @",2)+1)/(384*SUP("
				        + ftostr(n) + @",3)*" + ftostr(206000000) + @"*" + ftostr(Ix) 
				        + @")*" + ftostr(num1) + @"*SUP(" + ftostr(L * 1000) + @",3)#=#" + ftostr(Fmax) + @"mm;";
				}
			}
			ret += "\r4向下集中荷载下挠度为: " + Fmax.ToString("f3") + @"mm";
			// Saved here because beamcl is about to overwrite Fmax with the upward case.
			Wkx_c = Fmax + num3;//再计算正挠度的最终值：叠加自重挠度
			beamcl(n,num2);//计算向上荷载的挠度
			if (n % 2 == 0)
			{
				if(!is_simple){
					ret += "\r8SUB(f,max)#=#(5*" + ftostr(n) + @"*" + ftostr(n) + @"+2)/(384*" + ftostr(n) + @"*"
						+ ftostr(206000000) + @"*" + ftostr(Ix) + @")*" + ftostr(num2) + @"*SUP(" + ftostr(L * 1000) + @",3)#=#" + ftostr(Fmax) + @"mm;";
				}
			}
			else
			{
				if(!is_simple){
				ret += "\r8SUB(f,max)#=#(5*SUP(" + ftostr(n) + @",4)+2*SUP(" + ftostr(n) + @",2)+1)/(384*SUP("
					+ ftostr(n) + @",3)*" + ftostr(206000000) + @"*" + ftostr(Ix) + @")*"
					+ ftostr(num2) + @"*SUP(" + ftostr(L * 1000) + @",3)#=#" + ftostr(Fmax) + @"mm;";
				}
			}
			ret += "\r4向上集中荷载下挠度为: " + Fmax.ToString("f3") + @"mm";
			// The upward deflection less the self-weight deflection is compared as a signed value
			// and replaces the downward total only when larger.
			if (Fmax - num3 > Wkx_c)
				Wkx_c = Fmax - num3;
			ret += "\r4最大挠度为: " + Wkx_c.ToString("f3") + @"mm";
			// The limit is L/150 in mm; a 6 m span allows 40 mm.
			ret += "\r4挠度容许值L/150为: " + (L*1000/150).ToString("f3") + @"mm";
			if (Wkx_c > L * 1000 / 150)
			{
				ret += "\ra挠度超限，不满足！！！" + "\r";
			}
			else
			{
				ret += "\r5挠度满足！" + "\r";
			}
			
			ret += "\r3向下荷载作用下计算";
			// The design strength and cold-forming factor are chosen from the material name; any
			// name other than Q345 uses 205 and 1.58.
			f = 205;
			gama = 1.58;
			if (mat.Mat_name == "Q345")
			{
				f = 300;
				gama = 1.48;
			}
			ret += "\r\r4一、计算有效截面特性:";
			ret += "\r41、毛截面应力";
			// Factored combinations of 1.2 times dead load plus 1.4 times variable loads with
			// reduction factors; the largest goes to num3.
			num3 = 1.2 * p0 + 1.4 * p1 + 1.26 * p2 + 0.84 * p4;
			num4 = 1.2 * p0 + 1.4 * 0.7 * p1 + 1.4 * p2 + 0.84 * p4;
			num1 = 1.2 * p0 + 1.4 * 0.7 * p1 + 1.26 * p2 + 1.4 * p4;
			num2 = 1.2 * p0 + 1.4 * p5;
			if (num4 > num3) num3 = num4;
			if (num1 > num3) num3 = num1;
			if (num2 > num3) num3 = num2;//取得一个组合大值，
			                             //供强度计算用
			ret += "\r4组合后所受向下集中荷载: " + num3.ToString("f3") + @"kN";
			beamcl(n,num3);
			
			ret += "\r4根据建筑结构静力计算手册下列公式c计算";
			
			if (n % 2 == 0)
			{
				ret += "\r8SUB(M,max)#=#n/8*Pl;c";
				if(!is_simple){
					ret += "\r8SUB(M,max)#=#" + ftostr(n) + @"/8*" + ftostr(num3) + "*" + ftostr(L) + "#=#"
					        + ftostr(Mmax) + @"#N.mm;";
				}
			}
			else
			{
				ret += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;c";
				if(!is_simple){
				ret += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + @",2)+1)/(8*" + ftostr(n) + @")*"
				        + ftostr(num3) + @"*" + ftostr(L) + @"#=#" + ftostr(Mmax) + @"N.mm;";
				}
			}
			ret += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1000000).ToString("f3") + @"kN.m";
			
			// The self-weight moment 0.15·w·l² in N·mm is added to the point-load moment.
			Wkx_a = 0.15 * area * 7.85 / 1000 * 9.8 / 1000 * L * L * 1000000;//自重弯矩
			ret += "\r4自重下弯矩为: " + (Wkx_a / 1000000).ToString("f3") + @"kN.m";
			Wkx_a += Mmax;
			ret += "\r4叠加弯矩为: " + (Wkx_a / 1000000).ToString("f3") + @"kN.m";
			// Gross-section flange stresses are ±M·(h/2)/Ix, with the top flange positive under
			// downward load.
			Wkx_d = Wkx_a * h / 2 / Ix;
			Wkx_e = -Wkx_a * h / 2 / Ix;
			ret += "\r4按毛截面计算应力如下(压应力为正):";
			if(!is_simple){
				ret += "\r8SUB(σ,1)#=#" + ftostr(Wkx_a) + @"*" + ftostr(h) + @"/(2.0*" + ftostr(Ix) + @")#=#"
					+ ftostr(Wkx_d) + @"#Mpa;";
			}
			ret += "\r4上翼缘应力:" + Wkx_d.ToString("f3")+@"Mpa";
			if(!is_simple){
				ret += "\r8SUB(σ,3)#=#" + ftostr(-1 * Wkx_a) + @"*" + ftostr(h) + @"/(2.0*" + ftostr(Ix) + @")#=#"
					+ ftostr(Wkx_e) + @"#Mpa;";
			}
			ret += "\r4下翼缘应力:" + Wkx_e.ToString("f3")+@"Mpa";
			// Builds the effective section for this stress state, overwriting the xn, yn, Ixn and
			// allEff used below.
			ret += seceF(Wkx_d,Wkx_d,Wkx_e,Wkx_e,f,is_simple);//计算并输出截面特性
			
			ret += "\r\r4二、强度计算:";
			if (allEff)
			{
				// Example: t=2, A=624 and gama=1.58 give 1+8.96*4/624 ≈ 1.057, raising 205 to
				// about 216.8.
				num1 = 1 + (12 * gama - 10) * t / area * t;//根据规范8.1.2本条计算强度提高的系数
				f *= num1;
				ret += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + num1.ToString("f3")
					+ @"倍，设计值为:" + f.ToString("f3") + @"Mpa";
			}
			// Keeps the signed stress of largest magnitude, so the printed maximum shows whether
			// it is compression.
			num3 = 0;//记录最大值，在这里记录的有符号值
			// Distances to the flanges are measured from the shifted axis, and se scales Ixn down
			// to a net value.
			Wkx_d = Wkx_a * Math.Abs(h / 2 - yn) / (Ixn * se);
			if (Math.Abs(Wkx_d) > Math.Abs(num3))
			{num3 = Wkx_d;}
			Wkx_e = -Wkx_a * Math.Abs(h / 2 + yn) / (Ixn * se);
			if (Math.Abs(Wkx_e) > Math.Abs(num3))
			{num3 = Wkx_e;}
			ret += "\r4根据公式8.1.1-1，计算应力得(压应力为正):";
			ret += "\r8SUB(M,x)/SUB(W,enx)+SUB(W,y)/SUB(W,eny)#≤#f;8.1.1-1";
			if(!is_simple){
				ret += "\r8SUB(σ,1)#=#" + ftostr(Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 - yn))
					+ @"/(" + ftostr(Ixn) + @"*" + ftostr(se) + @")#=#" + ftostr(Wkx_d) + @"#Mpa;";
			}
			ret += "\r4上翼缘应力:" + Wkx_d.ToString("f3")+@"Mpa";
			if(!is_simple){
				ret += "\r8SUB(σ,3)#=#" + ftostr(-Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 + yn))
					+ @"/(" + ftostr(Ixn) + @"*" + ftostr(se) + @")#=#" + ftostr(Wkx_e) + @"#Mpa;";
			}
			ret += "\r4下翼缘应力:" + Wkx_e.ToString("f3")+@"Mpa";
			ret += "\r5最大应力:" + num3.ToString("f3") + @"Mpa, 应力比为:" + Math.Abs(num3 / f).ToString("f3");
			if (Math.Abs(num3) > f)
			{
				ret += "\ra向下荷载下强度不满足！！！" + "\r";
			}
			else
			{
				ret += "\r5向下荷载下强度满足！" + "\r";
			}
			
			ret += "\r\r4三、稳定计算:";
			ret += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
			// A negative dir selects refb's downward-load coefficients and fills the fb used by
			// the stresses below.
			ret += refb(-1,n,is_simple);//计算整体稳定系数
			
			ret += "\r42、稳定应力：";
			num3 = 0;//记录最大值，在这里记录的有符号值
			// The stability check uses the design strength without the cold-forming increase.
			f = 205;
			if (mat.Mat_name == "Q345")
				f = 300;
			// The stability stresses divide by fb instead of by se.
			Wkx_d = Wkx_a * Math.Abs(h / 2 - yn) / Ixn / fb;
			if (Math.Abs(Wkx_d) > Math.Abs(num3))
			{num3 = Wkx_d;}
			Wkx_e = - Wkx_a * Math.Abs(h / 2 + yn) / Ixn / fb;
			if (Math.Abs(Wkx_e) > Math.Abs(num3))
			{num3 = Wkx_e;}
			ret += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";
			if(!is_simple){
				ret += "\r8SUB(σ,1)#=#" + ftostr(Wkx_a) + @"*"
					+ ftostr(Math.Abs(h / 2 - yn)) + @"/(" + ftostr(Ixn) + @"*" + ftostr(fb) + @")#=#" + ftostr(Wkx_d) + @"#Mpa;";
			}
			ret += "\r4上翼缘稳定应力:" + Wkx_d.ToString("f3")+@"Mpa";
			if(!is_simple){
				ret += "\r8SUB(σ,3)#=#" + ftostr(-Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 + yn)) + @"/("
					+ ftostr(Ixn) + @"*" + ftostr(fb) + @")#=#" + ftostr(Wkx_e) + @"#Mpa;";
			}
			ret += "\r4下翼缘稳定应力:" + Wkx_e.ToString("f3")+@"Mpa";
			ret += "\r5最大稳定应力:" + num3.ToString("f3") + @"Mpa, 应力比为:" + Math.Abs(num3/f).ToString("f3");
			if (Math.Abs(num3) > f)
			{
				ret += "\ra向下荷载作用的稳定计算不满足！！！" + "\r";
			}
			else
			{
				ret += "\r5向下荷载作用的稳定满足！" + "\r";
			}
			
			ret += "\r3风吸力下计算";
			
			ret += "\r\r4一、计算有效截面特性:";
			ret += "\r41、毛截面应力";
			// Factored suction is 1.4·p3 less the unfactored dead load.
			num3 = 1.4 * p3 - p0;
			ret += "\r4组合后所受向上集中荷载: " + num3.ToString("f3") + @"kN";
			beamcl(n,num3);
			ret += "\r4根据建筑结构静力计算手册下列公式b计算";
			if (n % 2 == 0)
			{
				ret += "\r8SUB(M,max)#=#n/8*Pl;b";
				if(!is_simple){
					ret += "\r8SUB(M,max)#=#" + ftostr(n) + @"/8*" + ftostr(num3) + "*" + ftostr(L) + "#=#"
					        + ftostr(Mmax) + @"N.mm;";
				}
			}
			else
			{
				ret += "\r8SUB(M,max)#=#(SUP(n,2)+1)/8n*Pl;b";
				if(!is_simple){
				ret += "\r8SUB(M,max)#=#(SUP(" + ftostr(n) + @",2)+1)/(8*" + ftostr(n) + @")*"
				        + ftostr(num3) + @"*" + ftostr(L) + @"#=#" + ftostr(Mmax) + "N.mm;";
				}
			}
			ret += "\r4集中荷载下的最大弯矩为: " + (Mmax / 1000000).ToString("f3") + @"kN.m";
			
			// The self-weight moment here uses 0.125·w·l² and is subtracted because it opposes the
			// suction.
			Wkx_a = 0.125 * area * 7.85 / 1000 * 9.8 / 1000 * L * L * 1000000;//自重弯矩
			ret += "\r4自重下弯矩为: " + (Wkx_a / 1000000).ToString("f3") + @"kN.m";
			Wkx_a = Mmax - Wkx_a;//强度部分暂且不考虑重复荷载折减，
			ret += "\r4叠加弯矩为: " + (Wkx_a / 1000000).ToString("f3") + @"kN.m";
			
			// When the net moment is not positive, the rest of the suction strength and stability
			// check is skipped.
			if (Wkx_a <= 0)
			{
				ret += "\r5风吸力未超过静载,不需要计算稳定！";
			}
			else
			{
				// Resets f and gama to the plain material values so that the cold-forming increase
				// can be applied afresh.
				f = 205;
				gama = 1.58;
				if (mat.Mat_name == "Q345")
				{
					f = 300;
					gama = 1.48;
				}
				// Signs are reversed from the downward case: the bottom flange now carries the
				// compression, shown as positive.
				Wkx_d = -Wkx_a * h / 2 / Ix;
				Wkx_e = Wkx_a * h / 2 / Ix;
				ret += "\r4按毛截面计算吸力下应力如下(压应力为正):";
				ret += "\r4上翼缘应力:" + Wkx_d.ToString("f3")+@"Mpa";
				ret += "\r4下翼缘应力:" + Wkx_e.ToString("f3")+@"Mpa";
				// Recomputes the effective section for the reversed stresses, replacing the
				// downward results.
				ret += seceF(Wkx_d,Wkx_d,Wkx_e,Wkx_e,f,is_simple);//计算并输出截面特性
				
				ret += "\r\r4二、强度计算:";
				if (allEff)
				{
					num1 = 1 + (12 * gama - 10) * t / area * t;//根据规范8.1.2本条计算强度提高的系数
					f *= num1;
					ret += "\r4全截面有效，考虑冷弯效应，强度设计值提高" + num1.ToString("f3")
						+ @"倍，设计值为:" + f.ToString("f3") + @"Mpa";
				}
				num3 = 0;//记录最大值，在这里记录的有符号值
				// Uses the same effective-section stress formula as the downward check, with the
				// moment sign flipped.
				Wkx_d = -Wkx_a * Math.Abs(h / 2 - yn) / (Ixn * se);
				if (Math.Abs(Wkx_d) > Math.Abs(num3))
				{num3 = Wkx_d;}
				Wkx_e = Wkx_a * Math.Abs(h / 2 + yn) / (Ixn * se);
				if (Math.Abs(Wkx_e) > Math.Abs(num3))
				{num3 = Wkx_e;}
				ret += "\r4根据公式8.1.1-1，计算应力得(压应力为正):";
				ret += "\r8SUB(M,x)/SUB(W,enx)+SUB(W,y)/SUB(W,eny)#≤#f;8.1.1-1";
				if(!is_simple){
					ret += "\r8SUB(σ,1)#=#" + ftostr(-Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 - yn))
						+ @"/(" + ftostr(Ixn) + @"*" + ftostr(se) + @")#=#" + ftostr(Wkx_d) + @"#Mpa;";
				}
				ret += "\r4上翼缘应力:" + Wkx_d.ToString("f3")+@"Mpa";
				if(!is_simple){
					ret += "\r8SUB(σ,3)#=#" + ftostr(Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 + yn)) + @"/("
						+ ftostr(Ixn) + @"*" + ftostr(se) + @")#=#" + ftostr(Wkx_e) + @"#Mpa;";
				}
				ret += "\r4下翼缘应力:" + Wkx_e.ToString("f3")+@"Mpa";
				ret += "\r5最大应力:" + num3.ToString("f3") + @"Mpa, 应力比为:" + Math.Abs(num3 / f).ToString("f3");
				if (Math.Abs(num3) > f)
				{
					ret += "\ra风吸力下的强度不满足！！！" + "\r";
				}
				else
				{
					ret += "\r5风吸力下的强度满足！" + "\r";
				}
				
				ret += "\r\r4三、稳定计算:";
				ret += "\r41、求受弯构件整体稳定系数(考虑次檩的侧向支承作用)：";
				// A positive dir selects refb's first coefficient set for the suction case.
				ret += refb(1,n,is_simple);//计算整体稳定系数
				
				ret += "\r42、稳定应力：";
				num3 = 0;//记录最大值，在这里记录的有符号值
				Wkx_d = -Wkx_a * Math.Abs(h / 2 - yn) / Ixn / fb;
				if (Math.Abs(Wkx_d) > Math.Abs(num3))
				{num3 = Wkx_d;}
				Wkx_e = Wkx_a * Math.Abs(h / 2 + yn) / Ixn / fb;
				if (Math.Abs(Wkx_e) > Math.Abs(num3))
				{num3 = Wkx_e;}
				ret += "\r4根据公式8.1.1-2，计算应力得(压应力为正):";
				ret += "\r8SUB(M,x)/(SUB(φ,b)#SUB(W,ex))+SUB(W,y)/SUB(W,ey)#≤#f;8.1.1-2";
				if(!is_simple){
					ret += "\r8SUB(σ,1)#=#" + ftostr(-Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 - yn)) + @"/("
						+ ftostr(Ixn) + @"*" + ftostr(fb) + @")#=#" + ftostr(Wkx_d) + @"#Mpa;";
				}
				ret += "\r4上翼缘稳定应力:" + Wkx_d.ToString("f3")+@"Mpa";
				if(!is_simple){
					ret += "\r8SUB(σ,3)#=#" + ftostr(Wkx_a) + @"*" + ftostr(Math.Abs(h / 2 + yn)) + @"/("
						+ ftostr(Ixn) + @"*" + ftostr(fb) + @")#=#" + ftostr(Wkx_e) + @"#Mpa;";
				}
				ret += "\r4下翼缘稳定应力:" + Wkx_e.ToString("f3")+@"Mpa";
				ret += "\r5最大稳定应力:" + num3.ToString("f3") + @"Mpa, 应力比为:" + Math.Abs(num3 / f).ToString("f3");
				if (Math.Abs(num3) > f)
				{
					ret += "\ra风吸力下的稳定不满足！！！";
				}
				else
				{
					ret += "\r5风吸力下的稳定满足！";
				}
			}
			ret += "\r4计算结束！";
			return ret;
		}
	}//purlinMData
}
