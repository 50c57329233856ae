/*
 * Covers the screen with a black layer showing a rotating, pulsing frame and a LOADING label while
 * the caller's action runs on a background task. It then calls a second action once that task has
 * finished. Completion is checked each frame by a scheduled callback, so whenDone runs on the
 * update loop and not on the task's thread.
 */
using System;
using System.Threading.Tasks;
using CocosSharp;

namespace LANVOLIX.Logic.Effects
{
    public class LazyLoader:CCLayerColor
    {
        private Action _toDo;
        private Action _whenDone;
        private Task _toDoTask;
        public LazyLoader(Action toDo, Action whenDone) : base(null)
        {
            Color = CCColor3B.Black;
            Scale = 1.05f;
            Opacity = 255;

            _toDo = toDo;
            _whenDone = whenDone;

            var sprite = new CCSprite("images/LevelObjects/Frame");

            sprite.RunAction(new CCRepeatForever(new CCRotateBy(10, -360)));

            sprite.RunAction(new CCRepeatForever(new CCSequence(
                new CCFadeTo(0.6F, 100),
                new CCFadeTo(0.6F, 255))));

            sprite.Position = new CCPoint(400, 240);

            AddChild(new CCLabelTtf("LOADING", "Font", 22f)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position =
                    sprite.Position -
                    new CCPoint(0, 100)
            });

            AddChild(sprite);

            // The task is started in the constructor, so the work begins before the layer is added
            // to any scene.
            _toDoTask = new Task(_toDo);
            _toDoTask.Start();

            // The schedule is removed on completion, so whenDone runs once.
            Schedule(dt =>
            {
                // IsCompleted is also true when the action threw, so whenDone runs after a failed
                // load too.
                if (_toDoTask.IsCompleted)
                {
                    UnscheduleAll();
                    _whenDone();
                }
            });
        }
    }
}
