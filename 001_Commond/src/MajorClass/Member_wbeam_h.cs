/*
 * Hands XML input to wbeamhData and returns its text output.
 */
namespace Commond.MajorClass
{
    class Member_wbeam_h
    {
        public Member_wbeam_h()
        {
        }
        public string  calResult(string xmlDat,bool is_simple)
        {
            // Fresh instance per call; no state is kept between calls.
            return (new wbeamhData(xmlDat)).OutText(is_simple);
        }
    }
}
