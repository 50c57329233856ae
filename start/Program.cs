// Plays Android's part: creates the game's MainActivity, which runs the game until it ends.
Android.App.Activity.Launch<LANVOLIX.MainActivity>();
