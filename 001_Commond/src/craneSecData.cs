/*
 * Stores the dimensions, span and an optional pair of variable-section values for a cross-section,
 * each behind a plain get/set property, and round-trips them through one XML element. writeFile
 * emits 吊车梁截面信息 with a sec_Var attribute of 是 or 否, and adds Dh and Dl only for a variable
 * section. readFile sets sec_Var from that attribute and copies each recognized child into its
 * field. The copy constructor duplicates all fourteen fields, and the parameterless one fills a
 * constant-section default.
 */
using System;
using System.Xml;
using System.IO;

/// <summary>
/// 吊车梁断面信息
/// </summary>
[Serializable]
public class craneSecData
    {
        /// <summary>
        /// The fields are reached only through the properties below, which store and return values
        /// unchanged with no range checks.
        /// </summary>
        private double sec_H;//梁截面高度
        private double sec_Tw;
        private double sec_B1;
        private double sec_Tf1;
        private double sec_B2;
        private double sec_Tf2;
        private double sec_d1;
        private double sec_e1;
        private double sec_d2;
        private double sec_e2;
        private double sec_S;//吊车梁跨度
        /// <summary>
        /// Only 1 counts as variable; writeFile treats any other value, such as 2 or -1, as
        /// constant.
        /// </summary>
        private int sec_Var;//0-截面不变，1-变
        private double sec_Dh;
        private double sec_Dl;
        //不变截面
        public craneSecData()
        {
            // The defaults describe a constant section, so Dh and Dl hold values that writeFile
            // leaves out until sec_Var becomes 1.
            this.sec_H = 500;
            this.sec_Tw = 10;
            this.sec_B1 = 350;
            this.sec_Tf1 = 14;
            this.sec_B2 = 250;
            this.sec_Tf2 = 12;
            this.sec_d1 = 14;
            this.sec_e1 = 80;
            this.sec_d2 = 0;
            this.sec_e2 = 0;
            this.sec_S = 1000;
            this.sec_Var = 0;
            this.sec_Dh = 500;
            this.sec_Dl = 0;
        }
        /// <summary>
        /// Every field is a value type, so the copy is fully independent of other; a null other
        /// throws NullReferenceException on the first read.
        /// </summary>
        public craneSecData(craneSecData other)
        {
            this.sec_H = other.sec_H;
            this.sec_Tw = other.sec_Tw;
            this.sec_B1 = other.sec_B1;
            this.sec_Tf1 = other.sec_Tf1;
            this.sec_B2 = other.sec_B2;
            this.sec_Tf2 = other.sec_Tf2;
            this.sec_d1 = other.sec_d1;
            this.sec_e1 = other.sec_e1;
            this.sec_d2 = other.sec_d2;
            this.sec_e2 = other.sec_e2;
            this.sec_S = other.sec_S;
            this.sec_Var = other.sec_Var;
            this.sec_Dh = other.sec_Dh;
            this.sec_Dl = other.sec_Dl;
        }

        #region 数据存取函数
        public double Sec_H
        {
            get { return this.sec_H; }
            set { this.sec_H = value; }
        }
        public double Sec_Tw
        {
            get { return this.sec_Tw; }
            set { this.sec_Tw = value; }
        }
        public double Sec_B1
        {
            get { return this.sec_B1; }
            set { this.sec_B1 = value; }
        }
        public double Sec_Tf1
        {
            get { return this.sec_Tf1; }
            set { this.sec_Tf1 = value; }
        }
        public double Sec_B2
        {
            get { return this.sec_B2; }
            set { this.sec_B2 = value; }
        }
        public double Sec_Tf2
        {
            get { return this.sec_Tf2; }
            set { this.sec_Tf2 = value; }
        }
        public double Sec_d1
        {
            get { return this.sec_d1; }
            set { this.sec_d1= value; }
        }
        public double Sec_e1
        {
            get { return this.sec_e1; }
            set { this.sec_e1 = value; }
        }
        public double Sec_d2
        {
            get { return this.sec_d2; }
            set { this.sec_d2 = value; }
        }
        public double Sec_e2
        {
            get { return this.sec_e2; }
            set { this.sec_e2 = value; }
        }
        public double Sec_S
        {
            get { return this.sec_S; }
            set { this.sec_S = value; }
        }
        public int Sec_Var
        {
            get { return this.sec_Var; }
            set { this.sec_Var = value; }
        }
        public double Sec_Dh
        {
            get { return this.sec_Dh; }
            set { this.sec_Dh = value; }
        }
        public double Sec_Dl
        {
            get { return this.sec_Dl; }
            set { this.sec_Dl = value; }
        }
        #endregion

        //读取Xml文件信息
        public void readFile(string csecXml)
        {
            // Only elements that are present get assigned. XML for a constant section has no Dh or
            // Dl, so reading it keeps this object's current Dh and Dl.
            XmlReader xmlReader = XmlReader.Create(new StringReader(csecXml));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case "吊车梁截面信息":
                            // Any other attribute value, or a missing attribute, gives 0; for
                            // example, sec_Var 2 is written as 否 and reads back as 0.
                            if (xmlReader["sec_Var"] == "是")
                                this.sec_Var = 1;
                            else
                                this.sec_Var = 0;
                            // This case does not consume content, so the following Read steps into
                            // the root element's children.
                            break;
                        // Element names drop the sec_ prefix and must match writeFile, e.g.
                        // sec_Tf1 travels as Tf1; an empty or non-numeric value throws
                        // FormatException.
                        case "H":
                            this.sec_H = Convert.ToDouble(xmlReader.ReadString());
                             break;
                        case "Tw":
                             this.sec_Tw = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "B1":
                            this.sec_B1 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Tf1":
                            this.sec_Tf1 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "B2":
                            this.sec_B2 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Tf2":
                            this.sec_Tf2 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "d1":
                            this.sec_d1= Convert.ToDouble(xmlReader.ReadString());
                             break;
                        case "e1":
                            this.sec_e1 = Convert.ToDouble(xmlReader.ReadString());
                             break;
                        case "d2":
                            this.sec_d2 = Convert.ToDouble(xmlReader.ReadString());
                             break;
                        case "e2":
                            this.sec_e2 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "S":
                            this.sec_S = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Dh":
                            this.sec_Dh = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Dl":
                            this.sec_Dl = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        //保存Xml文件
        public void writeFile(ref XmlWriter writer)
        {
            // Both attributes are written before any child element, because XmlWriter accepts
            // attributes only while the start tag is still open.
            writer.WriteStartElement("吊车梁截面信息");
            if (this.sec_Var == 1)
                writer.WriteAttributeString("sec_Var", "是");
            else
                 writer.WriteAttributeString("sec_Var", "否");
            writer.WriteAttributeString("lenUnit", "mm");
            writer.WriteElementString("H", this.sec_H.ToString());
            writer.WriteElementString("Tw", this.sec_Tw.ToString());
            writer.WriteElementString("B1", this.sec_B1.ToString());
            writer.WriteElementString("Tf1", this.sec_Tf1.ToString());
            writer.WriteElementString("B2", this.sec_B2.ToString());
            writer.WriteElementString("Tf2", this.sec_Tf2.ToString());
            writer.WriteElementString("d1", this.sec_d1.ToString());
            writer.WriteElementString("e1", this.sec_e1.ToString());
            writer.WriteElementString("d2", this.sec_d2.ToString());
            writer.WriteElementString("e2", this.sec_e2.ToString());
            writer.WriteElementString("S", this.sec_S.ToString());
            // For example, sec_Var 0 with sec_Dh 600 writes no Dh, and loading that output into an
            // object whose sec_Dh is 500 leaves it at 500.
            if (this.sec_Var == 1)
            {
                writer.WriteElementString("Dh", this.sec_Dh.ToString());
                writer.WriteElementString("Dl", this.sec_Dl.ToString());
            }
            writer.WriteEndElement();
        }
    }
