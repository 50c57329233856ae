/*
 * Implements a side panel that slides in and out of view, and a shop layer that can sit inside it.
 * PanelLayer moves between x=810 (closed) and x=510 (open). Its content node holds children
 * stacked 330 units apart. In mobile mode the content scrolls upward without end, and children
 * that leave a band are moved 3300 units so the list loops. MoveX toggles the panel and, when the
 * first content child is a Shop, enables that shop's menu only while the panel is open. Shop shows
 * a connecting animation while Items is empty, builds its buy buttons once items exist, marks
 * purchased ones and opens the matching zones in GlobalGameSettings.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.StoryMode;


namespace LANVOLIX.Logic.Menu
{
    /// <summary>
    /// Основная панель глобальной игры.
    /// </summary>
    public class PanelLayer : CCLayerColor
    {
        #region -------- Private_parametres -------
        /// <summary>
        /// Активна ли сейчаз панель.
        /// </summary>
        public bool _isOpen;
        /// <summary>
        /// When true, opening the panel starts the endless upward scroll of content and the 0.5 s
        /// wrap callback.
        /// </summary>
        public bool isMobile;
        /// <summary>
        /// Контент паенли.
        /// </summary>
        public CCNode content;
        #endregion

        #region -------- Constructors --------
        /// <summary>
        /// Инициализация.
        /// </summary>
        public PanelLayer()
            : base()
        {
            Opacity = 228;
            Color = new CCColor3B(0, 192, 242);
            _isOpen = false;
            // Starts at the closed x=810, matching the closed state set above.
            Position = new CCPoint(810, 0);
            // Content is offset 145 units into the panel. Children are placed relative to this
            // node.
            content = new CCNode { Position = new CCPoint(145, 0) };
            AddChild(content);

        }
        #endregion

        #region -------- Метод - Открытия и закрытия панели
        /// <summary>
        /// Открытия и закрытия панели
        /// </summary>


        public void MoveX()
        {
            if (_isOpen)
            {

                // Closing: slide back, stop the scroll, and remove the wrap callback scheduled
                // when the panel opened.
                RunAction(new CCMoveTo(0.2f, new CCPoint(810, 0)));
                content.StopAllActions();
                UnscheduleAll();

                for (var i = 0; i < content.ChildrenCount; i++)
                {
                    // Restacks children from the top so the next open starts from a known layout
                    // whatever wrapping did. For example, child 2 goes back to y=-660.
                    content.Children[i].PositionY = -i * 330;
                }
            }
            else
            {
                // Opening slides the panel 300 units left.
                RunAction(new CCMoveTo(0.2f, new CCPoint(510, 0)));
                if (isMobile)
                {
                    // Moves content 800 units up every 5 s (160 units per second), repeated
                    // forever.
                    content.RunAction(new CCRepeatForever(new CCMoveBy(5f, new CCPoint(0, 800))));
                    content.Position = new CCPoint(145, -100);
                }


                // One immediate wrap pass with a tighter band before scrolling runs. For example,
                // with content at y=-100 a child at -660 sits at -760, below -600, so it moves to
                // 2640. 3300 is ten 330-unit slots.
                for (var i = 0; i < content.ChildrenCount; i++)
                {
                    if (content.Position.Y + content.Children[i].PositionY > 800)
                    {
                        content.Children[i].PositionY -= 3300;
                    }
                    if (content.Position.Y + content.Children[i].PositionY < -600)
                    {
                        content.Children[i].PositionY += 3300;
                    }
                }

                // Every 0.5 s, moves any child whose absolute y has passed above 1500 or below
                // -1500 by 3300 units back toward the visible range.
                Schedule(dt => { for (var i = 0; i < content.ChildrenCount; i++)
                    {
                        if (content.Position.Y + content.Children[i].PositionY > 1500)
                        {
                            content.Children[i].PositionY -= 3300;
                        }
                        if (content.Position.Y + content.Children[i].PositionY < -1500)
                        {
                            content.Children[i].PositionY += 3300;
                        }
                    } }, 0.5f);
            }
            // Toggled after the branch, so the branch is chosen by the state before this call.
            _isOpen = !_isOpen;

            // Only the first content child is checked, and the shop's menu follows the new open
            // state.
            if (content.ChildrenCount >= 1 && content.Children[0] is Shop)
            {
                (content.Children[0] as Shop).SetMenuEnabled(_isOpen);

            }
             
            
        }

        /// <summary>
        /// Applies the same ±1500, 3300-unit wrap as the callback scheduled in MoveX.
        /// </summary>
        private void WrapContent(float dt) { for (var i = 0; i < content.ChildrenCount; i++)
            {
                if (content.Position.Y + content.Children[i].PositionY > 1500)
                {
                    content.Children[i].PositionY -= 3300;
                }
                if (content.Position.Y + content.Children[i].PositionY < -1500)
                {
                    content.Children[i].PositionY += 3300;
                }
            } }
        #endregion

      
    }
}

namespace LANVOLIX.Logic.Menu
{
    /// <summary>
    /// Магазин
    /// </summary>
    public class Shop : CCLayerColor
    {
        /// <summary>
        /// Лист покупок магазина
        /// </summary>
        public List<PurchaseItem> Items = new List<PurchaseItem>();

        #region Private Fields

        /// <summary>
        /// Меню перехода в магазин из панельки
        /// </summary>
        private ScrollablePartMenu _spm;

        /// <summary>
        /// Основное меню с кнопками покупок
        /// </summary>
        private CCMenu Menu = new CCMenu() { Position = CCPoint.Zero };

        /// <summary>
        /// Лейблы, содержащие информацию о цене и статусе покупки
        /// </summary>
        private readonly List<CCLabelTtf> Labels = new List<CCLabelTtf>();

        /// <summary>
        /// Спрайт, отображаемый во время прогрузки менюшки
        /// </summary>
        private readonly CCNode _connectAnimation = new CCNode();

        /// <summary>
        /// Кнопки покупки
        /// </summary>
        private readonly List<CCMenuItemImage> BuyButtons = new List<CCMenuItemImage>(); 

        /// <summary>
        /// Если продуктов нет, инициализируем их, если есть, обновляем
        /// </summary>
        private bool _isFirst = true;

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public Shop(ScrollablePartMenu spm = null)
            : base()
        {
            // May be null. In that case zone purchases still open zones but start no opening
            // animation.
            _spm = spm;

            var shop = new CCSprite("images/MainMenu/ShopWord")
            {
                Position = new CCPoint(514, 453)
            };
            AddChild(shop);
            // Items is still empty here, so this shows the connecting animation.
            UpdateData();
            // Hands this shop to PurchasesServer, which it also uses for Buy and UpdatePurchases.
            PurchasesServer.CreateConnection(this);
        }

        /// <summary>
        /// Устанавливаем возможность взаимодействовать с меню
        /// </summary>
        /// <param name="Enabled">Bool параметр, активен ли МЕНЮ</param>
        public void SetMenuEnabled(bool Enabled)
        {
            // PanelLayer calls this on every toggle, so buttons take taps only while the panel is
            // open.
            Menu.Enabled = Enabled;
        }

        /// <summary>
        /// Если спрайтов нет, создаем их
        /// </summary>
        private void FirstAdd()
        {
            // Runs once. Items added or changed later get no new buttons or labels.
            if (_isFirst)
            {
                _isFirst = false;
                for (var i = 0; i < Items.Count; i++)
                {
                    // Sets display text for the three known product names and drops every other
                    // product.
                    switch (Items[i].name)
                    {
                        case "zone1":
                            Items[i].description = "I ZONE";
                            break;
                        case "zone2":
                            Items[i].description = "II ZONE";
                            break;
                        case "full":
                            Items[i].description = "BOTH ZONE";
                            break;
                        default:
                            Items.Remove(Items[i]);
                            // Steps back after removal so the element shifted into this index is
                            // still checked. For example, with [zone1, x, zone2], removing x at
                            // i=1 brings zone2 to index 1, which is checked next.
                            i--;
                            break;
                    }
                   
                }
              
              
               
                for (var i = 0; i < Items.Count; i++)
                {
                    // Each lambda captures its own copy of the index instead of the shared loop
                    // variable.
                    var i1 = i;
                    BuyButtons.Add(new CCMenuItemImage(GetButtonSprite(Items[i].name),
                        GetButtonSprite(Items[i].name),
                        item =>
                        {
                            // The tapped button stays disabled until OnForeground re-enables it.
                            BuyButtons[i1].Enabled = false;
                            PurchasesServer.Buy(Items[i1].name);
                        }));

                    // Buttons go down in 130-unit steps from y=325, for example 325, 195, 65 for
                    // three items.
                    BuyButtons[i].Position = new CCPoint(510 , 325-i*130);
                    // Strips ",00" from the price, so a cost of "149,00" shows as "BUY\n 149 RUB".
                    // Label i belongs to button i.
                    Labels.Add(new CCLabelTtf("BUY\n "+Items[i].cost.Replace(",00", "") +" RUB", "Microsoft_Yi_Baiti", 37)
                    {
                        HorizontalAlignment = CCTextAlignment.Right,
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(180,45),
                        Scale = 0.6f,
                        Color = new CCColor3B(0,192,242)
                    });
                    BuyButtons[i].AddChild(Labels[i]);
                   
                    Menu.AddChild(BuyButtons[i]);

                }
                AddChild(Menu);
               
            }
        }

        /// <summary>
        /// Обновляем данные в магазине
        /// </summary>
        public void UpdateData()
        {
            // A non-empty list means products are known, so the connecting animation is torn down
            // before the buttons are shown.
            if (Items.Count != 0 ) 
            {
                _connectAnimation.RemoveFromParent();
                _connectAnimation.RemoveAllChildren();
                _connectAnimation.Dispose();
              
                // Must run before the loop, which indexes Labels in the same order as Items.
                FirstAdd();
                for (var i = 0; i < Items.Count; i++)
                {
                    // Only purchased items are relabelled. Zone-open checks keep repeated calls
                    // from reopening zones or replaying the animation.
                    if (Items[i].condition == Condition.buy)
                    {
                        Labels[i].Text = "PURCHASED";
                        switch (Items[i].name)
                        {
                            case "full":
                                // The "full" product opens both zones. Its animation does not
                                // depend on which zone is current, unlike the single-zone cases.
                                if (!GlobalGameSettings.getZoneById(2).isOpened || !GlobalGameSettings.getZoneById(1).isOpened)
                                {

                                    GlobalGameSettings.getZoneById(2).Open();
                                    GlobalGameSettings.getZoneById(1).Open();
             
                                    if (_spm != null) _spm.OpenZoneAnimStart();
                                }
                                break;
                            case "zone1":
                                if (!GlobalGameSettings.getZoneById(1).isOpened)
                                {
                                    GlobalGameSettings.getZoneById(1).Open();
                                    // Animates only when the newly opened zone is the one the zone
                                    // director currently points at.
                                    if (_spm != null && GlobalGameSettings.currentSettings.SharedZoneDirector.CurrentZonePointer == 1)
                                        _spm.OpenZoneAnimStart();
                                }
                                break;
                            case "zone2":
                                if (!GlobalGameSettings.getZoneById(2).isOpened)
                                {
                                    GlobalGameSettings.getZoneById(2).Open();
                                    if (_spm != null && GlobalGameSettings.currentSettings.SharedZoneDirector.CurrentZonePointer == 2)
                                        _spm.OpenZoneAnimStart();
                                }
                                break;
                        }
                    }
                }
            }
            else
            {
                var gear = new CCSprite("images/MainMenu/Gear") { Position = new CCPoint(489, 294), Scale = 0.5f };
                // Two gears turn in opposite directions, one revolution every 10 s.
                gear.RunAction(new CCRepeatForever(new CCRotateBy(10, -360)));
                _connectAnimation.AddChild(gear);

                gear = new CCSprite("images/MainMenu/Gear") {Position = new CCPoint(530, 254), Scale = 0.5f};
                gear.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
                _connectAnimation.AddChild(gear);

                // Status text under the gears, shown until products arrive.
                _connectAnimation.AddChild(new CCLabel("CONNECTING\nTO  SERVER", "Microsoft_Yi_Baiti", 37)
                {
                    Scale = 0.5f,
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(510, 175)
                });
                AddChild(_connectAnimation);
            }
        }

        /// <summary>
        /// Метод, выызываемый когда приложение переключается с фоновой на основную
        /// </summary>
        public void OnForeground()
        {
            // The null check guards only the UpdatePurchases call.
            if(Items!=null)
            PurchasesServer.UpdatePurchases();

            // Restores buttons disabled by a tap, fading them back in.
            for (var i = 0; i < Items.Count; i++)
            {
                if (!BuyButtons[i].Enabled)
                {
                    BuyButtons[i].RunAction(new CCFadeIn(0.1f));
                    BuyButtons[i].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Добавляет на кнопку спрайты с описанием и название подуктов
        /// </summary>
        /// <param name="name">Имя продукта</param>
        public CCSprite GetButtonSprite(string name)
        {
            // A name other than the three known ones returns this empty sprite.
            var button = new CCSprite();
            switch (name)
            {
                case "zone1":
                    button = new CCSprite("images/Shop/PurchaseI");

                    break;
                case "zone2":
                    button = new CCSprite("images/Shop/PurchaseII");
                    // The zone2 button gets an extra black sprite drawn behind it at z-order -1.
                    button.AddChild(new CCSprite("images/Shop/ShopButtonII") {Color = CCColor3B.Black}, -1);
                    break;
                case "full":
                    button = new CCSprite("images/Shop/PurchaseI,II");
                    break;
            }

            return button;
        }
    }

    /// <summary>
    /// Класс, необходимый для хранения информации о продуктах
    /// </summary>
    public class PurchaseItem
    {
        /// <summary>
        /// Состояние покупки
        /// </summary>
        public Condition condition = Condition.notHave;

        /// <summary>
        /// Имя продукта
        /// </summary>
        public string name;

        /// <summary>
        /// Описание цены
        /// </summary>
        public string cost;

        /// <summary>
        /// Display text, overwritten by Shop for the known product names.
        /// </summary>
        public string description;

        /// <summary>
        /// The description is optional and stays null unless given here or set by Shop.
        /// </summary>
        public PurchaseItem(string Name, string Cost, string Description=null)
        {
            name = Name;
            cost = Cost;
            description = Description;
        }
    }
}
