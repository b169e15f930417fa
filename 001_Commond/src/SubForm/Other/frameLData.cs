/*
 * Holds a frame column's inputs and writes them as one XML string. xmlData turns the type,
 * direction and end choice into text and writes the end stiffness sums of the upper and lower beam
 * lists. It then nests the column section and both beam lists as child elements. sec must be set
 * before xmlData is called.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using static Commond.MajorClass.section;
using Commond.MajorClass.Other;

namespace Commond.SubForm.Other
{
    /// <summary>
    /// 框架柱计算长度系数的输入，写出MajorClass.Other.frameLData读取的xml。
    /// 梁线刚度和按柱端梁列表计算：无侧移用EIL1，有侧移用EIL2(GB50017附录D)。
    /// </summary>
    public class frameLData
    {
        public double H;        //柱高(m)
        public int typ;         //0无侧移 1有侧移
        public int dir;         //0强轴 1弱轴
        public int down;        //0中间层柱 1与基础铰接 2与基础刚接 3平板支座
        public SecData sec;     //柱截面
        public beamList beamU = new beamList();   //柱上端梁
        public beamList beamD = new beamList();   //柱下端梁

        public frameLData()
        {
            H = 4;
            typ = 1;
            dir = 0;
            down = 0;
        }

        public string xmlData()
        {
            // Indexed by down, so down must be 0 to 3; any other value throws
            // IndexOutOfRangeException.
            string[] downs = { "中间层柱", "与基础铰接", "与基础刚接", "平板支座" };
            XmlWriterSettings set = new XmlWriterSettings();
            set.Indent = true;
            set.Encoding = Encoding.UTF8;
            MemoryStream ms = new MemoryStream();
            XmlWriter w = XmlWriter.Create(ms, set);
            w.WriteStartElement("框架柱计算长度系数信息");
            // Only 0 means no-sway; any other typ value is written as sway and selects EIL2 below.
            w.WriteAttributeString("Type", typ == 0 ? "无侧移" : "有侧移");
            w.WriteAttributeString("col_Direction", dir == 0 ? "强轴" : "弱轴");
            w.WriteAttributeString("lenUnit", "m");
            w.WriteElementString("col_Height", H.ToString());
            w.WriteElementString("end_Type", downs[down]);
            w.WriteElementString("EIu", (typ == 0 ? beamU.EIL1() : beamU.EIL2()).ToString());
            w.WriteElementString("EId", (typ == 0 ? beamD.EIL1() : beamD.EIL2()).ToString());
            w.WriteStartElement("框架柱截面信息");
            sec.xmlData(ref w);
            w.WriteEndElement();
            w.WriteStartElement("柱上端梁截面库信息");
            beamU.wri_File(ref w);
            w.WriteEndElement();
            w.WriteStartElement("柱下端梁截面库信息");
            beamD.wri_File(ref w);
            w.WriteEndElement();
            w.WriteEndElement();
            // Flush pushes the buffered XML into the stream. The position is then reset to 0 so
            // the reader starts at the beginning.
            w.Flush();
            ms.Position = 0;
            string xml = new StreamReader(ms).ReadToEnd();
            ms.Close();
            return xml;
        }
    }
}
