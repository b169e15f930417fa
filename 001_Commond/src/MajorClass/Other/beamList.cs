/*
 * Models the beams framing into a column end and sums their line stiffness at that node. beamData
 * holds one beam's length in m, its axial force in kN, bending axis, end connections and section,
 * and converts itself to and from XML. Its EIL1 and EIL2 give I/L with end-fixity multipliers and
 * an axial-force reduction, differing only in those factors. beamList wraps an ArrayList of
 * beamData, writes and reads the whole set under one root element, and adds up EIL1 or EIL2 over
 * all beams.
 */
using System;
using static Commond.MajorClass.section;
using System.Xml;
using System.IO;
using System.Collections;
namespace Commond.MajorClass.Other
{
	public class beamData
	{
		public double L;				//梁长度(m),指柱距离第一个支撑的距离
		public double N;				//柱子承受的轴力
		public int dir;				//梁截面方向 0-强轴，1-弱轴
		public int con;				//柱子处的节点是否为刚接
		public int d_con;				//梁远端的节点形式，0-刚接，1-铰接，2-嵌固
		public section.SecData sec;			//截面特性对象
		public beamData()
		{
			this.L = 6;
			this.N = 0;
			this.dir = 0;
			this.con = 0;
			this.d_con = 0;
			this.sec = null;
		}

		/// <summary>
		/// Copies the values and deep-copies the section through SecData's copy constructor; a null
		/// section stays null.
		/// </summary>
		public beamData(beamData other)
		{
			this.L = other.L;
			this.N = other.N;
			this.dir = other.dir;
			this.con = other.con;
			this.d_con = other.d_con;
			if( other.sec != null )
			{
				this.sec = new section.SecData(other.sec);
			}
		}

		/// <summary>
		/// 将此对象的数据写入XML文件
		/// </summary>
		/// <param name="writer">XML文件对象</param>
		public void writeFile(ref XmlWriter writer)
		{
			// Codes are written as text. dir 0 becomes strong axis and anything else weak axis;
			// con 0 is rigid and anything else hinged; d_con 0 is rigid, 1 hinged and anything
			// else fixed. readFile maps them back the same way.
			writer.WriteStartElement("柱端梁信息");
			if( this.dir == 0 )
			{
				writer.WriteAttributeString("direction","强轴");
			}
			else
			{
				writer.WriteAttributeString("direction","弱轴");
			}

			writer.WriteAttributeString("lenUnit","m");
			writer.WriteAttributeString("forceUnit","kN");

			writer.WriteElementString("Length",this.L.ToString());
			writer.WriteElementString("axi_Force",this.N.ToString());
			if( this.con == 0 )
			{
				writer.WriteElementString("col_Conection","刚接");
			}
			else
			{
				writer.WriteElementString("col_Conection","铰接");
			}
			if( this.d_con == 0 )
			{
				writer.WriteElementString("far_Conection","刚接");
			}
			else if( d_con == 1 )
			{
				writer.WriteElementString("far_Conection","铰接");
			}
			else
			{
				writer.WriteElementString("far_Conection","嵌固");
			}
			writer.WriteStartElement("梁截面信息");
			this.sec.xmlData(ref writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// 从XML文件读取数据到此对象
		/// </summary>
		/// <param name="beamXml">getkey方法得到的XML文件</param>
		public void readFile(string beamXml)
		{
			// A missing direction attribute leaves dir unchanged. Text other than the expected
			// keywords falls to the last code, 1 for con and 2 for d_con. The section element is
			// taken whole as outer XML and parsed by SecData.
			XmlReader reader = XmlReader.Create(new StringReader(beamXml));
			while(reader.Read())
			{
				switch(reader.NodeType)
				{
					case XmlNodeType.Element:
						if( reader.Name == "柱端梁信息" )
						{
							if( reader.HasAttributes )
							{
								if( reader["direction"] == "强轴" )
								{
									this.dir = 0;
								}
								else
								{
									this.dir = 1;
								}
							}
						}
						if( reader.Name == "Length" )
						{
							this.L = Convert.ToDouble(reader.ReadString());
						}
						if( reader.Name == "axi_Force" )
						{
							this.N = Convert.ToDouble(reader.ReadString());
						}
						if( reader.Name == "col_Conection" )
						{
							if( reader.ReadString() == "刚接" )
							{
								this.con = 0;
							}
							else
							{
								this.con = 1;
							}
						}
						if( reader.Name == "far_Conection" )
						{
							string farCon = reader.ReadString();
							if( farCon == "刚接" )
							{
								this.d_con = 0;
							}
							else
							{
								if( farCon == "铰接" )
								{
									this.d_con = 1;
								}
								else
								{
									this.d_con = 2;
								}
							}
						}
						if( reader.Name == "梁截面信息" )
						{
							string secXML = reader.ReadOuterXml();
							this.sec = new section.SecData(secXML);
						}
						break;
				}
			}
		}

		/// <summary>
		/// 计算节点单元的EI/L，用于劲板计算
		/// </summary>
		/// <returns>返回值为EI/L，其中E的单位是MPa，I的单位是mm4,L的单位是m</returns>
		public double EIL1()
		{
		
			double ret = 0;

			if( this.con == 1 )
			{			//如果为铰接相当于梁在此节点的线刚度为0
				ret = 0;
				return ret;
			}
			double I = sec.sec_Ret.o_Ix;
			if( dir == 1 )
				I = sec.sec_Ret.o_Iy;
			ret = I / L / 1000;

			if( this.d_con == 1 )
			{			//如果为铰接相当于梁此端的线刚度为1.5I/L
				ret *= 1.5;
			}

			if( this.d_con == 2 )
			{			//如果为嵌固相当于梁此端的线刚度为2*I/L
				ret *= 2;
			}
			if( this.N > 0 )
			{			//考虑轴力对柱端刚度的影响
				// Only a positive N reduces the stiffness: N in kN is converted to N by ×1000, and
				// its ratio to h1 is subtracted from 1. With I = 1e8 and L = 6, h1 ≈ 5.648e6, so N
				// = 100 kN gives a factor of about 0.982. A fixed far end halves the ratio.
				double h1 = 2.0331385066244078e+6 * I / L / L / 1e6;	//此值为E*pi*2/3或者为E*pi*2/6，等得到此值后除以1e6转为以Mpa为单位空压
				if( d_con == 2 )
				{
					h1 = 1 - N * 1000 / 2 / h1;
				}
				else
				{
					h1 = 1 - N*1000 / h1;
				}
				ret *= h1;
			}

			return ret;
		}
				
		/// <summary>
		/// 计算节点单元的EI/L，用于柱子计算
		/// </summary>
		/// <returns>返回值为EI/L，其中E的单位是MPa，I的单位是mm4,L的单位是m</returns>
		public double EIL2()
		{
			double ret = 0;

			if( this.con == 1 )
			{			//如果为铰接相当于梁在此节点的线刚度为0
				ret = 0;
				return ret;
			}

			double I = sec.sec_Ret.o_Ix;
			if( dir == 1 )
				I = sec.sec_Ret.o_Iy;

			ret = I / L / 1000;

			if( this.d_con == 1 )
			{			//如果为铰接相当于梁此端的线刚度为0.5I/L
				ret *= 0.5;
			}

			if( this.d_con == 2 )
			{			//如果为嵌固相当于梁此端的线刚度为2/3*I/L
				ret = ret * 2 / 3;
			}
			if( this.N > 0 )
			{			//考虑轴力对柱端刚度的影响
				double h1 = 2.0331385066244078e+6 * I / L / L / 1e6;	//此值为E*pi*2/3或者为E*pi*2/6，等得到此值后除以1e6转为以Mpa为单位空压
				// Differs from EIL1 only in the divisor: a fixed far end halves the ratio, a
				// hinged one keeps it, and a rigid one quarters it. A rigid far end in the same
				// 100 kN example gives about 0.996.
				if( d_con == 2 )
				{
					h1 = (1 - N * 1000 / 2 / h1);
				}
				else if( d_con == 1 )
				{
					h1 = (1 - N * 1000 / h1);
				}
				else
				{
					h1 = (1 - N*1000 / h1/4);
				}
				ret *= h1;
			}

			return ret;
		}
	}

	/// <summary>
	/// 梁列表
	/// </summary>
	[Serializable()]
	public class beamList
	{
		private ArrayList beam_list;			//保存beamData的动态数组

		public beamList()
		{
			beam_list = new ArrayList();
		}

		public beamList( beamList other )
		{
			// Only the list is new; it holds the same beamData references as other.
			beam_list = new ArrayList();
			for( int i = 0; i < other.Count; i++ )
			{
				beamData gT = other[i];
				beam_list.Add( gT );
			}
		}

		//返回动态数组中对象的数量
		public int Count
		{
			get
			{
				return beam_list.Count;
			}
		}

		//重载[]索引操作，允许直接访问动态数组中的第index个对象
		public beamData this[int index]
		{
			get
			{
				// Out-of-range reads return null instead of throwing.
				if( index > -1 && index < beam_list.Count )
				{
					return (beamData)beam_list[index];
				}
				return null;
			}
			set
			{
				if( index > -1 && index < beam_list.Count )
				{
					beam_list[index] = value;
				}
				// Setting index Count appends; any other out-of-range index is ignored.
				if( index == beam_list.Count )
				{
					beam_list.Add( value );
				}
			}
		}

		//移除第index个对象
		public void RemoveAt(int index)
		{
			beam_list.RemoveAt(index);
		}

		//添加beT为列表最后一个对象
		public void Add(beamData beT)
		{
			beam_list.Add(beT);
		}

		//将beT对象插入第index个位置
		public void Insert(int index,beamData beT)
		{
			beam_list.Insert(index,beT);
		}

		//清除动态数组中所有对象
		public void Clear()
		{
			beam_list.Clear();
		}

		//写入XML文件
		public void wri_File(ref XmlWriter writer)
		{
			writer.WriteStartElement("柱端梁库");
			for( int i = 0; i < beam_list.Count; i++ )
			{
				((beamData)beam_list[i]).writeFile( ref writer );
			}
			writer.WriteEndElement();
			writer.Flush();
		}

		//读取XML文件
		public void re_File(ref XmlReader  reader)
		{
			// Appends every beam element up to the end of input without clearing the list first.
			// ReadOuterXml already moves past the element, so that branch continues without
			// calling Read.
			while( !reader.EOF )
			{
				if( reader.NodeType == XmlNodeType.Element )
				{
					if( reader.Name == "柱端梁信息" )
					{
						string xmlData = reader.ReadOuterXml();
						beamData bList = new beamData();
						bList.readFile( xmlData );
						beam_list.Add( bList );
						continue;
					}
				}
				reader.Read();
			}
		}

		/// <summary>
		/// Beams hinged at the column add 0 to the sum.
		/// </summary>
		public double EIL1()
		{
			double eil = 0;

			for( int i = 0; i < beam_list.Count; i++ )
			{
				eil += ((beamData)beam_list[i]).EIL1();
			}
			return eil;
		}

		public double EIL2()
		{
			double eil = 0;

			for( int i = 0; i < beam_list.Count; i++ )
			{
				eil += ((beamData)beam_list[i]).EIL2();
			}
			return eil;
		}
	}
}
