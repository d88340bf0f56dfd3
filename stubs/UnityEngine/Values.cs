// Stand-in for the Unity engine (not Unity's code): its value types, assets and GUI components,
// only as far as the game's scripts and the example use them.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>The rotation by z, then x, then y degrees.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double half = Math.PI / 360;
			double cx = Math.Cos(x * half), sx = Math.Sin(x * half), cy = Math.Cos(y * half), sy = Math.Sin(y * half);
			double cz = Math.Cos(z * half), sz = Math.Sin(z * half);
			return new Quaternion
			{
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz),
			};
		}

		/// <summary>The x, y and z degrees, each from 0 to 360, that Euler turns into this rotation.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		/// <summary>The radians in degrees, from 0 to 360.</summary>
		static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
	}

	public static class Mathf
	{
		/// <summary>The shortest turn, from -180 to 180 degrees, from current to target.</summary>
		public static float DeltaAngle(float current, float target)
		{
			float delta = ((target - current) % 360 + 360) % 360;
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class ParticleSystem : Component
	{
		public void Play() => Debug.Log("ParticleSystem " + gameObject.name + " plays");
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>The position, in viewport units, times the screen size, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 position = transform.position;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}
}

namespace UnityEngine.UI { }

namespace UnityEngine.Events { }
