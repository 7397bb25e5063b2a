// Stand-in of the phone: installs the app on the Android stand-in, launches it and turns each
// typed line into what a user does on the phone, printing the screen after each.
using System;
using System.IO;
using Android;

Device.Install (typeof (TaskyAndroid.Screens.HomeScreen).Assembly, Path.Combine (AppContext.BaseDirectory, "files"));
Device.Launch ();
Console.Write (Device.Screen ());
for (string line; (line = Console.ReadLine ()) != null;) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	int[] numbers = Array.ConvertAll (words, w => int.TryParse (w, out int n) ? n : -1);
	string said = (words.Length == 0 ? "" : words[0], words.Length) switch {
		("", 0) => Device.Wait (0),
		("tap", 2) => Device.Tap (words[1]),
		("time", 3) => Device.SetTime (numbers[1], numbers[2]),
		("alarm", 1) => Device.Alarm (),
		("boot", 1) => Device.Boot (),
		("launch", 1) => Device.Launch (),
		("away", 1) => Device.Away (),
		("wait", 2) when numbers[1] >= 0 => Device.Wait (numbers[1]),
		_ => "commands: tap ID, time H M, alarm, boot, launch, away, wait MS, or an empty line",
	};
	if (said != null)
		Console.WriteLine (said);
	Console.Write (Device.Screen ());
}
