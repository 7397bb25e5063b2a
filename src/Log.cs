/*
 * Writes the text form of any object to the console as one debug line.
 */
using System;

namespace TaskyAndroid
{
	public class Log
	{
		public Log ()
		{
		}


		public static void Debug(object _obj){

			System.Console.WriteLine(_obj);
		}
	}
}
