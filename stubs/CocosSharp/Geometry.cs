// Stand-in for the CocosSharp engine (nothing is drawn): points, sizes, rectangles, colours,
// random numbers, maths helpers, the log and the small enums, with the members the game calls.
using System;

namespace CocosSharp
{
	public struct CCPoint
	{
		public static readonly CCPoint Zero = new CCPoint(0, 0);
		public static readonly CCPoint AnchorLowerLeft = new CCPoint(0, 0);
		public static readonly CCPoint AnchorMiddle = new CCPoint(0.5f, 0.5f);
		public static readonly CCPoint AnchorMiddleLeft = new CCPoint(0, 0.5f);
		public static readonly CCPoint AnchorMiddleRight = new CCPoint(1, 0.5f);

		public float X, Y;

		public CCPoint(float x, float y) { X = x; Y = y; }
		public CCPoint(CCPoint point) : this(point.X, point.Y) { }

		public float Length => (float)Math.Sqrt(X * X + Y * Y);
		public CCPoint Sub(ref CCPoint point) => this - point;
		public static float Distance(CCPoint a, CCPoint b) => (a - b).Length;

		public static CCPoint operator +(CCPoint a, CCPoint b) => new CCPoint(a.X + b.X, a.Y + b.Y);
		public static CCPoint operator -(CCPoint a, CCPoint b) => new CCPoint(a.X - b.X, a.Y - b.Y);
		public static CCPoint operator -(CCPoint a) => new CCPoint(-a.X, -a.Y);
		public static CCPoint operator *(CCPoint a, float f) => new CCPoint(a.X * f, a.Y * f);
		public static CCPoint operator /(CCPoint a, float f) => new CCPoint(a.X / f, a.Y / f);
		public static bool operator ==(CCPoint a, CCPoint b) => a.X == b.X && a.Y == b.Y;
		public static bool operator !=(CCPoint a, CCPoint b) => !(a == b);
		public override bool Equals(object obj) => obj is CCPoint p && p == this;
		public override int GetHashCode() => HashCode.Combine(X, Y);
	}

	public struct CCSize
	{
		public float Width, Height;

		public CCSize(float width, float height) { Width = width; Height = height; }

		public CCPoint Center => new CCPoint(Width / 2, Height / 2);
	}

	public struct CCRect
	{
		public CCPoint Origin;
		public CCSize Size;

		public CCRect(float x, float y, float width, float height)
		{
			Origin = new CCPoint(x, y);
			Size = new CCSize(width, height);
		}

		public CCPoint Center => Origin + Size.Center;

		public bool ContainsPoint(CCPoint point) =>
			point.X >= Origin.X && point.X <= Origin.X + Size.Width && point.Y >= Origin.Y && point.Y <= Origin.Y + Size.Height;

		public static bool ContainsPoint(ref CCRect rect, ref CCPoint point) => rect.ContainsPoint(point);

		public bool IntersectsRect(CCRect rect) =>
			rect.Origin.X <= Origin.X + Size.Width && Origin.X <= rect.Origin.X + rect.Size.Width &&
			rect.Origin.Y <= Origin.Y + Size.Height && Origin.Y <= rect.Origin.Y + rect.Size.Height;
	}

	public struct CCColor3B
	{
		public static readonly CCColor3B Black = new CCColor3B(0, 0, 0);
		public static readonly CCColor3B DarkGray = new CCColor3B(64, 64, 64);
		public static readonly CCColor3B Gray = new CCColor3B(166, 166, 166);
		public static readonly CCColor3B Orange = new CCColor3B(255, 127, 0);
		public static readonly CCColor3B Red = new CCColor3B(255, 0, 0);
		public static readonly CCColor3B White = new CCColor3B(255, 255, 255);

		public byte R, G, B;

		public CCColor3B(byte red, byte green, byte blue) { R = red; G = green; B = blue; }
	}

	public struct CCColor4B
	{
		public static readonly CCColor4B Black = new CCColor4B(0, 0, 0);
		public static readonly CCColor4B Blue = new CCColor4B(0, 0, 255);
		public static readonly CCColor4B Gray = new CCColor4B(166, 166, 166);
		public static readonly CCColor4B Green = new CCColor4B(0, 255, 0);
		public static readonly CCColor4B LightGray = new CCColor4B(211, 211, 211);
		public static readonly CCColor4B Orange = new CCColor4B(255, 127, 0);
		public static readonly CCColor4B Red = new CCColor4B(255, 0, 0);
		public static readonly CCColor4B White = new CCColor4B(255, 255, 255);

		public byte R, G, B, A;

		public CCColor4B(byte red, byte green, byte blue, byte alpha = 255) { R = red; G = green; B = blue; A = alpha; }

		// The game passes 0..255 values here (and some above 255), so each is clamped to a byte.
		public CCColor4B(float red, float green, float blue, float alpha)
			: this(ToByte(red), ToByte(green), ToByte(blue), ToByte(alpha)) { }

		static byte ToByte(float value) => (byte)Math.Clamp(value, 0, 255);
	}

	public struct CCBlendFunc
	{
		public int Source, Destination;

		public CCBlendFunc(int source, int destination) { Source = source; Destination = destination; }
	}

	public static class CCOGLES
	{
		public const int GL_ONE = 1;
		public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
	}

	public static class CCRandom
	{
		public static float GetRandomFloat(float min, float max) => min + (float)Random.Shared.NextDouble() * (max - min);

		// Both ends are included.
		public static int GetRandomInt(int min, int max) => Random.Shared.Next(min, max + 1);

		public static int Next(int max) => Random.Shared.Next(max);
	}

	public static class CCMathHelper
	{
		public static float Sin(float radians) => (float)Math.Sin(radians);
		public static float Cos(float radians) => (float)Math.Cos(radians);
		public static float ToDegrees(float radians) => radians * 180f / (float)Math.PI;
	}

	public static class CCLog
	{
		public static void Log(string message) => Console.WriteLine(message);
	}

	public enum CCTextAlignment { Left, Center, Right }

	public enum CCKeys { Back }

	public enum CCMenuState { Waiting }

	public enum CCSurfaceFormat { Color }

	public enum CCDepthFormat { None }

	public enum CCRenderTargetUsage { PreserveContents }

	public enum CCSceneResolutionPolicy { ShowAll }
}
