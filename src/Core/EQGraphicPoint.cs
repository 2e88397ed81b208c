using GARDENIA.Core.DSP;
using System.Drawing;

namespace GARDENIA.Core
{
    /// <summary>
    /// 表示EQGraphicHelper中某个点的类
    /// </summary>
    public class EQGraphicPoint
    {
        public readonly EQPointType type;
        /// <summary>
        /// Mutable so the point can move while dragging without creating a new object.
        /// </summary>
        public PointF center;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type_">所属DSP类型</param>
        /// <param name="center_">所属DSP的属性指向的点坐标</param>
        public EQGraphicPoint(EQPointType type_, PointF center_)
        {
            type = type_;
            center = center_;
        }
    }
    /// <summary>
    /// 表示EQ参数中代表eq属性的点类
    /// </summary>
    public class EQPoint : EQGraphicPoint
    {
        public readonly EQ eq;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="eq_">EQ参数中的eq</param>
        /// <param name="center">eq增益点图形坐标</param>
        public EQPoint(EQ eq_, PointF center)
            : base(EQPointType.EQ, center)
        {
            eq = eq_;
        }
    }

    /// <summary>
    /// 表示XOVER参数中代表滤波器属性的点类
    /// </summary>
    public class HPFPoint : EQGraphicPoint
    {
        public readonly XPFilterBase filter;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filter_">滤波器</param>
        /// <param name="center">滤波器频率点图形坐标</param>
        public HPFPoint(XPFilterBase filter_, PointF center)
            : base(EQPointType.HPF, center)
        {
            filter = filter_;
        }
    }
    /// <summary>
    /// 表示XOVER参数中代表滤波器属性的点类
    /// </summary>
    public class LPFPoint : EQGraphicPoint
    {
        public readonly XPFilterBase filter;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filter_">滤波器</param>
        /// <param name="center">滤波器频率点图形坐标</param>
        public LPFPoint(XPFilterBase filter_, PointF center)
            : base(EQPointType.LPF, center)
        {
            filter = filter_;
        }
    }
}
