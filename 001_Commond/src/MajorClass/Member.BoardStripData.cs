/*
 * Holds the input data for batten plate (缀板) and lacing bar (缀条) checks and for bending members,
 * plus the result records of the plate and lacing checks, and converts them to and from XML. For
 * each type, the parameterless xmlData calls the ref-writer overload on an in-memory UTF-8 stream
 * and returns the text. The string constructors of boardData, stripData and bendForceData walk
 * that same layout back into fields. Nested section data goes through section.SecData: it is
 * written with the shared writer and rebuilt from the outer XML of its element. The X-axis block
 * is always written, while the Y-axis block depends on a Y section being set. bendForceData scales
 * moments and shear up on reading and divides them back on writing, so a round trip restores the
 * written text.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace Commond.MajorClass
{
	public partial class Member
	{
		/// <summary>
		/// Batten plate input for one or two axes: the y_ fields mirror the X fields one for one,
		/// and they are written only when y_sec is set.
		/// </summary>
		[System.SerializableAttribute()]
		public class boardData
		{
			public double angel = 60;	//斜缀条与构件轴线夹角, unit : degree 

			/*轴X*/
			public double		b;		//缀板宽度
			public double		t;		//缀板厚度
			public double		lx;		//未加劲缀板净距
			public double		m_xs;		//缀板中心距离
			public double		x_V;		//缀板剪力
			public double		x_M;		//缀板弯矩
			public double		x_aa;		// 缀板的沿构件纵向的长度
			/// <summary>
			/// When null, the X block carries no section element, and reading leaves x_sec null.
			/// </summary>
			public section.SecData	x_sec = null;	//缀板截面信息

			/*轴Y*/
			public double		y_b;
			public double		y_t;
			public double		ly;
			public double		m_ys;
			public double		y_V;
			public double		y_M;
			public double		y_aa;
			public section.SecData	y_sec = null;

			public int			mat;//缀板材料

			public boardData()
			{
			}

			/// <summary>
			/// The writer is never closed, so Flush is what pushes the buffered XML into the
			/// stream. Without it the stream could still be empty or cut short when it is read
			/// back.
			/// </summary>
			public string xmlData()
			{
				string doc = null;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8;

				MemoryStream stm = new MemoryStream();
				XmlWriter writer = XmlWriter.Create(stm, settings);
				xmlData(ref writer);
				writer.Flush();
				// Rewinding is needed because writing leaves the position at the end, and
				// ReadToEnd would return an empty string from there.
				stm.Position = 0;
				// StreamReader detects encoding from a byte order mark by default, so a UTF-8
				// preamble written by the writer does not end up in the returned text.
				StreamReader sr = new StreamReader(stm);
				doc = sr.ReadToEnd();
				stm.Close();

				return doc;
			}
			/// <summary>
			/// Writes one 缀板信息 element whose xy attribute is 1 for X only or 2 for X and Y.
			/// Example: if y_sec is null, xy is "1" and y_b, y_t and the other Y values are left
			/// out even when they are nonzero.
			/// </summary>
			public void xmlData(ref XmlWriter writer)
			{
				int xyaxis = 2;
				if (y_sec == null)
				{
					xyaxis = 1;
				}

				writer.WriteStartElement("缀板信息");
				writer.WriteAttributeString("xy", xyaxis.ToString());
				// 先把材料信息确定下来
				writer.WriteAttributeString("mat_No", mat.ToString());
				// Numbers go through ToString(), which uses the current culture, and the
				// constructor reads them back with Convert, which also uses the current culture.
				writer.WriteAttributeString("Angel", angel.ToString());
				// The unit attributes are fixed text. The reading constructor does not look at
				// them.
				writer.WriteAttributeString("lenUnit", "mm");
				writer.WriteAttributeString("forceUnit", "N");

				writer.WriteStartElement("对X轴缀板信息");
				writer.WriteElementString("b", b.ToString());
				writer.WriteElementString("t", t.ToString());
				writer.WriteElementString("l", lx.ToString());
				writer.WriteElementString("dis", m_xs.ToString());
				writer.WriteElementString("V", x_V.ToString());
				writer.WriteElementString("M", x_M.ToString());
				writer.WriteElementString("long", x_aa.ToString());
				// The reading side rebuilds x_sec from a 截面信息 element found inside this X block.
				if (x_sec != null)
					x_sec.xmlData(ref writer);
				writer.WriteEndElement();

				if (xyaxis == 2)
				{
					writer.WriteStartElement("对Y轴缀板信息");
					writer.WriteElementString("b", y_b.ToString());
					writer.WriteElementString("t", y_t.ToString());
					writer.WriteElementString("l", ly.ToString());
					writer.WriteElementString("dis", m_ys.ToString());
					writer.WriteElementString("V", y_V.ToString());
					writer.WriteElementString("M", y_M.ToString());
					writer.WriteElementString("long", y_aa.ToString());
					if (y_sec != null)
						y_sec.xmlData(ref writer);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}

			public boardData(string xmlData)
			{
				// Whitespace must be ignored here. The Y-block check further down relies on the
				// reader standing directly on the next element after ReadOuterXml.
				XmlReader readerxml = XmlReader.Create(new StringReader(xmlData), new XmlReaderSettings { IgnoreWhitespace = true });
				while (readerxml.Read())
				{
					if (readerxml.NodeType == XmlNodeType.Element)
					{
						if (readerxml.Name == "缀板信息")
						{
							int xyaxis = Convert.ToInt32(readerxml["xy"]);
							mat = Convert.ToInt32(readerxml["mat_No"]);
							angel = Convert.ToDouble(readerxml["Angel"]);
						}

						if (readerxml.Name == "对X轴缀板信息")
						{
							// ReadOuterXml moves the outer reader past the whole X block onto the
							// next node. If the loop called Read again before the Y check, it
							// would step into the Y element's children and miss its name, which is
							// why the Y block is handled inside this branch.
							string doc = readerxml.ReadOuterXml();
							XmlReader reader = XmlReader.Create(new StringReader(doc));
							while (reader.Read())
							{
								if (reader.NodeType == XmlNodeType.Element)
								{
									string name = reader.Name;
									switch (name)
									{
										case "b":
											b = Convert.ToDouble(reader.ReadString());
											break;
										case "t":
											t = Convert.ToDouble(reader.ReadString());
											break;
										case "l":
											lx = Convert.ToDouble(reader.ReadString());
											break;
										case "dis":
											m_xs = Convert.ToDouble(reader.ReadString());
											break;
										case "V":
											x_V = Convert.ToDouble(reader.ReadString());
											break;
										case "M":
											x_M = Convert.ToDouble(reader.ReadString());
											break;
										case "long":
											x_aa = Convert.ToDouble(reader.ReadString());
											break;
										// ReadOuterXml takes the whole section as one string, so
										// child elements of the section never reach this switch
										// and cannot overwrite b, t and the other fields. The
										// section is written last, so the node that the next Read
										// passes over is only the X block's end tag.
										case "截面信息":
											{
												string secData = reader.ReadOuterXml();
												x_sec = new Commond.MajorClass.section.SecData(secData);
											}
											break;
									}
								}
							}

							// readerxml skips whitespace, so after the X block it stands on the Y block.
							if (readerxml.Name == "对Y轴缀板信息")
							{
								string ydoc = readerxml.ReadOuterXml();
								XmlReader yreader = XmlReader.Create(new StringReader(ydoc));
								while (yreader.Read())
								{
									if (yreader.NodeType == XmlNodeType.Element)
									{
										switch (yreader.Name)
										{
											case "b":
												y_b = Convert.ToDouble(yreader.ReadString());
												break;
											case "t":
												y_t = Convert.ToDouble(yreader.ReadString());
												break;
											case "l":
												ly = Convert.ToDouble(yreader.ReadString());
												break;
											case "dis":
												m_ys = Convert.ToDouble(yreader.ReadString());
												break;
											case "V":
												y_V = Convert.ToDouble(yreader.ReadString());
												break;
											case "M":
												y_M = Convert.ToDouble(yreader.ReadString());
												break;
											case "long":
												y_aa = Convert.ToDouble(yreader.ReadString());
												break;
											case "截面信息":
												{
													string secData = yreader.ReadOuterXml();
													y_sec = new Commond.MajorClass.section.SecData(secData);
												}
												break;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Lacing input with a horizontal and a slanted bar per axis. In the X block, h_n and s_n
		/// are written as add_Count and in_add_Count.
		/// </summary>
		[System.SerializableAttribute()]
		public class stripData
		{
			public double		angel = 60;	//斜缀条与构件轴线夹角, unit : degree 

			public int			h_n;		//horizontal strip count
			public int			s_n;		//slanted strip count
			public int			y_h_n;
			public int			y_s_n;

			// 轴1 values
			public double		A1x, A1y;
			/// <summary>
			/// l_h is written as "l", while lx goes to "space". This differs from boardData, where
			/// lx is "l".
			/// </summary>
			public double		l_h, y_l_h;
			public double		V, y_V;
			public double		lx,	ly;
			public double		m_xs, m_ys;
			public section.SecData	h_sec = null;//缀条
			public section.SecData	s_sec = null; //斜缀条
			public section.SecData	y_h_sec = null;
			public section.SecData	y_s_sec = null;

			public int			mat;

			public stripData()
			{
			}

			public string xmlData()
			{
				string doc = null;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8;

				MemoryStream stm = new MemoryStream();
				XmlWriter writer = XmlWriter.Create(stm, settings);
				xmlData(ref writer);
				writer.Flush();
				stm.Position = 0;
				StreamReader sr = new StreamReader(stm);
				doc = sr.ReadToEnd();
				stm.Close();

				return doc;
			}
			public void xmlData(ref XmlWriter writer)
			{
				int xyaxis = 2;
				// Only y_h_sec decides whether the Y block is written. Example: y_s_sec set with
				// y_h_sec null gives xy="1", and no Y values or Y slanted section are written.
				if (y_h_sec == null)
				{
					xyaxis = 1;
				}
				writer.WriteStartElement("缀条信息");
				writer.WriteAttributeString("xy", xyaxis.ToString());//1 : x-axis 2: xy-axis
				// 先把材料信息确定下来
				writer.WriteAttributeString("mat_No", mat.ToString());
				writer.WriteAttributeString("Angel", angel.ToString());
				writer.WriteAttributeString("lenUnit", "mm");
				writer.WriteAttributeString("forceUnit", "N");


				writer.WriteStartElement("对X轴缀条信息");
				writer.WriteElementString("A", A1x.ToString());
				writer.WriteElementString("l", l_h.ToString());
				writer.WriteElementString("space", lx.ToString());
				writer.WriteElementString("dis", m_xs.ToString());
				writer.WriteElementString("V", V.ToString());
				writer.WriteElementString("add_Count", h_n.ToString());
				writer.WriteElementString("in_add_Count", s_n.ToString());
				if (h_sec != null)//缀条截面
				{
					// Each section is wrapped in its own named element, so the reader can tell the
					// horizontal and slanted sections apart. Both sections would otherwise look
					// the same.
					writer.WriteStartElement("对X轴水平缀条截面");
					h_sec.xmlData(ref writer);
					writer.WriteEndElement();
				}
				if (s_sec != null)
				{
					writer.WriteStartElement("对X轴斜缀条截面");
					s_sec.xmlData(ref writer);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();

				if (xyaxis == 2)
				{
					writer.WriteStartElement("对Y轴缀条信息");
					writer.WriteElementString("A", A1y.ToString());
					writer.WriteElementString("l", y_l_h.ToString());
					writer.WriteElementString("space", ly.ToString());
					writer.WriteElementString("dis", m_ys.ToString());
					writer.WriteElementString("V", y_V.ToString());
					writer.WriteElementString("add_Count", y_h_n.ToString());
					writer.WriteElementString("in_add_Count", y_s_n.ToString());
					if (y_h_sec != null)//缀条截面
					{
						writer.WriteStartElement("对Y轴水平缀条截面");
						y_h_sec.xmlData(ref writer);
						writer.WriteEndElement();
					}
					if (y_s_sec != null)
					{
						writer.WriteStartElement("对Y轴斜缀条截面");
						y_s_sec.xmlData(ref writer);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			/// <summary>
			/// This outer reader keeps whitespace, unlike the inner ones. Root attributes set mat
			/// and angel, and each axis block is cut out with ReadOuterXml and read by its own
			/// reader.
			/// </summary>
			public stripData(string xmlData)
			{
				XmlReader readerxml = XmlReader.Create(new StringReader(xmlData));
				while (readerxml.Read())
				{
					if (readerxml.NodeType == XmlNodeType.Element && readerxml.IsStartElement())
					{
						if (readerxml.Name == "缀条信息")
						{
							int xyaxis = Convert.ToInt32(readerxml["xy"]);

							mat = Convert.ToInt32(readerxml["mat_No"]);
							angel = Convert.ToDouble(readerxml["Angel"]);
						}

						if (readerxml.Name == "对X轴缀条信息")
						{
							string doc = readerxml.ReadOuterXml();
							XmlReader reader = XmlReader.Create(new StringReader(doc), new XmlReaderSettings { IgnoreWhitespace = true });

							// Reading starts at the first child of the axis element and stops at
							// the first end tag at this level. Each field read with ReadString is
							// followed by Skip to step past the end of that field. Whitespace is
							// ignored: the loop moves on only at elements.
							reader.MoveToContent();
							reader.Read();
							do
							{
								if (reader.NodeType == XmlNodeType.Element)
								{
									// The field checks are consecutive ifs, not else-ifs. After
									// ReadString and Skip the reader is already on the next
									// sibling, and a later if in the same pass can take it.
									// Example: A is read, Skip lands on l, and the l branch runs
									// at once. The loop itself never calls Read, so nodes advance
									// only through these branches.
									if (reader.Name == "A")
									{
										A1x = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "l")
									{
										l_h = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "space")
									{
										lx = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "dis")
									{
										m_xs = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "V")
									{
										V = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "add_Count")
									{
										h_n = Convert.ToInt32(reader.ReadString());
										reader.Skip();
									}
									if (reader.Name == "in_add_Count")
									{
										s_n = Convert.ToInt32(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "对X轴水平缀条截面")
									{
										// With whitespace ignored, ReadOuterXml leaves the reader
										// on the next wrapper or on the block's end tag. The
										// slanted-section check just below can therefore act on it
										// in the same pass.
										string secData = reader.ReadOuterXml();
										h_sec = new Commond.MajorClass.section.SecData(secData);
									}
									if (reader.Name == "对X轴斜缀条截面")
									{
										string secData = reader.ReadOuterXml();
										s_sec = new Commond.MajorClass.section.SecData(secData);
									}

								}
								// The block's closing tag ends the loop. Example: with no sections
								// written, the Skip after in_add_Count lands on the end tag and
								// the loop stops here.
								if (reader.NodeType == XmlNodeType.EndElement)
								{
									break;
								}
							}
							while (true);
						}

						// This is a separate if on purpose. In input without whitespace,
						// ReadOuterXml of the X block leaves the reader on the Y element, which
						// this check takes in the same pass. In indented input the reader stands
						// on whitespace, and the next loop pass reaches Y.
						if (readerxml.Name == "对Y轴缀条信息")
						{
							string doc = readerxml.ReadOuterXml();
							XmlReader reader = XmlReader.Create(new StringReader(doc), new XmlReaderSettings { IgnoreWhitespace = true });
							reader.MoveToContent();
							reader.Read();
							do
							{
								if (reader.NodeType == XmlNodeType.Element && reader.IsStartElement())
								{
									if (reader.Name == "A")
									{
										A1y = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "l")
									{
										y_l_h = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "space")
									{
										ly = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "dis")
									{
										m_ys = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "V")
									{
										y_V = Convert.ToDouble(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "add_Count")
									{
										y_h_n = Convert.ToInt32(reader.ReadString());
										reader.Skip();
									}
									if (reader.Name == "in_add_Count")
									{
										y_s_n = Convert.ToInt32(reader.ReadString());
										reader.Skip();
									}

									if (reader.Name == "对Y轴水平缀条截面")
									{
										string secData = reader.ReadOuterXml();
										y_h_sec = new Commond.MajorClass.section.SecData(secData);
									}

									if (reader.Name == "对Y轴斜缀条截面")
									{
										string secData = reader.ReadOuterXml();
										y_s_sec = new Commond.MajorClass.section.SecData(secData);
									}
								}
								if (reader.NodeType == XmlNodeType.EndElement)
								{
									break;
								}
							}
							while (true);
						}
					}
				}
			}
		}

		//计算结果
		[System.SerializableAttribute()]
		public struct Result_Board
		{
			//轴1 values
			public double x_Vt, x_Mt;
			/// <summary>
			/// Results come in x_/y_ pairs, and each field is written as an element with its own
			/// name. This struct has no reading constructor.
			/// </summary>
			public double y_Vt, y_Mt;
			//轴2
			public double x_rx, x_Wx, x_Ix;
			public double y_rx, y_Wx, y_Ix;
			//承载力
			public double x_Qx, y_Qx;
			public double x_V_f, y_V_f;
			public double x_fv, y_fv;
			//刚度
			public double x_Eir, y_Eir;
			//稳定
			public double x_Bend_f, y_Bend_f;
			public double x_Stab_f, y_Stab_f;
			public double x_f, y_f;
			//长细比
			public double x_la, y_la;
			public double x_i, y_i;

			/// <summary>
			/// doc_out is not part of the XML written below.
			/// </summary>
			public string doc_out;
			public string errorInfo;

			/// <summary>
			/// Same stream pattern as boardData.xmlData: flush, rewind, then read the stream back
			/// as text.
			/// </summary>
			public string xmlData()
			{
				string doc = null;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8;

				MemoryStream stm = new MemoryStream();
				XmlWriter writer = XmlWriter.Create(stm, settings);
				xmlData(ref writer);
				writer.Flush();
				stm.Position = 0;
				StreamReader sr = new StreamReader(stm);
				doc = sr.ReadToEnd();
				stm.Close();

				return doc;
			}
			public void xmlData(ref XmlWriter writer)
			{
				//写入计算结果
				writer.WriteStartElement("缀板计算结果");
				writer.WriteElementString("x_Vt", x_Vt.ToString());
				writer.WriteElementString("x_Mt", x_Mt.ToString());
				writer.WriteElementString("y_Vt", y_Vt.ToString());
				writer.WriteElementString("y_Mt", y_Mt.ToString());
				writer.WriteElementString("x_rx", x_rx.ToString());
				writer.WriteElementString("x_Wx", x_Wx.ToString());
				writer.WriteElementString("x_Ix", x_Ix.ToString());
				writer.WriteElementString("y_rx", y_rx.ToString());
				writer.WriteElementString("y_Wx", y_Wx.ToString());
				writer.WriteElementString("y_Ix", y_Ix.ToString());
				writer.WriteElementString("x_Qx", x_Qx.ToString());
				writer.WriteElementString("y_Qx", y_Qx.ToString());
				writer.WriteElementString("x_V_f", x_V_f.ToString());
				writer.WriteElementString("y_V_f", y_V_f.ToString());
				writer.WriteElementString("x_fv", x_fv.ToString());
				writer.WriteElementString("y_fv", y_fv.ToString());
				writer.WriteElementString("x_Eir", x_Eir.ToString());
				writer.WriteElementString("y_Eir", y_Eir.ToString());
				writer.WriteElementString("x_Bend_f", x_Bend_f.ToString());
				writer.WriteElementString("y_Bend_f", y_Bend_f.ToString());
				writer.WriteElementString("x_Stab_f", x_Stab_f.ToString());
				writer.WriteElementString("y_Stab_f", y_Stab_f.ToString());
				writer.WriteElementString("x_f", x_f.ToString());
				writer.WriteElementString("y_f", y_f.ToString());
				writer.WriteElementString("x_la", x_la.ToString());
				writer.WriteElementString("y_la", y_la.ToString());
				writer.WriteElementString("x_i", x_i.ToString());
				writer.WriteElementString("y_i", y_i.ToString());
				// A null errorInfo is written as an empty element.
				writer.WriteElementString("errorInfo", errorInfo);
				writer.WriteEndElement();
			}
		}
		/// <summary>
		/// Lacing check results: the x_s_/y_s_ fields follow the same pattern as the unprefixed
		/// ones. Only writing is provided.
		/// </summary>
		[System.SerializableAttribute()]
		public struct Result_Strip
		{
			//轴1 values
			public double x_N1, x_N2;
			public double y_N1, y_N2;
			public double x_la, y_la;
			public double x_fr, y_fr;
			public double x_f, y_f;
			public double x_Q, y_Q;
			public double x_p, y_p;

			public double x_s_la, y_s_la;
			public double x_s_fr, y_s_fr;
			public double x_s_f, y_s_f;
			public double x_s_Q, y_s_Q;
			public double x_s_p, y_s_p;
			public string doc_out;
			public string errorInfo;

			public string xmlData()
			{
				string doc = null;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8;

				MemoryStream stm = new MemoryStream();
				XmlWriter writer = XmlWriter.Create(stm, settings);
				xmlData(ref writer);
				writer.Flush();
				stm.Position = 0;
				StreamReader sr = new StreamReader(stm);
				doc = sr.ReadToEnd();
				stm.Close();

				return doc;
			}
			public void xmlData(ref XmlWriter writer)
			{
				// The root element has the same name as Result_Board's, so the root name alone
				// does not tell the two results apart.
				writer.WriteStartElement("缀板计算结果");
				writer.WriteElementString("x_N1", x_N1.ToString());
				writer.WriteElementString("x_N2", x_N2.ToString());
				writer.WriteElementString("y_N1", y_N1.ToString());
				writer.WriteElementString("y_N2", y_N2.ToString());
				writer.WriteElementString("x_la", x_la.ToString());
				writer.WriteElementString("y_la", y_la.ToString());
				writer.WriteElementString("x_fr", x_fr.ToString());
				writer.WriteElementString("y_fr", y_fr.ToString());
				writer.WriteElementString("x_f", x_f.ToString());
				writer.WriteElementString("y_f", y_f.ToString());
				writer.WriteElementString("x_Q", x_Q.ToString());
				writer.WriteElementString("y_Q", y_Q.ToString());
				writer.WriteElementString("x_p", x_p.ToString());
				writer.WriteElementString("y_p", y_p.ToString());
				writer.WriteElementString("x_s_la", x_s_la.ToString());
				writer.WriteElementString("y_s_la", y_s_la.ToString());
				writer.WriteElementString("x_s_fr", x_s_fr.ToString());
				writer.WriteElementString("y_s_fr", y_s_fr.ToString());
				writer.WriteElementString("x_s_f", x_s_f.ToString());
				writer.WriteElementString("y_s_f", y_s_f.ToString());
				writer.WriteElementString("x_s_Q", x_s_Q.ToString());
				writer.WriteElementString("y_s_Q", y_s_Q.ToString());
				writer.WriteElementString("x_s_p", x_s_p.ToString());
				writer.WriteElementString("y_s_p", y_s_p.ToString());
				// As with board results, a null errorInfo is written as an empty element.
				writer.WriteElementString("errorInfo", errorInfo);
				writer.WriteEndElement();
			}
		}

		[System.SerializableAttribute()]
		public partial class bendForceData
		{
			//flexural force
			public double Mx;
			/// <summary>
			/// Reading multiplies Mx and My by 10e5, which is 1,000,000 and not 100,000, and V by
			/// 10e2, which is 1000. Writing divides by the same factors.
			/// </summary>
			public double My;
			public double V;
			public double A_r;

			/// <summary>
			/// Written as the StabilityValidate attribute "是" or "否". When false, bCantilever and
			/// haveM are cleared on reading and not written.
			/// </summary>
			public bool			 is_needed_stability;
			public bool			 haveM;
			/// <summary>
			/// When true, it takes precedence over haveM on writing: only the Cantilever attribute
			/// is emitted.
			/// </summary>
			public bool			 bCantilever;//悬臂构件
			public double M21;	//梯度系数
			/// <summary>
			/// Any value outside 1 to 4 is not written to the XML.
			/// </summary>
			public int force_type;//钢梁上所受荷载的作用点,集中荷载:1上翼缘;2下翼缘,均布荷载:3上翼缘,4下翼缘
			public double l1;	//钢梁两侧的侧向支撑点间的距离
			/// <summary>
			/// Stored as one less than the written Pivot_Count.
			/// </summary>
			public int sn;//侧向支撑数

			public int			mat;		//材料

			public section.SecData pSec;

			/// <summary>
			/// Not written to or read from the XML here.
			/// </summary>
			public Result res;
			public bendForceData()
			{//default data construct
				Mx = 0;
				My = 0;
				V = 0;
				A_r = 1;

				M21 = 0.0;
				l1 = 1.5;
				force_type = 0;
				mat = 1;
				sn = 0;
				is_needed_stability = false;
				haveM = false;
				bCantilever = false;
				pSec = null;
			}
			/// <summary>
			/// This constructor does not run the parameterless one. Any element missing from the
			/// XML leaves its field at the zero default, for example A_r 0, l1 0 and mat 0, rather
			/// than 1, 1.5 and 1.
			/// </summary>
			public bendForceData(string xmlData)
			{
				XmlReader readerxml = XmlReader.Create(new StringReader(xmlData));
				while (readerxml.Read())
				{
					if (readerxml.NodeType == XmlNodeType.Element)
					{

						if (readerxml.Name == "荷载信息" && readerxml.HasAttributes)
						{
							// Any value other than "是" or "否" leaves is_needed_stability false,
							// and the else branch below then clears both flags.
							switch (readerxml["StabilityValidate"])
							{
								case "是":
									is_needed_stability = true;
									break;
								case "否":
									is_needed_stability = false;
									break;
							}
							if (is_needed_stability)
							{
								if (readerxml["Cantilever"] == "是")
								{
									bCantilever = true;
									haveM = false;
								}
								// This check runs after Cantilever, so if both attributes say "是",
								// EndMoment wins: haveM becomes true and bCantilever false.
								if (readerxml["EndMoment"] == "是")
								{
									haveM = true;
									bCantilever = false;
								}
							}
							else
							{
								bCantilever = false;
								haveM = false;
							}
						}
						// ReadString leaves the reader on the element's end tag, whose name
						// matches none of the later checks, so nothing is read twice. Example:
						// text "2.5" gives Mx 2,500,000, and writing gives back 2.5.
						if (readerxml.Name == "Mx") Mx = Convert.ToDouble(readerxml.ReadString()) * 10e5;
						if (readerxml.Name == "My") My = Convert.ToDouble(readerxml.ReadString()) * 10e5;
						if (readerxml.Name == "V") V = Convert.ToDouble(readerxml.ReadString()) * 10e2;
						if (readerxml.Name == "ResM_Ratio") A_r = Convert.ToDouble(readerxml.ReadString());
						if (readerxml.Name == "Force_type")
						{
							switch (readerxml.ReadString())
							{
								case "集中荷载作用在上翼缘": force_type = 1; break;
								case "集中荷载作用在下翼缘": force_type = 2; break;
								case "均布荷载作用在上翼缘": force_type = 3; break;
								case "均布荷载作用在下翼缘": force_type = 4; break;
							}
						}
						if (readerxml.Name == "length") l1 = Convert.ToDouble(readerxml.ReadString());
						// Example: Pivot_Count "3" gives sn 2. Writing adds 1 again.
						if (readerxml.Name == "Pivot_Count") sn = Convert.ToInt32(readerxml.ReadString()) - 1;
						if (readerxml.Name == "MomentRatio")M21 = Convert.ToDouble(readerxml.ReadString());
						// Only the mat_No attribute is taken. The Name child that is written below
						// is not read back.
						if (readerxml.Name == "材料信息") mat = Convert.ToInt32(readerxml["mat_No"]);
						if (readerxml.Name == "截面信息")
						{
                            // ReadOuterXml consumes the whole section, so its inner elements never
                            // reach the field checks above.
                            string secData = readerxml.ReadOuterXml();
							pSec = new Commond.MajorClass.section.SecData(secData);
						}
					}
				}
			}
			public string xmlData()
			{
				string doc = null;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8;

				MemoryStream stm = new MemoryStream();
				XmlWriter writer = XmlWriter.Create(stm, settings);
				xmlData(ref writer);
				writer.Flush();
				stm.Position = 0;
				StreamReader sr = new StreamReader(stm);
				doc = sr.ReadToEnd();
				stm.Close();

				return doc;
			}
			public void xmlData(ref XmlWriter writer)
			{
				// Built only to supply Mat_name for the material element.
				steelStruc.matF stress = new steelStruc.matF(mat, 2.0);
				writer.WriteStartElement("受弯构件");
				// 荷载信息
				writer.WriteStartElement("荷载信息");
				// Attributes must be written before the first child element, so the stability
				// flags go first.
				if (is_needed_stability)
				{
					writer.WriteAttributeString("StabilityValidate", "是");
					if (bCantilever)
					{
						writer.WriteAttributeString("Cantilever", "是");
					}
					else if (haveM)
					{
						writer.WriteAttributeString("EndMoment", "是");
					}
				}
				else
				{
					writer.WriteAttributeString("StabilityValidate", "否");
				}

				writer.WriteAttributeString("lenUnit", "m");
				writer.WriteAttributeString("forceUnit", "kN");
				writer.WriteElementString("Mx", (Mx / 10e5).ToString());
				writer.WriteElementString("My", (My / 10e5).ToString());
				writer.WriteElementString("V", (V / 10e2).ToString());
				writer.WriteElementString("ResM_Ratio", A_r.ToString());
				// Each stability case writes a different set of elements. Cantilever writes
				// Force_type and length. End moment writes length and MomentRatio. Otherwise
				// Force_type, Pivot_Count and length are written. Elements not written keep the
				// constructor's zero defaults on reading.
				if (is_needed_stability)
				{
					if (bCantilever)//悬臂梁只需要确定侧向支撑的位置
					{
						// A force_type outside 1 to 4 writes no Force_type element. On reading, an
						// unknown text also leaves force_type at its current value.
						switch (force_type)
						{
							case 1: writer.WriteElementString("Force_type", "集中荷载作用在上翼缘"); break;
							case 2: writer.WriteElementString("Force_type", "集中荷载作用在下翼缘"); break;
							case 3: writer.WriteElementString("Force_type", "均布荷载作用在上翼缘"); break;
							case 4: writer.WriteElementString("Force_type", "均布荷载作用在下翼缘"); break;
						}
						writer.WriteElementString("length", l1.ToString());
					}
					else if (haveM)
					{
						writer.WriteElementString("length", l1.ToString());
						writer.WriteElementString("MomentRatio", M21.ToString());
					}
					else
					{
						switch (force_type)
						{
							case 1: writer.WriteElementString("Force_type", "集中荷载作用在上翼缘"); break;
							case 2: writer.WriteElementString("Force_type", "集中荷载作用在下翼缘"); break;
							case 3: writer.WriteElementString("Force_type", "均布荷载作用在上翼缘"); break;
							case 4: writer.WriteElementString("Force_type", "均布荷载作用在下翼缘"); break;
						}
						writer.WriteElementString("Pivot_Count", (sn + 1).ToString());
						writer.WriteElementString("length", l1.ToString());
					}
				}

				writer.WriteEndElement();

				writer.WriteStartElement("材料信息");
				writer.WriteAttributeString("Type", "钢材");
				writer.WriteAttributeString("mat_No", mat.ToString());
				writer.WriteElementString("Name", stress.Mat_name);
				writer.WriteEndElement();


				if (pSec != null)
				{
					// Writing calls sec_Comp and sec_Cal on the held section before writing it
					// out, so serializing runs those methods on pSec each time.
					pSec.sec_Comp();
					pSec.sec_Cal();
					pSec.xmlData(ref writer);
				}

				writer.WriteEndElement();
			}
		}
	}
}
