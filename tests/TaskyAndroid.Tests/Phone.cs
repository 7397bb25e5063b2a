using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android;
using TaskyAndroid;
using TaskyAndroid.Screens;
using Xunit;

// The tests share the app's and the stand-in's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace TaskyAndroid.Tests
{
	/// <summary>Drives the app as stubs/Phone does.</summary>
	static class Phone
	{
		static string files;

		/// <summary>A phone started anew, with the app as a new process holds it; the files folder new unless kept.</summary>
		public static void Start (string culture = "en-US", bool keepFiles = false)
		{
			// The stand-in's main thread blocks this pool thread while it waits: spare pool threads let
			// the app's Task.Delay complete on time.
			ThreadPool.SetMinThreads (8, 8);
			CultureInfo.CurrentCulture = new CultureInfo (culture);
			if (!keepFiles)
				files = Directory.CreateTempSubdirectory ().FullName;
			DataManager.allDaysBt = null;
			DataManager.activation = DataManager.isAlarm = DataManager.isSnooze = false;
			DataManager.alarmHour = DataManager.alarmMinute = DataManager.nextDayAlarm = 0;
			DataManager.timeText = "";
			DataManager.currentLayout = null;
			Device.Install (typeof (HomeScreen).Assembly, files);
		}

		/// <summary>Launches the app and waits past its logo.</summary>
		public static void Launch ()
		{
			Device.Launch ();
			Device.Wait (2000);
		}

		public static void Tap (params string[] ids)
		{
			foreach (var id in ids)
				Assert.Null (Device.Tap (id));
		}

		public static string Line (string id) => Device.Screen ().Split ('\n').FirstOrDefault (l => l.StartsWith (id + " "));

		public static string Layout => Device.Screen ().Split ('\n')[0];

		public static string SaveData => File.ReadAllText (Path.Combine (files, "saveData.xml"));

		/// <summary>The button of the weekday that comes days from today.</summary>
		public static string DayButton (int days)
		{
			int day = (int)DateTime.Today.AddDays (days).DayOfWeek;
			return day == 0 ? "btDay7" : "btDay" + day;
		}

		/// <summary>The alarm line for 7:05 days from today, and when minutes later.</summary>
		public static string At (int days, int minutes = 5) => "alarm: " + DateTime.Today.AddDays (days).AddHours (7).AddMinutes (minutes).ToString ("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

		/// <summary>Launched on a new phone, the alarm is turned on at 7:05 for the weekdays days from today, and saved.</summary>
		public static void SetAlarm (params int[] days)
		{
			Start ();
			Launch ();
			Tap ("btProgram", "btActivation");
			foreach (int day in days)
				Tap (DayButton (day));
			Tap ("btTimeSelect");
			Assert.Null (Device.SetTime (7, 5));
			Tap ("btSelectionOk", "btSelectionOk");
		}
	}
}
