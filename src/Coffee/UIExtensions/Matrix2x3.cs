/*
 * Holds a 2x3 affine transform that maps a point inside a rect to normalized coordinates rotated
 * about the rect's center, built from the rotation's cosine and sine; the multiply operator
 * applies it to a Vector2.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Coffee.UIExtensions
{
    /// <summary>
    /// 2x3 matrix.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Matrix2x3
    {
        //###################################################################################
        // Public Members.
        //###################################################################################
        public float m00, m01, m02;
        public float m10, m11, m12;

        /// <summary>
        /// Each point is first offset so the rect spans -0.5..0.5, then rotated and shifted back by
        /// 0.5; e.g. rect (0,0,100,50) with cos 1, sin 0 maps (100,50) to (1,1).
        /// </summary>
        public Matrix2x3( Rect rect, float cos, float sin)
        {
            float x = -rect.xMin / rect.width - 0.5f;
            float y = -rect.yMin / rect.height - 0.5f;
            m00 = cos / rect.width;
            m01 = -sin / rect.height;
            m02 = x * cos - y * sin + 0.5f;
            m10 = sin / rect.width;
            m11 = cos / rect.height;
            m12 = x * sin + y * cos + 0.5f;
        }

		//#########################################################################
		// public static methods.
		//#########################################################################
		public static Vector2 operator * (Matrix2x3 m, Vector2 v)
		{
			return new Vector2 
			(
				m.m00 * v.x + m.m01 * v.y + m.m02,
				m.m10 * v.x + m.m11 * v.y + m.m12
			);
		}
    }
}    
