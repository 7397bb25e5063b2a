/*
 * Holds the alarm settings as static fields that the receiver and the screens share, and turns an
 * hour and a minute given as strings into display text. setTimeText parses both strings into
 * alarmHour and alarmMinute. It then builds timeText in 24-hour or AM/PM form, depending on is24.
 */
using System.Collections;

namespace TaskyAndroid
{
	public class DataManager
	{

		public static Hashtable allDaysBt;
		public static bool activation = false;
		public static int alarmHour = 0;
		public static int alarmMinute = 0;
		public static string timeText = "",temporaryTimeText;
		public static bool is24;
		public static bool isAlarm = false,isSnooze = false;
		public static string currentLayout;
		public static int nextDayAlarm= 0;

		public DataManager()
		{
		}

		public static void setTimeText(string _hour, string _min){
			alarmHour = int.Parse(_hour);
			alarmMinute = int.Parse(_min);
			string _showHour = _hour,_showMin = _min;
			if(is24){
				if(_hour.Length ==1)_showHour = "0"+_hour;
				if(_min.Length ==1)_showMin = "0"+_min;
				timeText = _showHour+":"+_showMin;
			}else{
				// In 12-hour form, "0" and "5" give "12:05:AM", "15" and "30" give "3:30:PM", and
				// "12" stays "12" with PM.
				string amPm = (int.Parse(_hour)<12)?"AM":"PM";
				if(amPm == "AM" && alarmHour == 0)_showHour = "12";
				if(int.Parse(_hour) > 12)_showHour = (int.Parse(_hour)-12).ToString();
				if(_min.Length ==1)_showMin = "0"+_min;
				timeText = _showHour+":"+_showMin+":"+amPm;
			}
			Log.Debug("alarmHour --->"+alarmHour+":"+alarmMinute);
		}
	}
}
