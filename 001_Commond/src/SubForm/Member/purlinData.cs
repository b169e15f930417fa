/*
 * Holds the inputs of a C-section secondary roof purlin check, along with fields for section
 * properties and results, and converts the inputs to and from an XML string. The parameterless
 * constructor fills in sample defaults. xmlData writes the three flags, the material, the loads
 * and the section sizes under one root element. The string constructor walks that XML and sets
 * each field whose element or attribute it finds. Only input fields go through the XML: area, z0,
 * Ix and the other result fields are neither written nor read here, so a reloaded object leaves
 * them at zero.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using System.Xml;

namespace Commond.SubForm.Member
{
  public  class purlinData
    {
        //次檩条
        public double L;  //m
        public double S;   //m
        /// <summary>
        /// The deflection limit is span/gra; it is stored as the denominator only and written out
        /// as "1/" plus this value.
        /// </summary>
        public double gra;   // 1/gra  挠度控制
        public double N;   //KN 轴压力

        public double p0;  // kN/m2  屋面自重
        public double p1;  //雪荷载
        public double p2;
        public double p3;
        public double p4;  //风吸力
        public double p5;  //屋面施工活荷载

        public double h;  //腹板高度
        public double b; //翼缘总宽度 
        public double t;   //壁厚
        public double a;    //逐段总加劲长度
        public double se;   //  一次张拉力

        public double I1;    //距夹板两端1/4m处拉条截面积（支撑力）

        public int sMat;    //材料
        /// <summary>
        /// Also decides whether I1 is written to the XML, since I1 is only emitted when code is 1.
        /// </summary>
        public int code;   //0代表冷弯薄壁规范  1代表冷弯+轻钢
        /// <summary>
        /// Stored inverted relative to a boolean: 0 means yes, 1 means no, matching the "是"/"否"
        /// attribute text.
        /// </summary>
        public int lt;   // 0是  1否
        public int roof;  // 0是  1否


                //计算结果
        public double area;  //总面积
        public double z0;  //形心与扭转中心距离



        public double Ix;
        public double Iy;
        public double It;
        public double Iw;    //截面特性

        public double e0;
        public double d;
        public double Uy;



        //结果
        public double fb;  //压弯稳定计算
        public double xn;
        public double yn;

        public double Ixn;
        public double Iyn;
        public double arean;

        public double Pm0;
        public double Pm1;
        public double Pm2;
        public double Pm3;
        public double Pm4;



        /// <summary>
        /// Sample input: a 6 m span, purlins 1.5 m apart and a 200 x 80 x 2 mm section. The XML
        /// constructor does not run these assignments.
        /// </summary>
        public purlinData()
        {


            L = 6.0;   //次檩条
            S = 1.5;
            gra = 20.0;
            N = 0.0;

            p0 = 0.15;  //荷载
            p1 = 0.5;  //雪荷载
            p2 = 0.0;
            p3 = 0.5;
            p4 = 0.0;  //风吸力
            p5 = 1.0;  //屋面施工活荷载

            h = 200.0;  //次檩条腹板高度
            b = 80.0; //次檩条翼缘总宽度 
            t = 2.0;   //壁厚
            a = 20.0;    //逐段总加劲长度
            se = 1.0;

            I1 = 200000.0;

            sMat = 0;   //材料
            code = 0;
            lt = 0;
            roof = 0;

        }



        public string xmlData()
        {


            string data = null;

            XmlWriterSettings xmlSetting = new XmlWriterSettings();

            xmlSetting.Indent = true;

            xmlSetting.Encoding = System.Text.Encoding.UTF8;

            // The XML is built in memory, then read back as a string, so no file is touched.
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();

            XmlWriter xmlWriter = XmlWriter.Create(mStream, xmlSetting);


            // matF takes a 1-based material number, hence sMat + 1. Only its Mat_name is used
            // below.
            Commond.MajorClass.steelStruc.matF tar = new Commond.MajorClass.steelStruc.matF(sMat + 1, 2.0);



            // The three attribute values are matched by exact text in the string constructor, so
            // any wording change must be made in both places.
            xmlWriter.WriteStartElement("屋面C型次檩条");

            if (code == 0)
            {
                xmlWriter.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范");
            }
            else
            {
                xmlWriter.WriteAttributeString("Code", "冷弯薄壁型钢结构技术规范&门式刚架轻型房屋钢结构技术规程");
            }
            if (lt == 0)
            {
                xmlWriter.WriteAttributeString("Draw_Bar", "是");
            }
            else
            {
                xmlWriter.WriteAttributeString("Draw_Bar", "否");
            }
            if (roof == 0)
            {
                xmlWriter.WriteAttributeString("Roof", "是");
            }
            else
            {
                xmlWriter.WriteAttributeString("Roof", "否");
            }


            xmlWriter.WriteStartElement("材料信息");
            xmlWriter.WriteAttributeString("Type", "钢材");
            // Stored 1-based; the reader subtracts 1 to get back the 0-based sMat index.
            xmlWriter.WriteAttributeString("mat_No", (sMat + 1).ToString());
            xmlWriter.WriteElementString("Name", tar.Mat_name);
            xmlWriter.WriteEndElement();


            xmlWriter.WriteStartElement("荷载信息");
            xmlWriter.WriteAttributeString("lenUnit", "m");
            xmlWriter.WriteAttributeString("forceUnit", "kN");
            xmlWriter.WriteElementString("Span", L.ToString());
            xmlWriter.WriteElementString("Pur_Dis", S.ToString());
            // For gra = 20 this writes "1/20"; the reader splits on '/' and keeps "20".
            xmlWriter.WriteElementString("Grade", "1/" + gra.ToString());
            xmlWriter.WriteElementString("Axis_Force", N.ToString());
            xmlWriter.WriteElementString("Roof_L", p0.ToString());
            xmlWriter.WriteElementString("Snow_L", p1.ToString());
            xmlWriter.WriteElementString("Ash_L", p2.ToString());
            xmlWriter.WriteElementString("Wind_F", p3.ToString());
            xmlWriter.WriteElementString("Wind_Z", p4.ToString());
            xmlWriter.WriteElementString("Con_L", p5.ToString());
            xmlWriter.WriteEndElement();


            xmlWriter.WriteStartElement("截面信息");

            xmlWriter.WriteAttributeString("lenUnit", "mm");
            xmlWriter.WriteElementString("h", h.ToString());
            xmlWriter.WriteElementString("b", b.ToString());
            xmlWriter.WriteElementString("t", t.ToString());
            xmlWriter.WriteElementString("a", a.ToString());


            xmlWriter.WriteElementString("se", se.ToString());
            // When code is 0 the element is absent, and a reload then leaves I1 at 0 rather than
            // 200000.
            if (code == 1)
            {
                xmlWriter.WriteElementString("I1", I1.ToString());  //轻钢特有
            }
            xmlWriter.WriteEndElement();



            xmlWriter.WriteEndElement();





            // Flush is needed before reading the stream; otherwise buffered output may not yet be
            // in mStream.
            xmlWriter.Flush();

            // The writer left the position at the end, so without rewinding ReadToEnd would return
            // an empty string.
            mStream.Position = 0;

            System.IO.StreamReader sr = new System.IO.StreamReader(mStream);

            data = sr.ReadToEnd();



          
            mStream.Close();


            return data;
        }




        /// <summary>
        /// Does not chain to the default constructor, so every field without a matching element or
        /// attribute keeps the language default of 0.
        /// </summary>
        public purlinData(string xmlData)
        {
            System.IO.StringReader sr = new System.IO.StringReader(xmlData);

            XmlReader xmlReader = XmlReader.Create(sr);

            // Elements are matched by name wherever they appear, regardless of parent, so the
            // short names h, b, t and a are taken from any element with that name. The material's
            // Name element is ignored.
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                {


                    if (xmlReader.Name == "屋面C型次檩条")
                    {
                        // Any other text, including a missing attribute, gives code 1.
                        if (xmlReader["Code"] == "冷弯薄壁型钢结构技术规范")
                        {
                            code = 0;
                        }
                        else
                        {
                            code = 1;
                        }

                        // A missing Roof or Draw_Bar attribute compares unequal to "是" and
                        // therefore sets the "no" value, 1.
                        if (xmlReader["Roof"] == "是")
                        {
                            roof = 0;
                        }
                        else
                        {
                            roof = 1;
                        }

                        if (xmlReader["Draw_Bar"] == "是")
                        {
                            lt = 0;
                        }
                        else
                        {
                            lt = 1;
                        }

                    }

                    if (xmlReader.Name == "材料信息")
                    {
                        // A missing mat_No yields Convert.ToInt32(null) = 0, so sMat becomes -1.
                        sMat = Convert.ToInt32(xmlReader["mat_No"]) - 1;

                    }



                    if (xmlReader.Name == "Span")
                    {
                        // ReadString returns the element's text and leaves the reader on its end
                        // tag; the next Read then moves past it.
                        L = Convert.ToDouble(xmlReader.ReadString());
                    }

                    if (xmlReader.Name == "Pur_Dis")
                    {
                        S = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "Grade")
                    {
                        // "1/20" splits into {"1", "20"}, giving 20. Text without a '/' has no
                        // second part, and indexing it throws IndexOutOfRangeException.
                        string[] grade = xmlReader.ReadString().Split('/');

                        gra = Convert.ToDouble(grade[1]);
                    }


                    if (xmlReader.Name == "Axis_Force")
                    {
                        N = Convert.ToDouble(xmlReader.ReadString());
                    }

                    if (xmlReader.Name == "Roof_L")
                    {
                        p0 = Convert.ToDouble(xmlReader.ReadString());
                    }

                    if (xmlReader.Name == "Snow_L")
                    {
                        p1 = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "Ash_L")
                    {
                        p2 = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "Wind_F")
                    {
                        p3 = Convert.ToDouble(xmlReader.ReadString());
                    }

                    if (xmlReader.Name == "Wind_Z")
                    {
                        p4 = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "Con_L")
                    {
                        p5 = Convert.ToDouble(xmlReader.ReadString());
                    }

                    if (xmlReader.Name == "h")
                    {
                        h = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "b")
                    {
                        b = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "t")
                    {
                        t = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "a")
                    {
                        a = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "se")
                    {
                        se = Convert.ToDouble(xmlReader.ReadString());
                    }
                    if (xmlReader.Name == "I1")
                    {
                        // Only present when the XML was written with code 1.
                        I1 = Convert.ToDouble(xmlReader.ReadString());
                    }

                }
            }

        }


    }

}
