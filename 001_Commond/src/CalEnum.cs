/*
 * Four calculation categories: section, component, node and other.
 */
namespace Commond
{
    /// <summary>
    /// 计算类型：截面、构件、节点、其他
    /// </summary>
    public enum CalEnum
    {
        Section,
        Component,
        Node,
        Othe
    }
}
