// Stand-in for the Unity engine (UnityEngine.Matrix4x4): real 4x4 matrix arithmetic. mRC is row R,
// column C; a point is a column vector multiplied from the right.
using System;

namespace UnityEngine
{
	public struct Matrix4x4 : IEquatable<Matrix4x4>
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				m.m00 = 1f; m.m11 = 1f; m.m22 = 1f; m.m33 = 1f;
				return m;
			}
		}

		// the sixteen values row after row, and back
		float[] Rows()
		{
			return new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
		}

		static Matrix4x4 FromRows(float[] v)
		{
			Matrix4x4 m;
			m.m00 = v[0]; m.m01 = v[1]; m.m02 = v[2]; m.m03 = v[3];
			m.m10 = v[4]; m.m11 = v[5]; m.m12 = v[6]; m.m13 = v[7];
			m.m20 = v[8]; m.m21 = v[9]; m.m22 = v[10]; m.m23 = v[11];
			m.m30 = v[12]; m.m31 = v[13]; m.m32 = v[14]; m.m33 = v[15];
			return m;
		}

		public Vector4 GetColumn(int index)
		{
			float[] v = Rows();
			return new Vector4(v[index], v[4 + index], v[8 + index], v[12 + index]);
		}

		/// <summary>Translation, then rotation, then scale, as one matrix (scale applied first to a point).</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			// the rotated axes, scaled, are the first three columns
			Vector3 ax = q * new Vector3(s.x, 0f, 0f);
			Vector3 ay = q * new Vector3(0f, s.y, 0f);
			Vector3 az = q * new Vector3(0f, 0f, s.z);
			return FromRows(new[] {
				ax.x, ay.x, az.x, pos.x,
				ax.y, ay.y, az.y, pos.y,
				ax.z, ay.z, az.z, pos.z,
				0f, 0f, 0f, 1f });
		}

		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s) { this = TRS(pos, q, s); }

		public static Matrix4x4 Scale(Vector3 v)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = v.x; m.m11 = v.y; m.m22 = v.z; m.m33 = 1f;
			return m;
		}

		public Vector3 MultiplyPoint3x4(Vector3 v)
		{
			return MultiplyVector(v) + new Vector3(m03, m13, m23);
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(
				m00 * v.x + m01 * v.y + m02 * v.z,
				m10 * v.x + m11 * v.y + m12 * v.z,
				m20 * v.x + m21 * v.y + m22 * v.z);
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] l = a.Rows(), r = b.Rows(), p = new float[16];
			for (int i = 0; i < 16; i++)
			{
				int row = i / 4, col = i % 4;
				float sum = 0f;
				for (int k = 0; k < 4; k++) sum += l[row * 4 + k] * r[k * 4 + col];
				p[i] = sum;
			}
			return FromRows(p);
		}

		public bool Equals(Matrix4x4 other)
		{
			float[] a = Rows(), b = other.Rows();
			for (int i = 0; i < 16; i++)
			{
				if (!a[i].Equals(b[i])) return false;
			}
			return true;
		}

		public override bool Equals(object other) { return other is Matrix4x4 && Equals((Matrix4x4)other); }

		public override int GetHashCode()
		{
			HashCode h = new HashCode();
			foreach (float f in Rows()) h.Add(f);
			return h.ToHashCode();
		}
	}
}
