/*
 * Keeps named groups of image paths and loads them into, or evicts them from, the shared
 * CocosSharp texture cache: the main menu, the level selector and one set per level. The static
 * constructor fills the menu and selector lists, but the per-level dictionary stays null until
 * InitGraphicsManager runs, so that call must come before any level load or unload. Loading calls
 * AddImage per path; unloading looks each path up, removes the texture from the cache and disposes
 * it. Exceptions caught during either step are printed to the console instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using CocosSharp;

namespace LANVOLIX.Logic{
	static class GraphicsManager {
				
		/// <summary>
		/// Keyed by zero-based level tag: tags 0 to 4 have hand-written lists, and tags 5 to 44 get
		/// three generated paths each.
		/// </summary>
		public static Dictionary<int, List<string>> LevelResourses;
		static List<String> _levelSelectorPaths;
		static List <string> _mainMenuResourses;
		public static void InitGraphicsManager(){

			// A new dictionary is built on every call, so calling this twice replaces the old one
			// instead of failing on duplicate keys.
			LevelResourses = new Dictionary<int, List<string>> ()
			{
				{0,new List<string> () {"images/Tutorial/TutorialHand","levels/01","levels/tutorial","images/Tutorial/Arrow-1","images/Tutorial/TutorialLine"}},
				{1,new List<string> () {"images/Tutorial/Arrow-1","levels/02"}},
				{2,new List<string> () {"images/Tutorial/Arrow-1","levels/03"}},
				{3,new List<string> () {"images/Tutorial/Arrow-1","levels/04"}},
				{4,new List<string> () {"levels/05"}}
			};
			// The upper bound 45 makes 44 the last valid tag; tags beyond it only hit the "isnt
			// in" branch of the level methods.
			for (int i = 5; i < 45; i++) {
				LevelResourses.Add(i,LevelPathFactory(i));
			}
		}
		/// <summary>
		/// Runs before the first use of the class, so the menu and selector lists are ready even if
		/// InitGraphicsManager is never called.
		/// </summary>
		static GraphicsManager(){
				_levelSelectorPaths =  new List<string> () {
				"images/LevelSelector/1Ach","images/LevelSelector/2Ach",
				"images/LevelSelector/3Ach","images/LevelSelector/4Ach",
				"images/LevelSelector/5Ach","images/LevelSelector/Balance",
				"images/LevelSelector/DoneLevel","images/LevelSelector/LevelArrow",
				"images/LevelSelector/LevelTut-01.png","images/LevelSelector/TryIt",
				"images/LevelSelector/UndoneLevel","images/LevelSelector/UnlockButton",
				"images/LevelSelector/FirstZone/Light","images/LevelSelector/FirstZone/Mech",
				"images/LevelSelector/FirstZone/Stage1-1",
				"images/LevelSelector/FirstZone/Stage1-2","images/LevelSelector/FirstZone/Stage1-3",
				"images/LevelSelector/SecZone/2Zone-1","images/LevelSelector/SecZone/2Zone-2"
			};
			_mainMenuResourses = new List<string> () {
				"images/MainMenu/Scheme2","images/MainMenu/Scheme1",
				"images/MainMenu/EXIT","images/MainMenu/BlueStar",
				"images/MainMenu/Creators","images/MainMenu/Door",
				"images/MainMenu/Dwadaw","images/MainMenu/Gear",
				"images/MainMenu/Kickstarter","images/MainMenu/Mechanism",
				"images/MainMenu/Menu-1","images/MainMenu/Menu-3",
				"images/MainMenu/MenuButtonPlay","images/MainMenu/MenuButtonPlayFrame","images/MainMenu/MenuSettingsFrame",
				"images/MainMenu/MenuSoundOff","images/MainMenu/MenuSoundOn",
				"images/MainMenu/NewGear","images/MainMenu/Panel",
				
				"images/MainMenu/Play","images/MainMenu/Restore","images/MainMenu/RestorePurchases","images/MainMenu/ShopFrame",
				"images/Faces/0","images/Faces/1","images/Faces/2","images/Faces/3",
				"images/Faces/4","images/Faces/5","images/Faces/6","images/Faces/7",
				"images/Faces/8","images/Faces/9"
			};
		}
		public static void LoadMainMenu(){
			LoadResourses(_mainMenuResourses, "MainMenuResourses Loading ERROR");
		}
		public static void UnloadMainMenu(){
			UnloadResourses(_mainMenuResourses,"MainMenuResourses Unloading ERROR");
		}
		/// <summary>
		/// errorPrefix only labels the console message, so callers can tell which group a failure
		/// came from.
		/// </summary>
		public static void LoadResourses(List<string>resousrses, string errorPrefix="LoadResourses ERROR" ){
			CCTextureCache texCache = CCTextureCache.SharedTextureCache;
			// The try sits inside the loop, so one failing path does not stop the rest from loading.
			foreach(string image_url in resousrses){
				try{
					texCache.AddImage (image_url);
				}catch(Exception e){
					Console.WriteLine("{0}:{1}",errorPrefix,e.ToString());
				}
			}
		}
		/// <summary>
		/// The try sits inside the loop, so each path is attempted even after an earlier one
		/// throws; a throw before Dispose leaves that path's texture undisposed.
		/// </summary>
		static void UnloadResourses(List<string>resourses, string errorPrefix="UnloadResourses ERROR"){
			CCTextureCache texCache = CCTextureCache.SharedTextureCache;
			CCTexture2D texture;
			foreach (string tex_url in resourses) {
				try{
					texture = texCache[tex_url];
					texCache.RemoveTexture(texture);
					texture.Dispose();
				}catch(Exception e){
					Console.WriteLine("{0} : {1}",errorPrefix,e.ToString());
				}
			}
		}
		public static void LoadLevelSelector(){
			LoadResourses(_levelSelectorPaths,"LevelSelector Loading ERROR");
		}
		public static void UnloadLevelSelector(){
			UnloadResourses(_levelSelectorPaths,"UnloadLevelSelector ERROR ERROR");

		}
		/// <summary>
		/// The file number is the tag plus one, e.g. tag 5 gives levels/6-1, levels/6-2 and
		/// levels/6-3.
		/// </summary>
		static List<string> LevelPathFactory(int leveltag){
			return new List <string> (){
				"levels/" + (leveltag+1).ToString()+"-1",
				"levels/" + (leveltag+1).ToString()+"-2",
				"levels/" + (leveltag+1).ToString()+"-3"
			};
		}

		public static void LoadLevelResourses(int LevelTag){
			// Throws NullReferenceException if InitGraphicsManager has not run, since
			// LevelResourses is still null.
			if (LevelResourses.ContainsKey (LevelTag)) {
				var texCache = CCTextureCache.SharedTextureCache;
				List<string> resourses = LevelResourses [LevelTag];
				// Here the try wraps the whole loop, so the first failing AddImage skips the rest
				// of that level's paths.
				try {
					for (int i = 0; i < resourses.Count; i++) {
						texCache.AddImage (resourses [i]);
					}

				} catch (Exception e) {
					Console.WriteLine ("LoadLevelResourses ERROR: {0}", e.ToString ());
				}
			} else {
				Console.WriteLine ("LoadLevelResourses ERROR: LevelTag isnt in LevelResourses collection;");
			}
		}
		public static void UnloadLevelResourses(int LevelTag){
			if (LevelResourses.ContainsKey (LevelTag)) {
				var texCache = CCTextureCache.SharedTextureCache;
				List<string> resourses = LevelResourses [LevelTag];
				// Unlike loading, each texture has its own try, so one missing path does not stop
				// the others from being freed.
				for (int i = 0; i < resourses.Count; i++) {
					try {
						var texture = texCache [resourses [i]];
						texCache.RemoveTexture (texture);
						texture.Dispose ();
					} catch (Exception e) {
						Console.WriteLine ("UnloadLevelResourses ERROR: {0}", e.ToString ());
					}
				}

			} else {
				Console.WriteLine ("UnloadLevelResourses ERROR: LevelTag isnt in LevelResourses collection;");
			}
		}
		public static void LoadUIGraphics(){
			var texCache = CCTextureCache.SharedTextureCache;
		}


	}


}
