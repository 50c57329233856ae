/*
 * Shows a tutorial gesture that loops forever: a hand sprite presses at Origin, drags to
 * Destination and lifts, while a band drawn from Origin to the hand follows it. Run adds the draw
 * node and the hand and starts the loop; Reset stops it and puts the hand back. RunHandAnimation
 * reads the public duration fields when it builds its sequence, so changes must be made before
 * Run. LineColor sets the band's colour and BrushWidth its half-width.
 */
using CocosSharp;
using System;

namespace LANVOLIX.Logic.Effects
{
    public class EduNode: CCLayer
    {
        public CCPoint Origin { get; set; }
        public CCPoint Destination { get; set; }
        public CCColor4B LineColor { get; set; }
        private float BrushWidth { get; set; }

        CCDrawNode solidLineDrawNode;
		CCSprite Hand;

		public float moveToOriginDuration=1f;
		public float scaleToPushDuration = 0.3f;
		public float moveToDestinationDuration=1f;
		public float delayAfterDestionationDuration = 4f;
		public float scaleUnpushDuration = 0.3f;
		public float fadeInDuration = 0.5f;

        public EduNode(CCPoint StartPoint, CCPoint EndPoint, CCColor4B LineColor, float LineWidth)
        {
            Origin = StartPoint;
            Destination = EndPoint;
            BrushWidth = LineWidth;
            this.LineColor = LineColor;
            solidLineDrawNode = new CCDrawNode();
            // These blend factors expect colour that is already multiplied by alpha.
            solidLineDrawNode.BlendFunc = new CCBlendFunc(CCOGLES.GL_ONE, CCOGLES.GL_ONE_MINUS_SRC_ALPHA);  

			Hand = new CCSprite ("images/Tutorial/TutorialHand");
		    Hand.AnchorPoint=new CCPoint(0.1f,0.9f);
		
			Hand.Scale = 0.6f;
		    // Points the hand along the direction from Origin to Destination, then turns it a
		    // further 270 degrees. RotationX and RotationY are kept equal.
		    Hand.RotationX = 	CCMathHelper.ToDegrees((float)(Math.Atan2(Origin.X - Destination.X, Origin.Y - Destination.Y))) ;
			Hand.RotationX -= 180 + 90;
			Hand.RotationY = Hand.RotationX;
			Hand.Position = Origin;
        }

        public void Run()
        {
            AddChild(solidLineDrawNode);
			AddChild (Hand);
			drawLine (40);
			RunHandAnimation ();
        }

        void onstep(float dt)
        {
            // Level.LetItGo is cleared before use, so one raised flag sets up the tutorial once.
            // The step then unschedules itself either way.
            if (Level.LetItGo)
            {
                Level.LetItGo = false;
                AddChild(solidLineDrawNode);
                AddChild(Hand);
                drawLine(20);
                RunHandAnimation();
            }
            Unschedule(onstep);
        }

		public void SetLineOpacity(byte A)
		{
			// Only the alpha changes. DrawLineToHand uses the new colour on its next frame.
			LineColor= new CCColor4B (LineColor.R,LineColor.G,LineColor.B,A);

			Hand.Opacity = 200;
			drawLine (20);	
		}

        void DrawLineToHand(float dt)
        {
            // Redrawn from scratch on each scheduled call, so the band tracks the hand.
            solidLineDrawNode.Clear();
            CCPoint leftSideStart;
            CCPoint rightSideStart;
            CCPoint leftSideEnd;
            CCPoint rightSideEnd;
            CCPoint ptStart = Origin;
            CCPoint ptEnd = Hand.Position;

            // Atan2, Cos and Sin all work in radians, so the right angle is Math.PI / 2.
            double beta = Math.PI / 2 - Math.Atan2(
                Math.Abs(ptEnd.Y - ptStart.Y), Math.Abs(ptEnd.X - ptStart.X));
            // Each endpoint is moved BrushWidth in both directions, giving a band 2 * BrushWidth
            // wide. Example: for a horizontal drag, Atan2 gives 0, so beta is π/2, cos is 0 and
            // sin is 1, and the corners sit BrushWidth above and below the line.
            leftSideStart = new CCPoint(
                (float)(ptStart.X - BrushWidth * Math.Cos(beta)),
                (float)(ptStart.Y + BrushWidth * Math.Sin(beta)));
            rightSideStart = new CCPoint(
                (float)(ptStart.X + BrushWidth * Math.Cos(beta)),
                (float)(ptStart.Y - BrushWidth * Math.Sin(beta)));
            leftSideEnd = new CCPoint(
                (float)(ptEnd.X - BrushWidth * Math.Cos(beta)),
                (float)(ptEnd.Y + BrushWidth * Math.Sin(beta)));
            rightSideEnd = new CCPoint(
                (float)(ptEnd.X + BrushWidth * Math.Cos(beta)),
                (float)(ptEnd.Y - BrushWidth * Math.Sin(beta)));

            // Fill and outline use the same colour, with an outline width of 0.
            solidLineDrawNode.DrawPolygon(new CCPoint[] { leftSideStart, rightSideStart, rightSideEnd, leftSideEnd },
                4,
                LineColor,
                0,
                LineColor);

        }

        public void RunHandAnimation()
        {
			// Read once here. If the hand is already scaled when this runs, that scale becomes the
			// rest scale for every loop.
			float normalScale =	Hand.ScaleX;

            // Order within each loop: start drawing, go to Origin, press by scaling down 0.2, drag
            // to Destination, and hold there for delayAfterDestionationDuration, since a move to
            // the same point works as a wait. Then stop drawing and clear, release while fading to
            // 0, jump back to Origin, and fade in to 200.
            Hand.RunAction(new CCRepeatForever(new CCSequence(new CCFiniteTimeAction[] {

				new CCCallFunc(()=>{Schedule(DrawLineToHand);}),            
				new CCMoveTo(moveToOriginDuration,Origin),
				new CCScaleTo(scaleToPushDuration,normalScale-0.2f),
				new CCMoveTo(moveToDestinationDuration ,Destination),
				new CCMoveTo(delayAfterDestionationDuration,Destination),
				new CCCallFunc(() => { Unschedule(DrawLineToHand); }), 
				new CCCallFunc(()=>{solidLineDrawNode.Clear();}), 
				new CCSpawn(new CCFiniteTimeAction[] { new CCScaleTo(scaleUnpushDuration,normalScale), new CCFadeTo (scaleUnpushDuration,0) }),
				new CCCallFunc (()=>{Hand.Position=Origin;}),
				new CCFadeTo(fadeInDuration,200),

            })));
        }

        /// <summary>
        /// Only walks the segments; nothing is drawn here and Destination is left as it is.
        /// </summary>
        private void drawLine(float dashLength)
        {

            CCPoint start = new CCPoint(Origin.X,Origin.Y); // Long double look out!!!
            float dist = CCPoint.Distance(Origin, Destination);

            CCPoint delta = Destination.Sub(ref start);
            float incX = (delta.X / dist) * dashLength;
            float incY = (delta.Y / dist) * dashLength;


            float step = 0.5f;
            CCPoint prevPosition = Origin;
            for (float i = 0; i <= dist/dashLength*step;i++)
            {
                CCPoint newPosition = new CCPoint(prevPosition.X + incX, prevPosition.Y + incY);
                CCPoint ptStart = prevPosition;
                CCPoint ptEnd = newPosition;
                CCPoint leftSideStart;
                CCPoint rightSideStart;
                CCPoint leftSideEnd;
                CCPoint rightSideEnd;

                double beta = Math.PI / 2 - Math.Atan2(
                    Math.Abs(ptEnd.Y - ptStart.Y), Math.Abs(ptEnd.X - ptStart.X));
                leftSideStart = new CCPoint(
                    (float)(ptStart.X - BrushWidth * Math.Cos(beta)),
                    (float)(ptStart.Y + BrushWidth * Math.Sin(beta)));
                rightSideStart = new CCPoint(
                    (float)(ptStart.X + BrushWidth * Math.Cos(beta)),
                    (float)(ptStart.Y - BrushWidth * Math.Sin(beta)));
                leftSideEnd = new CCPoint(
                    (float)(ptEnd.X - BrushWidth * Math.Cos(beta)),
                    (float)(ptEnd.Y + BrushWidth * Math.Sin(beta)));
                rightSideEnd = new CCPoint(
                    (float)(ptEnd.X + BrushWidth * Math.Cos(beta)),
                    (float)(ptEnd.Y - BrushWidth * Math.Sin(beta)));

                prevPosition = new CCPoint(prevPosition.X + incX/step, prevPosition.Y + incY/step);
            }
        }

		internal void Reset ()
		{
			// Stops the hand loop and any scheduled band drawing, then clears the band, leaving
			// the hand at rest scale 0.6 at Origin.
			Hand.Position = Origin;
			Hand.Scale = 0.6f;
			Hand.StopAllActions ();
			UnscheduleAll ();
			solidLineDrawNode.Clear ();	
		}
    }
}
