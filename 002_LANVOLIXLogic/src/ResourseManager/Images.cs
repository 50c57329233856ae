/*
 * Holds asset file paths as public static strings, grouped into nested classes by folder. Each
 * nested class's values start with that class's name as a folder, and LevelSelector adds a second
 * folder level for its zones. In most entries the field name is the file name with '-', '(' and
 * ')' turned into '_', a leading '_' before a digit, and the extension as a suffix. The fields are
 * not readonly, so any code can reassign them, and later lookups see the new value. Code in this
 * document passes these values straight to CCSprite.
 */
namespace ResourseManager
{
    public static class Images
    {
        /// <summary>
        /// Top-level entries have no folder in their path.
        /// </summary>
        public static string BallLight_xnb = "BallLight.xnb";
        public static string Coin_xnb = "Coin.xnb";
        public static string DoneAch_xnb = "DoneAch.xnb";
        public static string Mech4_xnb = "Mech4.xnb";
        public static string Mech5_xnb = "Mech5.xnb";
        public static string Mine_2_Dark_xnb = "Mine-2-Dark.xnb";
        public static string Mine_xnb = "Mine.xnb";
        public static string Mine2_xnb = "Mine2.xnb";
        public static string MineHead_xnb = "MineHead.xnb";
        public static string Portal1_xnb = "Portal1.xnb";
        public static string Portal2_xnb = "Portal2.xnb";
        public static string RedShine1_xnb = "RedShine1.xnb";
        public static string SafeZone2_xnb = "SafeZone2.xnb";
        public static string Shine_xnb = "Shine.xnb";
        public static string Shot1_xnb = "Shot1.xnb";
        public static string Shot2_xnb = "Shot2.xnb";
        public static string Switch2_1_xnb = "Switch2-1.xnb";
        public static string Switch2_2_Dark_xnb = "Switch2-2-Dark.xnb";
        public static string Switch2_2_xnb = "Switch2-2.xnb";
        public static string SwitchShine2_xnb = "SwitchShine2.xnb";
        public static string SwitchShineOn2_1_xnb = "SwitchShineOn2-1.xnb";
        public static string TEXTchallenges_xnb = "TEXTchallenges.xnb";
        /// <summary>
        /// Mostly .xnb paths, with a few .png ones such as this; the path must include the actual
        /// extension.
        /// </summary>
        public static string trollface_png = "trollface.png";
        public static string TurelFoot_xnb = "TurelFoot.xnb";
        public static string TurelHead_xnb = "TurelHead.xnb";
        public static string UndoneAch_xnb = "UndoneAch.xnb";
        public static string unlock_xnb = "unlock.xnb";
        public static string unlockClosed_xnb = "unlockClosed.xnb";
        public static string WasDoneAch_xnb = "WasDoneAch.xnb";
        public static string Yes_png = "Yes.png";
        /// <summary>
        /// Parentheses in file names become underscores in field names, as in
        /// ChallengesHits_Line__xnb.
        /// </summary>
        public static class AchIcons
        {
            public static string ChallengesAll_xnb = "AchIcons/ChallengesAll.xnb";
            public static string ChallengesCoin_xnb = "AchIcons/ChallengesCoin.xnb";
            public static string ChallengesHits_Line__xnb = "AchIcons/ChallengesHits(Line).xnb";
            public static string ChallengesHits_walls__xnb = "AchIcons/ChallengesHits(walls).xnb";
            public static string ChallengesLimitedLine_xnb = "AchIcons/ChallengesLimitedLine.xnb";
            public static string ChallengesShortLine_xnb = "AchIcons/ChallengesShortLine.xnb";
            public static string ChallengesTime_xnb = "AchIcons/ChallengesTime.xnb";
        }

        /// <summary>
        /// Points to the same background file name that SecondZoneBunner loads through a literal
        /// "images/Bunners/BunnerBG" path without an extension.
        /// </summary>
        public static class Bunners
        {
            public static string BunnerBG_png = "Bunners/BunnerBG.png";
        }

        /// <summary>
        /// Ten entries named by the digits 0 to 9; a field name cannot begin with a digit, hence
        /// the leading underscore.
        /// </summary>
        public static class Faces
        {
            public static string _0_xnb = "Faces/0.xnb";
            public static string _1_xnb = "Faces/1.xnb";
            public static string _2_xnb = "Faces/2.xnb";
            public static string _3_xnb = "Faces/3.xnb";
            public static string _4_xnb = "Faces/4.xnb";
            public static string _5_xnb = "Faces/5.xnb";
            public static string _6_xnb = "Faces/6.xnb";
            public static string _7_xnb = "Faces/7.xnb";
            public static string _8_xnb = "Faces/8.xnb";
            public static string _9_xnb = "Faces/9.xnb";
        }

        /// <summary>
        /// Loader and LazyLoader load the frame through a literal "images/LevelObjects/Frame" path
        /// rather than through Frame_xnb.
        /// </summary>
        public static class LevelObjects
        {
            public static string Ball_xnb = "LevelObjects/Ball.xnb";
            public static string BallShine_xnb = "LevelObjects/BallShine.xnb";
            public static string BigBallShine_xnb = "LevelObjects/BigBallShine.xnb";
            public static string Blow_xnb = "LevelObjects/Blow.xnb";
            public static string Frame_xnb = "LevelObjects/Frame.xnb";
            public static string Frame2_xnb = "LevelObjects/Frame2.xnb";
            public static string Laser_xnb = "LevelObjects/Laser.xnb";
            public static string LaserRay_xnb = "LevelObjects/LaserRay.xnb";
            public static string LaserShine_xnb = "LevelObjects/LaserShine.xnb";
            public static string LaserShine2_xnb = "LevelObjects/LaserShine2.xnb";
            public static string LuzaShine_xnb = "LevelObjects/LuzaShine.xnb";
            public static string MineDark_xnb = "LevelObjects/MineDark.xnb";
            public static string MineDust0_xnb = "LevelObjects/MineDust0.xnb";
            public static string MineDust1_xnb = "LevelObjects/MineDust1.xnb";
            public static string MineHeadDark_xnb = "LevelObjects/MineHeadDark.xnb";
            public static string Piece0_xnb = "LevelObjects/Piece0.xnb";
            public static string Piece1_xnb = "LevelObjects/Piece1.xnb";
            public static string Switch_xnb = "LevelObjects/Switch.xnb";
        }

        /// <summary>
        /// ProgressLine builds its shine from LevelResult.Shine_xnb, which is a different path from
        /// the top-level Shine_xnb; the qualifying class picks the folder.
        /// </summary>
        public static class LevelResult
        {
            public static string BlackRec_xnb = "LevelResult/BlackRec.xnb";
            public static string Button_xnb = "LevelResult/Button.xnb";
            public static string FaceBook_xnb = "LevelResult/FaceBook.xnb";
            public static string Frame_xnb = "LevelResult/Frame.xnb";
            public static string MenuButton_xnb = "LevelResult/MenuButton.xnb";
            public static string MenuSoundOff_xnb = "LevelResult/MenuSoundOff.xnb";
            public static string MenuSoundOn_xnb = "LevelResult/MenuSoundOn.xnb";
            public static string Pause_xnb = "LevelResult/Pause.xnb";
            public static string PauseFrame_xnb = "LevelResult/PauseFrame.xnb";
            public static string PlaySymbol_xnb = "LevelResult/PlaySymbol.xnb";
            public static string PlaySymbol2_xnb = "LevelResult/PlaySymbol2.xnb";
            public static string Question_xnb = "LevelResult/Question.xnb";
            public static string Replay_xnb = "LevelResult/Replay.xnb";
            public static string Rewind_xnb = "LevelResult/Rewind.xnb";
            public static string Shine_xnb = "LevelResult/Shine.xnb";
            public static string VK_xnb = "LevelResult/VK.xnb";
        }

        /// <summary>
        /// Reached as ResourseManager.Images.LevelSelector; it is a static class and so separate
        /// from the LevelSelector scene that Loader constructs with new.
        /// </summary>
        public static class LevelSelector
        {
            public static string _1Ach_xnb = "LevelSelector/1Ach.xnb";
            public static string _2Ach_xnb = "LevelSelector/2Ach.xnb";
            public static string _3Ach_xnb = "LevelSelector/3Ach.xnb";
            public static string _4Ach_xnb = "LevelSelector/4Ach.xnb";
            public static string _5Ach_xnb = "LevelSelector/5Ach.xnb";
            public static string Balance_xnb = "LevelSelector/Balance.xnb";
            public static string DoneLevel_xnb = "LevelSelector/DoneLevel.xnb";
            public static string LevelArrow_xnb = "LevelSelector/LevelArrow.xnb";
            public static string LevelTut_01_png = "LevelSelector/LevelTut-01.png";
            public static string TryIt_xnb = "LevelSelector/TryIt.xnb";
            public static string UndoneLevel_xnb = "LevelSelector/UndoneLevel.xnb";
            public static string UnlockButton_xnb = "LevelSelector/UnlockButton.xnb";

            /// <summary>
            /// Nested inside LevelSelector, so its paths carry two folders, for example
            /// "LevelSelector/FirstZone/Light.xnb".
            /// </summary>
            public static class FirstZone
            {
                public static string Light_xnb = "LevelSelector/FirstZone/Light.xnb";
                public static string Mech_xnb = "LevelSelector/FirstZone/Mech.xnb";
                public static string Stage1_1_xnb = "LevelSelector/FirstZone/Stage1-1.xnb";
                public static string Stage1_2_xnb = "LevelSelector/FirstZone/Stage1-2.xnb";
                public static string Stage1_3_xnb = "LevelSelector/FirstZone/Stage1-3.xnb";
            }

            /// <summary>
            /// The file names here begin with a digit, so the fields get a leading underscore.
            /// </summary>
            public static class SecZone
            {
                public static string _2Zone_1_xnb = "LevelSelector/SecZone/2Zone-1.xnb";
                public static string _2Zone_2_xnb = "LevelSelector/SecZone/2Zone-2.xnb";
            }
        }

        /// <summary>
        /// MenuSoundOn_xnb and MenuSoundOff_xnb also exist in LevelResult, with different folders.
        /// </summary>
        public static class MainMenu
        {
            public static string BlueStar_xnb = "MainMenu/BlueStar.xnb";
            public static string Creators_xnb = "MainMenu/Creators.xnb";
            public static string Door_xnb = "MainMenu/Door.xnb";
            public static string EXIT_xnb = "MainMenu/EXIT.xnb";
            public static string Gear_xnb = "MainMenu/Gear.xnb";
            public static string Kickstarter_xnb = "MainMenu/Kickstarter.xnb";
            public static string Mechanism_xnb = "MainMenu/Mechanism.xnb";
            public static string Menu_1_xnb = "MainMenu/Menu-1.xnb";
            public static string Menu_3_xnb = "MainMenu/Menu-3.xnb";
            public static string MenuButtonPlay_xnb = "MainMenu/MenuButtonPlay.xnb";
            public static string MenuButtonPlayFrame_xnb = "MainMenu/MenuButtonPlayFrame.xnb";
            public static string MenuSettingsFrame_xnb = "MainMenu/MenuSettingsFrame.xnb";
            public static string MenuSoundOff_xnb = "MainMenu/MenuSoundOff.xnb";
            public static string MenuSoundOn_xnb = "MainMenu/MenuSoundOn.xnb";
            public static string NewGear_xnb = "MainMenu/NewGear.xnb";
            public static string Play_xnb = "MainMenu/Play.xnb";
            public static string Restore_xnb = "MainMenu/Restore.xnb";
            public static string RestorePurchases_xnb = "MainMenu/RestorePurchases.xnb";
            public static string Scheme1_xnb = "MainMenu/Scheme1.xnb";
            public static string Scheme2_xnb = "MainMenu/Scheme2.xnb";
            public static string ShopButton_xnb = "MainMenu/ShopButton.xnb";
            public static string ShopFrame_xnb = "MainMenu/ShopFrame.xnb";
            public static string ShopII_xnb = "MainMenu/ShopII.xnb";
            public static string ShopWord_xnb = "MainMenu/ShopWord.xnb";
        }

        /// <summary>
        /// Shaft_png is the fragment that RenderedTextures.GetShaft tiles.
        /// </summary>
        public static class TrialsAnimation
        {
            public static string _1_xnb = "TrialsAnimation/1.xnb";
            public static string Crystall_xnb = "TrialsAnimation/Crystall.xnb";
            public static string Gear2_png = "TrialsAnimation/Gear2.xnb";
            public static string GearLittle_png = "TrialsAnimation/GearLittle.png";
            public static string Lock_png = "TrialsAnimation/Lock.png";
            public static string Shaft_png = "TrialsAnimation/Shaft.png";
            public static string Tech_png = "TrialsAnimation/Tech.png";
            public static string Tech2_png = "TrialsAnimation/Tech2.png";
        }

        /// <summary>
        /// Tutorial assets; the values follow the same folder-prefix pattern as the other groups.
        /// </summary>
        public static class Tutorial
        {
            public static string Arrow_1_xnb = "Tutorial/Arrow-1.xnb";
            public static string Back_xnb = "Tutorial/Back.xnb";
            public static string Mine_1_xnb = "Tutorial/Mine-1.xnb";
            public static string Skip_xnb = "Tutorial/Skip.xnb";
            public static string TEXThold_xnb = "Tutorial/TEXThold.xnb";
            public static string TutorialHand_xnb = "Tutorial/TutorialHand.xnb";
            public static string TutorialLine_xnb = "Tutorial/TutorialLine.xnb";
        }
    }
}
