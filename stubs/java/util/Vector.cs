// Stands in for the framework's java.util.Vector (generic and raw forms).
using System.Collections.Generic;

namespace java.util
{
	public class Vector<T>
	{
		private readonly List<T> items_ = new List<T>();

		public void AddElement(T obj)
		{
			items_.Add(obj);
		}

		public T ElementAt(int index)
		{
			return items_[index];
		}

		public void RemoveElementAt(int index)
		{
			items_.RemoveAt(index);
		}

		public int Size()
		{
			return items_.Count;
		}
	}

	public class Vector : Vector<object>
	{
	}
}
