using System;
using System.Collections;
using System.Globalization;
using Android;
using Xunit;

namespace TaskyAndroid.Tests
{
	public class AlarmSettingsTests
	{
		[Fact]
		public void LaunchShowsTheLogoThenHomeWithTheAlarmOff ()
		{
			Phone.Start ();
			Device.Launch ();
			Assert.Equal ("screen: logo", Phone.Layout);
			// Wait runs the main thread's queue for 2000 ms. Within that time the app must move
			// from the logo to HomeScreen.
			Device.Wait (2000);
			Assert.Equal ("screen: HomeScreen", Phone.Layout);
			// Screen lines read as id, type, quoted text, then resource names, with "invisible" at
			// the end when hidden. The default 0:00 reads 12:00:AM and stays hidden while the
			// alarm is off.
			Assert.Equal ("alarmSet TextView \"12:00:AM\" invisible", Phone.Line ("alarmSet"));
			Assert.Equal ("imgClock ImageButton invisible", Phone.Line ("imgClock"));
			Assert.Equal ("btProgram ImageButton P1_zombieOff", Phone.Line ("btProgram"));
			Assert.Equal ("backgroundImg LinearLayout backgroundOff", Phone.Line ("backgroundImg"));
		}

		[Fact]
		public void SettingsLabelTheDaysAndToggleThem ()
		{
			Phone.Start ();
			Phone.Launch ();
			Phone.Tap ("btProgram");
			Assert.Equal ("btTimeSelect Button \"12:00:AM\"", Phone.Line ("btTimeSelect"));
			// btDay7 is Sunday and btDay6 is Saturday, and btDay1 is Monday below.
			Assert.Equal ("btDay7 Button \"sun\" listSimpleOff", Phone.Line ("btDay7"));
			Assert.Equal ("btDay6 Button \"sat\" listSimpleOff", Phone.Line ("btDay6"));
			Phone.Tap ("btDay1");
			Assert.Equal ("btDay1 Button \"mon\" listSimpleOn", Phone.Line ("btDay1"));
			// A second tap on btDay1 turns it back off. btActivation then turns the alarm on,
			// which changes both its own background and the backgroundImg2 image.
			Phone.Tap ("btDay1", "btActivation");
			Assert.Equal ("btDay1 Button \"mon\" listSimpleOff", Phone.Line ("btDay1"));
			Assert.Equal ("btActivation Button \"\" btActivateOn", Phone.Line ("btActivation"));
			Assert.Equal ("backgroundImg2 LinearLayout backgroundImg2", Phone.Line ("backgroundImg2"));
			Phone.Tap ("btActivation");
			Assert.Equal ("btActivation Button \"\" btActivateOff", Phone.Line ("btActivation"));
			Assert.Equal ("backgroundImg2 LinearLayout backgroundImg2_2", Phone.Line ("backgroundImg2"));
		}

		[Theory]
		[InlineData ("en-US", "12h", "7:05:AM")]
		[InlineData ("en-GB", "24h", "07:05")]
		public void TimePickerOpensOnTheAlarmTimeInThePhonesMode (string culture, string mode, string shown)
		{
			Phone.Start (culture);
			Phone.Launch ();
			Phone.Tap ("btProgram", "btTimeSelect");
			// The picker always opens at 0:00, and only its 12h or 24h mode follows the culture.
			// For example, en-US gives 12h and 7:05 reads 7:05:AM, while en-GB gives 24h and reads
			// 07:05.
			Assert.Equal ("timePicker TimePicker 0:00 " + mode, Phone.Line ("timePicker"));
			Device.SetTime (7, 5);
			Phone.Tap ("btSelectionOk");
			Assert.Equal ("screen: programScreen", Phone.Layout);
			Assert.Equal ("btTimeSelect Button \"" + shown + "\"", Phone.Line ("btTimeSelect"));
		}

		[Fact]
		public void SavingTheAlarmOnSetsItForTheFirstEnabledDayAhead ()
		{
			Phone.SetAlarm (4, 2);
			// The Replace calls drop line breaks and double spaces, so the match does not depend
			// on the file's indentation.
			Assert.Contains ("<alarmHour int=\"7\" /><alarmMinute int=\"5\" /><activation bool=\"True\" />", Phone.SaveData.Replace ("\n", "").Replace ("  ", ""));
			// The saved file holds one btDay entry for each of the seven days.
			Assert.Equal (7, Phone.SaveData.Split ("<btDay").Length - 1);
			Assert.Equal ("screen: HomeScreen", Phone.Layout);
			Assert.Equal ("alarmSet TextView \"7:05:AM\"", Phone.Line ("alarmSet"));
			Assert.Equal ("btProgram ImageButton P1_zombieOn", Phone.Line ("btProgram"));
			Assert.Equal ("backgroundImg LinearLayout background", Phone.Line ("backgroundImg"));
			Assert.Equal (Phone.At (2), Phone.Line ("alarm:"));
			Assert.Contains ("Vibrator: 1000 ms", Device.Logcat);
			Assert.Contains ("Toast: RECORDED !!!", Device.Logcat);
			// The notification names the local day two days ahead of today, then the time and the
			// bellOn icon, joined by " | " as Notification.ToString builds it.
			var day = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName (DateTime.Today.AddDays (2).DayOfWeek);
			Assert.Equal ("notification 0: FAERY ALARM CLOCK | ----> " + day + " | 7:05:AM | bellOn", Phone.Line ("notification"));
		}

		[Fact]
		public void SavingTheAlarmOffCancelsItAndItsNotification ()
		{
			Phone.SetAlarm (2);
			// This reopens settings, turns activation off and saves. That must clear the alarm and
			// the notification and hide imgClock.
			Phone.Tap ("btProgram", "btActivation", "btSelectionOk");
			Assert.Contains ("<activation bool=\"False\" />", Phone.SaveData);
			Assert.Equal ("alarm: none", Phone.Line ("alarm:"));
			Assert.Null (Phone.Line ("notification"));
			Assert.Equal ("imgClock ImageButton invisible", Phone.Line ("imgClock"));
		}

		[Fact]
		public void StartingAgainLoadsTheSavedAlarmAndSetsIt ()
		{
			Phone.SetAlarm (2);
			// The phone restarts with its files kept, so the time, activation and day come back
			// only from what was saved.
			Phone.Start (keepFiles: true);
			Phone.Launch ();
			Assert.Equal ("alarmSet TextView \"7:05:AM\"", Phone.Line ("alarmSet"));
			Assert.Equal (Phone.At (2), Phone.Line ("alarm:"));
			Phone.Tap ("btProgram");
			Assert.Equal ("btActivation Button \"\" btActivateOn", Phone.Line ("btActivation"));
			Assert.EndsWith ("listSimpleOn", Phone.Line (Phone.DayButton (2)));
		}

		[Theory]
		[InlineData (false, "0", "0", "12:00:AM")]
		[InlineData (false, "12", "30", "12:30:PM")]
		[InlineData (false, "13", "5", "1:05:PM")]
		[InlineData (true, "0", "0", "00:00")]
		[InlineData (true, "13", "5", "13:05")]
		public void SetTimeTextShowsTheHourInEitherMode (bool is24, string hour, string minute, string shown)
		{
			// setTimeText reads the static is24, so it is set first. In 12h mode, hour 0 reads
			// 12:00:AM, 12 reads 12:30:PM and 13 reads 1:05:PM, with the minute padded to two
			// digits. In 24h mode the hour is padded too. alarmHour keeps the 0 to 23 value either
			// way.
			DataManager.is24 = is24;
			DataManager.setTimeText (hour, minute);
			Assert.Equal (shown, DataManager.timeText);
			Assert.Equal (int.Parse (hour), DataManager.alarmHour);
		}

		[Theory]
		[InlineData ("TRUE", true)]
		[InlineData ("False", false)]
		[InlineData ("yes", false)]
		public void GetBoolTakesOnlyTrueAsTrue (string text, bool value)
		{
			// Case does not matter for true. Any other text, such as "yes", gives false rather
			// than an exception.
			Assert.Equal (value, NotificationAlertReceiver.getBool (text));
		}

		[Fact]
		public void LoadDataWithNoFileKeepsTheDefaults ()
		{
			Phone.Start ();
			// The hour is set to 7 first, so finding 7 afterwards shows the load changed nothing.
			// allDaysBt stays null.
			DataManager.alarmHour = 7;
			NotificationAlertReceiver.LoadData ("saveData.xml");
			Assert.Equal (7, DataManager.alarmHour);
			Assert.Null (DataManager.allDaysBt);
		}

		[Fact]
		public void InitClockWithNoEnabledDaySetsNoAlarm ()
		{
			Phone.Start ();
			DataManager.allDaysBt = new Hashtable ();
			// Keys 0 to 6 cover the seven days, all false, so after SetAlarm and initClock no
			// alarm may be pending.
			for (int i = 0; i < 7; i++)
				DataManager.allDaysBt[i] = false;
			NotificationAlertReceiver.SetAlarm (Android.App.Application.Context, 60);
			NotificationAlertReceiver.initClock ();
			Assert.Equal ("alarm: none", Phone.Line ("alarm:"));
		}
	}
}
