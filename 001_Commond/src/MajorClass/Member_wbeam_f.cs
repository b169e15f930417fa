/*
 * Builds a wbeamfData from the given XML string and returns its text output in one call.
 */
namespace Commond.MajorClass
{
    public class Member_wbeam_f
    {
        public Member_wbeam_f()
        {
        }

        public string calResult(string xmlDat,bool is_simple)
        {
            Commond.MajorClass.wbeamfData data = new Commond.MajorClass.wbeamfData(xmlDat);
            // is_simple passes straight to OutText, and a new wbeamfData is made on every call.
            return data.OutText(is_simple);
        }
    }
}
