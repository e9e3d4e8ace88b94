// Stand-in of the Unity engine, written from the callers in src/.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        // m<row><column>
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 cx = q * new Vector3(s.x, 0, 0), cy = q * new Vector3(0, s.y, 0), cz = q * new Vector3(0, 0, s.z);
            return new Matrix4x4
            {
                m00 = cx.x, m01 = cy.x, m02 = cz.x, m03 = pos.x,
                m10 = cx.y, m11 = cy.y, m12 = cz.y, m13 = pos.y,
                m20 = cx.z, m21 = cy.z, m22 = cz.z, m23 = pos.z,
                m33 = 1
            };
        }

        public Vector3 MultiplyPoint3x4(Vector3 p) => MultiplyVector(p) + new Vector3(m03, m13, m23);

        public Vector3 MultiplyVector(Vector3 v) => new Vector3(
            m00 * v.x + m01 * v.y + m02 * v.z,
            m10 * v.x + m11 * v.y + m12 * v.z,
            m20 * v.x + m21 * v.y + m22 * v.z);

        // Inverse of an affine matrix (the last row is 0, 0, 0, 1).
        public Matrix4x4 inverse
        {
            get
            {
                float det = m00 * (m11 * m22 - m12 * m21) - m01 * (m10 * m22 - m12 * m20) + m02 * (m10 * m21 - m11 * m20);
                if (det == 0) return new Matrix4x4();
                float d = 1 / det;
                var r = new Matrix4x4
                {
                    m00 = (m11 * m22 - m12 * m21) * d, m01 = (m02 * m21 - m01 * m22) * d, m02 = (m01 * m12 - m02 * m11) * d,
                    m10 = (m12 * m20 - m10 * m22) * d, m11 = (m00 * m22 - m02 * m20) * d, m12 = (m02 * m10 - m00 * m12) * d,
                    m20 = (m10 * m21 - m11 * m20) * d, m21 = (m01 * m20 - m00 * m21) * d, m22 = (m00 * m11 - m01 * m10) * d,
                    m33 = 1
                };
                Vector3 t = r.MultiplyVector(new Vector3(m03, m13, m23));
                r.m03 = -t.x; r.m13 = -t.y; r.m23 = -t.z;
                return r;
            }
        }
    }
}
