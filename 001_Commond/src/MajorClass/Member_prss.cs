/*
 * Builds a prssData from the input string, then returns its OutText result for p5 and is_simple.
 */
using Commond.MajorClass;

namespace Commond.MajorClass
{
  public class Member_prss
  {
    public Member_prss()
    {
    }

    public string calResult(string xmlDat, double p5, bool is_simple)
    {
      prssData objData = new prssData(xmlDat);

      return objData.OutText(p5, is_simple);
    }
  }
}
