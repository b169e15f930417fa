// TEMPORARY while the parts land; deleted before the work is submitted. Throws so nothing passes for done.
namespace Commond.MajorClass
{
    public partial class section
    {
        public partial class SecData
        {
            public void sec_Comp() { throw new System.NotImplementedException(); }
            public void sec_Cal() { throw new System.NotImplementedException(); }
        }
    }
}
