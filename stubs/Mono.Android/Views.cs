// Stand-in of Android.Views and Android.Widget: the views that the app's layouts hold, with
// what a tap, a picker and a video do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Media;
using Android.Views;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4 }

	[Flags]
	public enum WindowManagerFlags { KeepScreenOn = 0x80, ShowWhenLocked = 0x80000, TurnScreenOn = 0x200000, DismissKeyguard = 0x400000 }

	public class Window : Java.Lang.Object
	{
		internal WindowManagerFlags Flags;

		/// <summary>
		/// Only records the flags. Unlike Android, nothing wakes or unlocks the screen.
		/// </summary>
		public void AddFlags (WindowManagerFlags flags) => Flags |= flags;
	}

	public class View : Java.Lang.Object
	{
		internal int Id, Background;
		internal readonly List<View> Children = new List<View> ();

		public event EventHandler Click;

		public ViewStates Visibility { get; set; }

		public void SetBackgroundResource (int resid) => Background = resid;

		/// <summary>
		/// Always true here. On Android, RequestFocus returns false for a view that cannot take
		/// focus, such as one that is not focusable or not visible.
		/// </summary>
		public bool RequestFocus () => true;

		public bool PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
			return Click != null;
		}

		internal View Find (int id) => Id == id ? this : Children.Select (c => c.Find (id)).FirstOrDefault (v => v != null);

		internal IEnumerable<View> All () => Children.SelectMany (c => c.All ()).Prepend (this);
	}
}

namespace Android.Widget
{
	public class LinearLayout : View
	{
	}

	public class TextView : View
	{
		public virtual string Text { get; set; } = "";
	}

	public class Button : TextView
	{
	}

	public class ImageButton : View
	{
		internal int Image;

		public void SetImageResource (int resId) => Image = resId;
	}

	/// <summary>Shows the phone's time now, in its 12 or 24-hour mode.</summary>
	public class TextClock : TextView
	{
		public override string Text {
			get => Device.Now.ToString (Is24HourModeEnabled () ? "H:mm" : "h:mm tt");
			set { }
		}

		public bool Is24HourModeEnabled () => CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains ('H');
	}

	public class TimePicker : View
	{
		internal bool Is24;

		public int CurrentHour { get; set; }

		public int CurrentMinute { get; set; }

		public void SetIs24HourView (bool is24HourView) => Is24 = is24HourView;
	}

	/// <summary>Plays "android.resource://PACKAGE/ID" of the app's own package, prepared on the main thread.</summary>
	public class VideoView : View
	{
		internal MediaPlayer Player;
		MediaPlayer.IOnPreparedListener listener;

		public bool IsPlaying => Player != null && Player.Playing;

		public void SetVideoURI (Android.Net.Uri uri)
		{
			var parts = uri.ToString ().Split ('/');
			string name = null;
			if (parts.Length == 4 && parts[0] == "android.resource:" && parts[2] == Device.Package && int.TryParse (parts[3], out int id))
				name = Device.Name (id);
			if (name == null) {
				Player = null;
				Device.Log ("VideoView", "Can't play this video");
				return;
			}
			var player = Player = new MediaPlayer (name);
			Device.Post (() => {
				if (Player == player) listener?.OnPrepared (player);
			});
		}

		public void SetOnPreparedListener (MediaPlayer.IOnPreparedListener l) => listener = l;

		public void Start () => Player?.Start ();

		public void StopPlayback () => Player?.Stop ();
	}

	public enum ToastLength { Short, Long }

	public class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast { text = text };

		public void Show () => Device.Log ("Toast", text);
	}
}
