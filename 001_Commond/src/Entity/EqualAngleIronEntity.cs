namespace Commond.Entity
{
    /// <summary>
    /// All values are held as text. Time is not a DateTime, so parsing it is left to the reader.
    /// </summary>
    public class EqualAngleIronEntity
    {
        public string Name { get; set; }
        /// <summary>
        /// 构件名称
        /// </summary>
        public string BT { get; set; }
        /// <summary>
        /// 验算节点
        /// </summary>
        public string SubjoinNode { get; set; }
        public string Time { get; set; }
        /// <summary>
        ///  ／获取或设置 当前的标准值
        /// </summary>
        public string Standard { get; set; }
    }
}
