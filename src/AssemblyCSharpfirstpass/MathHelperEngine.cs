/*
 * Clamps and rescales a value to 0 to 1 across min to max, so 15 between 10 and 20 gives 0.5.
 */
namespace AssemblyCSharpfirstpass
{
    public static class MathHelperEngine
    {
        public static float Normalize(float value, float min, float max)
        {
            if (value < min) return 0;
            if (value > max) return 1;
            return (value - min) / (max - min);
        }
        
    }
}
