/*
 * Checks the horizontal and diagonal lacing bars of a latticed column under shear, following the
 * GB50017-2003 formulas cited in the report text. The work runs in two blocks. The X-direction
 * block always runs. The Y-direction block runs only when the column's CombingMode is the
 * three-limb or four-limb string. Each block raises the input shear to the 5.1.6 minimum, splits
 * it into bar axial forces, and then checks each bar for strength, slenderness and stability.
 * Numbers go into the out struct `res`, and the readable trace is built up in one string that ends
 * in `res.doc_out`.
 */
using System;
namespace Commond.MajorClass
{
	public partial class Member
	{
		/// <summary>
		/// Returns false only when `GetLTRatio` rejects a section; in that case `res.doc_out` holds
		/// the report up to that point and any `res` fields already assigned stay set. On success
		/// it returns true, and the Y-direction `res` fields keep their default values unless the Y
		/// block ran.
		/// </summary>
		public static bool Calc_Strip(int mat, section.SecData pSec, Member.stripData sp, out Member.Result_Strip res, bool is_simple)
		{
			// The out parameter must be definitely assigned before any early return, so the whole
			// struct starts zeroed.
			res = default(Member.Result_Strip);
			// Every report fragment begins with a carriage return and one tag character. The later
			// lines keep that shape so each fragment stays a separate entry.
			string Result = "\r2绕X轴缀条计算";
			// `fo` and `fy` belong to the column material itself and feed only the 5.1.6 minimum
			// shear. The bars use their own values, which are taken from each bar section's
			// `o_tMax`.
			steelStruc.matF matF = new steelStruc.matF(mat, 2.0);
			double fo = matF.Mat_f;
			double fy = matF.Mat_fy;
			// `f` and `fy2` are replaced before every bar check (horizontal, diagonal, and both Y
			// bars), so each bar uses its own section's value.
			matF = new steelStruc.matF(sp.mat, sp.h_sec.sec_Add.o_tMax);
			double f = matF.Mat_f;
			double fy2 = matF.Mat_fy;
			Result += "\rc绕X轴缀条输入参数";
			// `Beta` is the diagonal's angle measured from the horizontal bar, in radians. For
			// example, lx = 1000 and l_h = 1000 give atan(1) = 45°.
			double Beta = Math.Atan(sp.lx / sp.l_h);
			double V = sp.V;
			double l_h = sp.l_h;
			int h_n = sp.h_n;
			int s_n = sp.s_n;
			double y_V = sp.y_V;
			// `beta_y` is used only by the three-limb X-direction correction below. The Y block
			// recomputes the same angle as `beta`.
			double beta_y = Math.Atan(sp.ly / sp.y_l_h);
			// A material code outside 1 to 4 adds no material line, and the calculation still
			// continues.
			switch (sp.mat)
			{
			case 1:
				Result += "\r4材料：Q235";
				break;
			case 2:
				Result += "\r4材料：Q345";
				break;
			case 3:
				Result += "\r4材料：Q390";
				break;
			case 4:
				Result += "\r4材料：Q420";
				break;
			}
			Result = Result + "\r4水平缀条规格：" + sp.h_sec.OriData.Sec_Name;
			Result = Result + "\r4斜缀条规格：" + sp.s_sec.OriData.Sec_Name;
			Result = Result + "\r4输入剪力：" + Member.ftostr_s(sp.V / 1000.0) + "kN";
			Result = Result + "\r4水平缀条间距：" + Member.ftostr_s(sp.lx / 1000.0) + "m";
			Result = Result + "\r4水平缀条长度：" + Member.ftostr_s(sp.l_h / 1000.0) + "m";
			Result = Result + "\r4水平缀条附加系杆数：" + Member.itostr(sp.h_n);
			Result = Result + "\r4斜缀条附加系杆数：" + Member.itostr(sp.s_n);
			Result = Result + "\r4构件截面中垂直于x轴各斜缀条毛截面面积之和：" + Member.ftostr_s(sp.A1x) + "mm²";
			// `angel` is an input in degrees, and it is reported and used only for the three-limb
			// layout.
			if (pSec.OriData.CombingMode == "三肢格构式")
			{
				Result = Result + "\r4缀材面与Y轴的夹角θ：" + Member.ftostr_s(sp.angel) + "度";
			}
			Result += "\r4缀件受柱截面水平剪力，不应小于《钢结构设计规范 》GB50017-2003的公式5.1.6";
			// For example, A = 10000 mm², fo = 215 and fy = 235 give 10000·215/85·1 ≈ 25294 N.
			double Vmin = pSec.sec_Ret.o_Area * fo / 85.0 * Math.Sqrt(fy / 235.0);
			Result += "\r8V=#Af/85#ROOT(SUB(f,y)/235);5.1.6";
			// When `is_simple` is false, an extra line shows the formula with the actual numbers
			// substituted before the result.
			if (!is_simple)
			{
				Result = string.Concat(new string[]
				{
					Result,
					"\r8V=#",
					Member.ftostr(pSec.sec_Ret.o_Area),
					"*",
					Member.ftostr(fo),
					"/85*ROOT(",
					Member.ftostr(fy),
					"/235);"
				});
			}
			Result = Result + "\r8V=#" + Member.ftostr(Vmin) + "N;";
			// The signed input shear is compared here. Its absolute value is taken only when the
			// bar forces are derived.
			if (V < Vmin)
			{
				V = Vmin;
				Result = Result + "\r4输入剪力小于公式5.1.6中值,因此取计算剪力V：" + Member.ftostr_s(V / 1000.0) + "kN";
			}
			else
			{
				Result = Result + "\r4输入剪力大于公式5.1.6中值,因此取计算剪力V：" + Member.ftostr_s(V / 1000.0) + "kN";
			}
			// Each of the two lacing planes carries half of the shear. With V = 20000 N and Beta =
			// 45°, this gives x_N1 = 10000 N and x_N2 ≈ 14142 N.
			double x_N1 = Math.Abs(V) / 2.0;
			double x_N2 = Math.Abs(V) / 2.0 / Math.Cos(Beta);
			// The diagonal length is projected from the horizontal bar length through the same
			// angle. For example, 1000 / cos 45° ≈ 1414 mm.
			double l_s = l_h / Math.Cos(Beta);
			Result = Result + "\r4斜缀条与水平缀条夹角β：" + Member.ftostr_s(Beta * 180.0 / Math.PI) + "度";
			Result = Result + "\r4斜缀条长=L/Cos(β)：" + Member.ftostr_s(l_s / 1000.0) + "m";
			if (pSec.OriData.CombingMode == "三肢格构式")
			{
				Result += "\r4三肢柱与Y轴的成夹角缀材面，首先考虑沿Y向剪力的影响N=N/cos(θ)";
				// The angle is converted from degrees to radians. With θ = 30°, both forces grow
				// by 1/cos30° ≈ 1.155.
				x_N1 /= Math.Cos(sp.angel * Math.PI / 180.0);
				x_N2 /= Math.Cos(sp.angel * Math.PI / 180.0);
				Result = Result + "\r4水平缀条轴力=" + Member.ftostr(x_N1 / 1000.0) + "kN";
				Result = Result + "\r4斜缀条轴力=" + Member.ftostr(x_N2 / 1000.0) + "kN";
				// The Y-direction shear is floored to the same 5.1.6 minimum as the X shear before
				// it is shared out.
				double y_Vshare = y_V;
				if (y_Vshare < pSec.sec_Ret.o_Area * fo / 85.0 * Math.Sqrt(fy / 235.0))
				{
					y_Vshare = pSec.sec_Ret.o_Area * fo / 85.0 * Math.Sqrt(fy / 235.0);
				}
				// One third of the Y shear goes to this plane, and the next two lines halve it and
				// resolve it through sin θ.
				y_Vshare /= 3.0;
				x_N1 += y_Vshare / 2.0 / Math.Sin(sp.angel * Math.PI / 180.0);
				// The diagonal's share is also divided by cos(`beta_y`), so it uses the
				// Y-direction panel geometry and not `Beta`.
				x_N2 += y_Vshare / 2.0 / Math.Cos(beta_y) / Math.Sin(sp.angel * Math.PI / 180.0);
				Result += "\r4再考虑沿X向剪力的影响，假定X向剪力作用在形心处，那么进而假定两个与Y轴的成夹角缀材面承担X向剪力的1/3，";
				Result += "再与Y向剪力影响进行叠加得";
				Result = Result + "\r5绕X轴水平缀条轴力最终=" + Member.ftostr_s(x_N1 / 1000.0) + "kN";
				Result = Result + "\r5绕X轴斜缀条轴力最终=" + Member.ftostr_s(x_N2 / 1000.0) + "kN";
			}
			else
			{
				Result = Result + "\r5绕X轴水平缀条轴力=V/2.0：" + Member.ftostr_s(x_N1 / 1000.0) + "kN";
				Result = Result + "\r5绕X轴斜缀条轴力V/2.0/Cos(β)：" + Member.ftostr_s(x_N2 / 1000.0) + "kN";
			}
			// These forces are stored after any three-limb correction, so `res` holds the final
			// forces that the checks below use.
			res.x_N1 = x_N1;
			res.x_N2 = x_N2;
			Result += "\r3绕X轴水平缀条计算";
			Result += "\r4强度计算";
			// Strength is the absolute force divided by the section's `o_Area`, with no reduction
			// for holes.
			double x_sig = Math.Abs(x_N1) / sp.h_sec.sec_Ret.o_Area;
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-1";
			Result += "\r8σ=#N/SUB(A,n)#≤f;5.1.1-1";
			if (!is_simple)
			{
				Result = Result + "\r8σ=#" + Member.ftostr(Math.Abs(x_N1)) + "/(" + Member.ftostr(sp.h_sec.sec_Ret.o_Area) + ");";
			}
			Result = Result + "\r8σ=#" + Member.ftostr(x_sig) + "Mpa;";
			Result = Result + "\r5净截面强度计算值σ=" + Member.ftostr_s(x_sig) + "Mpa";
			Result = Result + "\r4缀条强度设计值f=" + Member.ftostr_s(f) + "Mpa";
			// `x_fr` is the strength utilisation ratio. For example, 180 / 215 ≈ 0.84.
			double x_fr = x_sig / f;
			Result = Result + "\r5强度计算应力比=" + Member.ftostr_s(x_fr);
			// Section types 2 and 3 with no additional ties divide the ratio by 0.85. For example,
			// 0.9 becomes about 1.059, and the report then flags it.
			if (sp.h_sec.OriData.Sec_Type == 2 || sp.h_sec.OriData.Sec_Type == 3)
			{
				if (h_n == 0)
				{
					Result += "\r4在无附加缀条情况下，考虑角钢单面连接，强度折减0.85";
					x_fr /= 0.85;
					Result = Result + "\r5考虑角钢单面连接应力比变为" + Member.ftostr_s(x_fr);
					if (x_fr > 1.0)
					{
						Result += "\ra强度不满足！！！";
					}
				}
			}
			res.x_fr = x_fr;
			Result += "\r4\r4稳定计算";
			Member.LTRR ltr = default(Member.LTRR);
			Result += "\r4计算缀条长细比";
			string text = "";
			// The second length is the bar length split into h_n + 1 segments. For example, l_h =
			// 1200 with h_n = 2 gives 400. The report fragment in `text` is appended whether the
			// call succeeds or fails.
			if (!Member.GetLTRatio(l_h, l_h / (h_n + 1), sp.h_sec, out ltr, 1.2, 0, null, null, is_simple, out text, out res.errorInfo))
			{
				Result += text;
				Result += "\ra截面类型有误，长细比计算异常退出！！！";
				res.doc_out = Result;
				return false;
			}
			Result += text;
			// With no ties, the `ltry0` slenderness is also limited to 150 and folded into `x_la`.
			// With ties, only `ltrx` and `ltry` count.
			if (h_n == 0)
			{
				if (ltr.ltrx > 150.0 || ltr.ltry > 150.0 || ltr.ltry0 > 150.0)
				{
					Result += "\r6长细比不满足！！！";
				}
				else
				{
					Result += "\r5长细比满足！";
				}
				res.x_la = Math.Max(Math.Max(ltr.ltrx, ltr.ltry), ltr.ltry0);
			}
			else
			{
				if (ltr.ltrx > 150.0 || ltr.ltry > 150.0)
				{
					Result += "\r6长细比不满足！！！";
				}
				else
				{
					Result += "\r5长细比满足！";
				}
				res.x_la = Math.Max(ltr.ltrx, ltr.ltry);
			}
			Result += "\r4计算稳定系数φ";
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
			// The section's class index is turned into a letter by adding 97, so 0 prints as 'a'
			// and 1 prints as 'b'.
			double x_Q = Member.GetAxlespressStabCo(ltr.ltrx, fy2, sp.h_sec.sec_Add.o_cla_Axi_X);
			Result = string.Concat(new object[]
			{
				Result,
				"\r4对x轴：截面属于",
				(char)(97 + sp.h_sec.sec_Add.o_cla_Axi_X),
				"类"
			});
			Result = Result + "\r4φ<sub>x</sub>=" + Member.ftostr_s(x_Q);
			double axlespressStabCo = Member.GetAxlespressStabCo(ltr.ltry, fy2, sp.h_sec.sec_Add.o_cla_Axi_Y);
			Result = Result + "\r4对y轴：截面属于" + (char)(97 + sp.h_sec.sec_Add.o_cla_Axi_Y) + "类";
			Result = Result + "\r4φ<sub>y</sub>=" + Member.ftostr_s(axlespressStabCo);
			// The governing φ is the smaller of the two axis values.
			if (axlespressStabCo < x_Q)
			{
				x_Q = axlespressStabCo;
			}
			Result = Result + "\r5稳定系数φ取φ<sub>x</sub>与φ<sub>y</sub>二者的小值φ=" + Member.ftostr_s(x_Q);
			// Section types 2, 3 and 12 without ties are also checked on `ltry` with class 1. That
			// curve wins only if it gives a smaller φ.
			if (sp.h_sec.OriData.Sec_Type == 2 || sp.h_sec.OriData.Sec_Type == 3 || sp.h_sec.OriData.Sec_Type == 12)
			{
				if (h_n == 0)
				{
					Result += "\r4在无附加缀条情况下，按b类考虑到斜方向稳定";
					axlespressStabCo = Member.GetAxlespressStabCo(ltr.ltry, fy2, 1);
					Result = Result + "\r5φ=" + Member.ftostr_s(axlespressStabCo);
					if (axlespressStabCo < x_Q)
					{
						x_Q = axlespressStabCo;
						Result = Result + "\r5取φ=" + Member.ftostr_s(x_Q);
					}
				}
			}
			// `x_eta` reduces the design strength used in the stability ratio, and it stays 1.0
			// unless one of the two branches below applies.
			double x_eta = 1.0;
			if (sp.h_sec.OriData.Sec_Type == 2 && h_n == 0)
			{
				// The reduction grows with `ltry0`. For example, 100 gives 0.6 + 0.0015·100·0.9 =
				// 0.735, and 300 gives 1.005, which is then clamped to 1.0.
				x_eta = 0.6 + 0.0015 * ltr.ltry0 * 0.9;
				if (x_eta > 1.0)
				{
					x_eta = 1.0;
				}
				Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接等边角钢，考虑强度折减，计算长细比时，计算长度取节点中心距的0.9倍";
				Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(x_eta);
			}
			// Type 3 without ties takes the fixed value 0.7, whatever the slenderness.
			if (sp.h_sec.OriData.Sec_Type == 3 && h_n == 0)
			{
				x_eta = 0.7;
				Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接不等边角钢，考虑强度折减，按长肢相连考虑";
				Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(x_eta);
			}
			// Stability stress is N/(φ·A). For example, 10000 N with φ = 0.6 and A = 500 mm² gives
			// about 33.3 MPa.
			res.x_p = x_N1 / x_Q / sp.h_sec.sec_Ret.o_Area;
			// The ratio divides by the reduced strength f·η. For example, 33.3 / (215·0.735) ≈
			// 0.21.
			res.x_f = res.x_p / (f * x_eta);
			res.x_Q = x_Q;
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.2-1";
			Result += "\r8N/φA#≤f;5.1.2-1";
			if (!is_simple)
			{
				Result = string.Concat(new string[]
				{
					Result,
					"\r8σ=#",
					Member.ftostr(Math.Abs(x_N1)),
					"/(",
					Member.ftostr(x_Q),
					"*",
					Member.ftostr(sp.h_sec.sec_Ret.o_Area),
					");"
				});
			}
			Result = Result + "\r8σ=#" + Member.ftostr(res.x_p) + "Mpa;";
			Result = Result + "\r5稳定应力σ=" + Member.ftostr_s(res.x_p) + "Mpa";
			Result = Result + "\r5应力比=" + Member.ftostr_s(res.x_f);
			// Only a stability ratio above 1.0 adds the failure line, and the calculation
			// continues either way.
			if (res.x_f > 1.0)
			{
				Result += "\ra应力比不满足！！！";
			}
			Result += "\r3绕X轴斜缀条计算";
			// The diagonal bar gets its own `f` and `fy2` from its section's `o_tMax`. These
			// values stay in force for the rest of the X block.
			matF = new steelStruc.matF(sp.mat, sp.s_sec.sec_Add.o_tMax);
			f = matF.Mat_f;
			fy2 = matF.Mat_fy;
			Result += "\r4强度计算";
			// The diagonal check mirrors the horizontal one, but it uses `x_N2`, `s_sec` and
			// `s_n`.
			double x_s_sig = Math.Abs(x_N2) / sp.s_sec.sec_Ret.o_Area;
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-1";
			Result += "\r8σ=#N/SUB(A,n)#≤f;5.1.1-1";
			if (!is_simple)
			{
				Result = string.Concat(new string[]
				{
					Result,
					"\r8σ=#",
					Member.ftostr(Math.Abs(x_N2)),
					"/(",
					Member.ftostr(sp.s_sec.sec_Ret.o_Area),
					");"
				});
			}
			Result = Result + "\r8σ=#" + Member.ftostr(x_s_sig) + "Mpa;";
			Result = Result + "\r5净截面强度计算值σ=" + Member.ftostr_s(x_s_sig) + "Mpa";
			double x_s_fr = x_s_sig / f;
			Result = Result + "\r5强度计算应力比=" + Member.ftostr_s(x_s_fr);
			// The 0.85 single-side reduction for types 2 and 3 depends on `s_n`, the diagonal's
			// own tie count.
			if (sp.s_sec.OriData.Sec_Type == 2 || sp.s_sec.OriData.Sec_Type == 3)
			{
				if (s_n == 0)
				{
					Result += "\r4在无附加缀条情况下，考虑角钢单面连接，强度折减0.85";
					x_s_fr /= 0.85;
					Result = Result + "\r5考虑角钢单面连接应力比变为" + Member.ftostr_s(x_s_fr);
					if (x_s_fr > 1.0)
					{
						Result += "\ra强度不满足！！！";
					}
				}
			}
			res.x_s_fr = x_s_fr;
			Result += "\r4\r4稳定计算";
			Member.LTRR ltr2 = default(Member.LTRR);
			Result += "\r4计算缀条长细比";
			text = "";
			// The diagonal uses its projected length `l_s`, split into s_n + 1 segments.
			if (!Member.GetLTRatio(l_s, l_s / (s_n + 1), sp.s_sec, out ltr2, 1.2, 0, null, null, is_simple, out text, out res.errorInfo))
			{
				Result += text;
				Result += "\ra截面类型有误，长细比计算异常退出！！！";
				res.doc_out = Result;
				return false;
			}
			Result += text;
			// As for the horizontal bar, `ltry0` enters the limit and `x_s_la` only when s_n is
			// zero.
			if (s_n == 0)
			{
				if (ltr2.ltrx > 150.0 || ltr2.ltry > 150.0 || ltr2.ltry0 > 150.0)
				{
					Result += "\r6长细比不满足！！！";
				}
				else
				{
					Result += "\r5长细比满足！";
				}
				res.x_s_la = Math.Max(Math.Max(ltr2.ltrx, ltr2.ltry), ltr2.ltry0);
			}
			else
			{
				if (ltr2.ltrx > 150.0 || ltr2.ltry > 150.0)
				{
					Result += "\r6长细比不满足！！！";
				}
				else
				{
					Result += "\r5长细比满足！";
				}
				res.x_s_la = Math.Max(ltr2.ltrx, ltr2.ltry);
			}
			double x_s_Q = 0.0;
			double x_s_phiY = 0.0;
			Result += "\r4计算稳定系数φ";
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
			// `x_s_phiY` keeps the y-axis φ so it can be compared with the x-axis φ and then
			// reused for the class-1 check.
			x_s_Q = Member.GetAxlespressStabCo(ltr2.ltrx, fy2, sp.s_sec.sec_Add.o_cla_Axi_X);
			Result = string.Concat(new object[]
			{
				Result,
				"\r4对x轴：截面属于",
				(char)(97 + sp.s_sec.sec_Add.o_cla_Axi_X),
				"类"
			});
			Result = Result + "\r4φ<sub>x</sub>=" + Member.ftostr_s(x_s_Q);
			x_s_phiY = Member.GetAxlespressStabCo(ltr2.ltry, fy2, sp.s_sec.sec_Add.o_cla_Axi_Y);
			Result = Result + "\r4对y轴：截面属于" + (char)(97 + sp.s_sec.sec_Add.o_cla_Axi_Y) + "类";
			Result = Result + "\r4φ<sub>y</sub>=" + Member.ftostr_s(x_s_phiY);
			if (x_s_phiY < x_s_Q)
			{
				x_s_Q = x_s_phiY;
			}
			Result = Result + "\r5稳定系数φ取φ<sub>x</sub>与φ<sub>y</sub>二者的小值φ=" + Member.ftostr_s(x_s_Q);
			// The extra class-1 check again needs a section type of 2, 3 or 12 and no ties on the
			// diagonal.
			if (sp.s_sec.OriData.Sec_Type == 2 || sp.s_sec.OriData.Sec_Type == 3 || sp.s_sec.OriData.Sec_Type == 12)
			{
				if (s_n == 0)
				{
					Result += "\r4在无附加缀条情况下，按b类考虑到斜方向稳定";
					x_s_phiY = Member.GetAxlespressStabCo(ltr2.ltry, fy2, 1);
					Result = Result + "\r4φ=" + Member.ftostr_s(x_s_phiY);
					if (x_s_phiY < x_s_Q)
					{
						x_s_Q = x_s_phiY;
						Result = Result + "\r5取φ=" + Member.ftostr_s(x_s_Q);
					}
				}
			}
			// The η rules match the horizontal bar's, but they are keyed on the diagonal's section
			// type and `s_n`.
			double x_s_eta = 1.0;
			if (sp.s_sec.OriData.Sec_Type == 2 && s_n == 0)
			{
				x_s_eta = 0.6 + 0.0015 * ltr2.ltry0 * 0.9;
				if (x_s_eta > 1.0)
				{
					x_s_eta = 1.0;
				}
				Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接等边角钢，考虑强度折减，计算长细比时，计算长度取节点中心距的0.9倍";
				Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(x_s_eta);
			}
			if (sp.s_sec.OriData.Sec_Type == 3 && s_n == 0)
			{
				x_s_eta = 0.7;
				Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接不等边角钢，考虑强度折减，按长肢相连考虑";
				Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(x_s_eta);
			}
			// Unlike the horizontal bar, this uses x_N2 without Abs, but x_N2 already comes from
			// an absolute shear and so is not negative.
			res.x_s_p = x_N2 / x_s_Q / sp.s_sec.sec_Ret.o_Area;
			// Uses the diagonal's `f`, which was set when the diagonal's material was loaded.
			res.x_s_f = res.x_s_p / (f * x_s_eta);
			res.x_s_Q = x_s_Q;
			Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.2-1";
			Result += "\r8N/φA#≤f;5.1.2-1";
			if (!is_simple)
			{
				Result = string.Concat(new string[]
				{
					Result,
					"\r8σ=#",
					Member.ftostr(Math.Abs(x_N2)),
					"/(",
					Member.ftostr(x_s_Q),
					"*",
					Member.ftostr(sp.s_sec.sec_Ret.o_Area),
					");"
				});
			}
			Result = Result + "\r8σ=#" + Member.ftostr(res.x_s_p) + "Mpa;";
			Result = Result + "\r5稳定应力σ=" + Member.ftostr_s(res.x_s_p) + "Mpa";
			Result = Result + "\r5应力比=" + Member.ftostr_s(res.x_s_f);
			if (res.x_s_f > 1.0)
			{
				Result += "\ra应力比不满足！！！";
			}
			// Only the three-limb and four-limb combing modes get the Y-direction checks. Any
			// other mode skips straight to the final report.
			if (pSec.OriData.CombingMode == "三肢格构式" || pSec.OriData.CombingMode == "四肢格构式")
			{
				Result += "\r2绕Y轴缀条计算";
				Result += "\rc绕Y轴缀条输入参数";
				// The Y horizontal bar's section supplies `f` and `fy2` here, which replaces the X
				// diagonal's values.
				matF = new steelStruc.matF(sp.mat, sp.y_h_sec.sec_Add.o_tMax);
				f = matF.Mat_f;
				fy2 = matF.Mat_fy;
				// `beta` uses ly and y_l_h, so the Y panel geometry can differ from the X panel
				// geometry.
				double beta = Math.Atan(sp.ly / sp.y_l_h);
				double y_V2 = sp.y_V;
				double y_l_h2 = sp.y_l_h;
				int y_h_n = sp.y_h_n;
				int y_s_n = sp.y_s_n;
				switch (sp.mat)
				{
				case 1:
					Result += "\r4材料：Q235";
					break;
				case 2:
					Result += "\r4材料：Q345";
					break;
				case 3:
					Result += "\r4材料：Q390";
					break;
				case 4:
					Result += "\r4材料：Q420";
					break;
				}
				Result = Result + "\r4水平缀条规格：" + sp.y_h_sec.OriData.Sec_Name;
				Result = Result + "\r4斜缀条规格：" + sp.y_s_sec.OriData.Sec_Name;
				Result = Result + "\r4输入剪力：" + Member.ftostr_s(sp.y_V / 1000.0) + "kN";
				Result = Result + "\r4水平缀条间距：" + Member.ftostr_s(sp.ly / 1000.0) + "m";
				Result = Result + "\r4水平缀条长度：" + Member.ftostr_s(sp.y_l_h / 1000.0) + "m";
				Result = Result + "\r4水平缀条附加系杆数：" + Member.itostr(sp.y_h_n);
				Result = Result + "\r4斜缀条附加系杆数：" + Member.itostr(sp.y_s_n);
				Result = Result + "\r4构件截面中垂直于y轴各斜缀条毛截面面积之和：" + Member.ftostr_s(sp.A1y) + "mm²";
				if (pSec.OriData.CombingMode == "三肢格构式")
				{
					Result = Result + "\r4缀材面与Y轴的夹角θ：" + Member.ftostr_s(sp.angel) + "度";
				}
				Result += "\r4缀件受柱截面水平剪力，不应小于《钢结构设计规范 》GB50017-2003的公式5.1.6";
				// The Y minimum shear uses the same column values as the X one, so it always
				// equals Vmin.
				double y_Vmin = pSec.sec_Ret.o_Area * fo / 85.0 * Math.Sqrt(fy / 235.0);
				Result += "\r8V=#Af/85#ROOT(SUB(f,y)/235);5.1.6";
				if (!is_simple)
				{
					Result = string.Concat(new string[]
					{
						Result,
						"\r8V=#",
						Member.ftostr(pSec.sec_Ret.o_Area),
						"*",
						Member.ftostr(fo),
						"/85*ROOT(",
						Member.ftostr(fy),
						"/235);"
					});
				}
				Result = Result + "\r8V=#" + Member.ftostr(y_Vmin) + "N;";
				// The Y shear is raised to the minimum here. Unlike the X branch, this code does
				// not take a third of it.
				if (y_V2 < y_Vmin)
				{
					y_V2 = y_Vmin;
					Result = Result + "\r4输入剪力小于公式5.1.6中值,因此取计算剪力V：" + Member.ftostr_s(y_V2 / 1000.0) + "kN";
				}
				else
				{
					Result = Result + "\r4输入剪力大于于公式5.1.6中值,因此取计算剪力V：" + Member.ftostr_s(y_V2 / 1000.0) + "kN";
				}
				// The forces start as half the shear per plane, the same split that the X
				// direction uses.
				double y_N1 = Math.Abs(y_V2) / 2.0;
				double y_N2 = Math.Abs(y_V2) / 2.0 / Math.Cos(beta);
				double y_l_s = y_l_h2 / Math.Cos(beta);
				Result = Result + "\r4斜缀条与水平缀条夹角β：" + Member.ftostr_s(beta * 180.0 / Math.PI) + "度";
				Result = Result + "\r4斜缀条长=L/Cos(β)：" + Member.ftostr_s(y_l_s / 1000.0) + "m";
				if (pSec.OriData.CombingMode == "三肢格构式")
				{
					Result += "\r4三肢柱考虑沿X向剪力的影响，假定X向剪力作用在形心处，那么平行于X轴的缀材面承担X向剪力的2/3，这里计算该缀材面";
					// Multiplying by 2·2/3 turns V/2 into 2V/3. For example, V = 30000 N gives
					// y_N1 = 20000 N.
					y_N1 = y_N1 * 2.0 * 2.0 / 3.0;
					y_N2 = y_N2 * 2.0 * 2.0 / 3.0;
					Result = Result + "\r5水平缀条轴力=V*2/3：" + Member.ftostr_s(y_N1 / 1000.0) + "kN";
					Result = Result + "\r5斜缀条轴力V*2/3/Cos(β)：" + Member.ftostr_s(y_N2 / 1000.0) + "kN";
				}
				else
				{
					Result = Result + "\r5水平缀条轴力=V/2.0：" + Member.ftostr_s(y_N1 / 1000.0) + "kN";
					Result = Result + "\r5斜缀条轴力V/2.0/Cos(β)：" + Member.ftostr_s(y_N2 / 1000.0) + "kN";
				}
				// The stored Y forces include the three-limb two-thirds factor when that mode
				// applies.
				res.y_N1 = y_N1;
				res.y_N2 = y_N2;
				Result += "\r3绕Y轴水平缀条计算";
				Result += "\r4强度计算";
				// From here on, the Y horizontal bar repeats the X horizontal checks, using
				// `y_h_sec`, `y_h_n` and `y_l_h2`.
				double y_sig = Math.Abs(y_N1) / sp.y_h_sec.sec_Ret.o_Area;
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-1";
				Result += "\r8σ=#N/SUB(A,n)#≤f;5.1.1-1";
				if (!is_simple)
				{
					Result = string.Concat(new string[]
					{
						Result,
						"\r8σ=#",
						Member.ftostr(Math.Abs(y_N1)),
						"/(",
						Member.ftostr(sp.y_h_sec.sec_Ret.o_Area),
						");"
					});
				}
				Result = Result + "\r8σ=#" + Member.ftostr(y_sig) + "Mpa;";
				Result = Result + "\r5净截面强度计算值σ=" + Member.ftostr_s(y_sig) + "Mpa";
				double y_fr = y_sig / f;
				Result = Result + "\r5强度计算应力比=" + Member.ftostr_s(y_fr);
				// The 0.85 reduction applies only to types 2 and 3 when `y_h_n` is zero.
				if (sp.y_h_sec.OriData.Sec_Type == 2 || sp.y_h_sec.OriData.Sec_Type == 3)
				{
					if (y_h_n == 0)
					{
						Result += "\r4在无附加缀条情况下，考虑角钢单面连接，强度折减0.85";
						y_fr /= 0.85;
						Result = Result + "\r5考虑角钢单面连接应力比变为" + Member.ftostr_s(y_fr);
						if (y_fr > 1.0)
						{
							Result += "\ra强度不满足！！！";
						}
					}
				}
				res.y_fr = y_fr;
				Result += "\r4\r4稳定计算";
				Member.LTRR ltr3 = default(Member.LTRR);
				Result += "\r4计算缀条长细比";
				string value = "";
				// A failure here also returns false, and the X results already placed in `res` are
				// kept.
				if (!Member.GetLTRatio(y_l_h2, y_l_h2 / (y_h_n + 1), sp.y_h_sec, out ltr3, 1.2, 0, null, null, is_simple, out value, out res.errorInfo))
				{
					Result += value;
					Result += "\ra截面类型有误，长细比计算异常退出！！！";
					res.doc_out = Result;
					return false;
				}
				Result += value;
				// The `ltry0` slenderness is included only when the Y horizontal bar has no ties.
				if (y_h_n == 0)
				{
					if (ltr3.ltrx > 150.0 || ltr3.ltry > 150.0 || ltr3.ltry0 > 150.0)
					{
						Result += "\r6长细比不满足！！！";
					}
					else
					{
						Result += "\r5长细比满足！";
					}
					res.y_la = Math.Max(Math.Max(ltr3.ltrx, ltr3.ltry), ltr3.ltry0);
				}
				else
				{
					if (ltr3.ltrx > 150.0 || ltr3.ltry > 150.0)
					{
						Result += "\r6长细比不满足！！！";
					}
					else
					{
						Result += "\r5长细比满足！";
					}
					res.y_la = Math.Max(ltr3.ltrx, ltr3.ltry);
				}
				Result += "\r4计算稳定系数φ";
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
				// φ is the smaller of the two axis values, and it may be lowered again by the
				// class-1 check below.
				double y_Q = Member.GetAxlespressStabCo(ltr3.ltrx, fy2, sp.y_h_sec.sec_Add.o_cla_Axi_X);
				Result = string.Concat(new object[]
				{
					Result,
					"\r4对x轴：截面属于",
					(char)(97 + sp.y_h_sec.sec_Add.o_cla_Axi_X),
					"类"
				});
				Result = Result + "\r4φ<sub>x</sub>=" + Member.ftostr_s(y_Q);
				axlespressStabCo = Member.GetAxlespressStabCo(ltr3.ltry, fy2, sp.y_h_sec.sec_Add.o_cla_Axi_Y);
				Result = Result + "\r4对y轴：截面属于" + (char)(97 + sp.y_h_sec.sec_Add.o_cla_Axi_Y) + "类";
				Result = Result + "\r4φ<sub>y</sub>=" + Member.ftostr_s(axlespressStabCo);
				if (axlespressStabCo < y_Q)
				{
					y_Q = axlespressStabCo;
				}
				Result = Result + "\r5稳定系数φ取φ<sub>x</sub>与φ<sub>y</sub>二者的小值φ=" + Member.ftostr_s(y_Q);
				// For types 2, 3 and 12 without ties, `ltry` is re-evaluated on class 1 and the
				// smaller φ is kept.
				if (sp.y_h_sec.OriData.Sec_Type == 2 || sp.y_h_sec.OriData.Sec_Type == 3 || sp.y_h_sec.OriData.Sec_Type == 12)
				{
					if (y_h_n == 0)
					{
						Result += "\r4在无附加缀条情况下，按b类考虑到斜方向稳定";
						axlespressStabCo = Member.GetAxlespressStabCo(ltr3.ltry, fy2, 1);
						Result = Result + "\r4φ=" + Member.ftostr_s(axlespressStabCo);
						if (axlespressStabCo < y_Q)
						{
							y_Q = axlespressStabCo;
							Result = Result + "\r5取φ=" + Member.ftostr_s(y_Q);
						}
					}
				}
				// `y_eta` follows the same 0.6 + 0.00135·`ltry0` rule (clamped at 1.0) for type 2,
				// and a fixed 0.7 for type 3.
				double y_eta = 1.0;
				if (sp.y_h_sec.OriData.Sec_Type == 2 && y_h_n == 0)
				{
					y_eta = 0.6 + 0.0015 * ltr3.ltry0 * 0.9;
					if (y_eta > 1.0)
					{
						y_eta = 1.0;
					}
					Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接等边角钢，考虑强度折减，计算长细比时，计算长度取节点中心距的0.9倍";
					Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(y_eta);
				}
				if (sp.y_h_sec.OriData.Sec_Type == 3 && y_h_n == 0)
				{
					y_eta = 0.7;
					Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接不等边角钢，考虑强度折减，按长肢相连考虑";
					Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(y_eta);
				}
				// Stability stress is N/(φ·A), and the ratio below divides it by f·η.
				res.y_p = y_N1 / y_Q / sp.y_h_sec.sec_Ret.o_Area;
				res.y_f = res.y_p / (f * y_eta);
				res.y_Q = y_Q;
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.2-1";
				Result += "\r8N/φA#≤f;5.1.2-1";
				if (!is_simple)
				{
					Result = string.Concat(new string[]
					{
						Result,
						"\r8σ=#",
						Member.ftostr(Math.Abs(y_N1)),
						"/(",
						Member.ftostr(y_Q),
						"*",
						Member.ftostr(sp.y_h_sec.sec_Ret.o_Area),
						");"
					});
				}
				Result = Result + "\r8σ=#" + Member.ftostr(res.y_p) + "Mpa;";
				Result = Result + "\r5稳定应力σ=" + Member.ftostr_s(res.y_p) + "Mpa";
				Result = Result + "\r5应力比=" + Member.ftostr_s(res.y_f);
				if (res.y_f > 1.0)
				{
					Result += "\ra应力比不满足！！！";
				}
				// The Y diagonal's section replaces `f` and `fy2` for the remaining checks.
				matF = new steelStruc.matF(sp.mat, sp.y_s_sec.sec_Add.o_tMax);
				f = matF.Mat_f;
				fy2 = matF.Mat_fy;
				Result += "\r3绕Y轴斜缀条计算";
				Result += "\r4强度计算";
				// The Y diagonal uses `y_N2`, its projected length `y_l_s`, and its own tie count
				// `y_s_n`.
				double y_s_sig = Math.Abs(y_N2) / sp.y_s_sec.sec_Ret.o_Area;
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.1-1";
				Result += "\r8σ=#N/SUB(A,n)#≤f;5.1.1-1";
				if (!is_simple)
				{
					Result = string.Concat(new string[]
					{
						Result,
						"\r8σ=#",
						Member.ftostr(Math.Abs(y_N2)),
						"/(",
						Member.ftostr(sp.y_s_sec.sec_Ret.o_Area),
						");"
					});
				}
				Result = Result + "\r8σ=#" + Member.ftostr(y_s_sig) + "Mpa;";
				Result = Result + "\r5净截面强度计算值σ=" + Member.ftostr_s(y_s_sig) + "Mpa";
				double y_s_fr = y_s_sig / f;
				Result = Result + "\r5强度计算应力比=" + Member.ftostr_s(y_s_fr);
				// The single-side reduction depends on the Y diagonal's section type and on
				// `y_s_n`.
				if (sp.y_s_sec.OriData.Sec_Type == 2 || sp.y_s_sec.OriData.Sec_Type == 3)
				{
					if (y_s_n == 0)
					{
						Result += "\r4在无附加缀条情况下，考虑角钢单面连接，强度折减0.85";
						y_s_fr /= 0.85;
						Result = Result + "\r5考虑角钢单面连接应力比变为" + Member.ftostr_s(y_s_fr);
						if (y_s_fr > 1.0)
						{
							Result += "\ra强度不满足！！！";
						}
					}
				}
				res.y_s_fr = y_s_fr;
				Result += "\r4\r4稳定计算";
				Member.LTRR ltr4 = default(Member.LTRR);
				Result += "\r4计算缀条长细比";
				value = "";
				// The slenderness segment length is y_l_s / (y_s_n + 1). For example, 1414 mm with
				// one tie gives 707 mm.
				if (!Member.GetLTRatio(y_l_s, y_l_s / (y_s_n + 1), sp.y_s_sec, out ltr4, 1.2, 0, null, null, is_simple, out value, out res.errorInfo))
				{
					Result += value;
					Result += "\ra截面类型有误，长细比计算异常退出！！！";
					res.doc_out = Result;
					return false;
				}
				Result += value;
				// With no ties, the largest of the three slenderness values becomes `y_s_la`.
				// Otherwise it is the larger of `ltrx` and `ltry`.
				if (y_s_n == 0)
				{
					if (ltr4.ltrx > 150.0 || ltr4.ltry > 150.0 || ltr4.ltry0 > 150.0)
					{
						Result += "\r6长细比不满足！！！";
					}
					else
					{
						Result += "\r5长细比满足！";
					}
					res.y_s_la = Math.Max(Math.Max(ltr4.ltrx, ltr4.ltry), ltr4.ltry0);
				}
				else
				{
					if (ltr4.ltrx > 150.0 || ltr4.ltry > 150.0)
					{
						Result += "\r6长细比不满足！！！";
					}
					else
					{
						Result += "\r5长细比满足！";
					}
					res.y_s_la = Math.Max(ltr4.ltrx, ltr4.ltry);
				}
				Result += "\r4计算稳定系数φ";
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的附录C";
				// The last φ selection repeats the two-axis minimum, followed by the class-1 check
				// for tie-free angle sections.
				double y_s_Q = Member.GetAxlespressStabCo(ltr4.ltrx, fy2, sp.y_s_sec.sec_Add.o_cla_Axi_X);
				Result = string.Concat(new object[]
				{
					Result,
					"\r4对x轴：截面属于",
					(char)(97 + sp.y_s_sec.sec_Add.o_cla_Axi_X),
					"类"
				});
				Result = Result + "\r4φ<sub>x</sub>=" + Member.ftostr_s(y_s_Q);
				axlespressStabCo = Member.GetAxlespressStabCo(ltr4.ltry, fy2, sp.y_s_sec.sec_Add.o_cla_Axi_Y);
				Result = Result + "\r4对y轴：截面属于" + (char)(97 + sp.y_s_sec.sec_Add.o_cla_Axi_Y) + "类";
				Result = Result + "\r4φ<sub>y</sub>=" + Member.ftostr_s(axlespressStabCo);
				if (axlespressStabCo < y_s_Q)
				{
					y_s_Q = axlespressStabCo;
				}
				Result = Result + "\r5稳定系数φ取φ<sub>x</sub>与φ<sub>y</sub>二者的小值φ=" + Member.ftostr_s(y_s_Q);
				// Types 2, 3 and 12 without ties can lower `y_s_Q` through the class-1 curve on
				// `ltry`.
				if (sp.y_s_sec.OriData.Sec_Type == 2 || sp.y_s_sec.OriData.Sec_Type == 3 || sp.y_s_sec.OriData.Sec_Type == 12)
				{
					if (y_s_n == 0)
					{
						Result += "\r4在无附加缀条情况下，按b类考虑到斜方向稳定";
						axlespressStabCo = Member.GetAxlespressStabCo(ltr4.ltry, fy2, 1);
						Result = Result + "\r4φ=" + Member.ftostr_s(axlespressStabCo);
						if (axlespressStabCo < y_s_Q)
						{
							y_s_Q = axlespressStabCo;
							Result = Result + "\r5取φ=" + Member.ftostr_s(y_s_Q);
						}
					}
				}
				// The same η rules are keyed on the Y diagonal's section type and `y_s_n`.
				double y_s_eta = 1.0;
				if (sp.y_s_sec.OriData.Sec_Type == 2 && y_s_n == 0)
				{
					y_s_eta = 0.6 + 0.0015 * ltr4.ltry0 * 0.9;
					if (y_s_eta > 1.0)
					{
						y_s_eta = 1.0;
					}
					Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接等边角钢，考虑强度折减，计算长细比时，计算长度取节点中心距的0.9倍";
					Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(y_s_eta);
				}
				if (sp.y_s_sec.OriData.Sec_Type == 3 && y_s_n == 0)
				{
					y_s_eta = 0.7;
					Result += "\r4在无附加缀条情况下，根据《钢结构设计规范 》GB50017-2003的第3.4.2条，对单面连接不等边角钢，考虑强度折减，按长肢相连考虑";
					Result = Result + "\r4计算稳定时的折减系数为：" + Member.ftostr_s(y_s_eta);
				}
				// Stress is `y_N2` / (φ·A). The ratio then divides it by the Y diagonal's `f`·η.
				res.y_s_p = y_N2 / y_s_Q / sp.y_s_sec.sec_Ret.o_Area;
				res.y_s_f = res.y_s_p / (f * y_s_eta);
				res.y_s_Q = y_s_Q;
				Result += "\r4根据《钢结构设计规范 》GB50017-2003的公式5.1.2-1";
				Result += "\r8N/φA#≤f;5.1.2-1";
				if (!is_simple)
				{
					Result = string.Concat(new string[]
					{
						Result,
						"\r8σ=#",
						Member.ftostr(Math.Abs(y_N2)),
						"/(",
						Member.ftostr(y_s_Q),
						"*",
						Member.ftostr(sp.y_s_sec.sec_Ret.o_Area),
						");"
					});
				}
				Result = Result + "\r8σ=#" + Member.ftostr(res.y_s_p) + "Mpa;";
				Result = Result + "\r5稳定应力σ=" + Member.ftostr_s(res.y_s_p) + "Mpa";
				Result = Result + "\r5应力比=" + Member.ftostr_s(res.y_s_f);
				// The report flags a ratio above 1.0 but still finishes normally.
				if (res.y_s_f > 1.0)
				{
					Result += "\ra应力比不满足！！！";
				}
			}
			// The full trace is stored only here on success, and the early-return paths store
			// their partial traces themselves.
			res.doc_out = Result;
			return true;
		}
	}
}
