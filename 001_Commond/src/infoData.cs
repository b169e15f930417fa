/*
 * Holds one crane's name, grade and type codes, wheel count and a set of numeric values behind
 * plain properties, and reads or writes them as XML. Grade and type are kept as integer codes; the
 * two *_Name getters and both XML methods translate codes 0 to 3 and 0 to 4 into fixed labels and
 * back. writeFile names its element 吊车1信息 or 吊车2信息 from its n argument and puts the grade and type
 * labels in attributes. readFile accepts either name and fills fields from the children. Span is
 * the only scaled value: the file holds 1000 times crane_L.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

public class infoData
    {
        private string crane_Name;//吊车名称
        private double crane_L;//吊车跨度
        private double crane_G;//额定起重量
        private int crane_Grade;//工作级别
        /// <summary>
        /// Caches the label that the Crane_Grade_Name getter last computed or the setter last
        /// stored.
        /// </summary>
        private string crane_Grade_Name;
        private int crane_Type;//吊车类型
        private string crane_Type_Name;
        private int crane_n;//_轮数
        private double crane_Pmax;//最大轮压
        private double crane_Pmin;//最小轮压
        private double crane_g0;//自重
        private double crane_h;//吊车体高
        private double crane_BB;//吊车宽
        private double crane_W;//吊车总重
        private double crane_W0;//小车重
        private double crane_W1;//钢轨重

        /// <summary>
        /// Leaves every field at its default, including a null crane_Name that writeFile cannot
        /// handle until Crane_Name is set.
        /// </summary>
        public infoData()
        {
        }
        /// <summary>
        /// The two cached name strings are not copied; the copy's name getters rebuild them from
        /// the copied codes whenever a code is in range.
        /// </summary>
        public infoData(infoData other)
        {
            this.crane_Name = other.crane_Name;
            this.crane_L = other.crane_L;
            this.crane_G = other.crane_G;
            this.crane_Grade = other.crane_Grade;
            this.crane_Type = other.crane_Type;
            this.crane_n = other.crane_n;
            this.crane_Pmax = other.crane_Pmax;
            this.crane_Pmin = other.crane_Pmin;
            this.crane_g0 = other.crane_g0;
            this.crane_h = other.crane_h;
            this.crane_BB = other.crane_BB;
            this.crane_W = other.crane_W;
            this.crane_W0 = other.crane_W0;
            this.crane_W1 = other.crane_W1;
        }

        public string Crane_Name
        {
            get { return crane_Name; }
            set { crane_Name = value; }
        }
        public double Crane_L
        {
            get { return crane_L; }
            set { crane_L = value;}
        }
        public double Crane_G
        {
            get { return crane_G; }
            set { crane_G = value; }
        }
        public int Crane_Grade
        {
            get { return crane_Grade; }
            set { crane_Grade = value; }
        }
        /// <summary>
        /// The getter recomputes the label from crane_Grade, and codes 0 to 3 overwrite the cache.
        /// A value put in through the setter therefore survives only while the code is outside that
        /// range. For example, grade 2 returns A6,A7 even right after Crane_Grade_Name was set to
        /// something else.
        /// </summary>
        public string Crane_Grade_Name
        {
            get
            {
                switch (this.crane_Grade)
                {
                    case 0:
                        this.crane_Grade_Name = "A1~A3";
                        break;
                    case 1:
                        this.crane_Grade_Name = "A4,A5";
                        break;
                    case 2:
                        this.crane_Grade_Name = "A6,A7";
                        break;
                    case 3:
                        this.crane_Grade_Name = "A8";
                        break;
                }
                return this.crane_Grade_Name;
            }
            set { this.crane_Grade_Name = value; }
        }
        public int Crane_Type
        {
            get { return crane_Type; }
            set { crane_Type = value; }
        }
        /// <summary>
        /// Same rule for types: codes 0 to 4 map to fixed labels and overwrite the cache, and any
        /// other code returns the last stored value, which is null on a new object.
        /// </summary>
        public string Crane_Type_Name
        {
            get {
                switch (this.crane_Type)
                {
                    case 0:
                        this.crane_Type_Name = "手动单梁";
                        break;
                    case 1:
                        this.crane_Type_Name = "电动单梁";
                        break;
                    case 2:
                        this.crane_Type_Name = "软钩";
                        break;
                    case 3:
                        this.crane_Type_Name = "抓斗,磁盘";
                        break;
                    case 4:
                        this.crane_Type_Name = "硬钩";
                        break;
                }
                return this.crane_Type_Name;
            }
            set { this.crane_Type_Name = value; }
        }
        public int Crane_n
        {
            get { return crane_n; }
            set { crane_n = value; }
        }
        public double Crane_Pmax
        {
            get { return crane_Pmax; }
            set { crane_Pmax = value; }
        }
        public double Crane_Pmin
        {
            get { return crane_Pmin; }
            set { crane_Pmin = value; }
        }
        public double Crane_g0
        {
            get { return crane_g0; }
            set { crane_g0 = value; }
        }
        public double Crane_h
        {
            get { return crane_h; }
            set { crane_h = value; }
        }
        public double Crane_BB
        {
            get { return crane_BB; }
            set { crane_BB = value; }
        }
        public double Crane_W
        {
            get { return crane_W; }
            set { crane_W = value; }
        }
        public double Crane_W0
        {
            get { return crane_W0; }
            set { crane_W0 = value; }
        }
        public double Crane_W1
        {
            get { return crane_W1; }
            set { crane_W1 = value; }
        }

        //读取Xml文件信息
        public void readFile(string cdataXml)
        {
            // Every matching element in cdataXml is applied in document order. A string holding
            // both crane elements therefore leaves this object with the second crane's values
            // wherever both supply them, and fields not mentioned keep their values.
            XmlReader xmlReader = XmlReader.Create(new StringReader(cdataXml));
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        // Both crane element names are handled the same way; only their attributes
                        // are read here, and the loop then moves into their children.
                        case "吊车1信息":
                            // Indexing by attribute name gives null when Grade is missing, and a
                            // null or unknown label falls to default, leaving crane_Grade
                            // unchanged.
                            switch (xmlReader["Grade"])
                            {
                                case "A1~A3":
                                    crane_Grade = 0;
                                    break;
                                case "A4,A5":
                                    crane_Grade = 1;
                                    break;
                                case "A6,A7":
                                    crane_Grade = 2;
                                    break;
                                case "A8":
                                    crane_Grade = 3;
                                    break;
                                default:
                                    break;
                            }
                            // The Type labels mirror those in Crane_Type_Name and writeFile; they
                            // must match exactly, punctuation included, to be recognized.
                            switch (xmlReader["Type"])
                            {
                                case "手动单梁":
                                    crane_Type = 0;
                                    break;
                                case "电动单梁":
                                    crane_Type = 1;
                                    break;
                                case "软钩":
                                    crane_Type = 2;
                                    break;
                                case "抓斗,磁盘":
                                    crane_Type = 3;
                                    break;
                                case "硬钩":
                                    crane_Type = 4;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "吊车2信息":
                            switch (xmlReader["Grade"])
                            {
                                case "A1~A3":
                                    crane_Grade = 0;
                                    break;
                                case "A4,A5":
                                    crane_Grade = 1;
                                    break;
                                case "A6,A7":
                                    crane_Grade = 2;
                                    break;
                                case "A8":
                                    crane_Grade = 3;
                                    break;
                                default:
                                    break;
                            }
                            switch (xmlReader["Type"])
                            {
                                case "手动单梁":
                                    crane_Type = 0;
                                    break;
                                case "电动单梁":
                                    crane_Type = 1;
                                    break;
                                case "软钩":
                                    crane_Type = 2;
                                    break;
                                case "抓斗,磁盘":
                                    crane_Type = 3;
                                    break;
                                case "硬钩":
                                    crane_Type = 4;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "Name":
                            // ReadString on an empty Name element gives an empty string, not null.
                            this.crane_Name = xmlReader.ReadString();
                            break;
                        case "Span":
                            // The file carries Span at 1000 times the field value: 22500 in the
                            // file gives crane_L 22.5, and writeFile multiplies by 1000 to write
                            // 22500 again.
                            this.crane_L = Convert.ToDouble(xmlReader.ReadString()) / 1000;
                            break;
                        case "lift_Weight":
                            // Each numeric case throws FormatException on empty or non-numeric
                            // text, leaving earlier fields already assigned.
                            this.crane_G = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "wheel_Count":
                            // wheel_Count must be integer text; a value such as 4.0 makes
                            // Convert.ToInt32 throw FormatException.
                            this.crane_n = Convert.ToInt32(xmlReader.ReadString());
                            break;
                        case "pMax":
                            this.crane_Pmax = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "pMin":
                            this.crane_Pmin = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "Weight":
                            this.crane_g0 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        // H and B in this element map to crane_h and crane_BB, and Weight maps to
                        // crane_g0.
                        case "H":
                            this.crane_h = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "B":
                            this.crane_BB = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "W":
                            this.crane_W = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "W0":
                            this.crane_W0 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        case "W1":
                            this.crane_W1 = Convert.ToDouble(xmlReader.ReadString());
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        //写入Xml文件
        public void writeFile(ref XmlWriter writer,int n)
        {
            // Any n other than 1, such as 0 or 2, writes the 吊车2信息 element.
            if (n == 1)
            {
                writer.WriteStartElement("吊车1信息");
            }
            else
            {
                writer.WriteStartElement("吊车2信息");
            }

            // A grade outside 0 to 3 writes no Grade attribute, so reading the output into a fresh
            // object gives grade 0.
            switch (this.Crane_Grade)
            {
                case 0:
                    writer.WriteAttributeString("Grade", "A1~A3");
                    break;
                case 1:
                    writer.WriteAttributeString("Grade", "A4,A5");
                    break;
                case 2:
                    writer.WriteAttributeString("Grade", "A6,A7");
                    break;
                case 3:
                    writer.WriteAttributeString("Grade", "A8");
                    break;
            }

            
            // Likewise, a type outside 0 to 4 writes no Type attribute.
            switch (this.Crane_Type)
            {
                case 0:
                    writer.WriteAttributeString("Type", "手动单梁");
                    break;
                case 1:
                    writer.WriteAttributeString("Type", "电动单梁");
                    break;
                case 2:
                    writer.WriteAttributeString("Type", "软钩");
                    break;
                case 3:
                    writer.WriteAttributeString("Type", "抓斗,磁盘");
                    break;
                case 4:
                    writer.WriteAttributeString("Type", "硬钩");
                    break;
            }
            // crane_Name must be non-null here, since calling ToString on a null reference throws
            // NullReferenceException.
            writer.WriteElementString("Name", crane_Name.ToString());
            // Multiplying by 1000 undoes the division in readFile.
            writer.WriteElementString("Span", (crane_L*1000).ToString());
            writer.WriteElementString("lift_Weight", crane_G.ToString());
            writer.WriteElementString("wheel_Count", crane_n.ToString());
            writer.WriteElementString("pMax", crane_Pmax.ToString());
            writer.WriteElementString("pMin", crane_Pmin.ToString());
            writer.WriteElementString("Weight", crane_g0.ToString());
            writer.WriteElementString("H", crane_h.ToString());
            writer.WriteElementString("B", crane_BB.ToString());
            // W, W0 and W1 are written unscaled, unlike Span.
            writer.WriteElementString("W", crane_W.ToString());
            writer.WriteElementString("W0", crane_W0.ToString());
            writer.WriteElementString("W1", crane_W1.ToString());
            writer.WriteEndElement();
        }
    }
