/*
 * Runs a design check of a plate-type rubber bearing and returns the report as one marked-up
 * string. calResult builds rubsupData from an XML string, whose constructor fills the geometry,
 * load and rubber fields, then calls OutText. OutText works through the checks in a fixed order:
 * base-plate pressure, plate thickness, vertical and horizontal welds, rubber thickness,
 * compression, slip and lateral stiffness. For each check it appends the inputs, the formulas and
 * a pass or fail line, and a failed check does not stop the later ones. The plate thickness from
 * the thickness step feeds the weld sizing, and Er supplies the rubber compression modulus.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Commond.MajorClass
{
	/// <summary>
	/// 板式橡胶支座计算
	/// </summary>
	public class Node_rubsup
	{
		public Node_rubsup()
		{
		}

		/// <summary>
		/// With is_simple true the report leaves out the lines that substitute numbers into each
		/// formula; headings, results and pass/fail lines are written either way.
		/// </summary>
		public string calResult( string xmlDat, bool is_simple )
		{
			rubsupData data = new rubsupData( xmlDat );
			return data.OutText( is_simple );
		}

		public class rubsupData
        {
			/// <summary>
			/// Lengths are in mm, the forces N and Nd in newtons, and Fp and Gr in MPa, as the
			/// report's unit labels and its /1e3 conversions to kN show.
			/// </summary>
			public double L;			//底板钢板长度
			public double B;			//底板钢板宽度
			public double H;			//支座上下钢板总高度
			public double D;			//球直径
			public double N;			//所受压力
			public double Nd;		//静载标准值下的压力
			public double Sh;		//最大水平位移
			public double Cet;		//最大转角
			public double T;			//含加劲薄钢板橡胶垫厚度
			public double Ts;			//加劲薄钢板总厚度
			public double Tr;		//中间层橡胶厚度
			public double Fp;		//橡胶容许抗压强度
			public double Gr;		//橡胶抗剪弹性模量
			/// <summary>
			/// Both material indices are stored zero-based: the constructor subtracts 1 from the
			/// XML mat_No, and OutText adds it back before building the material objects.
			/// </summary>
			public int sMat;
			public int cMat;

			public rubsupData( string xmlDat )
			{
				// Elements are matched by name alone at any depth. A later element with the same
				// name overwrites an earlier one, unknown names are skipped, and any field whose
				// element is absent stays 0.
				XmlReader reader = XmlReader.Create( new StringReader(xmlDat) );
				while( reader.Read() )
				{
					if( reader.NodeType == XmlNodeType.Element )
					{
						switch( reader.Name )
						{
							case "网架板式橡胶支座":
								break;
							case "支座信息":
								sMat = Convert.ToInt32( reader["mat_No"] ) - 1;
								break;
							case "H":
								H = Convert.ToDouble( reader.ReadString() );
								break;
							case "D_bs":
								D = Convert.ToDouble( reader.ReadString() );
								break;
							case "底板信息":
								cMat = Convert.ToInt32( reader["mat_No"] ) - 1;
								break;
							case "L":
								L = Convert.ToDouble( reader.ReadString() );
								break;
							case "B":
								B = Convert.ToDouble( reader.ReadString() );
								break;
							case "Nd":
								Nd = Convert.ToDouble( reader.ReadString() );
								break;
							case "N":
								N = Convert.ToDouble( reader.ReadString() );
								break;
							case "d_Max":
								Sh = Convert.ToDouble( reader.ReadString() );
								break;
							case "a_Max":
								Cet = Convert.ToDouble( reader.ReadString() );
								break;
							case "T":
								T = Convert.ToDouble( reader.ReadString() );
								break;
							case "Ts":
								Ts = Convert.ToDouble( reader.ReadString() );
								break;
							case "Tr":
								Tr = Convert.ToDouble( reader.ReadString() );
								break;
							case "Fp":
								Fp = Convert.ToDouble( reader.ReadString() );
								break;
							case "Gr":
								Gr = Convert.ToDouble( reader.ReadString() );
								break;
						}
					}
				}
			}

			/// <summary>
			/// Shape factors below 4 clamp to 196 and those above 15 clamp to 1157, so the result
			/// stays within the table's range. A factor of exactly 4 enters the loop at i = 1 and
			/// gives 196.
			/// </summary>
			private double Er( double bt )			//由形状系数求解结构橡胶层的压缩模量
			{
				double[,] x_list={{4,5,6,7,8,9,10,11,12, 13, 14, 15},
									{196, 265, 333, 412, 490, 579, 657, 745, 843, 932, 1040, 1157}};
				double ret = 0;
				int i;

				if( bt < x_list[0,0] )
				{
					ret = x_list[1,0];
					return ret;
				}
				if( bt > x_list[0,11] )
				{
					ret = x_list[1,11];
					return ret;
				}
				// Linear interpolation inside the bracketing interval; e.g. 4.5 lies between 4 and
				// 5 and gives 196 + (265-196)*0.5 = 230.5. A factor of exactly 15 gives
				// 1157.
				for( i = 1; i < 12; i++ )
				{
					if( bt <= x_list[0,i] )
					{
						ret = x_list[1,i-1] + (x_list[1,i]-x_list[1,i-1])/(x_list[0,i]-x_list[0,i-1])*(bt-x_list[0,i-1]);
						return ret;
					}
				}
				return ret;
			}

			public static string itostr( int a )
			{
				return a.ToString("d"); 
			}

			/// <summary>
			/// Formats a number for the formula markup. A value with |a| strictly between 0.0001
			/// and 10000 gets three decimals, and one below 1e-20 prints "0". Anything else becomes
			/// mantissa*SUP(10,exp): 123456 formats as 1.2346e+005, is split on 'e', and its
			/// exponent parses to 5, giving 1.2346*SUP(10,5). Negatives are wrapped in parentheses,
			/// so -2.5 gives (-2.500).
			/// </summary>
			public static string ftostr( double a )
			{
				string str;
				if( Math.Abs(a ) < 10000 && Math.Abs(a) > 0.0001)
				{
					str = a.ToString("f3"); 
				}
				else
				{
					if( Math.Abs(a) < 1.0e-20 )
					{
						str = "0";
					}
					else
					{
						str = a.ToString("e4");
						string[] sarr = str.Split( new Char[]{'e'} );
						int i = Convert.ToInt32(sarr[1]);
						str = sarr[0] + "*SUP(10," + i.ToString() + ")";
					}
				}
				if( a < 0 )
				{
					str = "(" + str + ")";
				}
				return str;
			}
		
			/// <summary>
			/// Plainer variant used for display text. It uses three decimals over the wider range
			/// 1e-8 to 1e8, raw e4 notation outside that range, "0" near zero, and adds no
			/// parentheses for negatives.
			/// </summary>
			public static string ftostr_s( double a )
			{
				string str;
				if( Math.Abs(a ) < 1.0e8 && Math.Abs(a) > 1.0e-8)
				{
					str = a.ToString("f3"); 
				}
				else
				{
					if( Math.Abs(a) < 1.0e-20 )
					{
						str = "0";
					}
					else
					{
						str = a.ToString("e4");
					}
				}
				return str;
			}

			/// <summary>
			/// Each report line starts with "\r" and one style character; pass messages use '5' and
			/// failures 'a'. In formula lines '#' separates tokens, SUB, SUP and ROOT wrap
			/// subscripts, powers and roots, and the equation label follows ';'.
			/// </summary>
			public string OutText(bool is_simple)
			{
				steelStruc.matF plateMat = new steelStruc.matF( sMat+1 );
				matClass conMat = new matClass( cMat+1 );
				int bt, i;
				string ss = "";

				ss += "\r4计算依据是《钢结构连接节点设计手册》(第二版)第六章第七节";
				ss += "\r2已知参数:";
				ss += "\r4支座所用材料: " + plateMat.Mat_name;
				ss += "\r4底板下混凝土强度设计等级: "+ conMat.Mat_grade;
				ss += "\r4底板长度: " + Convert.ToString(L) + "mm";
				ss += "\r4底板宽度: " + Convert.ToString(B) + "mm";
				ss += "\r4支座高度: " + Convert.ToString(H) + "mm";
				ss += "\r4球直径: " + Convert.ToString(D) + "mm";
				ss += "\r4所受压力: " + Convert.ToString(N/1e3) + "kN";
				ss += "\r4静载标准值下压力: " + Convert.ToString(Nd/1e3) + "kN";
				ss += "\r4球直径: " + Convert.ToString(D) + "mm";
				ss += "\r4最大水平位移: " + Convert.ToString(Sh) + "mm";
				ss += "\r4最大转角: " + Convert.ToString(Cet) + "rad";
				ss += "\r4含加劲薄钢板的橡胶垫总厚度: " + Convert.ToString(T) + "mm";
				ss += "\r4加劲薄钢板总厚度: " + Convert.ToString(Ts) + "mm";
				ss += "\r4中间层橡胶厚度: " + Convert.ToString(Tr) + "mm";
				ss += "\r4橡胶容许抗压强度取: " + Convert.ToString(Fp) + "Mpa";
				ss += "\r4橡胶抗剪弹性模量取: " + Convert.ToString(Gr) + "Mpa";

				ss += "\r2底板验算:";
				ss += "\r41) 压应力验算:";
				ss += "\r4根据《手册》公式6-49:";
				ss += "\r8SUB(σ,c)#=#R/(a#b);6-49";
				// Average bearing pressure in N/mm²; e.g. N = 500000 N on a 400 × 300 mm plate
				// gives 500000/400/300 = 4.167 MPa. It is checked against the concrete strength
				// and must also lie between 1.96 MPa and Fp.
				double sita = N/L/B;
				if( !is_simple )
				{
					ss += "\r8SUB(σ,c)#=#" +  ftostr(N) + "/(";
					ss += ftostr(L) + "*" + ftostr(B) + ")#=#"+ ftostr(sita)+ "#Mpa;";
				}
				ss += "\r5得到支座底板下分布压应力为:" + sita.ToString("f3") + "Mpa";
				ss += "\r4已知底板下混凝土的轴心抗压强度设计值为:" + conMat.Mat_fc.ToString("f3") + "Mpa";
				ss += "\r4橡胶垫容许抗压强度最大值为:" + Fp.ToString("f3") + "Mpa";
				ss += "\r4橡胶垫容许抗压强度最小值为: 1.96Mpa";
				if( sita > conMat.Mat_fc )
				{
					ss += "\ra底板面积太小，不满足！！！" + "\r";
				}
				else
				{
					ss += "\r5底板面积满足！" + "\r";
				}

				if( sita<1.96 || sita>Fp )
				{
					ss += "\ra橡胶垫所受压应力不满足构造要求！！！" + "\r";
				}
				else
				{
					ss += "\r5橡胶垫所受压应力满足构造要求！" + "\r";
				}

				ss += "\r\r42) 底板厚度计算:";
				// r is the half-diagonal and m = (L/2)(B/2)/r; for 400 × 300, r = 250 and m = 120.
				// These values, the pressure and the fixed code 2 go to bottomplate_Th, which
				// returns the thickness bt and its own report text.
				double r = Math.Sqrt(L*L/4+B*B/4);
				double m = B * L / 4 / r;
				steelStruc.bottomplate_Th bt1 = new steelStruc.bottomplate_Th( plateMat.Mat_name, 2, sita, r, m, is_simple );
				bt = bt1.Th;
				ss += "\r\r4计算原则:《钢结构连接节点设计手册》(第二版)8-86条";
				steelStruc.matF bt_mat = new steelStruc.matF( plateMat.Mat_name, 12 );
				ss += "\r4底板材料为"+plateMat.Mat_name+",强度设计值取为"+bt_mat.Mat_f.ToString("f3")+"Mpa";
				ss += bt1.outText;

				ss += "\r2焊缝计算:";
				ss += "\r41) 垂直焊缝计算:";
				ss += "\r4根据《手册》公式4-19,公式4-20:";
				// Stiffener thickness: 0.7·bt plus 1.999 is rounded by Convert.ToInt32 to the
				// nearest integer, then cut to an even number by integer division. bt = 20 gives
				// 15.999 → 16 → 16, and bt = 25 gives 19.499 → 19 → 18.
				int bw = Convert.ToInt32(bt*0.7+1.999)/2*2;
				ss += "\r4垂直劲板厚度取底板厚度0.7倍:" + bw.ToString() + "mm";
				ss += "\r8M#=#1/8#R#SUB(l,wH);4-19";
				ss += "\r8V#=#R/4;4-20";
				// l is the longer half side of the plate. h is the vertical weld length left after
				// the half sphere and two plate thicknesses; e.g. H = 200, D = 60 and bt = 20 give
				// h = 130 mm.
				double l = Math.Max(L/2,B/2);
				double h = H - D/2 - 2*bt;
				double M = N*l/8;
				double V = N/4;
				if( !is_simple )
				{
					ss += "\r8M#=#1/8*" + ftostr(N/1000) + "*" + ftostr(l/1000) + "#=#"+ftostr(M/1e6)+"#kN.m;";
					ss += "\r8V#=#1/4*" + ftostr(N/1000) + "#=#"+ftostr(V/1000)+"#kN;";
				}
				ss += "\r4得到偏心弯矩为:" + (M/1e6).ToString("f3") + "kN.m";
				ss += "\r4得到剪力为:" + (V/1000).ToString( "f3" ) + "kN";
				ss += "\r4其中水平角焊缝长度取为:" + l.ToString("0") + "mm";
				ss += "\r4垂直角焊缝长度取为:" + h.ToString("0") + "mm";

				// The starting leg size comes from the stiffener thickness, e.g. bw = 16 gives
				// 1.5·4 + 0.9 = 6.9 → 7 mm. The loop grows it 1 mm at a time until the stress fits
				// the weld strength or the size passes 1.2·bw. On that cap exit t still exceeds
				// Mat_ffw, so the failure line is written.
				i = Convert.ToInt32(1.5 * Math.Sqrt( bw )+0.9);
				ss += "\r4最小构造焊角尺寸为:" + i.ToString( "0" ) + "mm";
				steelStruc.matF mat = new steelStruc.matF( sMat+1, bw );
				double t;
				while(true)
				{
					// Two welds with throat 0.7·i: the bending stress 6M/(2·0.7·i·h²) and the
					// shear V/(2·0.7·i·h) are combined as the root of the sum of their squares.
					t = Math.Sqrt(6*M/2/0.7/i/h/h*6*M/2/0.7/i/h/h + V/2/0.7/i/h*V/2/0.7/i/h);
					if( t <= mat.Mat_ffw )
						break;
					i += 1;
					if( i > 1.2 * bw )
						break;
				}
				ss += "\r4根据《手册》公式4-18:";
				ss += "\r8SUB(σ,fs)#=#ROOT(SUP(SUB(σ,M),2)+SUP(SUB(τ,V),2))#=#ROOT(SUP((6M/(2*0.7*SUB(h,f)*SUP(SUB(l,wv),2))),2)+SUP((V/(2*0.7*SUB(h,f)*SUB(l,wv))),2));4-18";
				if( !is_simple )
				{
					ss += "\r8SUB(σ,fs)#=#ROOT(SUP((6*" + ftostr(M) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(h) + "*" + ftostr(h) + ")),2)+SUP((" + ftostr(V) + "/(2*0.7*" + ftostr(i) + "*" + ftostr(h) + ")),2))#=#" + ftostr(t) + "#Mpa;";
				}
				ss += "\r4得到应力值为:" + t.ToString("f3") + "Mpa";
				ss += "\r4焊缝设计值为:" + mat.Mat_ffw.ToString("f3") + "Mpa";
				if( t > mat.Mat_ffw )
				{
					ss += "\ra垂直焊缝焊角尺寸不能满足要求！";
				}
				else
				{
					ss += "\r5确定垂直焊缝焊角尺寸为:" + i.ToString("0") + "mm";
				}
				ss += "\r\r42) 水平焊缝计算:";
				// The horizontal weld runs around the whole plate, so its length is the perimeter
				// 2(L+B). The leg size restarts from the same minimum, and this loop's cap is
				// 1.2·bt rather than 1.2·bw.
				l = (L+B)*2;
				ss += "\r4水平角焊缝总长度取为:" + l.ToString("0") + "mm";
				i = Convert.ToInt32(1.5 * Math.Sqrt( bw )+0.9);
				ss += "\r4最小构造焊角尺寸为:" + i.ToString( "0" ) + "mm";
				while(true)
				{
					t = N / 0.7 /i /l;
					if( t <= mat.Mat_ffw )
						break;
					i += 1;
					if( i > 1.2 * bt )
						break;
				}
				ss += "\r4根据《手册》公式4-21:";
				ss += "\r8SUB(σ,f)#=#R/(0.7#SUB(h,f)#∑#SUB(l,wH))#≤#SUBP(f,f,w);4-21";
				if( !is_simple )
				{
					ss += "\r8SUB(σ,f)#=#" + ftostr(N) + "/(0.7*" + ftostr(i) + "*" + ftostr(l) + ")#=#" + ftostr(t) + "#Mpa;";
				}
				ss += "\r4得到应力值为:" + t.ToString("f3") + "Mpa";
				ss += "\r4焊缝设计值为:" + mat.Mat_ffw.ToString("f3") + "Mpa";
				if( t > mat.Mat_ffw )
				{
					ss += "\ra水平焊缝焊角尺寸不能满足要求！";
				}
				else
				{
					ss += "\r5确定水平焊缝焊角尺寸为:" + i.ToString("0") + "mm";
				}

				ss += "\r2橡胶层总厚度验算:";
				ss += "\r4根据《手册》公式6-50:";
				ss += "\r8SUB(t,R)#=#SUB(S,H)/([#tgα#])#≤#0.2a;6-50";
				if( !is_simple )
				{
					ss += "\r8SUB(t,R)#=#" + ftostr(Sh) + "/" + ftostr(0.7) + "#=#" + ftostr(Sh/0.7) + "mm;";
				}
				ss += "\r5受剪所需要的橡胶层总厚度: " + (Sh/0.7).ToString("f3") + "mm";
				ss += "\r4实际橡胶层总厚度: " + (T-Ts).ToString("f3") + "mm";
				// Fails when either the required thickness Sh/0.7 or the actual rubber thickness T
				// − Ts exceeds 0.2·B. B = 300 gives a 60 mm limit, and Sh = 30 needs 42.857 mm.
				if( Sh/0.7 > 0.2*B || (T-Ts) > 0.2*B )
				{
					ss += "\ra橡胶垫总厚度不符合稳定要求！！！" + "\r";
				}
				else
				{
					ss += "\r5橡胶垫总厚度符合稳定要求！" + "\r";
				}

				ss += "\r2压缩变形验算:";
				// The shape factor is L·B/(2(L+B)·Tr). L = 400, B = 300 and Tr = 10 give 8.571,
				// which Er interpolates between 490 and 579 to about 540.9 MPa. The mean
				// compression is then N·(T − Ts)/(L·B·Eb).
				double Eb = Er(L*B/2/(L+B)/Tr);
				double delt = N * (T-Ts)/L/B/Eb;
				ss += "\r4根据《手册》表6-9";
				ss += "\r4得支座的形状参数: " + (L*B/2/(L+B)/Tr).ToString("f3");
				ss += "\r4支座的抗压弹性模量: " + Eb.ToString("f3") + "Mpa";
				ss += "\r4根据《手册》公式6-51:";
				ss += "\r80.05#SUB(t,R)#≥#Δ#SUB(t,R)#=#R#SUB(t,R)/(ab#SUB(E,R))#≥#1/2*a#SUB(θ,min);6-51";
				if( !is_simple )
				{
					ss += "\r8SUB(E,R)#=#" + ftostr(Eb) + ";";
					ss += "\r8R#SUB(t,R)/(ab#SUB(E,R))#=#" + ftostr(N) + "*(" + ftostr(T) + "-" + ftostr(Ts) + ")/(";
					ss += ftostr(L) + "*" + ftostr(B) + "*" + ftostr(Eb) + ")#=#" + ftostr(delt) + "mm;";
				}
				ss += "\r5支座的平均压缩变形量: " + delt.ToString("f3") + "mm";
				ss += "\r4式6-51左边值为:" + ftostr_s(0.05*(T-Ts)) + ",右边值为:" + ftostr(0.5*B*Cet);
				// Passes only when the compression lies between 0.5·B·Cet and 0.05·(T − Ts);
				// failing either bound gives the same message.
				if( delt > 0.05*(T-Ts) || delt < 0.5*B*Cet )
				{
					ss += "\ra橡胶垫不满足最小压缩变形量要求！！！" + "\r";
				}
				else
				{
					ss += "\r5橡胶垫满足最小压缩变形量要求！" + "\r";
				}

				ss += "\r2抗滑移验算:";
				// The sliding force is the shear stiffness times the displacement Sh, in N, and
				// the resistance is 0.2·Nd. With T equal to Ts, these divisions yield infinity or
				// NaN instead of throwing.
				double fl = Gr * L * B * Sh /( T - Ts );
				double Nr = Nd * 0.2;
				ss += "\r4根据《手册》公式6-52:";
				ss += "\r8μ#SUB(R,g)#≥#SUB(G,R)#ab#SUB(S,H)/SUB(t,R);6-52";
				if( !is_simple )
				{
					ss += "\r4支座的滑动力计算如下:";
					ss += "\r8F#=#" + ftostr(Gr) + "*" + ftostr(L) + "*" + ftostr(B) + "*" + ftostr(Sh) + "/(" + ftostr(T) + "-" + ftostr(Ts) + ")#=#" + ftostr(fl) + "#N;";
					ss += "\r4支座的抗滑力计算如下:";
					ss += "\r8R#=#0.2*" + ftostr(Nd) + "#=#" + ftostr(Nr) + "N;";
				}
				ss += "\r5支座的滑动力: " + (fl/1000).ToString("f3") + "kN";
				ss += "\r5支座的抗滑力: " + (Nr/1000).ToString("f3") + "kN";
				if( fl > Nr )
				{
					ss += "\ra橡胶垫不满足抗滑要求！！！" + "\r";
				}
				else
				{
					ss += "\r5橡胶垫满足抗滑要求！" + "\r";
				}

				ss += "\r2抗侧刚度值";
				// Lateral stiffness in N/mm, printed divided by 1000 as kN/mm.
				double jc = Gr * L * B / ( T - Ts );
				if( !is_simple )
				{
					ss += "\r4抗侧刚度计算如下:";
					ss += "\r8E#=#" + ftostr(Gr) + "*" + ftostr(L) + "*" + ftostr(B) + "/(" + ftostr(T) + "-" + ftostr(Ts) + ")#=#" + ftostr(jc) + ";";
				}
				ss += "\r5网架计算分析中，该支座提供的抗侧刚度为:" + (jc/1000).ToString("f3") + "kN/mm";
				ss += "\r4计算结束！";
				return ss;
			}
		}
	}
}
