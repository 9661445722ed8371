/*
 * Stand-in for part of XNA Framework 4.0: the math and small value types of
 * Microsoft.Xna.Framework (Vector3, Matrix, MathHelper, BoundingSphere, Color, Rectangle, GameTime).
 * The math is real and follows XNA's conventions: row vectors (v * M), right-handed coordinates,
 * and a * b applies a then b. Only the members this project uses are present; there is no
 * Vector2/Vector4, Quaternion, Plane, BoundingBox or ray math.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public Vector3(float value) { X = value; Y = value; Z = value; }

        public static Vector3 Zero => new Vector3(0f);
        public static Vector3 Up => new Vector3(0f, 1f, 0f);

        public float LengthSquared() => X * X + Y * Y + Z * Z;
        public float Length() => (float)Math.Sqrt(LengthSquared());

        public static Vector3 Normalize(Vector3 value) => value / value.Length();

        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();

        /// <summary>Transforms a position: the matrix's translation is applied.</summary>
        public static Vector3 Transform(Vector3 v, Matrix m) => new Vector3(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.X, -a.Y, -a.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.X / d, a.Y / d, a.Z / d);

        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public bool Equals(Vector3 other) => this == other;
        public override bool Equals(object obj) => obj is Vector3 v && this == v;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        public override string ToString() => "{X:" + X + " Y:" + Y + " Z:" + Z + "}";
    }

    public struct Matrix : IEquatable<Matrix>
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public static Matrix Identity => new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public Vector3 Translation
        {
            get => new Vector3(M41, M42, M43);
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public Vector3 Forward => new Vector3(-M31, -M32, -M33);

        public static Matrix Multiply(Matrix a, Matrix b)
        {
            float[] x = ToArray(a), y = ToArray(b), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[i * 4 + j] = x[i * 4] * y[j] + x[i * 4 + 1] * y[4 + j] + x[i * 4 + 2] * y[8 + j] + x[i * 4 + 3] * y[12 + j];
            return FromArray(r);
        }

        public static Matrix operator *(Matrix a, Matrix b) => Multiply(a, b);

        /// <summary>General 4x4 inverse (Gauss-Jordan with partial pivoting). A singular matrix gives non-finite values.</summary>
        public static Matrix Invert(Matrix matrix)
        {
            float[] src = ToArray(matrix);
            double[,] a = new double[4, 8];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++) a[i, j] = src[i * 4 + j];
                a[i, 4 + i] = 1.0;
            }
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col])) pivot = row;
                if (pivot != col)
                    for (int k = 0; k < 8; k++) { double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t; }
                double p = a[col, col];
                for (int k = 0; k < 8; k++) a[col, k] /= p;
                for (int row = 0; row < 4; row++)
                {
                    if (row == col) continue;
                    double f = a[row, col];
                    if (f == 0.0) continue;
                    for (int k = 0; k < 8; k++) a[row, k] -= f * a[col, k];
                }
            }
            float[] r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) r[i * 4 + j] = (float)a[i, 4 + j];
            return FromArray(r);
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 x = Vector3.Normalize(Vector3.Cross(cameraUpVector, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix(
                x.X, y.X, z.X, 0,
                x.Y, y.Y, z.Y, 0,
                x.Z, y.Z, z.Z, 0,
                -Vector3.Dot(x, cameraPosition), -Vector3.Dot(y, cameraPosition), -Vector3.Dot(z, cameraPosition), 1);
        }

        /// <summary>Right-handed perspective projection with depth mapped to 0..1.</summary>
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            if (!(fieldOfView > 0f && fieldOfView < Math.PI))
                throw new ArgumentOutOfRangeException(nameof(fieldOfView), "fieldOfView must be greater than 0 and less than Pi.");
            if (!(nearPlaneDistance > 0f))
                throw new ArgumentOutOfRangeException(nameof(nearPlaneDistance), "nearPlaneDistance must be greater than 0.");
            if (!(farPlaneDistance > 0f))
                throw new ArgumentOutOfRangeException(nameof(farPlaneDistance), "farPlaneDistance must be greater than 0.");
            if (nearPlaneDistance >= farPlaneDistance)
                throw new ArgumentOutOfRangeException(nameof(nearPlaneDistance), "nearPlaneDistance must be less than farPlaneDistance.");

            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5);
            float xScale = yScale / aspectRatio;
            float depth = nearPlaneDistance - farPlaneDistance;
            return new Matrix(
                xScale, 0, 0, 0,
                0, yScale, 0, 0,
                0, 0, farPlaneDistance / depth, -1,
                0, 0, nearPlaneDistance * farPlaneDistance / depth, 0);
        }

        public static Matrix CreateScale(float scale) =>
            new Matrix(scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, scale, 0, 0, 0, 0, 1);

        public static bool operator ==(Matrix a, Matrix b)
        {
            float[] x = ToArray(a), y = ToArray(b);
            for (int i = 0; i < 16; i++) if (x[i] != y[i]) return false;
            return true;
        }

        public static bool operator !=(Matrix a, Matrix b) => !(a == b);
        public bool Equals(Matrix other) => this == other;
        public override bool Equals(object obj) => obj is Matrix m && this == m;

        public override int GetHashCode()
        {
            int h = 17;
            foreach (float f in ToArray(this)) h = h * 31 + f.GetHashCode();
            return h;
        }

        private static float[] ToArray(Matrix m) => new[]
        {
            m.M11, m.M12, m.M13, m.M14, m.M21, m.M22, m.M23, m.M24,
            m.M31, m.M32, m.M33, m.M34, m.M41, m.M42, m.M43, m.M44,
        };

        private static Matrix FromArray(float[] r) => new Matrix(
            r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7],
            r[8], r[9], r[10], r[11], r[12], r[13], r[14], r[15]);
    }

    public static class MathHelper
    {
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);
    }

    public struct BoundingSphere
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius) { Center = center; Radius = radius; }

        /// <summary>
        /// A sphere holding every point: centred on the points' axis-aligned box, with the largest
        /// distance from that centre as radius (not the smallest such sphere).
        /// </summary>
        public static BoundingSphere CreateFromPoints(IEnumerable<Vector3> points)
        {
            var list = new List<Vector3>(points);
            if (list.Count == 0)
                throw new ArgumentException("At least one point is needed.", nameof(points));
            Vector3 min = list[0], max = list[0];
            foreach (Vector3 p in list)
            {
                min = new Vector3(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y), Math.Min(min.Z, p.Z));
                max = new Vector3(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y), Math.Max(max.Z, p.Z));
            }
            Vector3 center = (min + max) * 0.5f;
            float radius = 0f;
            foreach (Vector3 p in list) radius = Math.Max(radius, Vector3.Distance(center, p));
            return new BoundingSphere(center, radius);
        }
    }

    public struct Color : IEquatable<Color>
    {
        private byte r, g, b, a;

        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        public Color(int r, int g, int b, int a)
        {
            this.r = Clamp(r); this.g = Clamp(g); this.b = Clamp(b); this.a = Clamp(a);
        }

        /// <summary>
        /// R, G, B and A are read-only here, while in XNA 4.0 each has a setter too, so code that
        /// changes one channel of a Color in place will not compile against this stub.
        /// </summary>
        public byte R => r;
        public byte G => g;
        public byte B => b;
        public byte A => a;

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color DimGray => new Color(105, 105, 105);
        public static Color CornflowerBlue => new Color(100, 149, 237);

        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public bool Equals(Color other) => this == other;
        public override bool Equals(object obj) => obj is Color c && this == c;
        public override int GetHashCode() => (r << 24) | (g << 16) | (b << 8) | a;
        public override string ToString() => "{R:" + r + " G:" + g + " B:" + b + " A:" + a + "}";

        private static byte Clamp(int v) => (byte)Math.Max(0, Math.Min(255, v));
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    /// <summary>Only its type is used here.</summary>
    public class GameTime
    {
    }
}
