/*
 * Builds a wbeamData from the given XML string and returns its text output.
 */
using System.Windows;


namespace Commond.MajorClass
{
    class Member_wbeam
    {
        public Member_wbeam()
        { }

        public string calResult(string xmlDat,bool is_simple )
        {
            // A new wbeamData is built on each call, so no state is kept between calls.
            wbeamData wbeam_dat = new wbeamData( xmlDat);
            return wbeam_dat.OutText(is_simple);
        }
    }
}
