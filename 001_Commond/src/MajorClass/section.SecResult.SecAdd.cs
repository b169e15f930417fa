/*
 * Reads and writes a block of cross-section geometry values as XML, and turns a set of point
 * coordinates into section moduli. SecResult's string constructor takes each value by its element
 * name, plus an optional group of extra points kept in four parallel lists. Its xmlData overloads
 * write the same names back, so their output can be given to the constructor again. SecAdd holds
 * an x/y field pair for each flange, web and stiffener point, with a thickness for each part. getW
 * reads Ix, Iy and the two neutral-axis values from a SecResult and overwrites each pair in place,
 * so the fields hold coordinates before that call and moduli after it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;

namespace Commond.MajorClass
{
    public partial class section
    {
        public partial class SecResult
        {
            /// <summary>
            /// Scans the whole string node by node and sets a field whenever an element with a
            /// matching name appears, at any depth and in any order. Fields whose elements are
            /// absent keep their default of 0. Sx0, Sy0, Wx0 and Wy0 stay null unless a 附加计算点组
            /// element is present. If the same name appears twice, the later value wins.
            /// </summary>
            public SecResult(string xmlDat)
            {
                // Malformed XML makes Read throw once the bad spot is reached. The constructor
                // then stops with an exception, having set only the values that came before that
                // point.
                XmlReader reader = XmlReader.Create(new StringReader(xmlDat));
                // Read returns false at the end of the string, which ends the constructor. An
                // input with no elements leaves every field at its default.
                while (reader.Read())
                {
                    // Only element start tags are acted on. Text, whitespace and end tags fall
                    // through, because each value's text is taken by ReadString inside its case.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Names are compared exactly and case-sensitively. An element with any
                        // other name is ignored, but the loop still walks into its children, so
                        // known names nested inside it are still picked up.
                        switch (reader.Name)
                        {
                            // The outer element has no value of its own. The loop carries on into
                            // its children, which are handled by the cases below.
                            case "几何特性":
                                break;
                            case "MinX":
                                // ReadString moves the reader past the element's text. The next
                                // Read() then continues from there rather than landing inside this
                                // element again.
                                MinX = Convert.ToDouble(reader.ReadString());
                                break;
                            case "MaxX":
                                MaxX = Convert.ToDouble(reader.ReadString());
                                break;
                            case "MinY":
                                MinY = Convert.ToDouble(reader.ReadString());
                                break;
                            case "MaxY":
                                MaxY = Convert.ToDouble(reader.ReadString());
                                break;
                            // getW measures y coordinates against NeutralAxisX and x coordinates
                            // against NeutralAxisY.
                            case "NeutralAxisX":
                                NeutralAxisX = Convert.ToDouble(reader.ReadString());
                                break;
                            case "NeutralAxisY":
                                NeutralAxisY = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Peri":
                                Peri = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Area":
                                Area = Convert.ToDouble(reader.ReadString());
                                break;
                            // Ix and Iy are the numerators that getW divides by those offsets.
                            case "Ix":
                                Ix = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Iy":
                                Iy = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wx1":
                                Wx1 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wx2":
                                Wx2 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wy1":
                                Wy1 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wy2":
                                Wy2 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Ixy":
                                Ixy = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Ix0":
                                Ix0 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Iy0":
                                Iy0 = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Alpha":
                                Alpha = Convert.ToDouble(reader.ReadString());
                                break;
                            case "CntX":
                                CntX = Convert.ToDouble(reader.ReadString());
                                break;
                            case "CntY":
                                CntY = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wpx":
                                Wpx = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Wpy":
                                Wpy = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Asx":
                                Asx = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Asy":
                                Asy = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Ixx":
                                Ixx = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Sx":
                                Sx = Convert.ToDouble(reader.ReadString());
                                break;
                            case "Sy":
                                Sy = Convert.ToDouble(reader.ReadString());
                                break;
                            // Each group element replaces all four lists with new empty ones, so
                            // only the last group in the input is kept.
                            case "附加计算点组":
                                Sx0 = new ArrayList();
                                Sy0 = new ArrayList();
                                Wx0 = new ArrayList();
                                Wy0 = new ArrayList();
                                // The group is re-parsed on its own through a separate reader, so
                                // the point elements inside it never reach the outer switch.
                                XmlReader reader1 = reader.ReadSubtree();
                                // The first node this reader returns is the group element itself.
                                // Its name does not match the test below, so only the children
                                // inside it are examined.
                                while (reader1.Read())
                                {
                                    // Children of the group with any other name are passed over
                                    // and add nothing to the lists.
                                    if (reader1.Name == "附加计算点")
                                    {
                                        // Each point is also read through its own reader. That
                                        // keeps the Sx0/Sy0/Wx0/Wy0 children of one point apart
                                        // from those of the next.
                                        XmlReader reader2 = reader1.ReadSubtree();
                                        // These default to 0 for every point, so a point with a
                                        // missing child still adds an entry to all four lists.
                                        // This keeps the four lists the same length and aligned by
                                        // index.
                                        double Sx00=0, Sy00=0, Wx00=0, Wy00=0;
                                        // Inside a point, names other than the four below are
                                        // ignored. If a child name repeats, the later value
                                        // replaces the earlier one before the single Add further
                                        // down.
                                        while (reader2.Read())
                                        {
                                            switch (reader2.Name)
                                            {
                                                case "Sx0":
                                                    Sx00 = Convert.ToDouble(reader2.ReadString());
                                                    break;
                                                case "Sy0":
                                                    Sy00 = Convert.ToDouble(reader2.ReadString());
                                                    break;
                                                case "Wx0":
                                                    Wx00 = Convert.ToDouble(reader2.ReadString());
                                                    break;
                                                case "Wy0":
                                                    Wy00 = Convert.ToDouble(reader2.ReadString());
                                                    break;
                                            }
                                        }
                                        // The four lists are always added to together. xmlData
                                        // relies on this when it indexes Sy0, Wx0 and Wy0 by Sx0's
                                        // count.
                                        Sx0.Add(Sx00);
                                        Sy0.Add(Sy00);
                                        Wx0.Add(Wx00);
                                        Wy0.Add(Wy00);
                                        // Closing the point's reader leaves reader1 on that
                                        // point's end tag, so its next Read moves on to the
                                        // following sibling.
                                        reader2.Close();
                                    }
                                }
                                // Closing the group's reader in the same way leaves the outer
                                // reader on the group's end tag. The outer loop then resumes after
                                // the group.
                                reader1.Close();
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Serialises the block to a string by writing it into an in-memory UTF-8 stream and
            /// reading it back.
            /// </summary>
            public string xmlData()
            {
                string dataTemp = null;
                // With Indent set, each element goes on its own line. The writer is created with
                // document-level defaults, so it also emits an XML declaration naming utf-8 ahead
                // of the geometry element. The string constructor passes over that declaration,
                // since it is not an Element node.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = System.Text.Encoding.UTF8;
                // The stream grows as the writer adds bytes, so no size has to be known in
                // advance.
                MemoryStream MEM = new MemoryStream();
                XmlWriter XWriter = XmlWriter.Create(MEM, settings);
                // The overload taking a writer adds only the geometry element. The document around
                // it comes from this writer.
                xmlData(ref XWriter);
                // Flush is needed before the stream is rewound. Without it, buffered output would
                // still be sitting in the writer and the string could come back cut short.
                XWriter.Flush();
                // The stream has to be rewound to the start, because the writer leaves its
                // position at the end.
                MEM.Position = 0;
                // The StreamReader detects the UTF-8 byte order mark written by the writer and
                // drops it, so it does not end up in the returned string.
                StreamReader SR = new StreamReader(MEM);
                // ReadToEnd returns everything from the rewound position to the end of the stream.
                // If nothing had been written, it would return an empty string rather than null.
                dataTemp = SR.ReadToEnd();
                // The string has already been read out, so closing the stream here does not change
                // the returned value.
                MEM.Close();
                return dataTemp;
            }

            /// <summary>
            /// Writes the block as one element into a writer the caller owns. The writer is neither
            /// flushed nor closed here. Values are written with the current culture's number
            /// format.
            /// </summary>
            public void xmlData(ref XmlWriter writer)
            {
                // This is the element the string constructor passes over, so the children written
                // below are what it reads back.
                writer.WriteStartElement("几何特性");
                // The order of these elements is fixed here, but the constructor matches by name
                // and does not depend on it. Each value is formatted with the current culture, so
                // under a culture that uses a comma as the decimal separator, commas go into the
                // XML.
                writer.WriteElementString("MinX", MinX.ToString());
                writer.WriteElementString("MaxX", MaxX.ToString());
                writer.WriteElementString("MinY", MinY.ToString());
                writer.WriteElementString("MaxY", MaxY.ToString());
                writer.WriteElementString("NeutralAxisX", NeutralAxisX.ToString());
                writer.WriteElementString("NeutralAxisY", NeutralAxisY.ToString());
                writer.WriteElementString("Peri", Peri.ToString());
                writer.WriteElementString("Area", Area.ToString());
                writer.WriteElementString("Ix", Ix.ToString());
                writer.WriteElementString("Iy", Iy.ToString());
                writer.WriteElementString("Wx1", Wx1.ToString());
                writer.WriteElementString("Wx2", Wx2.ToString());
                writer.WriteElementString("Wy1", Wy1.ToString());
                writer.WriteElementString("Wy2", Wy2.ToString());
                writer.WriteElementString("Ixy", Ixy.ToString());
                writer.WriteElementString("Ix0", Ix0.ToString());
                writer.WriteElementString("Iy0", Iy0.ToString());
                writer.WriteElementString("Alpha", Alpha.ToString());
                writer.WriteElementString("CntX", CntX.ToString());
                writer.WriteElementString("CntY", CntY.ToString());
                writer.WriteElementString("Wpx", Wpx.ToString());
                writer.WriteElementString("Wpy", Wpy.ToString());
                writer.WriteElementString("Asx", Asx.ToString());
                writer.WriteElementString("Asy", Asy.ToString());
                writer.WriteElementString("Ixx", Ixx.ToString());
                writer.WriteElementString("Sx", Sx.ToString());
                writer.WriteElementString("Sy", Sy.ToString());
                // A null Sx0 means no extra points were loaded, and only the fixed values are
                // written. Sy0, Wx0 and Wy0 are assumed to hold at least as many entries as Sx0.
                // The points go in the 附加计算点组 / 附加计算点 elements the string constructor reads.
                if(Sx0!=null)
                {
                    writer.WriteStartElement("附加计算点组");
                    // One point element is written per index of Sx0. An empty but non-null list
                    // still writes an empty group, which the constructor reads back as four empty
                    // lists rather than null.
                    for (int i = 0; i < Sx0.Count; i++)
                    {
                        writer.WriteStartElement("附加计算点");
                        // The entries are written through their own ToString, so doubles appear in
                        // the current culture's format, just like the fixed values above.
                        writer.WriteElementString("Sx0", Sx0[i].ToString());
                        writer.WriteElementString("Sy0", Sy0[i].ToString());
                        writer.WriteElementString("Wx0", Wx0[i].ToString());
                        writer.WriteElementString("Wy0", Wy0[i].ToString());
                        // Closes the point element before the next index starts a new one.
                        writer.WriteEndElement();
                    }
                    // The group is closed only inside the branch that opened it, which keeps start
                    // and end tags balanced whether or not points exist.
                    writer.WriteEndElement();
                }
                // Closes the 几何特性 element opened at the top. This returns the writer to the
                // caller's level, so further siblings can follow.
                writer.WriteEndElement();
            }
        }

        [Serializable]//剪力流计算
        public partial class SecAdd
        {
            /// <summary>
            /// dir, sym and cyl are copied and exposed through properties here, but getW does not
            /// read them.
            /// </summary>
            private int dir, sym, cyl;
            // Clockwise = 1 for clockwise, All on X-axis = 1 for on X-axis
            private int cla_Axi_X, cla_Axi_Y;
            // Number of sections parallel to x-axis,y-axis
            private double Rxu, Rxd, Ryl, Ryr;
            // Distance-dependent static momets
            private double Tul, Tum, Tur, Tdl, Tdm, Tdr, Tlu, Tlm, Tld, Tru, Trm, Trd;
            // Thickness of sections
            private double Culx, Culy, Cumx, Cumy, Curx, Cury, Cdlx, Cdly, Cdmx, Cdmy, Cdrx, Cdry, Clux, Cluy, Clmx, Clmy, Cldx, Cldy, Crux, Cruy, Crmx, Crmy, Crdx, Crdy;
            /// <summary>
            /// From this line, getW reads only the eight stiffener coordinates and the two
            /// thicknesses h_tx and h_ty. i0, Y0u, Y0d, X0l, X0r, xft, Tx, yft, Ty, tMax, b_t and
            /// b_t0 are only copied and exposed through properties in this code.
            /// </summary>
            private double Cxht_u_x, Cxht_u_y, Cxht_d_x, Cxht_d_y, Cyht_l_x, Cyht_l_y, Cyht_r_x, Cyht_r_y, i0, Y0u, Y0d, X0l, X0r, xft, Tx, yft, Ty, tMax, b_t,b_t0,h_tx,h_ty;

            #region 属性
            /// <summary>
            /// Each property reads or writes its field directly, with no range check, so a value
            /// set here is exactly what getW later works with.
            /// </summary>
            public int o_dir { get { return dir; } set { dir = value; } }
            public int o_sym { get { return sym; } set { sym = value; } }
            public int o_cyl { get { return cyl; } set { cyl = value; } }
            public int o_cla_Axi_X { get { return cla_Axi_X; } set { cla_Axi_X = value; } }
            public int o_cla_Axi_Y { get { return cla_Axi_Y; } set { cla_Axi_Y = value; } }
            public double o_Rxu { get { return Rxu; } set { Rxu = value; } }
            public double o_Rxd { get { return Rxd; } set { Rxd = value; } }
            public double o_Ryl { get { return Ryl; } set { Ryl = value; } }
            public double o_Ryr { get { return Ryr; } set { Ryr = value; } }
            /// <summary>
            /// getW treats an exact 0 in any of these twelve thicknesses as an absent part and sets
            /// that part's two moduli to 0. Any nonzero value, including a negative or tiny one,
            /// leaves them as computed.
            /// </summary>
            public double o_Tul { get { return Tul; } set { Tul = value; } }
            public double o_Tum { get { return Tum; } set { Tum = value; } }
            public double o_Tur { get { return Tur; } set { Tur = value; } }
            public double o_Tdl { get { return Tdl; } set { Tdl = value; } }
            public double o_Tdm { get { return Tdm; } set { Tdm = value; } }
            public double o_Tdr { get { return Tdr; } set { Tdr = value; } }
            public double o_Tlu { get { return Tlu; } set { Tlu = value; } }
            public double o_Tlm { get { return Tlm; } set { Tlm = value; } }
            public double o_Tld { get { return Tld; } set { Tld = value; } }
            public double o_Tru { get { return Tru; } set { Tru = value; } }
            public double o_Trm { get { return Trm; } set { Trm = value; } }
            public double o_Trd { get { return Trd; } set { Trd = value; } }
            /// <summary>
            /// Before getW, each point's ...x property holds its x coordinate and its ...y property
            /// holds its y coordinate. Afterwards, ...x holds Ix over the y offset and ...y holds
            /// Iy over the x offset.
            /// </summary>
            public double o_Culx { get { return Culx; } set { Culx = value; } }
            public double o_Culy { get { return Culy; } set { Culy = value; } }
            public double o_Cumx { get { return Cumx; } set { Cumx = value; } }
            public double o_Cumy { get { return Cumy; } set { Cumy = value; } }
            public double o_Curx { get { return Curx; } set { Curx = value; } }
            public double o_Cury { get { return Cury; } set { Cury = value; } }
            public double o_Cdlx { get { return Cdlx; } set { Cdlx = value; } }
            public double o_Cdly { get { return Cdly; } set { Cdly = value; } }
            public double o_Cdmx { get { return Cdmx; } set { Cdmx = value; } }
            public double o_Cdmy { get { return Cdmy; } set { Cdmy = value; } }
            public double o_Cdrx { get { return Cdrx; } set { Cdrx = value; } }
            public double o_Cdry { get { return Cdry; } set { Cdry = value; } }
            public double o_Clux { get { return Clux; } set { Clux = value; } }
            public double o_Cluy { get { return Cluy; } set { Cluy = value; } }
            public double o_Clmx { get { return Clmx; } set { Clmx = value; } }
            public double o_Clmy { get { return Clmy; } set { Clmy = value; } }
            public double o_Cldx { get { return Cldx; } set { Cldx = value; } }
            public double o_Cldy { get { return Cldy; } set { Cldy = value; } }
            public double o_Crux { get { return Crux; } set { Crux = value; } }
            public double o_Cruy { get { return Cruy; } set { Cruy = value; } }
            public double o_Crmx { get { return Crmx; } set { Crmx = value; } }
            public double o_Crmy { get { return Crmy; } set { Crmy = value; } }
            public double o_Crdx { get { return Crdx; } set { Crdx = value; } }
            public double o_Crdy { get { return Crdy; } set { Crdy = value; } }
            /// <summary>
            /// The stiffener pairs work the same way, but they are gated by h_tx (upper and lower
            /// points) and h_ty (left and right points) rather than by one thickness each.
            /// </summary>
            public double o_Cxht_u_x { get { return Cxht_u_x; } set { Cxht_u_x = value; } }
            public double o_Cxht_u_y { get { return Cxht_u_y; } set { Cxht_u_y = value; } }
            public double o_Cxht_d_x { get { return Cxht_d_x; } set { Cxht_d_x = value; } }
            public double o_Cxht_d_y { get { return Cxht_d_y; } set { Cxht_d_y = value; } }
            public double o_Cyht_l_x { get { return Cyht_l_x; } set { Cyht_l_x = value; } }
            public double o_Cyht_l_y { get { return Cyht_l_y; } set { Cyht_l_y = value; } }
            public double o_Cyht_r_x { get { return Cyht_r_x; } set { Cyht_r_x = value; } }
            public double o_Cyht_r_y { get { return Cyht_r_y; } set { Cyht_r_y = value; } }
            public double o_i0 { get { return i0; } set { i0 = value; } }
            public double o_Y0u { get { return Y0u; } set { Y0u = value; } }
            public double o_Y0d { get { return Y0d; } set { Y0d = value; } }
            public double o_X0l { get { return X0l; } set { X0l = value; } }
            public double o_X0r { get { return X0r; } set { X0r = value; } }
            public double o_xft { get { return xft; } set { xft = value; } }
            public double o_Tx { get { return Tx; } set { Tx = value; } }
            public double o_yft { get { return yft; } set { yft = value; } }
            public double o_Ty { get { return Ty; } set { Ty = value; } }
            public double o_tMax { get { return tMax; } set { tMax = value; } }
            public double o_b_t { get { return b_t; } set { b_t = value; } }
            public double o_b_t0 { get { return b_t0; } set { b_t0 = value; } }
            /// <summary>
            /// h_tx and h_ty decide whether getW keeps or zeroes the stiffener moduli.
            /// </summary>
            public double o_h_tx { get { return h_tx; } set { h_tx = value; } }
            public double o_h_ty { get { return h_ty; } set { h_ty = value; } }
            #endregion

            /// <summary>
            /// Leaves every field at 0. Calling getW on such an object computes moduli from zero
            /// coordinates and then clears all of them, because every thickness is also 0.
            /// </summary>
            public SecAdd()
            {
            }
            /// <summary>
            /// Copies every field by value. getW relies on this copy to keep the coordinates from
            /// before the call, so any new field that getW reads must also be copied here.
            /// </summary>
            public SecAdd(SecAdd other)
            {
                // All fields are int or double, so the copy shares no state with other, and later
                // writes to either object leave the other unchanged.
                this.dir = other.dir;
                this.sym = other.sym;
                this.cyl = other.cyl;
                this.cla_Axi_X = other.cla_Axi_X;
                this.cla_Axi_Y = other.cla_Axi_Y;
                this.Rxu = other.Rxu;
                this.Rxd = other.Rxd;
                this.Ryl = other.Ryl;
                this.Ryr = other.Ryr;
                this.Tul = other.Tul;
                this.Tum = other.Tum;
                this.Tur = other.Tur;
                this.Tdl = other.Tdl;
                this.Tdm = other.Tdm;
                this.Tdr = other.Tdr;
                this.Tlu = other.Tlu;
                this.Tlm = other.Tlm;
                this.Tld = other.Tld;
                this.Tru = other.Tru;
                this.Trm = other.Trm;
                this.Trd = other.Trd;
                this.Culx = other.Culx;
                this.Culy = other.Culy;
                this.Cumx = other.Cumx;
                this.Cumy = other.Cumy;
                this.Curx = other.Curx;
                this.Cury = other.Cury;
                this.Cdlx = other.Cdlx;
                this.Cdly = other.Cdly;
                this.Cdmx = other.Cdmx;
                this.Cdmy = other.Cdmy;
                this.Cdrx = other.Cdrx;
                this.Cdry = other.Cdry;
                this.Clux = other.Clux;
                this.Cluy = other.Cluy;
                this.Clmx = other.Clmx;
                this.Clmy = other.Clmy;
                this.Cldx = other.Cldx;
                this.Cldy = other.Cldy;
                this.Crux = other.Crux;
                this.Cruy = other.Cruy;
                this.Crmx = other.Crmx;
                this.Crmy = other.Crmy;
                this.Crdx = other.Crdx;
                this.Crdy = other.Crdy;
                this.Cxht_u_x = other.Cxht_u_x;
                this.Cxht_u_y = other.Cxht_u_y;
                this.Cxht_d_x = other.Cxht_d_x;
                this.Cxht_d_y = other.Cxht_d_y;
                this.Cyht_l_x = other.Cyht_l_x;
                this.Cyht_l_y = other.Cyht_l_y;
                this.Cyht_r_x = other.Cyht_r_x;
                this.Cyht_r_y = other.Cyht_r_y;
                this.i0 = other.i0;
                this.Y0u = other.Y0u;
                this.Y0d = other.Y0d;
                this.X0l = other.X0l;
                this.X0r = other.X0r;
                this.xft = other.xft;
                this.Tx = other.Tx;
                this.yft = other.yft;
                this.Ty = other.Ty;
                this.tMax = other.tMax;
                this.b_t = other.b_t;
                this.b_t0 = other.b_t0;
                this.h_tx = other.h_tx;
                this.h_ty = other.h_ty;
            }

            // calculate all the section moduli
            public void getW(SecResult cur_SecR)
            {
                // The snapshot is needed because each pair is overwritten in turn. For example,
                // Culx is replaced before Culy is computed, and Culy needs the original Culx
                // x-coordinate. Reading from the live fields instead would divide by a modulus
                // rather than a coordinate.
                SecAdd tempAdd = new SecAdd(this);
                // A point within 1 unit of the neutral axis gets 1e99 instead of a near-zero
                // divisor. This stands for an effectively unlimited modulus and avoids division by
                // zero or huge swings in value.
                if (Math.Abs(tempAdd.o_Culy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    // Worked example of the cut-off: a point at y = 300.5 with NeutralAxisX = 300
                    // gives an offset of 0.5, below 1, so this branch stores 1e99. The tolerance
                    // is an absolute 1 in coordinate units, whatever the section's size.
                    Culx = 1e99;
                }
                else
                {
                    // Worked example: Ix = 2e9, point y = 500, NeutralAxisX = 300 gives 2e9 / 200
                    // = 1e7. The sign is kept, so a point below the axis gets a negative modulus.
                    Culx = cur_SecR.o_Ix / (tempAdd.o_Culy - cur_SecR.o_NeutralAxisX);//上翼缘左端
                }
                // The y-modulus test uses the point's x coordinate and NeutralAxisY, the opposite
                // pair from the x-modulus test above.
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Culx) < 1)
                {
                    Culy = 1e99;
                }
                else
                {
                    // The offset here is the axis minus the point, which is the reverse of the
                    // x-modulus. A point with x smaller than NeutralAxisY therefore gives a
                    // positive value. Example: Iy = 8e8, axis 250, x = 50 gives 8e8 / 200 = 4e6.
                    Culy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Culx);
                }
                // In every else branch the offset is at least 1 in size, so the divisor is never
                // zero and each result is finite for finite inputs.
                if (Math.Abs(tempAdd.o_Cumy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cumx = 1e99;
                }
                else
                {
                    Cumx = cur_SecR.o_Ix / (tempAdd.o_Cumy - cur_SecR.o_NeutralAxisX);//上翼缘中端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cumx) < 1)
                {
                    Cumy = 1e99;
                }
                else
                {
                    // The 1e99 rule applies to each axis separately. For example, x = 250.4 with
                    // NeutralAxisY = 250 gives Cumy = 1e99, while Cumx is still computed normally
                    // from the point's y offset.
                    Cumy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cumx);
                }
                if (Math.Abs(tempAdd.o_Cury - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Curx = 1e99;
                }
                else
                {
                    Curx = cur_SecR.o_Ix / (tempAdd.o_Cury - cur_SecR.o_NeutralAxisX);//上翼缘右端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Curx) < 1)
                {
                    Cury = 1e99;
                }
                else
                {
                    Cury = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Curx);
                }
                // A point below NeutralAxisX gets a negative x-modulus. Example: Ix = 2e9, y = 100
                // and axis 300 give 2e9 / (100 - 300) = -1e7.
                if (Math.Abs(tempAdd.o_Cdly - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cdlx = 1e99;
                }
                else
                {
                    Cdlx = cur_SecR.o_Ix / (tempAdd.o_Cdly - cur_SecR.o_NeutralAxisX);//下翼缘左端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cdlx) < 1)
                {
                    Cdly = 1e99;
                }
                else
                {
                    Cdly = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cdlx);
                }
                if (Math.Abs(tempAdd.o_Cdmy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cdmx = 1e99;
                }
                else
                {
                    Cdmx = cur_SecR.o_Ix / (tempAdd.o_Cdmy - cur_SecR.o_NeutralAxisX);//下翼缘中端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cdmx) < 1)
                {
                    Cdmy = 1e99;
                }
                else
                {
                    Cdmy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cdmx);
                }
                if (Math.Abs(tempAdd.o_Cdry - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cdrx = 1e99;
                }
                else
                {
                    Cdrx = cur_SecR.o_Ix / (tempAdd.o_Cdry - cur_SecR.o_NeutralAxisX);//下翼缘右端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cdrx) < 1)
                {
                    Cdry = 1e99;
                }
                else
                {
                    Cdry = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cdrx);
                }
                // The left web points use the same two formulas, with no extra handling.
                if (Math.Abs(tempAdd.o_Cluy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Clux = 1e99;
                }
                else
                {
                    Clux = cur_SecR.o_Ix / (tempAdd.o_Cluy - cur_SecR.o_NeutralAxisX);//左腹上端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Clux) < 1)
                {
                    Cluy = 1e99;
                }
                else
                {
                    Cluy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Clux);
                }
                if (Math.Abs(tempAdd.o_Clmy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Clmx = 1e99;
                }
                else
                {
                    Clmx = cur_SecR.o_Ix / (tempAdd.o_Clmy - cur_SecR.o_NeutralAxisX);//左腹中端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Clmx) < 1)
                {
                    Clmy = 1e99;
                }
                else
                {
                    Clmy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Clmx);
                }
                if (Math.Abs(tempAdd.o_Cldy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cldx = 1e99;
                }
                else
                {
                    Cldx = cur_SecR.o_Ix / (tempAdd.o_Cldy - cur_SecR.o_NeutralAxisX);//左腹下端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cldx) < 1)
                {
                    Cldy = 1e99;
                }
                else
                {
                    Cldy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cldx);
                }
                // Example of the y-modulus for a point to the right of the axis: Iy = 8e8,
                // NeutralAxisY = 250 and x = 450 give 8e8 / (250 - 450) = -4e6.
                if (Math.Abs(tempAdd.o_Cruy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Crux = 1e99;
                }
                else
                {
                    Crux = cur_SecR.o_Ix / (tempAdd.o_Cruy - cur_SecR.o_NeutralAxisX);//右腹上端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Crux) < 1)
                {
                    Cruy = 1e99;
                }
                else
                {
                    Cruy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Crux);
                }
                if (Math.Abs(tempAdd.o_Crmy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Crmx = 1e99;
                }
                else
                {
                    Crmx = cur_SecR.o_Ix / (tempAdd.o_Crmy - cur_SecR.o_NeutralAxisX);//右腹中端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Crmx) < 1)
                {
                    Crmy = 1e99;
                }
                else
                {
                    Crmy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Crmx);
                }
                if (Math.Abs(tempAdd.o_Crdy - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Crdx = 1e99;
                }
                else
                {
                    Crdx = cur_SecR.o_Ix / (tempAdd.o_Crdy - cur_SecR.o_NeutralAxisX);//右腹下端
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Crdx) < 1)
                {
                    Crdy = 1e99;
                }
                else
                {
                    Crdy = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Crdx);
                }
                // The stiffener points follow the same pattern. Both the upper and lower points
                // depend on h_tx, and both the left and right points depend on h_ty, further
                // below.
                if (Math.Abs(tempAdd.o_Cxht_u_y - cur_SecR.o_NeutralAxisX) < 1)
                {
                    // These blocks read from tempAdd as well, so their order among themselves does
                    // not affect any result.
                    Cxht_u_x = 1e99;
                }
                else
                {
                    Cxht_u_x = cur_SecR.o_Ix / (tempAdd.o_Cxht_u_y - cur_SecR.o_NeutralAxisX);//水平加劲肋上
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cxht_u_x) < 1)
                {
                    Cxht_u_y = 1e99;
                }
                else
                {
                    Cxht_u_y = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cxht_u_x);
                }
                if (Math.Abs(tempAdd.o_Cxht_d_y - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cxht_d_x = 1e99;
                }
                else
                {
                    Cxht_d_x = cur_SecR.o_Ix / (tempAdd.o_Cxht_d_y - cur_SecR.o_NeutralAxisX);//水平加劲肋下
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cxht_d_x) < 1)
                {
                    Cxht_d_y = 1e99;
                }
                else
                {
                    Cxht_d_y = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cxht_d_x);
                }
                if (Math.Abs(tempAdd.o_Cyht_l_y - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cyht_l_x = 1e99;
                }
                else
                {
                    Cyht_l_x = cur_SecR.o_Ix / (tempAdd.o_Cyht_l_y - cur_SecR.o_NeutralAxisX);//水平加劲肋左
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cyht_l_x) < 1)
                {
                    Cyht_l_y = 1e99;
                }
                else
                {
                    Cyht_l_y = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cyht_l_x);
                }
                if (Math.Abs(tempAdd.o_Cyht_r_y - cur_SecR.o_NeutralAxisX) < 1)
                {
                    Cyht_r_x = 1e99;
                }
                else
                {
                    Cyht_r_x = cur_SecR.o_Ix / (tempAdd.o_Cyht_r_y - cur_SecR.o_NeutralAxisX);//水平加劲肋右
                }
                if (Math.Abs(cur_SecR.o_NeutralAxisY - tempAdd.o_Cyht_r_x) < 1)
                {
                    Cyht_r_y = 1e99;
                }
                else
                {
                    Cyht_r_y = cur_SecR.o_Iy / (cur_SecR.o_NeutralAxisY - tempAdd.o_Cyht_r_x);
                }
                // Absent parts are zeroed last, so a zero thickness overrides both the computed
                // modulus and the 1e99 value. Moving these checks before the calculations would
                // let the calculations overwrite the zeros.
                if (Tul == 0)
                {
                    // The thickness test is an exact comparison with 0. Example: Tul = 0 with Culy
                    // = 300.5 and the axis at 300 first gives Culx = 1e99 above, and then both
                    // values become 0 here.
                    Culx = 0;
                    Culy = 0;
                }
                if (Tum == 0)
                {
                    Cumx = 0;
                    Cumy = 0;
                }
                if (Tur == 0)
                {
                    Curx = 0;
                    Cury = 0;
                }
                if (Tdl == 0)
                {
                    // A part with a nonzero thickness, even a negative one, keeps the modulus or
                    // the 1e99 computed above.
                    Cdlx = 0;
                    Cdly = 0;
                }
                if (Tdm == 0)
                {
                    Cdmx = 0;
                    Cdmy = 0;
                }
                if (Tdr == 0)
                {
                    Cdrx = 0;
                    Cdry = 0;
                }
                if (Tlu == 0)
                {
                    Clux = 0;
                    Cluy = 0;
                }
                if (Tlm == 0)
                {
                    Clmx = 0;
                    Clmy = 0;
                }
                if (Tld == 0)
                {
                    Cldx = 0;
                    Cldy = 0;
                }
                if (Tru == 0)
                {
                    Crux = 0;
                    Cruy = 0;
                }
                if (Trm == 0)
                {
                    Crmx = 0;
                    Crmy = 0;
                }
                if (Trd == 0)
                {
                    Crdx = 0;
                    Crdy = 0;
                }
                // A single thickness controls both the upper and lower stiffener points, so a zero
                // h_tx clears all four of their values at once.
                if (h_tx == 0)
                {
                    Cxht_u_x = 0;
                    Cxht_u_y = 0;
                    Cxht_d_x = 0;
                    Cxht_d_y = 0;
                }
                // Likewise, h_ty alone clears the left and right stiffener points together.
                if (h_ty == 0)
                {
                    Cyht_l_x = 0;
                    Cyht_l_y = 0;
                    Cyht_r_x = 0;
                    // At this point every point field holds a modulus, 1e99 or 0, and no
                    // coordinates remain. A further call gives meaningful results only after fresh
                    // coordinates have been set.
                    Cyht_r_y = 0;
                }

            }
        }
    }
}
