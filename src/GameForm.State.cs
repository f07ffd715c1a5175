/*
 * Switches the form's state, resetting the frame counter and dialog and setting soft key labels
 * from a per-state table of label indices.
 */
namespace form
{
	public partial class GameForm : MyFormBase {

		public override bool Resume()
		{
			return base.Resume ();
		}
		public override bool Finish(){
			base.Finish ();
			return true;
		}

		public void ChangeState(int state)
		{
			//ソフトキー名の変更
			SetStateSoftLabel(state);
			//内部状態の変更
			frame_ = 0;
			dialog_ = null;
			state_ = state;
		}

		public void SetStateSoftLabel(int state)
		{
			int[] labels = softLabels_[state];
			// A null entry for a state leaves the current soft labels unchanged.
			if (labels != null)
			{
				int left = labels[0];
				int right = labels[1];
				SetSoftLabel(
					main.AppData.softLabels_[left], main.AppData.softLabels_[right],
					null, null);
			}
		}

	}
}
