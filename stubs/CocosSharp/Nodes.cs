// Stand-in for the CocosSharp engine (nothing is drawn): sprites sized from their PNG header in the
// content folder, the texture cache, labels, menus, draw nodes, drawing primitives and render textures.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CocosSharp
{
	public class CCTexture2D
	{
		internal readonly string Name;

		public CCSize ContentSizeInPixels { get; }
		public bool IsAntialiased { get; set; }

		internal CCTexture2D(string name, CCSize size)
		{
			Name = name;
			ContentSizeInPixels = size;
		}

		/// <summary>
		/// Dispose has an empty body in this stub. The engine's texture releases its graphics
		/// resource there.
		/// </summary>
		public void Dispose() { }
	}

	public class CCTextureCache
	{
		public static CCTextureCache SharedTextureCache { get; } = new CCTextureCache();

		readonly Dictionary<string, CCTexture2D> textures = new Dictionary<string, CCTexture2D>();

		public CCTexture2D this[string key] { get { lock (textures) return textures[key]; } }

		public CCTexture2D AddImage(string fileImage)
		{
			lock (textures)
			{
				if (!textures.TryGetValue(fileImage, out var texture))
					textures[fileImage] = texture = new CCTexture2D(fileImage, ReadPngSize(fileImage));
				return texture;
			}
		}

		public void RemoveTexture(CCTexture2D texture)
		{
			lock (textures)
				textures.Remove(texture.Name);
		}

		// "name", "name.png" and "name.xnb" all mean Content/name.png; width and height sit at bytes
		// 16-23 of a PNG. A missing file gives size 0.
		static CCSize ReadPngSize(string name)
		{
			if (name.EndsWith(".xnb") || name.EndsWith(".png"))
				name = name.Substring(0, name.Length - 4);
			string path = CCApplication.ContentPath(name + ".png");
			if (!File.Exists(path))
				return new CCSize(0, 0);
			var header = new byte[24];
			using (var file = File.OpenRead(path))
				file.ReadExactly(header);
			return new CCSize(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
		}
	}

	public class CCSprite : CCNode
	{
		public CCTexture2D Texture { get; }
		public CCBlendFunc BlendFunc { get; set; }

		public CCSprite()
		{
			AnchorPoint = CCPoint.AnchorMiddle;
		}

		public CCSprite(string fileName, CCRect? texRectInPixels = null) : this()
		{
			Texture = CCTextureCache.SharedTextureCache.AddImage(fileName);
			ContentSize = texRectInPixels?.Size ?? Texture.ContentSizeInPixels;
		}

		public CCSprite(CCTexture2D texture) : this()
		{
			Texture = texture;
			ContentSize = texture.ContentSizeInPixels;
		}
	}

	public class CCSpriteBatchNode : CCNode
	{
		/// <summary>
		/// capacity is ignored here. In the engine it sizes the batch's initial storage for child
		/// sprites.
		/// </summary>
		public CCSpriteBatchNode(string fileImage, int capacity)
		{
			CCTextureCache.SharedTextureCache.AddImage(fileImage);
		}
	}

	// Keeps its text, font name and size; its size follows the text (half the font size per
	// character, the font size per line).
	public class CCLabel : CCNode
	{
		internal readonly string FontName;
		internal readonly float FontSize;
		string text;

		public CCLabel(string text, string fontName, float fontSize)
		{
			FontName = fontName;
			FontSize = fontSize;
			AnchorPoint = CCPoint.AnchorMiddle;
			Text = text;
		}

		public string Text
		{
			get => text;
			set
			{
				text = value ?? "";
				var lines = text.Split('\n');
				ContentSize = new CCSize(lines.Max(l => l.Length) * FontSize / 2, lines.Length * FontSize);
			}
		}
	}

	public class CCLabelTtf : CCLabel
	{
		public CCTextAlignment HorizontalAlignment { get; set; }

		public CCLabelTtf(string text, string fontName, float fontSize) : base(text, fontName, fontSize) { }
	}

	#region Menus

	// Hands a tap to the enabled, visible item whose world box holds it (see CCApplication).
	public class CCMenu : CCLayer
	{
		public bool Enabled { get; set; } = true;

		// A menu starts at the middle of the design area and holds its items in its own space.
		public CCMenu(params CCMenuItem[] items)
		{
			ContentSize = new CCSize(0, 0);
			Position = CCWindow.DesignSize.Center;
			foreach (var item in items)
				AddChild(item);
		}

		internal CCMenuItem ItemAt(CCPoint point)
		{
			for (int i = ChildrenCount - 1; i >= 0; i--)
				if (Children[i] is CCMenuItem item && item.Visible && item.Enabled && item.BoundingBoxTransformedToWorld.ContainsPoint(point))
					return item;
			return null;
		}
	}

	public class CCMenuItem : CCNode
	{
		public bool Enabled { get; set; } = true;
		public bool Selected { get; set; }
		public Action<object> Target { get; set; }

		public CCMenuItem(Action<object> target = null)
		{
			Target = target;
			AnchorPoint = CCPoint.AnchorMiddle;
		}

		public void Activate()
		{
			if (Enabled)
				Target?.Invoke(this);
		}

		// The item's content is the given node at its lower left corner; the item takes its size.
		internal void Show(CCNode content)
		{
			content.AnchorPoint = CCPoint.AnchorLowerLeft;
			content.Position = CCPoint.Zero;
			AddChild(content);
			ContentSize = content.ContentSize;
		}
	}

	public class CCMenuItemImage : CCMenuItem
	{
		CCSprite normalImage;

		public CCSprite SelectedImage { get; set; }
		public bool ZoomBehaviorOnTouch { get; set; }

		public CCMenuItemImage(CCSprite normalSprite, CCSprite selectedSprite, Action<object> target = null) : base(target)
		{
			NormalImage = normalSprite;
			SelectedImage = selectedSprite;
		}

		public CCSprite NormalImage
		{
			get => normalImage;
			set
			{
				normalImage?.RemoveFromParent();
				normalImage = value;
				Show(value);
			}
		}
	}

	public class CCMenuItemLabelTTF : CCMenuItem
	{
		public CCMenuItemLabelTTF(CCLabelTtf label, Action<object> target = null) : base(target)
		{
			Show(label);
		}
	}

	#endregion

	#region Drawing: kept, not drawn

	public class CCDrawNode : CCNode
	{
		internal readonly List<object> Shapes = new List<object>();

		public CCBlendFunc BlendFunc { get; set; }

		public void Clear() => Shapes.Clear();

		public void DrawRect(CCRect rect, CCColor4B fillColor) => Shapes.Add((rect, fillColor));

		public void DrawSolidCircle(CCPoint pos, float radius, CCColor4B color) => Shapes.Add((pos, radius, color));

		public void DrawPolygon(CCPoint[] verts, int count, CCColor4B fillColor, float borderWidth, CCColor4B borderColor) =>
			Shapes.Add((verts, count, fillColor, borderWidth, borderColor));
	}

	public static class CCDrawingPrimitives
	{
		public static float PointSize { get; set; }
		public static CCColor4B DrawColor { get; set; }

		/// <summary>
		/// Begin, End and both DrawPoint overloads have empty bodies here, so PointSize and
		/// DrawColor only hold values. In the engine these calls draw.
		/// </summary>
		public static void Begin() { }

		public static void End() { }

		public static void DrawPoint(CCPoint point) { }

		public static void DrawPoint(CCPoint point, float size, CCColor4B color) { }
	}

	public class CCRenderTexture : CCNode
	{
		public CCTexture2D Texture { get; }

		public CCRenderTexture() : this(new CCSize(0, 0), new CCSize(0, 0)) { }

		/// <summary>
		/// The format and usage arguments are ignored and no render target is made; Texture only
		/// carries the size. The engine creates a render target from them.
		/// </summary>
		public CCRenderTexture(CCSize contentSize, CCSize textureSizeInPixels, CCSurfaceFormat colorFormat = CCSurfaceFormat.Color,
			CCDepthFormat depthFormat = CCDepthFormat.None, CCRenderTargetUsage renderTargetUsage = CCRenderTargetUsage.PreserveContents)
		{
			ContentSize = contentSize;
			Texture = new CCTexture2D(null, textureSizeInPixels);
		}

		/// <summary>
		/// These have empty bodies here. In the engine, Begin and End send drawing into the texture
		/// and Clear fills it with the color.
		/// </summary>
		public void Begin() { }

		public void End() { }

		public void Clear(float r, float g, float b, float a) { }
	}

	#endregion
}
