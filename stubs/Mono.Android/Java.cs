// Stand-in of the Java and Android runtime types that the app calls (Java.Lang, Java.Util,
// Android.Runtime), on the phone's clock.
using System;

namespace Java.Lang
{
	public class Object
	{
	}

	public static class JavaSystem
	{
		public static long CurrentTimeMillis () => new DateTimeOffset (Android.Device.Now).ToUnixTimeMilliseconds ();
	}
}

namespace Java.Util
{
	public enum CalendarField { DayOfYear, HourOfDay, Minute, Second, DayOfWeek }

	/// <summary>Local date and time; DayOfWeek runs from 1 (Sunday) to 7.</summary>
	public class Calendar : Java.Lang.Object
	{
		DateTime time;

		public static Calendar Instance => new Calendar { time = Android.Device.Now };

		public long TimeInMillis => new DateTimeOffset (time).ToUnixTimeMilliseconds ();

		public void Add (CalendarField field, int amount)
		{
			time = field switch {
				CalendarField.HourOfDay => time.AddHours (amount),
				CalendarField.Minute => time.AddMinutes (amount),
				CalendarField.Second => time.AddSeconds (amount),
				_ => time.AddDays (amount),
			};
		}

		public void Set (CalendarField field, int value) => Add (field, value - Get (field));

		public int Get (CalendarField field) => field switch {
			CalendarField.DayOfYear => time.DayOfYear,
			CalendarField.HourOfDay => time.Hour,
			CalendarField.Minute => time.Minute,
			CalendarField.Second => time.Second,
			_ => (int)time.DayOfWeek + 1,
		};

		public bool After (Calendar when) => time > when.time;
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// One app whose ids are final: nothing to update.
		public static void UpdateIdValues ()
		{
		}
	}
}
