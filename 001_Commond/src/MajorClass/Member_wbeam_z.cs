/*
 * Builds a fresh wbeamzData from the XML on each call and returns its OutText result.
 */
namespace Commond.MajorClass
{
    public class Member_wbeam_z
    {
        public Member_wbeam_z()
        {

        }

        public string calResult(string xmlDat, bool is_simple)
        {
            wbeamzData _wbeamz = new wbeamzData(xmlDat);

            return _wbeamz.OutText(is_simple);
        }
    }
}
