using System;
using System.Text.RegularExpressions;

namespace iBattleships.Communication
{
	// One line per message: its fields joined by tabs (a game message: its name, then its value when it has one);
	// a backslash escapes tab (\t), newline (\n), return (\r) and itself.
	public static class MessageFraming
	{
		public static string Join (params string[] fields)
		{
			return string.Join ("\t", Array.ConvertAll (fields, f => f.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r")));
		}

		public static string[] Split (string line)
		{
			return Array.ConvertAll (line.Split ('\t'), f => Regex.Replace (f, @"\\(.)", m => {
				char c = m.Groups [1].Value [0];
				return c == 't' ? "\t" : c == 'n' ? "\n" : c == 'r' ? "\r" : c.ToString ();
			}));
		}
	}
}
