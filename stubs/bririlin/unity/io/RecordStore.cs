// Stands in for the device's record store: store N is the folder rsN under the save folder (GAME_SAVE_DIR, default ./save), record i the file i.rec in it.
using System;
using System.IO;

namespace bririlin.unity.io
{
	public class RecordStore
	{
		private readonly string dir_;

		private RecordStore(string dir)
		{
			dir_ = dir;
		}

		private static string SaveDir()
		{
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			return string.IsNullOrEmpty(dir) ? "save" : dir;
		}

		private static string StoreDir(int id)
		{
			return Path.Combine(SaveDir(), "rs" + id);
		}

		private string RecordPath(int index)
		{
			return Path.Combine(dir_, index + ".rec");
		}

		// Sets up an empty record-store area (first start): existing stores are removed.
		public static void CreateRecordStore()
		{
			string dir = SaveDir();
			Directory.CreateDirectory(dir);
			foreach (string d in Directory.GetDirectories(dir, "rs*"))
			{
				Directory.Delete(d, true);
			}
		}

		// Opens store id, creating it empty when it does not exist.
		public static RecordStore OpenRecordStore(int id)
		{
			string dir = StoreDir(id);
			Directory.CreateDirectory(dir);
			return new RecordStore(dir);
		}

		public static byte[] ReadRecord(int store, int index)
		{
			return File.ReadAllBytes(Path.Combine(StoreDir(store), index + ".rec"));
		}

		public static void DeleteRecordStore(int id)
		{
			string dir = StoreDir(id);
			if (Directory.Exists(dir))
			{
				Directory.Delete(dir, true);
			}
		}

		public int GetNumRecords()
		{
			int n = 0;
			while (File.Exists(RecordPath(n)))
			{
				n++;
			}
			return n;
		}

		// Appends a zero-filled record of size bytes; returns its index.
		public int AddRecord(int size)
		{
			return AddRecord(new byte[size]);
		}

		public int AddRecord(byte[] data)
		{
			int index = GetNumRecords();
			File.WriteAllBytes(RecordPath(index), data);
			return index;
		}

		public void SetRecord(int index, byte[] data)
		{
			if (!File.Exists(RecordPath(index)))
			{
				throw new IOException("record " + index + " does not exist in " + dir_);
			}
			File.WriteAllBytes(RecordPath(index), data);
		}

		// Records are written through at once, so closing has nothing left to do.
		public void CloseRecordStore()
		{
		}
	}
}
