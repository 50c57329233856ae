// Stand-in for Android's Activity (Android.App.Activity), with the Bundle, Intent and Uri the game hands it.
// Android creates the activity and calls its lifecycle; here Launch does that. Opening an address prints
// "open <address>" instead of opening it.
using System;

namespace Android.App
{
	public class Activity : Android.Content.Context
	{
		public bool IsFinishing { get; private set; }

		/// <summary>
		/// Creates the activity and calls OnCreate with no saved state, as Android does when the app starts.
		/// OnCreate runs the app; when it returns the app is closed, so the activity is paused unless
		/// finishing already paused it.
		/// </summary>
		public static T Launch<T>() where T : Activity, new()
		{
			var activity = new T();
			activity.OnCreate(null);
			if (!activity.IsFinishing)
				activity.OnPause();
			return activity;
		}

		protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
		{
		}

		protected virtual void OnPause()
		{
		}

		/// <summary>
		/// A finishing activity leaves the screen, so it is paused.
		/// </summary>
		public void Finish()
		{
			IsFinishing = true;
			OnPause();
		}

		public void StartActivity(Android.Content.Intent intent)
		{
			Console.WriteLine("open " + intent.Data);
		}
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Content
{
	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public string Action { get; }
		public Android.Net.Uri Data { get; }
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string _text;

		Uri(string text)
		{
			_text = text;
		}

		public static Uri Parse(string uriString)
		{
			return new Uri(uriString);
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
