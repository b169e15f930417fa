/*
 * Wraps native section data for geometry work. AssPoint is a 2D point with rotation and vector
 * arithmetic. Region mirrors a native section's bounds, area, inertia and section moduli in
 * managed fields, and CustomShapeRegion builds that native data. Construct a CustomShapeRegion,
 * optionally call SetAngle, then call CalcParam to refresh the fields, and Dispose when done.
 */
using System;

namespace Section
{
    public class AssPoint
    {
        public double X, Y;

        public AssPoint(double _X, double _Y)
        {
            X = _X;
            Y = _Y;
        }

        public AssPoint()
        {
            X = 0.0; Y = 0.0;
        }

        /// <summary>
        /// Rotates counterclockwise about the origin by ceta radians and returns a new point,
        /// leaving this one unchanged; e.g. (1,0) with ceta = π/2 gives about (0,1).
        /// </summary>
        public AssPoint RotateZ(double ceta)
        {
            double cst, sn;

            sn = System.Math.Sin(ceta);
            cst = System.Math.Cos(ceta);
            return new AssPoint(X * cst - Y * sn, Y * cst + X * sn);
        }

        /// <summary>
        /// Both operators work component by component and return new points.
        /// </summary>
        public static AssPoint operator +(AssPoint p1, AssPoint p2)
        {
            return new AssPoint(p1.X + p2.X, p1.Y + p2.Y);
        }

        public static AssPoint operator -(AssPoint p1, AssPoint p2)
        {
            return new AssPoint(p1.X - p2.X, p1.Y - p2.Y);
        }
    }

    public partial class Region : IDisposable
    {
        public double MinX, MaxX, MinY, MaxY;
        public double NeutralAxisX, NeutralAxisY;
        public double Peri, Area;            //周长 面积
        public double Ix, Iy, Wx1, Wx2, Wy1, Wy2;     //整体惯性矩
        public double Ixy, Alpha, Ix0, Iy0;          //主惯性矩
        public double CntX, CntY;               //形心坐标
        public double Wpx, Wpy;               //塑性截面模量
        public double WarpingConstant, ShearAreaX, ShearAreaY, InertiaXxCached, StaticMomentX1, StaticMomentX2, StaticMomentY1, StaticMomentY2;
        unsafe public SectionData* pRegion;
        unsafe public GeVecPt3D* pBasePoint;
        public double Angle;

        /// <summary>
        /// Does nothing when pRegion is null; otherwise it calls Module1.bby on the native data
        /// first, so the copied fields hold the values read after that call.
        /// </summary>
        unsafe public void CalcParam()
        {
            if (pRegion != null)
            {   
                Module1.bby(pRegion);
                MinX = pRegion->X_Min;
                MaxX = pRegion->X_Max;
                MinY = pRegion->Y_Min;
                MaxY = pRegion->Y_Max;
                NeutralAxisX = pRegion->NeutralAxisX;
                NeutralAxisY = pRegion->NeutralAxisY;
                Peri = pRegion->A_Per;
                Area = pRegion->A_Area;
                Ix = pRegion->Ix;
                Iy = pRegion->Iy;
                Wx1 = pRegion->Wx1;
                Wx2 = pRegion->Wx2;
                Wy1 = pRegion->Wy1;
                Wy2 = pRegion->Wy2;
                Ixy = pRegion->Ixy;
                Alpha = pRegion->Alpha;
                Ix0 = pRegion->Ix0;
                Iy0 = pRegion->Iy0;
                CntX = pRegion->CntX;
                CntY = pRegion->CntY;
                Wpx = pRegion->Wpx;
                Wpy = pRegion->Wpy;
            }
        }

        unsafe public void SetAngle(double _Angle)
        {
            Angle = _Angle;

            // Writes the angle into the native data with IsAN set to 0; the managed Angle field is
            // kept alongside it.
            pRegion->IsAN = 0;
            pRegion->AN = _Angle;
        }

        /// <summary>
        /// FreeNativeRegion runs only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNativeRegion();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class CustomShapeRegion: Region
    {
        /// <summary>
        /// Allocates a 400-byte block and hands it to Module1.bgv. If bgv throws, the block is
        /// deleted before rethrowing, and any failure also disposes the region. A null allocation
        /// leaves pRegion null, so CalcParam then does nothing.
        /// </summary>
        unsafe public CustomShapeRegion()
        {
            try
            {
                jl* _jl = (jl*)Module1.@new(400u);
                jl* _shape = null;
                try
                {
                    if (_jl != null)
                        _shape = Module1.bgv(_jl);
                }
                catch
                {
                    Module1.delete(_jl);
                    throw;
                }

                pRegion = (SectionData*)_shape;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }


}
