// Stand-in for the Unity engine: vectors, rotations, clamping and random numbers. System.Numerics
// does the math.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;


        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(System.Numerics.Vector3 value) : this(value.X, value.Y, value.Z)
        {
        }


        internal System.Numerics.Vector3 m_value
        {
            get { return new System.Numerics.Vector3(x, y, z); }
        }


        public override string ToString()
        {
            return System.FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }


    public struct Quaternion
    {
        internal System.Numerics.Quaternion m_value;


        /// <summary>
        /// Degrees about z, then x, then y, as Unity applies them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float toRadians = (float)System.Math.PI / 180f;
            return new Quaternion { m_value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
        }
    }


    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }

            return value > max ? max : value;
        }
    }


    public static class Random
    {
        static readonly System.Random s_random = new System.Random();


        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return s_random.Next(min, max);
        }


        /// <summary>
        /// A number from min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (s_random.Next(0, int.MaxValue) / (float)(int.MaxValue - 1));
        }
    }
}
