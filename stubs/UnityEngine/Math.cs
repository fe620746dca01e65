// A plain stand-in for the Unity engine: vectors, colours and the little math the scripts call.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        static Vector3 Scale(Vector3 v, float s) => new Vector3(v.x * s, v.y * s, v.z * s);
        static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        // Rotates a toward b through the angle between them while the length goes linearly from |a| to |b|.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float lengthA = MathF.Sqrt(Dot(a, a)), lengthB = MathF.Sqrt(Dot(b, b));
            float length = lengthA + (lengthB - lengthA) * t;
            if (lengthA == 0 || lengthB == 0) return Add(Scale(a, 1 - t), Scale(b, t));
            Vector3 from = Scale(a, 1 / lengthA), to = Scale(b, 1 / lengthB);
            float cos = Math.Clamp(Dot(from, to), -1, 1);
            var across = Add(to, Scale(from, -cos));
            float acrossLength = MathF.Sqrt(Dot(across, across));
            if (acrossLength < 1e-6f) return Scale(t < 1 ? from : to, length);
            float angle = MathF.Acos(cos) * t;
            return Scale(Add(Scale(from, MathF.Cos(angle)), Scale(across, MathF.Sin(angle) / acrossLength)), length);
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);

        // A critically damped spring toward target, advanced exactly by Time.deltaTime.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Unity's SmoothDamp also takes a maximum speed, approximates the exponential with a
            // polynomial and keeps the result from passing the target. This one has no speed limit
            // and uses the exact exponential, so its values differ slightly from the engine's.
            float omega = 2 / Math.Max(smoothTime, 0.0001f), dt = Time.deltaTime;
            float offset = current - target, rate = currentVelocity + omega * offset;
            float decay = MathF.Exp(-omega * dt);
            currentVelocity = (currentVelocity - omega * rate * dt) * decay;
            return target + (offset + rate * dt) * decay;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }
}
