// Stands in for the framework's canvas: key state, pulse and repeat from the host's keys each frame, soft-key labels, and the device's browser/update calls (printed only).
namespace bririlin.unity.ui
{
	public class Canvas
	{
		// Key bits: 1 << key code (0-9 = digits, 10 = star, 11 = pound, 16-19 = left/up/right/down, 20 = select, 21/22 = soft 1/2).
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_A = 1 << 20;
		public const int KEY_B = 1 << 22;

		public static class Key
		{
			public const int Left = KEY_LEFT;
			public const int Up = KEY_UP;
			public const int Right = KEY_RIGHT;
			public const int Down = KEY_DOWN;
			public const int Accept = 1 << 20;
			public const int Option = 1 << 21;
			public const int Cancel = 1 << 22;
		}

		private static Canvas instance_;

		private int state_;
		private int prev_;
		private int pulse_;
		private int repeat_;
		private int clicks_;
		private readonly int[] hold_ = new int[32];
		private int repeatInterval_ = 10;
		private int doubleInterval_ = 4;
		private bool linearFilter_;
		private int background_;
		private readonly string[] softLabels_ = new string[4];

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		public static void OpenBrowser(string url)
		{
			System.Console.WriteLine("[browser] " + url);
		}

		public static void VersionUp(string url)
		{
			System.Console.WriteLine("[versionup] " + url);
		}

		// Host: the keys held in this frame (plus any KeyClick since the last frame).
		public void SetKeyState(int keys)
		{
			keys |= clicks_;
			clicks_ = 0;
			prev_ = state_;
			state_ = keys;
			pulse_ = state_ & ~prev_;
			repeat_ = 0;
			for (int i = 0; i < hold_.Length; i++)
			{
				if ((state_ & (1 << i)) == 0)
				{
					hold_[i] = 0;
					continue;
				}
				int h = ++hold_[i];
				if (h == 1 || (h > repeatInterval_ && (h - repeatInterval_ - 1) % doubleInterval_ == 0))
				{
					repeat_ |= 1 << i;
				}
			}
		}

		// Host: the keys pressed for one frame are let go.
		public void ReleaseKeys()
		{
			state_ = 0;
			System.Array.Clear(hold_);
		}

		public bool CheckKeyState(int keys)
		{
			return (state_ & keys) != 0;
		}

		// A press is taken once: the screen it opens does not see it again in the same frame.
		public bool CheckKeyPulse(int keys)
		{
			bool hit = (pulse_ & keys) != 0;
			pulse_ &= ~keys;
			return hit;
		}

		public bool CheckKeyRepeat(int keys)
		{
			return (repeat_ & keys) != 0;
		}

		// Keys already held count as seen, so they give no pulse to the form that calls this.
		public void DecideKeyState()
		{
			prev_ = state_;
			pulse_ = 0;
			repeat_ = 0;
		}

		public void ClearKeyBuffer()
		{
			clicks_ = 0;
			pulse_ = 0;
			repeat_ = 0;
		}

		// A touch presses these keys for the next frame.
		public void KeyClick(int keys)
		{
			clicks_ |= keys;
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}

		public bool IsLinearFilterEnable()
		{
			return linearFilter_;
		}

		public void SetBackground(int color)
		{
			background_ = color;
		}

		public void SetSoftLabel(string label1, string label2, string label3, string label4)
		{
			softLabels_[0] = label1;
			softLabels_[1] = label2;
			softLabels_[2] = label3;
			softLabels_[3] = label4;
		}

		// The soft-key bar is drawn with every frame, so there is nothing to refresh here.
		public void UpdateSoftLabel()
		{
		}

		// Draws the soft-key bar (labels 1 and 2) at the bottom of the screen.
		internal void DrawSoftLabel(Graphics g)
		{
			IApplication app = IApplication.GetCurrentApp();
			g.SetOrigin(0, 0);
			if (!string.IsNullOrEmpty(softLabels_[0]))
			{
				g.DrawString(softLabels_[0], 0, app.GetHeight() - Font.DEFAULT_SIZE, Graphics.LEFT);
			}
			if (!string.IsNullOrEmpty(softLabels_[1]))
			{
				g.DrawString(softLabels_[1], app.GetWidth(), app.GetHeight() - Font.DEFAULT_SIZE, Graphics.RIGHT);
			}
		}
	}
}
