/*
 * Plain record for one saved calculation case, filled only in part by whichever query loads it:
 * the list query sets Id, Name and Time, and the single-case query sets Name and Conetnts.
 */
using System;

namespace Commond
{
    public class CalculateData
    {
        public int Id { get; set; }

        public string UserName { get; set; }

        public int UserID { get; set; }

        public DateTime Time { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Beam 梁；EqualAngleIron 等边角钢；ReckRubberSup 框架板式橡胶支座；SectionInput 截面输入；SteePplate 钢板（加劲）
        /// ReckPot 框架橡胶支座；ConcreteBox 连续梁桥混凝土截面；
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Holds the case's XML text as read from the Contents column.
        /// </summary>
        public string Conetnts { get; set; }

        public string Share { get; set; }

        public string Version { get; set; }

        public bool IsNetData { get; set; }
        /// <summary>
        /// 保存个数（为满足本地最多只能有10个算例）
        /// </summary>
        public int Nums { get; set; }
    }
    public class cfg
    {
        public cfg()
        { }
    }
}
