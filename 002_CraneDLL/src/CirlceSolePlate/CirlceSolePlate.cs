namespace CirlceSolePlate
{
    public class CirlceSolePlate
    {
        public double AxialForce, Eccentricity, Radius, BoltEdgeDistance, ModularRatio, BoltArea;
        public double BoltTension, ContactPressure, NeutralDepth;
        // The same results under the names the callers read: bolt tension T (N), greatest
        // concrete pressure Pc (MPa), compression depth Xn (mm).
        public double T { get { return BoltTension; } }
        public double Pc { get { return ContactPressure; } }
        public double Xn { get { return NeutralDepth; } }

        public CirlceSolePlate(double _N, double _e, double _R, double _Lt, double _n, double _A)
        {
            AxialForce = _N;
            Eccentricity = _e;
            Radius = _R;
            BoltEdgeDistance = _Lt;
            ModularRatio = _n;
            BoltArea = _A;
            BoltTension = 0.0; ContactPressure = 0.0; NeutralDepth = 0.0;
        }

        public unsafe int Calc()
        {
            // The native object is created with bolt area before modular ratio, the reverse of
            // this constructor's parameter order; the solver uses only their product n·A. Keep
            // that order when editing.
            void* _CirlceSolePlate = Module1.CreateCirclesSolePlate(AxialForce, Eccentricity, Radius, BoltEdgeDistance, BoltArea, ModularRatio);

            int re = Module1.CirclesSolePlate_Calc(_CirlceSolePlate);
            // Results are copied only on a positive code, so on failure the outputs keep their
            // earlier values, zero on a fresh instance.
            if (re > 0)
            {
                BoltTension = Module1.CirclesSolePlate_T(_CirlceSolePlate);
                ContactPressure = Module1.CirclesSolePlate_Pc(_CirlceSolePlate);
                NeutralDepth = Module1.CirclesSolePlate_Xn(_CirlceSolePlate);
            }

            // The native object is freed on every path that returns normally; the outputs are
            // plain copies, so nothing reads the handle afterwards.
            Module1.FreeCirclesSolePlate(_CirlceSolePlate);

            return re;
        }

        public unsafe int Calc2()
        {
            // Same setup as Calc; only the native calculation routine differs.
            void* _CirlceSolePlate = Module1.CreateCirclesSolePlate(AxialForce, Eccentricity, Radius, BoltEdgeDistance, BoltArea, ModularRatio);

            int re = Module1.CirclesSolePlate_Calc2(_CirlceSolePlate);
            if (re > 0)
            {
                BoltTension = Module1.CirclesSolePlate_T(_CirlceSolePlate);
                ContactPressure = Module1.CirclesSolePlate_Pc(_CirlceSolePlate);
                NeutralDepth = Module1.CirclesSolePlate_Xn(_CirlceSolePlate);
            }

            Module1.FreeCirclesSolePlate(_CirlceSolePlate);

            return re;
        }
    }
}
