/*
 * Holds one force and displacement pair, both starting at zero.
 */
namespace CraneDLL
{
    public class ForceDisNet
    {
        public double Force;
        public double Displacement;

        public ForceDisNet()
        {
            Force = 0.0;
            Displacement = 0.0;
        }
    }
}
