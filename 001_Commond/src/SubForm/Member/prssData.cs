/*
 * Holds the input parameters of one profiled-sheet calculation and converts them to and from an
 * XML text. The parameterless constructor fills in sample values. The string constructor scans the
 * XML once, from top to bottom, and hands each known section to its own nested reader. Which
 * optional sections it reads, and which load fields it takes, depend on lx, so the 板型信息 section
 * has to come before those sections. xmlData writes the same sections back from the fields,
 * choosing its branches with the same lx, ju, jd and mat tests, so its output can be given to the
 * string constructor again.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Controls;
using System.Windows;

namespace Commond.SubForm.Member
{
    /// <summary>
    /// Every field is public and can be changed by any caller. s and lc are kept in millimetres in
    /// the fields but written to the XML in metres, while the 板型参数 dimensions are written
    /// unchanged.
    /// </summary>
    public class prssData
    {
        /// <summary>
        /// 构造空白的压型板计算数据
        /// 将附加样本数据
        /// </summary>
        public prssData()
        {
            // The sample values match the sample name set below: h 35, bk 750, lb 125 and t 0.6
            // are the numbers that appear in "YW35-750-125-0.6".
            bk = 750; pd = 20; lb = 125; h = 35; b1 = 28; b2 = 28; t = 0.6; f = 215;
            fv = 125; fy = 235; s = 1500; qd = 0.1; ql = 0.5; qwz = 0.3; qwf = 0.3;
            fc = 1; lc = 70; bku = 0.0; bkd = 0; hu = 0; hd = 0;
            ccxs = 0.015; zbc = 15000;
            pro = 0; cit = 0; per = 0; pro_s = "北京市"; cit_s = "北京市"; per_s = "1年";
            bx = 0; lx = 0; mat = 0; ks = 4; tyu = 0; tyd = 0; nu = 0; nd = 0;
            ju = false; jd = false;

            name = "YW35-750-125-0.6";
            clxh = "Q235";
        }
        public prssData(string xmlData) 
        {
            // This constructor does not call the parameterless one, so any field whose element or
            // attribute is missing from the XML stays at 0, false or null; for example, pro_s is
            // null when there is no 排水验算参数 section.
            XmlReader rdr = XmlReader.Create(new StringReader(xmlData));
            
            // Every node is visited in document order, but only elements with the names tested
            // below are handled.
            while (rdr.Read())
            {
                if (rdr.NodeType == XmlNodeType.Element)
                {
                    if (rdr.Name == "板型信息" && rdr.HasAttributes)
                    {
						// If Type is missing or has any other value, lx keeps its current value,
						// which is 0 at this point.
						switch (rdr["Type"])
						{
							case "屋面板": lx = 0; break;
							case "墙面板": lx = 1; break;
							case "楼承板": lx = 2; break;
						}
						
                        // A missing bx_No attribute gives null, which Convert.ToInt32 turns into
                        // 0.
                        bx = Convert.ToInt32(rdr["bx_No"]);
                        name = rdr["Name"];

                        // Only the exact text "否" gives false, so a missing upStrib attribute
                        // counts as true.
                        if (rdr["upStrib"] == "否") ju = false;
                        else ju = true;

                        if (rdr["downStrib"] == "否") jd = false;
                        else jd = true;
                    }
                    if (rdr.Name == "板型参数")
                    {
                        // ReadOuterXml takes the whole element with its children and leaves rdr on
                        // the node after it, so the outer loop never sees the child elements; they
                        // are parsed from the copied text by a separate reader.
                        string inStr = rdr.ReadOuterXml();
                        XmlReader inrdr = XmlReader.Create(new StringReader(inStr));
                        while (inrdr.Read())
                        {
                            if (inrdr.NodeType == XmlNodeType.Element)
                            {
                                switch (inrdr.Name)
                                {
                                    case "B": bk = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "Lb": lb = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "H": h = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "B1": b1 = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "B2": b2 = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "t": t = Convert.ToDouble(inrdr.ReadString()); break;

                                    // Any text other than "V型" gives 1, which matches the "U型"
                                    // that xmlData writes for a non-zero tyu.
                                    case "typeu":
                                        {
                                            if (inrdr.ReadString() == "V型") tyu = 0;
                                            else tyu = 1;
                                        }
                                        break;

                                    case "bku": bku = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "hu": hu = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "nu": nu = Convert.ToInt32(inrdr.ReadString()); break;

                                    case "typed":
                                        {
                                            if (inrdr.ReadString() == "V型") tyd = 0;
                                            else tyd = 1;
                                        }
                                        break;

                                    case "bkd": bkd = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "hd": hd = Convert.ToDouble(inrdr.ReadString()); break;
                                    case "nd": nd = Convert.ToInt32(inrdr.ReadString()); break;
                                }
                            }
                        }
                        inrdr.Close();
                    }
                    if (rdr.Name == "材料信息")
                    {
                        // The attributes are read before ReadOuterXml because that call moves the
                        // reader off the element.
                        if (rdr.HasAttributes)
                        {
                            mat = Convert.ToInt32(rdr["mat_No"]);
                            clxh = rdr["Name"];
                        }

                        string inStr = rdr.ReadOuterXml();
                        XmlReader inrdr = XmlReader.Create(new StringReader(inStr));
                        while (inrdr.Read())
                        {
                            if (inrdr.NodeType == XmlNodeType.Element)
                            {
                                // This limit is the same as the mat < 7 test in xmlData. For
                                // higher mat values the yield value is read from the f0.2 element,
                                // but it is still stored in fy.
                                if (mat <= 6)
                                {
                                    switch (inrdr.Name)
                                    {
                                        case "fy": fy = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "f": f = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "fv": fv = Convert.ToDouble(inrdr.ReadString()); break;
                                    }
                                }
                                else
                                {
                                    switch (inrdr.Name)
                                    {
                                        case "f0.2": fy = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "f": f = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "fv": fv = Convert.ToDouble(inrdr.ReadString()); break;
                                    }
                                }
                            }
                        }
                        inrdr.Close();
                    }
                    if (rdr.Name == "荷载参数")
                    {
                        string inStr = rdr.ReadOuterXml();
                        XmlReader inrdr = XmlReader.Create(new StringReader(inStr));
                        while (inrdr.Read())
                        {
                            if (inrdr.NodeType == XmlNodeType.Element)
                            {
                                // lx was set earlier from 板型信息. For a wall sheet (lx 1) the qd, ql
                                // and fc elements are ignored, and those fields keep their earlier
                                // values.
                                if (lx == 1)
                                {
                                    switch (inrdr.Name)
                                    {
                                        case "nSpan": ks = Convert.ToInt32(inrdr.ReadString()); break;
                                        // The XML holds the span in metres and the field holds
                                        // millimetres, so a Span of 1.5 gives s = 1500.
                                        case "Span": s = Convert.ToDouble(inrdr.ReadString()) * 1000; break;
                                        case "supportWidth": lc = Convert.ToDouble(inrdr.ReadString()) * 1000; break;
                                        case "qwz": qwz = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "qwf": qwf = Convert.ToDouble(inrdr.ReadString()); break;
                                    }
                                }
                                else
                                {
                                    switch (inrdr.Name)
                                    {
                                        case "nSpan": ks = Convert.ToInt32(inrdr.ReadString()); break;
                                        case "Span": s = Convert.ToDouble(inrdr.ReadString()) * 1000; break;
                                        case "supportWidth": lc = Convert.ToDouble(inrdr.ReadString()) * 1000; break;
                                        case "qd": qd = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "ql": ql = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "qwz": qwz = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "qwf": qwf = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "fc": fc = Convert.ToDouble(inrdr.ReadString()); break;
                                    }                                
                                }
                            }
                        }
                        inrdr.Close();
                    }

                    // The drainage section is read only when lx is 0, which is the only case in
                    // which xmlData writes it.
                    if (lx == 0)
                    {
                        if (rdr.Name == "排水验算参数")
                        {
                            string inStr = rdr.ReadOuterXml();
                            XmlReader inrdr = XmlReader.Create(new StringReader(inStr));
                            while (inrdr.Read())
                            {
                                if (inrdr.NodeType == XmlNodeType.Element)
                                {
                                    switch (inrdr.Name)
                                    {
                                        case "grade":
                                            {
                                                // A grade of "1/20" splits into "1" and "20", so pd
                                                // becomes 20. Text without a slash has no second
                                                // part, and the indexing throws.
                                                string[] szgnsi = inrdr.ReadString().Split('/');
                                                pd = Convert.ToDouble(szgnsi[1]);
                                            } break;

                                        case "coacoeff": ccxs = Convert.ToDouble(inrdr.ReadString()); break;
                                        case "length": zbc = Convert.ToDouble(inrdr.ReadString()); break;
                                        // This value also goes through the metre-to-millimetre
                                        // conversion and overwrites any lc already read from 荷载参数.
                                        case "supportWidth": lc = Convert.ToDouble(inrdr.ReadString()) * 1000; break;
                                        case "pro_no": pro = Convert.ToInt32(inrdr.ReadString()); break;
                                        case "city_no": cit = Convert.ToInt32(inrdr.ReadString()); break;
                                        // The XML counts reyear from 1, while per counts from 0:
                                        // reyear 1 gives per 0, and xmlData adds the 1 back.
                                        case "reyear": per = Convert.ToInt32(inrdr.ReadString()) - 1; break;
                                        case "city": cit_s = inrdr.ReadString(); break;
                                        case "province": pro_s = inrdr.ReadString(); break;
                                        case "per_s": per_s = inrdr.ReadString(); break;
                                    }
                                }
                            }
                            inrdr.Close();
                        }
                    }
                }
            }
        }
        //板型参数
        public double bk, pd, lb, h, b1, b2, t, f, fv, fy, s, qd, ql, qwz, qwf, fc, lc;
        /// <summary>
        /// bku, hu and their counterparts are written only when ju or jd is true. If a flag is
        /// false, these fields come back as 0 when the XML is read again.
        /// </summary>
        public double bku, bkd, hu, hd;

        //工程参数--排水验算参数
        public double ccxs, zbc;
        /// <summary>
        /// pro and cit are the numeric codes stored alongside the names pro_s and cit_s. per is the
        /// reyear value minus one.
        /// </summary>
        public int pro, cit, per;
        public string pro_s, cit_s, per_s;

        //板型信息
        public int bx, lx;

        //材料信息
        public int mat;

        /// <summary>
        /// 荷载信息--跨数
        /// </summary>
        public int ks;

        /// <summary>
        /// u板判断
        /// </summary>
        public int tyu, tyd, nu, nd;
        /// <summary>
        /// ju and jd are written as the upStrib and downStrib attributes and decide whether the
        /// typeu/bku/hu/nu and typed/bkd/hd/nd groups are written.
        /// </summary>
        public bool ju, jd;

        //xml文件名
        public string name, clxh;

        /// <summary>
        /// 用于写XML文件的方法。
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            // The XML is built in a memory stream as indented UTF-8 and then read back as a
            // string.
            string outdata = null;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;

            MemoryStream memoStream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(memoStream, settings);

            #region 保存写入XML数据
            writer.WriteStartElement("压型板计算信息");

            //板型信息
            writer.WriteStartElement("板型信息");
            // For an lx outside 0 to 2 no case matches and Type is written empty; reading that
            // back leaves lx at 0.
            writer.WriteStartAttribute("Type");
			switch (lx)
			{
				case 0:{ writer.WriteString("屋面板");} break;
				case 1:{ writer.WriteString("墙面板");} break;
				case 2:{ writer.WriteString("楼承板");} break;
			}
			writer.WriteEndAttribute();
			
			writer.WriteAttributeString("bx_No", bx.ToString());
			writer.WriteAttributeString("Name", name);
			if(ju)	writer.WriteAttributeString("upStrib", "是");
			else writer.WriteAttributeString("upStrib", "否");
			if(jd) writer.WriteAttributeString("downStrib", "是");
			else writer.WriteAttributeString("downStrib", "否");

			// lenUnit is only a label: the dimensions below are written exactly as held, without
			// any conversion.
			writer.WriteAttributeString("lenUnit", "mm");

			writer.WriteStartElement("板型参数");
			writer.WriteElementString("B", bk.ToString());
			writer.WriteElementString("Lb", lb.ToString());
			writer.WriteElementString("H", h.ToString());
			writer.WriteElementString("B1", b1.ToString());
			writer.WriteElementString("B2", b2.ToString());
			writer.WriteElementString("t", t.ToString());

			// When ju is false nothing is written here, and reading the XML back leaves tyu, bku,
			// hu and nu at 0.
			if(ju)
			{
				if(tyu==0) writer.WriteElementString("typeu","V型");
				else writer.WriteElementString("typeu","U型");
				
				writer.WriteElementString("bku", bku.ToString());
				writer.WriteElementString("hu", hu.ToString());
				writer.WriteElementString("nu", nu.ToString());
			}

			if(jd)
			{
				if(tyd==0) writer.WriteElementString("typed","V型");
				else writer.WriteElementString("typed","U型");
				
				writer.WriteElementString("bkd", bkd.ToString());
				writer.WriteElementString("hd", hd.ToString());
				writer.WriteElementString("nd", nd.ToString());
			}
			writer.WriteEndElement();				//板型参数end

			writer.WriteEndElement();				//板型信息end

			//材料信息
			writer.WriteStartElement("材料信息");
			// mat values 0 to 6 are labelled 钢材 and write the yield value as fy; higher values are
			// labelled 铝材 and use f0.2, matching the constructor's mat <= 6 test.
			if(mat < 7) writer.WriteAttributeString("Type","钢材");
			else writer.WriteAttributeString("Type","铝材");
			writer.WriteAttributeString("mat_No", mat.ToString());
			writer.WriteAttributeString("Name", clxh);
			
			if(mat < 7) writer.WriteElementString("fy",fy.ToString());
			else writer.WriteElementString("f0.2",fy.ToString());
			
			writer.WriteElementString("f",f.ToString());
			writer.WriteElementString("fv",fv.ToString());
			writer.WriteEndElement();				//材料信息end

			//计算信息
			writer.WriteStartElement("计算信息");
			// The constructor does not read these two attributes; when reading, the sheet kind
			// comes only from the 板型信息 Type attribute.
			if(lx==0)writer.WriteAttributeString("drainValidate","是");
			else writer.WriteAttributeString("drainValidate","否");
			
			if(lx==1)writer.WriteAttributeString("windLoadOnly","是");
			else writer.WriteAttributeString("windLoadOnly", "否");
			
			writer.WriteAttributeString("lenUnit","m");
			writer.WriteAttributeString("forceUnit","kN");

			writer.WriteStartElement("荷载参数");
			writer.WriteElementString("nSpan",ks.ToString());
			// This is the reverse of the multiplication in the constructor: s = 1500 is written as
			// "1.5".
			writer.WriteElementString("Span", (s/1000).ToString());
			writer.WriteElementString("supportWidth", (lc/1000).ToString());

			// A wall sheet (lx 1) writes only the wind loads, while lx 0 and 2 also write qd, ql
			// and fc.
			if (lx == 1)		// 墙面板
			{
				writer.WriteElementString("qwz", qwz.ToString());
				writer.WriteElementString("qwf", qwf.ToString());
			}
			else
			{
				writer.WriteElementString("qd", qd.ToString());
				writer.WriteElementString("ql", ql.ToString());
				writer.WriteElementString("fc", fc.ToString());
				writer.WriteElementString("qwz", qwz.ToString());
				writer.WriteElementString("qwf", qwf.ToString());
			}
			writer.WriteEndElement();
			// supportWidth is not repeated in this section; it appears only once, under 荷载参数.
			if(lx==0)
			{
				writer.WriteStartElement("排水验算参数");
				// pd = 20 is written as "1/20", the form the constructor splits on '/'.
				writer.WriteElementString("grade","1/" + pd.ToString());
				writer.WriteElementString("coacoeff",ccxs.ToString());
				writer.WriteElementString("length",zbc.ToString());
				writer.WriteElementString("pro_no",pro.ToString());
				writer.WriteElementString("city_no",cit.ToString());
				// per 0 is written as "1".
				writer.WriteElementString("reyear",(per+1).ToString());
				writer.WriteElementString("province",pro_s);
				writer.WriteElementString("city",cit_s);
				writer.WriteElementString("per_s",per_s);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();			//计算信息end

			writer.WriteEndElement();			//压型板计算信息end
			#endregion

			// Flush moves the writer's buffered output into memoStream. Resetting Position to 0 is
			// needed because otherwise ReadToEnd would start at the end of the stream and return
			// an empty string.
			writer.Flush();
			memoStream.Position = 0;

			// StreamReader recognises the UTF-8 byte-order mark that the writer emits, so the mark
			// does not appear in the returned text.
			StreamReader stream = new StreamReader(memoStream);
			outdata = stream.ReadToEnd();
			memoStream.Close();

			// The returned text begins with an XML declaration and 压型板计算信息 as the root element,
			// and it can be passed straight to prssData(string).
			return outdata;
        }
    }
}
