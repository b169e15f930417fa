/*
 * Holds the inputs of a stepped-column effective length calculation as public fields, and turns
 * them into an indented UTF-8 XML string and back. The parameterless constructor sets the starting
 * values. xmlData writes a root element whose attributes carry the step type, reduction and
 * connection as Chinese labels, then one block for each column part whose section is set, then a
 * reduction block when isD is 1. The string constructor walks the same layout, maps each label
 * back to a 0/1 code and passes each section subtree to SecData's string constructor. Integer
 * fields act as two-way switches: 0 picks the first label and any other value the second, so after
 * a round trip any nonzero code comes back as 1.
 */
using System;
using static Commond.MajorClass.section;
using System.IO;
using System.Xml;


namespace Commond.SubForm.Other {
    /// <summary>
    /// 阶形柱计算长度系数相关数据封装类
    /// 此类主要用于封装计算对话框中的数据，主要用于项目文件导入导出操作
    /// </summary>
    public class stepCData {
        public double hU; //上柱高度
        public double hD; //下柱高度
        public double hM; //中柱高度
        public double nU; //上柱系数
        public double nD; //下柱系数
        public double nM; //中柱系数
        public double iU; //上柱截面惯性矩
        public double i_D; //下柱截面惯性矩
        public double iM; //中柱截面惯性矩
        /// <summary>
        /// Each dir field is saved as 强轴 when it is 0 and as 弱轴 otherwise; on load, any text other
        /// than 强轴 gives 1.
        /// </summary>
        public int dirU; //上柱轴线方向
        public int dirD; //下柱轴线方向
        public int dirM; //中柱轴线方向
        /// <summary>
        /// 0 is written as 单阶柱 and any other value as 两阶柱, which loads back as 1.
        /// </summary>
        public int typ; //阶级类型
        public int con; //柱脚铰接条件
        /// <summary>
        /// Only the value 0 is written as 否, but the reduction block holding spN, cN, ro and su is
        /// written only when isD is exactly 1.
        /// </summary>
        public int isD; //是否进行折减
        /// <summary>
        /// spN, cN, ro and su appear only inside the reduction block, each as its first label when
        /// 0 and its second label otherwise.
        /// </summary>
        public int spN; //厂房单跨多跨
        public int cN; //柱列根数
        public int ro; //屋面类型
        public int su; //有无纵向支撑
        /// <summary>
        /// A null section drops that column part's whole block from the XML, so its height,
        /// coefficient, inertia and direction are not saved either.
        /// </summary>
        public SecData secU; //上柱截面信息
        public SecData secD; //下柱截面信息
        public SecData secM; //中柱截面信息

        /// <summary>
        /// Starting values for a new calculation; the string constructor does not call this one.
        /// </summary>
        public stepCData() {
            //上柱高度
            hU = 5;
            //下柱高度
            hD = 6;
            //中柱高度
            hM = 5;
            //上柱系数
            nU = 10;
            //下柱系数
            nD = 10;
            //中柱系数
            nM = 10;
            //上柱截面惯性矩
            iU = 0;
            //下柱截面惯性矩
            i_D = 0;
            //中柱截面惯性矩
            iM = 0;
            //阶级类型
            typ = 0;
            //柱脚铰接条件
            con = 0;
            //上柱轴线方向
            dirU = 0;
            //下柱轴线方向
            dirD = 0;
            //中柱轴线方向
            dirM = 0;
            //是否进行折减
            isD = 1;
            //厂房单跨多跨
            spN = 0;
            //柱列根数
            cN = 0;
            //屋面类型
            ro = 0;
            //有无纵向支撑
            su = 1;
            //上柱截面信息
            secU = null;
            //下柱截面信息
            secD = null;
            //中柱截面信息
            secM = null;
        }

        /// <summary>
        /// 打包为xml数据格式
        /// </summary>
        public String xmlData() {
            String xml = null;
            // Encoding.UTF8 puts a byte order mark in front of the bytes, and the StreamReader
            // below detects it and skips it when turning the bytes back into text.
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            xmlSettings.Encoding = System.Text.Encoding.UTF8;
            MemoryStream xmlStream = new MemoryStream();
            XmlWriter xmlWriter = XmlWriter.Create(xmlStream, xmlSettings);
            // The root element's attributes must all be written before its first child element
            // starts.
            xmlWriter.WriteStartElement("阶形柱计算长度系数");
            if (typ == 0) {
                xmlWriter.WriteAttributeString("Type", "单阶柱");
            }
            else {
                xmlWriter.WriteAttributeString("Type", "两阶柱");
            }
            // The label pair used for con depends on isD: with isD 0 the pair is 与横梁铰接/与横梁刚接,
            // otherwise 上端自由/上端不能转动. The loader maps both pairs to 0 and 1, so con survives a
            // round trip either way.
            if (isD == 0) {
                xmlWriter.WriteAttributeString("Deduction", "否");
                if (con == 0) {
                    xmlWriter.WriteAttributeString("Conection", "与横梁铰接");
                }
                else {
                    xmlWriter.WriteAttributeString("Conection", "与横梁刚接");
                }
            }
            else {
                xmlWriter.WriteAttributeString("Deduction", "是");
                if (con == 0) {
                    xmlWriter.WriteAttributeString("Conection", "上端自由");
                }
                else {
                    xmlWriter.WriteAttributeString("Conection", "上端不能转动");
                }
            }
            // The unit attributes are fixed text; no value is converted to them, and the loader
            // does not read them.
            xmlWriter.WriteAttributeString("lenUnit", "m");
            xmlWriter.WriteAttributeString("forceUnit", "kN");
            // Each column part writes h, n, i and dir as child elements, then nests the section
            // inside its own wrapper element. The section is written by SecData.xmlData through
            // the same writer, so its output lands in this stream.
            if (secU != null) {
                xmlWriter.WriteStartElement("上柱信息");
                xmlWriter.WriteElementString("h", this.hU.ToString());
                xmlWriter.WriteElementString("n", this.nU.ToString());
                xmlWriter.WriteElementString("i", this.iU.ToString());
                if(dirU == 0) {
                    xmlWriter.WriteElementString("dir", "强轴");
                }
                else {
                    xmlWriter.WriteElementString("dir", "弱轴");
                }
                xmlWriter.WriteStartElement("上柱截面信息");
                this.secU.xmlData(ref xmlWriter);
                // The first end element closes the section wrapper and the second closes the
                // column block; they must pair with the two start elements above.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            if (secD != null) {
                xmlWriter.WriteStartElement("下柱信息");
                xmlWriter.WriteElementString("h", this.hD.ToString());
                xmlWriter.WriteElementString("n", this.nD.ToString());
                xmlWriter.WriteElementString("i", this.i_D.ToString());
                if(dirD == 0) {
                    xmlWriter.WriteElementString("dir", "强轴");
                }
                else {
                    xmlWriter.WriteElementString("dir", "弱轴");
                }
                xmlWriter.WriteStartElement("下柱截面信息");
                this.secD.xmlData(ref xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            // The blocks are written upper, lower, middle, which is the order in which the loader
            // checks for them.
            if (secM != null) {
                xmlWriter.WriteStartElement("中柱信息");
                xmlWriter.WriteElementString("h", this.hM.ToString());
                xmlWriter.WriteElementString("n", this.nM.ToString());
                xmlWriter.WriteElementString("i", this.iM.ToString());
                if(dirM == 0) {
                    xmlWriter.WriteElementString("dir", "强轴");
                }
                else {
                    xmlWriter.WriteElementString("dir", "弱轴");
                }
                xmlWriter.WriteStartElement("中柱截面信息");
                this.secM.xmlData(ref xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            if (isD == 1) {
                xmlWriter.WriteStartElement("折减相关信息");
                if (spN == 0) {
                    xmlWriter.WriteElementString("span_Count", "单跨");
                }
                else {
                    xmlWriter.WriteElementString("span_Count", "多跨");
                }
                if (cN == 0) {
                    // The writer escapes the < in this text, and the reader unescapes it, so the
                    // comparison on load sees <=6 again.
                    xmlWriter.WriteElementString("colum_Count", "<=6");
                }
                else {
                    xmlWriter.WriteElementString("colum_Count", ">6");
                }
                if (ro == 0) {
                    xmlWriter.WriteElementString("roof_Type", "轻型屋面");
                }
                else {
                    xmlWriter.WriteElementString("roof_Type", "大型屋面板");
                }
                if (su == 0) {
                    xmlWriter.WriteElementString("support", "无");
                }
                else {
                    xmlWriter.WriteElementString("support", "有");
                }
                xmlWriter.WriteEndElement();
            }
            // This closes the root element; the writer is not closed afterwards, so the Flush
            // below is what pushes the text into the stream.
            xmlWriter.WriteEndElement();
            // Without Flush, output buffered in the writer could still be missing from the
            // MemoryStream when it is read.
            xmlWriter.Flush();
            // Writing leaves the position at the end; without rewinding, ReadToEnd would return an
            // empty string.
            xmlStream.Position = 0;
            StreamReader reader = new StreamReader(xmlStream);
            xml = reader.ReadToEnd();
            xmlStream.Close();
            return xml;
        }

        /// <summary>
        /// 从xml字符串生成数据
        /// </summary>
        /// <param name="xmlData">xml字符串数据</param>
        public stepCData(String xmlData) {
            // Because this constructor does not chain to the parameterless one, anything missing
            // from the input keeps its type default. For example, XML with no Deduction attribute
            // and no reduction block gives isD 0 and su 0 rather than 1, and hU 0 rather than 5.
            StringReader textReader = new StringReader(xmlData);
            XmlReader reader = XmlReader.Create(textReader);
            // This is a single forward pass. Each check below recognises one element name that
            // xmlData writes, and any other element is stepped over or into.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.IsStartElement()) {
                        if (reader.Name == "阶形柱计算长度系数") {
                            string v_Type;
                            // A Type label that matches neither case leaves typ unchanged; the
                            // same holds for Deduction and Conection.
                            if ((v_Type = reader["Type"]) != null) {
                                switch (v_Type) {
                                    case "单阶柱":
                                        this.typ = 0;
                                        break;
                                    case "两阶柱":
                                        this.typ = 1;
                                        break;
                                }
                            }
                            string v_Deduction;
                            if ((v_Deduction = reader["Deduction"]) != null) {
                                switch (v_Deduction) {
                                    case "是":
                                        this.isD = 1;
                                        break;
                                    case "否":
                                        this.isD = 0;
                                        break;
                                }
                            }
                            string v_Conection;
                            // Both label pairs lead to the same 0/1 codes, so the result does not
                            // depend on the Deduction value read just above.
                            if ((v_Conection = reader["Conection"]) != null) {
                                switch (v_Conection) {
                                    case "与横梁铰接":
                                        this.con = 0;
                                        break;
                                    case "与横梁刚接":
                                        this.con = 1;
                                        break;
                                    case "上端自由":
                                        this.con = 0;
                                        break;
                                    case "上端不能转动":
                                        this.con = 1;
                                        break;
                                }
                            }
                        }


                        if (reader.Name == "上柱信息") {
                            // ReadOuterXml copies the whole column block as a string and moves the
                            // outer reader past it. Because of this, the block's children and
                            // everything inside the section are never seen by the outer loop; a
                            // separate reader walks the copy instead.
                            String upInfoElement = reader.ReadOuterXml();
                            XmlReader ireader = XmlReader.Create(new StringReader(upInfoElement));
                            // The block's own start element is the first element this reader
                            // meets, and it matches no case.
                            while (ireader.Read()) {
                                if (ireader.NodeType == XmlNodeType.Element) {
                                    string iv_Name;
                                    if ((iv_Name = ireader.Name) != null) {
                                        switch (iv_Name) {
                                            case "h":
                                                this.hU = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "n":
                                                this.nU = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "i":
                                                this.iU = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "dir":
                                                // Any text other than 强轴, including empty text, sets
                                                // the axis code to 1.
                                                if (ireader.ReadString() == "强轴") {
                                                    this.dirU = 0;
                                                }
                                                else {
                                                    this.dirU = 1;
                                                }
                                                break;
                                            case "上柱截面信息":
                                                // Taking the section wrapper with ReadOuterXml hands
                                                // its full content to SecData, and it also keeps the
                                                // section's inner elements away from this switch.
                                                String upSecElement = ireader.ReadOuterXml();
                                                this.secU = new SecData(upSecElement);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // After the ReadOuterXml above, the outer reader already sits on the next
                        // node, and these later checks in the same pass can still match it. This
                        // is why the checks follow the write order.
                        if (reader.Name == "下柱信息") {
                            String downInfoElement = reader.ReadOuterXml();
                            XmlReader ireader = XmlReader.Create(new StringReader(downInfoElement));
                            while (ireader.Read()) {
                                if (ireader.NodeType == XmlNodeType.Element) {
                                    string iv_Name;
                                    if ((iv_Name = ireader.Name) != null) {
                                        switch (iv_Name) {
                                            case "h":
                                                this.hD = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "n":
                                                this.nD = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "i":
                                                this.i_D = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "dir":
                                                if (ireader.ReadString() == "强轴") {
                                                    this.dirD = 0;
                                                }
                                                else {
                                                    this.dirD = 1;
                                                }
                                                break;
                                            case "下柱截面信息":
                                                String downSecElement = ireader.ReadOuterXml();
                                                this.secD = new SecData(downSecElement);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // The middle column is handled in the same way as the upper and lower
                        // ones, filling hM, nM, iM, dirM and secM.
                        if (reader.Name == "中柱信息") {
                            String medInfoElement = reader.ReadOuterXml();
                            XmlReader ireader = XmlReader.Create(new StringReader(medInfoElement));
                            while (ireader.Read()) {
                                if (ireader.NodeType == XmlNodeType.Element) {
                                    string iv_Name;
                                    if ((iv_Name = ireader.Name) != null) {
                                        switch (iv_Name) {
                                            case "h":
                                                this.hM = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "n":
                                                this.nM = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "i":
                                                this.iM = Convert.ToDouble(ireader.ReadString());
                                                break;
                                            case "dir":
                                                if (ireader.ReadString() == "强轴") {
                                                    this.dirM = 0;
                                                }
                                                else {
                                                    this.dirM = 1;
                                                }
                                                break;
                                            case "中柱截面信息":
                                                String medSecElement = ireader.ReadOuterXml();
                                                this.secM = new SecData(medSecElement);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // The reduction wrapper element matches no check, so the outer reader
                        // steps into it and meets these four children directly.
                        if (reader.Name == "span_Count") {
                            // Only the exact text 单跨 gives 0; any other text, including empty,
                            // gives 1. The same rule applies to the three checks that follow.
                            if (reader.ReadString() == "单跨") {
                                this.spN = 0;
                            }
                            else {
                                this.spN = 1;
                            }
                        }
                        if (reader.Name == "colum_Count") {
                            if (reader.ReadString() == "<=6") {
                                this.cN = 0;
                            }
                            else {
                                this.cN = 1;
                            }
                        }
                        if (reader.Name == "roof_Type") {
                            if (reader.ReadString() == "轻型屋面") {
                                this.ro = 0;
                            }
                            else {
                                this.ro = 1;
                            }
                        }
                        // support is the last element xmlData writes, so the constructor returns
                        // as soon as it has been read and ignores anything after it. Without a
                        // support element, the loop runs to the end of the input.
                        if (reader.Name == "support") {
                            if (reader.ReadString() == "无") {
                                this.su = 0;
                            }
                            else {
                                this.su = 1;
                            }
                            return;
                        }
                    }
                }
            }
        }
    }
}
