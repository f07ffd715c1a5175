// Stands in for the framework's resource packs: no art or sound ships, so every image, sound and sprite (seb) index gives a blank placeholder.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class ResourceManager
	{
		public ResourceList<Image> img = new ResourceList<Image>();
		public ResourceList<Sound> sound = new ResourceList<Sound>();
		public ResourceList<Seb> seb = new ResourceList<Seb>();

		public ResourceManager(params object[] args)
		{
		}

		public void Load(byte[] data, int kind)
		{
		}

		public void Load(string name, int kind)
		{
		}

		public void DrawSeb(Graphics g, float x, float y, int index, int frame)
		{
			seb[index].Draw(g, x, y, img, frame);
		}

		public void Dispose()
		{
			img.Clear();
			sound.Clear();
			seb.Clear();
		}
	}

	// Grows to any index asked for.
	public class ResourceList<T> where T : new()
	{
		private readonly List<T> items_ = new List<T>();

		public T this[int index]
		{
			get
			{
				while (items_.Count <= index)
				{
					items_.Add(new T());
				}
				return items_[index];
			}
		}

		internal void Clear()
		{
			items_.Clear();
		}
	}

	public class Image
	{
		public int GetWidth()
		{
			return 0;
		}

		public int GetHeight()
		{
			return 0;
		}

		public void Dispose()
		{
		}
	}

	// Sounds play nothing audible.
	public class Sound
	{
		public void SetLoop(int loop)
		{
		}

		public void SetSoundType(int type)
		{
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	// A sprite sheet's animation; it draws blank images.
	public class Seb
	{
		private int frame_;

		public void Frame()
		{
			frame_++;
		}

		public void Draw(Graphics g, float x, float y, ResourceList<Image> imgs, int frame)
		{
		}

		public void DrawFrame(Graphics g, float x, float y, ResourceList<Image> imgs, int frame)
		{
		}

		public void DrawFrame(Graphics g, float x, float y, ResourceList<Image> imgs, int frame, int loop)
		{
		}
	}
}
