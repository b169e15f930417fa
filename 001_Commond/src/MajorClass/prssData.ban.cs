/*
 * Adds to prssData a section helper and a nested plate class. cc shifts I0 and returns the cube
 * root of 12*J0/t, the depth of a rectangle of width t with second moment J0. ban.yx works out a
 * plate's effective width be0 from its stress ratio, width, thickness and working stress, and
 * leaves its results in public fields.
 */
using System;

namespace Commond.MajorClass
{
    public partial class prssData
    {


        //截面回旋半径：
        public double cc(double t0,  //钢板厚
            double I0,  //I0=D0*N0
            double A0,  //A0=T0*N0+E0*M0=AW+A0 ;
            double h0//腹板高：h0;
            )
        {
            double G0 = 0;
            // Parallel-axis shift: A0 lies (t0+h0)/2 from the axis, so the squared distance is
            // divided by 4.
            double J0 = I0 + A0 * (t0 + h0) * (t0 + h0) / 4;
            G0 = Math.Pow(12 * J0 / t ,1.0/3);

            return G0;
        }

        //正交异形板类
        public class ban
        { 
            public double be0;
            public double alpha0; 
            public double k0;
            public double rou0;
            public double bc0;
            public double k10 = 1;//开口折减系数，1.0
            public void yx(double psai0, //板单元的应力
            double b0, //板单元的宽：B0，腹板间距

            double t0, // t0是板的厚度：

            double sig10 //sigma1_0是板的工作应力：
                )
            {

                if (psai0 < 0)
                {
                    alpha0 = 1.15;
                }
                else
                {
                    alpha0 = 1.15-0.15 * psai0 ;
                }

                // For psai0 = -1 the middle branch gives 7.8+6.29+9.78 = 23.87, which matches the
                // psai0 < -1 branch. A psai0 above 1 matches no branch, so k0 keeps its previous
                // value.
                if (psai0 > 0 && psai0 <= 1)
                {
                    k0 = 7.8 - 8.15 * psai0 + 4.35 * psai0 * psai0;
                }
                else if (psai0 <= 0 && psai0 >= -1)
                {
                    k0 = 7.8 - 6.29 * psai0 + 9.78 * psai0 * psai0;
                }
                else if (psai0 < -1)
                {

                    k0 = 23.87;
                }

                if (psai0 >= 0)
                {
                    bc0 = b0;
                }
                else
                {
                    // A negative psai0 means part of the plate is in tension, and only the
                    // compressed part counts; psai0 = -1 gives bc0 = b0/2.
                    bc0 = b0 / (1 - psai0);
                }
                
                rou0 = Math.Sqrt(205 * k10 * k0 / sig10);
                // The slenderness b0/t0 picks the case. Up to 18*alpha0*rou0 all of bc0 is
                // effective, between 18 and 38 times alpha0*rou0 it is reduced, and from 38 times
                // it falls in inverse proportion to b0/t0.
                if ((b0 / t0) <= (18 * alpha0 * rou0))
                    be0 = bc0;//be0是板的有效宽度，be0=bc0

                if ((b0 / t0) < (38 * alpha0 * rou0) && (b0 / t0) > (18 * alpha0 * rou0))
                {
                    be0 = bc0 * (Math.Sqrt(21.8 * alpha0 * rou0 * t0 / b0) - 0.1);
                }
                else if (b0 / t0 >= (38 * alpha0 * rou0))
                {
                    be0 = 25 * alpha0 * rou0 * t0 / b0 * bc0;
                }
            }
        }
    }
}
