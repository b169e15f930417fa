namespace Commond.Entity
{
    /// <summary>
    /// 算例名称，构件标记。用于标识数据标识当前显示数据来自哪个算例，哪个构件。
    /// </summary>
    public class CurrentProEntity
    {
        /// <summary>
        /// Name of the example or component that Type says the shown data came from.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 来自构建：1，来自算例：0.-1：空白。
        /// </summary>
        public int Type { get; set; }
        
    }
}
