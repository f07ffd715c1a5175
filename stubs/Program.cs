// Stands in for the engine's host: starts main.AppData and runs frames from an input script (wait N, key NAME, tap X Y, type TEXT, cancel, screen).
using System;
using System.IO;
using bririlin.unity.ui;

public static class Program
{
	private static readonly Graphics g_ = new Graphics();
	private static bool running_ = true;

	public static int Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: Game SCRIPT   (a file of commands, or - for standard input)");
			return 2;
		}
		TextReader script = (args[0] == "-") ? Console.In : new StreamReader(args[0]);
		main.AppData.GetInstance().Start();
		string line;
		while (running_ && (line = script.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', 2);
			string arg = (w.Length > 1) ? w[1].Trim() : string.Empty;
			switch (w[0])
			{
			case "":
				break;
			case "wait":
				for (int n = int.Parse(arg); n > 0 && running_; n--)
				{
					Frame(0);
				}
				break;
			case "key":
				Frame(KeyBit(arg));
				break;
			case "tap":
				string[] p = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				surface.GameView.GetInstance().Tap(int.Parse(p[0]), int.Parse(p[1]));
				Frame(0);
				break;
			case "type":
			case "cancel":
				if (!dalviren.panel.MainPanel.Answer((w[0] == "type") ? arg : null))
				{
					Console.Error.WriteLine("no text panel is open: " + line);
				}
				Frame(0);
				break;
			case "screen":
				foreach (string s in g_.GetTexts())
				{
					Console.WriteLine(s);
				}
				break;
			default:
				Console.Error.WriteLine("unknown command: " + line);
				return 2;
			}
		}
		return 0;
	}

	private static void Frame(int keys)
	{
		java.lang.JThread.JoinAll();
		Canvas.GetInstance().SetKeyState(keys);
		running_ = FormManager.GetInstance().Frame(g_);
		Canvas.GetInstance().ReleaseKeys();
	}

	// The phone's key codes: 0-9, STAR 10, POUND 11, LEFT UP RIGHT DOWN 16-19, SELECT 20, SOFT1 21, SOFT2 22.
	private static int KeyBit(string name)
	{
		string[] names = { "LEFT", "UP", "RIGHT", "DOWN", "SELECT", "SOFT1", "SOFT2" };
		int i = Array.IndexOf(names, name);
		if (i >= 0)
		{
			return 1 << (16 + i);
		}
		if (name == "STAR")
		{
			return 1 << 10;
		}
		if (name == "POUND")
		{
			return 1 << 11;
		}
		if (name.Length == 1 && name[0] >= '0' && name[0] <= '9')
		{
			return 1 << (name[0] - '0');
		}
		throw new ArgumentException("unknown key: " + name);
	}
}
