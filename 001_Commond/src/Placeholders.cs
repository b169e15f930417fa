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
namespace CraneDLL { public class CraneBeamNet { public CraneBeamNet(double L, double[] F, double[] D) { throw new System.NotImplementedException(); } public void Calc(ref double M, ref double V, ref double D) { } public void GetMaxVatMaxM(ref double V) { } } }
namespace CirlceSolePlate { public class CirlceSolePlate { public CirlceSolePlate(double a, double b, double c, double d, double e, double f) { throw new System.NotImplementedException(); } public int Calc() { return 0; } public int Calc2() { return 0; } public double T, Pc, Xn; } }
namespace Formula { public class Canvas : System.IDisposable { public Canvas(string s, float f) { throw new System.NotImplementedException(); } public System.Drawing.SizeF Size { get { return default; } } public void Draw(System.Drawing.Graphics g) { } public void Dispose() { } } }
