// Stand-in for the phone's native dialogs plug-in (can't be had here): prints the dialog and reads
// the person's answer from standard input, a line naming a button as labelled; a line that names no
// button is asked again, and at the end of input the dialog closes with no callback.
using System;
using System.Linq;

public class NativeDialogs
{
	public static readonly NativeDialogs Instance = new NativeDialogs ();

	public void ShowMessageBox (string title, string message, string[] buttons, bool cancelable, Action<string> pressed)
	{
		Show (title, message, buttons);
		string button = ReadButton (buttons);
		if (button != null)
			pressed (button);
	}

	public void ShowPromptMessageBox (string title, string message, string placeholder, string[] buttons, bool cancelable, Action<string, string> pressed)
	{
		Show (title, message, buttons);
		Console.WriteLine ("  (type your text: " + placeholder + ")");
		string prompt = Console.ReadLine ();
		string button = prompt == null ? null : ReadButton (buttons);
		if (button != null)
			pressed (prompt, button);
	}

	static void Show (string title, string message, string[] buttons)
	{
		Console.WriteLine ("[Dialog] " + title + " " + message.Trim () + " [" + string.Join ("] [", buttons) + "]");
	}

	static string ReadButton (string[] buttons)
	{
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			if (buttons.Contains (line.Trim ()))
				return line.Trim ();
			Console.WriteLine ("  Choose one of: " + string.Join (", ", buttons));
		}
		return null;
	}
}
