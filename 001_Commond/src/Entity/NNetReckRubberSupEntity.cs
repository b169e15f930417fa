namespace Commond.Entity
{
    /// <summary>
    /// Every member is a private auto-property with no other code here. Values can be set only from
    /// inside this class or through reflection, for example by a serializer that handles private
    /// members. cbSupOrder and cbSupConcreteOrder carry the same description.
    /// </summary>
    public class NNetReckRubberSupEntity
    {
        /// <summary>
        //橡胶支座总高
        /// </summary>
        private string uctbSupHight { get; set; }
        /// <summary>
        ///支座直径(板厚)
        /// </summary>
        private string uctbBallDiameter { get; set; }

        /// <summary>
        /// 橡胶支座长
        /// </summary>
        private string uctbFloorLongL { get; set; }

        /// <summary>
        /// 竖向反力
        /// </summary>
        private string uctbReactionN { get; set; }

        /// <summary>
        /// 橡胶支座宽
        /// </summary>
        private string stringuctbFloorWidthB { get; set; }


        /// <summary>
        /// 荷载I＋II时的支反力
        /// </summary>
        private string uctbStandardReactionKN { get; set; }


        /// <summary>
        /// 四氟板水平长度
        /// </summary>
        private string uctbHorizontal { get; set; }


        /// <summary>
        /// 四氟板相邻两边间相交圆弧长度
        /// </summary>
        private string uctbCorner { get; set; }


        /// <summary>
        /// 橡胶支座总厚度
        /// </summary>
        private string uctbTotalThickness { get; set; }


        /// <summary>
        /// 橡胶支座内总厚度
        /// </summary>
        private string uctbInTotalThickness { get; set; }

        /// <summary>
        /// 单层橡胶板厚度ti
        /// </summary>
        private string uctbRubberThick { get; set; }


        /// <summary>
        /// 桥面板混凝土强度
        /// </summary>
        private string uctbCompressionStrength { get; set; }

        /// <summary>
        /// 橡胶板剪切弹性模量
        /// </summary>
        private string uctbModulus { get; set; }
        

        /// <summary>
        /// 橡胶支座规格
        /// </summary>
        private string cbSupOrder { get; set; }

        /// <summary>
        /// 橡胶支座规格
        /// </summary>
        private string cbSupConcreteOrder { get; set; }
    }
}
