/*
 * Declares value types nested in Member that group numeric parameters passed between member
 * checks, plus a result record that can render itself as an XML element named 拉弯压弯构件计算结果. Every
 * struct here is a set of public fields marked Serializable with no constructor, so a default
 * instance holds zero in each double, '\0' in each char and null in each string. Only Result has
 * behavior. Its parameterless xmlData builds an in-memory writer, passes it to the overload that
 * writes the element, and reads the finished text back. Callers building a larger document can
 * call that overload directly.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace Commond.MajorClass
{
    public partial class Member
    {
        #region 结构声明
        /// <summary>
        /// 单角钢构件稳定信息
        /// </summary>
        [Serializable]
        public struct SAS
        {
            /// <summary>
            /// Nothing in SAS derives or checks a member; its Lox, Loy, ix and iy are independent
            /// of the same-named members of the other structs.
            /// </summary>
            public double e0;
            public double It;
            public double Iw;
            public double A;
            public double Lw;
            public double ix;
            public double iy;
            public double Lox;
            public double Loy;
        }

        /// <summary>
        /// 单角钢信息
        /// </summary>
        [Serializable]
        public struct SASI
        {
            /// <summary>
            /// SASI, SIDAI, LIDAI and EDAI hold nearly the same members but are distinct types, so
            /// a value of one cannot be passed or assigned where another is expected.
            /// </summary>
            public double b;
            public double t;
            public double Lox;
            public double Loy;
            public double ix;
            public double iy;
            public double bt;   //长细比双控系数
        }

        /// <summary>
        /// 不等肢短边相连的角钢压杆稳定信息
        /// </summary>
        [Serializable]
        public struct SIDAI
        {
            /// <summary>
            /// SIDAI and LIDAI have the same members as EDAI, except that the width is named b1 and
            /// b2 respectively.
            /// </summary>
            public double b1;
            public double t;
            public double Loy;
            public double ix;
            public double iy;
            public double Lox;
            public double bt;

        }

        /// <summary>
        /// 不等肢长边相连的角钢压杆稳定信息
        /// </summary>
        [Serializable]
        public struct LIDAI
        {
            public double b2;   //长肢宽度
            public double t;
            public double Loy;
            public double ix;
            public double iy;
            public double Lox;
            public double bt;
        }

        /// <summary>
        /// 双角钢稳定信息
        /// </summary>
        [Serializable]
        public struct DAPS
        {
            /// <summary>
            /// DAPS carries no width or thickness, only the two lengths, the two radii, bt and L_r.
            /// </summary>
            public double Lox;
            public double Loy;
            public double ix;
            public double iy;
            public double bt;
            public double L_r; //节点板距离各自一侧心的长度
        }

        /// <summary>
        /// 等肢角钢压杆稳定信息
        /// </summary>
        [Serializable]
        public struct EDAI
        {
            public double b;
            public double t;
            public double Loy;
            public double ix;
            public double iy;
            public double Lox;
            public double bt;   //长细比双肢系数
        }

        /// <summary>
        /// 等肢单角钢压杆稳定信息
        /// </summary>
        [Serializable]
        public struct ESAI
        {
            public double b;
            public double t;
            public double Loy;
            public double ix;
            public double iy;
            public double Lox;
            /// <summary>
            /// ESAI is EDAI plus ix0 and iy0, with bt moved to the end.
            /// </summary>
            public double ix0;
            public double iy0;
            public double bt;
        }

        /// <summary>
        /// 双角钢拉杆稳定信息
        /// </summary>
        [Serializable]
        public struct DSPB
        {
            /// <summary>
            /// DSPB holds twenty doubles and one string; combingMode stays null until assigned.
            /// </summary>
            public double N;
            public double A;
            public double px;
            public double py;
            public double pbx;
            public double pby;
            public double Btx;
            public double Bty;
            public double Bmx;
            public double Bmy;
            public double W1x;
            public double W1y;
            public double Nex;
            public double Ney;
            public double rx;
            public double ry;
            public double f;
            public double Mx;
            public double My;
            public double n;
            /// <summary>
            /// 双角钢柱间支撑与柱对立面的组合方式，不同组合方式材料的容许强度取值不同
            /// </summary>
            public string combingMode;
        };

        /// <summary>
        /// 拉弯压弯构作计算结构信息
        /// </summary>
        public partial class prebenForceData
        {
            /// <summary>
            /// Result is a struct, so assigning it or passing it by value copies every member, with
            /// the strings copied as references.
            /// </summary>
            [Serializable]
            public struct Result
            {
                public double Intensity;
                public double Intensity_r;
                public double Stability;
                public double Stability_r;
                public double Intensity1;//xz平面弯曲
                public double Intensity_r1;
                public double Stability1;
                public double Stability_r1;
                public double Intensity2;//xy平面弯曲
                public double Intensity_r2;
                public double Stability2;
                public double Stability_r2;
                public double Intensity3;//不弯矩作用平面
                public double Intensity_r3;
                public double Stability3;
                public double Stability_r3;
                public double Intensity4;//绕构件对称轴的弯曲
                public double Intensity_r4;
                public double Stability4;
                public double Stability_r4;
                public double ltrx;//拉弯构件在弯扭时的构件长细比
                public double ltry;
                public double Q1;
                public double Q2;
                public double Qb;
                public char sos1;
                public char sos2;
                public double la1;
                public string doc_out;
                public string errorInfo;
                /// <summary>
                /// Produces the same element as the overload below, but as a standalone XML string.
                /// </summary>
                public string xmlData()
                {
                    string xmlString = null;
                    // Indent puts each child element on its own line; with Encoding.UTF8 the
                    // writer puts a UTF-8 byte order mark at the start of the stream.
                    XmlWriterSettings xmlSet = new XmlWriterSettings();
                    xmlSet.Indent = true;
                    xmlSet.Encoding = Encoding.UTF8;
                    MemoryStream se = new MemoryStream();
                    XmlWriter writer = XmlWriter.Create(se, xmlSet);
                    // Default settings give document conformance, so the writer also emits an XML
                    // declaration ahead of the element that the overload writes.
                    xmlData(ref writer);
                    // Flush moves the writer's buffered output into the stream; if the stream were
                    // read before this, it could be empty or cut short.
                    writer.Flush();
                    // Writing leaves the position at the end, where ReadToEnd would return an
                    // empty string.
                    se.Position = 0;
                    // StreamReader detects and drops the byte order mark, so the returned text
                    // begins at the XML declaration.
                    StreamReader sr = new StreamReader(se);
                    xmlString = sr.ReadToEnd();
                    se.Close();
                    return xmlString;
                }
                /// <summary>
                /// Writes one 拉弯压弯构件计算结果 element into a writer the caller owns and leaves open; the
                /// caller must have the writer at a point where an element is allowed, and handles
                /// any enclosing elements and flushing.
                /// </summary>
                public void xmlData(ref XmlWriter writer)
                {
                    writer.WriteStartElement("拉弯压弯构件计算结果");
                    // Each double is written with double.ToString() under the current culture, and
                    // children appear in the order of these calls, Intensity first and errorInfo
                    // last.
                    writer.WriteElementString("Intensity", this.Intensity.ToString());
                    writer.WriteElementString("Intensity_r", this.Intensity_r.ToString()); writer.WriteElementString("Stability", this.Stability.ToString());
                    writer.WriteElementString("Stability_r", this.Stability_r.ToString());
                    writer.WriteElementString("Intensity1", this.Intensity1.ToString()); writer.WriteElementString("Intensity_r1", this.Intensity_r1.ToString());
                    writer.WriteElementString("Stability1", this.Stability1.ToString());
                    writer.WriteElementString("Stability_r1", this.Stability_r1.ToString());
                    writer.WriteElementString("Intensity2", this.Intensity2.ToString());
                    writer.WriteElementString("Intensity_r2", this.Intensity_r2.ToString()); writer.WriteElementString("Stability2", this.Stability2.ToString());
                    writer.WriteElementString("Stability_r2", this.Stability_r2.ToString());
                    writer.WriteElementString("Intensity3", this.Intensity3.ToString());
                    writer.WriteElementString("Intensity_r3", this.Intensity_r3.ToString()); writer.WriteElementString("Stability3", this.Stability3.ToString());
                    writer.WriteElementString("Stability_r3", this.Stability_r3.ToString());
                    writer.WriteElementString("Intensity4", this.Intensity4.ToString());
                    writer.WriteElementString("Intensity_r4", this.Intensity_r4.ToString()); writer.WriteElementString("Stability4", this.Stability4.ToString());
                    writer.WriteElementString("Stability_r4", this.Stability_r4.ToString());
                    writer.WriteElementString("ltrx",this.ltrx.ToString());
                    writer.WriteElementString("ltry",this.ltry.ToString());
                    writer.WriteElementString("Q1", this.Q1.ToString());
                    writer.WriteElementString("Q2", this.Q2.ToString());
                    writer.WriteElementString("Qb", this.Qb.ToString());
                    // Each char is written as a single character. A default char is written as
                    // an empty element.
                    writer.WriteElementString("sos1", this.sos1 == '\0' ? string.Empty : this.sos1.ToString());
                    writer.WriteElementString("sos2", this.sos2 == '\0' ? string.Empty : this.sos2.ToString());
                    writer.WriteElementString("la1", this.la1.ToString());
                    // errorInfo may be null here, because a default-constructed Result leaves
                    // it null; it is then written as an empty element.
                    writer.WriteElementString("errorInfo", this.errorInfo);
                    // Closing here balances the start element above, so the writer returns to the
                    // caller's nesting level.
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// 单角钢构件计算长度
        /// </summary>
        [Serializable]
        public struct LTRR
        {
            /// <summary>
            /// LTRR's ltrx, ltry and la1 share names with Result members but are separate storage;
            /// nothing here copies between them.
            /// </summary>
            public double ltrx;
            public double ltry;
            public double ltry0;
            public double ltrx0;
            public double la1;
        }

        #endregion

        
    }
}
