// Stands in for the game server behind AppData's Cgi*/Php* calls, answered in-process. GAME_SERVER: unset or "ok" answers with the current version, "offline" cannot be reached, "newer" reports a newer app version.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

public static class GameServer
{
	private static int errorCode_;

	// The last request's error: 0 = answered, -1 = the server could not be reached, otherwise an HTTP status.
	public static int GetErrorCode()
	{
		return errorCode_;
	}

	// url's last path part picks the page; query is "name=value&...".
	public static byte[] Request(string url, string query)
	{
		string mode = Environment.GetEnvironmentVariable("GAME_SERVER");
		if (mode == "offline")
		{
			errorCode_ = -1;
			throw new IOException("cannot reach " + url);
		}
		string page = url.Substring(url.LastIndexOf('/') + 1);
		byte[] answer = null;
		if (page == "regist.cgi")
		{
			int version = main.AppData.APPLI_VERSION + ((mode == "newer") ? 1 : 0);
			answer = Encoding.UTF8.GetBytes("OK\n" + version + "\n");
		}
		else if (page == "score.cgi")
		{
			answer = Encoding.UTF8.GetBytes("OK\n0\n");
		}
		else if (page == "dl2.php" && Param(query, "file") == "data.jar")
		{
			answer = DataJar();
		}
		if (answer == null)
		{
			errorCode_ = 404;
			throw new IOException("404 " + url + "?" + query);
		}
		errorCode_ = 0;
		return answer;
	}

	private static string Param(string query, string name)
	{
		foreach (string p in query.Split('&'))
		{
			if (p.StartsWith(name + "="))
			{
				return p.Substring(name.Length + 1);
			}
		}
		return null;
	}

	// A zip of the .txt tables in res/.
	private static byte[] DataJar()
	{
		MemoryStream buf = new MemoryStream();
		using (ZipArchive zip = new ZipArchive(buf, ZipArchiveMode.Create, true))
		{
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "res"), "*.txt");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
			{
				using (Stream s = zip.CreateEntry(Path.GetFileName(file)).Open())
				{
					byte[] data = File.ReadAllBytes(file);
					s.Write(data, 0, data.Length);
				}
			}
		}
		return buf.ToArray();
	}
}
