using System.Xml;
using System.Windows;

namespace Commond.MajorClass
{
    public partial class section
    {
        /// <summary>
        /// Contract shared by formed cross-section data types; implementers supply copying,
        /// raw-data export and XML output.
        /// </summary>
        public interface IFormedSecData
        {
            int Sec_Type { get; set; }

            string Type_Name { get; set; }

            string Name { get; set; }

            int Pare_Num { get; set; }

            IFormedSecData selfCopy();

            SecOriData outOriData();

            string xmlData();
            /// <summary>
            /// Writes into a caller-supplied writer; passed by ref, so the implementer may replace
            /// it.
            /// </summary>
            void xmlData(ref XmlWriter writer);
        }
    }
}
