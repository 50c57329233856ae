/*
 * A horizontally paged level selector that lays menu items into 800-wide pages inside ItemNode and
 * scrolls ItemNode by whole pages. Paging also swaps the zone background behind the items and
 * shows a dark overlay with unlock and purchase controls over zones that are not yet opened.
 * initWithArray must run after construction: it registers the touch listener, builds pMenu, lays
 * out the grid, counts the pages, then moves to the saved zone. Arrows, swipes and
 * OpenNewZoneAnimationRun all change iCurrentPage, which indexes both the pages and
 * GlobalGameSettings' zone list, and the code keeps the selected zone, last zone and currency
 * balance there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Dynamics.Contacts;
using Microsoft.Xna.Framework.Input;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Menu;

namespace LANVOLIX.Logic.StoryMode
{
    public class ScrollablePartMenu : CCLayerColor
    {

        /// <summary>
        /// Static arrow fields are overwritten by every constructor, so they refer to the arrows of
        /// the most recently built instance; moveToCurrentPage toggles their visibility.
        /// </summary>
        public static CCMenuItemImage buttonNext;
        public static CCMenuItemImage buttonPrev;
        public static CCMenu buttonsMenu;
        /// <summary>
        /// Background layer currently attached at z-order -1, replaced on each page change by
        /// removing it and adding the new one.
        /// </summary>
        CCLayerColor BG;

        /// <summary>
        /// A touch starts a selection only while this is Waiting and no drag is in progress; every
        /// touch end resets it to Waiting.
        /// </summary>
        CCMenuState state;
        CCMenuItem selectedItem;
        CCPoint menuOrigin;
        /// <summary>
        /// touchOrigin is where the current touch began, and touchStop is its latest point; their X
        /// difference becomes fMoveDelta.
        /// </summary>
        CCPoint touchOrigin;
        CCPoint touchStop;
        /// <summary>
        /// Page total computed by BuildGridWithZones; it bounds the next arrow and forward swipes.
        /// </summary>
        int iPageCount;
        /// <summary>
        /// Used at once as page index, index into ZoneBacks and index into the shared zone list, so
        /// pages and zones must line up one to one.
        /// </summary>
        int iCurrentPage;
        bool bMoving;
        /// <summary>
        /// Horizontal drag distance since the touch began; negative means the finger moved left,
        /// which selects the next page.
        /// </summary>
        float fMoveDelta;
        CCMenu pMenu;
        CCPoint padding;
        /// <summary>
        /// Only three backgrounds exist, so for page 3 and up the page-change methods leave the
        /// previous BG in place.
        /// </summary>
        List<CCLayerColor> ZoneBacks;
        /// <summary>
        /// Container for pMenu whose X is shifted by -page * 800 to scroll; drags move it directly
        /// and page changes animate it.
        /// </summary>
        public CCLayerColor ItemNode;
        /// <summary>
        /// Kept in a field so LockTouches can unregister it.
        /// </summary>
        CCEventListenerTouchAllAtOnce touchListener;
        /// <summary>
        /// Translucent black overlay shown over a closed zone; its single page child is rebuilt by
        /// GetBlackChildren on each page change.
        /// </summary>
        CCDrawNode BlackMate;

        public CCLayer selectedBG
        {
            get {
                // An index outside ZoneBacks makes the list indexer throw, which the catch turns
                // into null, so callers get null for page 3 and up.
                try
                {
                    return ZoneBacks[iCurrentPage];
                }
                catch
                {
                    return null;
                }
            }

        }
        public CCMenu Menu
        {
            get { return pMenu; }
        }

        /// <summary>
        /// Fills the shared palette for zone 1, keyed by the parent's position in that zone;
        /// moveToCurrentPage never reads keys 18 and 19.
        /// </summary>
        static ScrollablePartMenu()
        {
            var colorMap = new Dictionary<int, CCColor4B>();
            colorMap.Add(0, new CCColor4B(70, 129, 229));
            colorMap.Add(1, new CCColor4B(115, 99, 255));
            colorMap.Add(2, new CCColor4B(202, 40, 255));
            colorMap.Add(3, new CCColor4B(72, 14, 188));
            colorMap.Add(4, new CCColor4B(227, 57, 109));
            colorMap.Add(5, new CCColor4B(250, 113, 0));
            colorMap.Add(6, new CCColor4B(255, 208, 0));
            colorMap.Add(7, new CCColor4B(182, 253, 11));
            colorMap.Add(8, new CCColor4B(140, 224, 10));
            colorMap.Add(9, new CCColor4B(255, 138, 26));
            colorMap.Add(10, new CCColor4B(255, 65, 6));
            colorMap.Add(11, new CCColor4B(226, 18, 18));
            colorMap.Add(12, new CCColor4B(255, 0, 0));
            colorMap.Add(13, new CCColor4B(255, 30, 153));
            colorMap.Add(14, new CCColor4B(16, 196, 255));
            colorMap.Add(15, new CCColor4B(3, 81, 193));
            colorMap.Add(16, new CCColor4B(95, 95, 232));
            colorMap.Add(17, new CCColor4B(148, 29, 227));
            colorMap.Add(18, new CCColor4B(70f, 129f, 299f, 0f));
            colorMap.Add(19, new CCColor4B(70f, 129f, 299f, 0f));
            // Assigned once per type; each instance then holds a reference to this same dictionary
            // rather than a copy.
            zone1ColorMap1 = colorMap;
        }

        /// <summary>
        /// Backgrounds of pages 0 to 2, the shade over a closed zone and the two page arrows, which
        /// stay on top of the pages.
        /// </summary>
        public ScrollablePartMenu()
        {
            // Shares the static dictionary, so a change made through one instance shows in all of
            // them.
            zone1ColorMap = zone1ColorMap1;
            ItemNode = new CCLayerColor();
            // The three backgrounds are shared layers from DinamicBackground, reattached to this
            // layer as BG whenever their page is shown.
            ZoneBacks = new List<CCLayerColor>() { Logic.Effects.DinamicBackground.ZoneBack1, Logic.Effects.DinamicBackground.ZoneBack2, Logic.Effects.DinamicBackground.ZoneBack3 };
            BlackMate = new CCDrawNode();
            // The rectangle spans the 800x480 design size also assumed by the page stride in
            // GetPositionOfCurrentPage; alpha 200 lets the zone show through dimly.
            BlackMate.DrawRect(new CCRect(0, 0, 800, 480), new CCColor4B(0, 0, 0, 200));
            AddChild(BlackMate, 1);
            // The previous arrow reuses the next arrow's image turned 180 degrees; x = 40 and x =
            // 760 mirror each other across the 800-wide screen.
            buttonPrev = new CCMenuItemImage(new CCSprite("images/LevelSelector/LevelArrow"), new CCSprite("images/LevelSelector/LevelArrow"), buttonPrevAction) { Position = new CCPoint(40, 240), Rotation = 180 };
            buttonNext = new CCMenuItemImage(new CCSprite("images/LevelSelector/LevelArrow"), new CCSprite("images/LevelSelector/LevelArrow"), buttonNextAction) { Position = new CCPoint(760, 240) };
            // Menu placed at the origin so the arrow positions are layer coordinates.
            buttonsMenu = new CCMenu(buttonPrev, buttonNext) { Position = CCPoint.Zero };
            AddChild(buttonsMenu, 1);
        }

        /// <summary>
        /// Buys the current zone with in-game currency: if the price fits the balance it is
        /// deducted, the zone opens, the reveal animation runs and the balance label is refreshed;
        /// for example a balance of 100 and a price of 60 leaves 40. Otherwise the price label
        /// flashes red and black three times over 0.6 s.
        /// </summary>
        private void onBuyBulatinButtonTap(object a)
        {
            // The zone is chosen by iCurrentPage, so the tap always buys the zone of the page on
            // screen.
            ZoneInfo z = GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[iCurrentPage];
            if (z.Price <= GlobalGameSettings.currentSettings.Boolatin)
            {
                GlobalGameSettings.currentSettings.Boolatin -= z.Price;
                z.Open();
                OpenZoneAnimStart();
                LevelSelectorMenu.bullatinsLabel.Text = (GlobalGameSettings.currentSettings.Boolatin).ToString();
            }
            else
            {
                PriceText.RunActions(new CCTintTo(0.1f, 255, 0, 0), new CCTintTo(0.1f, 0, 0, 0), new CCTintTo(0.1f, 255, 0, 0), new CCTintTo(0.1f, 0, 0, 0), new CCTintTo(0.1f, 255, 0, 0), new CCTintTo(0.1f, 0, 0, 0));
            }
        }
        /// <summary>
        /// Opens the shop panel, creating it on first use and reusing it afterwards; MoveX toggles
        /// it. The listeners added here let any key press toggle it, let a drag slide it, and on
        /// release either close it or snap it back.
        /// </summary>
        private void onBuyMoneyButtonTap(object a)
        {
            if (ShopPanel == null)
            {
                ShopPanel = new Logic.Menu.PanelLayer();
                // Shop content sits 510 units left inside the panel, matching the 510 rest
                // position used below.
                ShopPanel.content.AddChild(new Logic.Menu.Shop(this) { Position = new CCPoint(-510, 0) });
                this.AddChild(ShopPanel,2);           
            }
            ShopPanel.MoveX();
            {
                var a1 = new CCEventListenerKeyboard();
                a1.OnKeyPressed = (item) =>
                {
                    ShopPanel.MoveX();
                };
                this.AddEventListener(a1, this);
                {
                    var a2 = new CCEventListenerTouchAllAtOnce();
                    a2.OnTouchesEnded += (item1, item2) =>
                    {
                        if (ShopPanel != null && ShopPanel._isOpen)
                        {
                            // A panel dragged past x = 600 is toggled closed; otherwise it springs
                            // back to its open position at 510 in 0.2 s.
                            if (ShopPanel.Position.X > 600)
                                ShopPanel.MoveX();
                            else
                                ShopPanel.RunAction(new CCMoveTo(0.2f, new CCPoint(510, 0)));
                            // A touch that both starts and ends left of x = 500 lies outside the
                            // panel area and toggles the panel.
                            if (item1[0].Location.X < 500 && item1[0].StartLocation.X < 500)
                            {
                                ShopPanel.MoveX();
                            }
                        }
                    };
                    AddEventListener(a2, null);
                    a2.OnTouchesMoved += (item1, item2) =>
                    {
                        // The panel follows only drags whose finger is right of its left edge,
                        // moving twice as far as the finger.
                        if (ShopPanel != null && item1[0].Location.X > ShopPanel.PositionX)
                        {
                            // Leftward movement is ignored once the panel is at or left of 510, so
                            // it cannot be dragged past its open position.
                            if (!(item1[0].Delta.X < 0 && ShopPanel.PositionX <= 510))
                                ShopPanel.PositionX += item1[0].Delta.X * 2;
                        }
                    };
                    AddEventListener(a2, null);
                }
            }
        }
        /// <summary>
        /// First step of unlocking: hides the unlock ball, fades out its label, slides the two
        /// purchase balls 65 units left and right while shrinking them from 2.7 to 2, then fades in
        /// the price and purchase labels.
        /// </summary>
        private void onUnlockButtonTap(object a)
        {
            buyBulatin.Visible = true;
            buyMoney.Visible = true;
            button.Visible = false;
            unlockSprite.RunActions(new CCFadeOut(0.1f));
            buyBulatin.RunAction(new CCParallel(new CCMoveBy(0.1f, new CCPoint(-65, 0)), new CCScaleTo(0.2f, 2)));
            // A CCParallel lasts as long as its longest action, 0.2 s here, so the labels fade in
            // only after the move and the scale finish.
            buyMoney.RunActions(new CCParallel(new CCMoveBy(0.1f, new CCPoint(65, 0)), new CCScaleTo(0.2f, 2)), new CCCallFunc(() =>
              {
                  MoneySprite.RunAction(new CCFadeIn(0.1f));
                  BulatinSprite.RunAction(new CCFadeIn(0.1f));
                  PriceText.RunAction(new CCFadeIn(0.1f));
              }));
        }
        /// <summary>
        /// Builds an unlock ball and a black frame that turns once every 10 s forever, attaching
        /// the frame straight to the overlay rather than to a page sprite.
        /// </summary>
        private void InitializeBuyButtons()
        {
            button = new CCMenuItemImage(new CCSprite("images/LevelObjects/BigBallShine"), new CCSprite("images/LevelObjects/BigBallShine"), onUnlockButtonTap) { Scale = 2.7f };
            BlackFrame = new CCSprite("images/Shop/FrameBig") { Color = CCColor3B.Black };
            BlackFrame.RepeatForever(new CCRotateBy(10, 360));
            BlackMate.AddChild(BlackFrame);
        }

        /// <summary>
        /// Builds the locked-zone panel for a page: page 1 gets the first artwork at x = 510, any
        /// other page the second at x = 460. The method also overwrites the button, label and
        /// sprite fields, so the tap handlers always act on the most recently built panel.
        /// </summary>
        CCSprite GetBlackChildren(int Page)
        {
            CCSprite sprite;
            switch (Page)
            {
                case 1:
                    {
                        sprite = new CCSprite("images/LevelSelector/TryI") { Position = new CCPoint(510, 240) };
                        unlockSprite = new CCSprite("images/Shop/UnlockI");
                        break;

                    }
                default:
                    {
                        sprite = new CCSprite("images/LevelSelector/TryII") { Position = new CCPoint(460, 240) };
                        unlockSprite = new CCSprite("images/Shop/UnlockII");
                        break;
                    }
            }
            // All controls start stacked on the sprite's centre; onUnlockButtonTap later spreads
            // the two purchase balls apart.
            button = new CCMenuItemImage(new CCSprite("images/LevelObjects/BigBallShine"), new CCSprite("images/LevelObjects/BigBallShine"), onUnlockButtonTap) { Scale = 2.7f };
            buyBulatin = new CCMenuItemImage(new CCSprite("images/LevelObjects/BigBallShine"), new CCSprite("images/LevelObjects/BigBallShine"), onBuyBulatinButtonTap) { Scale = 2.7f, Visible = false };
            buyMoney = new CCMenuItemImage(new CCSprite("images/LevelObjects/BigBallShine"), new CCSprite("images/LevelObjects/BigBallShine"), onBuyMoneyButtonTap) { Scale = 2.7f, Visible = false };
            sprite.AddChild(new CCMenu(button) { Position = sprite.ContentSize.Center });
            unlockSprite.Position = sprite.ContentSize.Center;
            sprite.AddChild(unlockSprite);
            // The frame turns one full revolution every 10 seconds behind the purchase controls.
            BlackFrame = new CCSprite("images/Shop/FrameBig") { Position = sprite.ContentSize.Center, Color = CCColor3B.Black };
            BlackFrame.RepeatForever(new CCRotateBy(10, 360));
            sprite.AddChild(BlackFrame);
            sprite.AddChild(new CCMenu(buyBulatin, buyMoney) { Position = sprite.ContentSize.Center });
            // Hidden at opacity 0 until the unlock tap fades it in; the 65-unit offset matches
            // where onUnlockButtonTap moves the currency ball.
            BulatinSprite = new CCSprite("images/Shop/ForBul") { Position = sprite.ContentSize.Center - new CCPoint(65, 0), Opacity = 0};
            // Price is read through iCurrentPage rather than Page; both callers pass iCurrentPage,
            // so they agree. The left-middle anchor makes the text run rightwards from the centre
            // of its currency sprite.
            PriceText = new CCLabelTtf("" + GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[iCurrentPage].Price, "Microsoft_Yi_Baiti", 20f)
            {
                AnchorPoint = CCPoint.AnchorMiddleLeft,
                Position = BulatinSprite.ContentSize.Center,
                Color = CCColor3B.Black,
                Scale = 0.6f,
                Opacity = 0
            };
            BulatinSprite.AddChild(PriceText);
            sprite.AddChild(BulatinSprite);
            // Placed 65 units right of centre, where the money ball ends up after the unlock tap.
            MoneySprite = new CCSprite("images/Shop/Purchase") { Position = sprite.ContentSize.Center + new CCPoint(65, 0), Opacity = 0 };
            sprite.AddChild(MoneySprite);
            return sprite;
        }
        /// <summary>
        /// When the current zone is already open but the overlay is still shown, such as after a
        /// purchase made elsewhere, the reveal animation is scheduled one second after the layer
        /// enters.
        /// </summary>
        public override void OnEnter()
        {
            if (GlobalGameSettings.getZoneById(iCurrentPage).isOpened)
            
                if (BlackMate.Visible)
                {
                    this.ScheduleOnce((item) =>
                    {
                        OpenZoneAnimStart();
                    }, 1f);
                }
            base.OnEnter();
        }

        /// <summary>
        /// Unregisters the paging touch listener added by initWithArray; before that call the field
        /// is null and nothing happens.
        /// </summary>
        public void LockTouches()
        {
            if (touchListener != null)
                RemoveEventListener(touchListener);
        }

        /// <summary>
        /// Reveals an opened zone: closes the shop panel if it is open, hides the overlay, flashes
        /// a white layer that fades out over 2 s and then removes itself, and brings the menu to
        /// full opacity over 2 s.
        /// </summary>
        public void OpenZoneAnimStart()
        {
            if (ShopPanel != null && ShopPanel._isOpen)
            {
                ShopPanel.MoveX();
            }
            var white = new CCLayerColor() { Color = CCColor3B.White };
            white.Opacity = 255;
            white.RunAction(new CCSequence(new CCFadeOut(2f), new CCCallFunc(() => white.RemoveFromParent(true))));
            pMenu.RunAction(new CCFadeTo(2f, 255));
            BlackMate.Visible = false;
            AddChild(white, 1);
            RutzAudio.SpotlightOn.Play();
        }
        private void buttonPrevAction(object obj)
        {
            RutzAudio.LevelSelectorScroll.Play();
            // The scroll sound plays even when the page is already the first one and does not
            // change.
            if (iCurrentPage - 1 >= 0)
            {
                iCurrentPage--;
                moveToCurrentPage();
            }
        }
        private void buttonNextAction(object obj)
        {
            RutzAudio.LevelSelectorScroll.Play();
            // Bounded by iPageCount, although moveToCurrentPage already hides this arrow from page
            // 2 onwards.
            if (iCurrentPage + 1 < iPageCount)
            {
                iCurrentPage++;
                moveToCurrentPage();
            }
        }

        /// <summary>
        /// Plays the unlock sequence for a newly opened zone: shows the page before it at once,
        /// slides to the new page after 1 s, and reveals it at 3 s. For page = 2, page 1 appears at
        /// once, ItemNode moves to originX - 1600 over 0.5 s, and the overlay hides at 3 s. The
        /// step back uses page - 1 as an index, so callers pass a page of at least 1.
        /// </summary>
        public void OpenNewZoneAnimationRun(int page)
        {
            // Проверяем ID зоны, если нет - не делаем ничего
            if (page >= iPageCount)
                return;
            // После открытия перемещаем указатель в центр и меняем фон, убираем затемнение
            iCurrentPage = page - 1;
            // ShowCurrentPage places ItemNode at once, with no slide, so the later move starts
            // from the previous page.
            ShowCurrentPage();
            // Advanced now so both scheduled callbacks see the target page.
            iCurrentPage++;
            this.ScheduleOnce((it) =>
                {
                    ItemNode.RunAction(new CCMoveTo(0.5f, GetPositionOfCurrentPage()));
                    GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer = iCurrentPage;
                    pMenu.RunAction(new CCFadeTo(0.1f, 50));
                    // A page is only given its zone background when one exists and the zone is
                    // open; otherwise a light gray layer stands in.
                    if (iCurrentPage < ZoneBacks.Count && GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[iCurrentPage].isOpened)
                    {
                        RemoveChild(BG, true);
                        BG = ZoneBacks[iCurrentPage];
                        AddChild(BG, -1);
                    }
                    else
                    {
                        // Если зоны нету, ставим "заглушку"
                        RemoveChild(BG, true);
                        BG = new CCLayerColor(CCColor4B.LightGray);
                        AddChild(BG, -1);
                    }
                    // The overlay is shown again for the 2 s between the slide and the reveal.
                    BlackMate.Visible = true;
                }, 1);
            RutzAudio.LevelSelectorScroll.Play();
            // The reveal runs 3 s after the call, that is 2 s after the slide starts; it hides the
            // overlay and brings the menu back to full opacity.
            this.ScheduleOnce((it) =>
                 {
                     var white = new CCLayerColor() { Color = CCColor3B.White };
                     white.Opacity = 0;
                     white.RunAction(new CCSequence(new CCFadeOut(2f)));
                     pMenu.RunAction(new CCFadeTo(2f, 255));
                     BlackMate.Visible = false;
                     AddChild(white, 1);
                     RutzAudio.SpotlightOn.Play();
                 }, 3);
        }
        /// <summary>
        /// Places the current page without animation: swaps the background and rebuilds the overlay
        /// only for pages that have a background, but always sets overlay visibility from the
        /// zone's open flag, records the selected zone and snaps ItemNode into place. Unlike
        /// moveToCurrentPage it leaves audio, arrows, lastZone and tints alone.
        /// </summary>
        public void ShowCurrentPage()
        {
            if (iCurrentPage < ZoneBacks.Count)
            {
                RemoveChild(BG, true);
                BlackMate.RemoveAllChildren(true);
                BlackMate.AddChild(GetBlackChildren(iCurrentPage));
                BG = ZoneBacks[iCurrentPage];
                AddChild(BG, -1);
            }
            BlackMate.Visible = !GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[iCurrentPage].isOpened;
            GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer = iCurrentPage;
            ItemNode.Position = GetPositionOfCurrentPage();
        }

        /// <summary>
        /// Sets up paging and must run once before the selector is used. The listener's priority
        /// comes from ItemNode, and each item is added with its own Tag, which BuildGridWithZones
        /// looks up in the zone's level list. padding and menuOrigin are stored before layout and
        /// positioning, which read them.
        /// </summary>
        public void initWithArray(List<CCMenuItemImage> items, int[] zones, int cols, int rows, CCPoint pos, CCPoint pad, SelectorFillType fillType)
        {
            selectedItem = null;

            touchListener = new CCEventListenerTouchAllAtOnce();
            touchListener.OnTouchesBegan = TouchesBegan;
            touchListener.OnTouchesEnded = TouchesEnded;
            touchListener.OnTouchesMoved = TouchesMoved;
            touchListener.OnTouchesCancelled = TouchesCancelled;
            AddEventListener(touchListener, ItemNode);

            pMenu = new CCMenu();
            ItemNode.AddChild(pMenu, 0);
            AddChild(ItemNode);
            foreach (var item in items)
            {
                pMenu.AddChild(item, 1, item.Tag);
            }

            padding = pad;

            iCurrentPage = 0;

            bMoving = false;

            menuOrigin = pos;
            state = CCMenuState.Waiting;
            BuildGridWithZones(cols, rows, zones, fillType);
            ItemNode.Position = new CCPoint(pos.X, pos.Y);
            pMenu.Position = new CCPoint(0, 0);

            // Showing page 0 first attaches a BG and builds the overlay; only then does the
            // selector slide to the last zone saved in GlobalGameSettings.
            ShowCurrentPage();
            iCurrentPage = GlobalGameSettings.lastZone;
            moveToCurrentPage();
        }

        /// <summary>
        /// Walks the items in child order, assigning each to zone i until zones[i] items have been
        /// seen, and counts pages as it goes. In SnakeLike mode zone 0 forms one row; other zones
        /// fill column by column, rising in even columns and falling in odd ones, offset by
        /// iPageCount * 800 per page. Standard leaves positions unchanged. A label is added to each
        /// reachable item.
        /// </summary>
        private void BuildGridWithZones(int cols, int rows, int[] zones, SelectorFillType fillType)
        {
            CCSize vsize = new CCSize(800, 480);
            int col = 0;
            int row = 0;
            int i = 0;
            int counter = 0;
            int counterX = 0;

            iPageCount = 0;

            int buttonNumber = 1;

            foreach (CCMenuItemImage item in pMenu.Children)
            {
                // Disabling pMenu turns off CCMenu's own touch handling, so taps reach items only
                // through this class's listener and GetItemWithinTouch.
                pMenu.Enabled = false;

                // The zone is read before the boundary check below, so zones must not describe
                // more items than the shared zone list has zones.
                ZoneInfo currentZone = GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i];
                int pos = currentZone.ZoneLevels.IndexOf(item.Tag);
                switch (fillType)
                {
                    case SelectorFillType.SnakeLike:
                        {
                            if (i != 0)
                            {
                                // With rows = 4, row 0 of an even column sits 3 * padding.Y below
                                // Position.Y and climbs; an odd column starts at Position.Y and
                                // descends.
                                if (col % 2 == 0)
                                {
                                    item.Position = new CCPoint(Position.X + col * padding.X + iPageCount * vsize.Width,
                                                                   Position.Y - (rows - row - 1) * padding.Y);
                                }
                                else
                                {
                                    item.Position = new CCPoint(Position.X + col * padding.X + iPageCount * vsize.Width,
                                                                   Position.Y - row * padding.Y);
                                }
                            }
                            else
                            {
                                // Zone 0 items go in a single row 110 units below the layer's Y,
                                // stepping padding.X apart with counterX.
                                item.Position = new CCPoint(Position.X + counterX * padding.X + iPageCount * vsize.Width,
                                                                   Position.Y - 110);
                                counterX++;
                            }
                            break;
                        }
                    case SelectorFillType.Standard:
                        {
                            break;
                        }
                }
                row++;
                counter++;
                // Only items at or before the zone's LastLevel, plus the first item of each zone,
                // get a label. Zone 0 shows letters A to E for buttons 1 to 5, so it holds at most
                // five items. buttonNumber never resets, so later zones continue from 1: the sixth
                // item overall shows "1".
                if (pos <= currentZone.LastLevel || counter == 1)
                    item.AddChild(new CCLabelTtf(i == 0 ? "ABCDE"[buttonNumber - 1].ToString() : (buttonNumber - 5).ToString(), "Akashi-25", 25) { AnchorPoint = CCPoint.AnchorMiddle, Position = item.ContentSize.Center + new CCPoint(2, -2) });
                buttonNumber++;
                // Past the end of zones only the grid-fill rule below advances pages.
                if (i < zones.Length)
                {
                    if (counter >= zones[i])
                    {
                        iPageCount++;
                        i++;
                        col = 0;
                        row = 0;
                        counter = 0;
                    }
                }

                // A filled column moves to the next column, and filling all columns starts a new
                // page.
                if (row == rows)
                {
                    row = 0;
                    col++;
                    if (col == cols)
                    {
                        iPageCount++;
                        col = 0;
                        row = 0;
                    }
                }
            }

            // Adds one page for a partial last page: with 4 rows, 5 columns, 3 pages counted and
            // 65 items, 60 < 65 gives 4 pages.
            if ((rows * cols) * iPageCount < pMenu.ChildrenCount)
            {
                iPageCount++;
            }
        }

        /// <summary>
        /// Hit test: builds a rectangle of the item's world size centred on item.Position +
        /// ItemNode.Position and checks the touch location against it; the first matching child
        /// wins. For an item at (900, 200), 100 units square, with ItemNode at x = -800, the
        /// rectangle starts at (50, 150). The rectangle assumes pMenu sits at the origin inside
        /// ItemNode and each item is anchored at its centre.
        /// </summary>
        private CCMenuItemImage GetItemWithinTouch(CCTouch pTouch)
        {
            var point = pTouch.Location;

            CCMenuItemImage selectedItem = null;
            foreach (CCMenuItemImage item in pMenu.Children)
            {
                CCPoint localPoint = item.ConvertToWorldspace(point);
                CCRect r = item.BoundingBoxTransformedToWorld;
                r.Origin = item.Position + ItemNode.Position - new CCPoint(r.Size.Width / 2, r.Size.Height / 2);
                if (CCRect.ContainsPoint(ref r, ref point))
                {
                    selectedItem = item;
                    break;
                }
            }

            return selectedItem;
        }

        /// <summary>
        /// Animated page change used by arrows, swipes and initialisation. For pages with a
        /// background it swaps BG, starts or stops the zone 1 ambient loops and saves lastZone. For
        /// any valid zone it rebuilds the overlay, sets the arrows and tints zone 1's background
        /// layers. It then slides ItemNode to the page in 0.2 s.
        /// </summary>
        private void moveToCurrentPage()
        {
            if (iCurrentPage < ZoneBacks.Count)
            {
                RemoveChild(BG, true);
                BG = ZoneBacks[iCurrentPage];
                switch (iCurrentPage)
                {
                    // Zone 1's three ambient loops play only while its page is shown; every other
                    // background page stops them.
                    case 1:
                        {
                            Logic.AudioManager.RutzAudio.Mech_Loop_2.Play(true);
                            Logic.AudioManager.RutzAudio.Wind_Loop.Play(true);
                            Logic.AudioManager.RutzAudio.Lamp_Loop.Play(true);
                            break;
                        }
                    default:
                        {
                            Logic.AudioManager.RutzAudio.Mech_Loop_2.Stop();
                            Logic.AudioManager.RutzAudio.Wind_Loop.Stop();
                            Logic.AudioManager.RutzAudio.Lamp_Loop.Stop();
                            break;
                        }
                }
                GlobalGameSettings.lastZone = iCurrentPage;
                AddChild(BG, -1);
            }
            if (iCurrentPage < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count)
            {
                BlackMate.RemoveAllChildren(true);
                BlackMate.AddChild(GetBlackChildren(iCurrentPage));
                BlackMate.Visible = !GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[iCurrentPage].isOpened;
                GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer = iCurrentPage;
                buttonPrev.Visible = iCurrentPage > 0;
                // The next arrow hides from page 2 on, matching the three zone backgrounds.
                buttonNext.Visible = iCurrentPage < 2;
                CCColor3B firstcolor = new CCColor3B();
                CCColor3B secondcolor = new CCColor3B();
                CCColor3B thirdcolor = new CCColor3B();

                // Zone 1 tints its background children tagged 1 and 2 with 66% of the palette
                // colour and tag 3 with the full colour. For (70, 129, 229) the darker shade is
                // (46, 85, 151), since each product is truncated by the byte cast.
                if (iCurrentPage == 1)
                {
                    try
                    {
                        // A parent that is not a LevelSelectorMenu, a missing key or a missing
                        // tagged child throws, and the empty catch skips the tint.
                        if ((((LevelSelectorMenu)Parent).positionInCurrentZone11 != 18)&&(((LevelSelectorMenu)Parent).positionInCurrentZone11 != 19))
                        {
                            var color = zone1ColorMap[((LevelSelectorMenu)Parent).positionInCurrentZone11];
                            firstcolor = new CCColor3B(color.R, color.G, color.B);
                            secondcolor = new CCColor3B((byte)(color.R * 0.66f), (byte)(color.G * 0.66), (byte)(color.B * 0.66));
                            thirdcolor = new CCColor3B((byte)(color.R * 0.66f), (byte)(color.G * 0.66), (byte)(color.B * 0.66));

                            this.selectedBG.GetChildByTag(1).RunAction(new CCTintTo(0.5f, thirdcolor.R, thirdcolor.G, thirdcolor.B));
                            this.selectedBG.GetChildByTag(2).RunAction(new CCTintTo(0.5f, secondcolor.R, secondcolor.G, secondcolor.B));
                            this.selectedBG.GetChildByTag(3).RunAction(new CCTintTo(0.5f, firstcolor.R, firstcolor.G, firstcolor.B));
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Runs even when a swipe hits the first or last page, so a dragged ItemNode springs
            // back to its page.
            CCPoint pos = GetPositionOfCurrentPage();
            CCMoveTo move = new CCMoveTo(0.2f, pos);
            ItemNode.RunAction(move);
        }

        /// <summary>
        /// Page origin: menuOrigin moved left by 800 per page; origin (0, 240) on page 2 gives
        /// (-1600, 240).
        /// </summary>
        private CCPoint GetPositionOfCurrentPage()
        {
            CCSize vsize = new CCSize(800, 480);
            return new CCPoint(menuOrigin.X - (iCurrentPage * vsize.Width), menuOrigin.Y);
        }

        /// <summary>
        /// Drag position: uses the visible width instead of the fixed 800 and adds the finger's
        /// horizontal offset.
        /// </summary>
        private CCPoint GetPositionOfCurrentPageWithOffset(float offset)
        {
            CCSize vsize = VisibleBoundsWorldspace.Size;
            return new CCPoint(menuOrigin.X - (iCurrentPage * vsize.Width) + offset, menuOrigin.Y);
        }

        /// <summary>
        /// Only the first touch counts. The origin is always recorded for drags, but an item is
        /// highlighted only when no drag is running.
        /// </summary>
        public void TouchesBegan(List<CCTouch> touches, CCEvent e)
        {
            var touch = touches[0];
            touchOrigin = touch.Location;
            if (state == CCMenuState.Waiting && !bMoving)
            {
                selectedItem = GetItemWithinTouch(touch);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }
        }

        public void TouchesCancelled(List<CCTouch> touches, CCEvent e)
        {
            if (selectedItem != null)
            {
                selectedItem.Selected = false;
                selectedItem = null;
                state = CCMenuState.Waiting;
            }
        }

        /// <summary>
        /// Leaving the highlighted item cancels the selection for this event only; while the finger
        /// stays on it nothing moves. Otherwise ItemNode follows the finger, offset from the page
        /// position by the distance from the original touch point.
        /// </summary>
        public void TouchesMoved(List<CCTouch> touches, CCEvent e)
        {
            var touch = touches[0];
            var touchedItem = GetItemWithinTouch(touch);
            if (touchedItem == null && selectedItem != null)
            {
                selectedItem.Selected = false;
                selectedItem = null;
                state = CCMenuState.Waiting;
                return;
            }
            if (touchedItem != null && selectedItem != null)
               return;
            touchStop = touch.Location;
            fMoveDelta = touchStop.X - touchOrigin.X;
            ItemNode.Position = new CCPoint(GetPositionOfCurrentPageWithOffset(fMoveDelta).X, GetPositionOfCurrentPageWithOffset(fMoveDelta).Y);
            bMoving = true;
        }

        /// <summary>
        /// A drag longer than 10 units with more than one page moves one page in the drag direction
        /// within bounds; a delta of -150 on page 0 of 3 goes to page 1. A shorter drag, or a touch
        /// with no drag, activates the highlighted item if there is one.
        /// </summary>
        public void TouchesEnded(List<CCTouch> touches, CCEvent e)
        {
            if (bMoving)
            {
                bMoving = false;
                if (Math.Abs(fMoveDelta) > 10 && iPageCount > 1)
                {
                    bool next = fMoveDelta < 0;
                    if (next && iPageCount > iCurrentPage + 1)
                    {
                        iCurrentPage++;
                        RutzAudio.LevelSelectorScroll.Play();
                    }
                    else if ((!next && iCurrentPage > 0))
                    {
                        iCurrentPage--;
                        RutzAudio.LevelSelectorScroll.Play();
                    }

                    moveToCurrentPage();
                }
                else
                {
                    if (selectedItem != null)
                    {
                        selectedItem.Selected = false;
                        selectedItem.Activate();
                    }
                }
            }
            else
            {
                if (selectedItem != null)
                {
                    selectedItem.Selected = false;
                    selectedItem.Activate();
                }
            }

            state = CCMenuState.Waiting;
        }

        /// <summary>
        /// Converts the colour to HSL and returns only the lightness as a whole percentage,
        /// truncated. For (70, 129, 229) the extremes are 0.898 and 0.275, so lightness is 0.586
        /// and the result is 58.
        /// </summary>
        public static int RGB_TO_HSL(CCColor4B CL)
        {
            double H = 0.0;
            double S = 0.0;
            double L = 0.0;
            double var_r = (CL.R / 255.0);
            double var_g = (CL.G / 255.0);
            double var_b = (CL.B / 255.0);
            double var_Min = (Math.Min(var_r, Math.Min(var_g, var_b))); //Min. value of RGB
            double var_Max = (Math.Max(var_r, Math.Max(var_g, var_b))); //Max. value of RGB
            double del_Max = var_Max - var_Min; //Delta RGB value
            if (var_Max == var_Min)
            {
                H = 0;
            }
            else if (var_Max == var_r)
            {
                if (var_g >= var_b)
                {
                    H = 60 * (var_g - var_b) / (var_Max - var_Min);
                }
                else
                {
                    H = 60 * (var_g - var_b) / (var_Max - var_Min) + 360;
                }
            }
            else if (var_Max == var_g)
            {
                H = 60 * (var_b - var_r) / (var_Max - var_Min) + 120;
            }
            else if (var_Max == var_b)
            {
                H = 60 * (var_r - var_g) / (var_Max - var_Min) + 240;
            }

            L = (var_Max + var_Min) / 2;
            // Saturation is zero for greys and black; otherwise the formula depends on whether
            // lightness is above one half.
            if (L == 0 || var_Max == var_Min)
            {
                S = 0.0;
            }
            else if (0 < L && L <= 0.5)
            {
                S = (var_Max - var_Min) / (var_Max + var_Min);
            }
            else if (L > 0.5)
            {
                S = (var_Max - var_Min) / (2 - (var_Max + var_Min));
            }

            return (int)(L * 100);
        }

        /// <summary>
        /// Rebuilt by GetBlackChildren on each page change; the unlock and purchase handlers reach
        /// the current overlay through these fields.
        /// </summary>
        CCSprite BlackFrame;
        CCSprite unlockSprite;
        CCSprite BulatinSprite;
        CCSprite MoneySprite;
        CCLabelTtf PriceText;
        CCMenuItemImage button;
        CCMenuItemImage buyBulatin;
        CCMenuItemImage buyMoney;
        /// <summary>
        /// Created on the first money-button tap and reused afterwards; OpenZoneAnimStart closes it
        /// if it is open.
        /// </summary>
        PanelLayer ShopPanel;

        // для цветов первой зоны
        static public Dictionary<int, CCColor4B> zone1ColorMap1;
        /// <summary>
        /// Instance reference to the shared zone 1 palette, read by moveToCurrentPage through the
        /// parent's position in the zone.
        /// </summary>
        public Dictionary<int, CCColor4B> zone1ColorMap;
    }
}
