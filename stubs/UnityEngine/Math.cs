// Stand-in for the Unity engine, not Unity itself: the value types and maths the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x=x; this.y=y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public override string ToString() { return "("+x+", "+y+")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r=r; this.g=g; this.b=b; a=1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x=x; this.y=y; this.width=width; this.height=height; }
		public bool Contains(Vector2 point) { return point.x>=x && point.x<x+width && point.y>=y && point.y<y+height; }
		public override string ToString() { return "("+x+", "+y+", "+width+", "+height+")"; }
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }

		// A critically damped spring towards target, over about smoothTime seconds.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			float omega=2f/smoothTime;
			float x=omega*Time.deltaTime;
			float decay=1f/(1f+x+0.48f*x*x+0.235f*x*x*x);
			float change=current-target;
			float temp=(currentVelocity+omega*change)*Time.deltaTime;
			currentVelocity=(currentVelocity-omega*temp)*decay;
			// No overshoot check here, unlike Unity's SmoothDamp, which snaps to the target and
			// zeroes the velocity when the result passes it; this stub also has no maximum speed.
			return target+(change+temp)*decay;
		}
	}
}
