/*
 * Handles one frame of input for the management menus. Update1 reads key pulses and repeats from
 * canvas_ and moves cursors kept in shared fields such as StatusX, StatusY, FormX and FormX_. It
 * changes screens by writing ModeForm and ModeMenu, and each branch serves one ModeForm value and
 * returns at its end, so only one screen reacts per call. Many branches fill the shared
 * List/ListMax buffer just before switching, so the next screen can show those entries. SaveForm
 * before leaving a screen and LoadForm on return restore its cursor state. CallNewCDHiyou prices
 * the planned song: the price is deducted when the concept screen opens, refunded on backing out,
 * and refunded again on confirm before being passed to Calcu.
 */
using bririlin.common;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using UnityEngine;
using Canvas = bririlin.unity.ui.Canvas;


namespace form
{
public partial class SubForm : MyFormBase
{
    /// <summary>
    /// Returns true on every path except two: when an A press in mode 65 only clears
    /// GoodsInfoFlag2, and when an A press in mode 84 lands past the end of the song list.
    /// </summary>
    public bool Update1()
    {
	
        // With the menu open, formMan_ draws all forms before any input for this frame is read.
        if (ModeMenu==1)
        {
            formMan_.DrawAllForms();
        }
        
        // Input is read only when the top menu is open over the field (ModeForm 0, ModeMenu 1) or
        // a sub-screen is active; in every other case the method falls through to the final return
        // without reading keys.
        if ( (ModeForm==0 && ModeMenu==1 ) || ModeForm>0 )
        {
            //Fキー判定
            if (
            		ModeForm!=0 && ModeForm!=1 && ModeForm!=3 && ModeForm!=4 && ModeForm!=5 && ModeForm!=6 && ModeForm!=8 && ModeForm!=9 && 
            		ModeForm!=11 && ModeForm!=14 && ModeForm!=15 && ModeForm!=16 && ModeForm!=17 && ModeForm!=18 && ModeForm!=19 && 
            		ModeForm!=21 && ModeForm!=22 && ModeForm!=23 && ModeForm!=24 && ModeForm!=25 && ModeForm!=26 && ModeForm!=27 && 
            		ModeForm!=28 && ModeForm!=29 && ModeForm!=30 && ModeForm!=31 && ModeForm!=32 && ModeForm!=33 && ModeForm!=34 && 
            		ModeForm!=35 && ModeForm!=36 && ModeForm!=38 && ModeForm!=39 && 
            		ModeForm!=40 && ModeForm!=41 && ModeForm!=43 && ModeForm!=46 && ModeForm!=47 && ModeForm!=49 && ModeForm!=50 && ModeForm!=51 && 
            		ModeForm!=52 && ModeForm!=53 && ModeForm!=54 && ModeForm!=55 && ModeForm!=59 && ModeForm!=60 && ModeForm!=61 && 
            		ModeForm!=62 && ModeForm!=63 && ModeForm!= 65 && ModeForm!= 66 && ModeForm!=68 && ModeForm!=76 && ModeForm!=77 &&
            		ModeForm!= 82 && ModeForm!= 83 && ModeForm!= 84 && ModeForm!= 85 && ModeForm!= 99 && ModeForm!= 91 
                && canvas_.CheckKeyPulse(Canvas.KEY_B))
            {
            	// This is reached when B is pulsed in any ModeForm missing from the exclusion list
            	// above. Such modes, for example 2, 7 and 78, go straight back to the field with
            	// the menu closed and skip their own handlers below. Mode 0 is excluded so the top
            	// menu can handle B itself, and screens such as 4, 5 and 65 are excluded because
            	// they step back to a parent screen instead.
            	ModeForm = 0;
            	ModeMenu = 0;
                return true;
            }
            // Top menu: Up and Down move MenuSubY, and the wrap is applied only after all keys are
            // handled, at the bottom of this branch.
            if (ModeForm == 0 && ModeMenu == 1)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    MenuSubY--;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    MenuSubY++;
                }
                // B closes the menu but leaves ModeForm at 0, and KeyPress is cleared as on the
                // other exits.
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    ModeMenu = 0;
		            KeyPress = 0;
                }
                //セーブ
                if(canvas_.CheckKeyPulse(Canvas.Key.Option)) {
		            // Option saves from the top menu. KirokuLoad is set and high scores are stored
		            // first; trial builds then open GameDefines.URL_SITE in the browser instead of
		            // writing the save.
		            KirokuLoad = 1;
		            GameForm.HiScoreSave();
					try{
						if ( Config.TRIAL_VERSION ){
							Canvas.OpenBrowser(GameDefines.URL_SITE);
						}else{
	                		// On a successful save, the current mode is kept in ModeFormBack and
	                		// caption screen 15 opens with caption 51.
	                		apdat_.SaveGame();
				            LogD(LT("セーブ完了"));
				            ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						}
					}
					catch (System.Exception e){
						// Any exception from saving becomes a failure message on the current
						// screen, and it is logged only when Config.PRINT is set.
						AddKaiwa(LT("セーブに失敗しました…"), ModeForm);
						if (Config.PRINT){
							Log.Info(e);
						}
					}
		        }
                // A or Right opens the entry under the cursor. The entry is chosen by comparing
                // its text with the localized label, so T_Menu must hold the same LT strings for a
                // match. StatusY is restored from MenuZenkaiY, so a submenu can reopen at its last
                // cursor row.
                if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    MenuSubTime = 0;
                    StatusY = MenuZenkaiY[MenuSubY];
                    if (T_Menu[MenuSubY] == LT("所属"))
                    {
                        // Mode 2 is the artist list, which keeps ModeMenu at 1.
                        ModeForm = 2;
                    }
                    else if (T_Menu[MenuSubY] == LT("ﾊﾞﾝﾄﾞ"))
                    {
                        // The band screen (57) starts with all cursors at zero and the menu
                        // closed. HelpTalk[9] makes its help talk appear only on the first visit.
                        StatusX = 0; StatusY = 0; FormX = 0; FormY = 0;
                        ModeForm = 57;
                        ModeMenu = 0;
                        if (HelpTalk[9] == 0){
                            HelpTalk[9] = 1;
                            AddKaiwa(LT("この画面ではバンドメンバーの構成が見れます。/演奏や度胸の能力が高いほどライブ出演時の観客の伸びも良くなります。/コンセプトポイントを使えば能力を伸ばせますし、メンバーは交代することもできます。"), ModeForm);
                        }
                    }
                    else if(T_Menu[MenuSubY] == LT("ｸﾞｯｽﾞ"))
                    {
                        ModeMenu = 0;
                        // ModeMenu is cleared before StartGoodsForm, which takes over the screen
                        // change.
                        StartGoodsForm();
                    }
                    else if(T_Menu[MenuSubY] == LT("情報"))
                    {
                        ModeForm = 8;
                    }
                    else if (T_Menu[MenuSubY] == LT("ｼｽﾃﾑ"))
                    {
                        ModeForm = 6;
                    }
                    else if (T_Menu[MenuSubY] == LT("ﾕﾆｯﾄ"))
                    {
                        // The unit screen (78) always starts at the top row, which overrides the
                        // row just restored from MenuZenkaiY.
                        ModeForm = 78;
                        StatusY = 0;
                    }
                }
                // Wraparound for the top menu: with six entries, MenuSubY -1 becomes 5 and 6
                // becomes 0.
                if (MenuSubY < 0)
                {
                    MenuSubY = T_Menu.Length - 1;
                }
                if (MenuSubY > T_Menu.Length - 1)
                {
                    MenuSubY = 0;
                }
                return true;
            }
            if (ModeForm == 1)
            {
                // Mode 1 takes all input and does nothing with it.
                return true;
            }
            // Mode 2 is the artist picker, and StatusY cycles through 0..ArtistMax-1.
            if (ModeForm == 2)
            {
	            if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
	            {
	                StatusY--;
	                if (StatusY < 0)
	                {
	                    // With ArtistMax 3, pressing Up on row 0 moves to row 2.
	                    StatusY = (short)(ArtistMax - 1);
	                }
	            }
	            if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
	            {
	                StatusY += 1;
	                if (StatusY > ArtistMax - 1)
	                {
	                    StatusY = 0;
	                }
	            }
	            if (canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
	            {
		            // Setting ModeForm 0 while ModeMenu stays 1 brings the top menu back rather
		            // than the field.
		            ModeForm = 0;
		            KeyPress = 0;
	            }
	            if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
	            {
		            // The chosen row is stored in MenuZenkaiY[1], which the top menu restores next
		            // time. FormX_ starts at the left column of this artist in mode 3's grid (two
		            // columns per artist, so artist 2 gives 4); it falls back to 0 when
		            // ArtistHuman[0] is -1.
		            MenuZenkaiY[1] = StatusY;
		            if (ArtistHuman[0] == -1)	FormX_ = 0;
		            else						FormX_ = (short)(StatusY * 2);
		            CallArtist(StatusY);
		            ModeMenu = 0;
	            }
                return true;
            }

            // Mode 78 is the unit picker, with the same wrapping cursor as mode 2.
            if (ModeForm == 78)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = (short)(ArtistMax - 1);
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > ArtistMax - 1)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    ModeForm = 0;
                    KeyPress = 0;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    HumanIndex = StatusY;
                    // If the chosen row has no resident but row 1 has one, HumanIndex falls back
                    // to 1 while StatusY still selects the artist.
                    if (HumanZyumin[StatusY] == -1 && HumanZyumin[1] >= 0)
                    {
                        HumanIndex = 1;
                    }
                    MenuZenkaiY[1] = StatusY;
                    CallArtist(StatusY);

                    StatusX = 0; StatusY = 0; FormX = 0; FormY = 0;
                    ModeForm = 75;
                    ModeMenu = 0;
                    ListMax = 0;
                    // List collects the retired artists whose ZyuminEnabled is not 4, and the unit
                    // screen (75) offers them as candidates; ListMax ends as their count.
                    for (int j = 0; j < ZyuminRetirementMax; j++)
                    {
                        if (ZyuminEnabled[ZyuminRetirement[j]] != 4)
                        {
                            List[ListMax++] = ZyuminRetirement[j];
                        }
                    }
                    if (HelpTalk[15] == 0)
                    {
                        HelpTalk[15] = 1;
                        AddKaiwa(LT("この画面ではユニットの構成が設定できます。/空いているスペースをタッチすれば、今まで引退したアーティストをユニットに追加することができます。/追加されたメンバーとは一緒にライブを行うことができますので、自分だけのオリジナルユニットを作りましょう!!"), ModeForm);
                    }
                    ModeMenu = 0;
                }


                return true;
            }
            // Mode 3 is the artist command grid: two command columns per artist with a resident,
            // by five rows (StatusY 0..4).
            if (ModeForm == 3)
            {
                // Counts the artists whose ArtistHuman slot is filled. With two such artists,
                // FormX_ runs 0..3, and its parity picks the column.
                int artistMaxOnStage = 0;
                for (int j = 0; j < ArtistMax; j++)
                {
                    if (ArtistHuman[j] >= 0)
                    {
                        artistMaxOnStage++;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_RIGHT))
                {
                    FormX_++;
                    // Right on FormX_ 3 with two artists wraps to 0, and Left on 0 wraps to 3.
                    if (FormX_ >= artistMaxOnStage * 2)
                    {
                        FormX_ = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_LEFT))
                {
                    FormX_--;
                    if (FormX_ < 0)
                    {
                        FormX_ = (short)(artistMaxOnStage * 2 - 1);
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 4;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > 4)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.Key.Option))
                {
                    SaveForm(ModeForm);
                    // Option saves this screen's cursor, then loads screen 41 with ModeForm set in
                    // the same call.
                    LoadForm(ModeForm = 41);
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    // B returns to the top menu and resets both horizontal cursors, so the grid
                    // reopens at the first artist.
                    ModeForm = 0; FormX = 0; FormX_ = 0;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
                    int index = 0;
                    // An even FormX_ selects the left command column and an odd one the right,
                    // whichever artist the pair belongs to.
                    index = FormX_ % 2;
                    if (index == 0)
                    {
                        if (StatusY == 0)
                        {
		                    // Row 0 of the left column lists contracted lessons: List receives
		                    // each lesson index whose LessonKeiyaku is 1, and screen 11 opens.
		                    SaveForm(ModeForm);
		                    FormX = 0; FormXBack = 0; FormY = 0; StatusY = 0; StatusX = 0;
		                    //契約一覧を表示
		                    ListMax = 0;
		                    for (int i = 0; i < LessonMax; i++)
		                    {
		                        if (LessonKeiyaku[i] == 1)
		                        {
		                            List[ListMax++] = (short)i;
		                        }
		                    }
		                    ModeForm = 11;
                        }
                        else if (StatusY == 1)
                        {
                            // Row 1 lists the sales jobs with a nonzero HumanEigyoMax for this
                            // artist. If none exist, a message appears and the screen stays at
                            // mode 3.
                            SaveForm(ModeForm);
		                    ListMax = 0;
		                    for (int k = 0; k < EigyoMax; k++) {
				                if (HumanEigyoMax[HumanIndex][k] != 0) {
				                  List[ListMax++] = (short)k;
				                }
		                    }
		                    if (ListMax == 0) {
		                       AddKaiwa(LT("現在できる営業は無いようです…"), ModeForm);
		                    }else{
                                FormPageNow = 1;
                                FormX = 0;
                                FormY = 0;
                                StatusY = 0;
                                StatusX = 0;
                                ModeForm = 39;
                            }
                        }
                        else if (StatusY == 2)
                        {
                            // Row 2 starts a new song. The checks run in order and the first that
                            // fails shows its message: a song still in production (HumanNewCDTime
                            // 1..3), a release within NewCDStopDay days, low energy, no concept
                            // points, and no record label.
                            if (HumanNewCDTime[HumanIndex] > 0 && HumanNewCDTime[HumanIndex] <= 3)
                            {
                                AddKaiwa(LT("現在新曲を制作中ですよ。|完成が楽しみですね。"), ModeForm);
                            }
                            else if (HumanHanbai[HumanIndex] >= 0 && TimeDay - HumanCDDay[HumanIndex][0] <= NewCDStopDay)
                            {
                                AddKaiwa(LT("この前新曲が発売されたばかりです、新しい曲を制作するのはもうちょっと待ちましょう。"), ModeForm);
                            }
                            else if (HumanKiryokuNow[HumanIndex] < TiredNewCD)
                            {

                                AddKaiwa(LT("ちょっと気力がわかないんです…少し休ませて下さい。"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                            }
                            else if (KaishaData == 0)
                            {
                                AddKaiwa(LT("コンセプトポイントがまったくありません…/歌手が発見するのを待ちましょう。"), ModeForm);
                            }
                            else if (HumanRecord[HumanIndex] == -1)
                            {
                                // With no record label, the talk returns to mode 0 and
                                // KaiwaNextAction 4 follows it.
                                SaveForm(ModeForm);
                                AddKaiwa(LT("<0>さんはまだレコード会社に所属していませんね。/デビューする前に所属するレコード会社を選びましょう!!", ZyuminName[ZyuminIndex]), 0);
                                KaiwaNextAction = 4;
                                
                            }else{
                                
                                SaveForm(ModeForm);
                                StatusX = 0; StatusY = 0;
                                // Slots 0 and 1 of HumanNewCDZyumin are the two writer slots
                                // picked in mode 23, and slot 2 is always the singer. For a first
                                // song, both writers default to the singer.
                                if (ZyuminCDMax[ZyuminIndex] == 0)
                                {
                                    HumanNewCDZyumin[HumanIndex][0] = ZyuminIndex;
                                    HumanNewCDZyumin[HumanIndex][1] = ZyuminIndex;
                                }
                                HumanNewCDZyumin[HumanIndex][2] = ZyuminIndex;
                                // A remembered theme whose level has dropped to 0 or below is
                                // cleared to -1; otherwise its current level is copied so the plan
                                // screen shows the present value.
                                if (HumanNewCDThemaIndex[HumanIndex] >= 0)
                                {
                                    if (ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] <= 0)
                                    {
                                        HumanNewCDThemaIndex[HumanIndex] = -1;
                                    }
                                    else
                                    {
                                        HumanNewCDThemaLevel[HumanIndex] = (short)ThemaLevel[HumanNewCDThemaIndex[HumanIndex]];
                                    }
                                }
                                ModeForm = 4;
                            }
                        }
                        else if (StatusY == 3)
                        {
                            // Row 3 opens live setup only if the artist has released a song and
                            // has at least TiredLive energy.
                            if (ZyuminCDMax[ZyuminIndex] == 0)
                            {
                                AddKaiwa(LT("まだ一曲も発売していません、ライブ開催は無謀です…"), ModeForm);
                            }
                            else if (HumanKiryokuNow[HumanIndex] < TiredLive)
                            {
                                AddKaiwa(LT("ちょっと気力がわかないんです…少し休ませて下さい。"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                            }
                            else
                            {
                                EventGChange(2, 4);

                                SaveForm(ModeForm);
                                StatusX = 0; StatusY = 0; FormX = 0;
				                LiveListSet();


                                // A live held within 3 days, or within 7 days, gives a warning
                                // talk that moves on to screen 22. Otherwise screen 22 opens at
                                // once.
                                if (TimeDay - HumanZenkaiLive[HumanIndex] <= 3)
				                {
                                    AddKaiwa(LT("<0>さんはこの前ライブを行ったばかりなので、お客さんの入りが悪いかもしれません…", ZyuminName[ZyuminIndex]), 22);
				                }
                                else if (TimeDay - HumanZenkaiLive[HumanIndex] <= 7)
				                {
                                    AddKaiwa(LT("<0>さんは少し前にライブを開催したので、多少お客さんの入りに影響があるかもしれません…", ZyuminName[ZyuminIndex]), 22);
				                }
                                else
				                {
                                    ModeForm = 22;
				                    LiveListSet();
				                }
                            }
                        }
                        else if (StatusY == 4)
                        {
                            // Row 4 opens goods slots (65). Before that, each slotted good's
                            // combination with the current SyogoIndex is unhidden so the slot
                            // screen can show it.
                            for (int i = 0; i < ZyuminSlot[ArtistIndex]; i++)
                            {
                                if (ZyuminGoods[ZyuminIndex][i] != -1 && GoodsCombiHidden[ZyuminGoods[ZyuminIndex][i]][SyogoIndex] == 0)
                                {
                                    GoodsCombiHidden[ZyuminGoods[ZyuminIndex][i]][SyogoIndex] = 1;
                                }
                            }
                            SaveForm(ModeForm);
                            ModeForm = 65; StatusY = 0;
                            if (HelpTalk[19] == 0)
                            {
                                HelpTalk[19] = 1;
                                AddKaiwa(LT("この画面ではライブで販売するグッズの変更を行うことが出来ます。/セットされたグッズはライブにて販売され、大きく売上を伸ばすことができます。/アーティストとグッズの相性によっては売れ行きにも影響するので、よく確認してセットしましょう!!"), ModeForm);
                            }
                        }
                    }
                    else if (index == 1)
                    {
                        // Odd-column commands: title change, record label move, song list, rename,
                        // and retire.
                        if (StatusY == 0)
                        {
                            SaveForm(ModeForm);
                            FormPageNow = 0;
                            StartChangeSyogo();
                        }
                        else if (StatusY == 1)
                        {
                            SaveForm(ModeForm);
                            StartRecordIseki();
                        }
                        else if (StatusY == 2)
                        {
                            // List holds the indices of the released songs, those with a positive
                            // HumanCDDay. With none, a message appears and the screen stays at
                            // mode 3.
                            SaveForm(ModeForm);
			                ListMax = 0;
			                for (int i = 0; i < HumanCDDay[HumanIndex].Length; i++) {
				                if (HumanCDDay[HumanIndex][i] > 0) {
				                  List[ListMax++] = (short)i;
				                }
			                }
			                if (ListMax == 0) {
                                AddKaiwa(LT("まだ<0>さんは一曲も発売していません。", ZyuminName[HumanZyumin[HumanIndex]]), ModeForm);
			                }else{
				                StatusX = 0; StatusY = 0; FormX = 0; FormY = 0;
				                ModeForm = 47;
                            }
                        }
                        else if (StatusY == 3)
                        {
                            // The rename confirmation uses caption 256 with YesNoX 1 as the
                            // starting choice. Its warning depends on whether the artist has
                            // debuted, and the talk leads to caption screen 15.
                            YesNoX = 1; ModeFormBack = ModeForm; ModeCaption = 256;
				            string string_ = string.Empty;
                            if (ZyuminCDMax[ZyuminIndex] == 0)
                            {
                                string_ = LT("デビュー後に改名をするとファンが離れる場合があるので、改名するなら今のうちですね。");
                            }
                            else
                            {
                                string_ = LT("既に今の名前でファンがついています…改名するとファンが減ってしまうかもしれませんよ。");
                            }
                            AddKaiwa(string_, 15);
                        }
                        else if (StatusY == 4)
                        {
                            // The retire confirmation uses caption 250. The artist speaks the
                            // objection, which also depends on whether a song has been released.
                            YesNoX = 1; ModeFormBack = ModeForm; ModeCaption = 250;
				            string string_ = string.Empty;
				            if (ZyuminCDMax[ZyuminIndex] == 0) {
				              string_ = LT("CDデビューもしてないのに引退なんて…考え直して下さい!!");
				            }else{
				              string_ = LT("まだもうちょっと頑張れそうな気がするんですが…");
				            }
                            AddKaiwa(string_, 15, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                        }
                    }
                }
                return true;
            }
            // Mode 65 is the goods slot list, and StatusY cycles through the artist's ZyuminSlot
            // slots.
            if (ModeForm == 65)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = (short)(ZyuminSlot[ZyuminIndex] - 1);
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > ZyuminSlot[ZyuminIndex] - 1)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    ModeForm = 3;
                    LoadForm(ModeForm);
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
                    // While GoodsInfoFlag2 is set, an A press only clears it and returns false, so
                    // that press opens no picker.
                    if ( GoodsInfoFlag2==1 ){
                    	GoodsInfoFlag2=0;
                    	return false;
                    }
			        ItemStatusY = StatusY;
			        GoodsList();
			        // After GoodsList fills List, this finds where the good in the selected slot
			        // appears. An empty slot stops at 0; a good that is not found leaves index at
			        // List.Length.
			        int index = 0; for (index = 0; index < List.Length; index++)
			        {
				        if (ZyuminGoods[ZyuminIndex][StatusY]==-1) break;
				        if (List[index] == ZyuminGoods[ZyuminIndex][StatusY]) break;
			        }
			        // The picker shows six entries per column, so index 14 places the cursor at
			        // FormX 2, StatusY 2.
			        FormX = (short)(index / 6);
			        StatusY = (short)(index % 6);
                    ModeForm = 66;
                }
                return true;
            }

            // Mode 82 is live setup, a 4-row by 2-column grid. Row 0 opens song selection and rows
            // 1..3 toggle services.
            if (ModeForm == 82)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY = (short)((StatusY - 1 + 4) % 4);
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY = (short)((StatusY + 1) % 4);
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    StatusX = (short)((StatusX - 1 + 2) % 2);
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    StatusX = (short)((StatusX + 1) % 2);
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    ModeForm = 22;
                    StatusY = 0;
                    StatusX = 0;
                    LiveListSet();
                }
                if ( canvas_.CheckKeyPulse(Canvas.KEY_A) )
                {
                    // Rows 1..3 map to services 0..5; for example, StatusY 2 and StatusX 1 give
                    // 2*2+1-2 = 3. On row 0 the value is negative and is not used.
                    int index = StatusY * 2 + StatusX - 2;
                    if ( StatusY==0 )
                    {
                        ModeForm = 84;
                        ListMax = 0;
                        StatusX = 0;
                        // SelectMusic receives the name of the song chosen for this artist, and
                        // List is rebuilt with the released songs for screen 84.
                        SelectMusic(HumanIndex, HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]]);
                        for (int j = 0; j < HumanCDDay[HumanIndex].Length; j++)
                        {
                            if (HumanCDDay[HumanIndex][j] > 0)
                            {
                                List[ListMax++] = (short)j;
                            }
                        }
                    }
                    else{
                        // Only services whose ServiceEnabled entry is 0 can be switched, and each
                        // press flips ZyuminService between 0 and 1.
                        if ( ServiceEnabled[index] == 0 )
                        {
                            ZyuminService[ArtistIndex][index] = (byte)((ZyuminService[ArtistIndex][index] + 1) % 2);
                        }
                    }
                }
                return true;
            }

            if (ModeForm == 83)
            {
	            // FormUnload must be 1 and is cleared before StartLive, so one press starts the
	            // live only once.
	            if ( canvas_.CheckKeyPulse(Canvas.KEY_A) && FormUnload == 1 ){
		            FormUnload = 0;
                    StartLive();
		            serviceEffect = 0;
	            }
                return true;
            }
            if ( ModeForm == 84 )
            {
	            // The songs are laid out six per column. ListMax 13 gives (13+5)/6 = 3 columns,
	            // and ListMax 0 still gives 1 column, so the modulo below never divides by zero.
	            int listColumnMax = Mathf.Max(1, (ListMax + 5) / 6);
	            int liveSelectMax = 6;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY = (short)((StatusY - 1 + liveSelectMax) % liveSelectMax);
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY = (short)((StatusY + 1) % liveSelectMax);
                }
	            if ( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) )
	            {
		            FormX = (short)((FormX + 1) % listColumnMax);
	            }
	            if ( canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) )
	            {
                    FormX = (short)((FormX - 1 + listColumnMax) % listColumnMax);
	            }
	            if ( canvas_.CheckKeyPulse(Canvas.KEY_B) )
	            {
		            ModeForm = 82;
		            StatusY = 0; FormX = FormXBack;
	            }
	            if ( canvas_.CheckKeyPulse(Canvas.KEY_A) )
	            {
                    // A cell past the end of the list is rejected; for example, ListMax 8 with
                    // FormX 1 and StatusY 3 gives 9, which is not below 8.
                    if (FormX * liveSelectMax + StatusY >= ListMax)
                    {
                        return false;
                    }
		            SaveForm(ModeForm);
			        // The flat position StatusY + FormX*6 in List is stored as the artist's live
			        // song, and FormX goes back to its value saved in FormXBack.
			        ModeForm = 82; LiveSelectSong[ArtistIndex] = (short)(StatusY + FormX * 6);
                    FormX = FormXBack; StatusY = 0;
	            }
                return true;
            }
            // Mode 66 is the goods picker, with six rows per column and columns 0..(ListMax-1)/6.
            if (ModeForm == 66)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    FormX++;
                    // With ListMax 13 the last column is 2, so Right from column 2 wraps to 0.
                    if (FormX > (ListMax - 1) / 6)
                    {
                        FormX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    FormX--;
                    if (FormX < 0)
                    {
                        FormX = (short)((ListMax - 1) / 6);
                    }
                }
                int goodsIndexMax = 6;
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY = (short)((StatusY - 1 + goodsIndexMax) % goodsIndexMax);
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY = (short)((StatusY + 1) % goodsIndexMax);
                }
                if (canvas_.CheckKeyPulse(Canvas.Key.Option))
                {
                    // Option removes the good under the cursor from the first of this artist's
                    // slots that holds it, then ends the frame.
                    for (int j = 0; j < ZyuminSlot[ZyuminIndex]; j++)
                    {
                        if (ZyuminGoods[ZyuminIndex][j] == List[FormX * 6 + StatusY])
                        {
                            ZyuminGoods[ZyuminIndex][j] = -1;
                            return true;
                        }
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    ModeForm = 65;
                    StatusY = ItemStatusY;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
			        // A on a real entry records its flat position as GoodsIndex and opens goods
			        // detail 49, with StatusX 1 and GoodsInfoFlag 1.
			        if (StatusY + FormX*6 < ListMax ) {
				        GoodsIndex = (short)(StatusY + FormX*6);
			            SaveForm(ModeForm);
			            GotoForm(ModeForm = 49);
			            StatusX = 1; GoodsInfoFlag = 1;
			        }
                    return true;
                }
                return true;
            }
            if ( ModeForm == 67 )
            {
                if ( canvas_.CheckKeyPulse(Canvas.KEY_A) )
                {
                    // The level-up result accepts A only once FormTime reaches 90.
                    if ( FormTime >= 90 )
                    {
				        // GoodsUpVal_[0] and [1] are added to the level and profit of good index.
				        // A nonzero GoodsUpVal_[2] first passes through popularity screen 80,
				        // which returns to 49 through HenkaBackForm.
				        GoodsLevel[index] += GoodsUpVal_[0];
				        GoodsRieki[index]+= GoodsUpVal_[1];
				        if ( GoodsUpVal_[2] == 0 )
				        {
				        	LoadForm(ModeForm);
				        	ModeForm = 49;
				        }
				        else
				        {
				        	FormTime = 0;
				        	HenkaBackForm = 49;
				        	LoadForm(ModeForm);
				        	ModeForm = 80;
				        }
			            // From level 10 up, GoodsExp is set from nextExpTable_ at the new level;
			            // below 10 it is reset to 0.
			            if (GoodsLevel[index]>=10){
			            	GoodsExp[index]=nextExpTable_[GoodsLevel[index]];
			            }else{
			            	GoodsExp[index]=0;
			            }
			            frame_=0;
                    }
                    return true;
                }
                return true;
            }
            // Mode 68 confirms a goods level-up: StatusX 0 is yes, 1 is no, and Left/Right wrap
            // between them.
            if ( ModeForm == 68 )
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    StatusX++;
                    if (StatusX > 1)
                    {
                        StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 1;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                	ModeForm = 49;
                	LoadForm(ModeForm);
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
		            if (StatusX == 0)
		            {
			            // goodsLvUpCost is taken from Shikin before result screen 67 opens.
			            // Without enough funds a message appears and the mode stays at 68.
			            if (Shikin < goodsLvUpCost)
			            {
			            	AddKaiwa(LT("資金が足りません…"), ModeForm);
			            }
			            else
			            {
			            	Shikin -= goodsLvUpCost;
				            ModeForm = 67;
			            }
		            }
		            if (StatusX == 1)
		            {
			            ModeForm = 49;
		            }
			        // LoadForm runs for whichever mode was chosen, including 68 itself when funds
			        // were short.
			        LoadForm(ModeForm);
                    return true;
                }

                return true;
            }
            // Mode 85 confirms an artist level-up, and it returns to 77 on B or on choosing no.
            if ( ModeForm == 85 )
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    StatusX++;
                    if (StatusX > 1)
                    {
                        StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 1;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                	ModeForm = 77;
                	StatusX = 0;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
		            // The cost is LevelUp at the artist's parameter 8, paid from KaishaData. While
		            // lvupDialogFlag is set, the A press only clears the flag.
		            if (StatusX == 0 && lvupDialogFlag == 0)
		            {
			            if (KaishaData < LevelUp[ CallZyuminParaNow(ZyuminIndex, 8)])
			            {
			            	AddKaiwa(LT("レベルアップにはコンセプトポイントが足りません…"), ModeForm);
			            }
			            else
			            {
					        lvupSet();
			            }
		            }
		            lvupDialogFlag = 0;
		            if (StatusX == 1)
		            {
			            ModeForm = 77;
		            }
		            StatusX = 0;
                    return true;
                }

                return true;
            }
            if ( ModeForm == 80 )
            {
                if ( canvas_.CheckKeyPulse(Canvas.KEY_A) )
                {
		            // The good whose popularity changes is read from List at FormX*6+GoodsIndex.
		            int tmpGoodsNo = List[FormX*6+GoodsIndex];
		            if ( FormUnload==1 ){
		            		FormUnload=0;
		            	for ( int j=0; j<8; j++ ){
                            // The eight deltas map j to [j%4][j/4], so j=5 is [1][1]. Each delta
                            // is added once and then zeroed, so a repeat press cannot apply it
                            // twice.
                            GoodsNinki[tmpGoodsNo][j % 4][j / 4] += (short)NinkiHenka[j % 4][j / 4];
                            NinkiHenka[j % 4][j / 4] = 0;
 	                    }
	                  	ModeForm = HenkaBackForm;
 	                }
                }
                return true;
            }
            // Mode 4 is the song plan: row 0 theme, rows 1..2 writers, row 3 start.
            if ( ModeForm == 4 )
            {
                if ( canvas_.CheckKeyRepeat(Canvas.KEY_UP) )
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 3;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > 3)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    ModeForm = 3;
                    LoadForm(ModeForm);
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
                    if (StatusY == 0)
                    {
                        SaveForm(ModeForm);
                        ListMax = 0;
                        // The theme list holds themes with ThemaEnabled of at least 2 and a
                        // positive level. The cursor starts on the current theme; at position 8
                        // that is FormX 1, StatusY 2.
                        for (int j = 0; j < ThemaMax; j++)
                        {
                            if ((ThemaEnabled[j] >= 2 && ThemaLevel[j] > 0))
                            {
                                if (HumanNewCDThemaIndex[HumanIndex] == (short)j)
				                {
                                    StatusY = (short)(ListMax % 6);
				                    FormX = (byte)(ListMax / 6);
				                }
                                List[ListMax++] = (short)j;
                            }
                        }
                        if (ListMax == 0)
                        {
                            AddKaiwa(LT("新曲のテーマが何も浮かんでないんですよね…もうちょっとお待ちください…"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                        }
                        else
                        {
                            ModeForm = 46;
                        }
                    }
                    else if (StatusY >= 1 && StatusY <= 2)
                    {
                        SaveForm(ModeForm);
			            ListMax = 0;
			            // The writer candidates start with the singer, followed by every artist in
			            // state 3, 4 or 5. The calls array marks the singer so it is not listed
			            // twice.
			            int[] calls = new int[ZyuminMax];
						List[ListMax++] = ZyuminIndex;
						calls[ZyuminIndex] = 1;
                        for (int i = 0; i < ZyuminMax; i++)
                        {
                            if ((ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 4 || ZyuminEnabled[i] == 5) && calls[i]==0 )
                            {
                                List[ListMax++] = (short)i;
                                
                            }
                        }
                        // 現在の作詞作曲家を選択しておく
                        FormPageNow = (short)(StatusY - 1);
                        // StatusX is set to the position of the writer already in the slot being
                        // edited (slot 0 for row 1, slot 1 for row 2).
                        for (int j=0; j<ListMax; j++){
				            if ( HumanNewCDZyumin[HumanIndex][FormPageNow] == List[j] )
				            {
				                StatusX = (byte)j;
				                break;
				            }
                        }

			            StatusY = 0;
			            FormX = 0; FormY = 0;
				        ModeForm = 23;
				        if (HelpTalk[11] == 0)
				        {
				            HelpTalk[11] = 1;
				            AddKaiwa(LT("この画面では曲を制作する人を選びます。/本人に頼むとシンガーソングライターとして人気が出やすいかもしれません。/バンドメンバーに頼むと新曲のコンセプトを底上げして目指す道を極めやすくなります。"), ModeForm);
				        }

                    }
                    else if (StatusY == 3)
                    {
                        // Row 3 checks funds against CallNewCDHiyou first, and checks that a theme
                        // is chosen only after that.
                        if (Shikin < CallNewCDHiyou())
                        {
                            AddKaiwa(LT("資金が足りません…"), ModeForm);
                        }
                        else if (HumanNewCDThemaIndex[HumanIndex] == -1)
                        {
                            AddKaiwa(LT("歌のテーマを決めて下さい。"), ModeForm);
                        }
                        else
                        {
                            StatusX = 0;
                            StatusY = 0;
                            ModeForm = 5;
                            // ConceptPointMax keeps the concept points available now, and the
                            // value remaining is computed from it below.
                            ConceptPointMax = KaishaData;
                            // These are the target values for pre-filling: a first song aims at 3,
                            // 2 and 2 for concepts 0, 1 and 5, and later songs aim at the previous
                            // song's stored concept values.
                            int[] conceptAllUpConut = new int[8];
                            if (ZyuminCDMax[ZyuminIndex] == 0)
                            {
                                conceptAllUpConut[0] = 3;
                                conceptAllUpConut[1] = 2;
                                conceptAllUpConut[5] = 2;
                            }
                            else
                            {
                                for (int k = 0; k < 8; k++)
                                {
                                    conceptAllUpConut[k] = HumanNewCDConcept[HumanIndex][k];
                                }
                            }
                            for (int k = 0; k < 8; k++)
                            {
                                ConceptTuikaPoint[k] = 0;
                                ConceptPoint[k] = 0;
                            }
                            // Each writer slot not held by the singer adds that writer's
                            // ZyuminConceptMoto as a free bonus, capped at 10 per concept. A
                            // writer who fills both slots adds it twice.
                            for (int j = 0; j < 2; j++)
                            {
                                int zyuminIndex = HumanNewCDZyumin[HumanIndex][j];
                                if (ZyuminIndex == zyuminIndex)
                                {
                                    continue;
                                }
                                for (int k = 0; k < ConceptName.Length; k++)
                                {
                                    ConceptTuikaPoint[k] += ZyuminConceptMoto[zyuminIndex][k];
                                    if (ConceptTuikaPoint[k] > 10)
                                    {
                                         ConceptTuikaPoint[k] = 10;
                                    }
                                }
                            }
                            // Each pass gives one point to every concept still below its target
                            // while the budget lasts. For example, targets 3 and 2 with no bonus
                            // and budget 4 give 1,1 after pass one and 2,2 after pass two, and the
                            // budget is then used up.
                            int budget = KaishaData;
                            int l = 0;
                            while (l == 0)
                            {
                                int calls2 = 0;
                                for (int k = 0; k < 8; k++)
                                {
                                    if (ConceptTuikaPoint[k] + ConceptPoint[k] < conceptAllUpConut[k] && budget > 0)
                                    {
                                        calls2++;
                                        ConceptPoint[k]++;
                                        budget--;
                                    }
                                }
                                // The loop stops when the budget runs out or when a pass places
                                // nothing, so it ends even when every target is met early.
                                if (budget <= 0 || calls2 == 0)
                                {
                                    l = 1;
                                }
                            }
                            int spent = 0;
                            for (int k = 0; k < 8; k++)
                            {
                                spent += ConceptPoint[k];
                            }
                            for (int k = 0; k < 8; k++)
                            {
                                // A concept's points plus its bonus may not exceed 10; any surplus
                                // over 10 is removed from ConceptPoint.
                                if (ConceptTuikaPoint[k] + ConceptPoint[k] > 10)
                                {
                                    ConceptPoint[k] = 10 - ConceptTuikaPoint[k];
                                }
                            }
                            // The total is counted again after the clamp, so clamped points go
                            // back into the remaining pool.
                            spent = 0;
                            for (int k = 0; k < 8; k++)
                            {
                                spent += ConceptPoint[k];
                            }
                            // Remaining points are the snapshot minus what was placed. With
                            // ConceptPointMax 12 and 7 placed, ConceptPointNow is 12 - 7 = 5.
                            ConceptPointNow = ConceptPointMax - spent;
                            // The song cost is deducted on entering the concept screen as a hold,
                            // and it is returned on B or on confirm.
                            Shikin -= CallNewCDHiyou();
                            if (HelpTalk[16] == 0)
                            {
                                HelpTalk[16] = 1;
                                AddKaiwa(LT("次の画面では新曲へコンセプトを振り分けます。/新曲に割り振られたコンセプトポイントは消費されますが、|歌手側に蓄積されて目指す道がﾚﾍﾞﾙｱｯﾌﾟしていきます。"), ModeForm);
                            }
                        }
                    }
                }
                return true;
            }
            // Mode 5 is concept allocation: rows 0..7 are concepts and row 8 is confirm.
            if ( ModeForm == 5 )
            {
                if ( canvas_.CheckKeyRepeat(Canvas.KEY_UP) )
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 8;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > 8)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.Key.Option))
                {
                    CallSyogoHint();
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B))
                {
                    // B refunds the hold and returns to the plan screen with the cursor on the
                    // start row (3).
                    Shikin += CallNewCDHiyou();
                    StatusX = 0;
                    StatusY = 3;
                    ModeForm = 4;
                }
                if (StatusY <= 7)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        ZenkaiForm = -1; ModeFormZenkai = ZenkaiForm;
                        // Right adds a point only while the concept's total stays below 10 and
                        // points remain. Left can take back only the points the player placed,
                        // never the writer bonus.
                        if (ConceptTuikaPoint[StatusY] + ConceptPoint[StatusY] < 10 && ConceptPointNow > 0)
                        {
                            ConceptPointNow--;
                            ConceptPoint[StatusY]++;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        ZenkaiForm = -1; ModeFormZenkai = ZenkaiForm;
                        if (ConceptPoint[StatusY] > 0)
                        {
                            ConceptPoint[StatusY]--;
                            ConceptPointNow++;
                        }
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
                    // A on a concept row only jumps the cursor to the confirm row (8); A on row 8
                    // commits the song.
                    if (StatusY == 8)
                    {
                        // The unspent points become the new KaishaData. The hold is refunded and
                        // the cost goes to Calcu as a negative amount with 2.
                        KaishaData = ConceptPointNow;
                        Shikin += CallNewCDHiyou();
                        Calcu(-CallNewCDHiyou(), 2);
                        for (int j = 0; j < 8; j++)
                        {
                            // The stored concept value is points plus bonus, and the next song of
                            // this artist uses it as pre-fill targets.
                            HumanNewCDConcept[HumanIndex][j] = (short)(ConceptPoint[j] + ConceptTuikaPoint[j]);
                        }
                        // Shifts the theme history one place toward the end and then puts the
                        // current theme first. With length 4, [2]→[3], [1]→[2], [0]→[1]. The
                        // length of row 0 is used for every artist.
                        for (int j = 0; j < HumanNewCDZenkaiThema[0].Length - 1; j++)
                        {
                            HumanNewCDZenkaiThema[HumanIndex][HumanNewCDZenkaiThema[0].Length - j - 1] = (sbyte)HumanNewCDZenkaiThema[HumanIndex][HumanNewCDZenkaiThema[0].Length - j - 2];
                        }
                        HumanNewCDZenkaiThema[HumanIndex][0] = HumanNewCDThemaIndex[HumanIndex];
                        string string_ = string.Empty;
                        if (ZyuminCDMax[ZyuminIndex] == 0)
                        {
                            string_ = LT("デビュー曲のテーマは『<0>』ですね!!良い曲になるよう頑張ります。", ThemaName[HumanNewCDThemaIndex[HumanIndex]]);
                        }
                        else
                        {
                            // The theme name and the next song number are passed as a single
                            // tab-joined argument, filling <0> and <1>.
                            string_ = LT("『<0>』をテーマにして<1>曲目の制作を開始します!!", ThemaName[HumanNewCDThemaIndex[HumanIndex]] + "\t" + (ZyuminCDMax[ZyuminIndex] + 1));
                        }
                        AddKaiwa(string_, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                        KaiwaNextAction = 12;
                        // Production starts at time 1 with progress 0, and its length is 150% of
                        // TimeDayWidth; for example, 40 gives 60.
                        HumanNewCDTime[HumanIndex] = 1;
                        HumanNewCDNow[HumanIndex] = 0;
                        HumanNewCDMax[HumanIndex] = (short)(TimeDayWidth * 150 / 100);
                        // Expectation is 20 plus the number of songs released plus a random term
                        // from Rndm(5), then adjusted by theme fit and clamped to 20..80. With 3
                        // songs, a roll of 2 and fit 1, that is 20+3+2+15 = 40.
                        HumanNewCDKitai[HumanIndex] = (short)(20 + ZyuminCDMax[ZyuminIndex]);
                        HumanNewCDKitai[HumanIndex] += (short)Rndm(5);
                        int themeFit = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
                        if (themeFit == 1)
                        {
                            HumanNewCDKitai[HumanIndex] += 15;
                        }
                        else if (themeFit == 2)
                        {
                            HumanNewCDKitai[HumanIndex] -= 10;
                        }
                        else if (themeFit == 3)
                        {
	                        // For fit 3 two separate rolls are made, and the second roll runs only
	                        // when the first did not lower the value.
	                        if (Rndm(3) == 0) {
		                        HumanNewCDKitai[HumanIndex] -= 10;
	                        } else if(Rndm(3)==0) {
		                        HumanNewCDKitai[HumanIndex] += 10;
	                        }
                        }
                        if (HumanNewCDKitai[HumanIndex] <= 20)
                        {
                            HumanNewCDKitai[HumanIndex] = 20;
                        }
                        if (HumanNewCDKitai[HumanIndex] >= 80)
                        {
                            HumanNewCDKitai[HumanIndex] = 80;
                        }
                        // Counts how often this title has used the theme. The count wraps through
                        // % 99, so 98 plus one becomes 0.
                        KumiSyogoThemaKako[ZyuminSyogoIndex[HumanZyumin[HumanIndex]]][HumanNewCDThemaIndex[HumanIndex]]++;
                        KumiSyogoThemaKako[ZyuminSyogoIndex[HumanZyumin[HumanIndex]]][HumanNewCDThemaIndex[HumanIndex]] = (byte)(KumiSyogoThemaKako[ZyuminSyogoIndex[HumanZyumin[HumanIndex]]][HumanNewCDThemaIndex[HumanIndex]] % 99);
                        
                        for (int j = 0; j < 4; j++)
                        {
                            HumanNewCDPara[HumanIndex][j] = 0;
                        }
                        // A theme below level 10 is raised to 10. Otherwise, the points the player
                        // placed in each of up to three needed concepts add to ThemaHave, capped
                        // at ThemaNextLevel for tier level/10, but only while that tier is 4 or
                        // lower.
                        if (ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] < 10)
                        {
                            ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] = 10;
                        }
                        else
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if (ThemaNeedConceptIndex[HumanNewCDThemaIndex[HumanIndex]][j] >= 0 && ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10 <= 4)
                                {
                                    ThemaHave[HumanNewCDThemaIndex[HumanIndex]] += ConceptPoint[ThemaNeedConceptIndex[HumanNewCDThemaIndex[HumanIndex]][j]];
                                    if (ThemaHave[HumanNewCDThemaIndex[HumanIndex]] > ThemaNextLevel[ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10])
                                    {
                                        ThemaHave[HumanNewCDThemaIndex[HumanIndex]] = (short)ThemaNextLevel[ThemaLevel[HumanNewCDThemaIndex[HumanIndex]] / 10];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        StatusY = 8;
                    }
                }
                return true;
            }
            // Mode 6 is the system menu, with six rows and StatusY wrapping over 0..5.
            if ( ModeForm == 6 )
            {
		        if ( canvas_.CheckKeyRepeat(Canvas.KEY_UP) )
		        {
		            StatusY--;
		            if (StatusY < 0)
		            {
		                StatusY = 5;
		            }
		        }
		        if ( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) )
		        {
		            StatusY += 1;
		            if (StatusY > 5)
		            {
		                StatusY = 0;
		            }
		        }
	            // Soft label 11 opens GameDefines.URL_SITE in the browser on any frame of this
	            // screen.
	            if (apdat_.IsPushSoftLabel(11))
	            {
		            Canvas.OpenBrowser(GameDefines.URL_SITE);
	            }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    ModeForm = 0;
		            KeyPress = 0;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    MenuZenkaiY[5] = StatusY;
                    if (StatusY == 0)
                    {
				        // This row saves the same way as Option on the top menu, but without the
				        // trial-build check.
				        KirokuLoad = 1;
				        GameForm.HiScoreSave();
				        try {
			                apdat_.SaveGame();
			                LogD(LT("セーブ完了"));
			                ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						}
						catch (System.Exception e){
							AddKaiwa(LT("セーブに失敗しました…"), ModeForm);
							if (Config.PRINT){
								Log.Info(e);
							}
						}
                    }
                    else if (StatusY == 1)
                    {
                        StatusY = 0;
                        ModeForm = 9;
                    }
                    else if (StatusY == 2)
                    {
                        HelpX = 0;
                        ModeForm = 7;
                    }
                    else if (StatusY == 3)
                    {
		                // Trial builds only show a message. Otherwise high scores are saved, event
		                // image 0 is loaded, and high-score screen 91 opens.
		                if (Config.TRIAL_VERSION){
			                ModeMenu = 0;
			                AddKaiwa("ハイスコア機能は正式版でご利用いただけます!!", 0);
		                }else{
		                	GameForm.HiScoreSave();
                            imgEvent = apdat_.resEvent_.img[0];
            				ModeForm = 91;
            				StatusX = 0; StatusY = 0;
			            }
		            }
		            else if (StatusY == 4)
		            {
		                // This row asks through caption 150, and ModeFormBack 0 sends it back to
		                // the field afterward.
		                YesNoX = 1; ModeFormBack = 0; ModeForm = 15; ModeCaption = 150;
		            }
		            else if (StatusY == 5)
		            {
                    // Sharing passes a localized title and a fixed link to SocialConnector.Share.
                    LogD(LT("シェアボタン"));
                    SocialConnector.Share(LT("ハローカイロくん"), "http://www.game-site.example");
		            }
		            // The menu closes after every row, including rows that only show a message.
		            ModeMenu = 0;
                }
                return true;
            }
            // Mode 7 is the help pager: A or Right goes forward and Left goes back.
            if (ModeForm == 7)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyPulse(Canvas.KEY_A))
                {
                    HelpX++;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    HelpX--;
                }
                // HelpX ranges over 0..THelpString.Length inclusive. With length 5, going past 5
                // wraps to 0 and going below 0 wraps to 5.
                if (HelpX > THelpString.Length)
                {
                    HelpX = 0;
                }
                if (HelpX < 0)
                {
                    HelpX = THelpString.Length;
                }
                return true;
            }
            // Mode 8 is the info menu, with four rows wrapping over 0..3.
            if (ModeForm == 8)
            {
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 3;
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    StatusY += 1;
                    if (StatusY > 3)
                    {
                        StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    ModeForm = 0;
		            KeyPress = 0;
                }
                if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    MenuZenkaiY[3] = StatusY;
		            if (StatusY == 0)
		            {
			            // Counts the leading KaishaBestProject entries up to the first -1, at most
			            // 10.
			            BestListMax = 0;
			            for (int j = 0; j < 10; j++)
			            {
				            if (KaishaBestProject[j] == -1) break;
				            BestListMax++;
			            }
			            ModeForm = 13;
		            }
                    else if (StatusY == 1)
                    {
                        StatusX = 0; StatusY = 0; FormX = 0; FormY = 0;
			            ListMax = 0;
			            for (int i = 0; i < RecordMax; i++)
			            {
				            // A record label is listed if it is enabled at level 3 or more, if its
				            // star needs no more than KaishaStar, or if it has any awards.
				            if (RecordEnabled[i] >= 3 || RecordStar[i] <= KaishaStar || RecordZyusyoMax[i] > 0)
				            {
					            List[ListMax++] = (short)i;
				            }
			            }
                        ModeForm = 37;
		            }
                    else if (StatusY == 2)
                    {
			            // Builds two lists for screen 64: active artists (state 3, 4 or 5) and
			            // every artist seen (state 2 or more). Both keep only ZyuminSyurui 0 or 2.
			            ZyuminListMax = 0;
			            for (int i = 0; i < ZyuminMax; i++)
			            {
				            if (ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 4 || ZyuminEnabled[i] == 5)
				            {
					            if (ZyuminSyurui[i]==0 || ZyuminSyurui[i]==2)
					            {
						            ZyuminList[ZyuminListMax++] = (short)i;
					            }
				            }
			            }
			            ZyuminAllListMax = 0;
			            for (int i = 0; i < ZyuminMax; i++)
			            {
				            if (ZyuminEnabled[i] >= 2)
				            {
					            if (ZyuminSyurui[i]==0 || ZyuminSyurui[i]==2)
					            {
						            ZyuminAllList[ZyuminAllListMax++] = (short)i;
					            }
				            }
			            }
                        GotoForm(ModeForm = 64);
                    }
                    else if (StatusY == 3)
                    {
			            StatusX = 0; StatusY = 0; FormX = 0; FormY = 0;
                        ModeForm = 48;
                    }

		            ModeMenu = 0;
                }
                return true;
            }
        }
        // Reached when no menu or sub-screen is active, so no input is read.
        return true;
    }

    // Cost of the new song: its theme plus the lyricist's and the composer's fees.
    public static int CallNewCDHiyou()
    {
        // Sums the chosen theme's ThemaHiyou and IraiHiyou for each filled writer slot; slots at
        // -1 are skipped. A theme costing 300 with writer fees of 100 and 0 gives 400. The method
        // reads the shared HumanIndex and ZyuminIndex, so a refund matches the earlier charge only
        // while these and the plan stay unchanged.
        int cost = 0;
        if (HumanNewCDThemaIndex[HumanIndex] >= 0)
        {
            cost += ThemaHiyou[HumanNewCDThemaIndex[HumanIndex]];
        }
        for (int j = 0; j < 2; j++)
        {
            if (HumanNewCDZyumin[HumanIndex][j] >= 0)
            {
                cost += IraiHiyou(HumanNewCDZyumin[HumanIndex][j], ZyuminIndex);
            }
        }
        return cost;
    }
}
}
