// Stands in for the framework's untyped growable list.
using System.Collections.Generic;

namespace bririlin.unity.util
{
	public class FastVector
	{
		private readonly List<object> items_ = new List<object>();

		public object FirstElement()
		{
			return items_[0];
		}

		public void RemoveAllElements()
		{
			items_.Clear();
		}

		public int Size()
		{
			return items_.Count;
		}
	}
}
