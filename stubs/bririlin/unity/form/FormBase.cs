// Stands in for the framework's form base class: id, lifecycle and draw hooks, touch hooks (touch values kept by kind), and Push/Pop/SetSoftLabel through the FormManager and Canvas.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public class FormBase
	{
		private readonly int id_;
		private readonly Dictionary<int, int> touchValues_ = new Dictionary<int, int>();

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		public virtual bool Init()
		{
			return true;
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}

		// A main window hides the forms under it; sub-windows are drawn over them.
		public virtual bool CheckMainWindow()
		{
			return true;
		}

		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return false;
		}

		public virtual int GetTouchValue(int type, int index)
		{
			int value;
			touchValues_.TryGetValue(type & unchecked((int)0xFFFF0000), out value);
			return value;
		}

		public virtual void SetTouchValue(int type, int value)
		{
			touchValues_[type & unchecked((int)0xFFFF0000)] = value;
		}

		public bool Active()
		{
			return FormManager.GetInstance().GetTopForm() == this;
		}

		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(form);
		}

		// The device shows the text as a short notice over the screen.
		public bool Push(string text)
		{
			System.Console.WriteLine("[toast] " + text);
			return true;
		}

		public bool Pop()
		{
			return FormManager.GetInstance().Pop();
		}

		public void SetSoftLabel(string label1, string label2, string label3, string label4)
		{
			Canvas.GetInstance().SetSoftLabel(label1, label2, label3, label4);
		}
	}
}
