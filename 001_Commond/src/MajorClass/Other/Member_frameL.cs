/*
 * Passes the XML input to frameLData and returns the report its OutText builds.
 */
using System.Windows.Forms;

namespace Commond.MajorClass.Other
{
	public class Member_frameL
	{
		public Member_frameL()
		{
		}

		/// <summary>
		/// 计算开始
		/// </summary>
		public string calResult( string xmlDat )
		{
            frameLData data = new frameLData(xmlDat);
			return data.OutText();
		}
	}
}
