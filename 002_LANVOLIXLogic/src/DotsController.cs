using System.Collections.Generic;
using CocosSharp;
using Box2D.Common;
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// The line the finger draws: a brush mark on every dot, and a static Box2D body of edges
	/// between the dots that the ball bounces off. The body's UserData is this controller, which
	/// is how MyContactListener tells a line touch from a wall touch. A line is not drawn inside
	/// the level's zones: a dot there is dropped and the line is cut, so no edge crosses a zone.
	/// </summary>
	public class DotsController : CCNode
	{
		/// <summary>
		/// Holds the drawn line, so the level can tint or animate the whole line at once.
		/// </summary>
		public class DotTarget
		{
			public CCSprite Sprite = new CCSprite();
		}

		// Pixels per Box2D metre, as in Level and Ball.
		const float PTM_Ratio = 32f;
		const string BrushImage = "images/LevelSelector/FirstZone/Light";

		public List<CCPoint> dots = new List<CCPoint>();
		/// <summary>
		/// Holds the sparks Level.KillLine scatters from a removed line.
		/// </summary>
		public CCNode node = new CCNode();
		public CCSprite brush = new CCSprite(BrushImage) { Scale = 0.3f };
		public DotTarget target = new DotTarget();
		public CCColor3B LineColor = CCColor3B.White;

		b2World _world;
		List<Zone> _zones;
		b2Body _body;
		CCPoint _last;
		bool _hasLast;

		public DotsController(b2World world, List<Zone> zones)
		{
			_world = world;
			_zones = zones;
			AddChild(target.Sprite);
			AddChild(node);
		}

		/// <summary>
		/// Adds a dot; distance is how far it lies from the previous dot, and a dot at a distance
		/// joins the line with an edge from that dot.
		/// </summary>
		public void AddDot(CCPoint point, float distance)
		{
			foreach (Zone zone in _zones)
			{
				if (zone.R.ContainsPoint(point - zone.Position))
				{
					_hasLast = false;
					return;
				}
			}
			if (_hasLast && distance > 0)
			{
				if (_body == null)
				{
					_body = _world.CreateBody(new b2BodyDef());
					_body.UserData = this;
				}
				b2EdgeShape edge = new b2EdgeShape();
				edge.Set(new b2Vec2(_last.X / PTM_Ratio, _last.Y / PTM_Ratio), new b2Vec2(point.X / PTM_Ratio, point.Y / PTM_Ratio));
				b2FixtureDef fixDef = new b2FixtureDef();
				fixDef.shape = edge;
				_body.CreateFixture(fixDef);
			}
			dots.Add(point);
			_last = point;
			_hasLast = true;
			target.Sprite.AddChild(new CCSprite(BrushImage) { Position = point, Scale = brush.Scale, Color = brush.Color });
		}

		/// <summary>
		/// Removes the line and its body.
		/// </summary>
		public void ClearDots()
		{
			dots.Clear();
			_hasLast = false;
			target.Sprite.RemoveAllChildren(true);
			if (_body != null)
			{
				_world.DestroyBody(_body);
				_body = null;
			}
		}
	}
}
