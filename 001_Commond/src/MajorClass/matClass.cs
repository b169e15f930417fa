/*
 * Holds the design properties of one concrete grade (matClass) and one steel bar grade (stbClass),
 * and derives member detailing values from them: flange width, stirrup spacing, diameter and type,
 * bars per row, cover thickness and anchorage length. Each class fills its fields from a grade
 * table in setvalue, which both constructors call after they resolve the grade number or name.
 * Most property getters and every helper method also write a calculation-note line into the
 * private doc field as a side effect. So Doc should be read right after the call whose note is
 * wanted, because the next getter or method call replaces it. stbClass.getanchLen builds its own
 * matClass to look up the concrete tensile strength.
 */
using System;
using System.Linq;

namespace Commond.MajorClass
{
    /// <summary>
    /// 混凝土材料类
    /// </summary>
    public class matClass
    {
        /// <summary>
        /// 类型 0:普通混凝土；1：构件长边长小于300
        /// </summary>
        private int mat_co; //类型

        /// <summary>
        /// 计算书
        /// </summary>
        private string doc; 

        /// <summary>
        /// 编号
        /// </summary>
        private int mat_no; //编号

        /// <summary>
        /// 等级
        /// </summary>
        private string mat_grade;   //等级


        /// <summary>
        /// 混凝土弹性模量
        /// </summary>
        private double mat_Ec;  //混凝土弹性模量
        /// <summary>
        /// 受弯构件的强度影响系数
        /// </summary>
        private double mat_Bc;  //受弯构件的强度影响系数
        /// <summary>
        /// 受压区混凝土矩形应力图的影响系数
        /// </summary>
        private double mat_a1;  //受压区混凝土矩形应力图的影响系数
        /// <summary>
        /// 受际区混凝土矩形应力图的影响系数
        /// </summary>
        private double mat_b1;  //受际区混凝土矩形应力图的影响系数
        /// <summary>
        /// 混凝土应力值为fcm时的压应变
        /// </summary>
        private double mat_ecu;  //混凝土应力值为fcm时的压应变

        /// <summary>
        /// 轴心抗压强度
        /// </summary>
        private double mat_fc;//,混凝土轴心抗压强度设计值

        /// <summary>
        /// 轴心抗拉强度
        /// </summary>
        private double mat_ft;//,混凝土轴心抗拉强度设计值

        /// <summary>
        /// 轴心抗压强度标准值
        /// </summary>
        private double mat_fck;//,混凝土轴心抗压强度标准值

        /// <summary>
        /// 混凝土立方体抗压强度标准值
        /// </summary>
        private double mat_fcuk;//混凝土立方体抗压强度标准值

        /// <summary>
        /// 轴心抗拉强度标准值
        /// </summary>
        private double mat_ftk;//,混凝土轴心抗拉强度标准值

        /// <summary>
        /// When this is 1, the Mat_fc and Mat_ft getters return 0.8 times the table values; any
        /// other value leaves them unchanged. Both constructors reset it to 0, so set it after
        /// construction.
        /// </summary>
        public int Mat_co
        {
            get { return mat_co; }
            set { mat_co = value; }
        }
        /// <summary>
        /// Holds only the note from the most recent getter or method call. Most writers assign
        /// instead of appending, so reading Mat_fc and then Mat_ft leaves only the f_t note.
        /// </summary>
        public string Doc
        {
            get { return doc; }
            set { doc = value; }
        }
        public int Mat_no
        {
            get { return mat_no; }
            set { mat_no = value; }
        }
        public string Mat_grade
        {
            get { return mat_grade; }
            set { mat_grade = value; }
        }
      
        /// <summary>
        /// The value is in MPa because setvalue multiplies the table entry by 10000, for example
        /// C25 2.8 → 28000. Reading it overwrites doc.
        /// </summary>
        public double Mat_Ec
        {
            get
            {
                doc = "\r4查规范表4.1.5得弹性模量E<sub>c</sub>为:" + mat_Ec.ToString("f3") + "Mpa";
                return mat_Ec;
            }
            set { mat_Ec = value; }
        }

        /// <summary>
        /// setvalue gives 1.0 up to C50, then a value that falls to 0.8 at C80.
        /// </summary>
        public double Mat_Bc
        {
            get
            {
                doc = "\r4查规范7.5.1条得强度影响系数为:" + mat_Bc.ToString("0.000");
                return mat_Bc;
            }
            set { mat_Bc = value; }
        }
        /// <summary>
        /// setvalue gives 1.0 up to f_cu,k 50; above that it decreases with f_c.
        /// </summary>
        public double Mat_a1
        {
            get
            {
                doc = "\r4查规范7.1.3条得系数α<sub>1</sub>为:" + mat_a1.ToString("0.000");
                return mat_a1;
            }
            set { mat_a1 = value; }
        }
        /// <summary>
        /// setvalue gives 0.8 up to f_cu,k 50; above that it decreases with f_c by the same amount
        /// as α1.
        /// </summary>
        public double Mat_b1
        {
            get
            {
                doc = "\r4查规范7.1.3条得系数β<sub>1</sub>为:" + mat_b1.ToString("0.000");

                return mat_b1;
            }
            set { mat_b1 = value; }
        }
        /// <summary>
        /// The note is built over three assignments and includes the formula line, so it holds more
        /// than a single result line.
        /// </summary>
        public double Mat_ecu
        {
            get 
            {
                doc = "\r4按公式7.1.2-5";
                doc += "\r8SUB(ε,cu)#=#0.0033-(SUB(f,cuk)-50)*SUP(10,-5);7.1.2-5";
                doc += "\r4得正截面混凝土极限压应变ε<sub>cu</sub>为:" + mat_ecu.ToString("0.0000");
                return mat_ecu;
            }
            set { mat_ecu = value; }
        }
        /// <summary>
        /// The field keeps the table value and only the returned copy is scaled. Switching Mat_co
        /// back to 0 therefore restores the full value. Example: C30 with Mat_co 1 gives 14.3 × 0.8
        /// = 11.44 MPa.
        /// </summary>
        public double Mat_fc
        {
            get 
            {
                doc = "\r4查规范表4.1.4得f<sub>c</sub>为:" + mat_fc.ToString("f3") + "Mpa";
                double fc = mat_fc;
                if (mat_co == 1)
                {
                    fc *= 0.8;
                    // Replaces the table-value note, so doc then shows only the reduced value.
                    doc = "\r4考虑到长边长为<300mm的受压构件乘以0.8系数:" + fc.ToString("f3") + "Mpa";
                }
                return fc; 
            
            }
            // Stores the unreduced value; the getter still applies the 0.8 factor afterwards if
            // Mat_co is 1.
            set { mat_fc = value; }
        }
        /// <summary>
        /// Works the same way as Mat_fc. Example: C30 with Mat_co 1 gives 1.43 × 0.8 = 1.144 MPa.
        /// </summary>
        public double Mat_ft
        {
            get
            {
                doc = "\r4查规范表4.1.4得f<sub>t</sub>为:" + mat_ft.ToString("f3") + "Mpa";
                double ft = mat_ft;
                if (mat_co == 1)
                {
                    ft *= 0.8;
                    doc = "\r4考虑到长边长为<300mm的受压构件乘以0.8系数:" + ft.ToString("f3") + "Mpa";
                }
                return ft; 
            }
            set { mat_ft = value; }
        }
        public double Mat_fck
        {
            get 
            {
                doc = "\r4查规范表4.1.3得f<sub>ck</sub>为:" + mat_fck.ToString("f3") + "Mpa";
                return mat_fck;
            
            }
            set { mat_fck = value; }
        }
        public double Mat_fcuk
        {
            get 
            {
                doc = "\r4混凝土立方体抗压强度标准值f<sub>cu,k</sub>为:" + mat_fcuk.ToString("f3") + "Mpa";
                
                return mat_fcuk; 
            }
               
            set { mat_fcuk = value; }
        }
        public double Mat_ftk
        {
            get
            {
                doc = "\r4查规范表4.1.3得f<sub>tk</sub>为:" + mat_ftk.ToString("f3") + "Mpa";
                return mat_ftk; 
            }
            set { mat_ftk = value; }
        }

        /// <param name="no">1:C15;2:C20;3:C25;4:C30;5:C35;6:C40;7:C45;8:C50;9:C55;10:C60;11:C65;12:C70;13:C75;14:C80</param>
        public matClass(int no)
        {
            // Numbers 1–14 map to C15–C80. Any other number leaves mat_grade null, so no case in
            // setvalue matches and the strengths stay 0. setvalue then derives ε_cu 0.0033, α1 1.0
            // and β1 0.8 from those zeros.
            mat_no = no;
            mat_co = 0;
            switch (no)
            {
                case 1:
                    mat_grade = "C15";
                    break;
                case 2:
                    mat_grade = "C20";
                    break;
                case 3:
                    mat_grade = "C25";
                    break;
                case 4:
                    mat_grade = "C30";
                    break;
                case 5:
                    mat_grade = "C35";
                    break;
                case 6:
                    mat_grade = "C40";
                    break;
                case 7:
                    mat_grade = "C45";
                    break;
                case 8:
                    mat_grade = "C50";
                    break;
                case 9:
                    mat_grade = "C55";
                    break;
                case 10:
                    mat_grade = "C60";
                    break;
                case 11:
                    mat_grade = "C65";
                    break;
                case 12:
                    mat_grade = "C70";
                    break;
                case 13:
                    mat_grade = "C75";
                    break;
                case 14:
                    mat_grade = "C80";
                    break;
                   
            }
            setvalue();
        }
        /// <summary>
        /// The grade must match one of the case labels exactly, including the upper-case "C". An
        /// unmatched name leaves mat_no 0 and the strength fields 0. getProth then treats mat_no 0
        /// like the lowest grades.
        /// </summary>
        public matClass(string grade)
        {
            mat_grade = grade;
            mat_co = 0;
            switch (mat_grade)
            {
                case "C15":
                    mat_no = 1;
                    break;
                case "C20":
                    mat_no =2 ;
                    break;
                case "C25":
                    mat_no = 3;
                    break;
                case "C30":
                    mat_no = 4;
                    break;
                case "C35":
                    mat_no = 5;
                    break;
                case "C40":
                    mat_no = 6;
                    break;
                case "C45":
                    mat_no = 7;
                    break;
                case "C50":
                    mat_no = 8;
                    break;
                case "C55":
                    mat_no = 9;
                    break;
                case "C60":
                    mat_no = 10;
                    break;
                case "C65":
                    mat_no = 11;
                    break;
                case "C70":
                    mat_no = 12;
                    break;
                case "C75":
                    mat_no = 13;
                    break;
                case "C80":
                    mat_no = 14;
                    break;



            }
            setvalue();
        }
        /// <summary>
        /// The parameterless constructor gives C25, with mat_no 3.
        /// </summary>
        public matClass()
            : this("C25")
        {
 
        }
        /// <summary>
        /// Public so that callers can reload the table values. Calling it discards any values
        /// stored through the setters, but it does not touch mat_co or mat_no.
        /// </summary>
        public void setvalue()
        {
            switch (mat_grade)
            {
                case "C15":
                    mat_fck = 10;
                    mat_fcuk = 15;
                    mat_ftk = 1.27;
                    mat_fc = 7.2;
                    mat_ft = 0.91;
                    mat_Ec = 2.2;
                    mat_Bc = 1.0;
                    break;

                case "C20":
                    mat_fck = 13.4;
                    mat_fcuk = 20;
                    mat_ftk = 1.54;
                    mat_fc = 9.6;
                    mat_ft = 1.10;
                    mat_Ec = 2.55;
                    mat_Bc = 1.0;
                    break;

                case "C25":
                    mat_fck = 16.7;
                    mat_fcuk = 25;
                    mat_ftk = 1.78;
                    mat_fc = 11.9;
                    mat_ft = 1.27;
                    mat_Ec = 2.8;
                    mat_Bc = 1.0;
                    break;

                case "C30":
                    mat_fck = 20.1;
                    mat_fcuk = 30;
                    mat_ftk = 2.01;
                    mat_fc = 14.3;
                    mat_ft = 1.43;
                    mat_Ec = 3.0;
                    mat_Bc = 1.0;
                    break;

                case "C35":
                    mat_fck = 23.4;
                    mat_fcuk = 35;
                    mat_ftk = 2.20;
                    mat_fc = 16.7;
                    mat_ft = 1.57;
                    mat_Ec = 3.15;
                    mat_Bc = 1.0;
                    break;

                case "C40": 
                    mat_fck = 26.8;
                    mat_fcuk = 40;
                    mat_ftk = 2.39;
                    mat_fc = 19.1;
                    mat_ft = 1.71;
                    mat_Ec = 3.25;
                    mat_Bc = 1.0;
                    break;

                case "C45":
                    mat_fck = 29.6;
                    mat_fcuk = 45;
                    mat_ftk = 2.51;
                    mat_fc = 21.1;
                    mat_ft = 1.80;
                    mat_Ec = 3.35;
                    mat_Bc = 1.0;
                    break;

                case "C50":
                    mat_fck = 32.4;
                    mat_fcuk = 50;
                    mat_ftk = 2.64;
                    mat_fc = 23.1;
                    mat_ft = 1.89;
                    mat_Ec = 3.45;
                    mat_Bc = 1.0;
                    break;
                case "C55":
                    mat_fck = 35.5;
                    mat_fcuk = 55;
                    mat_ftk = 2.74;
                    mat_fc = 25.3;
                    mat_ft = 1.96;
                    mat_Ec = 3.55;
                    mat_Bc = 0.967;
                    break;
                case "C60":
                    mat_fck = 38.5;
                    mat_fcuk = 60;
                    mat_ftk = 2.85;
                    mat_fc = 27.5;
                    mat_ft = 2.04;
                    mat_Ec = 3.6;
                    mat_Bc = 0.933;
                    break;
                case "C65":
                    mat_fck = 41.5;
                    mat_fcuk = 65;
                    mat_ftk = 2.93;
                    mat_fc = 29.7;
                    mat_ft = 2.09;
                    mat_Ec = 3.65;
                    mat_Bc = 0.900;
                    break;
                case "C70":
                    mat_fck = 44.5;
                    mat_fcuk = 70;
                    mat_ftk = 2.99;
                    mat_fc = 31.8;
                    mat_ft = 2.14;
                    mat_Ec = 3.7;
                    mat_Bc = 0.867;
                    break;
                case "C75":
                    mat_fck = 47.4;
                    mat_fcuk = 75;
                    mat_ftk = 3.05;
                    mat_fc = 33.8;
                    mat_ft = 2.18;
                    mat_Ec = 3.75;
                    mat_Bc = 0.833;
                    break;
                case "C80":
                    mat_fck = 50.2;
                    mat_fcuk = 80;
                    mat_ftk = 3.11;
                    mat_fc = 35.9;
                    mat_ft = 2.22;
                    mat_Ec = 3.8;
                    mat_Bc = 0.8;
                    break;
                    
            }
            // Table entries are in units of 10⁴ MPa. The switch assigns mat_Ec again before this
            // line, so repeated calls on a matched grade do not multiply it twice.
            mat_Ec = mat_Ec*10000;
            // Example: C60 gives 0.0033 − (60 − 50) × 0.00001 = 0.0032, and C80 gives 0.0030.
            // Grades below C50 come out above 0.0033, for example C30 gives 0.0035, and the next
            // line caps them at 0.0033.
            mat_ecu = 0.0033 - (mat_fcuk - 50) * 0.00001;
            if (mat_ecu > 0.0033) mat_ecu = 0.0033;

            // The break is at f_cu,k 50, so C50 itself keeps α1 1.0 and β1 0.8.
            if (mat_fcuk <= 50)
            {
                mat_a1 = 1.0;
                mat_b1 = 0.8;
            }
            else
            {
                // The interpolation runs on f_c, measured from C50's f_c of 23.1. Example: C80
                // with f_c 35.9 gives 12.8 × 0.0046875 = 0.06, so α1 = 0.94 and β1 = 0.74. C60
                // with f_c 27.5 gives α1 ≈ 0.979 and β1 ≈ 0.779.
                mat_a1 = 1.0 - (0.004687500000000005) * (mat_fc - 23.1);
                mat_b1 = 0.8 - (0.004687500000000005) * (mat_fc - 23.1);
            }



        }
        /// <summary>
        /// 梁受压翼缘计算宽度
        /// </summary>
        /// <param name="inde">1.T形、I型,2.倒L,3.Z型隔板</param>
        /// <param name="l0">计算跨度</param>
        /// <param name="sn">净间距</param>
        /// <param name="hf">梁翼缘高度</param>
        /// <param name="h0">梁截面有效高度</param>
        /// <param name="b">梁宽度</param>
        public double getBf1(int inde, double l0, double sn, double hf, double h0, double b)
        {
            // rt starts at 0, so an inde outside 1–3 returns 0. Each branch takes the smallest of
            // its candidate widths.
            double rt = 0;
            // Example: l0 6000, sn 3000, b 250, hf 100, h0 560. Candidates sn 3000 and l0/3 2000
            // give 2000. hf/h0 ≈ 0.18 ≥ 0.1, so b + 12hf = 1450 wins.
            if (inde == 1)
            {
                rt = sn;
                if (l0/3 < rt) rt = l0/3;
                // The ratio picks one of three flange limits: ≥ 0.1 adds 12hf, below 0.05 allows
                // only b, and the band between adds 6hf.
                if (hf/h0 >= 0.1)
                {
                    if (b + 12*hf < rt) rt = b + 12*hf;
                }
                else if (hf/h0 < 0.05)
                {
                    if (b < rt) rt = b;
                }
                else
                {
                    if (b + 6*hf < rt) rt = b + 6*hf;
                }
            }
            // For inde 2 and 3 a ratio hf/h0 of 0.1 or more adds no flange-thickness limit; only
            // the span and spacing candidates apply.
            if (inde == 2)
            {
                rt = l0/3;
                if (b + sn < rt) rt = b + sn;
                if (hf/h0 < 0.1)
                {
                    if (b + 12*hf < rt) rt = b + 12*hf;
                }
            }
            if (inde == 3)
            {
                rt = l0/6;
                if (b + sn/2 < rt) rt = b + sn/2;
                if (hf/h0 < 0.1)
                {
                    if (b + 5*hf < rt) rt = b + 5*hf;
                }
            }
            doc = "\r4查规范表7.2.3得受弯构件受压翼缘计算宽度为:" + rt.ToString("0.0") + "mm";
            return rt;
        }

        /// <summary>
        /// 获取梁箍筋间距
        /// </summary>
        /// <param name="type">1：非抗震；2：抗震</param>
        /// <param name="h">梁高</param>
        public double getInter(int type, double h,double b,double d0,int num)
        {
            // Any type other than 1 uses the second height table. A height of 150 mm or less
            // matches no band and leaves dis 0. The later minimum can only lower dis, so such a
            // height returns 0.
            double dis = 0;
            if (type == 1)
            {
                if (h > 150 && h <= 300)
                {
                    dis = 150;
                }

                if (h > 300 && h <= 500)
                {
                    dis = 200;
                }

                if (h > 500 && h <= 800)
                {
                    dis = 250;
                }
                if (h > 800)
                {
                    dis = 300;
                }
            }
            else
            {
                if (h > 150 && h <= 300)
                {
                    dis = 200;
                }
                if (h > 300 && h <= 500)
                {
                    dis = 300;
                }
                if (h > 500 && h <= 800)
                {
                    dis = 350;
                }
                if (h > 800)
                {
                    dis = 400;
                }
            }
            // The tighter 10·d0 limit applies only with more than 5 bars larger than 18 mm;
            // otherwise 15·d0 applies. Example: type 1, h 600 gives 250. With num 6 and d0 20, 200
            // < 250, so 200 is returned. With d0 16 and h 400, 240 > 200, so 200 stays.
            if (num > 5 && d0 > 18)
            {
                if (10 * d0 < dis) dis = 10 * d0;
            }
            else
            {
                if (15 * d0 < dis) dis = 15 * d0;
            }
            doc = "\r4根据规范表10.2.10及10.2.10的第二条，得梁中箍筋间距不能大于为:" + dis.ToString("0.0") + "mm";
            return dis;
        }


        /// <summary>
        /// 梁箍筋直径
        /// </summary>
        public double getDir(double h,double d)
        {
            // The minimum is 8 mm for beams taller than 800 mm and 6 mm otherwise, raised to a
            // quarter of the bar diameter d. Example: h 500 with d 32 gives max(6, 8) = 8 mm.
            double dt = 0;
            if (h > 800)
            {
                dt = 8;
            }
            else
            {
                dt = 6;
            }
            if (0.25 * d > dt) 
                dt = 0.25 * d;
            doc = "\r4根据规范10.2.11，得梁中箍筋直径不能小于为:" + dt.ToString("0.0") + "mm";
            return dt;
        }

        /// <summary>
        /// 梁箍筋类型
        /// </summary>
        /// <returns>true：双肢箍；false：复合箍</returns>
        public bool getSig(double b, int num)
        {
            // Wide sections switch to composite stirrups sooner. Example: b 300 with 4 bars gives
            // two-leg, b 450 with 4 bars gives composite, and b 300 with 5 bars gives composite.
            bool sig = true;
            if (b > 400 && num > 3)
            {
                sig = false;
            }
            else if (b <= 400 && num > 4)
            {
                sig = false;
            }
            if (sig)
            {
                doc = "\r4根据规范10.2.10，得梁中箍筋为双肢箍。";
            }
            else
            {
                doc = "\r4根据规范10.2.10，得梁中箍筋为复合箍筋。";
            }
            return sig;
        }

        /// <summary>
        /// 可放钢筋根数
        /// </summary>
        public int getBSnum(int type, int env, int prom, double dd, double b)
        {

            // The minimum clear spacing depends on type. Types 1 and other unlisted values use
            // max(30, 1.5dd) with beam cover (ty 2). Type 2 uses max(25, dd). Type 3 uses 50 mm
            // with column cover (ty 3).
            double miSt = Math.Max(30,1.5*dd);
            int ty = 2;
            if (type == 2)
            {
                miSt = Math.Max(25, dd);
            }
            if (type == 3)
            {
                miSt = 50;
                ty = 3;
            }
            // getProth is called as for main bars, so the cover is at least dd. It overwrites doc,
            // and the notes below replace that note only for types 1–3.
            double prostr = getProth(ty, env, prom,1,dd);
            // n bars need n·dd + (n−1)·miSt ≤ b − 2c, hence n = floor((b − 2c + miSt)/(dd +
            // miSt)). Example: type 1, C30, env 1, b 250, dd 20: the cover is 25 and miSt 30, so
            // (250 − 50 + 30)/50 = 4.6 → 4.
            int rt = Convert.ToInt32(Math.Floor((b - 2 * prostr + miSt) / (dd + miSt)));
            if (type == 3)
            {
              doc =  "\r4根据规范9.2规定的保护层厚度及10.3.1规定的钢筋净间距，得柱中纵向钢筋单排最大根数为：" +
                       rt.ToString("0");
            }
            if (type == 1)
            {
                doc = "\r4根据规范9.2规定的保护层厚度及10.2.1规定的钢筋净间距，得梁上部纵向钢筋单排最大根数为："+rt.ToString("0");
            }
            if (type == 2)
            {
                doc = "\r4根据规范9.2规定的保护层厚度及10.2.1规定的钢筋净间距，得梁下部纵向钢筋单排最大根数为："+rt.ToString("0");
            }
            return rt;
        }

        /// <summary>
        /// 获取钢筋保护层厚度
        /// </summary>
        /// <param name="type">1:板;2:梁;3:柱</param>
        /// <param name="env">1:一类环境;2:二a类环境;3:二b类环境;4:三类环境</param>
        /// <param name="main">1:受力筋;2:构造筋</param>
        public double getProth(int type,int env,int prom,int main,double dd)
        {
            // The cover comes from a table of member type, environment and mat_no. Combinations
            // not listed leave 0, for example env 2 with C15 or C20, or env 3 or 4 with mat_no ≤
            // 2. Column env 1 is 30 mm for every grade.
            double miSttPro = 0;
            if (type == 1)
            {
                if (env == 1)
                {
                    if (mat_no <= 2)
                    {
                        miSttPro = 20;
                    }
                    else
                    {
                        miSttPro = 15;
                    }
                }
                if (env == 2)
                {
                    if (mat_no > 2)
                    {
                        miSttPro = 20;
                    }
                }
                if (env == 3)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 25;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 20;
                    }
                }
                if (env == 4)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 30;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 25;
                    }
                }
            }
            if (type == 2)
            {
                if (env == 1)
                {
                    if (mat_no <= 2)
                    {
                        miSttPro = 30;
                    }
                    else
                    {
                        miSttPro = 25;
                    }
                }
                if (env == 2)
                {
                    if (mat_no > 2)
                    {
                        miSttPro = 30;
                    }
                }
                if (env == 3)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 35;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 30;
                    }
                }
                if (env == 4)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 40;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 35;
                    }
                }
            }
            if (type == 3)
            {
                if (env == 1)
                {
                   
                        miSttPro = 30;
                }
                if (env == 2)
                {
                    if (mat_no > 2)
                    {
                        miSttPro = 30;
                    }
                }
                if (env == 3)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 35;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 30;
                    }
                }
                if (env == 4)
                {
                    if (mat_no > 2 && mat_no <= 7)
                    {
                        miSttPro = 40;
                    }
                    if (mat_no >= 8)
                    {
                        miSttPro = 35;
                    }
                }
            }
            // This note records the table value before any adjustment; each later adjustment
            // replaces it.
            doc = "\r4查规范表9.2.1得纵向受力筋保护层最小厚度为:" + miSttPro.ToString("0.0") + "mm";
            // Main bars (main 1): prefabricated members (prom 1) in env 1 from C20 up lose 5 mm,
            // for example beam C30 25 → 20. In env 2 or 3 they take the env 1 values instead.
            // Example: beam, env 2, C30, prom 1 goes 30 → 25.
            if (main == 1)
            {
                if (prom == 1)
                {
                    if (env == 1 && mat_no >= 2)
                    {
                        miSttPro -= 5;
                        doc = "\r4根据规范9.2.2考虑预制构件最小保护层厚度取:" + miSttPro.ToString("0.0") + "mm";
                    }
                    if (env == 2 || env == 3)
                    {
                        if (type == 1)
                        {
                            if (mat_no <= 2)
                            {
                                miSttPro = 20;
                            }
                            else
                            {
                                miSttPro = 15;
                            }
                            doc = "\r4根据规范9.2.2考虑预制构件最小保护层厚度取:" + miSttPro.ToString("0.0") + "mm";
                        }
                        if (type == 2)
                        {
                            if (mat_no <= 2)
                            {
                                miSttPro = 30;
                            }
                            else
                            {
                                miSttPro = 25;
                            }
                            doc = "\r4根据规范9.2.2考虑预制构件最小保护层厚度取:" + miSttPro.ToString("0.0") + "mm";
                        }
                        if (type == 3)
                        {
                            miSttPro = 30;
                            doc = "\r4根据规范9.2.2考虑预制构件最小保护层厚度取:" + miSttPro.ToString("0.0") + "mm";
                        }
                    }
                }
                // Main-bar cover never ends below the bar diameter. Example: a cover of 25 with dd
                // 28 gives 28. Any main value other than 1 skips this floor.
                if (miSttPro < dd)
                {
                    miSttPro = dd;
                    doc = "\r4根据规范9.2.1考虑受力筋直径最小保护层厚度取:" + miSttPro.ToString("0.0") + "mm";
                }
            }
            else
            {
                // Secondary bars in slabs are 10 mm less than the table value but not below 10,
                // and only when the table gave a value. Example: env 1 C30 gives 15 → 5 → 10.
                // Other member types use a fixed 15 mm whatever the table says.
                if (type == 1)
                {
                    if (miSttPro > 0)
                    {
                        miSttPro -= 10;
                        if (miSttPro < 10)
                        {
                            miSttPro = 10;
                        }
                        doc = "\r4根据规范9.2.3取构造钢筋最小保护层厚度:" + miSttPro.ToString("0.0") + "mm";
                    }
                }
                else
                {
                    miSttPro = 15;
                    doc = "\r4根据规范9.2.3取构造钢筋最小保护层厚度:" + miSttPro.ToString("0.0") + "mm";
                }
            }
            return miSttPro;
        }

    }
    /// <summary>
    /// 钢筋类型
    /// </summary>
    public class stbClass
    {
        /// <summary>
        /// 钢筋类型(0:普通钢筋，1，轴心受拉或小偏拉构件）
        /// </summary>
        private int stb_co;

        /// <summary>
        /// 计算书
        /// </summary>
        private string doc; 

        /// <summary>
        /// 钢筋编号
        /// </summary>
        private int stb_no; //钢筋编号

        /// <summary>
        /// 钢筋类型
        /// </summary>
        private string stb_type;//类型

        /// <summary>
        /// 钢筋弹性模量
        /// </summary>
        private double stb_E; //钢筋弹性模量

        /// <summary>
        /// 钢筋抗压强度
        /// </summary>
        private double stb_fy; //钢筋抗压强度

        /// <summary>
        /// 钢筋标准抗压强度
        /// </summary>
        private double stb_fyk; //钢筋标准抗压强度




        /// <summary>
        /// When this is 1, the Stb_fy getter caps the returned strength at 300 MPa. Both
        /// constructors reset it to 0.
        /// </summary>
        public int Stb_co
        {
            get
            {
                return stb_co; 
        
            }
            set { stb_co = value; }
        }
        public string Doc
        {
            get { return doc; }
            set { doc = value; }
        }
        public int Stb_no
        {
            get { return stb_no; }
            set { stb_no = value; }
        }
        public string Stb_type
        {
            get { return stb_type; }
            set { stb_type = value; }
        }
        public double Stb_E
        {
            // The value is in MPa because setvalue multiplies by 100000, for example HPB235 2.1 →
            // 210000. Reading it overwrites doc.
            get { doc = "\r4查规范表4.2.4得弹性模量E<sub>s</sub>为:" + stb_E.ToString("f3") + "Mpa";return stb_E; }
            set { stb_E = value; }
        }
        public double Stb_fy
        {
            get
            {
                doc = "\r4查规范表4.2.3-1得f<sub>y</sub>为:" + stb_fy.ToString("f3") + "Mpa";
                // With stb_co = 1 the 300 MPa cap applies to the returned copy only, and stb_fy
                // keeps the table value.
                double fy = stb_fy;
                // Example: HRB400 with Stb_co 1 returns 300 instead of 360. HPB235's 210 is
                // unchanged, and its doc keeps the table line.
                if (stb_co == 1)
                {
                    if (fy > 300)
                    {
                        fy = 300;
                        doc = "\r4考虑轴心受拉或小偏拉构件，取f<sub>y</sub>:" + fy.ToString("f3") + "Mpa";
                    }
                }

                return fy; 
            }
            set { stb_fy = value; }
        }
        public double Stb_fyk
        {
            get
            {

                doc = "\r4查规范表4.2.2-1得f<sub>yk</sub>为:" + stb_fyk.ToString("f3") + "Mpa";
                return stb_fyk;

            }
            set { stb_fyk = value; }
        }

        /// <param name="no">1:HPB235;2:HRB335;3:HRB400;4:RRB400</param>
        public stbClass(int no)
        {
            // Numbers 1–4 map to the four bar types. Any other number leaves stb_type null, so
            // setvalue sets no strengths and stb_E stays 0.
            stb_no = no;
            stb_co = 0;
            switch (no)
            {
                case 1:
                    stb_type = "HPB235";
                    break;
                case 2:
                    stb_type = "HRB335";
                    break;
                case 3:
                    stb_type = "HRB400";
                    break;
                case 4:
                    stb_type = "RRB400";
                    break;

            }
            setvalue();
        }
        /// <summary>
        /// The name must match a case label exactly. An unmatched name leaves stb_no 0, which
        /// getanchLen treats like number 1 (α = 0.16).
        /// </summary>
        public stbClass(string type)
        {
            stb_type = type;
            stb_co = 0;
            switch (stb_type)
            {
                case "HPB235":
                    stb_no = 1;
                    break;
                case "HRB335":
                    stb_no = 2;
                    break;
                case "HRB400":
                    stb_no = 3;
                    break;
                case "RRB400":
                    stb_no =4 ;
                    break;

            }
            setvalue();
        }
        /// <summary>
        /// The parameterless constructor gives HPB235, with stb_no 1.
        /// </summary>
        public stbClass()
            : this("HPB235")
        {
 
        }
        /// <summary>
        /// Reloads the table values, discarding any set through Stb_E, Stb_fy or Stb_fyk; it does
        /// not change stb_co.
        /// </summary>
        public void setvalue()
        {
            switch (stb_type)
            {
                case "HPB235":
                    stb_E = 2.1;
                    stb_fy = 210;
                    stb_fyk = 235;
                    break;
                case "HRB335":
                    stb_E = 2.0;
                    stb_fy = 300;
                    stb_fyk = 335;
                    break;
                case "HRB400":
                    stb_E = 2.0;
                    stb_fy = 360;
                    stb_fyk = 400;
                    break;
                case "RRB400":
                    stb_E = 2.0;
                    stb_fy = 360;
                    stb_fyk = 400;
                    break;
            }
            // Table entries are in units of 10⁵ MPa.
            stb_E = stb_E * 100000;


        }
        /// <summary>
        /// 获取钢筋锚固长度
        /// </summary>
        /// <param name="type">1:机械锚固;2:受压锚固</param>
        public double getanchLen(int type,double dd,int conc,int mod1,int mod2,int mod3)
        {
            // Concrete numbers above 6 are treated as 6 (C40), so C45 and higher grades use C40's
            // f_t of 1.71.
            if (conc > 6) conc = 6;
            double rt;
            // The matClass is new on each call with Mat_co 0, so f_t is never reduced here. Its
            // getter writes the note into that object, not into this doc.
            matClass mat = new matClass(conc);
            // Only stb_no 1 (and values below it) keeps α 0.16; ribbed bars use 0.14.
            double alpha = 0.16;
            if (stb_no > 1) alpha = 0.14;
            // Reads the field stb_fy, not the Stb_fy getter, so the 300 MPa cap does not apply
            // here. Example: HRB335, dd = 20, conc = 4 (C30, f_t 1.43)
            // gives 0.14 × 300 × 20 / 1.43 ≈ 587.4 mm.
            rt = alpha*stb_fy*dd/mat.Mat_ft;
            // The unmodified basic length is kept for the 0.7·le floor applied after the factors.
            double le = rt;
            // doc is reset here and then appended to, so the note lists every factor in the order
            // it was applied.
            doc = "\r4按公式9.3.1-1";
            doc += "\r9./conc/img/GB50010_9_3_1-1.gif;9.3.1-1";
            doc += "\r4受拉钢筋锚固长度=" + rt.ToString("0.0") + "mm";
            // Mechanical anchorage returns 0.7 × the basic length at once and skips every factor
            // and floor below. Example: 587.4 → 411.2 mm.
            if (type == 1)
            {
                rt = rt*0.7;
                doc += "\r4采用机械锚固措施取0.7倍=" + rt.ToString("0.0") + "mm";
                return rt;
            }
            // The factor of 1.1 for bars over 25 mm applies only to stb_no above 1.
            if (stb_no > 1 && dd > 25)
            {
               rt =  rt*1.1;
               doc += "\r4因直径>25mm，锚固长度需要修正1.1=" + rt.ToString("0.0") + "mm";
            }
            // Each modifier flag applies its factor only when it equals exactly 1. The factors
            // multiply in sequence, for example 1.25 × 1.1 = 1.375 when both apply.
            if (mod1 == 1)
            {
                rt = rt*1.25;
                doc += "\r4因有环氧树脂涂层，锚固长度需要修正1.25=" + rt.ToString("0.0") + "mm";
            }
            if (mod2 == 1)
            {
               rt = rt*1.1;
                doc += "\r4因施工过程易受扰动，锚固长度需要修正1.1=" + rt.ToString("0.0") + "mm";
            }
            if (mod3 == 1)
            {
                rt = rt*0.8;
                doc += "\r4因混凝土保护层厚度>3d，锚固长度需要修正0.8=" + rt.ToString("0.0") + "mm";
            }
            // The floor is measured against le, the length before any factor. Example: le 400
            // gives a lower bound of 280.
            if (rt < 0.7*le)
            {
                 rt = le*0.7;
                   doc += "\r4修正后的锚固长度不应小于0.7倍9.3.1-1式的计算结果=" + rt.ToString("0.0") + "mm";
            }
            // The 250 mm floor is applied before the compression factor, so a compression
            // anchorage can come out as low as 250 × 0.7 = 175 mm.
            if (rt < 250)
            {
                rt = 250;
                doc += "\r4锚固长度不应小于250mm=" + rt.ToString("0.0") + "mm";
            }
            // Compression takes 0.7 of the fully modified and floored tension length. A type other
            // than 1 or 2 returns the tension length itself.
            if (type == 2)
            {
                rt = rt*0.7;
                doc += "\r4抗压锚固取0.7倍=" + rt.ToString("0.0") + "mm";
            }
            return rt;
        }
    }

 



}
