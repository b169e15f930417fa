
/*
 * Plain record of name, BT, node and time strings, with no logic.
 */
namespace Commond.Entity
{
    public class SteePplateEntity
    {
        public string Name { get; set; }
        public string BT { get; set; }
        public string SubjoinNode { get; set; }
        public string Time { get; set; }
    }
}
