/*
 * Shows a time picker seeded from DataManager.alarmHour and alarmMinute, in 24-hour or 12-hour
 * view according to DataManager.is24. The background follows the activation state. Confirming
 * passes the picked time to DataManager.setTimeText and reopens the program screen, whose init
 * puts DataManager.timeText on its time button.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace TaskyAndroid.Screens
{
	public class timeSelectScreen{
		LinearLayout backgroundImg3;
		
		TimePicker timePicker;
		
		ImageButton btSelectionOk;
		
		HomeScreen _homeScreen;
		
		
		public void init(HomeScreen _h) 
		{
			if (_homeScreen == null) _homeScreen = _h;
			
			_homeScreen.SetContentView(Resource.Layout.timeSelectScreen);			
			DataManager.currentLayout = "timeSelectScreen";
			
			backgroundImg3 = _homeScreen.FindViewById<LinearLayout> (Resource.Id.backgroundImg3);
			
			if(DataManager.activation == false){
				backgroundImg3.SetBackgroundResource(Resource.Drawable.backgroundImg2_2);
			}else{
				backgroundImg3.SetBackgroundResource(Resource.Drawable.backgroundImg2);
			}
			
			timePicker = _homeScreen.FindViewById<TimePicker> (Resource.Id.timePicker);
			
			
			btSelectionOk = _homeScreen.FindViewById<ImageButton> (Resource.Id.btSelectionOk);
			
			if(DataManager.is24){
				timePicker.SetIs24HourView(true);
			}else{
				timePicker.SetIs24HourView(false);
			}
			
			timePicker.CurrentHour = DataManager.alarmHour;
			timePicker.CurrentMinute = DataManager.alarmMinute;
			
			btSelectionOk.Click += delegate{
				// TimePicker reports CurrentHour as 0–23 even in 12-hour view, and both values are
				// passed unpadded, so 07:05 arrives as "7" and "5".
				DataManager.setTimeText(timePicker.CurrentHour.ToString(),timePicker.CurrentMinute.ToString());
				
				_homeScreen._programScreen.init(_homeScreen);
			};
			
			
		}//init
		
	}//timeSelectScreen
}
