/*
 * Tests the alarm from end to end through the Phone helper. Most tests set a 7:05 alarm on a fresh
 * phone with Phone.SetAlarm, then fire it with Device.Alarm or reboot with Device.Boot. Each then
 * reads the screen, Device.Logcat and the "alarm:" line, with expected times built by Phone.At so
 * they hold on any day.
 */
using Android;
using TaskyAndroid;
using Xunit;

namespace TaskyAndroid.Tests
{
	public class RingingTests
	{
		/// <summary>
		/// The whole videoView1 line while the alarm video plays.
		/// </summary>
		const string playing = "videoView1 VideoView alarm1 playing looping volume 1/1";

		[Fact]
		public void TheAlarmRingsOnTheAlarmScreenAndSetsTheNextOne ()
		{
			// Weekdays two and four days on are enabled; after the first rings, At(4), 7:05 four
			// days on, is expected next.
			Phone.SetAlarm (2, 4);
			Assert.Null (Device.Alarm ());
			Assert.Equal ("screen: alarmScreen", Phone.Layout);
			Assert.Equal (playing, Phone.Line ("videoView1"));
			Assert.Contains ("PowerManager: wake lock NotificationAlertReceiver acquired, held 1", Device.Logcat);
			Assert.Contains ("PowerManager: wake lock NotificationAlertReceiver released, held 0", Device.Logcat);
			Assert.Contains ("Vibrator: 5000 ms", Device.Logcat);
			// FindLast checks only the latest AudioManager entry.
			Assert.Equal ("AudioManager: Music volume 15", Device.Logcat.FindLast (l => l.StartsWith ("AudioManager")));
			Assert.Equal (Phone.At (4), Phone.Line ("alarm:"));
		}

		[Fact]
		public void SnoozeSetsTheAlarmFiveMinutesOnAndKeepsIt ()
		{
			Phone.SetAlarm (2);
			Device.Alarm ();
			Phone.Tap ("btSnooze");
			Assert.Equal ("MediaPlayer: stopped alarm1", Device.Logcat.FindLast (l => l.StartsWith ("MediaPlayer")));
			Assert.Equal ("screen: HomeScreen", Phone.Layout);
			// At(2, 10) is 7:10, five minutes past the 7:05 that rang.
			Assert.Equal (Phone.At (2, 10), Phone.Line ("alarm:"));
		}

		[Fact]
		public void StopSetsTheAlarmForTheNextEnabledDayAWeekOn ()
		{
			Phone.SetAlarm (2);
			Device.Alarm ();
			Phone.Tap ("btStop");
			Assert.Equal ("MediaPlayer: stopped alarm1", Device.Logcat.FindLast (l => l.StartsWith ("MediaPlayer")));
			Assert.Equal ("screen: HomeScreen", Phone.Layout);
			// Only one weekday is enabled, so the next alarm is that weekday a week later: At(9).
			Assert.Equal (Phone.At (9), Phone.Line ("alarm:"));
		}

		[Fact]
		public void BootSetsTheSavedAlarmAgainAndRingsNothing ()
		{
			Phone.SetAlarm (2);
			// A new process after the reboot: only saveData.xml is left.
			Phone.Start (keepFiles: true);
			Device.Boot ();
			Assert.Equal ("screen: none", Phone.Layout);
			Assert.DoesNotContain ("Vibrator: 5000 ms", Device.Logcat);
			// Phone.Start cleared DataManager, so this line can only come from saveData.xml.
			Assert.Equal (Phone.At (2), Phone.Line ("alarm:"));
		}

		[Fact]
		public void ComingBackToTheAlarmPlaysTheVideoAgain ()
		{
			Phone.SetAlarm (2);
			Device.Alarm ();
			Device.Away ();
			// The last two log lines: leaving stops the video and coming back starts it again.
			Assert.Equal ("MediaPlayer: stopped alarm1", Device.Logcat[^2]);
			Assert.Equal ("MediaPlayer: playing alarm1", Device.Logcat[^1]);
			Assert.Equal (playing, Phone.Line ("videoView1"));
		}

		[Fact]
		public void PlaySoundPlaysTheBeep ()
		{
			Phone.Start ();
			SoundManager.playSound ();
			Assert.Equal ("MediaPlayer: playing beep", Device.Logcat[^1]);
		}
	}
}
