/*
 * Builds the list of parts that make up one composite steel cross-section. sec_Comp reads OriData:
 * Sec_Type picks a layout in a switch, sec_Para supplies plate dimensions by string key, and
 * formed_Sub holds one or two rolled or welded members. Each part becomes a SubSecData that pairs
 * a Formed_P plate or a formed member with a Point, usually with an angle, and is appended to
 * sec_Sub in a fixed order. Gap plates are sized from member heights and web thicknesses so that
 * faces meet. Several layouts also copy their parts into the four quadrant lists subUL, subDL,
 * subUR and subDR.
 */
using System;
using System.Collections;

namespace Commond.MajorClass
{
    public partial class section
    {

        public partial class SecData
        {
            /// <summary>
            /// Rebuilds sec_Sub from OriData and returns nothing; callers read the result from
            /// sec_Sub and, for the layouts that set them, from the quadrant lists. Single-limb
            /// layouts stack plates along y and mostly build upward from y = 0. Two-member layouts
            /// put the lower member at y = 0 and the upper one at y = H, and mirrored layouts
            /// spread copies along x at ±A/2 or ±B/2. Where a member is read with `as` and then a
            /// property, a member of another type gives a NullReferenceException; explicit casts
            /// give InvalidCastException instead.
            /// </summary>
            public void sec_Comp()
            {
                // A fresh list is made on every call, so running sec_Comp twice does not duplicate
                // parts. The quadrant lists are only replaced inside the 2xx, 3xx and 4xx cases
                // and otherwise keep whatever they held before.
                sec_Sub = new ArrayList();

                // In combined mode the first formed member is placed once, whole, before the
                // layout-specific parts. It stays at index 0 in every case except case 13 with a
                // nonzero HH_STY, which clears it.
                if (OriData.CombingMode == "型钢")
                {
                    // Uses the parameterless Point and the two-argument SubSecData constructor, so
                    // position and angle are whatever those defaults give. formed_Sub needs an
                    // element at index 0 here.
                    var sbsecdata = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point());
                    sec_Sub.Add(sbsecdata);

                }
                // Each case appends the parts for one layout code. Codes not listed fall to
                // default and add nothing, which leaves sec_Sub as it stood after the
                // combined-mode step. Inside a case, separate if blocks test Type_Name instead of
                // an else-if chain, so a member whose Type_Name matches none of them contributes
                // no parts.
                switch (OriData.Sec_Type)
                {
                    #region  单肢六边形钢板
                    // Welded-H layout split into plates. The case only acts when HH_STY is
                    // nonzero. With HH_STY equal to zero it leaves sec_Sub untouched, so in
                    // combined mode the whole member added before the switch is the single part.
                    case 13:
                        if (Convert.ToDouble(OriData.sec_Para["HH_STY"]) != 0)
                        {
                            // The three plates replace the whole welded H added above.
                            sec_Sub.Clear();
                            // All six dimensions come from sec_Para under the HH_ keys, not from a
                            // formed member. As the placements below use them, H is the overall
                            // height, B1/Tf1 the top plate, B2/Tf2 the bottom plate and Tw the web
                            // thickness.
                            double H = Convert.ToDouble(OriData.sec_Para["HH_H"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["HH_B1"]);
                            double B2 = Convert.ToDouble(OriData.sec_Para["HH_B2"]);
                            double Tw = Convert.ToDouble(OriData.sec_Para["HH_TW"]);
                            double Tf1 = Convert.ToDouble(OriData.sec_Para["HH_TF1"]);
                            double Tf2 = Convert.ToDouble(OriData.sec_Para["HH_TF2"]);

                            // Plate labels use the pattern -{width}x{thickness} with one decimal
                            // and no padding, because the ,0 alignment adds none. B2 = 300 and Tf2
                            // = 20 give "-300.0x20.0". The current culture decides the decimal
                            // separator, and every Formed_P in this method uses the same pattern.
                            string 名 = string.Format("-{0,0:F1}x{1,0:F1}", B2, Tf2);
                            var 实腹板小 = new section.Formed_P(B2, Tf2, 名);
                            // The bottom plate's centre sits half its thickness above y = 0, which
                            // puts its lower face exactly on y = 0.
                            var 位置小 = new MajorClass.section.Point(0, Tf2 / 2);
                            var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, 0);
                            sec_Sub.Add(实腹板小子);

                            string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", H - Tf1 - Tf2, Tw);
                            var 实腹板中 = new section.Formed_P(H - Tf1 - Tf2, Tw, 名2);
                            // The web fills the gap between the two plates: its length is H - Tf1
                            // - Tf2 and its centre is half that length above the bottom plate.
                            // With H = 500 and Tf1 = Tf2 = 20, the web is 460 long, centred at y =
                            // 20 + 230 = 250, and spans y = 20 to 480.
                            var 位置中 = new MajorClass.section.Point(0, Tf2 + (H - Tf1 - Tf2) / 2);
                            // The web gets an angle of π/2 while both plates get 0, so this plate,
                            // built with its length first, runs along y between the two horizontal
                            // plates.
                            var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, Math.PI / 2);
                            sec_Sub.Add(实腹板中子);

                            string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", B1, Tf1);
                            var 实腹板大 = new section.Formed_P(B1, Tf1, 名3);
                            // The top plate is centred at H - Tf1/2, so its upper face is exactly
                            // at y = H. With the example numbers it spans y = 480 to 500, meeting
                            // the web's top end.
                            var 位置大 = new MajorClass.section.Point(0, H - Tf1 / 2);
                            var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, 0);
                            sec_Sub.Add(实腹板大子);
                        }
                        break;
                    #endregion
                    #region 单肢三边形钢板
                    // Box built from four plates, added in this order: bottom B2×T2, two side
                    // plates of height H - T1 - T2 and thickness T3, and top B1×T1. B is the
                    // distance across the side plates' outer faces.
                    case 101:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["B1"]);
                            double B2 = Convert.ToDouble(OriData.sec_Para["B2"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);
                            double T2 = Convert.ToDouble(OriData.sec_Para["T2"]);
                            double T3 = Convert.ToDouble(OriData.sec_Para["T3"]);

                            string 名 = string.Format("-{0,0:F1}x{1,0:F1}", B2, T2);
                            var 实腹板小 = new section.Formed_P(B2, T2, 名);
                            var 位置小 = new MajorClass.section.Point(0, T2 / 2);
                            var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, 0);
                            sec_Sub.Add(实腹板小子);

                            // The side plates use the same height formula as the web in case 13
                            // but take T3 as thickness. They sit at x = ±(B/2 - T3/2), so their
                            // outer faces land on x = ±B/2; B = 400 and T3 = 12 put the centres at
                            // x = ±194.
                            string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", H - T1 - T2, T3);
                            var 实腹板左 = new section.Formed_P(H - T1 - T2, T3, 名左);
                            var 位置左 = new MajorClass.section.Point(-(B / 2 - T3 / 2), T2 + (H - T1 - T2) / 2);
                            var 实腹板左子 = new MajorClass.section.SubSecData(实腹板左, 位置左, Math.PI / 2);
                            sec_Sub.Add(实腹板左子);

                            string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", H - T1 - T2, T3);
                            var 实腹板右 = new section.Formed_P(H - T1 - T2, T3, 名右);
                            var 位置右 = new MajorClass.section.Point(B / 2 - T3 / 2, T2 + (H - T1 - T2) / 2);
                            var 实腹板右子 = new MajorClass.section.SubSecData(实腹板右, 位置右, Math.PI / 2);
                            sec_Sub.Add(实腹板右子);

                            // The top plate B1×T1 closes the box with its upper face at y = H. B1
                            // is independent of B, so this plate can overhang or fall short of the
                            // side plates.
                            string 名大 = string.Format("-{0,0:F1}x{1,0:F1}", B1, T1);
                            var 实腹板大 = new section.Formed_P(B1, T1, 名大);
                            var 位置大 = new MajorClass.section.Point(0, H - T1 / 2);
                            var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, 0);
                            sec_Sub.Add(实腹板大子);

                        }
                        break;
                    #endregion
                    #region 单肢型钢钢骨和钢板
                    // Formed member with a plate below and a plate above it: B4×T4 under y = 0,
                    // the member from y = 0 up to its height H, and B3×T3 on top. The member comes
                    // from formed_Sub[0] and H is read from it; only the four plate dimensions
                    // come from sec_Para.
                    case 102:
                        {
                            double B3 = Convert.ToDouble(OriData.sec_Para["B3"]);
                            double T3 = Convert.ToDouble(OriData.sec_Para["T3"]);
                            double B4 = Convert.ToDouble(OriData.sec_Para["B4"]);
                            double T4 = Convert.ToDouble(OriData.sec_Para["T4"]);

                            // This explicit cast throws InvalidCastException, before any part is
                            // added, if the element does not implement IFormedSecData.
                            var sbsecLI = (IFormedSecData)OriData.formed_Sub[0];

                            // Three separate Type_Name tests pick how the member is placed, and at
                            // most one can match a given name. An unmatched name adds no parts at
                            // all for this case, not even the two plates.
                            if (sbsecLI.Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                // HH_sty == 1 builds the member from three plates the same way
                                // case 13 does, using the member's own dimensions; any other value
                                // keeps it whole. Both branches add the base plate first and the
                                // cap plate last.
                                if (tem_sub.HH_sty == 1)
                                {
                                    double H = tem_sub.HH_h;
                                    double B1 = tem_sub.HH_b1;
                                    double B2 = tem_sub.HH_b2;
                                    double Tw = tem_sub.HH_tw;
                                    double Tf1 = tem_sub.HH_tf1;
                                    double Tf2 = tem_sub.hh_tf2;

                                    string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B4, T4);
                                    var FtfrFormed_P = new section.Formed_P(B4, T4, 名F);
                                    // A centre at -T4/2 puts the base plate's upper face on y = 0,
                                    // directly under the member's bottom.
                                    var 位置F = new section.Point(0, -T4 / 2);
                                    var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                                    sec_Sub.Add(subsec下分);

                                    string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", B2, Tf2);
                                    var 下钢板 = new section.Formed_P(B2, Tf2, 名下);
                                    var 位置下 = new MajorClass.section.Point(0, Tf2 / 2);
                                    var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下);
                                    sec_Sub.Add(下钢板子);

                                    // The web length is H - Tf1 - Tf2, centred between the two
                                    // flange plates as in case 13; the label uses the same length
                                    // and Tw.
                                    string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", H - Tf1 - Tf2, Tw);
                                    var 实腹板中 = new section.Formed_P(H - Tf1 - Tf2, Tw, 名左);
                                    var 位置中 = new MajorClass.section.Point(0, Tf2 + (H - Tf1 - Tf2) / 2);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, Math.PI / 2);
                                    sec_Sub.Add(实腹板中子);

                                    string 名W = string.Format("-{0,0:F1}x{1,0:F1}", B1, Tf1);
                                    var 实腹板大 = new section.Formed_P(B1, Tf1, 名W);
                                    var 位置W = new MajorClass.section.Point(0, H - Tf1 / 2);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置W, 0);
                                    sec_Sub.Add(实腹板大子);

                                    string 名T = string.Format("-{0,0:F1}x{1,0:F1}", B3, T3);
                                    var 实腹板 = new section.Formed_P(B3, T3, 名T);
                                    // The cap plate is centred at H + T3/2, so its lower face is
                                    // at y = H on top of the member. With H = 400 and T3 = 16 its
                                    // centre is at y = 408.
                                    var 位置T = new MajorClass.section.Point(0, H + T3 / 2);
                                    var 实腹板子 = new MajorClass.section.SubSecData(实腹板, 位置T, 0);
                                    sec_Sub.Add(实腹板子);
                                }
                                else
                                {
                                    double H = tem_sub.HH_h;
                                    double B1 = tem_sub.HH_b1;
                                    double B2 = tem_sub.HH_b2;
                                    double Tw = tem_sub.HH_tw;
                                    double Tf1 = tem_sub.HH_tf1;
                                    double Tf2 = tem_sub.hh_tf2;

                                    string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B4, T4);
                                    var FtfrFormed_P = new section.Formed_P(B4, T4, 名F);
                                    var 位置F = new section.Point(0, -T4 / 2);
                                    var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                                    sec_Sub.Add(subsec下分);

                                    // The welded member is placed whole at (0, 0) with angle 0,
                                    // the same point the three-plate branch builds up from. The
                                    // cap above still takes HH_h as the member's height.
                                    var subsecT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), 0);
                                    sec_Sub.Add(subsecT);

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", B3, T3);
                                    var 实腹板 = new section.Formed_P(B3, T3, 名);
                                    var 位置T = new section.Point(0, H + T3 / 2);
                                    var 实腹板子 = new section.SubSecData(实腹板, 位置T, 0);
                                    sec_Sub.Add(实腹板子);
                                }
                            }
                            // A hot-rolled H gets the same base and cap plates. H_h gives the
                            // cap's height.
                            if (sbsecLI.Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double H = tem_sub.H_h;
                                double B = tem_sub.H_b;
                                double T = tem_sub.H_t;
                                double Tw = tem_sub.H_tw;
                                double R = tem_sub.H_r;

                                string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B4, T4);
                                var FtfrFormed_P = new section.Formed_P(B4, T4, 名F);
                                var 位置F = new section.Point(0, -T4 / 2);
                                var subsec下分 = new section.SubSecData(FtfrFormed_P, 位置F, 0);
                                sec_Sub.Add(subsec下分);

                                // Same placement point and angle as the unsplit welded member; the
                                // I-section branch below uses y = H/2 instead.
                                var subsectw = new section.SubSecData((IFormedSecData)OriData.formed_Sub[0], new section.Point(0, 0), 0);
                                sec_Sub.Add(subsectw);

                                string 名 = string.Format("-{0,0:F1}x{1,0:F1}", B3, T3);
                                var 实腹板 = new section.Formed_P(B3, T3, 名);
                                var 位置 = new section.Point(0, H + T3 / 2);
                                var 实腹板子 = new section.SubSecData(实腹板, 位置, 0);
                                sec_Sub.Add(实腹板子);
                            }
                            // The I-section branch adds the same base and cap plates as the other
                            // two and differs only in the member's y position.
                            if (sbsecLI.Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double H = tem_sub.I_h;
                                double B = tem_sub.I_b;
                                double T = tem_sub.I_t;
                                double Tw = tem_sub.I_tw;
                                double R = tem_sub.I_r;
                                double R1 = tem_sub.I_r1;

                                string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B4, T4);
                                var FtfrFormed_P = new section.Formed_P(B4, T4, 名F);
                                var 位置F = new section.Point(0, -T4 / 2);
                                var subsec下分 = new section.SubSecData(FtfrFormed_P, 位置F, 0);
                                sec_Sub.Add(subsec下分);

                                // The I-beam's reference point is its centre, so it sits at H/2.
                                var subsectw = new section.SubSecData((IFormedSecData)OriData.formed_Sub[0], new section.Point(0, H / 2), 0);
                                sec_Sub.Add(subsectw);

                                string 名 = string.Format("-{0,0:F1}x{1,0:F1}", B3, T3);
                                var 实腹板 = new section.Formed_P(B3, T3, 名);
                                var 位置 = new section.Point(0, H + T3 / 2);
                                var 实腹板子 = new section.SubSecData(实腹板, 位置, 0);
                                sec_Sub.Add(实腹板子);
                            }
                        }
                        break;
                    #endregion
                    #region 单肢钢骨圆钢管
                    // Six-plate build from sec_Para alone: base B4×T4 below y = 0, bottom plate
                    // B2×T2, two side plates of height H - T1 - T2 and thickness T, top plate
                    // B1×T1 with its upper face at y = H, and cap B3×T3 resting on y = H. The six
                    // are added in that order.
                    case 103:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["B1"]);
                            double B2 = Convert.ToDouble(OriData.sec_Para["B2"]);
                            double B3 = Convert.ToDouble(OriData.sec_Para["B3"]);
                            double B4 = Convert.ToDouble(OriData.sec_Para["B4"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);
                            double T2 = Convert.ToDouble(OriData.sec_Para["T2"]);
                            double T3 = Convert.ToDouble(OriData.sec_Para["T3"]);
                            double T4 = Convert.ToDouble(OriData.sec_Para["T4"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);

                            // Base plate below y = 0, placed as in case 102.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B4, T4);
                            var FtfrFormed_P = new section.Formed_P(B4, T4, 名F);
                            var 位置F = new section.Point(0, -T4 / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                            sec_Sub.Add(subsec下分);

                            // Bottom plate from y = 0 to y = T2; the side plates start at its
                            // upper face.
                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", B2, T2);
                            var 下钢板 = new section.Formed_P(B2, T2, 名下);
                            var 位置下 = new MajorClass.section.Point(0, T2 / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下);
                            sec_Sub.Add(下钢板子);

                            // The side plates sit at x = ±(B/2 - T/2), so B is the outer width
                            // across their faces. With H = 600, T1 = T2 = 20 and T = 14, each
                            // plate is 560 long and centred at y = 300.
                            string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", H - T1 - T2, T);
                            var 实腹板左 = new section.Formed_P(H - T1 - T2, T, 名左);
                            var 位置左 = new MajorClass.section.Point(-(B / 2 - T / 2), T2 + (H - T1 - T2) / 2);
                            var 实腹板左子 = new MajorClass.section.SubSecData(实腹板左, 位置左, Math.PI / 2);
                            sec_Sub.Add(实腹板左子);

                            string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", H - T1 - T2, T);
                            var 实腹板右 = new section.Formed_P(H - T1 - T2, T, 名右);
                            var 位置右 = new MajorClass.section.Point(B / 2 - T / 2, T2 + (H - T1 - T2) / 2);
                            var 实腹板右子 = new MajorClass.section.SubSecData(实腹板右, 位置右, Math.PI / 2);
                            sec_Sub.Add(实腹板右子);

                            string 名上 = string.Format("-{0,0:F1}x{1,0:F1}", B1, T1);
                            var 实腹板上 = new section.Formed_P(B1, T1, 名上);
                            var 位置上 = new MajorClass.section.Point(0, H - T1 / 2);
                            var 实腹板上子 = new MajorClass.section.SubSecData(实腹板上, 位置上, 0);
                            sec_Sub.Add(实腹板上子);

                            // The cap B3×T3 sits directly on y = H, above the top plate that ends
                            // there.
                            string 名顶 = string.Format("-{0,0:F1}x{1,0:F1}", B3, T3);
                            var 实腹板顶 = new section.Formed_P(B3, T3, 名顶);
                            var 位置顶 = new MajorClass.section.Point(0, H + T3 / 2);
                            var 实腹板顶子 = new MajorClass.section.SubSecData(实腹板顶, 位置顶, 0);
                            sec_Sub.Add(实腹板顶子);

                        }
                        break;
                    #endregion
                    #region 单肢钢骨钢管
                    // Tube with a vertical web plate and a top plate. The tube from formed_Sub[0]
                    // is placed at the origin. The web runs from y = DO/2 up to y = H - T, where
                    // the top plate B×T starts, so H is the height from the origin to the top
                    // plate's upper face.
                    case 104:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double Tw = Convert.ToDouble(OriData.sec_Para["TW"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            // `as Formed_O` gives null for any other member type, and reading O_d
                            // then throws NullReferenceException, so this layout needs a Formed_O
                            // at index 0.
                            double DO = (OriData.formed_Sub[0] as Formed_O).O_d;
                            double tO = (OriData.formed_Sub[0] as Formed_O).O_t;

                            var subsec下分 = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0));
                            sec_Sub.Add(subsec下分);

                            // The web length is H - T - DO/2 and its centre is DO/2 plus half that
                            // length. With H = 800, T = 20 and DO = 300 the web is 630 long,
                            // centred at y = 465, and spans y = 150 to 780; Tw from sec_Para is
                            // its thickness.
                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", H - T - DO / 2, Tw);
                            var 下钢板 = new section.Formed_P(H - T - DO / 2, Tw, 名下);
                            var 位置下 = new MajorClass.section.Point(0, DO / 2 + (H - T - DO / 2) / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下, Math.PI / 2);
                            sec_Sub.Add(下钢板子);

                            // The top plate is centred at H - T/2 and spans y = 780 to 800 in the
                            // example, meeting the web's upper end.
                            string 名上 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                            var 实腹板上 = new section.Formed_P(B, T, 名上);
                            var 位置上 = new MajorClass.section.Point(0, H - T / 2);
                            var 实腹板上子 = new MajorClass.section.SubSecData(实腹板上, 位置上, 0);
                            sec_Sub.Add(实腹板上子);

                        }
                        break;
                    #endregion
                    #region 单肢双圆钢骨钢管
                    // Two tubes joined by one vertical plate. formed_Sub[1] at the origin is the
                    // lower tube and formed_Sub[0] at (0, H) is the upper one, so H is the
                    // distance between their reference points. Both must be Formed_O, or the `as`
                    // reads throw.
                    case 105:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);
                            double Do1 = (OriData.formed_Sub[0] as Formed_O).O_d;
                            double t0 = (OriData.formed_Sub[0] as Formed_O).O_t;
                            double Do2 = (OriData.formed_Sub[1] as Formed_O).O_d;
                            double t0_2 = (OriData.formed_Sub[1] as Formed_O).O_t;

                            // The lower tube is index 1. That is why the plate's start uses Do2,
                            // read from formed_Sub[1], and its far end uses Do1, read from
                            // formed_Sub[0].
                            var subsec下分 = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, 0));
                            sec_Sub.Add(subsec下分);

                            // The plate length H - Do1/2 - Do2/2 spans from y = Do2/2 to y = H -
                            // Do1/2, and T1 is its thickness. With H = 1000 and Do1 = Do2 = 300,
                            // it is 700 long and centred at y = 150 + 350 = 500.
                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", H - Do1 / 2 - Do2 / 2, T1);
                            var 下钢板 = new section.Formed_P(H - Do1 / 2 - Do2 / 2, T1, 名下);
                            var 位置下 = new MajorClass.section.Point(0, Do2 / 2 + (H - Do1 / 2 - Do2 / 2) / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下, Math.PI / 2);
                            sec_Sub.Add(下钢板子);

                            // The upper tube is added last, after the plate, with the two-argument
                            // constructor.
                            var 实腹板上子 = new MajorClass.section.SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, H));
                            sec_Sub.Add(实腹板上子);

                        }
                        break;
                    #endregion
                    #region 单肢双钢管钢骨相贯
                    // Two tubes joined by two side plates whose ends reach into the tube circles.
                    // The lower tube is formed_Sub[1] at the origin and the upper is formed_Sub[0]
                    // at (0, H). B is the outer width across both plates and T is their thickness.
                    case 106:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            double DO1 = (OriData.formed_Sub[0] as Formed_O).O_d;
                            double tO1 = (OriData.formed_Sub[0] as Formed_O).O_t;
                            double DO2 = (OriData.formed_Sub[1] as Formed_O).O_d;
                            double tO2 = (OriData.formed_Sub[1] as Formed_O).O_t;


                            var subsecO2 = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, 0));
                            sec_Sub.Add(subsecO2);

                            // struBian ends as (B - T)/2, the x distance from the centre to each
                            // plate's mid-thickness line. With B = 200 and T = 20 it is 90.
                            double struBian = B - T;
                            struBian /= 2;
                            // O1 and O2 measure how far inside a circle of diameter DO the line x
                            // = struBian meets it, counted from the circle's extreme point: DO/2
                            // minus the half-chord sqrt(DO²/4 - struBian²). With DO = 300 and
                            // struBian = 90, sqrt(22500 - 8100) = 120, so O = 30. If struBian
                            // exceeds DO/2, Math.Sqrt gets a negative argument and returns NaN,
                            // which then flows into the plate length and position.
                            double O1 = DO1 / 2 - Math.Sqrt((DO1 * DO1) / 4 - struBian * struBian);
                            double O2 = DO2 / 2 - Math.Sqrt((DO2 * DO2) / 4 - struBian * struBian);
                            // The plate length is the clear gap between the circles plus both
                            // penetrations. For H = 1000 with the example tubes this is 1000 - 150
                            // - 150 + 30 + 30 = 760.
                            double struLENS = H - DO1 / 2 - DO2 / 2 + O1 + O2;

                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", struLENS, T);
                            var 下钢板 = new section.Formed_P(struLENS, T, 名下);
                            // The plate starts at y = DO2/2 - O2, inside the lower circle, and is
                            // centred half its length above that: 120 + 380 = 500 in the example.
                            // It therefore ends at y = 880, the matching point inside the upper
                            // circle. x = -B/2 + T/2 puts its outer face at x = -B/2.
                            var 位置下 = new MajorClass.section.Point(-B / 2 + T / 2, (DO2 / 2 - O2) + struLENS / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下, Math.PI / 2);
                            sec_Sub.Add(下钢板子);

                            // The right plate mirrors the left one at x = B/2 - T/2, with the same
                            // length and centre height.
                            string 名下2 = string.Format("-{0,0:F1}x{1,0:F1}", struLENS, T);
                            var 下钢板2 = new section.Formed_P(struLENS, T, 名下2);
                            var 位置下2 = new MajorClass.section.Point(B / 2 - T / 2, (DO2 / 2 - O2) + struLENS / 2);
                            var 下钢板子2 = new MajorClass.section.SubSecData(下钢板2, 位置下2, Math.PI / 2);
                            sec_Sub.Add(下钢板子2);

                            // The upper tube is added last, at (0, H).
                            var subsec上 = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, H));
                            sec_Sub.Add(subsec上);

                        }
                        break;
                    #endregion
                    #region 单型钢钢骨扁钢
                    // Two copies of the same formed_Sub[0] member, mirrored about x = 0: the left
                    // one with the default angle at x = -(A/2 + B1), and the right one turned by π
                    // at x = +(A/2 + B1). B1 is CB_b of the member, so an element that is not a
                    // Formed_CB throws on that read.
                    case 107:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            double B1 = (OriData.formed_Sub[0] as Formed_CB).CB_b;
                            // With A = 200 and CB_b = 75 the two copies sit at x = -175 and x =
                            // 175.
                            var subsec = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2 - B1, 0));
                            sec_Sub.Add(subsec);

                            var subsec1 = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2 + B1, 0), Math.PI);
                            sec_Sub.Add(subsec1);
                        }
                        break;
                    #endregion
                    #region 单H型钢钢骨扁钢
                    // Two copies of formed_Sub[0] at x = ±A/2 with no extra offset: the left one
                    // turned by π, the right one using the two-argument constructor. A = 250
                    // places them at x = -125 and 125.
                    case 108:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, 0), Math.PI);
                            sec_Sub.Add(subLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, 0));
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H钢骨扁钢
                    // Same code and placements as case 108, so both codes produce identical parts.
                    case 109:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, 0), Math.PI);
                            sec_Sub.Add(subLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, 0));
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H型钢钢骨槽钢
                    // Same as case 107, but the offset is read from C_b, so formed_Sub[0] must be
                    // a Formed_C. The left copy uses the default angle and the right copy π.
                    case 110:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            double B1 = (OriData.formed_Sub[0] as Formed_C).C_b;
                            var subsubLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2 - B1, 0));
                            sec_Sub.Add(subsubLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2 + B1, 0), Math.PI);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H型钢钢骨槽钢
                    // Two copies of formed_Sub[0] at x = ±A/2 with different angles: π on the left
                    // and -π/2 on the right, so the pair is not the simple mirror of case 108.
                    // Only A is read, and the member type is not checked.
                    case 111:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subsubLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, 0), Math.PI);
                            sec_Sub.Add(subsubLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, 0), -Math.PI / 2);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H型钢钢骨不等边角钢
                    // A pair of Formed_BL members at x = ±A/2 with angles π on the left and -π/2
                    // on the right, as in case 111. The left one is a copy with its BL_b and BL_bb
                    // values exchanged.
                    case 112:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            // Both assignments read the original element, not framBL, so the
                            // exchange is complete even though BL_bb is written first. Reading
                            // framBL.BL_bb in the second assignment would copy back the value just
                            // written.
                            var framBL = new Formed_BL(OriData.formed_Sub[0] as Formed_BL);
                            framBL.BL_bb = (OriData.formed_Sub[0] as Formed_BL).BL_b;
                            framBL.BL_b = (OriData.formed_Sub[0] as Formed_BL).BL_bb;
                            var subsubLEFT = new SubSecData(framBL, new Point(-A / 2, 0), Math.PI);
                            sec_Sub.Add(subsubLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, 0), -Math.PI / 2);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H型钢钢骨不等边角钢
                    // Mirror of case 112: the unchanged member goes on the left with π, and the
                    // copy with BL_b and BL_bb exchanged goes on the right with -π/2.
                    case 113:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subsubLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, 0), Math.PI);
                            sec_Sub.Add(subsubLEFT);

                            var framBL = new Formed_BL(OriData.formed_Sub[0] as Formed_BL);
                            framBL.BL_bb = (OriData.formed_Sub[0] as Formed_BL).BL_b;
                            framBL.BL_b = (OriData.formed_Sub[0] as Formed_BL).BL_bb;
                            var subsub = new SubSecData(framBL, new Point(A / 2, 0), -Math.PI / 2);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H钢骨方钢管
                    // Two copies of formed_Sub[0] on opposite corners of an A-by-A square centred
                    // at the origin: (A/2, -A/2) turned by -π/2 and (-A/2, A/2) turned by π/2. A =
                    // 300 gives corners (150, -150) and (-150, 150).
                    case 114:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subsubLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, -A / 2), -Math.PI / 2);
                            sec_Sub.Add(subsubLEFT);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, A / 2), Math.PI / 2);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H钢骨方钢管
                    // Four copies of formed_Sub[0], one per corner of the A-by-A square, with
                    // angle π at (-,-), -π/2 at (+,-), π/2 at (-,+) and 0 at (+,+). The copies at
                    // (A/2, -A/2) and (-A/2, A/2) match case 114. List order is lower-left,
                    // lower-right, upper-left, upper-right.
                    case 115:
                        {
                            double A = Convert.ToDouble(OriData.sec_Para["A"]);
                            var subsubLEFT = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, -A / 2), Math.PI);
                            sec_Sub.Add(subsubLEFT);

                            var subsubdown = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, -A / 2), -Math.PI / 2);
                            sec_Sub.Add(subsubdown);
                            var subsubup = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-A / 2, A / 2), Math.PI / 2);
                            sec_Sub.Add(subsubup);

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(A / 2, A / 2), 0);
                            sec_Sub.Add(subsub);
                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢
                    // An H member lying on its side at y = 0, then a vertical plate rising from
                    // its web, two angles at x = ±B/2, and last the top plate B1×T1 whose upper
                    // face is at y = H. The vertical plate and both angles stop at the underside
                    // of the top plate.
                    case 116:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["B1"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);

                            // The H member is formed_Sub[0], which each Type_Name test reads again
                            // through an interface cast. The branches differ only in how the
                            // member is placed and where tw comes from.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    // In the three-plate build the member lies on its side: the
                                    // flange plates get angle π/2 at x = -(h/2 - tf1/2) and x =
                                    // h/2 - tf2/2, and the web plate lies along x at the origin
                                    // with angle 0. With h = 400 and tf1 = 20, the first flange
                                    // plate is centred at x = -190.
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);

                                    // The vertical plate starts at y = tw/2, the upper face of the
                                    // lying web, and ends at y = H - T1, the underside of the top
                                    // plate. With H = 700, tw = 10 and T1 = 20 it is 675 long and
                                    // centred at y = 5 + 337.5 = 342.5. T from sec_Para is its
                                    // thickness.
                                    string 名腹 = string.Format("-{0,0:F1}x{1,0:F1}", H - tw / 2 - T1, T);
                                    var 腹板 = new section.Formed_P(H - tw / 2 - T1, T, 名腹);
                                    var 位置腹 = new MajorClass.section.Point(0, (H - tw / 2 - T1) / 2 + tw / 2);
                                    var 腹板子 = new MajorClass.section.SubSecData(腹板, 位置腹, Math.PI / 2);
                                    sec_Sub.Add(腹板子);
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;
                                    // The whole welded member is placed at (h/2, 0) and turned by
                                    // π/2, the same point used for a hot-rolled H, while an
                                    // I-section is placed at the origin.
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);

                                    string 名腹 = string.Format("-{0,0:F1}x{1,0:F1}", H - tw / 2 - T1, T);
                                    var 腹板 = new section.Formed_P(H - tw / 2 - T1, T, 名腹);
                                    var 位置腹 = new MajorClass.section.Point(0, (H - tw / 2 - T1) / 2 + tw / 2);
                                    var 腹板子 = new MajorClass.section.SubSecData(腹板, 位置腹, Math.PI / 2);
                                    sec_Sub.Add(腹板子);
                                }
                            }
                            // A hot-rolled H is placed like the unsplit welded member and gets the
                            // same vertical plate, sized here with H_tw.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);

                                string 名腹 = string.Format("-{0,0:F1}x{1,0:F1}", H - tw / 2 - T1, T);
                                var 腹板 = new section.Formed_P(H - tw / 2 - T1, T, 名腹);
                                var 位置腹 = new MajorClass.section.Point(0, (H - tw / 2 - T1) / 2 + tw / 2);
                                var 腹板子 = new MajorClass.section.SubSecData(腹板, 位置腹, Math.PI / 2);
                                sec_Sub.Add(腹板子);
                            }
                            // An I-section is placed at the origin rather than at h/2, with the
                            // same angle. The plate formula is unchanged and uses I_tw.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);

                                string 名腹 = string.Format("-{0,0:F1}x{1,0:F1}", H - tw / 2 - T1, T);
                                var 腹板 = new section.Formed_P(H - tw / 2 - T1, T, 名腹);
                                var 位置腹 = new MajorClass.section.Point(0, (H - tw / 2 - T1) / 2 + tw / 2);
                                var 腹板子 = new MajorClass.section.SubSecData(腹板, 位置腹, Math.PI / 2);
                                sec_Sub.Add(腹板子);
                            }
                            // The angles come from formed_Sub[1] and sit at y = H - T1, the
                            // underside of the top plate: at x = -B/2 with angle -π/2 and at x =
                            // +B/2 with angle π. Both use the same element.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "等边角钢")
                            {
                                var subssubLeft = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(-B / 2, H - T1), -Math.PI / 2);
                                sec_Sub.Add(subssubLeft);

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, H - T1), Math.PI);
                                sec_Sub.Add(subssub);
                            }
                            // For an unequal angle, the left copy has BL_b and BL_bb exchanged,
                            // read from the original so the swap is complete, and the right one is
                            // the unchanged member. Any other Type_Name on formed_Sub[1] adds no
                            // angles, but the top plate is still added.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "不等边角钢")
                            {
                                var framBL = new Formed_BL(OriData.formed_Sub[1] as Formed_BL);
                                framBL.BL_bb = (OriData.formed_Sub[1] as Formed_BL).BL_b;
                                framBL.BL_b = (OriData.formed_Sub[1] as Formed_BL).BL_bb;
                                var subssubLeft = new SubSecData(framBL, new Point(-B / 2, H - T1), -Math.PI / 2);
                                sec_Sub.Add(subssubLeft);

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, H - T1), Math.PI);
                                sec_Sub.Add(subssub);
                            }

                            // The top plate is added on every path through this case, centred at H
                            // - T1/2 so it spans y = H - T1 to H.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B1, T1);
                            var FtfrFormed_P = new section.Formed_P(B1, T1, 名F);
                            var 位置F = new section.Point(0, H - T1 / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                            sec_Sub.Add(subsec下分);
                        }
                        break;
                    #endregion
                    #region 单H钢骨焊接工字钢
                    // Two channels facing each other with a vertical plate between them:
                    // formed_Sub[0] at the origin turned by π/2, and formed_Sub[1] at (0, H)
                    // turned by -π/2. Both must be Formed_C, because C_tw is read from each.
                    case 117:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            double tw = (OriData.formed_Sub[0] as Formed_C).C_tw;
                            double tw_2 = (OriData.formed_Sub[1] as Formed_C).C_tw;
                            var subssubLeft = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                            sec_Sub.Add(subssubLeft);

                            // The plate length is H - tw - tw_2: it starts at y = tw, above the
                            // lower channel, and stops tw_2 short of y = H. H = 500 with tw = tw_2
                            // = 8 gives 484, centred at y = 8 + 242 = 250.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", H - tw - tw_2, T);
                            var FtfrFormed_P = new section.Formed_P(H - tw - tw_2, T, 名F);
                            var 位置F = new section.Point(0, tw + (H - tw - tw_2) / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F, Math.PI / 2);
                            sec_Sub.Add(subsec下分);

                            // The upper channel is added after the plate, so the list order is
                            // lower channel, plate, upper channel.
                            var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, H), -Math.PI / 2);
                            sec_Sub.Add(subssub);
                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢腹板
                    // Two H members joined by a vertical plate: formed_Sub[1] lies at y = 0,
                    // formed_Sub[0] lies at y = H, and the plate spans between their webs. The
                    // plate is built last but inserted after the lower member's parts, so the list
                    // reads lower member, plate, upper member.
                    case 118:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);

                            // add_LI counts the parts the lower member adds (3 when split into
                            // plates, 1 otherwise) and becomes the plate's insert position;
                            // sec_ADD holds the lower member's web thickness. If Type_Name matches
                            // no test, both stay 0, and the plate goes to index 0 with sec_ADD
                            // adding nothing to its length.
                            int add_LI = 0;
                            double sec_ADD = 0;
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[1] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    // The lower member is split into plates around the origin and
                                    // lies on its side, the same layout as in case 116.
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);

                                    // This branch added three parts, so the plate will be inserted
                                    // right after them.
                                    sec_ADD = tw;
                                    add_LI = 3;
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;
                                    // The whole lower member goes at (h/2, 0) turned by π/2, which
                                    // adds one part.
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    sec_ADD = tw;
                                    add_LI = 1;
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[1] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                                add_LI = 1;
                            }
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[1] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                // An I-section goes at the origin rather than at h/2; it is still
                                // one part.
                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                                add_LI = 1;
                            }

                            // LASTADD takes the upper member's web thickness. It stays 0 if that
                            // member's Type_Name matches no test, and the plate then reaches y =
                            // H.
                            double LASTADD = 0;
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    // The upper member uses the same x layout as the lower one,
                                    // moved up to y = H.
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, H);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);

                                    string 名大 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名大);
                                    var 位置中 = new MajorClass.section.Point(0, H);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名2);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, H);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);

                                    LASTADD = tw;
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, H), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    LASTADD = tw;
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, H), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                LASTADD = tw;
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, H), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                LASTADD = tw;
                            }

                            // The plate length H - sec_ADD/2 - LASTADD/2 runs from the lower web's
                            // upper face to the upper web's lower face, and its centre is
                            // sec_ADD/2 plus half that length. H = 600 with a lower tw of 10 and
                            // an upper tw of 12 gives 589, centred at y = 5 + 294.5 = 299.5 and
                            // ending at y = 594.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", H - sec_ADD / 2 - LASTADD / 2, T);
                            var FtfrFormed_P = new section.Formed_P(H - sec_ADD / 2 - LASTADD / 2, T, 名F);
                            var 位置F = new section.Point(0, sec_ADD / 2 + (H - sec_ADD / 2 - LASTADD / 2) / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F, Math.PI / 2);
                            // Insert instead of Add places the plate right after the lower
                            // member's parts. The index counts from the start of sec_Sub, which
                            // includes any part added before the switch.
                            sec_Sub.Insert(add_LI, subsec下分);
                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢腹板和两侧钢筋
                    // One H member lying at y = 0, a vertical plate from its web up to a top
                    // plate, and the top plate B1×T1 with its upper face at y = H. This is case
                    // 116 without the angles.
                    case 119:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["B1"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);

                            // sec_ADD takes the member's web thickness. If Type_Name matches no
                            // test it stays 0, and the plate starts at y = 0.
                            double sec_ADD = 0;
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名2);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);

                                    sec_ADD = tw;
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    sec_ADD = tw;
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                            }

                            // The plate length is H - sec_ADD/2 - T1. H = 500, tw = 8 and T1 = 16
                            // give 480, centred at y = 4 + 240 = 244, so it ends at y = 484, where
                            // the top plate begins.
                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", H - sec_ADD / 2 - T1, T);
                            var 下钢板 = new section.Formed_P(H - sec_ADD / 2 - T1, T, 名下);
                            var 位置下 = new MajorClass.section.Point(0, sec_ADD / 2 + (H - sec_ADD / 2 - T1) / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下, Math.PI / 2);
                            sec_Sub.Add(下钢板子);

                            // The top plate is added after the vertical plate and centred at H -
                            // T1/2.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B1, T1);
                            var FtfrFormed_P = new section.Formed_P(B1, T1, 名F);
                            var 位置F = new section.Point(0, H - T1 / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                            sec_Sub.Add(subsec下分);

                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢腹板和两侧钢筋
                    // An H member lying at y = 0, the channel formed_Sub[1] at (0, H) turned by
                    // -π/2, and a vertical plate between them. The plate is inserted after the H
                    // member's parts, giving the order H parts, plate, channel.
                    case 120:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);

                            double sec_ADD = 0;
                            // add_LI follows case 118: 3 for the split welded H, 1 for a whole
                            // member, and 0 when no Type_Name test matches.
                            int add_LI = 0;
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名2);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);
                                    sec_ADD = tw;
                                    add_LI = 3;
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    sec_ADD = tw;
                                    add_LI = 1;
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                                add_LI = 1;
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                sec_ADD = tw;
                                add_LI = 1;
                            }
                            var subssubLeft = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, H), -Math.PI / 2);
                            sec_Sub.Add(subssubLeft);

                            // The channel must be a Formed_C; its web thickness C_tw is how far
                            // the plate stops short of y = H.
                            double tw_1 = (OriData.formed_Sub[1] as Formed_C).C_tw;

                            // The plate length is H - sec_ADD/2 - tw_1. H = 400, tw = 10 and tw_1
                            // = 7 give 388, centred at y = 5 + 194 = 199 and ending at y = 393.
                            string 名下 = string.Format("-{0,0:F1}x{1,0:F1}", H - sec_ADD / 2 - tw_1, T);
                            var 下钢板 = new section.Formed_P(H - sec_ADD / 2 - tw_1, T, 名下);
                            var 位置下 = new MajorClass.section.Point(0, sec_ADD / 2 + (H - sec_ADD / 2 - tw_1) / 2);
                            var 下钢板子 = new MajorClass.section.SubSecData(下钢板, 位置下, Math.PI / 2);
                            // The channel is already in the list, so Insert at add_LI puts the
                            // plate before it. The index counts from the start of sec_Sub,
                            // including any part added before the switch.
                            sec_Sub.Insert(add_LI, 下钢板子);
                        }
                        break;
                    #endregion
                    // An upright H member centred on the origin, a side plate B×T at each end of
                    // an overall width H, and a link plate joining each side of the web to its
                    // side plate. Here H is the overall width across the side plates, while h is
                    // the member's own height.
                    case 121:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double T = Convert.ToDouble(OriData.sec_Para["T"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);

                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    // The split branch keeps the member upright, with the flange
                                    // plates at angle 0: b1×tf1 has its upper face at y = h/2, and
                                    // b2×tf2 has its lower face at y = -h/2.
                                    var 位置小 = new MajorClass.section.Point(0, h / 2 - tf1 / 2);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, 0);
                                    sec_Sub.Add(实腹板小子);

                                    string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                    var 左钢板 = new section.Formed_P(B, T, 名左);
                                    // The side plates stand at angle π/2 at x = ±(H/2 - T/2), so
                                    // their outer faces are at x = ±H/2. B is their length and T
                                    // their thickness.
                                    var 位置左 = new MajorClass.section.Point(-H / 2 + T / 2, 0);
                                    var 左钢板子 = new MajorClass.section.SubSecData(左钢板, 位置左, Math.PI / 2);
                                    sec_Sub.Add(左钢板子);

                                    // The link plates fill x from the web face at tw/2 to the side
                                    // plate's inner face at H/2 - T. H = 600, T = 20 and tw = 10
                                    // give a length of 275, centred at x = -(5 + 137.5) = -142.5.
                                    // T1 is their thickness, and they lie at y = 0 with angle 0.
                                    string 名左中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                    var 左连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名左中);
                                    var 位置左中 = new MajorClass.section.Point(-tw / 2 - (H / 2 - T - tw / 2) / 2, 0);
                                    var 左连板子 = new MajorClass.section.SubSecData(左连板, 位置左中, 0);
                                    sec_Sub.Add(左连板子);

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    // The web is centred at (tf2 - tf1)/2 so it spans exactly
                                    // between the flanges. With h = 400, tf1 = 20 and tf2 = 16 it
                                    // is 364 long, centred at y = -2, and spans -184 to 180.
                                    var 位置中 = new MajorClass.section.Point(0, (tf2 - tf1) / 2);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, Math.PI / 2);
                                    sec_Sub.Add(实腹板中子);

                                    string 名右中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                    var 右连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名右中);
                                    var 位置右中 = new MajorClass.section.Point(tw / 2 + (H / 2 - T - tw / 2) / 2, 0);
                                    var 右连板子 = new MajorClass.section.SubSecData(右连板, 位置右中, 0);
                                    sec_Sub.Add(右连板子);

                                    string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                    var 右钢板 = new section.Formed_P(B, T, 名右);
                                    var 位置右 = new MajorClass.section.Point(H / 2 - T / 2, 0);
                                    var 右钢板子 = new MajorClass.section.SubSecData(右钢板, 位置右, Math.PI / 2);
                                    sec_Sub.Add(右钢板子);

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    // The bottom flange is added last. List order is top flange,
                                    // left side plate, left link, web, right link, right side
                                    // plate, bottom flange.
                                    var 位置大 = new MajorClass.section.Point(0, -h / 2 + tf2 / 2);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, 0);
                                    sec_Sub.Add(实腹板大子);
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    double tw = tem_sub.HH_tw;
                                    // The unsplit member is placed at (0, -h/2) with no rotation,
                                    // standing centred on y = 0 like the split branch.
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, -h / 2), 0);
                                    sec_Sub.Add(subssub);

                                    // The four plates repeat the split branch; only the flanges
                                    // and web are replaced by the single member added first.
                                    string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                    var 左钢板 = new section.Formed_P(B, T, 名左);
                                    var 位置左 = new MajorClass.section.Point(-H / 2 + T / 2, 0);
                                    var 左钢板子 = new MajorClass.section.SubSecData(左钢板, 位置左, Math.PI / 2);
                                    sec_Sub.Add(左钢板子);

                                    string 名左中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                    var 左连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名左中);
                                    var 位置左中 = new MajorClass.section.Point(-tw / 2 - (H / 2 - T - tw / 2) / 2, 0);
                                    var 左连板子 = new MajorClass.section.SubSecData(左连板, 位置左中, 0);
                                    sec_Sub.Add(左连板子);

                                    string 名右中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                    var 右连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名右中);
                                    var 位置右中 = new MajorClass.section.Point(tw / 2 + (H / 2 - T - tw / 2) / 2, 0);
                                    var 右连板子 = new MajorClass.section.SubSecData(右连板, 位置右中, 0);
                                    sec_Sub.Add(右连板子);

                                    string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                    var 右钢板 = new section.Formed_P(B, T, 名右);
                                    var 位置右 = new MajorClass.section.Point(H / 2 - T / 2, 0);
                                    var 右钢板子 = new MajorClass.section.SubSecData(右钢板, 位置右, Math.PI / 2);
                                    sec_Sub.Add(右钢板子);
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double tw = tem_sub.H_tw;

                                // A hot-rolled H is placed like the unsplit welded member, at (0,
                                // -h/2) with angle 0, and added before the plates; H_tw sizes the
                                // link plates.
                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, -h / 2), 0);
                                sec_Sub.Add(subssub);

                                string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                var 左钢板 = new section.Formed_P(B, T, 名左);
                                var 位置左 = new MajorClass.section.Point(-H / 2 + T / 2, 0);
                                var 左钢板子 = new MajorClass.section.SubSecData(左钢板, 位置左, Math.PI / 2);
                                sec_Sub.Add(左钢板子);

                                string 名左中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                var 左连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名左中);
                                var 位置左中 = new MajorClass.section.Point(-tw / 2 - (H / 2 - T - tw / 2) / 2, 0);
                                var 左连板子 = new MajorClass.section.SubSecData(左连板, 位置左中, 0);
                                sec_Sub.Add(左连板子);

                                string 名右中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                var 右连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名右中);
                                var 位置右中 = new MajorClass.section.Point(tw / 2 + (H / 2 - T - tw / 2) / 2, 0);
                                var 右连板子 = new MajorClass.section.SubSecData(右连板, 位置右中, 0);
                                sec_Sub.Add(右连板子);

                                string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                var 右钢板 = new section.Formed_P(B, T, 名右);
                                var 位置右 = new MajorClass.section.Point(H / 2 - T / 2, 0);
                                var 右钢板子 = new MajorClass.section.SubSecData(右钢板, 位置右, Math.PI / 2);
                                sec_Sub.Add(右钢板子);
                            }
                            // The I-section branch differs in order and position: the member goes
                            // at the origin and is added between the left and right link plates
                            // instead of first.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double tw = tem_sub.I_tw;

                                string 名左 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                var 左钢板 = new section.Formed_P(B, T, 名左);
                                var 位置左 = new MajorClass.section.Point(-H / 2 + T / 2, 0);
                                var 左钢板子 = new MajorClass.section.SubSecData(左钢板, 位置左, Math.PI / 2);
                                sec_Sub.Add(左钢板子);

                                string 名左中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                var 左连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名左中);
                                var 位置左中 = new MajorClass.section.Point(-tw / 2 - (H / 2 - T - tw / 2) / 2, 0);
                                var 左连板子 = new MajorClass.section.SubSecData(左连板, 位置左中, 0);
                                sec_Sub.Add(左连板子);

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), 0);
                                sec_Sub.Add(subssub);

                                string 名右中 = string.Format("-{0,0:F1}x{1,0:F1}", H / 2 - T - tw / 2, T1);
                                var 右连板 = new section.Formed_P(H / 2 - T - tw / 2, T1, 名右中);
                                var 位置右中 = new MajorClass.section.Point(tw / 2 + (H / 2 - T - tw / 2) / 2, 0);
                                var 右连板子 = new MajorClass.section.SubSecData(右连板, 位置右中, 0);
                                sec_Sub.Add(右连板子);

                                string 名右 = string.Format("-{0,0:F1}x{1,0:F1}", B, T);
                                var 右钢板 = new section.Formed_P(B, T, 名右);
                                var 位置右 = new MajorClass.section.Point(H / 2 - T / 2, 0);
                                var 右钢板子 = new MajorClass.section.SubSecData(右钢板, 位置右, Math.PI / 2);
                                sec_Sub.Add(右钢板子);
                            }
                        }
                        break;
                    #region 单H钢骨H型钢热轧H型钢 和 双钢骨H型钢
                    // Two members stacked without a plate: formed_Sub[0] at the origin turned by
                    // π/2, and formed_Sub[1] at (0, H) turned by -π/2. The case label is the
                    // constant FunctionClass.sec201.
                    case FunctionClass.sec201:
                        {
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            // Replacing the quadrant lists here drops parts from an earlier call.
                            // This case fills only subDL and subUL and leaves the right-hand lists
                            // empty.
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();

                            var subssub_L_001 = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                            sec_Sub.Add(subssub_L_001);
                            // The quadrant list gets a new SubSecData built from the same entry,
                            // not the entry itself, so each part in sec_Sub has its own matching
                            // object in a quadrant list.
                            subDL.Add(new SubSecData(subssub_L_001));

                            // The upper member from formed_Sub[1] is turned the opposite way, and
                            // its copy goes to subUL.
                            var subssub_R_002 = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, H), -Math.PI / 2);
                            sec_Sub.Add(subssub_R_002);
                            subUL.Add(new SubSecData(subssub_R_002));
                        }
                        break;
                    // Two H members stacked: formed_Sub[1] is the lower one at y = 0 and goes to
                    // subDL, and formed_Sub[0] is the upper one at y = H and goes to subUL.
                    // Placement per Type_Name follows case 118, without the joining plate.
                    case 202:
                        {
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);

                            // Lower member parts: three plates, all copied to subDL, for a split
                            // welded H, and one part otherwise. An unmatched Type_Name adds
                            // nothing.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[1] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);
                                    subDL.Add(new SubSecData(实腹板小子));

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);
                                    subDL.Add(new SubSecData(实腹板中子));

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);
                                    subDL.Add(new SubSecData(实腹板大子));
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    subDL.Add(new SubSecData(subssub));
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[1] as Formed_H;
                                double h = tem_sub.H_h;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "工字钢")
                            {
                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }

                            // The upper member's parts repeat the same x layout at y = H and are
                            // copied to subUL.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, H);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);
                                    subUL.Add(new SubSecData(实腹板小子));

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, H);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);
                                    subUL.Add(new SubSecData(实腹板中子));

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, H);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);
                                    subUL.Add(new SubSecData(实腹板大子));
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, H), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    subUL.Add(new SubSecData(subssub));
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, H), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subUL.Add(new SubSecData(subssub));
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, H), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subUL.Add(new SubSecData(subssub));
                            }
                        }
                        break;
                    // An H member at y = 0 goes into subDL, and the angles and top plate go into
                    // subUL, laid out as in case 116 but without the vertical plate. B sets the
                    // angles' x positions and B1×T1 the top plate.
                    case 203:
                        {
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            double B1 = Convert.ToDouble(OriData.sec_Para["B1"]);
                            double T1 = Convert.ToDouble(OriData.sec_Para["T1"]);

                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);
                                    subDL.Add(new SubSecData(实腹板小子));

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);
                                    subDL.Add(new SubSecData(实腹板中子));

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);
                                    subDL.Add(new SubSecData(实腹板大子));
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    subDL.Add(new SubSecData(subssub));
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;
                                double b = tem_sub.H_b;
                                double t = tem_sub.H_t;
                                double tw = tem_sub.H_tw;
                                double r = tem_sub.H_r;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_I;
                                double h = tem_sub.I_h;
                                double b = tem_sub.I_b;
                                double t = tem_sub.I_t;
                                double tw = tem_sub.I_tw;
                                double r = tem_sub.I_r;
                                double r1 = tem_sub.I_r1;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }
                            // Both angles go to subUL; none go to subUR.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "等边角钢")
                            {
                                var subssub_L_001 = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(-B / 2, H - T1), -Math.PI / 2);
                                sec_Sub.Add(subssub_L_001);
                                subUL.Add(new SubSecData(subssub_L_001));

                                var subssubLeft = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, H - T1), Math.PI);
                                sec_Sub.Add(subssubLeft);
                                subUL.Add(new SubSecData(subssubLeft));
                            }
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "不等边角钢")
                            {
                                // For unequal angles the left copy has BL_b and BL_bb exchanged,
                                // reading both values from the original element.
                                var framBL = new Formed_BL(OriData.formed_Sub[1] as Formed_BL);
                                framBL.BL_bb = (OriData.formed_Sub[1] as Formed_BL).BL_b;
                                framBL.BL_b = (OriData.formed_Sub[1] as Formed_BL).BL_bb;
                                var subssub_L_001 = new SubSecData(framBL, new Point(-B / 2, H - T1), -Math.PI / 2);
                                sec_Sub.Add(subssub_L_001);
                                subUL.Add(new SubSecData(subssub_L_001));

                                var subssubLeft = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, H - T1), Math.PI);
                                sec_Sub.Add(subssubLeft);
                                subUL.Add(new SubSecData(subssubLeft));
                            }

                            // The top plate is added on every path, to both sec_Sub and subUL,
                            // centred at H - T1/2.
                            string 名F = string.Format("-{0,0:F1}x{1,0:F1}", B1, T1);
                            var FtfrFormed_P = new section.Formed_P(B1, T1, 名F);
                            var 位置F = new section.Point(0, H - T1 / 2);
                            var subsec下分 = new SubSecData(FtfrFormed_P, 位置F);
                            sec_Sub.Add(subsec下分);
                            subUL.Add(new SubSecData(subsec下分));
                        }
                        break;
                    // The H member from formed_Sub[0] at y = 0 goes into subDL, and formed_Sub[1]
                    // is placed whole at (0, H) with angle -π/2 into subUL, whatever its type.
                    case 204:
                        {
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);

                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "焊接H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_HH;
                                if (tem_sub.HH_sty == 1)
                                {
                                    double h = tem_sub.HH_h;
                                    double b1 = tem_sub.HH_b1;
                                    double b2 = tem_sub.HH_b2;
                                    double tw = tem_sub.HH_tw;
                                    double tf1 = tem_sub.HH_tf1;
                                    double tf2 = tem_sub.hh_tf2;

                                    string 名 = string.Format("-{0,0:F1}x{1,0:F1}", b1, tf1);
                                    var 实腹板小 = new section.Formed_P(b1, tf1, 名);
                                    var 位置小 = new MajorClass.section.Point(-h / 2 + tf1 / 2, 0);
                                    var 实腹板小子 = new MajorClass.section.SubSecData(实腹板小, 位置小, Math.PI / 2);
                                    sec_Sub.Add(实腹板小子);
                                    subDL.Add(new SubSecData(实腹板小子));

                                    string 名2 = string.Format("-{0,0:F1}x{1,0:F1}", h - tf1 - tf2, tw);
                                    var 实腹板中 = new section.Formed_P(h - tf1 - tf2, tw, 名2);
                                    var 位置中 = new MajorClass.section.Point(0, 0);
                                    var 实腹板中子 = new MajorClass.section.SubSecData(实腹板中, 位置中, 0);
                                    sec_Sub.Add(实腹板中子);
                                    subDL.Add(new SubSecData(实腹板中子));

                                    string 名3 = string.Format("-{0,0:F1}x{1,0:F1}", b2, tf2);
                                    var 实腹板大 = new section.Formed_P(b2, tf2, 名3);
                                    var 位置大 = new MajorClass.section.Point(h / 2 - tf2 / 2, 0);
                                    var 实腹板大子 = new MajorClass.section.SubSecData(实腹板大, 位置大, Math.PI / 2);
                                    sec_Sub.Add(实腹板大子);
                                    subDL.Add(new SubSecData(实腹板大子));
                                }
                                else
                                {
                                    double h = tem_sub.HH_h;
                                    var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                    sec_Sub.Add(subssub);
                                    subDL.Add(new SubSecData(subssub));
                                }
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "热轧H型钢")
                            {
                                var tem_sub = OriData.formed_Sub[0] as Formed_H;
                                double h = tem_sub.H_h;

                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(h / 2, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "工字钢")
                            {
                                var subssub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(0, 0), Math.PI / 2);
                                sec_Sub.Add(subssub);
                                subDL.Add(new SubSecData(subssub));
                            }

                            // The upper member is placed without any Type_Name test, so it is
                            // added even when the lower member's Type_Name matched no test.
                            var subssubUp = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, H), -Math.PI / 2);
                            sec_Sub.Add(subssubUp);
                            subUL.Add(new SubSecData(subssubUp));
                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢等边角钢 双角钢
                    // Four angles, one per quadrant: formed_Sub[0] supplies the lower pair at y =
                    // -H/2 and formed_Sub[1] the upper pair at y = +H/2, all at x = ±B/2. Each
                    // angle goes to the quadrant list named for its corner.
                    case 401:
                        {
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);

                            // The lower pair: left at (-B/2, -H/2) with angle 0, and right at
                            // (B/2, -H/2) with π/2. B = 300 and H = 500 give x = ±150 and y =
                            // -250.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "等边角钢")
                            {
                                var subsubL = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-B / 2, -H / 2), 0);
                                sec_Sub.Add(subsubL);
                                subDL.Add(new SubSecData(subsubL));

                                var subsubR = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(B / 2, -H / 2), Math.PI / 2);
                                sec_Sub.Add(subsubR);
                                subDR.Add(new SubSecData(subsubR));
                            }
                            // For unequal angles the lower-left copy has its BL_b and BL_bb values
                            // exchanged, and the lower-right one is unchanged.
                            if (((IFormedSecData)OriData.formed_Sub[0]).Type_Name == "不等边角钢")
                            {
                                var framBL = new Formed_BL(OriData.formed_Sub[0] as Formed_BL);
                                framBL.BL_bb = (OriData.formed_Sub[0] as Formed_BL).BL_b;
                                framBL.BL_b = (OriData.formed_Sub[0] as Formed_BL).BL_bb;
                                var subsubL = new SubSecData(framBL, new Point(-B / 2, -H / 2), 0);
                                sec_Sub.Add(subsubL);
                                subDL.Add(new SubSecData(subsubL));

                                var subsubR = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(B / 2, -H / 2), Math.PI / 2);
                                sec_Sub.Add(subsubR);
                                subDR.Add(new SubSecData(subsubR));
                            }
                            // The upper pair: left at (-B/2, H/2) with -π/2, and right at (B/2,
                            // H/2) with π.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "等边角钢")
                            {
                                var subsubL_U = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(-B / 2, H / 2), -Math.PI / 2);
                                sec_Sub.Add(subsubL_U);
                                subUL.Add(new SubSecData(subsubL_U));

                                var subsubR_U = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, H / 2), Math.PI);
                                sec_Sub.Add(subsubR_U);
                                subUR.Add(new SubSecData(subsubR_U));

                            }
                            // For unequal angles the exchange is on the upper-right copy, the
                            // reverse of the lower pair.
                            if (((IFormedSecData)OriData.formed_Sub[1]).Type_Name == "不等边角钢")
                            {
                                var subsubL_U = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(-B / 2, H / 2), -Math.PI / 2);
                                sec_Sub.Add(subsubL_U);
                                subUL.Add(new SubSecData(subsubL_U));

                                var framBL = new Formed_BL(OriData.formed_Sub[1] as Formed_BL);
                                framBL.BL_bb = (OriData.formed_Sub[1] as Formed_BL).BL_b;
                                framBL.BL_b = (OriData.formed_Sub[1] as Formed_BL).BL_bb;
                                var subsubR_U = new SubSecData(framBL, new Point(B / 2, H / 2), Math.PI);
                                sec_Sub.Add(subsubR_U);
                                subUR.Add(new SubSecData(subsubR_U));
                            }
                        }
                        break;
                    #endregion
                    #region 单H钢骨H型钢等边角钢 双加劲板骨
                    // formed_Sub[1] at the origin goes into subDL, and two copies of formed_Sub[0]
                    // at (±B/2, H) go into subUL and subUR. All three use the two-argument
                    // constructor.
                    case 301:
                        {
                            subUL = new ArrayList();
                            subDL = new ArrayList();
                            subUR = new ArrayList();
                            subDR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);
                            var subsubU = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(0, 0));
                            sec_Sub.Add(subsubU);
                            subDL.Add(new SubSecData(subsubU));

                            var subsub = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-B / 2, H));
                            sec_Sub.Add(subsub);
                            subUL.Add(new SubSecData(subsub));

                            var subsub2 = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(B / 2, H));
                            sec_Sub.Add(subsub2);
                            subUR.Add(new SubSecData(subsub2));
                        }
                        break;
                    // Four members with no angle argument: two copies of formed_Sub[1] at (±B/2,
                    // -H/2) into subDL and subDR, and two of formed_Sub[0] at (±B/2, H/2) into
                    // subUL and subUR. The order in which the lists are replaced differs from the
                    // other cases but has no effect.
                    case 402:
                        {
                            subDL = new ArrayList();
                            subDR = new ArrayList();
                            subUL = new ArrayList();
                            subUR = new ArrayList();
                            double H = Convert.ToDouble(OriData.sec_Para["H"]);
                            double B = Convert.ToDouble(OriData.sec_Para["B"]);

                            var subsubL = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(-B / 2, -H / 2));
                            sec_Sub.Add(subsubL);
                            subDL.Add(new SubSecData(subsubL));

                            var subsubR = new SubSecData((IFormedSecData)OriData.formed_Sub[1], new Point(B / 2, -H / 2));
                            sec_Sub.Add(subsubR);
                            subDR.Add(new SubSecData(subsubR));

                            var subsubLU = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(-B / 2, H / 2));
                            sec_Sub.Add(subsubLU);
                            subUL.Add(new SubSecData(subsubLU));

                            var subsubRU = new SubSecData((IFormedSecData)OriData.formed_Sub[0], new Point(B / 2, H / 2));
                            sec_Sub.Add(subsubRU);
                            subUR.Add(new SubSecData(subsubRU));
                        }
                        break;
                    #endregion
                    // Unlisted codes add nothing and leave the quadrant lists untouched.
                    default:
                        break;
                }
            }

        }
    }
}
