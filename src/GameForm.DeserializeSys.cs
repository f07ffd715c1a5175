/*
 * Loads system settings and record data from a stream into MyFormBase static fields, reading ints
 * and strings strictly in sequence, so the writer's order must match.
 */
using bririlin.unity.util;
using bririlin.unity;
using UnityEngine;
using java.io;
namespace form {
	public partial class GameForm : MyFormBase {
		public static void Deserialize_sys(java.io.InputStream var_is) {
			MyFormBase.SaveVersion = StreamUtil.ReadInt(var_is);
			MyFormBase.ResourceVersion = StreamUtil.ReadInt(var_is);
			MyFormBase.KirokuLoad = StreamUtil.ReadInt(var_is);
			MyFormBase.KidouKaisuu = StreamUtil.ReadInt(var_is);
			
			MyFormBase.SoundVolume[0] = StreamUtil.ReadInt(var_is);
			MyFormBase.SoundVolume[1] = StreamUtil.ReadInt(var_is);
			MyFormBase.KirokuName[0] = StreamUtil.ReadString(var_is);
			MyFormBase.KirokuName[1] = StreamUtil.ReadString(var_is);
			
			// Entries alternate Suzi then Touroku; KirokuTouroku's length bounds the loop, so
			// KirokuSuzi must be at least as long.
			for (int up = 0; up < MyFormBase.KirokuTouroku.Length; up++) {
				MyFormBase.KirokuSuzi[up] = StreamUtil.ReadInt(var_is);
				MyFormBase.KirokuTouroku[up] = StreamUtil.ReadInt(var_is);
			}
			
			// Existing array lengths, not the stream, set how many values are read.
			for (int up = 0; up < MyFormBase.KirokuSyogoEnabled.Length; up++) {
				MyFormBase.KirokuSyogoEnabled[up] = StreamUtil.ReadInt(var_is);
			}
			
			for (int up = 0; up < MyFormBase.KirokuThemaLevel.Length; up++) {
				MyFormBase.KirokuThemaLevel[up] = StreamUtil.ReadInt(var_is);
			}
		}
	}
}
