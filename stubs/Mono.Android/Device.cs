// Stand-in of the phone's system, the driver of the Android stand-in: installs the app, runs its
// main thread, starts activities, keeps the services' state, delivers alarms and boot, and
// does what the phone's user does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
	public static class Device
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		static readonly Looper looper = new Looper ();
		static Assembly app;
		static Type resources;
		// How far the phone's clock is ahead of this machine's: an alarm's time comes.
		static TimeSpan ahead;

		internal static string Package;
		internal static Activity Shown;
		internal static int WakeLocks;
		internal static readonly Dictionary<(Type, int), long> Alarms = new Dictionary<(Type, int), long> ();
		internal static readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification> ();

		/// <summary>What the services did, one line each, as the phone's log shows it.</summary>
		public static readonly List<string> Logcat = new List<string> ();

		internal static DateTime Now => DateTime.Now + ahead;

		/// <summary>The main thread: lifecycle calls, taps and the app's await continuations, in order.</summary>
		sealed class Looper : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => queue.Add (() => d (state));
		}

		/// <summary>Installs the app on a phone started anew, its files folder (Personal) at files.</summary>
		public static void Install (Assembly application, string files)
		{
			app = application;
			resources = app.GetTypes ().First (t => t.Name == "Resource" && !t.IsNested);
			using (var manifest = app.GetManifestResourceStream ("AndroidManifest.xml"))
				Package = (string)XElement.Load (manifest).Attribute ("package");
			Directory.CreateDirectory (files);
			Environment.SetEnvironmentVariable ("XDG_DOCUMENTS_DIR", files);
			while (queue.TryTake (out _)) {
			}
			Shown = null;
			ahead = TimeSpan.Zero;
			WakeLocks = 0;
			Alarms.Clear ();
			Notifications.Clear ();
			Logcat.Clear ();
			Application.Context = new Context ();
		}

		/// <summary>Launches the app's MainLauncher activity.</summary>
		public static string Launch ()
		{
			var main = app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			Run (() => Application.Context.StartActivity (new Intent (Application.Context, main).AddFlags (ActivityFlags.NewTask)));
			return null;
		}

		/// <summary>Taps a view on screen; says so when there is none or it is not visible.</summary>
		public static string Tap (string id)
		{
			string said = null;
			Run (() => {
				var view = Id (id) is int n ? Shown?.FindViewById (n) : null;
				if (view == null)
					said = "there is no view " + id + " on the screen";
				else if (view.Visibility != ViewStates.Visible)
					said = id + " is not visible";
				else
					view.PerformClick ();
			});
			return said;
		}

		/// <summary>Turns the time picker on screen.</summary>
		public static string SetTime (int hour, int minute)
		{
			var picker = Shown?.Content?.All ().OfType<TimePicker> ().FirstOrDefault ();
			if (picker == null)
				return "there is no time picker on the screen";
			if (hour < 0 || hour > 23 || minute < 0 || minute > 59)
				return "the picker goes from 0:00 to 23:59";
			Run (() => {
				picker.CurrentHour = hour;
				picker.CurrentMinute = minute;
			});
			return null;
		}

		/// <summary>The next pending alarm's time comes, and it is delivered.</summary>
		public static string Alarm ()
		{
			if (Alarms.Count == 0)
				return "no alarm is set";
			var next = Alarms.MinBy (a => a.Value);
			Alarms.Remove (next.Key);
			long late = next.Value - Java.Lang.JavaSystem.CurrentTimeMillis ();
			if (late > 0)
				ahead += TimeSpan.FromMilliseconds (late);
			Deliver (next.Key.Item1, null);
			return null;
		}

		/// <summary>The phone restarts: alarms and notifications go, then BOOT_COMPLETED is sent.</summary>
		public static string Boot ()
		{
			Run (Pause);
			Shown = null;
			Alarms.Clear ();
			Notifications.Clear ();
			Log ("Phone", "boot completed");
			foreach (var type in app.GetTypes ())
				if (type.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions.Contains (Intent.ActionBootCompleted)))
					Deliver (type, Intent.ActionBootCompleted);
			return null;
		}

		/// <summary>Leaves the app and comes back: pause, then resume.</summary>
		public static string Away ()
		{
			Run (() => {
				Pause ();
				Shown?.OnResume ();
			});
			return null;
		}

		/// <summary>Lets ms milliseconds pass on the main thread.</summary>
		public static string Wait (int ms)
		{
			Run (null, ms);
			return null;
		}

		/// <summary>The layout on screen, each view with an id, the pending alarm and the notifications.</summary>
		public static string Screen ()
		{
			Run (null);
			var text = new StringBuilder ("screen: " + (Shown == null ? "none" : Name (Shown.Layout)) + "\n");
			foreach (var view in Shown?.Content?.All ().Where (v => v.Id != 0) ?? Enumerable.Empty<View> ()) {
				text.Append (Name (view.Id) + " " + view.GetType ().Name);
				if (view is TextView label)
					text.Append (" \"" + label.Text + "\"");
				if (view is ImageButton image && image.Image != 0)
					text.Append (" " + Name (image.Image));
				if (view.Background != 0)
					text.Append (" " + Name (view.Background));
				if (view is TimePicker picker)
					text.Append (" " + picker.CurrentHour + ":" + picker.CurrentMinute.ToString ("00") + (picker.Is24 ? " 24h" : " 12h"));
				if (view is VideoView video)
					text.Append (" " + (video.Player?.ToString () ?? "no video"));
				text.Append (view.Visibility == ViewStates.Visible ? "\n" : " invisible\n");
			}
			text.Append ("alarm: " + (Alarms.Count == 0 ? "none" : Local (Alarms.Values.Min ())) + "\n");
			foreach (var notification in Notifications)
				text.Append ("notification " + notification.Key + ": " + notification.Value + "\n");
			return text.ToString ();
		}

		// Runs the action on the main thread after what waits there, then what it posts, and goes on
		// for ms milliseconds.
		static void Run (Action action, int ms = 0)
		{
			var caller = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext (looper);
			try {
				if (action != null)
					queue.Add (action);
				long end = Environment.TickCount64 + ms;
				while (queue.TryTake (out var next, (int)Math.Max (0, end - Environment.TickCount64)))
					next ();
			} finally {
				SynchronizationContext.SetSynchronizationContext (caller);
			}
		}

		internal static void Post (Action action) => queue.Add (action);

		static void Deliver (Type receiver, string action)
		{
			Run (() => ((BroadcastReceiver)Activator.CreateInstance (receiver)).OnReceive (Application.Context, new Intent (Application.Context, receiver) { Action = action }));
		}

		// The activity on screen pauses: a playing video stops.
		internal static void Pause ()
		{
			foreach (var video in Shown?.Content?.All ().OfType<VideoView> () ?? Enumerable.Empty<VideoView> ())
				video.StopPlayback ();
		}

		internal static void Log (string tag, string text)
		{
			Logcat.Add (tag + ": " + text);
			Console.WriteLine (tag + ": " + text);
		}

		internal static string Local (long millis) => DateTimeOffset.FromUnixTimeMilliseconds (millis).LocalDateTime.ToString ("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

		/// <summary>The name of a resource id in the app's Resource class.</summary>
		internal static string Name (int id) => resources.GetNestedTypes ().SelectMany (t => t.GetFields ()).FirstOrDefault (f => f.IsLiteral && (int)f.GetValue (null) == id)?.Name;

		static object Id (string name) => resources.GetNestedType ("Id").GetField (name)?.GetValue (null);

		/// <summary>Inflates a layout that ships with the app; throws, as Resources.NotFoundException does, when there is none.</summary>
		internal static View Inflate (int layout)
		{
			using (var stream = app.GetManifestResourceStream ("layout/" + Name (layout) + ".axml")) {
				if (stream == null)
					throw new InvalidOperationException ("Resources$NotFoundException: Resource ID #0x" + layout.ToString ("x"));
				return Build (XElement.Load (stream));
			}
		}

		static View Build (XElement element)
		{
			var view = (View)Activator.CreateInstance (typeof (View).Assembly.GetType ("Android.Widget." + element.Name.LocalName, true));
			var id = (string)element.Attribute (android + "id");
			if (id != null)
				view.Id = (int)Id (id.Substring (id.IndexOf ('/') + 1));
			if (view is TextView label && element.Attribute (android + "text") != null)
				label.Text = (string)element.Attribute (android + "text");
			foreach (var child in element.Elements ())
				view.Children.Add (Build (child));
			return view;
		}
	}
}
