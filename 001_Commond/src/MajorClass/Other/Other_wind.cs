/*
 * Turns an XML description of a wind-load case into a formatted calculation report.
 * Other_wind.calResult is the entry point: it builds a windData, whose constructor copies element
 * text and attributes into public fields, and then calls OutText. OutText reads only those fields
 * and prints the table values supplied in the XML. It picks lookup tables by the integer codes
 * surV, ss and st, computes the wind vibration factor when that applies, and ends with the
 * main-structure and cladding load values. ftostr formats the numbers written inside the printed
 * formula lines.
 */
using System;
using System.Xml;
using System.IO;
using static Commond.Entity.usua;

namespace Commond.MajorClass.Other
{
	public class Other_wind
	{
			/// <summary>
			/// Each call parses the XML afresh into a new windData, so nothing is kept between
			/// calls.
			/// </summary>
			public string calResult(string xmlDat)
		{
			windData wind = new windData(xmlDat);
			string str =wind.OutText();
			return str;
		}
	}
	public class windData
	{
		public int pro;//省
		public int cit;//市
		public int per;//重现期
		public string pro_s;
		public string cit_s;
		public string per_s;
		public double w0;
		public int surV;//粗糙度
		public string surV_s;
		public double h0;
		public double uz;
		public double bgz;
		public int mod;//地形条件
		public string mod_s;
		public double alf;
		public double hp;
		public double aa;
		public double ye;
		public double us;
		public int isbz;
		public string isbz_s;
		public int ss;//结构类型
		public string ss_s;
		public int st;//结构形式
		public string st_s;
		public double h;
		public double b;
		public double b1;
		public int tat;
		public string tat_s;
		public double d;
		public double ts;
		public double bz;

		public static string itostr(int a)
		{
			return a.ToString("d");
		}
		/// <summary>
		/// Formats a number for formula lines. A value with 0.0001 &lt; |a| &lt; 10000 gets three
		/// decimals, so 12.3456 gives "12.346", and |a| &lt; 1e-20 gives "0". Anything else uses
		/// power-of-ten markup, so 123456 becomes "1.2346*SUP(10,5)" and 0.00005 becomes
		/// "5.0000*SUP(10,-5)". Negative results are wrapped in parentheses, so -2.5 gives
		/// "(-2.500)" and a product written as "1*(-2.500)" still reads correctly.
		/// </summary>
		public static string ftostr(double a)
		{
			string str;
			if(Math.Abs(a)<10000 && Math.Abs(a)>0.0001)
			{
				str = a.ToString("f3");
			}
			else if (Math.Abs(a) < 1e-20)
			{
				str = "0";
			}
			else
			{
				str = a.ToString("e4");
				// The "e4" format yields text like "1.2346e+005"; Convert.ToInt32 on the exponent
				// part "+005" gives 5, which drops the padding. NaN and infinity have no exponent
				// part and are kept as written.
				string[] strs = str.Split('e');
				if (strs.Length > 1)
				{
					int iex = Convert.ToInt32(strs[1]);
					str = strs[0] + "*SUP(10," + iex.ToString() + ")";
				}
			}
			if (a < 0)
			{
				str = "(" + str + ")";
			}
			return str;
		}
		/// <summary>
		/// Works like ftostr but with a wider fixed-point band (1e-8 to 1e8), no exponent rewriting
		/// and no parentheses, so 1e9 comes back as "1.0000e+009".
		/// </summary>
		public static string ftostr_s(double a)
		{
			string str;
			if (Math.Abs(a) < 100000000 && Math.Abs(a) > 0.00000001)
			{
				str = a.ToString("f3");
			}
			else if (Math.Abs(a) < 1e-20)
			{
				str = "0";
			}
			else
			{
				str = a.ToString("e4");
			}
			return str;
		}

		public windData(string xmlData)
		{
			XmlReader xr = XmlReader.Create(new StringReader(xmlData));
			while (xr.Read())
			{
				if (xr.NodeType == XmlNodeType.Element)
				{
					switch (xr.Name)
					{
						case "风荷载":
							// isbz becomes 1 only when the attribute text is exactly "考虑"; any
							// other text, or a missing attribute, gives 0.
							if (xr["风振系数"] == "考虑")
							{
								isbz = 1;
							}
							else
							{
								isbz = 0;
							}
							break;
						case "基本风压":
							pro = Convert.ToInt32(xr["pro_No"]);
							cit = Convert.ToInt32(xr["city_No"]);
							per = Convert.ToInt32(xr["year_No"]);
							break;
						case "pro":
							// ReadString returns the element's text content and moves the reader
							// past it, so the next Read continues with the following node.
							pro_s = xr.ReadString();
							break;
						case "city":
							cit_s = xr.ReadString();
							break;
						case "year":
							per_s = xr.ReadString();
							break;
						case "w0":
							w0 = Convert.ToDouble(xr.ReadString());
							break;
						case "风压高度变化系数":
							// The _No attributes are the numeric codes OutText branches on, while
							// the plain attributes are the labels it prints.
							mod = Convert.ToInt32(xr["mode_No"]);
							surV = Convert.ToInt32(xr["surV_No"]);
							mod_s = xr["mode"];
							surV_s = xr["surV"];
							break;
						case "h0":
							h0 = Convert.ToDouble(xr.ReadString());
							break;
						case "uz":
							uz = Convert.ToDouble(xr.ReadString());
							break;
						case "bgz":
							bgz = Convert.ToDouble(xr.ReadString());
							break;
						case "ye":
							ye = Convert.ToDouble(xr.ReadString());
							break;
						case "alf":
							alf = Convert.ToDouble(xr.ReadString());
							break;
						case "hp":
							hp = Convert.ToDouble(xr.ReadString());
							break;
						case "aa":
							aa = Convert.ToDouble(xr.ReadString());
							break;
						case "us":
							us = Convert.ToDouble(xr.ReadString());
							break;
						case "风振系数":
							// ss selects the table for kk1, st selects how k2 and jb2 are looked
							// up, and tat selects which period formula is printed.
							ss = Convert.ToInt32(xr["ss_No"]);
							st = Convert.ToInt32(xr["st_No"]);
							ss_s = xr["ss"];
							st_s = xr["st"];
							tat = Convert.ToInt32(xr["tat_No"]);
							tat_s = xr["tat"];
							break;
						case "h":
							h = Convert.ToDouble(xr.ReadString());
							break;
						case "b":
							b = Convert.ToDouble(xr.ReadString());
							break;
						case "b1":
							b1 = Convert.ToDouble(xr.ReadString());
							break;
						case "d":
							d = Convert.ToDouble(xr.ReadString());
							break;
						case "ts":
							ts = Convert.ToDouble(xr.ReadString());
							break;
						case "bz":
							// The bz read here is the factor used when vibration is not
							// considered; OutText replaces it with its own result when vibration
							// is considered.
							bz = Convert.ToDouble(xr.ReadString());
							break;
					}

				}
			}
		}
		/// <summary>
		/// Builds the report by appending entries that each start with a carriage return and one
		/// digit. Formula entries use the digit 8, SUB/SUP markup, '#' separators and a trailing
		/// ';' followed by the equation label. w0, uz, ye, us, bgz and ts are printed as given in
		/// the XML; the only quantities computed here are the vibration factor and the two load
		/// values.
		/// </summary>
		public string OutText()
		{
			string str = "";
			str += "\r4计算依据是《建筑结构荷载规范 GB50009-2001》";
			str += "\r3基本风压";
			str += "\r4计算所在省(直辖市): " + pro_s;
			str += "\r4计算所在城市: " + cit_s;
			str += "\r4重现期: " + per_s;
			str += "\r4查规范附表D.4得";
			str += "\r5基本风压: " + Convert.ToString(w0) + "kN/\x00b2";
			str += "\r3风压高度变化系数";
			str += "\r4地面粗糙度类别: " + surV_s;
			str += "\r4离地高: " + Convert.ToString(h0) + "m";
			str += "\r4查规范表7.2.1得";
			str += "\r5风压高度变化系数: " + Convert.ToString(uz);
			str += "\r4考虑地形条件的修正: " + mod_s;
			// mod chooses how the terrain correction ye is explained: 1 and 2 print the slope
			// inputs and formula, 3 and 4 print the value alone, 5 cites a table, and any other
			// code prints only mod_s. In every case ye comes from the XML.
			if (mod == 1)
			{
				str += "\r4已知: ";
				str += "\r4迎风面坡度角: " + Convert.ToString(alf) + "度";
				str += "\r4山顶全高: " + Convert.ToString(hp) + "m";
				str += "\r4建筑物距离山顶的水平距离: " + Convert.ToString(aa) + "m";
				str += "\r4根据公式7.2.2:";
				str += "\r8SUB(η,B)#=#SUP((1+κtgα#(1-z/(2.5H))),2);7.2.2";
				str += "\r4并根据距离进行线性插值得:";
				str += "\r5修正系数: " + Convert.ToString(ye);
			}
			if (mod == 2)
			{
				str += "\r4已知: ";
				str += "\r4迎风面坡度角: " + Convert.ToString(alf) + "度";
				str += "\r4山坡全高: " + Convert.ToString(hp) + "m";
				// A negative aa marks a building on the top of the slope, and its magnitude is
				// what gets printed, so -20 appears as 20 m.
				if (aa >= 0)
				{
					str += "\r4建筑物斜坡上，距离山顶的水平距离: " + Convert.ToString(aa) + "m";
				}
				else
				{
					str += "\r4建筑物坡顶上，距离山顶的水平距离: " + Convert.ToString(-aa) + "m";
				}
				str += "\r4根据公式7.2.2:";
				str += "\r8SUB(η,B)#=#SUP(1+κtgα#(1-z/(2.5H)),2);7.2.2";
				// Converts the angle from degrees to radians before taking tan. At 20° tan is
				// about 0.364, so the note is added, but ye is not changed here.
				if (Math.Tan(alf / 180.0 * Math.PI) > 0.3)
				{
					str += "\r4tgα>0.3,取tgα=0.3.";
				}
				str += "\r4并根据距离进行线性插值得:";
				str += "\r5修正系数: " + Convert.ToString(ye);
			}
			if (mod == 3 || mod == 4)
			{
				str += "\r5取修正系数: " + Convert.ToString(ye);
			}
            if (mod == 5)
            {
                str += "\r5根据规范表7.2.3取修正系数: " + Convert.ToString(ye);
            }
			str += "\r3风载体型系数";
			str += "\r5根据规范表7.3.1取体型系数: " + Convert.ToString(us);
			str += "\r3风振系数";
            str += "\r4说明： 对于高度大于30m且高宽比大于1.5的房屋和基本自振周期 大于0.25s的各种高耸结构以及大跨度屋盖结构，均应考虑风风阵系数。";
			// Without the ss attribute on the vibration element, the vibration section is skipped
			// even when isbz was 1, and bz keeps its parsed value.
			if (ss_s == null)
			{
				isbz = 0;
			}
			if (isbz == 0)
			{
				str += "\r5不考虑风振系数！";
			}
			else
			{
				str += "\r4结构形式: " + st_s;
				str += "\r4结构类型: " + ss_s;
				str += "\r4结构总高度: " + Convert.ToString(h) + "m";
				str += "\r4结构自振周期按 " + tat_s;

				// tat only selects the text describing how the period ts was obtained; ts itself
				// is read from the XML and no formula is evaluated. Codes outside 0 to 9 print
				// nothing here.
				if (tat == 0)
				{
					str += "\r5自振周期取值: " + Convert.ToString(ts) + "s";
				}
				if (tat == 1)
				{
					str += "\r4已知: ";
					str += "\r4烟囱1/2处直径: " + Convert.ToString(d) + "m";
					str += "\r4根据公式E.1.2-1:";
					str += "\r8SUB(T,1)#=#0.33+0.0022#SUP(H,2)/d;E.1.2-1";
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 2)
				{
					str += "\r4已知: ";
					str += "\r4烟囱1/2处直径: " + Convert.ToString(d) + "m";
					str += "\r4根据公式E.1.2-2:";
					str += "\r8SUB(T,1)#=#0.41+0.0010#SUP(H,2)/d;E.1.2-2";
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 3)
				{
					str += "\r4已知: ";
					str += "\r4烟囱1/2处直径: " + Convert.ToString(d) + "m";
					str += "\r4根据公式E.1.2-3:";
					str += "\r8SUB(T,1)#=#0.53+0.0008#SUP(H,2)/d;E.1.2-3";
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 4)
				{
					str += "\r4已知: ";
					str += "\r4设备外径: " + Convert.ToString(d) + "m";
					// Chooses between the two printed formulas by H²/d: with h = 30 and d = 1.5
					// the ratio is 600, which is below 700, so E.1.2-1 is shown.
					if (h * h / d < 700)
					{
						str += "\r4根据公式E.1.2.1:";
						str += "\r8SUB(T,1)#=#0.33+0.0022#SUP(H,2)/d;E.1.2-1";
					}
					else
					{
						str += "\r4根据公式E.1.2.2:";
						str += "\r8SUB(T,1)#=#0.41+0.0010#SUP(H,2)/d;E.1.2-2";
					}
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 5)
				{
					str += "\r4已知: ";
					str += "\r4设备外径: " + Convert.ToString(d) + "m";
					str += "\r4根据公式E.1.2.3:";
					str += "\r8SUB(T,1)#=#0.53+0.0008#SUP(H,2)/d;E.1.2-3";
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 6)
				{
					str += "\r4已知: ";
					str += "\r4房屋宽度: " + Convert.ToString(d) + "m";
					str += "\r4根据公式E.2.1.3:";
					str += "\r8SUB(T,1)#=#0.25+0.00053#SUP(H,2)/#SUP(B,1/3);E.2.1-3";
					str += "\r5计算得自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 7)
				{
					str += "\r4根据公式E.2.1.4:";
					str += "\r8SUB(T,1)#=#0.03+0.03#SUP(H,2)/#SUP(B,1/3);E.2.1-4";
					str += "\r5取自振周期: " + Convert.ToString(ts) + "s";
				}
				if(tat==8)
				{
					str += "\r4根据公式E.2.1.1:";
					str += "\r8SUB(T,1)#=#(0.10~0.15)#n;E.2.1-1";
					str += "\r5取自振周期: " + Convert.ToString(ts) + "s";
				}
				if (tat == 9)
				{
					str += "\r4根据公式E.2.1.2:";
					str += "\r8SUB(T,1)#=#(0.05~0.10)#n;E.2.1-1";
					str += "\r5取自振周期: " + Convert.ToString(ts) + "s";
				}
				double ww,t1,t1t1,beta_z;
				double kk1;
				ww = 1;
				// ww scales w0 by the roughness code; a surV outside 0 to 3 leaves ww at 1.
				switch (surV)
				{
					case 0:
						ww = 1.38;
						break;
					case 1:
						ww = 1;
						break;
					case 2:
						ww = 0.62;
						break;
					case 3:
						ww = 0.32;
						break;
				}
				t1 = w0*ww;
				// The table key is w0·ww·T². For example, w0 = 0.5, surV = 0 (ww = 1.38) and ts =
				// 1.2 give 0.5 × 1.38 × 1.44 ≈ 0.994.
				t1t1 = t1*ts*ts;
				str += "\r4考虑地面粗糙度计算w0*t1*t1= "+t1t1;
				str += "\r4结构类型: " + ss_s;
				// The 18 keys pair with the 18 values of whichever gugi array ss picks. For an ss
				// other than 0, 1 or 2, no table is used and kk1 stays 0.
				double[] ggg = { 0.01, 0.02, 0.04, 0.06, 0.08, 0.1, 0.2, 0.4, 0.6, 0.8, 1, 2, 4, 6, 8, 10, 20, 30 };
				kk1 = 0;
				if (ss == 0)
				{
					double[] gugi = {1.47,1.57,1.69,1.77,1.83,1.88,2.04,2.24,2.36,
                        2.46,2.53,2.8,3.09,3.28,3.42,3.54,3.91,4.14};
					inter1 gugi1 = new inter1(ggg, gugi,t1t1);
					kk1 = gugi1.value();
				}
				if (ss == 1)
				{
					double[] gugi = {1.26,1.32,1.39,1.44,1.47,1.5,1.61,1.73,1.81,
                        1.88,1.93,2.1,2.3,2.43,2.52,2.6,2.85,3.01};
					inter1 gugi1 = new inter1(ggg, gugi,t1t1);
					kk1 = gugi1.value();
				}
				if (ss == 2)
				{
					double[] gugi = {1.11,1.14,1.17,1.19,1.21,1.23,1.28,1.34,1.38,
                        1.42,1.44,1.54,1.65,1.72,1.77,1.82,1.96,2.06};
					inter1 gugi1 = new inter1(ggg, gugi,t1t1);
					kk1 = gugi1.value();
				}
				str += "\r4查规范表7.4.3得";
				str += "\r5脉动增大系数: " + kk1.ToString("0.000");
				// Heights for the st 0 tables; each ggg1 row has 17 values matching these keys,
				// and surV picks the row. If st is neither 0 nor 1, or surV is outside 0 to 3, k2
				// stays 0.
				double[] rrr = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 150, 200, 250, 300, 350, 400, 450 };
				double k2;
				k2 = 0;
				str += "\r4按地面粗糙度: " + surV_s;
				str += "\r4总高度: " + Convert.ToString(h) + "m";
				if (st == 0)
				{
					if (surV == 0)
					{
						double[] ggg1 = {0.78,0.83,0.86,0.87,0.88,0.89,0.89,0.89,0.89,0.89,0.87,
                            0.84,0.82,0.79,0.79,0.79,0.79};
						inter1 iii = new inter1(rrr, ggg1,h);
						k2 = iii.value();
					}
					if (surV == 1)
					{
						double[] ggg1 = {0.72,0.79,0.83,0.85,0.87,0.88,0.88,0.89,0.9,0.9,0.89,
                            0.88,0.86,0.84,0.83,0.83,0.83};
						inter1 iii = new inter1(rrr, ggg1,h);
						k2 = iii.value();
					}
					if (surV == 2)
					{
						double[] ggg1 = {0.64,0.73,0.78,0.82,0.85,0.87,0.88,0.9,0.91,0.91,0.93,
                            0.93,0.92,0.91,0.9,0.89,0.91};
						inter1 iii = new inter1(rrr, ggg1,h);
						k2 = iii.value();
					}
					if (surV == 3)
					{
						double[] ggg1 = {0.53,0.65,0.72,0.77,0.81,0.84,0.87,0.89,0.91,0.92,
                            0.97,1,1.01,1.01,1.01,1.0,1.0};
						inter1 iii = new inter1(rrr, ggg1,h);
						k2 = iii.value();
					}
					str += "\r4查规范表7.4.4-1得";
					str += "\r4脉动影响系数: " + k2.ToString("0.000");
					// Only a top-to-bottom width ratio below 1 triggers this correction. The ratio
					// b gives the factor a1 from the ff/ff1 pairs, and k2 is then multiplied by a1
					// and by the local width ratio b1.
					if (b < 1)
					{
						str += "\r4宽度沿高度变化: ";
						str += "\r4顶部宽度与底部宽度之比: " + Convert.ToString(b);
						str += "\r4计算高度处宽度与底部宽度之比: " + Convert.ToString(b1);
						// Listed in ascending order of ratio, as inter1 needs.
						double[] ff={0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1};
						double[] ff1 = {5.6,3.3,2.53,2.08,1.75,1.5,1.32,1.2,1.1,1};
						inter1 gugu = new inter1(ff,ff1,b);
						double a1 = gugu.value();
						k2 = k2 *a1* b1;
						str += "\r4考虑宽度变化修正系数及表7.4.4-2的修正";
						str += "\r5最后脉动影响系数: " + k2.ToString("0.000");
					}
				}
				if (st == 1)
				{
					str += "\r4高宽比: " + (h/b).ToString("0.000");
					// hh1 holds 8 heights that match the 8 columns of each hh3 table, and hh2
					// holds 6 height-to-width ratios that match its 6 rows. inter2 receives the
					// column keys first with h, then the row keys with h/b.
					double[] hh1 = {30,50,100,150,200,250,300,350};
					double[] hh2 = {0.5,1,2,3,5,8};
					if (surV == 0)
					{
						double[,] hh3 = {
                                        {0.44,0.42,0.33,0.27,0.24,0.21,0.19,0.17},        
                                        {0.48,0.47,0.41,0.35,0.31,0.27,0.26,0.24},
                                        {0.5,0.51,0.46,0.42,0.38,0.35,0.33,0.31},
                                        {0.53,0.51,0.49,0.42,0.41,0.38,0.38,0.36},
                                        {0.52,0.53,0.51,0.49,0.46,0.44,0.42,0.39},
                                        {0.53,0.54,0.53,0.51,0.48,0.46,0.43,0.42}
                                        };
						inter2 dd = new inter2(hh1,hh2,hh3,h,h/b);
						k2 = dd.value();
					}
					if (surV == 1)
					{
						double[,] hh3 = {
                                        {0.42,0.41,0.33,0.28,0.25,0.22,0.2,0.18},
                                        {0.46,0.46,0.42,0.36,0.36,0.29,0.27,0.26},
                                        {0.48,0.5,0.47,0.42,0.4,0.36,0.35,0.33},
                                        {0.51,0.5,0.49,0.46,0.43,0.4,0.4,0.38},
                                        {0.5,0.53,0.52,0.5,0.48,0.45,0.44,0.42},
                                        {0.51,0.53,0.54,0.52,0.5,0.49,0.46,0.44}
                                        };
						inter2 dd = new inter2(hh1, hh2, hh3, h, h / b);
						k2 = dd.value();
					}
					if (surV == 2)
					{
						double[,] hh3 = {
                                        {0.4,0.4,0.34,0.29,0.27,0.23,0.22,0.2},
                                        {0.43,0.44,0.42,0.37,0.34,0.31,0.29,0.28},
                                        {0.45,0.49,0.48,0.44,0.42,0.38,0.38,0.36},
                                        {0.48,0.49,0.49,0.48,0.46,0.43,0.43,0.41},
                                        {0.47,0.5,0.52,0.52,0.5,0.48,0.47,0.45},
                                        {0.48,0.51,0.54,0.53,0.52,0.52,0.5,0.48}
                                        };
						inter2 dd = new inter2(hh1, hh2, hh3, h, h / b);
						k2 = dd.value();
					}
					if (surV == 3)
					{
						double[,] hh3 = {
                                        {0.36,0.37,0.34,0.3,0.27,0.25,0.24,0.22},
                                        {0.39,0.42,0.42,0.38,0.36,0.33,0.32,0.31},
                                        {0.41,0.46,0.48,0.46,0.46,0.44,0.42,0.39},
                                        {0.43,0.46,0.49,0.49,0.48,0.47,0.46,0.45},
                                        {0.43,0.48,0.52,0.53,0.53,0.52,0.51,0.5},
                                        {0.43,0.48,0.54,0.53,0.55,0.55,0.54,0.53}
                                        };
						inter2 dd = new inter2(hh1, hh2, hh3, h, h / b);
						k2 = dd.value();
					}
					str += "\r4查规范表7.4.4-3得";
					str += "\r5脉动影响系数: " + k2.ToString("0.000");
				}
				double jb2 = 0;
				// h0/h is the relative height at which the mode coefficient jb2 is taken; h0 is
				// the same height printed earlier for uz.
				str += "\r4相对高度: " + Convert.ToString(h0 / h);
				if (st == 1)
				{

					double[] ddd = { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
					double[] ddd1 = { 0.02, 0.08, 0.17, 0.27, 0.38, 0.45, 0.67, 0.74, 0.86, 1 };
					inter1 ff = new inter1(ddd, ddd1, h0 / h);
					jb2 = ff.value();
					str += "\r4查规范表F.1.2得";
					str += "\r5振型系数: " + jb2.ToString("0.000");
				}
				if (st == 0)
				{
					// As with hh3, ddd supplies the 10 column keys matched by h0/h, and ddd1
					// supplies the 5 row keys matched by the width ratio b.
					str += "\r4顶部宽度与底部宽度之比: " + Convert.ToString(b); double[] ddd = { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 };
					double[] ddd1 = { 0.2, 0.4, 0.6, 0.8, 1 };
					double[,] ddd2 = {
                                     {0.01,0.03,0.07,0.13,0.21,0.31,0.45,0.61,0.8,1},        
                                     {0.01,0.04,0.09,0.16,0.26,0.37,0.51,0.66,0.83,1},
                                     {0.01,0.05,0.11,0.19,0.29,0.41,0.55,0.69,0.85,1},
                                     {0.02,0.06,0.12,0.21,0.32,0.44,0.57,0.71,0.86,1},
                                     {0.02,0.06,0.14,0.23,0.34,0.46,0.59,0.79,0.86,1}
                                     };
					inter2 dd = new inter2(ddd, ddd1, ddd2, h0 / h, b);
					jb2 = dd.value();
					str += "\r4查规范表F.1.3得";
					str += "\r5振型系数: " + jb2.ToString("0.000");
				}
				double bb = 1;
				// The factor is divided by ye as well as uz, so a ye of 0 from absent terrain
				// input makes bb infinite.
				bb = 1 + kk1 * k2*jb2 / uz / ye;
				str += "\r4根据公式7.4.2:";
				str += "\r8SUB(β,z)#=#1+ξν#SUB(φ,z)/#SUB(μ,z);7.4.2";
				// Repeats the formula with the actual numbers through ftostr, so a negative or
				// very large intermediate value appears in parentheses or SUP notation.
				str = str + "\r8SUB(β,z)#=#1+" + ftostr(kk1)+"*" + ftostr(k2) + "*" + ftostr(jb2) + "/(" + ftostr(uz)+")/" + ftostr(ye) + "#=#"+ftostr(bb)+";";
				str += "\r5计算得风振系数: " + bb.ToString("f3");
				// Overwrites the parsed bz so that the main-structure load formula below uses the
				// computed factor.
				bz = bb;
			}
			double fm;
			double fp;
			// The main structure uses bz (bb when vibration is considered), while cladding uses the
			// gust factor bgz; both are computed whether or not the vibration section was printed.
			fm = bz * us * uz * ye * w0;
			fp = bgz * us * uz * ye * w0;
			str += "\r2风荷载标准值";
			str += "\r3主承重结构";
			str += "\r4根据公式7.1.1-1:";
			str += "\r8SUB(w,k)#=#SUB(β,z)#SUB(μ,S)#SUB(μ,z)#SUB(w,0);7.1.1";
			// Worked example: bz = 1.5, us = 1.3, uz = 1.0, ye = 1 and w0 = 0.5 give fm = 0.975,
			// which is printed in both the formula line and the result line.
			str = str + "\r8SUB(w,k)#=#" + ftostr(bz) + "*" + ftostr(us) + "*" + ftostr(uz) + "*" + ftostr(ye) + "*" + ftostr(w0) + "#=#" + ftostr(fm) + "Kpa;";
			str += "\r5风荷载标准值: " + fm.ToString("f3") + "kN/m\x00b2";
			str += "\r3围护构件";
			str += "\r4查规范表7.5.1得";
			str += "\r5阵风系数: " + Convert.ToString(bgz);
			str += "\r4根据公式7.1.1-2:";
			str += "\r8SUB(w,k)#=#SUB(β,gz)#SUB(μ,S)#SUB(μ,z)#SUB(w,0);7.1.1";
			str = str + "\r8SUB(w,k)#=#" + ftostr(bgz) + "*" + ftostr(us) + "*" + ftostr(uz) + "*" + ftostr(ye) + "*" + ftostr(w0) + "#=#" + ftostr(fp) + "Kpa;";
			str += "\r5风荷载标准值: " + fp.ToString("f3") + "kN/m\x00b2";
			str += "\r4计算结束！";
			return str;

		}



	}
}
