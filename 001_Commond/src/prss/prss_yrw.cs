/*
 * Holds three catalogues of fixed section records, one ArrayList per struct type, which getprss
 * fills with hard-coded values. Each list is built only while it is null, so callers must call
 * getprss before reading the lists, and repeated calls leave existing contents alone. Within each
 * block one struct variable is reused for every entry. Because it is a value type, ArrayList.Add
 * stores a boxed copy, and any field an entry does not assign keeps whatever the previous entry
 * gave it.
 */
namespace prss
{
    /// <summary>
    /// YRW导入全局类
    /// </summary>
       public struct Form_YW
        {
            /// <summary>
            /// ye and yq are not assigned anywhere in getprss, so catalogue entries carry false in
            /// both. Entries with YW_jd true set YW_tyd, YW_nd, YW_bkd and YW_hd; entries with
            /// YW_ju true set YW_tyu, YW_nu, YW_bku and YW_hu.
            /// </summary>
            public bool ye;//YW YQ
            public bool yq;
            public string YW_name;
            public double YW_bk;
            public double YW_lb;
            public double YW_h;
            public double YW_t;
            public double YW_b1;
            public double YW_b2;
            public bool YW_jd;
            public int YW_tyd;
            public int YW_tyu;
            public double YW_bkd;
            public double YW_bku;
            public double YW_hd;
            public double YW_hu;
            public int YW_nd;
            public int YW_nu;
            public bool YW_ju;
        }
        /// <summary>
        /// Same field layout as Form_YW under the YQ_ prefix, filled the same way by getprss.
        /// </summary>
        public struct Form_YQ
        {
            public bool ye;//YW YQ
            public bool yq;
            public string YQ_name;
            public double YQ_bk;
            public double YQ_lb;
            public double YQ_h;
            public double YQ_t;
            public double YQ_b1;
            public double YQ_b2;
            public bool YQ_jd;
            public int YQ_tyd;
            public int YQ_tyu;
            public double YQ_bkd;
            public double YQ_bku;
            public double YQ_hd;
            public double YQ_hu;
            public int YQ_nd;
            public int YQ_nu;
            public bool YQ_ju;
        }
        /// <summary>
        /// Same field layout again under the YL_ prefix.
        /// </summary>
        public struct Form_YL
        {
            public bool ye;//YW YQ
            public bool yq;
            public string YL_name;
            public double YL_bk;
            public double YL_lb;
            public double YL_h;
            public double YL_t;
            public double YL_b1;
            public double YL_b2;
            public bool YL_jd;
            public int YL_tyd;
            public int YL_tyu;
            public double YL_bkd;
            public double YL_bku;
            public double YL_hd;
            public double YL_hu;
            public int YL_nd;
            public int YL_nu;
            public bool YL_ju;
        }
     
    /// <summary>
    /// Each list holds boxed structs, so a reader must cast an element back, for example
    /// (Form_YW)prss_YW[i]. Changing a field on that unboxed copy does not change the stored entry.
    /// </summary>
    public class prssAll
    {
        public static System.Collections.ArrayList prss_YW;
        public static System.Collections.ArrayList prss_YQ;
        public static System.Collections.ArrayList prss_YL;
        
        public static void getprss()
        {
            // Null is the only "not yet built" signal; a list that was set to an empty ArrayList
            // elsewhere is never refilled.
            if (prss_YW == null)
            {
                prss_YW = new System.Collections.ArrayList();
                Form_YW p;

                //YW35-750-125
                p = new Form_YW();
                // The first entry starts from new Form_YW(), so every field it leaves unset is 0,
                // false or null.
                p.YW_name = "YW35-750-125";
                p.YW_bk = 750;
                p.YW_lb = 125;
                p.YW_h = 35;
                p.YW_t = 0.6;
                p.YW_b1 = 28;
                p.YW_b2 = 28;
                p.YW_jd = false;
                p.YW_ju = false;
                // The stored entry is a copy, so the assignments below build the next entry
                // without altering this one.
                prss_YW.Add(p);

                //YW56-720-180
                p.YW_name = "YW56-720-180";
                // This entry sets no _d or _u fields, so they keep the defaults carried from the
                // first entry.
                p.YW_bk = 720;
                p.YW_lb = 180;
                p.YW_h = 56;
                p.YW_t = 0.6;
                p.YW_b1 = 36;
                p.YW_b2 = 36;
                p.YW_jd = false;
                p.YW_ju = false;
                prss_YW.Add(p);

                //YW32-795-265
                p.YW_name = "YW32-795-265";
                p.YW_bk = 795;
                p.YW_lb = 265;
                p.YW_h = 32;
                p.YW_t = 0.6;
                p.YW_b1 = 34;
                p.YW_b2 = 204;
                // First entry with YW_jd true; its _u fields are still 0 from the entries before
                // it.
                p.YW_jd = true;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 8;
                p.YW_hd = 3;
                p.YW_ju = false;
                prss_YW.Add(p);

                //YW50-820-410
                p.YW_name = "YW50-820-410";
                p.YW_bk = 820;
                p.YW_lb = 410;
                p.YW_h = 40;
                p.YW_t = 0.6;
                p.YW_b1 = 40;
                p.YW_b2 = 310;
                p.YW_jd = true;
                // First entry with YW_ju true, which sets all four _u fields.
                p.YW_ju = true;
                p.YW_tyd = 1;
                p.YW_nd = 2;
                p.YW_bkd = 50;
                p.YW_hd = 3;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 10;
                p.YW_hu = 10;

                prss_YW.Add(p);



                //YW60-450
                p.YW_name = "YW60-450";
                p.YW_bk = 450;
                p.YW_lb = 450;
                p.YW_h = 40;
                p.YW_t = 0.6;
                p.YW_b1 = 40;
                p.YW_b2 = 360;
                // Both groups are set here, so nothing is inherited from the entry before.
                p.YW_jd = true;
                p.YW_ju = true;
                p.YW_tyd = 1;
                p.YW_nd = 4;
                p.YW_bkd = 35;
                p.YW_hd = 3;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 10;
                p.YW_hu = 20;
                prss_YW.Add(p);

                //YW65-470A
                p.YW_name = "YW65-470A";
                p.YW_bk = 470;
                p.YW_lb = 470;
                p.YW_h = 45;
                p.YW_t = 0.6;
                p.YW_b1 = 40;
                p.YW_b2 = 380;
                p.YW_jd = true;
                p.YW_ju = true;
                p.YW_tyd = 1;
                p.YW_nd = 3;
                p.YW_bkd = 35;
                p.YW_hd = 3;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 10;
                p.YW_hu = 20;
                prss_YW.Add(p);

                //YW65-470B
                p.YW_name = "YW65-470B";
                p.YW_bk = 470;
                p.YW_lb = 470;
                p.YW_h = 40;
                p.YW_t = 0.6;
                p.YW_b1 = 40;
                p.YW_b2 = 380;
                // YW_jd is false, but YW_tyd 1, YW_nd 3, YW_bkd 35 and YW_hd 3 stay as YW65-470A
                // left them, because they are not reassigned.
                p.YW_jd = false;
                p.YW_ju = true;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 6;
                p.YW_hu = 25;
                prss_YW.Add(p);

                //YW41-420-210
                p.YW_name = "YW41-420-210";
                p.YW_bk = 420;
                p.YW_lb = 210;
                p.YW_h = 41;
                p.YW_t = 0.6;
                p.YW_b1 = 15;
                p.YW_b2 = 174;
                p.YW_jd = true;
                // YW_ju is false, but YW_tyu 1, YW_nu 1, YW_bku 6 and YW_hu 25 are carried over
                // from YW65-470B.
                p.YW_ju = false;
                p.YW_tyd = 1;
                p.YW_nd = 2;
                p.YW_bkd = 20;
                p.YW_hd = 3;
                prss_YW.Add(p);

                //YW35-1000-250
                p.YW_name = "YW35-1000-250";
                p.YW_bk = 1000;
                p.YW_lb = 250;
                p.YW_h = 35;
                p.YW_t = 0.6;
                p.YW_b1 = 35;
                p.YW_b2 = 175;
                // The _u fields still hold the values carried from YW65-470B, since none of these
                // later entries set them.
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 1;
                p.YW_nd = 1;
                p.YW_bkd = 50;
                p.YW_hd = 3;
                prss_YW.Add(p);

                //YW40-783-261
                p.YW_name = "YW40-783-261";
                p.YW_bk = 783;
                p.YW_lb = 261;
                p.YW_h = 40;
                p.YW_t = 0.6;
                p.YW_b1 = 30;
                p.YW_b2 = 200;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 1;
                p.YW_nd = 2;
                p.YW_bkd = 20;
                p.YW_hd = 3;
                prss_YW.Add(p);

                //YW62-440
                p.YW_name = "YW62-440";
                p.YW_bk = 440;
                p.YW_lb = 440;
                p.YW_h = 62;
                p.YW_t = 0.6;
                p.YW_b1 = 50;
                p.YW_b2 = 325;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 1;
                p.YW_nd = 3;
                p.YW_bkd = 30;
                p.YW_hd = 3;
                prss_YW.Add(p);

                //YW35-940-235
                p.YW_name = "YW35-940-235";
                p.YW_bk = 940;
                p.YW_lb = 235;
                p.YW_h = 35;
                p.YW_t = 0.6;
                p.YW_b1 = 34;
                p.YW_b2 = 169;
                // Both flags are false, yet the _d fields keep 1, 3, 30, 3 from YW62-440 and the
                // _u fields keep 1, 1, 6, 25.
                p.YW_jd = false;
                p.YW_ju = false;
                prss_YW.Add(p);

                //YW30-980-245
                p.YW_name = "YW30-980-245";
                p.YW_bk = 980;
                p.YW_lb = 245;
                p.YW_h = 30;
                p.YW_t = 0.6;
                p.YW_b1 = 27;
                p.YW_b2 = 190;
                // Sets the _d group again, replacing the values carried from YW62-440.
                p.YW_jd = true;
                p.YW_tyd = 1;
                p.YW_nd = 1;
                p.YW_bkd = 45;
                p.YW_hd = 3;
                p.YW_ju = false;
                prss_YW.Add(p);

                //YW70-478
                p.YW_name = "YW70-478";
                p.YW_bk = 478;
                p.YW_lb = 478;
                p.YW_h = 52;
                p.YW_t = 0.6;
                p.YW_b1 = 38;
                p.YW_b2 = 356;
                p.YW_jd = true;
                // Resets the _u group to 1, 1, 4, 18.
                p.YW_ju = true;
                p.YW_tyd = 1;
                p.YW_nd = 2;
                p.YW_bkd = 70;
                p.YW_hd = 3;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 4;
                p.YW_hu = 18;
                prss_YW.Add(p);

                //YW75-760-380
                p.YW_name = "YW75-760-380";
                p.YW_bk = 760;
                p.YW_lb = 380;
                p.YW_h = 65;
                p.YW_t = 0.6;
                p.YW_b1 = 40;
                p.YW_b2 = 240;
                p.YW_jd = true;
                // The _u values 1, 1, 10, 10 set here are the ones every later YW entry carries,
                // since none of them sets the _u group.
                p.YW_ju = true;
                p.YW_tyd = 1;
                p.YW_nd = 1;
                p.YW_bkd = 80;
                p.YW_hd = 3;
                p.YW_tyu = 1;
                p.YW_nu = 1;
                p.YW_bku = 10;
                p.YW_hu = 10;
                prss_YW.Add(p);

                //YW50-333
                p.YW_name = "YW50-333(铝)";
                p.YW_bk = 333;
                p.YW_lb = 333;
                p.YW_h = 50;
                // This entry and the ones after it use YW_t 1.0 instead of 0.6, give YW_b2 the
                // same value as YW_bk and YW_lb, and use YW_tyd 0 and YW_hd 6.
                p.YW_t = 1.0;
                p.YW_b1 = 50;
                p.YW_b2 = 333;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW50-429
                p.YW_name = "YW50-429(铝)";
                p.YW_bk = 429;
                p.YW_lb = 429;
                p.YW_h = 50;
                p.YW_t = 1;
                p.YW_b1 = 50;
                p.YW_b2 = 429;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW65-305
                p.YW_name = "YW65-305(铝)";
                p.YW_bk = 305;
                p.YW_lb = 305;
                p.YW_h = 65;
                p.YW_t = 1;
                p.YW_b1 = 50;
                p.YW_b2 = 305;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW65-333
                p.YW_name = "YW65-333(铝)";
                p.YW_bk = 333;
                p.YW_lb = 333;
                p.YW_h = 65;
                p.YW_t = 1;
                p.YW_b1 = 50;
                p.YW_b2 = 333;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW65-400
                p.YW_name = "YW65-400(铝)";
                p.YW_bk = 400;
                p.YW_lb = 400;
                p.YW_h = 65;
                p.YW_t = 1;
                p.YW_b1 = 50;
                p.YW_b2 = 400;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW65-415
                p.YW_name = "YW65-415(铝)";
                p.YW_bk = 415;
                p.YW_lb = 415;
                p.YW_h = 65;
                p.YW_t = 1;
                p.YW_b1 = 50;
                p.YW_b2 = 415;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                prss_YW.Add(p);

                //YW65-500
                p.YW_name = "YW65-500(铝)";
                p.YW_bk = 500;
                p.YW_lb = 500;
                p.YW_h = 65;
                p.YW_t = 1.0;
                p.YW_b1 = 50;
                p.YW_b2 = 500;
                p.YW_jd = true;
                p.YW_ju = false;
                p.YW_tyd = 0;
                p.YW_nd = 2;
                p.YW_bkd = 15;
                p.YW_hd = 6;
                // Last YW record; prss_YW ends up with 22 entries.
                prss_YW.Add(p);
            }




            if (prss_YQ == null)
            {
                // The YQ block is independent of the YW block, starting from a fresh default
                // struct and using the same reuse-and-copy pattern.
                prss_YQ = new System.Collections.ArrayList();
            Form_YQ p; 

            //YQ35-750-125
            p = new Form_YQ();
            p.YQ_name = "YQ35-750-125";
            p.YQ_bk = 750;
            p.YQ_lb = 125;
            p.YQ_h = 35;
            p.YQ_t = 0.6;
            p.YQ_b1 = 28;
            p.YQ_b2 = 28;
            // As in the YW list, the first entry sets neither flag group, so both stay at their
            // defaults.
            p.YQ_jd = false;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ25-820-205
            p.YQ_name = "YQ25-820-205";
            p.YQ_bk = 820;
            p.YQ_lb = 205;
            p.YQ_h = 25;
            p.YQ_t = 0.6;
            p.YQ_b1 = 20;
            p.YQ_b2 = 150;
            p.YQ_jd = false;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ32-795-265
            p.YQ_name = "YQ32-795-265";
            p.YQ_bk = 795;
            p.YQ_lb = 265;
            p.YQ_h = 32;
            p.YQ_t = 0.6;
            p.YQ_b1 = 34;
            p.YQ_b2 = 204;
            // First YQ entry with YQ_jd true; it sets tyd 0, nd 2, bkd 8, hd 3.
            p.YQ_jd = true;
            p.YQ_tyd = 0;
            p.YQ_nd = 2;
            p.YQ_bkd = 8;
            p.YQ_hd = 3;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ35-940-235
            p.YQ_name = "YQ35-940-235";
            p.YQ_bk = 940;
            p.YQ_lb = 235;
            p.YQ_h = 35;
            p.YQ_t = 0.6;
            p.YQ_b1 = 34;
            p.YQ_b2 = 169;
            // YQ_jd is false, but the _d fields keep 0, 2, 8, 3 from YQ32-795-265.
            p.YQ_jd = false;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ30-980-245
            p.YQ_name = "YQ30-980-245";
            p.YQ_bk = 980;
            p.YQ_lb = 245;
            p.YQ_h = 30;
            p.YQ_t = 0.6;
            p.YQ_b1 = 27;
            p.YQ_b2 = 190;
            p.YQ_jd = true;
            p.YQ_tyd = 1;
            p.YQ_nd = 1;
            p.YQ_bkd = 45;
            p.YQ_hd = 3;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ56-720-180
            p.YQ_name = "YQ56-720-180";
            p.YQ_bk = 720;
            p.YQ_lb = 180;
            p.YQ_h = 56;
            p.YQ_t = 0.6;
            p.YQ_b1 = 36;
            p.YQ_b2 = 36;
            // The _d fields keep 1, 1, 45, 3 from YQ30-980-245 here and in YQ15-1038-173.
            p.YQ_jd = false;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ15-1038-173
            p.YQ_name = "YQ15-1038-173";
            p.YQ_bk = 1038;
            p.YQ_lb = 173;
            p.YQ_h = 15;
            p.YQ_t = 0.6;
            p.YQ_b1 = 20;
            p.YQ_b2 = 150;
            p.YQ_jd = false;
            p.YQ_ju = false;
            prss_YQ.Add(p);

            //YQ15-900-225
            p.YQ_name = "YQ15-900-225";
            p.YQ_bk = 900;
            p.YQ_lb = 225;
            p.YQ_h = 15;
            p.YQ_t = 0.6;
            p.YQ_b1 = 15;
            p.YQ_b2 = 200;
            // Only entry after YQ30-980-245 to set the _d group again. No YQ entry sets YQ_ju, so
            // every _u field in this list stays 0.
            p.YQ_jd = true;
            p.YQ_tyd = 1;
            p.YQ_nd = 2;
            p.YQ_bkd = 50;
            p.YQ_hd = 3;
            p.YQ_ju = false;
            prss_YQ.Add(p);
            }
            if (prss_YL == null)
            {
                // The YL block also starts from a fresh default struct. Every one of its entries
                // uses YL_t 0.8.
                prss_YL = new System.Collections.ArrayList();
            Form_YL p; 

            //YL51-915-305
            p = new Form_YL();
            p.YL_name = "YL51-915-305";
            p.YL_bk = 915;
            p.YL_lb = 305;
            p.YL_h = 51;
            p.YL_t = 0.8;
            p.YL_b1 = 127;
            p.YL_b2 = 127;
            // Both groups are set, with YL_tyd and YL_tyu both 0.
            p.YL_jd = true;
            p.YL_tyd = 0;
            p.YL_hd = 10;
            p.YL_bkd = 15;
            p.YL_nd = 1;
            p.YL_ju = true;
            p.YL_tyu = 0;
            p.YL_hu = 10;
            p.YL_bku = 15;
            p.YL_nu = 1;
            prss_YL.Add(p);

            //YL51-760-190
            p.YL_name = "YL51-760-190";
            p.YL_bk = 760;
            p.YL_lb = 190;
            p.YL_h = 51;
            p.YL_t = 0.8;
            p.YL_b1 = 35;
            p.YL_b2 = 170;
            p.YL_jd = true;
            p.YL_tyd = 1;
            p.YL_hd = 3;
            p.YL_bkd = 45;
            p.YL_nd = 1;
            // YL_ju is false, but YL_tyu 0, YL_hu 10, YL_bku 15 and YL_nu 1 are carried over from
            // YL51-915-305.
            p.YL_ju = false;
            prss_YL.Add(p);

            //YL76-688-344
            p.YL_name = "YL76-688-344";
            p.YL_bk = 688;
            p.YL_lb = 344;
            p.YL_h = 76;
            p.YL_t = 0.8;
            p.YL_b1 = 150;
            p.YL_b2 = 150;
            p.YL_jd = true;
            p.YL_tyd = 1;
            p.YL_hd = 12;
            p.YL_bkd = 20;
            p.YL_nd = 1;
            // Both groups set, with matching _d and _u values of 1, 12, 20, 1.
            p.YL_ju = true;
            p.YL_tyu = 1;
            p.YL_hu = 12;
            p.YL_bku = 20;
            p.YL_nu = 1;
            prss_YL.Add(p);

            //YL51-720-240
            p.YL_name = "YL51-720-240";
            p.YL_bk = 720;
            p.YL_lb = 240;
            p.YL_h = 51;
            p.YL_t = 0.8;
            p.YL_b1 = 92;
            p.YL_b2 = 92;
            p.YL_jd = true;
            p.YL_tyd = 1;
            p.YL_hd = 8;
            p.YL_bkd = 20;
            p.YL_nd = 1;
            // Last YL record; prss_YL ends up with 4 entries, each setting its own _d group.
            p.YL_ju = true;
            p.YL_tyu = 1;
            p.YL_hu = 8;
            p.YL_bku = 20;
            p.YL_nu = 1;
            prss_YL.Add(p);

            }

            
            
            

        }
    }
}
