/*
 * Chooses the two soft-key labels for the current screen and writes the system-level save record.
 * SoftKeyChange reads the shared mode state (MainMode, ModeForm, ModeMenu and some page fields)
 * and stores its result in the static SoftLabelTemp1 and SoftLabelTemp2 fields. Its branches are
 * tested in order, and the first match wins. Serialize_sys writes counters, volumes, names and
 * record arrays to a stream as a flat sequence with no tags or lengths, so the layout depends
 * entirely on the write order.
 */
using java.io;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.util;
using main;
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        public static void SoftKeyChange()
        {
            // ui is the loop index and up counts matches; both are used only by the ModeForm 41
            // branch.
            var ui = 0;
            var up = 0;
            // MainMode 0 or 1 on the base screen with no menu open gets the 情報/メニュー pair. The same
            // screens with ModeMenu set fall through to the later menu branch.
            if ((MyFormBase.MainMode <= 1) && (MyFormBase.ModeForm == 0) && (MyFormBase.ModeMenu == 0))
            {
                MyFormBase.SoftLabelTemp1 = MyFormBase.LT("情報");
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("メニュー");
            }
            else if (((MyFormBase.MainMode == 3) && (MyFormBase.ModeForm == 0))
                || ((MyFormBase.MainMode == 4) && (MyFormBase.ModeForm == 0))
                || ((MyFormBase.ModeForm == 15) && (MyFormBase.ModeCaption >= 150))
                || (MyFormBase.ModeForm == 14)
                || (MyFormBase.ModeForm == 16)
                || (MyFormBase.ModeForm == 18)
                || (MyFormBase.ModeForm == 21)
                || (MyFormBase.ModeForm == 24)
                || (MyFormBase.ModeForm == 25)
                || (MyFormBase.ModeForm == 26)
                || ((MyFormBase.ModeForm == 28) && (MyFormBase.FormPageNow == 1))
                || (MyFormBase.ModeForm == 29)
                || (MyFormBase.ModeForm == 30)
                || (MyFormBase.ModeForm == 31)
                || (MyFormBase.ModeForm == 32)
                || (MyFormBase.ModeForm == 33)
                || (MyFormBase.ModeForm == 36)
                || ((MyFormBase.ModeForm == 38) && (MyFormBase.FormPageNow == 1))
                || (MyFormBase.ModeForm == PINCH_SACLE_PADDING)
                || (MyFormBase.ModeForm == 55)
                || (MyFormBase.ModeForm == 60)
                || ((MyFormBase.ModeForm == 61) && ((MyFormBase.FormPageNow == 0) || ((MyFormBase.FormPageNow == 1) && (MyFormBase.ChosenTime > 0))))
                || (MyFormBase.ModeForm == 62)
                || (MyFormBase.ModeForm == 63)
                || (MyFormBase.ModeForm == 67)
                || (MyFormBase.ModeForm == 79)
                || (MyFormBase.ModeForm == 80)
                || (MyFormBase.ModeForm == 81))
            {
                // Both labels are set empty for every mode in the long list above. Because
                // MainMode 3 or 4 with ModeForm 0 matches here first, those modes end up blank
                // even when ModeMenu is 1.
                MyFormBase.SoftLabelTemp1 = string.Empty;
                MyFormBase.SoftLabelTemp2 = string.Empty;
            }
            else if (MyFormBase.ModeForm == 3)
            {
                MyFormBase.SoftLabelTemp1 = MyFormBase.LT("詳細");
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else if (MyFormBase.ModeForm == 41)
            {
                // Counts the ArtistHuman slots that are zero or above. For example, with ArtistMax
                // 3 and values {0, -1, 2}, up is 2, so the 切替 label is offered. With one or none,
                // only the back label remains.
                ui = 0;
                while (ui < MyFormBase.ArtistMax)
                {
                    if (MyFormBase.ArtistHuman[ui] >= 0)
                    {
                        ++up;
                    }
                    ui = ui + 1;
                }
                if (up >= 2)
                {
                    MyFormBase.SoftLabelTemp1 = MyFormBase.LT("切替");
                    MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
                }
                else
                {
                    MyFormBase.SoftLabelTemp1 = string.Empty;
                    MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
                }
            }
            else if ((MyFormBase.ModeForm == 0) && (MyFormBase.ModeMenu == 1))
            {
                // Reached only when the earlier branches failed. For example, MainMode 5 with
                // ModeForm 0 and ModeMenu 1 lands here and not in the MainMode 5 branch below.
                if (Config.TRIAL_VERSION)
                {
                    // In the trial build, the first label comes from the prebuilt
                    // AppData.softLabels_ table instead of the セーブ label.
                    MyFormBase.SoftLabelTemp1 = AppData.softLabels_[11];
                }
                else
                {
                    MyFormBase.SoftLabelTemp1 = MyFormBase.LT("セーブ");
                }
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else if (MyFormBase.ModeForm == 5)
            {
                MyFormBase.SoftLabelTemp1 = MyFormBase.LT("ﾋﾝﾄ");
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else if (MyFormBase.ModeForm == 34)
            {
                MyFormBase.SoftLabelTemp1 = string.Empty;
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("決定");
            }
            else if (MyFormBase.ModeForm == 6)
            {
                MyFormBase.SoftLabelTemp1 = AppData.softLabels_[11];
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else if ((MyFormBase.MainMode == 5) && (MyFormBase.ModeForm == 0))
            {
                MyFormBase.SoftLabelTemp1 = AppData.softLabels_[11];
                MyFormBase.SoftLabelTemp2 = string.Empty;
            }
            else if ((MyFormBase.ModeForm == 100) && (MyFormBase.NetPage == 2))
            {
                // On NetPage 2 the first label depends on NetPageZibun: 0 gives 上位, and any other
                // value gives 自分.
                if (MyFormBase.NetPageZibun == 0)
                {
                    MyFormBase.SoftLabelTemp1 = MyFormBase.LT("上位");
                    MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
                }
                else
                {
                    MyFormBase.SoftLabelTemp1 = MyFormBase.LT("自分");
                    MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
                }
            }
            else if (MyFormBase.ModeForm == 66)
            {
                MyFormBase.SoftLabelTemp1 = MyFormBase.LT("外す");
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else if (MyFormBase.ModeForm == 75)
            {
                MyFormBase.SoftLabelTemp1 = MyFormBase.LT("改名");
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
            else
            {
                // Any mode not matched above gets an empty first label and the 戻る label second.
                MyFormBase.SoftLabelTemp1 = string.Empty;
                MyFormBase.SoftLabelTemp2 = MyFormBase.LT("戻る");
            }
        }
        public static void Serialize_sys(java.io.OutputStream os)
        {
            var a = 0;
            // The two version values lead the record, ahead of all other data.
            StreamUtil.WriteInt(os, MyFormBase.SaveVersion);
            StreamUtil.WriteInt(os, MyFormBase.ResourceVersion);
            StreamUtil.WriteInt(os, MyFormBase.KirokuLoad);
            StreamUtil.WriteInt(os, MyFormBase.KidouKaisuu);
            // Only the first two SoundVolume entries are stored.
            StreamUtil.WriteInt(os, MyFormBase.SoundVolume[0]);
            StreamUtil.WriteInt(os, MyFormBase.SoundVolume[1]);
            StreamUtil.WriteString(os, MyFormBase.KirokuName[0]);
            StreamUtil.WriteString(os, MyFormBase.KirokuName[1]);
            a = 0;
            // KirokuSuzi and KirokuTouroku are written interleaved as pairs, bounded by
            // KirokuTouroku's length, so KirokuSuzi must be at least that long. Array lengths are
            // not written, so reading the data back needs arrays of the same sizes.
            while (a < MyFormBase.KirokuTouroku.Length)
            {
                StreamUtil.WriteInt(os, MyFormBase.KirokuSuzi[a]);
                StreamUtil.WriteInt(os, MyFormBase.KirokuTouroku[a]);
                a = a + 1;
            }
            a = 0;
            // The a index is reset before each array. Each array is written whole, in the fixed
            // order pairs, then KirokuSyogoEnabled, then KirokuThemaLevel.
            while (a < MyFormBase.KirokuSyogoEnabled.Length)
            {
                StreamUtil.WriteInt(os, MyFormBase.KirokuSyogoEnabled[a]);
                a = a + 1;
            }
            a = 0;
            while (a < MyFormBase.KirokuThemaLevel.Length)
            {
                StreamUtil.WriteInt(os, MyFormBase.KirokuThemaLevel[a]);
                a = a + 1;
            }
        }
    }
}
