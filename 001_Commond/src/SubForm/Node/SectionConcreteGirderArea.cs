/*
 * Holds the inputs for checking a frame joint zone where steel H beams meet concrete columns with
 * embedded H sections, and converts them to and from an XML string. The parameterless constructor
 * fills typical defaults. xmlData writes the fields under one root element, and the string
 * constructor walks such XML back into the fields. The position code wz decides which parts are
 * written: one or two beams, and an upper column only for middle floors. Both directions offset
 * the material indices and scale the column height in the same way, so a round trip restores them.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using static Commond.MajorClass.steelStruc;
using Commond.MajorClass;

namespace Commond.SubForm.Node
{
    public class SectionConcreteGirderArea
    {
        /// <summary>
        /// Section sizes are in millimetres, matching the lenUnit attribute written in xmlData,
        /// while cg is kept a thousand times smaller and scaled on output. cl and hd are zero-based
        /// choices written as material numbers plus 1 and plus 4. wz is a position code from 0 to
        /// 5. Sk and Xk are 0 for the strong axis and any other value for the weak axis.
        /// </summary>
        public double cg, Yh, Yt, Yyb, Yyt, Lh, Lt, Lyb, Lyt, Szb, Szh, Sh, St, Syb, Syt
             , Xzb, Xzh, Xh, Xt, Xyb, Xyt;
        /// <summary>
        /// 矩型钢构节点区输入参数
        /// </summary>
        public int cl, hd, wz, Sk, Xk;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SectionConcreteGirderArea()
        {
            // The defaults describe a middle-floor interior column with two equal beams; only this
            // constructor sets them, so the XML constructor starts every field at zero.
            cl = 0;             //H型钢材料
            hd = 0;             //混凝土等级
            wz = 0;             //构件所在位置
            cg = 3;             //柱计算高度
            Yh = 250;           //一端H型钢梁H
            Yt = 8;             //一端H型钢梁腹板厚度
            Yyb = 200;          //一端H型钢梁翼板宽
            Yyt = 10;           //一端H型钢梁翼板厚
            Lh = 250;           //另一端H型钢梁H
            Lt = 8;             //另一端H型钢梁腹板厚度
            Lyb = 200;          //另一端H型钢梁翼板宽
            Lyt = 10;           //另一端H型钢梁翼板厚
            Szb = 450;          //上柱宽
            Szh = 450;          //上柱高
            Sh = 300;           //上柱H型钢H
            St = 8;             //上柱腹板厚度
            Syb = 250;          //上柱翼板宽
            Syt = 12;           //上柱翼板厚
            Sk = 0;             //上柱强弱轴
            Xzb = 450;          //下柱宽
            Xzh = 450;          //下柱高
            Xh = 300;           //下柱H型钢H
            Xt = 8;             //下柱腹板厚度
            Xyb = 250;          //下柱翼板宽
            Xyt = 12;           //下柱翼板厚
            Xk = 0;             //下柱强弱轴
        }

        /// <summary>
        /// 生成XML文件
        /// </summary>
        /// <returns></returns>
        public string xmlData()
        {
            string dat = null;
            // Indented UTF-8 output goes to an in-memory stream so the result can be returned as a
            // string.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream Mstream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(Mstream, settings);
            // Only the name from mas and the grade from mac are used below; cl + 1 and hd + 4 are
            // also the mat_No values, so cl = 0 writes "1" and hd = 0 writes "4".
            matF mas = new matF(cl + 1, Yt, 2);
            matClass mac = new matClass(hd + 4);
            writer.WriteStartElement("框架节点区验算");
            // A wz outside 0 to 5 matches no case, so the root gets no Type attribute and the
            // reader later leaves wz at zero.
            switch (wz)
            {
                case 0: writer.WriteAttributeString("Type", "中间层中间柱双梁"); break;
                case 1: writer.WriteAttributeString("Type", "中间层边柱双梁"); break;
                case 2: writer.WriteAttributeString("Type", "中间层边柱单梁"); break;
                case 3: writer.WriteAttributeString("Type", "顶层中间柱双梁"); break;
                case 4: writer.WriteAttributeString("Type", "顶层边柱双梁"); break;
                case 5: writer.WriteAttributeString("Type", "顶层边柱单梁"); break;
            }
            // cg is multiplied by 1000 for the millimetre attribute, so the default 3 becomes
            // "3000"; the reader divides by 1000 again.
            writer.WriteAttributeString("H", (cg * 1000).ToString());
            writer.WriteAttributeString("lenUnit", "mm");

            writer.WriteStartElement("H型钢梁信息");
            writer.WriteAttributeString("Type", "钢材");
            writer.WriteAttributeString("mat_No", (cl + 1).ToString());

            writer.WriteElementString("mat_Name", mas.Mat_name);

            writer.WriteStartElement("一端H型钢梁信息");
            writer.WriteElementString("H_L", Yh.ToString());
            writer.WriteElementString("T_L", Yt.ToString());
            writer.WriteElementString("Yb_L", Yyb.ToString());
            writer.WriteElementString("Yt_L", Yyt.ToString());
            writer.WriteEndElement();

            // The other-end beam is written only for the double-beam positions 0, 1, 3 and 4; the
            // single-beam positions 2 and 5 omit it.
            if (wz == 0 || wz == 1 || wz == 3 || wz == 4)
            {
                writer.WriteStartElement("另一端H型钢梁信息");
                writer.WriteElementString("H_R", Lh.ToString());
                writer.WriteElementString("T_R", Lt.ToString());
                writer.WriteElementString("Yb_R", Lyb.ToString());
                writer.WriteElementString("Yt_R", Lyt.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("柱信息");
            writer.WriteAttributeString("Type", "混凝土");
            writer.WriteAttributeString("mat_No", (hd + 4).ToString());
            writer.WriteElementString("mat_Grade", mac.Mat_grade);
            // Only middle-floor positions 0 to 2 have a column above the joint; top-floor
            // positions 3 to 5 write just the lower column.
            if (wz == 0 || wz == 1 || wz == 2)
            {
                writer.WriteStartElement("上柱信息");
                writer.WriteElementString("B_U", Szb.ToString());
                writer.WriteElementString("zH_U", Szh.ToString());
                writer.WriteElementString("H_U", Sh.ToString());
                writer.WriteElementString("T_U", St.ToString());
                writer.WriteElementString("Yb_U", Syb.ToString());
                writer.WriteElementString("Yt_U", Syt.ToString());
                if (Sk == 0)
                    writer.WriteElementString("Dir_U", "强轴");
                else
                    writer.WriteElementString("Dir_U", "弱轴");
                writer.WriteEndElement();
            }

            // The lower column is written for every position.
            writer.WriteStartElement("下柱信息");
            writer.WriteElementString("B_D", Xzb.ToString());
            writer.WriteElementString("zH_D", Xzh.ToString());
            writer.WriteElementString("H_D", Xh.ToString());
            writer.WriteElementString("T_D", Xt.ToString());
            writer.WriteElementString("Yb_D", Xyb.ToString());
            writer.WriteElementString("Yt_D", Xyt.ToString());
            if (Xk == 0)
                writer.WriteElementString("Dir_X", "强轴");
            else
                writer.WriteElementString("Dir_X", "弱轴");
            writer.WriteEndElement();

            // These two calls close the column group and then the root; the steel beam group was
            // closed earlier.
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Flush pushes the writer's buffered output into the stream, and the position must go
            // back to 0 before reading, or ReadToEnd would start at the end and return nothing.
            writer.Flush();
            Mstream.Position = 0;
            StreamReader sr = new StreamReader(Mstream);
            dat = sr.ReadToEnd();
            Mstream.Close();
            return dat;
        }

        /// <summary>
        /// 读取XML文件
        /// </summary>
        public SectionConcreteGirderArea(string xmlDat)
        {
            // This constructor does not call the parameterless one, so any value absent from the
            // XML stays zero: a single-beam or top-floor document leaves the other-end beam or
            // upper-column fields at 0, not at the defaults.
            XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
            // Each element is matched by its name alone, wherever it sits in the tree, so element
            // order does not affect the result.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element: //节点
                        switch (reader.Name)
                        {
                            case "框架节点区验算":
                                // An unrecognised Type text leaves wz at 0.
                                switch (reader["Type"])
                                { 
                                    case "中间层中间柱双梁": wz = 0; break;
                                    case "中间层边柱双梁": wz = 1; break;
                                    case "中间层边柱单梁": wz = 2; break;
                                    case "顶层中间柱双梁": wz = 3; break;
                                    case "顶层边柱双梁": wz = 4; break;
                                    case "顶层边柱单梁": wz = 5; break;
                                }
                                cg = Convert.ToDouble(reader["H"]) / 1000;
                                break;
                            // Subtracting 1 and 4 undoes the offsets added in xmlData; for
                            // example, mat_No "4" on the column group gives hd = 0.
                            case "H型钢梁信息": cl = Convert.ToInt32(reader["mat_No"]) - 1; break;
                            case "柱信息": hd = Convert.ToInt32(reader["mat_No"]) - 4; break;
                            case "H_L": Yh = Convert.ToDouble(reader.ReadString()); break;
                            case "T_L": Yt = Convert.ToDouble(reader.ReadString()); break;
                            case "Yb_L": Yyb = Convert.ToDouble(reader.ReadString()); break;
                            case "Yt_L": Yyt = Convert.ToDouble(reader.ReadString()); break;
                            case "H_R": Lh = Convert.ToDouble(reader.ReadString()); break;
                            case "T_R": Lt = Convert.ToDouble(reader.ReadString()); break;
                            case "Yb_R": Lyb = Convert.ToDouble(reader.ReadString()); break;
                            case "Yt_R": Lyt = Convert.ToDouble(reader.ReadString()); break;
                            case "B_U": Szb = Convert.ToDouble(reader.ReadString()); break;
                            case "zH_U": Szh = Convert.ToDouble(reader.ReadString()); break;
                            case "H_U": Sh = Convert.ToDouble(reader.ReadString()); break;
                            case "T_U": St = Convert.ToDouble(reader.ReadString()); break;
                            case "Yb_U": Syb = Convert.ToDouble(reader.ReadString()); break;
                            case "Yt_U": Syt = Convert.ToDouble(reader.ReadString()); break;
                            // Only the exact text 强轴 maps to 0; any other text, including an empty
                            // element, selects the weak axis 1.
                            case "Dir_U": if (reader.ReadString() == "强轴") Sk = 0; else Sk = 1; break;
                            case "B_D": Xzb = Convert.ToDouble(reader.ReadString()); break;
                            case "zH_D": Xzh = Convert.ToDouble(reader.ReadString()); break;
                            case "H_D": Xh = Convert.ToDouble(reader.ReadString()); break;
                            case "T_D": Xt = Convert.ToDouble(reader.ReadString()); break;
                            case "Yb_D": Xyb = Convert.ToDouble(reader.ReadString()); break;
                            case "Yt_D": Xyt = Convert.ToDouble(reader.ReadString()); break;
                            // The lower-column axis is accepted under either name; xmlData writes
                            // Dir_X.
                            case "Dir_D":
                            case "Dir_X": if (reader.ReadString() == "强轴") Xk = 0; else Xk = 1; break;
                        }
                        break;
                }
            }
        }
    }
}
