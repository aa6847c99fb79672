// Unity 引擎的替身（stand-in for the Unity engine）：向量、旋转、数学、随机数与时间，只有游戏脚本用到的成员
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Private here, unlike Unity, where magnitude is a public property, so code outside this
        /// struct cannot read a vector's length.
        /// </summary>
        float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        /// <summary>
        /// 两个向量的夹角（度，0 到 180）
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            if (d < 1e-15f)
                return 0;
            float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / d;
            return System.MathF.Acos(System.Math.Clamp(cos, -1f, 1f)) * 180 / Mathf.PI;
        }

        /// <summary>
        /// 从 current 向 target 移动，最多 maxDistanceDelta
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 to = target - current;
            float dist = to.magnitude;
            if (dist <= maxDistanceDelta || dist == 0)
                return target;
            return current + to * (maxDistanceDelta / dist);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector2 a, Vector2 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// 欧拉角（度）：先绕 z，再绕 x，最后绕 y，与 Unity 相同
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => Mul(Mul(Axis(0, 1, 0, y), Axis(1, 0, 0, x)), Axis(0, 0, 1, z));

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            float half = degrees * Mathf.PI / 360;
            float s = System.MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, System.MathF.Cos(half));
        }

        static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = Mul(Mul(q, new Quaternion(v.x, v.y, v.z, 0)), new Quaternion(-q.x, -q.y, -q.z, q.w));
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Mathf
    {
        public const float PI = System.MathF.PI;
        public static float Sin(float f) => System.MathF.Sin(f);
        public static float Cos(float f) => System.MathF.Cos(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// 整数：含 min，不含 max
        /// </summary>
        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

        /// <summary>
        /// 小数：含 min 与 max
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(0, (1 << 24) + 1) / (double)(1 << 24));
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Internal field here, unlike Unity's public read-only Time.time property, so code outside
        /// this assembly cannot read it.
        /// </summary>
        internal static float time;
    }
}
