// Stand-in of Android.App: activities, the application context, alarms and notifications, kept
// by the phone (Android.Device).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
	}

	public class Activity : Context
	{
		internal int Layout;
		internal View Content;

		public Window Window { get; } = new Window ();

		/// <summary>
		/// Because this base is empty, an override may skip calling it. Android throws
		/// SuperNotCalledException when an activity's OnCreate or OnResume does not call the base.
		/// </summary>
		protected internal virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected internal virtual void OnResume ()
		{
		}

		/// <summary>Inflates the layout: throws when the id names no layout file.</summary>
		public void SetContentView (int layoutResID)
		{
			Content = Device.Inflate (layoutResID);
			Layout = layoutResID;
		}

		public T FindViewById<T> (int id) where T : View => (T)FindViewById (id);

		public View FindViewById (int id) => Content?.Find (id);
	}

	public static class Application
	{
		public static Context Context { get; internal set; }
	}

	public enum AlarmType { RtcWakeup }

	public class PendingIntent : Java.Lang.Object
	{
		// Equal for the same receiver class and request code.
		internal (Type Receiver, int Code) Key;

		/// <summary>
		/// The flags are ignored here. The key keeps only the intent's component and the request
		/// code, while Android also compares the intent's action and data.
		/// </summary>
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, int flags)
		{
			return new PendingIntent { Key = (intent.Component, requestCode) };
		}
	}

	public class AlarmManager : Java.Lang.Object
	{
		/// <summary>Replaces the alarm of an equal PendingIntent.</summary>
		public void Set (AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			Device.Alarms[operation.Key] = triggerAtMillis;
			Device.Log ("AlarmManager", "set " + Device.Local (triggerAtMillis));
		}

		public void Cancel (PendingIntent operation)
		{
			Device.Alarms.Remove (operation.Key);
			Device.Log ("AlarmManager", "cancelled");
		}
	}

	public class Notification : Java.Lang.Object
	{
		internal string Title, Text;
		internal int Icon;

		public class Builder
		{
			readonly Notification notification = new Notification ();

			public Builder (Context context)
			{
			}

			public Builder SetContentTitle (string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText (string text)
			{
				notification.Text = text;
				return this;
			}

			public Builder SetSmallIcon (int icon)
			{
				notification.Icon = icon;
				return this;
			}

			public Notification Build () => notification;
		}

		public override string ToString () => Title + " | " + Text + " | " + Device.Name (Icon);
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify (int id, Notification notification)
		{
			Device.Notifications[id] = notification;
			Device.Log ("NotificationManager", "posted " + id + ": " + notification);
		}

		public void Cancel (int id)
		{
			Device.Notifications.Remove (id);
			Device.Log ("NotificationManager", "cancelled " + id);
		}
	}
}
