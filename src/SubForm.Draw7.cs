/*
 * Draws one frame of whichever sub-screen ModeForm selects, including lesson renewal, news, trait
 * hand-over, trophy room, talent book, member selection, sales jobs, goal change, artist details,
 * rankings, hiring, live venue entry, goods and goods sales. _draw7 tests ModeForm against a fixed
 * set of codes and runs the block that matches. Each block reads the shared game arrays and the
 * cursor fields FormX, FormY, StatusX, StatusY, FormTime and KeyAnimeT, and registers touch
 * regions with GameView so that input handling matches what was drawn. Several blocks also write
 * state while drawing, such as scrollValue_ and select_, SyogoList, FormUnload, EventTextTime,
 * goods stock and order counts. Those values therefore advance as frames are drawn.
 * CallLessonKousin supplies the per-lesson fee that the lesson screen lists and totals.
 */
using System.Collections.Generic;
using bririlin.unity;
using bririlin.unity.surface;

namespace form {
	public partial class SubForm : MyFormBase {

		private void _draw7( bririlin.unity.ui.Graphics g) {

			// The current font is fetched once. Only the goods screen resizes it, and that screen
			// sets the size back after drawing its rows.
			bririlin.unity.ui.Font fd_ = g.GetFont();

			if(ModeForm == 34){
				int j,i,totalFee;

				// レッスン更新
				DrawWindow(g,220,176,11,LT("レッスン更新 最大<0>個",LessonKeiyakuMax));

				// The two fixed portraits come from stacked 16x29 cells of imgYorokobi. Artist
				// portraits then start in the third slot, which is why j starts at 2.
				g.DrawImage(imgYorokobi,26f,63f,0,0,16,29);
				g.DrawImage(imgYorokobi,45f,63f,0,29,16,29);
				j=2;
				// Only artist slots holding a human (index >= 0) get a portrait, so portraits pack
				// left with no gaps. For example, with humans in slots 0 and 2, they land at x=64
				// and x=83.
				for(i=0;i<ArtistMax;i++){
					if(ArtistHuman[i]>=0){
						DrawHuman(g,26+19*j,63,ZyuminGraph[ HumanZyumin[ArtistHuman[i] ]],3);
						j++;
					}
				}

				DrawBox(g,17,82,219,182);

				// This keeps scrollValue_ equal to the list top FormY and select_ equal to the
				// absolute selected index. For example, FormY=3 and StatusY=2 give select_=5. The
				// values are rewritten only when either one drifts, so the scroll touch below sees
				// the current position.
				if(StatusY!=select_-scrollValue_ || FormY!=scrollValue_){
					scrollValue_=FormY;
					select_=StatusY + scrollValue_;
				}
				// The scroll touch is built from ListMax with a window of 5 rows, matching the
				// five visible lines drawn below.
				GameView.AddTouch(g, 12, 220, 83, 3, 113, 262144,
				                  TouchOption.Create(ListMax, 5, 131072).Flag(4));

				g.SetColor(60, 100, 200);
				g.DrawString(LT("更新料"), 212, 67,4);

				g.SetColor(255, 179, 207);
				// The highlight bar follows the cursor row at 17 px per row. For StatusY=2 its top
				// is 103+34-13=124. The arrow beside it shifts by 1 px every 6 ticks.
				g.FillRect(24,103+17*StatusY-13, 189,14);
				g.DrawImage(imgMain, 212+KeyAnimeT/6%2,103+17*StatusY-10,  66,0,  16,10);

				// These two touch areas are the left and right arrows on the selected row, and
				// they move in step with the same KeyAnimeT wobble as the drawn arrow.
				GameView.AddTouch(g, 18, 111 - (KeyAnimeT / 6 % 2), 103 + 17 * StatusY - 10 + 4, apdat_.resCom_.seb[0], 3, 16,
				                  TouchOption.Create().Margin(0,9,-7,-7).Flag(4));

				GameView.AddTouch(g, 18, 159 + (KeyAnimeT / 6 % 2), 103 + 17 * StatusY - 10 + 4, apdat_.resCom_.seb[0], 1, 18,
				                  TouchOption.Create().Margin(9, 0, -7, -7).Flag(4));


				for(i=0; i<5; i++){
					// Rows past the end of the list are skipped entirely, so a short list leaves
					// blank lines and registers no touch for them.
					if((FormY+i)<ListMax){
						g.SetColor(30,30,30);
						if(En()) FontSize(g, 10);
						g.DrawString(LessonName[List[FormY+i]], 28,103+17*i-12);
						if(En()) BackFontSize(g);

						// The fee comes from CallLessonKousin, and it is the same value that is
						// added into the total further down.
						g.DrawString(LT("<0>万",Unit(CallLessonKousin(List[FormY+i]))), 212, 103+17*i-12,4);

						// The absolute row (scrollValue_+i) is OR-ed into the touch value, so the
						// handler can tell which entry was tapped even after scrolling.
						GameView.AddTouch(g, 11, 24, 103 + 17 * i - 13 - 1, 189, 16, 131072 | (scrollValue_ + i),
						                  TouchOption.Create().Margin(20, 20, 0, 0));

						// LessonKeiyaku equal to 1 marks a contracted lesson. Any other value is
						// drawn as stopped.
						if(LessonKeiyaku[List[FormY+i]]==1){
							g.SetColor(30,30,255);
							g.DrawString(LT("契約 "),155, 103+17*i-12,4);
						}
						else{
							g.SetColor(30,30,30);
							g.DrawString(LT("停止 "),155, 103+17*i-12,4);
						}
					}
				}

				for(i=0; i<6; i++){
					// レッスンの効果
					g.SetColor(60, 100, 200);
					// The six parameter labels fill a 3x2 grid, with column i/2 and row i%2. For
					// example, i=3 lands at x=68, y=201.
					g.DrawString(ParaName[i]+"",26+42*(i/2), 185+16*(i%2));
				}

				// The effect icons belong to the highlighted lesson, found via FormY+StatusY. They
				// are skipped when the cursor is past the end of the list.
				if(	(FormY+StatusY)<ListMax ){
					for(i=0; i<6; i++){
						// A positive change draws one icon cell and a negative change draws
						// another. Zero draws nothing.
						if(LessonParaUp[List[FormY+StatusY]][i]>0){
							g.DrawImage(imgNum,26+42*(i/2)+51 - 23,197+16*(i%2)-9,  92,65,  8,9);
						}
						else if(LessonParaUp[List[FormY+StatusY]][i]<0){
							g.DrawImage(imgNum,26+42*(i/2)+51 - 23,197+16*(i%2)-9,   92,45,  8,9);
						}
					}
				}
				g.SetColor(60, 100, 200);

				i=0;
				totalFee=0;
				// This walks every lesson, not just the visible ones, counting contracts in i and
				// summing their fees in totalFee. For example, three contracts with LessonHiyou
				// values of 5, 8 and 2 give i=3 and totalFee=150.
				for(j=0;j<LessonMax;j++){
					if(LessonKeiyaku[j]==1){
						i++;
						totalFee+=CallLessonKousin(j);
					}
				}

				// When more lessons are contracted than LessonKeiyakuMax allows, the count and fee
				// are replaced by a red warning.
				if(LessonKeiyakuMax<i) {
					g.SetColor(255,30,30);
					g.DrawString(LT("数がｵｰﾊﾞｰ"),214,185,4);
					g.DrawString(LT("してます"),211,201,4);
				}
				else {
					g.DrawString(LT("",i),216,185,4);
					g.SetColor(30,30,30);
					// The total turns red when it exceeds Shikin. A fee exactly equal to Shikin
					// stays dark.
					if(totalFee>Shikin) {
						g.SetColor(255,30,30);
					}
					g.DrawString(LT("<0>万円",Unit(totalFee)),216,201,4);
				}
			}


			/*
			 * ニュース
			*/
			if(ModeForm==35){
				// NewsType equal to 1 switches the title and header image to the fan-letter
				// variant. Every other value is drawn as news.
				if( NewsType[EventSuzi] != 1 ){
					DrawWindow(g, 192, 186, 11, LT("業界新聞 <0>/<1>", ( _page + 1 ) + "\t" + _pagesNum));
					g.DrawImage( imgInterface, 42f, 56f, 0, 176, 157, 20);
				} else {
					DrawWindow(g, 192, 186, 11, LT("ファンレター <0>/<1>", ( _page + 1 ) + "\t" + _pagesNum));
					g.DrawImage( imgInterface, 42f, 56f, 0, 196, 157, 20);
				}
				GameView.AddTouch(2);
				// The page arrows sway 0 to 2 px, one step every 4 ticks, and the touch areas
				// below use the same offset.
				g.DrawImage(imgMain,34-KeyAnimeT/4%3, 44, 20,0,  4,8);
				g.DrawImage(imgMain,202+KeyAnimeT/4%3, 44, 16,0,  4,8);
				GameView.AddTouch(g, 1, 34-KeyAnimeT/4%3, 47, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 202+KeyAnimeT/4%3, 47, apdat_.resCom_.seb[0], 1, 18);
				g.SetColor(60, 100, 200);
				NewsTitle_ = NewsTitle[EventSuzi];
				g.DrawString( NewsTitle_ , 120, 78, 2);

				DrawBox(g,31,94, 209,217);
				g.SetColor(0, 0, 60);

				// The text block is drawn with an offset that grows by 18*6 for each page, so
				// _page selects which slice of the laid-out text is shown.
				textLay_.Draw(g,41, 106, _page*18*6);
			}


			/*
			 * 路線引き継ぎ
			 * 
			*/
			if(ModeForm==36){
				int cnt1, i;
				DrawWindow(g,220,170, 11,LT("路線引き継ぎ"));
				DrawBox(g,17,85, 219,179);

				//  画像を切り抜いて表示
				g.SetClip( 25, 93, 46, 78);
				EventGChange( 4, 5 );
				// The picture appears once FormTime reaches 110, and it stays visible in the
				// second phase (FormX >= 1).
				if ((FormTime >= 110) || (FormX >= 1)) {
					g.DrawImage(imgEvent, (24 - (HumanDexX[0] - 40)), 93, 0, 0, 48, 78);
				}
				g.SetClip(0,0, 240,240);

				// 人物を描画
				for(i=0;i<2;i++){
					DrawHuman(g,HumanDexX[i],HumanDexY[i],ZyuminGraph[HumanDexZyumin[i]],HumanDexAnime[i],0,HumanDexSmile[i]);
				}

				if(FormX==0){
					// During ticks 110 to 139 of the first phase, a 4-frame effect loops, changing
					// frame every 4 ticks. For example, FormTime=125 gives cnt1=15 and frame 3.
					if(FormTime>=110 && FormTime<140){
						cnt1 = FormTime - 110;
						g.DrawImage(imgInterface,106,116,  141+24*((cnt1/4)%4),143,  24,PARA_TEXT_LIMIT_WIDTH);
					}
				}
				else if(FormX==1){
					// In the second phase the clip height grows one pixel per tick up to 80,
					// revealing the three message lines from the top down.
					cnt1=FormTime;
					if(cnt1>=80) {
						cnt1=80;
					}
					g.SetClip(0,98, 240,cnt1);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>さんが",ZyuminName[HumanDexZyumin[0]]),144,106,2);
					g.DrawString(LT("<0>さんの",ZyuminName[HumanDexZyumin[1]]),144,126,2);
					g.DrawString(LT("能力を引継ぎました!!"),144,146,2);
					g.SetClip(0,0, 240,240);
				}

				// The confirm marker is drawn only after the sequence has set FormUnload.
				if(FormUnload==1){
					g.SetColor(255, 179, 207);
					g.FillRect(100, 197, 40, 14);
					g.DrawImage(imgMain,138+KeyAnimeT/6%2,200,  66,0,  16,10);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("了解"), 120, 198, 2);
				}
				GameView.AddTouch(2);
			}


			/*
			 * 音楽賞
			*/
			if(ModeForm==37){
				int row;

				DrawWindow(g,220,170, 11,LT("トロフィー保管室 <0>/<1>", ( StatusX + 1 ) + "\t" + ListMax));
				DrawBox(g,17,85, 224,195);

				GameView.AddTouch(g, 1, 24-KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 216+KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 1, 18);


				g.SetColor(60, 100, 200);
				g.DrawString(LT("<0>音楽賞",RecordName[List[StatusX]]),120,70,2);

				int zl = 5;
				// Up to five winners are listed. A row whose RecordZyusyoDay is 0 or less is
				// treated as empty and skipped.
				for(row=0; row<zl; row++){
					if(	RecordZyusyoDay[List[StatusX]][row]>0){
						// The clip crops the figure to a 20x20 face box so that it does not
						// overlap the trophy and name.
						g.SetClip(28, 108+19*row-12-7, 20, 20);
						DrawHuman(g, 28, 108+19*row-12-7, ZyuminGraph[RecordZyusyoZyumin[List[StatusX]][row]], 3);
						g.SetClip(0,0,240,240);
						// Trophy sprites sit in a 6-wide sheet of 16 px cells. Index 8, for
						// example, is column 2, row 1, which is source (32,16).
						g.DrawImage(imgToro,50, 108+19*row-15,  0+16*(RecordToroGraph[List[StatusX]] % 6),0+16*(RecordToroGraph[List[StatusX]] / 6) ,  16,16);

						g.SetColor(30, 30, 30);
						g.DrawString(ZyuminName[RecordZyusyoZyumin[List[StatusX]][row]]+"",72, 108+19*row-12);

						g.SetColor(60, 100, 200);
						// The day value counts 4 per month and 48 per year. Day 100 reads as year
						// 100/48+1=3 and month 100/4%12+1=2.
						g.DrawString(LT("<0>年<1>月",(RecordZyusyoDay[List[StatusX]][row]/48 + 1)+"\t"+(RecordZyusyoDay[List[StatusX]][row]/4%12 + 1)), 214, 108+19*row-12,4);
					}
				}

				g.SetColor(60, 100, 200);
				// When there are no winners yet, the announcement month and week are derived from
				// OngakusyoDay in the same units, with week being day%4+1.
				if(RecordZyusyoMax[List[StatusX]]==0) {
					g.SetColor(60, 100, 200);
					g.DrawString(LT("発表は<0>月<1>週です",(OngakusyoDay/4%12 +1) + "\t" + (OngakusyoDay%4 +1)), 66,130);
					g.DrawString(LT("まだ受賞してません"), 120,198,2);
					g.DrawImage(imgMain,176,156,  205,156, 35,29);
				}
				else {
					g.DrawString(LT("<0>回受賞しています",RecordZyusyoMax[List[StatusX]]), 120, 198, 2);
				}
			}


			/*
			 * タレント図鑑
			 * 
			*/

			if(ModeForm==38){
				// The origin centres the 260 px-tall layout vertically. For example, a game height
				// of 272 gives an origin y of 6.
				g.SetOrigin(0, view_.GetGameHeight()/2 - 130 );
				int offsetY, i, x, y, j;

				// offsetY ends as 0 whichever page is active, so the layout below sits at its base
				// positions.
				offsetY=-16;
				if(FormPageNow==1) {
					offsetY=0;
				} else {
					offsetY=0;
				}

				DrawWindow(g,220,170, 11+offsetY,LT("タレント図鑑 <0>/<1>", (StatusX + 1) + "\t" + ZyuminListMax));

				// The book indexes residents through ZyuminList, so StatusX is a position in that
				// list and not a resident id.
				ZyuminIndex= ZyuminList[StatusX];

				//称号リストカウント
				SyogoListMax=0;
				// SyogoList is rebuilt every frame to hold only the titles whose SyogoEnabled is 2
				// or more. The later title pages read from this list.
				for(i=0;i<SyogoMax;i++){
					if(SyogoEnabled[i]>=2){
						SyogoList[SyogoListMax++]=i;
					}
				}

				GameView.AddTouch(g, 1, 30-KeyAnimeT/4%3, 66+offsetY-13+1, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 210+KeyAnimeT/4%3, 66+offsetY-13+1, apdat_.resCom_.seb[0], 1, 18);

				// Page 1 (the popularity view) draws its own header, so the name, age and status
				// badge are left out there.
				if(FormY!=1){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0> <1>歳",ZyuminName[ZyuminIndex]+"\t"+ZyuminAge[ZyuminIndex]), 28, 70+offsetY);

					x=190;
					y=70-12+12+offsetY;
					g.SetColor(255,255,255);
					g.FillRect(x-4,y-1, 32, 14);

					// Status codes 3, 4 and 5 get their own labels, and every other value falls
					// through to the last label.
					if(ZyuminEnabled[ZyuminIndex]==3){
						g.SetColor(30,30,255);
						g.DrawString(LT("現役"),x,y);
					}
					else  if(ZyuminEnabled[ZyuminIndex]==4){
						g.SetColor(255,30,30);
						g.DrawString(LT("ﾊﾞﾝﾄﾞ"),x,y);
					}
					else  if(ZyuminEnabled[ZyuminIndex]==5){
						g.SetColor(255,30,30);
						g.DrawString(LT("引退"),x,y);
					}
					else{
						g.SetColor(30,255,30);
						g.DrawString(LT("外部"),x,y);
					}
				}

				// 称号表示
				if(StatusY!=select_ - scrollValue_ || FormY!=scrollValue_){
					scrollValue_=FormY;
					select_=StatusY + scrollValue_;
				}

				// The scroll range is two fixed pages plus one page per six titles. For example,
				// 13 titles give 2+2+1=5 pages, and pages 2 to 4 show titles 0-5, 6-11 and 12.
				GameView.AddTouch(g, 12, 220, 86+offsetY, 3, 107, 262144, TouchOption.Create(2 + SyogoListMax/6+1, 1, 131072).Flag(4));


				// 画像
				if(FormY==0){
					DrawBox(g,17,85, 219,179);

					EventGChange( 4, 5 );
					g.DrawImage(imgEvent, 24,93+offsetY,  0,0,  48,78);

					// The pose cycles through WalkAnime, stepping every 6 ticks. Face 3 is chosen
					// for 2 of every 42 ticks, which produces a periodic blink.
					j=6+WalkAnime[(KeyAnimeT/6)%4];
					i=0;

					if(KeyAnimeT/2%21==0){
						i=3;
					}

					x=0;
					// Only residents with status 3 pass HumanFire through their human record.
					// Everyone else is drawn with 0.
					if(ZyuminEnabled[ZyuminIndex]==3){
						x=HumanFire[ZyuminHuman[ZyuminIndex] ];
					}

					DrawHuman(g,40,130+offsetY, ZyuminGraph[ ZyuminIndex ] ,  j,  x,  i);

					// 統計
					// 作曲累計
					g.SetColor(60, 100, 200);
					g.DrawString(LT("累計 <0>作",ZyuminCDMax[ZyuminIndex]),78,94+offsetY);
					// ライブ動員
					g.DrawString(LT("ﾗｲﾌﾞ動員"),78,110+offsetY);

					// CD
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>枚",Unit(ZyuminCDAllHanbai[ZyuminIndex])),212,94+offsetY,4);
					// 動員
					g.DrawString(LT("<0>人",Unit(ZyuminLiveAll[ZyuminIndex])),212,110+offsetY,4);

					// トロフィー受賞数から表示
					for(i=0; i<RecordMax; i++){
						// Trophies form a grid five wide, with cells 25 px apart and rows 22 px
						// apart. An unearned trophy shows a placeholder only when its RecordPoint
						// is below 12, and otherwise its cell stays empty.
						x=86+25*(i%5);
						y=130+22*(i/5)+offsetY;
						if(ZyuminToroRecord[ZyuminIndex][i]>0){
							g.DrawImage(imgToro,x,y, 0+16*(RecordToroGraph[i]%6),0+16*(RecordToroGraph[i]/6),  16,16);
						}
						else if(RecordPoint[i]<12){
							g.DrawImage(imgMain,x,y+1,  64,165,  16,16);
						}
					}

					// パラメーター
					for(i=0; i<6; i++){
						g.SetColor(60, 100, 200);
						g.DrawString(ParaName[i]+"",30+64*(i/2), 194+16*(i%2)-12);
						// The parameter values use the same 3x2 grid as the labels, placed 50 px
						// to the right of each label.
						DrawYen(g,30+64*(i/2)+50,194+16*(i%2)-10+offsetY, CallZyuminParaNow(ZyuminIndex,i),0,1);
					}
				}

				// 人気ポイント
				else if(FormY==1){
					DrawNinki(g,0,ZyuminIndex);
				}

				// 極めた道
				else{
					DrawBox(g,17,85+offsetY,219,195+offsetY);

					j=0;
					x=0;
					// j counts the enabled titles at level 6 or higher, and that count is shown as
					// the mastered total.
					for(i=0;i<SyogoMax;i++){
						if(SyogoEnabled[i]>=2){
							x++;
							if(ZyuminSyogoLevel[ZyuminIndex][i]>=6){
								j++;
							}
						}
					}
					g.SetColor(60, 100, 200);
					g.DrawString(LT("所属期間 <0>ヶ月",ZyuminSyozokuMonth[ZyuminIndex]),26,198+offsetY);

					// 極めた道
					g.DrawString(LT("極めた道"),190,198+offsetY,4);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("",j),214,198+offsetY,4);

					for(i=0;i<6;i++){
						// Title page FormY shows entries (FormY-2)*6 through +5 of SyogoList.
						// Slots past SyogoListMax are left blank.
						if(((FormY-2)*6+i)<SyogoListMax){
							g.SetColor(60, 100, 200);
							g.DrawString(SyogoName[SyogoList[(FormY-2)*6 + i ]][5],28, 106+16*i-12+offsetY);
							// Five empty star cells are drawn first, then filled cells are drawn
							// on top for each level below the resident's level. Level 3, for
							// example, fills stars 0 to 2.
							for(j=0;j<5;j++){
								g.DrawImage(imgMain,131+14*j,106+16*i-11-1+offsetY, 180,76,  11,12);
								if(j<ZyuminSyogoLevel[ZyuminIndex][ SyogoList[(FormY-2)*6 + i ] ]){
									g.DrawImage(imgMain,131+14*j,106+16*i-11-1+offsetY,  192,76,  11,12);
								}
							}
							// Above level 5, an extra mark is drawn over the fifth star position.
							if(ZyuminSyogoLevel[ZyuminIndex][ SyogoList[(FormY-2)*6 + i ] ]>5){
								DrawKiwami(g,131+14*4,106+16*i-11-1+offsetY);
							}
						}
					}
				}

				if(FormPageNow==1){
					ButtonDraw(g,81,222+offsetY,78,28,ButtonFlag);
					g.DrawString(LT("決定"),120,231+offsetY,2);
				}

				GameView.AddTouch(g,2,81,222+offsetY,78,22);
			}


			/*
			 * 参加メンバー選択
			 * 
			*/

			if(ModeForm==77){
				int offsetY, i, j, y, x, smile;

				// KaiwaFlag equal to 1 queues the max-level message once and then clears the flag,
				// so the message is not queued again on the next frame.
				if(KaiwaFlag==1){
					AddKaiwa(g,LT("おかげさまで私は既に上限Lvに達しています。他のメンバーをレベルアップしてあげて下さい。"),ModeForm, 1, 14,4,ZyuminName[ZyuminIndex],ZyuminGraph[ ZyuminIndex ]);
					KaiwaFlag=0;
				}

				offsetY=0;

				g.SetOrigin(0, view_.GetGameHeight()/2 - 125 );
				DrawWindow(g,220,170, 11+offsetY,LT("誰を参加させますか <0>/<1>", ( FormX + 1 ) + "\t" + ListMax));

				// Here the shown resident comes from List at FormX, whereas the talent book uses
				// ZyuminList at StatusX.
				ZyuminIndex= List[FormX];

				//称号リストカウント
				SyogoListMax=0;
				for(j=0;j<SyogoMax;j++){
					if(SyogoEnabled[j]>=2){
						SyogoList[SyogoListMax++]=j;
					}
				}
				// Page arrows are registered only when there are at least two candidates to switch
				// between.
				if(ListMax>=2){
					GameView.AddTouch(g, 1, 30-KeyAnimeT/4%3, 66+offsetY-13+1, apdat_.resCom_.seb[0], 3, 16);
					GameView.AddTouch(g, 1, 210+KeyAnimeT/4%3, 66+offsetY-13+1, apdat_.resCom_.seb[0], 1, 18);
				}

				if(FormY!=1){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0> <1>歳",ZyuminName[ZyuminIndex]+"\t"+ZyuminAge[ZyuminIndex]), 28, 70+offsetY);

					g.DrawImage(imgMain, 190, 70+offsetY+2, 73,84, 12, 10);
					// Only the last decimal digit of parameter 8 is drawn, using 10 px digit
					// cells. A value of 17 draws the digit 7 from x=70.
					g.DrawImage(imgNum, 206, 70+offsetY+1, 10 * (CallZyuminParaNow(ZyuminIndex, 8) % 10),0, 10, 11);
				}


				// 称号表示
				if(StatusY!=select_ - scrollValue_ || FormY!=scrollValue_){
					scrollValue_=FormY;
					select_=StatusY + scrollValue_;
				}
				GameView.AddTouch(g, 12, 220, 86+offsetY, 3, 107, 262144, TouchOption.Create(2 + SyogoListMax/6+1, 1, 131072).Flag(4));


				// 画像
				if(FormY==0){
					DrawBox(g,17,85+offsetY, 219,179+offsetY);

					EventGChange( 4, 5 );
					g.DrawImage(imgEvent, 24,93+offsetY,  0,0,  48,78);

					y=6+WalkAnime[(KeyAnimeT/6)%4];
					smile=0;

					if(KeyAnimeT/2%21==0){
						smile=3;
					}

					x=0;
					if(ZyuminEnabled[ZyuminIndex]==3){
						x=HumanFire[ZyuminHuman[ZyuminIndex] ];
					}
					DrawHuman(g,40,130+offsetY, ZyuminGraph[ ZyuminIndex ] ,  y,  x,  smile);

					// A speech bubble marks a resident that UnitCheck reports as already placed in
					// a unit.
					if (UnitCheck(ZyuminIndex) != -1) {
						DrawFuki2(g, 48, 106+offsetY, 72);
					}

					g.SetColor(60, 100, 200);
					g.DrawString(LT("累計 <0>作",ZyuminCDMax[ZyuminIndex]),78,94+offsetY);
					// ライブ動員
					g.DrawString(LT("ﾗｲﾌﾞ動員"),78,110+offsetY);

					// CD
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>枚",Unit(ZyuminCDAllHanbai[ZyuminIndex])),212,94+offsetY,4);
					// 動員
					g.DrawString(LT("<0>人",Unit(ZyuminLiveAll[ZyuminIndex])),212,110+offsetY,4);

					// トロフィー受賞数から表示
					for(i=0; i<RecordMax; i++){
						x=86+25*(i%5);
						y=130+22*(i/5)+offsetY;
						if(ZyuminToroRecord[ZyuminIndex][i]>0){
							g.DrawImage(imgToro,x,y, 0+16*(RecordToroGraph[i]%6),0+16*(RecordToroGraph[i]/6),  16,16);
						}
						else if(RecordPoint[i]<12){
							g.DrawImage(imgMain,x,y+1,  64,165,  16,16);
						}
					}

					// パラメーター
					for(i=0; i<6; i++){
						g.SetColor(60, 100, 200);
						g.DrawString(ParaName[i]+"",30+64*(i/2), 194+16*(i%2)-12+offsetY);
						DrawYen(g,30+64*(i/2)+50,194+16*(i%2)-10+offsetY, CallZyuminParaNow(ZyuminIndex,i),0,1);
					}
				}

				// 人気ポイント
				else if(FormY==1){
					DrawNinki(g,0,ZyuminIndex);
				}

				// 極めた道
				else{
					DrawBox(g,17,85+offsetY,219,195+offsetY);

					x=0;
					y=0;
					for(j=0;j<SyogoMax;j++){
						if(SyogoEnabled[j]>=2){
							y++;
							if(ZyuminSyogoLevel[ZyuminIndex][j]>=6){
								x++;
							}
						}
					}
					g.SetColor(60, 100, 200);
					g.DrawString(LT("所属期間 <0>ヶ月",ZyuminSyozokuMonth[ZyuminIndex]),26,198+offsetY);

					// 極めた道
					g.DrawString(LT("極めた道"),190,198+offsetY,4);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("",x),214,198+offsetY,4);

					for(j=0;j<6;j++){
						if(((FormY-2)*6+j)<SyogoListMax){
							g.SetColor(60, 100, 200);
							g.DrawString(SyogoName[SyogoList[(FormY-2)*6 + j ]][5],28, 106+16*j-12+offsetY);
							for(x=0;x<5;x++){
								g.DrawImage(imgMain,131+14*x,106+16*j-11-1+offsetY, 180,76,  11,12);
								if(x<ZyuminSyogoLevel[ZyuminIndex][ SyogoList[(FormY-2)*6 + j ] ]){
									g.DrawImage(imgMain,131+14*x,106+16*j-11-1+offsetY,  192,76,  11,12);
								}
							}
							if(ZyuminSyogoLevel[ZyuminIndex][ SyogoList[(FormY-2)*6 + j ] ]>5){
								DrawKiwami(g,131+14*4,106+16*j-11-1+offsetY);
							}
						}
					}
				}

				// StatusX picks which of the two buttons is highlighted, and ButtonFlag must also
				// be set for the highlight to show.
				ButtonDraw(g,30,222+offsetY,78,28,ButtonFlag && StatusX==0);
				ButtonDraw(g,135,222+offsetY,78,28,ButtonFlag && StatusX==1);

				g.DrawString(LT("Lvアップ"),69,231+offsetY,2);
				// The right button's label depends on where the resident sits. It reads decide
				// when the resident is in no unit, remove when the resident is already in the
				// current unit slot, and move when the resident is in some other unit.
				if(UnitCheck( ZyuminIndex ) == -1) {
					g.DrawString(LT("決定"),174,231+offsetY,2);
				}
				else if(UnitZyumin[ HumanIndex ][ UnitStatusX ] == ZyuminIndex) {
					g.DrawString(LT("外す"),174,231+offsetY,2);
				}
				else if(UnitCheck(ZyuminIndex) != -1) {
					g.DrawString(LT("移動"),174,231+offsetY,2);
				}

				/* ボタン */
				GameView.AddTouch(g, 2, 30, 222+offsetY, 75, 22 ,983040);
				GameView.AddTouch(g, 2, 135, 222+offsetY, 75, 22 ,983041);

			}



			/*
			 * 営業依頼
			 * 
			*/

			if(ModeForm==39){
				int smile, pose, row;

				// Jobs are shown six per page. The page count is (ListMax-1)/6+1, so ListMax=13
				// gives 3 pages.
				DrawWindow(g, 220, 170, 11, LT("営業依頼 <0>" , ( FormX + 1 ) + "/" + ( (ListMax-1) / 6 + 1)));

				if((ListMax-1)/6+1 >= 2) {
					GameView.AddTouch(g, 1, 24-KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 3, 16);
					GameView.AddTouch(g, 1, 216+KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 1, 18);
				}

				smile=0;

				if(FormTime/4%21==0){
					smile=3;
				}

				// The figure takes pose 25 when current energy is below the selected job's cost,
				// and pose 3 otherwise.
				if( HumanKiryokuNow[ HumanIndex ] < EigyoKiryoku[List[FormX*6+StatusY]] ){
					pose=25;
				}
				else{
					pose=3;
				}

				DrawHuman(g, PARA_TEXT_LIMIT_WIDTH, 66, ZyuminGraph[ZyuminIndex], pose , HumanFire[ HumanIndex ] ,  smile);

				DrawBox(g,17,85, 224,195);

				g.SetColor(60, 100, 200);
				if(En()) {
					g.DrawString(LT("気力"), 51, 70);
				}
				else {
					g.DrawString(LT("気力"), 64, 70);
				}

				g.SetColor(30, 30, 30);
				// Energy and job cost are both stored at ten times their shown value, which is why
				// each is divided by 10 before drawing.
				g.DrawString(HumanKiryokuNow[ HumanIndex ] / 10 +"", 94, 70);

				if(FormX*6+StatusY<ListMax){
					g.SetColor(255, 30, 30);
					g.DrawString("-" + EigyoKiryoku[ List[FormX*6+StatusY] ] / 10,112, 70);
				}

				g.SetColor(60, 100, 200);
				g.DrawString(LT("報酬"),200, 70,4);


				g.DrawString(LT("営業では報酬を受け取れます"), 120,198,2);

				g.SetColor(255, 179, 207);
				g.FillRect(24,106+16*StatusY-13, 190,14);
				g.DrawImage(imgMain,212+KeyAnimeT/6%2,106+16*StatusY-10,  66,0,  16,10);

				for(row=0; row<6; row++){
					if( (FormX*6+row)<ListMax){
						g.SetColor(30,30,30);
						g.DrawString(EigyoName[List[FormX*6+row]],28, 106+16*row-12);

						// A negative HumanEigyoMax hides the count column for that job.
						if( HumanEigyoMax[HumanIndex][ List[FormX*6+row] ] < 0 ) {

						}
						else {
							g.DrawString(LT("<0>件",HumanEigyoMax[HumanIndex][List[FormX*6+row]]), 130, 106+16*row-12);
						}
						g.DrawString(LT("<0>万円",Unit(EigyoHousyu[List[FormX*6+row]])),212, 106+16*row-12,4);

						GameView.AddTouch(g, 11, 24, 106+16*row - 13 - 1, 190, 16 ,131072 | (row),
						                  TouchOption.Create(16).Margin(20,20,0,0));
					}
					else{
						// Rows past the end of the list still get a plain, wider touch area with
						// no options.
						GameView.AddTouch(g, 11, 24, 106+16*row - 13 - 1, 232, 16 ,131072 | (row));
					}
				}
			}

			/*
			 * 目指す道を変更
			 * 
			*/
			if(ModeForm==40){
				// These tables give the star sprite's path. FormTime/2 indexes them and is capped
				// at the last index of moveX_, so the star settles once the animation ends.
				int[] moveX_ = new int[]{0, 2, 4, 6, 8, 10, 12, 14, 16, 18, 19, 20};
				int[] moveY_ = new int[]{0, 1, 2, 3, 5, 7, 9, 10, 12, 13, 14, 15, 15};
				int cnt_, xx_, yy_, kaoDt_, poseDt_;
				int syogo_ = ZyuminSyogoIndex[ZyuminIndex];

				DrawWindow(g,220,138,11,LT("目指す道を変更"));
				DrawBox(g,17,85, 224,179);

				cnt_ = FormTime/2;
				if(cnt_>=moveX_.Length){
					cnt_ = moveX_.Length-1;
				}
				g.DrawImage(imgMain,60-moveX_[cnt_],85+moveY_[cnt_],  192,76,  11,12);

				if(FormTime==PARA_TEXT_LIMIT_WIDTH){
					SoundPlay(1,0);
				}

				// The goal name blinks 4 ticks on and 4 off between ticks 31 and 39, then stays
				// visible from tick 40.
				if((FormTime/4%2==0 && FormTime>30 && FormTime<40) || FormTime>=40){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0>への道",SyogoName[syogo_][5]), 57,100);
				}

				if(FormTime>=48){
					// From tick 48 the clip height grows by 2 px per tick and stops at 64,
					// revealing the star row and level caption.
					cnt_=(FormTime-48)*2;
					if(cnt_>64){
						cnt_=64;
					}
					g.SetClip(0,134, 240,cnt_);
					xx_=61;
					yy_=134;
					for(cnt_=0;cnt_<5;cnt_++){
						g.DrawImage(imgMain,xx_+14*cnt_,yy_,  180,76,  11,12);
						if(cnt_<ZyuminSyogoLevel[ZyuminIndex][syogo_]){
							g.DrawImage(imgMain,xx_+14*cnt_,yy_,  192,76,  11,12);
						}
					}
					if(ZyuminSyogoLevel[ZyuminIndex][syogo_]>5){
						DrawKiwami(g,xx_+56,yy_);
					}
					g.SetColor(30, 30, 30);
					if(ZyuminSyogoLevel[ZyuminIndex][syogo_]<=5){
						// Up to level 5 the caption shows the level with the title for that level,
						// which is entry level-1. Level 3, for example, uses entry 2.
						g.DrawString(LT("Lv.<0>「<1>」",ZyuminSyogoLevel[ZyuminIndex][syogo_]+"\t"+SyogoName[syogo_][ZyuminSyogoLevel[ZyuminIndex][syogo_]-1]), xx_+40, yy_+29-12, 2);
					}
					else{
						g.DrawString(SyogoName[syogo_][ZyuminSyogoLevel[ZyuminIndex][syogo_]-1], xx_+36, yy_+29-12, 2);
					}
					g.SetClip(0,0, 240,240);
				}

				kaoDt_=0;
				if(KeyAnimeT/4%21==0){
					kaoDt_=3;
				}

				// The body pose changes over time: 9 before tick 76, 12 from 76 to 103, and 6 from
				// 104. At 104 and later a level of 6 or more also switches the face to 2.
				poseDt_=9;
				if(FormTime>=76 && FormTime<104){
					poseDt_=12;
				}
				else if(FormTime>=104){
					if(ZyuminSyogoLevel[ZyuminIndex][syogo_]>=6){
						kaoDt_=2;
					}
					poseDt_=6;
				}

				// From tick 80 a bubble appears, with a different style for mastered (above 5)
				// levels.
				if(FormTime>=80){
					if(ZyuminSyogoLevel[ZyuminIndex][syogo_]<=5){
						DrawFuki2(g,190,116,11);
					}
					else{
						DrawFuki2(g,190,116,12);
					}
				}

				DrawHuman(g,182,138,ZyuminGraph[ZyuminIndex],poseDt_,0,kaoDt_);

				// Reaching tick 100 sets FormUnload, which lets the screen be dismissed and starts
				// the blinking marker below.
				if(FormTime>=100){
					FormUnload=1;
					g.SetColor(255, 179, 207);
					g.FillRect(102,182, 36,14);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("了解"), 120,183,2);
				}
				GameView.AddTouch(2);

				if(FormUnload==1 && KeyAnimeT/6%2==0){
					g.DrawImage(imgMain,216,192,  60,0,  6,3);
				}
			}

			/*
			 * アーティスト詳細
			 * 
			*/
			if(ModeForm==41){
				int cnt_, idx_, tmp_, xx_, yy_;

				DrawWindow(g,220,170,11,LT("アーティスト詳細"));

				if(StatusY!=select_ - scrollValue_ || FormY!=scrollValue_){
					scrollValue_=FormY;
					select_=StatusY + scrollValue_;
				}
				// The detail view has three scroll pages, one each for FormY 0, 1 and 2.
				GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, TouchOption.Create(3, 1, 131072).Flag(4));

				DrawBox(g,17,85, 219,195);

				if(FormY==0){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0> <1>歳",ZyuminName[ZyuminIndex]+"\t"+ZyuminAge[ZyuminIndex]), 28, 70);

					g.SetColor(60, 100, 200);
					if(En()){
						g.DrawString(LT("在籍"),155,70,4);
					}
					else{
						g.DrawString(LT("在籍"),170,70,4);
					}
					g.DrawString(LT("<0>ヶ月",ZyuminSyozokuMonth[ZyuminIndex]),212,70,4);

					DrawBox(g,17,85, 219,195);

					g.SetColor(60, 100, 200);
					g.DrawString(LT("所属"),28,94);
					g.DrawString(LT("特別営業"),162,110,4);
					g.DrawString(LT("累計ﾗｲﾌﾞ動員"),28,126);
					if(En()) FontSize(g, 10);
					g.DrawString(LT("受賞ﾄﾛﾌｨｰ"),28,154);
					if(En()) BackFontSize(g);

					g.SetColor(30, 30, 30);
					if(HumanRecord[HumanIndex]>=0){
						g.DrawString(RecordName[HumanRecord[HumanIndex]],136,94,2);
					}
					else{
						g.DrawString(LT("なし"),136,94,2);
					}

					// 特別営業の数
					cnt_=0;
					// Only special jobs with a positive HumanEigyoNew entry are counted.
					for(idx_=0;idx_<EigyoMax;idx_++){
						if(HumanEigyoNew[HumanIndex][idx_]>0){
							cnt_++;
						}
					}
					g.DrawString(LT("",cnt_),210,110,4);

					g.SetColor(60, 100, 200);
					g.DrawString(LT("最高"),28,110);
					// Only ranks from 1 to 100 are shown as numbers. Any other value is drawn as
					// dashes.
					if(ZyuminTopRank[ZyuminIndex]>=1 && ZyuminTopRank[ZyuminIndex]<=100){
						g.SetColor(30, 30, 30);
						g.DrawString(LT("<0>位",ZyuminTopRank[ZyuminIndex]),94,110,4);
					}
					else{
						g.SetColor(30, 30, 30);
						g.DrawString(LT("--位"),94,110,4);
					}

					g.DrawString(LT("<0>人",Unit(ZyuminLiveAll[ZyuminIndex])),210,126,4);

					// トロフィー受賞数
					cnt_=0;
					for(idx_=0;idx_<RecordMax;idx_++){
						if(ZyuminToroRecord[ZyuminIndex][idx_]>0){
							cnt_++;
						}
					}
					g.DrawString(LT("",cnt_),82,170,4);

					for(idx_=0; idx_<RecordMax; idx_++){
						xx_=92+25*(idx_%5);
						yy_=148+22*(idx_/5);
						if(ZyuminToroRecord[ZyuminIndex][idx_]>0){
							g.DrawImage(imgToro,xx_,yy_, 0+16*(RecordToroGraph[idx_]%6),0+16*(RecordToroGraph[idx_]/6),  16,16);
						}
						else if(RecordPoint[idx_]<12){
							g.DrawImage(imgMain,xx_,yy_+1,  64,165,  16,16);
						}
					}
				}

				// 人気ポイント
				else if(FormY==1){
					DrawNinki(g,0,ZyuminIndex);
				}

				// CDの売上記録
				else if(FormY==2){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("CDの売上記録トップ6"),120,70,2);
					g.DrawString(LT("決定キーで過去作品を表示"),120,198,2);
					GameView.AddTouch(2);

					TListMax=0;
					// TList is filled with the indices of every CD that has a positive release
					// day.
					for(idx_=0;idx_<HumanCDDay[HumanIndex].Length;idx_++){
						if(HumanCDDay[HumanIndex][idx_]>0){
							TList[TListMax++]=(short)idx_;
						}
					}

					// 売上順に並べる
					for(idx_=0;idx_<TListMax;idx_++){
						for(cnt_=idx_;cnt_>0;cnt_--){
							if(HumanCDUriage[HumanIndex][TList[cnt_]] > HumanCDUriage[HumanIndex][TList[cnt_-1]]){
								tmp_=TList[cnt_-1];
								TList[cnt_-1]=TList[cnt_];
								TList[cnt_]=(short)tmp_;
							}
							else{
								break;
							}
						}
					}

					g.SetColor(30, 30, 30);
					if(TListMax==0){
						g.DrawString(LT("まだ発売していません"),120,94,2);
					}

					// Every sorted entry is visited, but only the top six are drawn.
					for(idx_=0;idx_<TListMax;idx_++){
						if(idx_<6){
							g.DrawString(HumanCDName[HumanIndex][TList[idx_]],26,106+16*idx_-12);
							g.DrawString(LT("<0>枚",Unit(HumanCDUriage[HumanIndex][TList[idx_]])),210,106+16*idx_-12,4);
						}
					}
				}

				else if(FormY==3){
					DrawBox(g,17,85, 219,195);
				}
			}

			/*
			 * セールスランキング
			 * 
			*/
			if(ModeForm==42){
				int idx_;

				if(StatusX==0){
					DrawWindow(g,220,202,11,LT("ｾｰﾙｽﾗﾝｷﾝｸﾞ(今週) <0>/2",StatusX+1));
				}
				else if(StatusX==1){
					DrawWindow(g,220,202,11,LT("ｾｰﾙｽﾗﾝｷﾝｸﾞ(歴代) <0>/2",StatusX+1));
				}

				DrawBox(g,17,115, 219,225);
				DrawScrollBarY(g,219,116,107,1,0,1);

				g.DrawImage(imgMain,30-KeyAnimeT/8%3,33,  20,0,  4,8);
				g.DrawImage(imgMain,206+KeyAnimeT/8%3,33,  16,0,  4,8);

				g.DrawImage(imgEvent,25,57,  0,0,  190,50);

				g.SetColor(60, 100, 200);
				for(idx_=0;idx_<6;idx_++){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0>位 タイトルの名前",idx_+1),28,136+16*idx_-12);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>枚",Unit(9999999)),212,136+16*idx_-12,4);
				}
			}

			/*
			 * 新人採用
			 * 
			*/
			if(ModeForm==43){
				int i, pose;

				DrawWindow(g,220,170, 11,LT("新人を採用 <0>/<1>", ( StatusX + 1) + "\t" + ZyuminListMax));

				ZyuminIndex= ZyuminList[StatusX];

				GameView.AddTouch(g, 1, 30-KeyAnimeT/4%3, 54, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 210+KeyAnimeT/4%3, 54, apdat_.resCom_.seb[0], 1, 18);

				DrawBox(g,17,85, 225,179);

				EventGChange( 4, 0 );
				g.DrawImage(imgEvent, 24,93,  0,0,  48,78);

				// The pose alternates between 3 and 30, switching every 12 ticks.
				pose= 3 + 27*((FormTime/12)%2);

				i=0;
				if(KeyAnimeT/2%21==0){
					i=3;
				}

				DrawHuman(g,40,130, ZyuminGraph[ZyuminIndex] , pose,0 ,i);

				g.SetColor(60, 100, 200);
				g.DrawString(ZyuminName[ZyuminIndex],60, 70);

				g.DrawString(LT("<0>歳",ZyuminAge[ZyuminIndex]),180, 70,4);

				g.SetColor(60, 100, 200);
				g.DrawString(LT("出身地"),90,96);
				g.SetColor(30, 30, 30);

				// In Japanese the hometown is drawn with anchor 4 at x=182. Other languages use
				// anchor 1 at x=122.
				if( Jp() ){
					g.DrawString(ZyuminFrom[ZyuminIndex],182, 96,4);
				}
				else{
					g.DrawString(ZyuminFrom[ZyuminIndex],122, 96,1);
				}

				bririlin.unity.ui.TextLayout.Draw(g, ZyuminMemo[ZyuminIndex],84, 118,126,32, bririlin.unity.ui.Graphics.GetColorOfRGB(30,30,30), 4, 18);

				//パラメーター表示
				for(i=0;i<6;i++){
					g.SetColor(60, 100, 200);
					g.DrawString(ParaName[i]+"",30+64*(i/2), 194+16*(i%2)-12);
					DrawYen(g,30+64*(i/2)+50,194+16*(i%2)-10, CallZyuminParaNow(ZyuminIndex,i),0,1);
				}

				g.SetColor(255, 179, 207);
				g.FillRect(102, 155, 86, 14);
				g.DrawImage(imgMain,183+KeyAnimeT/6%2,158,  66,0,  16,10);
				g.SetColor(30, 30, 30);
				g.DrawString(LT("採用する"), 144, 156,2);

				GameView.AddTouch(g, 3, 102, 155, 86, 14 ,131072, TouchOption.Create(16));

			}


			/*
			 * ライブ会場入り
			 * 
			*/
			if(ModeForm==44){
				int mCount;
				int ytmp;
				DrawWindow(g,218,170,11,LT("ライブ会場入り"));
				DrawBox(g,18, 70, 220, 209 );
				g.SetColor(30, 30, 30);

				g.DrawImage(imgEvent, 20,72,0,0,198,82);
				g.SetClip(20,72, 198,82);
				g.SetClip(0,0, 240,240);

				g.DrawImage(imgEvent, 20+38,69+72,0,82,160,13);

				// EventTextTime advances once per drawn frame. The clip height is three times that
				// value, capped at 49. The cap is reached on the 17th frame (51), and at that
				// point FormUnload is set.
				EventTextTime++;
				mCount=EventTextTime*3;

				if(mCount>=49){
					mCount=49;
					FormUnload=1;
				}
				g.SetColor(231, 248, 255);
				g.DrawString(LiveName[LiveIndex],120,78,2);
				g.SetClip(20+8,154,182,mCount);
				ytmp = 169;
				// When the third dialogue line is empty, the ticket line is pushed down by 8 px.
				if(KaiwaLine[KaiwaPage*3+2]==""){
					ytmp = 177;
				}
				g.SetColor(30, 30, 30);
				g.DrawString(LT("前売チケット枚数  124,240枚"),120,ytmp+1+8-12,2);
				g.SetClip(0,0, 240,240);

				if(FormUnload==1){
					if(KeyAnimeT/6%2==0){
						g.DrawImage(imgMain,202,197,  60,0,  6,3);
					}
				}
			}


			/*
			 * アーティストグッズ
			 * 
			*/
			if(ModeForm==45){
				// The help dialogue is shown only the first time, tracked by HelpTalk[13]. The
				// early return skips the rest of this frame, so the screen itself is drawn from
				// the next frame.
				if(HelpTalk[13]==0){
					HelpTalk[13]=1;
					AddKaiwa(g,LT("この画面ではグッズの販売数が確認できます。グッズは自動的に販売されて売上が手に入ります。/所属歌手の人気によって販売数はどんどん伸びていきますよ。/下に表示されているボタンを押せばその場で発注できます。"),ModeForm);
					return;
				}
				// KaiwaFlag values of ModeForm+100 and ModeForm+101 select the stock-limit message
				// and the funds message respectively. Both clear the flag and return, but the
				// plain ModeForm value continues on to draw the screen.
				if(KaiwaFlag==ModeForm+100){
					AddKaiwa(g,LT("在庫上限に達しています。|レベルアップすると持てる数が増えますので、まずは販売個数を増やしましょう!!"),ModeForm);
					KaiwaFlag=0;
					return;
				}
				if(KaiwaFlag==ModeForm+101){
					AddKaiwa(g,LT("資金が足りません…"),ModeForm);
					KaiwaFlag=0;
					return;
				}
				if(KaiwaFlag==ModeForm){
					AddKaiwa(g,LT("まだアーティストが1人もいないので、まず新人を募集をしましょう!!"),45);
					KaiwaFlag=0;
				}

				int ofsY_ = -16;
				// goods_ is the goods item under the cursor, found at page FormX, row StatusY. The
				// order section below uses it only after checking that it is within ListMax.
				int goods_ = List[FormX*6+StatusY];
				int row_;

				DrawWindow(g,220,182,11+ofsY_,LT("アーティストグッズ <0>/<1>", ( FormX + 1 ) + "\t" + ( (ListMax-1) / 6 + 1)));
				DrawBox(g,17,79+ofsY_, 224,201+ofsY_);

				if((ListMax-1)/6+1 >= 2) {
					GameView.AddTouch(g, 1, 24-KeyAnimeT/4%3, 47+ofsY_, apdat_.resCom_.seb[0], 3, 16);
					GameView.AddTouch(g, 1, 216+KeyAnimeT/4%3, 47+ofsY_, apdat_.resCom_.seb[0], 1, 18);
				}

				fd_.SetSize(11, true);
				g.SetFont(fd_);

				g.SetColor(60, 100, 200);
				if(En()) FontSize(g, 11);
				g.DrawString(LT("年間販売"),138,64+ofsY_,4);
				g.DrawString(LT("在庫"),168,64+ofsY_,4);
				g.DrawString(LT("年間売上"),220,64+ofsY_,4);
				if(En()) BackFontSize(g);

				g.SetColor(255, 179, 207);
				g.FillRect(44,90+18*StatusY-1+ofsY_, 174,14);
				g.DrawImage(imgMain,215+KeyAnimeT/6%2,88+18*StatusY+3+ofsY_,  66,0,  16,10);

				for(row_=0; row_<6; row_++){
					if((FormX*6+row_)<ListMax){
						int id_ = List[FormX*6+row_];

						g.DrawScaledImage(imgGoodsGraph, 26, 94+18*row_-2-5+ofsY_, 16, 16, 40*(GoodsGraph[id_] % 6), 40*(GoodsGraph[id_] / 6), 40, 40);

						// レベル表示
						g.PushMatrix(bririlin.unity.ui.Matrix.Scale(0.7f, 0.7f, 0f, 0f));
						int lx_ = 26;
						int ly_ = 95+18*row_+3+ofsY_;
						g.BeginLocalCoordination(ref lx_, ref ly_);
						g.DrawImage(apdat_.resOther_.img[15], lx_, ly_, 0, 0, 9, 7);
						apdat_.DrawNumImage(g, 23, GoodsLevel[id_], lx_+9, ly_, 0, 1);
						// The level-up mark blinks 10 frames on and 10 off, and only when
						// experience reaches the next level's threshold and the level is not 10.
						if(GoodsExp[id_]>=nextExpTable_[GoodsLevel[id_]] && FormTime%20<10 && GoodsLevel[id_]!=10){
							g.DrawImage(imgMax, lx_+10, ly_+1);
						}
						g.EndLocalCoordination();
						g.PopMatrix();

						g.SetColor(30, 30, 30);
						g.DrawString(GoodsName[id_], 48, 88+18*row_+2+ofsY_);

						// Status 2 goods have not been produced yet, so the label replaces the
						// sales, stock and revenue figures.
						if(GoodsEnabled[id_]==2){
							g.DrawString(LT("制作可能"),216,88+18*row_+2+ofsY_,4);
						}
						else{
							int jougen_ = GoodsJougen(id_);
							// Drawing also clamps the stored stock to the item's limit, so the
							// shown stock never exceeds it.
							if(GoodsZaiko[id_]>=jougen_){
								GoodsZaiko[id_]=jougen_;
							}
							g.DrawString(GoodsHanbai[id_][1]+"",138,88+18*row_+2+ofsY_,4);
							g.DrawString(GoodsZaiko[id_]+"",168,88+18*row_+2+ofsY_,4);
							g.DrawString(LT("<0>万",GoodsUriage[id_][1]),216,88+18*row_+2+ofsY_,4);
						}

						GameView.AddTouch(g, 11, 24, 88+18*row_+ofsY_, 192, 18, 131072 | row_,
						                  TouchOption.Create(16).Margin(20,18,0,0));
					}
					else{
						GameView.AddTouch(g, 11, 24, 88+18*row_+ofsY_, 232, 18, 131072 | row_);
					}
				}

				fd_.SetSize(0, true);
				g.SetFont(fd_);

				if((FormX*6+StatusY)<ListMax){
					// 発注数
					GoodsHatyu[goods_]=50;
					int jougen_ = GoodsJougen(goods_);
					if(GoodsZaiko[goods_]+GoodsHatyu[goods_]>=jougen_){
						GoodsHatyu[goods_]=jougen_-GoodsZaiko[goods_];
					}

					g.SetColor(60, 100, 200);
					g.DrawString(GoodsMemo[goods_],120,204+ofsY_,2);

					// Screens shorter than 272 px raise the order button 4 px more than taller
					// ones.
					if(272>view_.GetGameHeight()){
						ofsY_=-10;
					}
					else{
						ofsY_=-6;
					}

					ButtonDraw(g,33,222+ofsY_,174,28,ButtonFlag);
					g.SetColor(60, 100, 200);
					if(GoodsHatyu[goods_]==0){
						g.DrawString(LT("在庫上限です"),120,230+ofsY_,2);
					}
					else{
						g.DrawString(LT("<0>万円で<1>個発注する",CallGoodsSeisan(goods_,GoodsHatyu[goods_])+"\t"+GoodsHatyu[goods_]),120,230+ofsY_,2);
					}
					GameView.AddTouch(g,2,53,222+ofsY_,135,22);
				}
			}


			/*
			 * グッズ販売
			 * 
			*/
			if(ModeForm==450){
				int i, offsetY;

				DrawWindow(g,220,170,11, LT("グッズ販売 <0>/2", FormX + 1 ));

				DrawBox(g,17,85, 219,195);

				GameView.AddTouch(g, 1, 24-KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 216+KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 1, 18);


				g.SetColor(60, 100, 200);

				if(FormX==0)	g.DrawString(LT("今月の総売上 <0>個",GoodsMatomeHanbai[FormX+1]), 24,70);
				else			g.DrawString(LT("今年総売上 <0>個",GoodsMatomeHanbai[FormX+1]), 24,70);

				g.SetColor(30, 30, 30);
				g.DrawString(LT("<0>万円",Unit(GoodsMatomeKingaku[FormX+1])),212,70,4);

				// The selected goods index is StatusY*6+StatusX on the 6-wide icon grid. StatusX=2
				// and StatusY=1, for example, give index 8.
				if(GoodsEnabled[StatusY*6+StatusX]>=2){
					g.DrawScaledImage(imgGoodsGraph, 23, 197, 16, 16, 40*(GoodsGraph[StatusY*6+StatusX] % 6),40*(GoodsGraph[StatusY*6+StatusX] / 6),40,40);
				}


				if(GoodsEnabled[StatusY*6+StatusX]==1){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("未制作のグッズです"), 120,198,2);
				}
				else if(GoodsEnabled[StatusY*6+StatusX]==2){
					g.SetColor(60, 100, 200);
					g.DrawString(LT("<0>を<2>万円で開発します", GoodsName[StatusY*6+StatusX]+"\t"+GoodsUriage[StatusY*6+StatusX][FormX]), 46,198);
				}
				else if(GoodsEnabled[StatusY*6+StatusX]==3 || GoodsEnabled[StatusY*6+StatusX]==4){

					g.SetColor(60, 100, 200);
					g.DrawString(GoodsName[StatusY*6+StatusX]+"", 46,198);

					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>万円",Unit( GoodsUriage[StatusY*6+StatusX][FormX] )),212,198,4);
				}

				// アイコン
				for(i=0;i<24;i++){
					offsetY=0;
					// The selected icon is lifted 2 px.
					if(i%6==StatusX && i/6==StatusY) {
						offsetY=-2;
					}
					if(GoodsEnabled[i]>=2){
						g.SetColor(216,216,255);
						g.FillRect(28+PARA_TEXT_LIMIT_WIDTH*(i%6),96+24*(i/6)+offsetY,  18,18);
						g.DrawImage(imgGoodsIcon,28+PARA_TEXT_LIMIT_WIDTH*(i%6),96+24*(i/6)+offsetY, 18*(i%6),18*(i/6),  18,18);
					}
					// A status 2 item shows a marker that blinks 20 frames on and 20 off.
					if(GoodsEnabled[i]==2 && FormTime/20%2==0){
						g.DrawImage(imgMain,28+PARA_TEXT_LIMIT_WIDTH*(i%6),96+24*(i/6)+1+11,  15,19,  18,8);
					}
					if(GoodsEnabled[i]>=3){
						DrawYen(g,28+PARA_TEXT_LIMIT_WIDTH*(i%6)+20,96+24*(i/6)+8+offsetY,GoodsHanbai[i][FormX],0,-1);

					}

					int anydt_ = 0;
					int bnydt_ = 0;
					// The first and last columns get wider touch margins on their outer side,
					// which makes the edge icons easier to hit.
					if(i%6==0) anydt_ = 14;
					if(i%6==5) bnydt_ = 10;
					GameView.AddTouch(g, 3, 28+PARA_TEXT_LIMIT_WIDTH*(i%6) + 6,96+24*(i/6),  18,18,  131072 | i,
					                  TouchOption.Create().Margin(7 + anydt_, 7 + bnydt_ ,6,6));

				}

				g.DrawImage(imgMain,28+PARA_TEXT_LIMIT_WIDTH*StatusX+18+KeyAnimeT/6%2,96+24*StatusY,  66,0,  16,10);
			}

			// ここまで
		}

		// A lesson's yearly renewal fee: ten of its sessions.
		public static int CallLessonKousin(int TLesson)
		{
			// The lesson screen calls this both for each listed fee and for the contracted total.
			return LessonHiyou[TLesson] * 10;
		}
	}
}
