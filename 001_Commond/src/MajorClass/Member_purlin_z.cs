/*
 * Each public method builds a new purlinzData from the given XML string and calls OutText with the
 * is_simple flag. calResult returns that text, while pm0 to pm5 discard it and return one of the
 * Pm0 to Pm5 properties. No state is kept between calls.
 */
namespace Commond.MajorClass
{
    public class Member_purlin_z
    {
        public string calResult(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            // is_simple goes straight to OutText, so calResult and any pmN method given the same
            // arguments run the same steps.
            return calc4.OutText(is_simple);
        }

        public double pm0(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            // OutText runs before Pm0 is read.
            calc4.OutText(is_simple);
            return calc4.Pm0;
        }

        public double pm1(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            calc4.OutText(is_simple);

            return calc4.Pm1;

        }

        public double pm2(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            calc4.OutText(is_simple);
            return calc4.Pm2;

        }

        public double pm3(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            calc4.OutText(is_simple);
            return calc4.Pm3;

        }

        public double pm4(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            calc4.OutText(is_simple);
            return calc4.Pm4;

        }

        public double pm5(string xmlDat, bool is_simple)
        {
            purlinzData calc4 = new purlinzData(xmlDat);
            calc4.OutText(is_simple);
            return calc4.Pm5;
        }

    }
}
