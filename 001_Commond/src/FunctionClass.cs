/*
 * Integer constants: a section-type code for double-channel columns, and plate-element kinds
 * numbered 1 to 3 as edge, internal and computed.
 */
namespace Commond
{
    public static class FunctionClass
    {
        /// <summary>
        /// 双槽钢双肢柱的截面类型
        /// </summary>
        public const int sec201 = 201;
    }
}

namespace Commond.MajorClass
{
    /// <summary>
    /// 板件类型：边缘、中间、计算
    /// </summary>
    public static class rectType
    {
        public const int edge = 1;
        public const int intern = 2;
        public const int compu = 3;
    }
}
