/*
 * Holds the inputs of an H-section steel column splice joint and converts them to and from an XML
 * text package: section sizes, a material index, flange and web high-strength bolt choices, the
 * storey height at the splice and the design forces. xmlData turns the integer code fields into
 * text labels and writes one element tree. The string constructor parses that text and maps the
 * labels back to the same codes, so the code-to-label tables in the writer and the reader must
 * stay in step. The parameterless constructor supplies defaults. The XML constructor does not call
 * it, so any field absent from the XML keeps the C# default of 0.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
namespace Commond.SubForm.Node
{
    /// <summary>
    /// H型钢柱拼接节点数据类--用于工程数据的读写
    /// </summary>
    public class HColumnSC
    {
        #region 成员数据

        /// <summary>
        /// Section sizes are in millimetres and are written under an element whose lenUnit
        /// attribute is mm; with the defaults, h=400, t=8, yb=250 and yt=12.
        /// </summary>
        public double h;//柱高度
        public double t;//柱腹板厚度
        public double yb;//柱翼缘宽度
        public double yt;//柱翼缘厚度
        /// <summary>
        /// v, m and zn go into the load element, which declares forceUnit N and lenUnit mm, so v is
        /// in N and m in N·mm.
        /// </summary>
        public double v;//剪力
        public double m;//弯矩
        /// <summary>
        /// Held in metres, but exchanged as millimetres in the XML (3.6 is written as 3600).
        /// </summary>
        public double hc;//拼接处层高
        public double zn;//轴力
        /// <summary>
        /// Zero-based material index: it is written as mat_No = cl + 1 and read back by subtracting
        /// 1.
        /// </summary>
        public int cl; //材料类别
        /// <summary>
        /// Bolt grade code: 0 is written as "8.8" and 1 as "10.9"; yx uses the same mapping.
        /// </summary>
        public int fx; //腹板高强螺栓性能等级
        /// <summary>
        /// Bolt size code from 0 to 5, mapping in order to M16, M20, M22, M24, M27 and M30; yd uses
        /// the same table.
        /// </summary>
        public int fd; //腹板高强螺栓直径
        /// <summary>
        /// Friction-surface code from 0 to 3, matching the four B_Type labels in xmlData; ym uses
        /// the same table.
        /// </summary>
        public int fm; //腹板高强螺栓摩擦面类别
        /// <summary>
        /// Flange connection code: 0 and 1 are bolted splices, and 2 is the welded case, for which
        /// no flange bolt element is written.
        /// </summary>
        public int yp; //翼缘类别
        public int yx; //翼缘高强螺栓性能等级
        public int yd; //翼缘高强螺栓直径
        public int ym; //翼缘高强螺栓摩擦面类别

        #endregion
        #region 构造函数

        /// <summary>
        /// Default joint used before any data is loaded; every field gets an explicit value here.
        /// </summary>
        public HColumnSC()
        {
            //默认参数
            this.h = 400;
            this.t = 8;
            this.yb = 250;
            this.yt = 12;
            this.cl = 0;
            // In the units the XML declares, v = 200000 N is 200 kN, m = 1e8 N·mm is 100 kN·m, and
            // zn = 1e6 N is 1000 kN.
            this.v = 200000;
            this.m = 1e8;
            this.zn = 1e6;
            this.fx = 1;// 10.9级高强度螺栓
            this.fd = 3;// M24
            this.fm = 2;//喷砂(丸)后生赤锈
            this.yp = 0;//单剪
            this.yx = 1;// 10.9级高强度螺栓
            this.yd = 3;// M24
            this.ym = 2;//喷砂(丸)后生赤锈
            this.hc = 3.6;//默认层高为3.6米
        }

        #endregion
        #region 模型数据写入与读取
        // 模型数据
        #region 模型数据写入

        /// <summary>
        /// XML数据包
        /// </summary>
        /// <returns>XML数据包</returns>
        public string xmlData()
        {
            string aStrXmlData = null;
            // The writer indents its output and encodes it as UTF-8 into an in-memory stream,
            // which is read back as a string once writing ends.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream, settings);
            // The material object is built from the 1-based material number and the constant 2;
            // only its Mat_name is used, as the material's display name.
            Commond.MajorClass.steelStruc.matF aMatF = new MajorClass.steelStruc.matF(this.cl + 1, 2);

            //开始写入H型钢柱拼接节点根节点
            writer.WriteStartElement("H型钢柱拼接节点");
            // A yp outside 0..2 writes no YType attribute, and the reading constructor then leaves
            // yp at 0.
            switch (this.yp)
            {
                case 0:
                    writer.WriteAttributeString("YType", "单剪");
                    break;
                case 1:
                    writer.WriteAttributeString("YType", "双剪");
                    break;
                case 2:
                    writer.WriteAttributeString("YType", "剖口焊接");
                    break;
            }
            // The web splice label is fixed; the reading constructor never reads FType.
            writer.WriteAttributeString("FType", "双剪");
            writer.WriteStartElement("H型钢柱截面信息");
            writer.WriteAttributeString("lenUnit", "mm");
            // Numbers are formatted with the current culture, and the reading constructor parses
            // them with the current culture too, so both ends must share the same number format.
            writer.WriteElementString("H", this.h.ToString());
            writer.WriteElementString("Ft", this.t.ToString());
            writer.WriteElementString("B", this.yb.ToString());
            writer.WriteElementString("Bt", this.yt.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("材料信息");
            writer.WriteAttributeString("Type", "钢材");
            // The material number is stored 1-based; for example, cl = 0 is written as mat_No "1".
            writer.WriteAttributeString("mat_No", (this.cl + 1).ToString());
            writer.WriteElementString("Name", aMatF.Mat_name);
            writer.WriteEndElement();
            // For the welded flange case the flange bolt element is omitted, so a later read
            // leaves yd, ym and yx at 0.
            if (this.yp != 2)
            {
                writer.WriteStartElement("翼缘高强螺栓信息");
                // An index outside 0..5 writes no B_Name child, and the reader then keeps that
                // bolt size at 0.
                switch (this.yd)
                {
                    case 0:
                        writer.WriteElementString("B_Name", "M16");
                        break;
                    case 1:
                        writer.WriteElementString("B_Name", "M20");
                        break;
                    case 2:
                        writer.WriteElementString("B_Name", "M22");
                        break;
                    case 3:
                        writer.WriteElementString("B_Name", "M24");
                        break;
                    case 4:
                        writer.WriteElementString("B_Name", "M27");
                        break;
                    case 5:
                        writer.WriteElementString("B_Name", "M30");
                        break;
                }
                // An ym outside 0..3 writes no B_Type child.
                switch (this.ym)
                {
                    case 0:
                        writer.WriteElementString("B_Type", "喷砂(丸)");
                        break;
                    case 1:
                        writer.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆");
                        break;
                    case 2:
                        writer.WriteElementString("B_Type", "喷砂(丸)后生赤锈");
                        break;
                    case 3:
                        writer.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面");
                        break;
                }
                // Only codes 0 and 1 produce a B_Grade child.
                switch (this.yx)
                {
                    case 0:
                        writer.WriteElementString("B_Grade", "8.8");
                        break;
                    case 1:
                        writer.WriteElementString("B_Grade", "10.9");
                        break;
                }
                writer.WriteEndElement();
            }
            // The web bolt element is written for every flange type, with the same three child
            // names as the flange block.
            writer.WriteStartElement("腹板高强螺栓信息");
            switch (this.fd)
            {
                case 0:
                    writer.WriteElementString("B_Name", "M16");
                    break;
                case 1:
                    writer.WriteElementString("B_Name", "M20");
                    break;
                case 2:
                    writer.WriteElementString("B_Name", "M22");
                    break;
                case 3:
                    writer.WriteElementString("B_Name", "M24");
                    break;
                case 4:
                    writer.WriteElementString("B_Name", "M27");
                    break;
                case 5:
                    writer.WriteElementString("B_Name", "M30");
                    break;
            }
            switch (this.fm)
            {
                case 0:
                    writer.WriteElementString("B_Type", "喷砂(丸)");
                    break;
                case 1:
                    writer.WriteElementString("B_Type", "喷砂(丸)后涂无机富锌漆");
                    break;
                case 2:
                    writer.WriteElementString("B_Type", "喷砂(丸)后生赤锈");
                    break;
                case 3:
                    writer.WriteElementString("B_Type", "钢丝刷除浮锈或干净轧制表面");
                    break;
            }
            switch (this.fx)
            {
                case 0:
                    writer.WriteElementString("B_Grade", "8.8");
                    break;
                case 1:
                    writer.WriteElementString("B_Grade", "10.9");
                    break;
            }
            writer.WriteEndElement();
            writer.WriteStartElement("荷载信息");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteAttributeString("forceUnit", "N");
            // Storey height is converted from metres to millimetres to match lenUnit; for example,
            // 3.6 becomes 3600.
            writer.WriteElementString("H_C", (this.hc * 1000).ToString());
            writer.WriteElementString("M", this.m.ToString());
            writer.WriteElementString("N", this.zn.ToString());
            writer.WriteElementString("V", this.v.ToString());
            writer.WriteEndElement();

            // Closes the root element opened before the section data.
            writer.WriteEndElement();

            // Flush pushes the buffered XML into the stream, and Position is reset to 0 so the
            // StreamReader starts at the first byte. The reader's default byte-order-mark
            // detection consumes the UTF-8 preamble, so it does not appear in the string.
            writer.Flush();
            stream.Position = 0;
            StreamReader rs = new StreamReader(stream);
            aStrXmlData = rs.ReadToEnd();
            stream.Close();
            return aStrXmlData;
        }
        #endregion
        #region 模型数据读取
        /// <summary>
        /// 构造函数-从指定数据包构造指定类型数据对象
        /// </summary>
        /// <param name="xmlDat">XML包</param>
        public HColumnSC(string xmlDat)
        {
            // The first reader walks the whole package; the other two each parse one extracted
            // bolt element in isolation.
            XmlReader xmlEnvDecReader, xmlNodeInfoReader, xmlTipsInfoReader;
            xmlEnvDecReader = XmlReader.Create(new StringReader(xmlDat));
            bool skipRead = false;
            // ReadOuterXml leaves the reader already on the node after the element it consumed.
            // skipRead makes the next pass examine that node without calling Read again, which
            // would otherwise skip it.
            while (skipRead || xmlEnvDecReader.Read())
            {
                skipRead = false;

                // Only start tags are examined. Attributes come from the current element, and text
                // is pulled with ReadString, so the reader depends on the element nesting xmlData
                // produces.
                if (xmlEnvDecReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlEnvDecReader.Name)
                    {
                        case "H型钢柱拼接节点":   //翼缘连接类型
                            // A missing or unknown YType leaves yp unchanged, which is 0 here.
                            switch (xmlEnvDecReader["YType"])
                            {
                                case "单剪":
                                    this.yp = 0;
                                    break;
                                case "双剪":
                                    this.yp = 1;
                                    break;
                                case "剖口焊接":
                                    this.yp = 2;
                                    break;
                            }
                            break;
                        case "H":    //柱高度
                            // ReadString returns the element's text content; for example,
                            // <H>400</H> sets h to 400. Because the case labels match names
                            // exactly, H_C does not land here.
                            this.h = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "Ft": //柱腹板厚度
                            this.t = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "B": //柱翼缘宽度
                            this.yb = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "Bt": //柱翼缘厚度
                            this.yt = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "翼缘高强螺栓信息": //翼缘螺栓信息
                            //构造翼缘螺栓信息解析reader
                            string sNodeInfo = xmlEnvDecReader.ReadOuterXml();
                            skipRead = true;
                            xmlNodeInfoReader = XmlReader.Create(new StringReader(sNodeInfo));
                            while (xmlNodeInfoReader.Read())
                            {
                                if (xmlNodeInfoReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (xmlNodeInfoReader.Name)
                                    {
                                        case "B_Name":
                                            // An unknown size label leaves yd unchanged.
                                            switch (xmlNodeInfoReader.ReadString())
                                            {
                                                case "M16":
                                                    this.yd = 0;
                                                    break;
                                                case "M20":
                                                    this.yd = 1;
                                                    break;
                                                case "M22":
                                                    this.yd = 2;
                                                    break;
                                                case "M24":
                                                    this.yd = 3;
                                                    break;
                                                case "M27":
                                                    this.yd = 4;
                                                    break;
                                                case "M30":
                                                    this.yd = 5;
                                                    break;
                                            }
                                            break;
                                        case "B_Type":
                                            switch (xmlNodeInfoReader.ReadString())
                                            {
                                                case "喷砂(丸)":
                                                    this.ym = 0;
                                                    break;
                                                case "喷砂(丸)后涂无机富锌漆":
                                                    this.ym = 1;
                                                    break;
                                                case "喷砂(丸)后生赤锈":
                                                    this.ym = 2;
                                                    break;
                                                case "钢丝刷除浮锈或干净轧制表面":
                                                    this.ym = 3;
                                                    break;
                                            }
                                            break;
                                        case "B_Grade":
                                            // Any text other than "8.8", including an empty
                                            // element, is read as grade code 1.
                                            if (xmlNodeInfoReader.ReadString() == "8.8")
                                            {
                                                this.yx = 0;
                                            }
                                            else
                                            {
                                                this.yx = 1;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case "腹板高强螺栓信息": //腹板螺栓信息
                            //构造腹板螺栓信息解析reader
                            string sTipsInfo = xmlEnvDecReader.ReadOuterXml();
                            skipRead = true;
                            xmlTipsInfoReader = XmlReader.Create(new StringReader(sTipsInfo));
                            while (xmlTipsInfoReader.Read())
                            {
                                if (xmlTipsInfoReader.NodeType == XmlNodeType.Element)
                                {
                                    switch (xmlTipsInfoReader.Name)
                                    {
                                        case "B_Name":
                                            switch (xmlTipsInfoReader.ReadString())
                                            {
                                                case "M16":
                                                    this.fd = 0;
                                                    break;
                                                case "M20":
                                                    this.fd = 1;
                                                    break;
                                                case "M22":
                                                    this.fd = 2;
                                                    break;
                                                case "M24":
                                                    this.fd = 3;
                                                    break;
                                                case "M27":
                                                    this.fd = 4;
                                                    break;
                                                case "M30":
                                                    this.fd = 5;
                                                    break;
                                            }
                                            break;
                                        case "B_Type":
                                            switch (xmlTipsInfoReader.ReadString())
                                            {
                                                case "喷砂(丸)":
                                                    this.fm = 0;
                                                    break;
                                                case "喷砂(丸)后涂无机富锌漆":
                                                    this.fm = 1;
                                                    break;
                                                case "喷砂(丸)后生赤锈":
                                                    this.fm = 2;
                                                    break;
                                                case "钢丝刷除浮锈或干净轧制表面":
                                                    this.fm = 3;
                                                    break;
                                            }
                                            break;
                                        case "B_Grade":
                                            // As with the flange grade, anything other than "8.8"
                                            // becomes code 1.
                                            if (xmlTipsInfoReader.ReadString() == "8.8")
                                            {
                                                this.fx = 0;
                                            }
                                            else
                                            {
                                                this.fx = 1;
                                            }
                                            break;
                                    }
                                }
                            }
                            break;
                        case "材料信息": //材料信息
                            // Converts the 1-based mat_No back to an index, so "1" gives cl = 0.
                            // If the attribute is missing, the indexer returns null,
                            // Convert.ToInt32 gives 0, and cl becomes -1.
                            this.cl = Convert.ToInt32(xmlEnvDecReader["mat_No"]) - 1;
                            break;
                        case "V":  //工况-剪力
                            // V, M and N are matched by element name wherever they occur, not only
                            // inside the load element.
                            this.v = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "M":  //工况-弯矩
                            this.m = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                        case "H_C": //拼接处层高
                            // Millimetres back to metres, reversing xmlData; for example, 3600
                            // gives 3.6.
                            this.hc = Convert.ToDouble(xmlEnvDecReader.ReadString())/1000;
                            break;
                        case "N": //工况-轴力
                            this.zn = Convert.ToDouble(xmlEnvDecReader.ReadString());
                            break;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
