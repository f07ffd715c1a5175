// Stands in for the framework's form manager: the stack of forms; Init when a form becomes current or is pushed, Resume when it is on top again after a Pop, Finish when it leaves; one frame = Update of the top form, then drawing.
using System.Collections.Generic;
using bririlin.unity.form;

namespace bririlin.unity.ui
{
	public class FormManager
	{
		private static FormManager instance_;

		private readonly List<FormBase> forms_ = new List<FormBase>();
		private int targetFps_ = 30;

		public static FormManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new FormManager();
			}
			return instance_;
		}

		// Host: runs one frame; false once the stack is empty (the program then ends).
		public bool Frame(Graphics g)
		{
			g.BeginFrame();
			if (forms_.Count == 0)
			{
				return false;
			}
			GetTopForm().Update();
			if (forms_.Count == 0)
			{
				return false;
			}
			global::surface.GameView.GetInstance().BeginFrame();
			DrawAllForms(g);
			Canvas.GetInstance().DrawSoftLabel(g);
			return true;
		}

		public void ChangeCurrentForm(FormBase form, bool flag)
		{
			RemoveAllForms();
			forms_.Add(form);
			form.Init();
		}

		public bool Push(FormBase form)
		{
			forms_.Add(form);
			form.Init();
			return true;
		}

		public bool Pop()
		{
			if (forms_.Count == 0)
			{
				return false;
			}
			FormBase form = forms_[forms_.Count - 1];
			forms_.RemoveAt(forms_.Count - 1);
			form.Finish();
			if (forms_.Count > 0)
			{
				GetTopForm().Resume();
			}
			return true;
		}

		public bool RemoveAllForms()
		{
			while (forms_.Count > 0)
			{
				FormBase form = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				form.Finish();
			}
			return true;
		}

		public FormBase GetForm(int index)
		{
			return forms_[index];
		}

		public FormBase GetTopForm()
		{
			return (forms_.Count == 0) ? null : forms_[forms_.Count - 1];
		}

		// A repaint request: every frame draws all forms, so nothing more is needed.
		public void DrawAllForms()
		{
		}

		// Draws from the topmost main window up to the top form.
		public void DrawAllForms(Graphics g)
		{
			FormBase[] forms = forms_.ToArray();
			int start = forms.Length - 1;
			while (start > 0 && !forms[start].CheckMainWindow())
			{
				start--;
			}
			for (int i = start; i < forms.Length; i++)
			{
				global::surface.GameView.GetInstance().SetDrawForm(forms[i]);
				forms[i].Draw(g);
			}
		}

		public void SetTargetFps(int fps)
		{
			targetFps_ = fps;
		}

		// Frames are run by the host script, so the rate is the target one.
		public string GetFps()
		{
			return targetFps_ + "fps";
		}

		public bool IsCapturing()
		{
			return false;
		}
	}
}
