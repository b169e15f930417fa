/*
 * Rebuilds a dclData model from its XML and returns the text its OutText gives, passing the
 * is_simple flag straight through.
 */
using System.Windows;
using System.Windows.Forms;
using static Commond.MajorClass.steelStruc;

namespace Commond.MajorClass
{
    public class Member_dcl
    {
        public Member_dcl() { }

        public string calResult(string xmlDat, bool is_simple)
        {
            dclData dcl = new dclData(xmlDat);
            string result = dcl.OutText(is_simple);

            return result;
        }
    }
}
