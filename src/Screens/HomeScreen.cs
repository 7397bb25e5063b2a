/*
 * Main launcher activity, which first loads the saved settings. It then shows a logo for 1.5
 * seconds before the home layout, or goes straight to the alarm screen when the receiver has set
 * DataManager.isAlarm. The home path sets music volume to maximum and shows whether the alarm is
 * on and at what time. It reschedules the alarm unless it is returning from snooze, and it opens
 * the program screen on tap.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Tasky.Shared;
using System.Threading.Tasks;

namespace TaskyAndroid.Screens
{
	[Activity (Label = "Faery Alarm Clock", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges=Android.Content.PM.ConfigChanges.ScreenSize|Android.Content.PM.ConfigChanges.Orientation,MainLauncher = true, Icon = "@drawable/icon", Theme="@style/Theme.Tasky")]
	public class HomeScreen : Activity
	{
		private TextClock clock;
		private ImageButton btProgram;
		private TextView alarmSet;
		private LinearLayout backgroundImg;
		private ImageButton imgClock;
		public alarmScreen _alarmScreen;
		public programScreen _programScreen;
		public timeSelectScreen _timeSelectScreen;
		AudioManager audio_manager;
		int max_volume;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Lets the activity appear over the lock screen and turn the display on, which the
			// alarm path needs when the receiver starts it.
			Window.AddFlags(WindowManagerFlags.KeepScreenOn| WindowManagerFlags.ShowWhenLocked| WindowManagerFlags.TurnScreenOn| WindowManagerFlags.DismissKeyguard);

			Log.Debug("=====>>>> ACTIVITY : HomeScreen");
			_alarmScreen = new alarmScreen ();
			_programScreen = new programScreen();
			_timeSelectScreen = new timeSelectScreen ();

			NotificationAlertReceiver.LoadData("saveData.xml");
		
			if(!DataManager.isAlarm){
				SetContentView (Resource.Layout.logo);
				DataManager.currentLayout="logo";
				DelayActionAsync(1500);
			}else{
				init();
			}
			
		}

		public void init(){

			audio_manager = (AudioManager)GetSystemService(AudioService);
			max_volume = audio_manager.GetStreamMaxVolume(Android.Media.Stream.Music);
			audio_manager.SetStreamVolume(Android.Media.Stream.Music, max_volume,0);
			Log.Debug("--->> INIT HOMESCREEN . Volume :"+max_volume);

			// isAlarm is cleared before the alarm screen takes over, so the next OnCreate or init
			// follows the normal home path.
			if(DataManager.isAlarm){

				DataManager.isAlarm = false;
				_alarmScreen.init(this);

			}else{

				SetContentView (Resource.Layout.HomeScreen);
				DataManager.currentLayout = "HomeScreen";

				
				btProgram = FindViewById<ImageButton>(Resource.Id.btProgram);	
				alarmSet = FindViewById<TextView>(Resource.Id.alarmSet);	
				backgroundImg = FindViewById<LinearLayout>(Resource.Id.backgroundImg);	
				imgClock = FindViewById<ImageButton>(Resource.Id.imgClock);	
				clock = FindViewById<TextClock>(Resource.Id.clockMain);	

				// Reads the clock's mode so that setTimeText formats in the same 12- or 24-hour
				// style as the clock; it must run before setAlarmFields.
				DataManager.is24 = clock.Is24HourModeEnabled();

				if (btProgram != null) {
					btProgram.Click += delegate (object sender, EventArgs e) {

						// Stores the clock's current text for the program screen before switching
						// to it.
						DataManager.temporaryTimeText = clock.Text;

						_programScreen.init(this);
					};
				}
				setAlarmFields();

				// After a snooze, initAlarm is skipped because its cancel would remove the pending
				// snooze alarm, which uses the same PendingIntent; the flag is then cleared for
				// the next time.
				if(!DataManager.isSnooze){
					NotificationAlertReceiver.initAlarm();
				}
				DataManager.isSnooze = false;
			}		
		}

		/// <summary>
		/// OnCreate starts this without awaiting it, so OnCreate returns while the logo shows, and
		/// init runs once the 1500 ms delay ends.
		/// </summary>
		public async Task DelayActionAsync(int delay){
			await Task.Delay (delay);
			init ();
		}

		public void setAlarmFields()
		{

			// An empty timeText means no time has been formatted yet, so 0:00 is shown. Otherwise
			// the loaded hour and minute are formatted again, which also applies any change in
			// is24.
			if(DataManager.timeText==""){
				DataManager.setTimeText("0","0");
			}else{
				DataManager.setTimeText(DataManager.alarmHour.ToString(),DataManager.alarmMinute.ToString());
			}


			if (DataManager.activation == false) {

				alarmSet.Visibility = ViewStates.Invisible;
				imgClock.Visibility = ViewStates.Invisible;
				btProgram.SetImageResource(Resource.Drawable.P1_zombieOff);
				backgroundImg.SetBackgroundResource(Resource.Drawable.backgroundOff);

			} else {
				
				alarmSet.Visibility = ViewStates.Visible;
				imgClock.Visibility = ViewStates.Visible;
				btProgram.SetImageResource(Resource.Drawable.P1_zombieOn);
				backgroundImg.SetBackgroundResource(Resource.Drawable.background);

			}	

			alarmSet.Text = DataManager.timeText;
		}
		protected override void OnResume ()
		{
			// Resuming while the alarm screen is the current layout restarts its video.
			if (DataManager.currentLayout == "alarmScreen") {
				_alarmScreen.playVideo();
			}

			base.OnResume ();


		}




	}
}
