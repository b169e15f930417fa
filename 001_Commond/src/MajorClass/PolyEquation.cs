/*
 * Holds a polynomial as a coefficient array, highest power first, and finds its real roots. Degree
 * zero, one and two are handled in closed form where possible. Otherwise GetRealSolve takes the
 * derivative, solves it recursively to get stationary points, and bisects each stretch between
 * neighbouring stationary points plus the two outer stretches bounded by MINRESULT and MAXRESULT.
 * DivSol adds each root it settles on to one shared list. Roots beyond ±1e10 lie outside the
 * searched range.
 */
using System;
using System.Collections;

namespace Commond.MajorClass
{
    /// <summary>
    /// PolyEquation 的摘要说明。
    /// 多项整数行式类
    /// </summary>
    internal class PolyEquation
    {
        #region 成员变量
        /// <summary>
        /// Serves both as the minimum interval width and as the tolerance on |f(x)| for accepting a
        /// root.
        /// </summary>
        public const double EPSILON = 0.0000000001;//判断精度
        public const double MAXRESULT = 10000000000;
        public const double MINRESULT = -10000000000;
        /// <summary>
        /// coe[0] is the highest-power coefficient; an array of length n describes degree n-1.
        /// </summary>
        public Double[] coe;//多项式系数
        #endregion

        #region Constructor, 构造函数
        /// <summary>
        /// 默认的函数式 x^2+2*x+1=0
        /// </summary>
        /// 
        public PolyEquation()
        {
            coe=new double[3];
            coe[0]=1;
            coe[1]=2;
            coe[2]=1;
        }
        /// <summary>
        /// coe{ 2, 3, 4, 5 }==
        /// 2*x^3+3*x^2+4*x+5=0
        /// </summary>
        /// <param name="_coe">多项式系数集合</param>
	    public PolyEquation(double[] _coe)
	    {
            if (_coe.Length<1)
		    {
                throw new Exception("参数太少");
		    }
            coe=new double[_coe.Length];
            // Copying means later changes to the caller's array do not reach this instance.
            _coe.CopyTo(coe,0);
	    }
        #endregion

        #region 公用函数
        /// <summary>
        ///  返回偶点的数值
        /// </summary>
        /// <param name="_Val">该点的x坐标值</param>
        /// <returns>该点的Y坐标值</returns>
        public double GetValue(double _Val)
        {
            double result = 0;
            // Builds x^i by repeated multiplication and pairs it with coe[Length-1-i]; for
            // {2,3,4,5} at x = 1 the result is 14.
            for (int i = 0; i < coe.Length; i++)
			{
                double temp=1;
				for(int j=0;j<i;j++)
				{
                temp=temp*_Val;
			    }
                result=result+coe[coe.Length-1-i]*temp;
			}
            return result;
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// 求导数函数
        /// </summary>
        /// <returns></returns>
        private PolyEquation GetDPoly()
        {
            if (coe.Length<2)
            {
                throw new Exception("参数太少");
            }
            double[] DPoly = new double[coe.Length-1];
            for (int i = 0; i < coe.Length-1; i++)
            {
                // Each coefficient is multiplied by its power, so {2,3,4,5} becomes {6,6,4}.
                DPoly[i]=coe[i]*(coe.Length-1-i);
            }
            return (new PolyEquation(DPoly));
        }
        /// <summary>
        /// 迭代求解
        /// </summary>
        /// <param name="Val1">左边界</param>
        /// <param name="Val2">右边界</param>
        /// <param name="Res">结果</param>
        private void DivSol(double Val1,double Val2,ArrayList Res)
        {
            // Bisection that appends to Res. An end or midpoint whose value is within EPSILON is
            // accepted immediately.
            double val1,val2,val3;
            val1 = GetValue( Val1);
            val2 = GetValue(Val2);

            // An interval narrower than EPSILON, or too narrow for its midpoint to differ from an
            // end, counts as converged and its left end is taken as the root.
            if (Math.Abs(Val1 - Val2) < EPSILON || (Val1 + Val2) / 2 == Val1 || (Val1 + Val2) / 2 == Val2)
            {
                Res.Add(Val1);
                return;
            }

            if (Math.Abs(val1) < EPSILON)
            {
                Res.Add(Val1);
                return ;
            }
            if (Math.Abs(val2) < EPSILON)
            {
                Res.Add(Val2);
                return;
            }
            val3 = GetValue((Val1 + Val2) / 2);
            if  (Math.Abs(val3) < EPSILON)
            {
                Res.Add((Val1 + Val2) / 2);
                return;
            }
            
            // Between neighbouring stationary points the polynomial is monotonic, so equal signs
            // at both ends mean the stretch holds no root.
            if ((val1 > 0 && val2 > 0 )|| (val1 < 0 && val2 < 0))
            {
                return ;
            }
            
            // The ends have opposite signs here, so the midpoint differs in sign from exactly one
            // end and only one of these two recursions runs.
            if ((val1 > 0 && val3 < 0 )|| ( val1 < 0 && val3 > 0))
            {
                DivSol(Val1, (Val1 + Val2) / 2, Res);
            }
            if ((val2 > 0 && val3 < 0) ||( val2 < 0 && val3 > 0))
            {
                DivSol(Val2, (Val1 + Val2) / 2, Res);
            }

        }
        #endregion

        #region Get方法
        /// <summary>
        /// 获取实数求解
        /// 二阶以上时，除了直接解法外，还利用二分法
        /// </summary>
        /// <returns></returns>
        public double[] GetRealSolve()
        {
            double temp;
            // A constant has no isolated roots, even when it is zero.
            if (this.coe.Length==1)
            {
                double[] T=new double[0];
                return T;

            }
            else if(this.coe.Length==2)
            {
                temp = this.coe[0];
                if (temp != 0)
                {
                    double[] T = new double[1];
                    T[0]=-(this.coe[1])/temp;
                    return T;
                }
                else
                {
                    double[] T=new double[0];
                    return T;
                }
            }
            else if (this.coe.Length==3)
            {
                temp = this.coe[0];
                if (temp != 0)
                {
                    // A negative discriminant skips this return and falls through to the general
                    // path, where bisection finds no sign change. A repeated root appears twice in
                    // the result.
                    if((this.coe[1]*this.coe[1]-coe[0]*coe[2]*4) >=0)
                    {
                        double[] T=new double[2];
                        T[0]=(-this.coe[1]+Math.Sqrt(this.coe[1]*this.coe[1]-coe[0]*coe[2]*4))/(2*coe[0]);
                        T[1]=(-this.coe[1]-Math.Sqrt(this.coe[1]*this.coe[1]-coe[0]*coe[2]*4))/(2*coe[0]);
                        return T;
                    }
                }
                else
                {
                    // A zero leading coefficient is dropped and the remaining linear equation is
                    // solved instead.
                    PolyEquation T=new PolyEquation(new double[] {this.coe[1],this.coe[2]});
                    return T.GetRealSolve();
                }                
            }

            PolyEquation PD =this.GetDPoly();
            PolyEquation DOT=PD.GetDPoly();
            //解方程
            double[] DivA=PD.GetRealSolve();
            ArrayList ResArray=new ArrayList();//邻近区间值递归结果值
            // Removing duplicates stops the same stretch from being bisected twice.
            foreach (double i in DivA)
            {
                // Repeated stationary points are kept only once as split points.
                if(!ResArray.Contains(i))
                    ResArray.Add(i);
            }
            int count=ResArray.Count;
            ArrayList Res=new ArrayList();
            if (count>0)
            {
                ResArray.Sort();
				// The outer stretches run from MINRESULT to the smallest stationary point and from
				// the largest one to MAXRESULT. A root lying exactly on a split point can be
				// reported by both neighbouring stretches.
				DivSol(MINRESULT,(double)ResArray[0],Res);
				DivSol((double)ResArray[count-1],MAXRESULT,Res);
				if(count>1)
				{	
					for(int i=0;i<count-1;i++)
					{
						DivSol((double)ResArray[i],(double)ResArray[i+1],Res);
					}
				}
            
            }
            else
            {
                // With no stationary points the polynomial is monotonic, so one bisection over the
                // full range finds its single crossing.
                DivSol(MINRESULT, MAXRESULT, Res);
            }
            // Roots come back in the order found, not sorted.
            double[] RS=new double[Res.Count];
            Res.CopyTo(RS,0);
            return RS;
            
        }
		#endregion

       
	}
}
