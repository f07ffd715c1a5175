/*
 * Draws one frame of the game screen into g, choosing the scene from MainMode. Modes 0 and 1 draw
 * a sky and floor, a top bar with the calendar and funds, depth-sorted human objects with their
 * speech bubbles, a scrolling bottom strip of info entries, a value counter and a message stack.
 * Mode 3 draws a live concert stage with performers, audience and stalls, and mode 4 draws an
 * awards festival. Along the way it registers touch regions through GameView.AddTouch and changes
 * state such as message timers, ConceptAnime, ZaikogireTime and FormTime. It ends by storing
 * ModeForm and MainMode so the next call can tell whether the screen changed.
 */
using main;
using bririlin.unity.util;
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity;
using bririlin.unity.graph;
using surface;
using java.lang;

namespace form {
    public partial class GameForm : MyFormBase {
        public void _draw(Graphics g){
            bool saveInt13=AppData.GetInstance().sysSave_.ints[13]==1;
            // ButtonCount counts frames modulo 38, so it runs 0 to 37 and then wraps to 0.
            ButtonCount=(ButtonCount+1)%38;

            int viewW=(view_.GetGameWidth()*100)/60;
            int viewH=(view_.GetGameHeight()*100)/60;
            DisplayX=GetGameWidth();
            DisplayY=GetGameHeight();

            // Centers a 240x240 logical area in the game view; for a 300x400 view the origin
            // becomes (30, 80). Most drawing below is relative to this origin unless
            // SetOrigin(0,0) is set first.
            g.SetOrigin((view_.GetGameWidth()-240)/2, (view_.GetGameHeight()-240)/2);

            if(MainMode==3){
                //ライブ
            }
            else{
                // Outside the live scene a full-screen drag region is registered; mode 0 also gets
                // an object-tap region.
                GameView.AddTouch(g, (int)ViewTouch.SCREEN, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), 0, TouchOption.Drag(1, 1).Flag(2));
                if(MainMode==0){
                    // The region starts 200 px above the centered origin and is 223 px tall, so it
                    // ends at y 23, just below the 23 px top bar.
                    GameView.AddTouch(g, (int)ViewTouch.OBJECT, 0, -200, VIEW_W, 223, 22, TouchOption.Create(32));//オブジェクト
                }
            }

            Font fontP=g.GetFont();
            int i,j,k,tmp,tmpx,tmpy;
            string buf;//表示テキスト一時保存
            Graphics g2=g;
            int viewW2=VIEW_W;
            int viewH2=VIEW_H;
            int aniL=0;

            {
                // Notes are cleared when MainMode changed since the last frame, or when ModeForm
                // changed, unless the new ModeForm is 24. The previous values are stored at the
                // end of this method.
                if(!(MainModeZenkai==MainMode&&(ModeFormZenkai==ModeForm||ModeForm==24))){
                    for(i=0; i<OnpuEnabled.Length; i++){
                        OnpuEnabled[i]=0; 
                    }
                }
            }

            // kyu becomes 1 only when the top bar is drawn; the value counter near the end relies
            // on it in mode 0.
            int kyu=0;
            int gx0=g.GetOriginX();
            int gy0=g.GetOriginY();
            // Sky for modes up to 1, drawn in screen coordinates: the upper half of the view in
            // one color, the lower half in another, 240 px wide.
            if(MainMode<=1){
                g.SetOrigin(0,0);
                g.SetColor(119,231,247);
                g.FillRect(0,0,240,view_.GetGameHeight()/2);
                g.SetColor(14,199,225);
                g.FillRect(0,view_.GetGameHeight()/2,240,view_.GetGameHeight()/2);
                g.SetOrigin(gx0,gy0);

                // The floor is drawn relative to the centered origin, starting 60 px above it and
                // 360 px tall.
                g.DrawImage(imgFloor, 0,-60, 0,0, 240,120*3);
                g.SetOrigin(0,0);
                g.DrawImage(imgBar, 0,0,  0,0, 240,23);
                kyu=1;
                // The season icon is the GameSeason-th 18 px cell of the sheet row at y 33.
                g.DrawImage(imgMain, 1,2,  0+18*GameSeason,33, 18,18);
                g.SetColor(51,26,89);
                // TimeDay counts weeks: 48 per year and 4 per month. For TimeDay 53 this gives
                // year 53/48+1 = 2, month (53/4)%12+1 = 2 and week 53%4+1 = 2.
                buf=LT("<0>年 <1>月 <2>週", ((TimeDay/48)+1)+"\t"+((TimeDay/4%12)+1)+"\t"+((TimeDay%4)+1));
                aniL=0;
                // The year is drawn as 8 px digit glyphs. A hundreds digit, when present, sets
                // aniL to 4 so the following digits shift right by 4 px. The tens digit is drawn
                // only when it is nonzero.
                if((TimeDay/48+1)/100%10>0){
                    aniL=4;
                    g.DrawImage(imgNum, 16+aniL,5,  0+8*((TimeDay/48+1)/100%10),122, 8,12);
                }
                if((TimeDay/48+1)/10%10>0){
                    g.DrawImage(imgNum, 24+aniL,5,  0+8*((TimeDay/48+1)/10%10),122, 8,12);
                }
                g.DrawImage(imgNum, 32+aniL,5,  0+8*((TimeDay/48+1)%10),122, 8,12);
                // Glyphs at source x 80, 91 and 102 are the unit marks drawn after the year, month
                // and week numbers.
                g.DrawImage(imgNum, 44,9,  80,123, 11,11);
                aniL=0;
                // A two-digit month (10 to 12) draws its leading 1 and shifts the ones digit 4 px
                // right.
                if((TimeDay/4%12+1)/10>0){
                    aniL=4;
                    g.DrawImage(imgNum, 52+aniL,5,  0+8*((TimeDay/4%12+1)/10),122, 8,12);
                }
                g.DrawImage(imgNum, 59+aniL,5,  0+8*((TimeDay/4%12+1)%10),122, 8,12);
                g.DrawImage(imgNum, 71,9,  91,123, 11,11);
                g.DrawImage(imgNum, 84,5,  0+8*((TimeDay%4)+1),122, 8,12);
                g.DrawImage(imgNum, 94,9,  102,123, 11,11);
                // A 2x2 dot moves down as the hour advances: y = 6 + TimeHour/(TimeDayWidth/10).
                // With TimeDayWidth 100 and TimeHour 50 it sits at y 11.
                g.FillRect(107,6+TimeHour/(TimeDayWidth/10), 2,2);
                // Funds go through Unit before drawing, and the funds icon is placed just to the
                // right of x 214.
                buf=Unit(Shikin)+"";
                g.DrawString(buf, 214,6, 4);
                g.DrawImage(imgNum, 217,8,  73,134, 18,11);
            }
            g.SetOrigin(gx0,gy0);
            if(MainMode==0||MainMode==1){
                int tmp0=0;
                int tmpx0=0, tmpy0=0;

                // ObjecUpDown holds object indices in drawing order. ObjecRefresh resets it to
                // identity; otherwise the previous frame's order is kept as the starting point.
                g.ClearClip();
                if(ObjecRefresh!=0){
                    for(i=0; i<ObjecMax; i++){ ObjecUpDown[i]=(short)i; }
                    ObjecRefresh=0;
                }
                // An insertion sort by foot position ObjecY+ObjecSY, ascending, so lower objects
                // are drawn later and appear in front. It breaks at the first pair already in
                // order, so an almost-sorted list from the previous frame costs little. Equal keys
                // keep their relative order.
                for(i=1; i<ObjecMax; i++){
                    for(j=i; j>0; j--){
                        if(ObjecY[ObjecUpDown[j]]+ObjecSY[ObjecUpDown[j]]<ObjecY[ObjecUpDown[j-1]]+ObjecSY[ObjecUpDown[j-1]]){
                            tmp=ObjecUpDown[j-1];
                            ObjecUpDown[j-1]=ObjecUpDown[j];
                            ObjecUpDown[j]=(short)tmp;
                        } else {break;}
                    }
                }
                for(i=0; i<ObjecMax; i++){
                    // Only enabled, visible objects of ObjecSyurui 0 whose box overlaps the
                    // 240x240 area are drawn.
                    if(ObjecEnabled[ObjecUpDown[i]]==1&&ObjecVisible[ObjecUpDown[i]]==1&&ObjecX[ObjecUpDown[i]]+ObjecWX[ObjecUpDown[i]]>=0&&ObjecX[ObjecUpDown[i]]<240&&ObjecY[ObjecUpDown[i]]+ObjecWY[ObjecUpDown[i]]>=0&&ObjecY[ObjecUpDown[i]]<240&&ObjecSyurui[ObjecUpDown[i]]==0){
                        // ObjecHuman gives the human index; HumanZyumin maps it to the resident
                        // index used with ZyuminGraph.
                        tmpx=ObjecHuman[ObjecUpDown[i]];
                        tmpy=HumanZyumin[tmpx];
                        DrawHuman(g, ObjecX[ObjecUpDown[i]],ObjecY[ObjecUpDown[i]], ZyuminGraph[tmpy],HumanAnime[tmpx],HumanFire[tmpx]);
                        // A 10x16 pointer marker is drawn 17 px above the selected object while
                        // PointerTime runs.
                        if(PointerObjec==ObjecUpDown[i]&&PointerTime>0){
                            g.DrawImage(imgMain, ObjecX[ObjecUpDown[i]]+4,ObjecY[ObjecUpDown[i]]-17, 131,0, 10,16);
                        }

                        // Bubble modes: 0 shows a plain bubble by index, 2 shows a money amount
                        // with a bouncing animation, and 3 shows a rank bubble whose variant
                        // depends on the value and the language.
                        if(ObjecFukidasiTime[ObjecUpDown[i]]>0){
                            if(ObjecFukidasiMode[ObjecUpDown[i]]==0){
                                g.SetColor(30,30,30);
                                DrawFuki2(g, ObjecX[ObjecUpDown[i]]+8, ObjecY[ObjecUpDown[i]]-21, ObjecFukidasiIndex[ObjecUpDown[i]]);
                            } else if(ObjecFukidasiMode[ObjecUpDown[i]]==2){//金額付き
                                tmpx0=ObjecX[ObjecUpDown[i]]+8;
                                tmpy0=ObjecY[ObjecUpDown[i]]-16;
                                tmp0=30;
                                // bounce gives an upward offset per frame of the bubble timer. The
                                // icon, the sign and the digits read the timer at t, t-1 and t-2,
                                // so each layer lags one frame behind the previous one. Indexes
                                // are clamped to 15, and a negative index leaves the offset at 0.
                                // For t = 5 the offsets are 10, 9 and 8.
                                int[] bounce={2,4,6,8,9,10,10,9,8,7,6,5,4,3,3,3};
                                sbyte[] plus=new sbyte[3];
                                j=ObjecFukidasiTime[ObjecUpDown[i]];
                                if(j>=bounce.Length-1){j=bounce.Length-1;}
                                if(j>=0){ plus[0]=(sbyte)bounce[j]; }
                                j=ObjecFukidasiTime[ObjecUpDown[i]]-1;
                                if(j>=bounce.Length-1){j=bounce.Length-1;}
                                if(j>=0){ plus[1]=(sbyte)bounce[j]; }
                                j=ObjecFukidasiTime[ObjecUpDown[i]]-2;
                                if(j>=bounce.Length-1){j=bounce.Length-1;}
                                if(j>=0){ plus[2]=(sbyte)bounce[j]; }

                                // j is the total width used to center the bubble: 14 for the icon,
                                // plus 10 for the sign and 8 per character of the amount. For -250
                                // it is 14+10+4*8 = 56. An amount of 0 draws only the icon.
                                j=14;
                                if(ObjecFukidasiPlus[ObjecUpDown[i]]>=1||ObjecFukidasiPlus[ObjecUpDown[i]]<0){
                                    j+=10;
                                    buf=JInteger.ToString(ObjecFukidasiPlus[ObjecUpDown[i]]);
                                    j+=StringEx.Length(buf)*8;
                                    // Non-negative amounts use the sign glyph at source y 35;
                                    // negative ones use the glyph at y 45.
                                    if(ObjecFukidasiPlus[ObjecUpDown[i]]>=0){
                                        g.DrawImage(imgNum, tmpx0+15-j/2,tmpy0+5-plus[1],  92,35, 8,9);
                                    } else {
                                        g.DrawImage(imgNum, tmpx0+15-j/2,tmpy0+5-plus[1],  92,45, 8,9);
                                    }
                                    DrawYen(g, tmpx0+15+9-j/2, tmpy0+4-plus[2], ObjecFukidasiPlus[ObjecUpDown[i]], 0,0);
                                }
                                g.DrawImage(imgMain, tmpx0-j/2-2,tmpy0-plus[0],  80,68, 16,16);
                            } else if(ObjecFukidasiMode[ObjecUpDown[i]]==3){
                                j=ObjecFukidasiPlus[ObjecUpDown[i]];
                                // FukiRank is set from the bubble value before drawing. The value
                                // 101 selects bubble 64 with an extra imgFuki overlay; other
                                // values use bubble 63 through DrawFuki2_ for zh, zh-CN and ko,
                                // DrawFuki2 when En() holds, and DrawFuki2_ otherwise.
                                FukiRank=ObjecFukidasiPlus[ObjecUpDown[i]];
                                if(j==101){
                                    DrawFuki2(g, ObjecX[ObjecUpDown[i]]+8, ObjecY[ObjecUpDown[i]]-21, 64);
                                    g.DrawImage(imgFuki, ObjecX[ObjecUpDown[i]]+10,ObjecY[ObjecUpDown[i]]-17,  216,10, 19,10);
                                } else if(bririlin.unity.util.Language.GetLanguageCode()=="zh" || bririlin.unity.util.Language.GetLanguageCode()=="zh-CN" || bririlin.unity.util.Language.GetLanguageCode()=="ko"){
                                    DrawFuki2_(g, ObjecX[ObjecUpDown[i]]+8, ObjecY[ObjecUpDown[i]]-21, 63);
                                } else if(En()){
                                    DrawFuki2(g, ObjecX[ObjecUpDown[i]]+8, ObjecY[ObjecUpDown[i]]-21, 63);
                                } else {
                                    DrawFuki2_(g, ObjecX[ObjecUpDown[i]]+8, ObjecY[ObjecUpDown[i]]-21, 63);
                                }
                            }
                        }
                    }
                }
                g.ClearClip();

                tmp0=60;
                // The menu panel is stretched to 27*MenuTime[0]/3 px wide; MenuTime[0] = 3 gives
                // 27 px and 6 gives 54 px. It spans from y 23 down to 72 px above the bottom of
                // the view.
                if(ModeMenu!=0&&MainMode==0){
                    gx0=g.GetOriginX();
                    gy0=g.GetOriginY();
                    g.SetOrigin(0,0);
                    g.DrawScaledImage(imgInterface, 0,23, 27*(MenuTime[0])/3,view_.GetGameHeight()-23-41-8,  141,113,  27*(MenuTime[0])/3,30);
                    g.SetOrigin(gx0,gy0);
                }
            }

            if(MainMode==0||MainMode==1){
                gx0=g.GetOriginX();
                gy0=g.GetOriginY();
                // The origin is moved so the 240 box's bottom edge meets the view's bottom,
                // placing the status strip at y 191 to 240.
                g.SetOrigin(0,view_.GetGameHeight()-240);
                g.SetClip(1, 194, 238, 44);

                if(MainMode==0&&ModeForm==0){
                    // The status strip accepts touches only in mode 0 with no form open.
                    GameView.AddTouch(g, (int)ViewTouch.STATUS, 0, 191, 240, 49, 0, TouchOption.Drag(0, 10, 4));
                }

                if(InfoMax>0){
                    // InfoIndex is the entry currently in view. InfoTime drives the slide between
                    // entries, and cc maps its values 0 to 9 to a pixel offset; for example
                    // InfoTime 9 gives 38 px and 5 gives 2 px.
                    k=InfoIndex;
                    int SDD=(InfoTime);
                    int hosei=0;
                    if(SDD>0){
                        int[] cc={0,0,0,0,0, 2,6,14,24,38};
                        hosei=cc[SDD];
                    }
                    g.ClearClip();

                    // While the strip is first pressed (and not scroll-dragging), a pressed
                    // variant of the background is shown. arti means the current entry has a human
                    // with a HumanHanbai of 0 or more; reco means that human's HumanHanbai is
                    // negative. The last entry, or one without a human, clears both and shows the
                    // fully pressed strip.
                    if(MainMode==0&&touchPanel_.CheckFirstTouch((int)ViewTouch.STATUS)&&!bottomBarScrollMode_){
                        bool arti=true;
                        bool reco=true;
                        if(!(InfoIndex==InfoMax-1)&&ArtistHuman[InfoIndex]>=0){
                            arti=ArtistHuman[InfoIndex]>=0&&!(HumanHanbai[ArtistHuman[InfoIndex]]<0);
                            reco=ArtistHuman[InfoIndex]>=0&&HumanHanbai[ArtistHuman[InfoIndex]]<0;
                        } else {
                            arti=false;
                            reco=false;
                        }

                        // StatusXFlag 1 with arti highlights the right button area. StatusXFlag 0
                        // with arti, or 1 with reco, highlights the left half.
                        if(view_.StatusXFlag==1 && arti){
                            g.DrawImage(imgBar, 0,191, 0,24, 240,49);
                            g.DrawImage(imgBar, 149,195, 120,74, 80,35);
                        } else if((view_.StatusXFlag==0 && arti)||(view_.StatusXFlag==1 && reco)){
                            g.DrawImage(imgBar, 0,191, 0,24, 240,49);
                            g.DrawImage(imgBar, 0,191, 0,74, 120,49);
                        } else {
                            g.DrawImage(imgBar, 0,191, 0,74, 240,49);
                        }
                    } else {
                        g.DrawImage(imgBar, 0,191, 0,24, 240,49);
                    }

                    // ArtistBer runs for every entry except the last one.
                    for(i=0; i<InfoMax-1; i++){
                        ArtistBer(g,i);
                    }
                    DrawScrollBarY(g, 234,199, 34,1,  k,InfoMax);

                    g.DrawImage(imgMain, 233,195, 54,0, 6,3);
                    g.DrawImage(imgMain, 233,234, 60,0, 6,3);
                    // Entries are clipped to the inner strip so rows sliding in or out are cut at
                    // its edges.
                    g.SetClip(3, 193, 227, 46);

                    for(i=0; i<InfoMax; i++){
                        if(i>=0){
                            k=i;

                            //Left=3, Top=193, Right=Left+227, Bottom=Top+46
                            int ptr_y=0;//書き出し座標

                            // Each entry is 44 px tall and entry i sits at 197 + 44*(i -
                            // InfoIndex), so only the current one is inside the strip when at
                            // rest. While sliding, InfoKeyFlag 1 moves rows up by hosei and 3
                            // moves them down. With InfoIndex 2, i 3, InfoKeyFlag 1 and hosei 38,
                            // the row lands at 241-38 = 203. If InfoKeyFlag is neither 1 nor 3
                            // during a slide, ptr_y stays 0.
                            if(SDD==0){
                                ptr_y=197-InfoIndex*44+44*i;
                            } else if(InfoKeyFlag==1){
                                ptr_y=197-InfoIndex*44+44*i-hosei;
                            } else if(InfoKeyFlag==3){
                                ptr_y=197-InfoIndex*44+44*i+hosei;
                            }

                            fontP.SetSize(10);
                            g.SetFont(fontP);
                            // Mode 0 entries are one of three kinds: a talent (ArtistHuman is 0 or
                            // more), a scouting slot ready to start (ArtistBosyuNow is 0), or an
                            // audition in progress.
                            if(InfoMode[k]==0){//タレントモード
                                int zg=ArtistHuman[InfoList[k]];
                                int zyumin=-1;
                                if(zg>=0){
                                    zyumin=HumanZyumin[zg];
                                    tmpx=ptr_y;
                                    tmpy=23;
                                    if(ptr_y<=202){
                                        tmpy=23-(202-ptr_y);
                                        tmpx=ptr_y+23-tmpy;
                                    }
                                    if(ptr_y+23>238){
                                        tmpy=238-ptr_y;
                                    }
                                    if(tmpy>=1){
                                        tmp=3;
                                        if(HumanKiryokuNow[zg]<TiredAll){
                                            tmp=25;
                                        }
                                    }

                                    //称号表示
                                    g.SetColor(60,100,200);//水色
                                    fontP.SetSize(9);
                                    g.SetFont(fontP);
                                    // A title is drawn when the resident has a title index other
                                    // than -1. Its level is reduced by one when SyogoLvFlag is
                                    // set. Five rank slots are drawn, and slot j is filled while j
                                    // < level. The name is read at level-1, so the level here is
                                    // expected to be at least 1.
                                    if(ZyuminSyogoIndex[zyumin]!=-1){
                                        tmp=0;
                                        if(SyogoLvFlag[zg]==0){
                                            tmp=ZyuminSyogoLevel[zyumin][ZyuminSyogoIndex[zyumin]];
                                        } else {
                                            tmp=ZyuminSyogoLevel[zyumin][ZyuminSyogoIndex[zyumin]]-1;
                                        }

                                        //ランク
                                        int BBbb=3, rankY=10;
                                        tmpx=0;
                                        for(j=0; j<5; j++){
                                            // Each slot sets its own render mode and restores it
                                            // with PopRenderMode before the next slot.
                                            g.PushRenderMode(1, 255, 125);
                                            g.DrawImage(imgMain, 6+13*j+35-5,ptr_y+rankY,  180,76, 11,12);
                                            if(j<tmp){
                                                g.DrawImage(imgMain, 6+13*j+35-5,ptr_y+rankY,  192,76, 11,12);
                                            }
                                            
                                            // Levels above 5 also draw the DrawKiwami mark at x
                                            // 88.
                                            if(tmp>5){
                                                DrawKiwami(g, 88, ptr_y+rankY);
                                            }
                                            g.PopRenderMode();
                                        }
                                        g.DrawString(SyogoName[ZyuminSyogoIndex[zyumin]][tmp-1], 11,ptr_y+BBbb);
                                    }

                                    //ファン数	営業数
                                    tmp=0;
                                    // Fans are summed over 8 cells, ZyuminNinki[zyumin][j%4][j/4]:
                                    // four values of the middle index for each of two last-index
                                    // values. For example, j = 5 reads [1][1].
                                    for(j=0; j<8; j++){
                                        tmp+=ZyuminNinki[zyumin][j%4][j/4];
                                    }
                                    tmpx=0;
                                    // The second number counts the HumanEigyoMax slots that are
                                    // nonzero.
                                    for(j=0; j<EigyoMax; j++){
                                        if(HumanEigyoMax[zg][j]!=0){tmpx++;}
                                    }
                                    fontP.SetSize(10);
                                    g.SetFont(fontP);
                                    g.SetColor(60,100,200);//水色
                                    g.DrawString(LT("ファン"), 6,ptr_y+8+20);
                                    g.SetColor(30,30,30);//濃い灰色
                                    g.DrawString(Unit(tmp), 61,ptr_y+8+20, 4);
                                    g.SetColor(60,100,200);//水色
                                    g.DrawString(LT("営業"), 71,ptr_y+8+20);
                                    g.SetColor(30,30,30);//濃い灰色
                                    // The right-aligned count is placed at x 111 when En() holds
                                    // and at 106 otherwise.
                                    if(En()){
                                        g.DrawString(Unit(tmpx), 111,ptr_y+8+20, 4);
                                    }else{
                                        g.DrawString(Unit(tmpx), 106,ptr_y+8+20, 4);
                                    }

                                    // HumanNewCDTime 1 to 4 means a CD is in production, and the
                                    // expectation value and its bar are shown. Time 4 shows the
                                    // release-preparation label. Times 1 and 2 show a preparation
                                    // label named from CDMakeName[time-1], and 3 shows the
                                    // recording label; these three also draw a progress bar of
                                    // HumanNewCDNow out of HumanNewCDMax.
                                    if(HumanNewCDTime[zg]>0&&HumanNewCDTime[zg]<=4){
                                        g.SetColor(60,100,200);//水色
                                        g.DrawString(LT("期待"), 174,ptr_y+14-12);
                                        DrawYen(g, 220, ptr_y+4, HumanNewCDKitai[zg], 0, 1);
                                        DrawProcess(g, 174,ptr_y+13+3,45, HumanNewCDKitai[zg],100, 5);

                                        if(HumanNewCDTime[zg]==4){//準備リリース中
                                            g.DrawString(LT("ﾘﾘｰｽ準備"), 114,ptr_y+14-12);
                                        }else{//準備レコーディング中
                                            if(HumanNewCDTime[zg]<=2){
                                                g.DrawString(LT("<0>準備", CDMakeName[HumanNewCDTime[zg]-1]), 114,ptr_y+14-12);
                                            }else{
                                                g.DrawString(LT("ﾚｺｰﾃﾞｨﾝｸﾞ"), 114,ptr_y+14-12);//準備レコーディング中
                                            }
                                            DrawProcess(g, 114,ptr_y+13+3,48, HumanNewCDNow[zg],HumanNewCDMax[zg], 5);
                                        }
                                    }else if(zg>=0&&HumanHanbai[zg]>=0){
                                        if(HanbaiTime[HumanHanbai[zg]]==1){
                                            g.SetColor(30,30,30);
                                            g.DrawString(LT("来週は新曲発売"), 210,ptr_y+17-12+4, 4);
                                        } else if(HanbaiTime[HumanHanbai[zg]]>=2){//売上グラフ
                                            g.SetColor(192,192,192);
                                            g.FillRect(158,ptr_y+19+4, 61,1);
                                            g.FillRect(158,ptr_y+19+4-9, 61,1);
                                            g.FillRect(158,ptr_y+19+4-18, 61,1);
                                            g.FillRect(158,ptr_y+4+1, 1,18);
                                            g.FillRect(178,ptr_y+4+1, 1,18);
                                            g.FillRect(198,ptr_y+4+1, 1,18);
                                            g.FillRect(218,ptr_y+4+1, 1,18);

                                            // The bar scale is the week's best sales rounded up to
                                            // 5000, 10000 or 20000; above 20000 the maximum itself
                                            // is used. Bars are at most 20 px: height =
                                            // sales*20/scale, computed in long so the product does
                                            // not overflow. A best of 7000 gives scale 10000, and
                                            // a 7000 week draws 14 px.
                                            tmpy=0;
                                            for(j=0; j<HanbaiWeekly[0].Length; j++){
                                                if(tmpy<HanbaiWeekly[HumanHanbai[zg]][j]){tmpy=HanbaiWeekly[HumanHanbai[zg]][j];}
                                            }
                                            if(tmpy<=5000){tmpy=5000;}
                                            else if(tmpy<=10000){tmpy=10000;}
                                            else if(tmpy<=20000){tmpy=20000;}

                                            // Week j is drawn at x 214-6j, so week 0 is the
                                            // rightmost bar and older weeks extend left. Weeks
                                            // with no sales draw nothing.
                                            for(j=0; j<HanbaiWeekly[0].Length; j++){
                                                if(HanbaiWeekly[HumanHanbai[zg]][j]>0){
                                                    tmpx=(int)((long)HanbaiWeekly[HumanHanbai[zg]][j]*20/tmpy);
                                                    g.DrawImage(imgMain, 220-6*j-6, ptr_y+19+4-tmpx,  217,0, 5,tmpx);
                                                    g.DrawImage(imgMain, 220-6*j-6, ptr_y+19+4,  217,0, 5,1);
                                                }
                                            }
                                            // The blue chart line joins the positions of weeks j
                                            // and j-1 for j of 2 or more. y = top + rank*19/100,
                                            // so rank 1 is near the top and rank 100 near the
                                            // bottom.
                                            for(j=0; j<HanbaiWeekly[0].Length; j++){
                                                if(HanbaiChart[HumanHanbai[zg]][j]>0 && j>=2){
                                                    g.SetColor(0,0,255);
                                                    g.DrawLine(220-6*j+1-6, ptr_y+19+4-19+HanbaiChart[HumanHanbai[zg]][j]*19/100, 220-6*j+2+5-6, ptr_y+19+4-19+HanbaiChart[HumanHanbai[zg]][j-1]*19/100, 2);
                                                }
                                            }
                                            g.DrawImage(imgMain, 126,ptr_y+4, 15,10, 29,9);
                                            g.SetColor(30,30,30);
                                            // The current rank in HanbaiChart[...][1] reads 0 as
                                            // no rank ("--") and 101 as out of the chart.
                                            if(HanbaiChart[HumanHanbai[zg]][1]==0){
                                                g.DrawString("--", 141,ptr_y+10+4,2);
                                            }else if(HanbaiChart[HumanHanbai[zg]][1]==101){
                                                g.DrawString(LT("圏外"), 141,ptr_y+10+4,2);
                                            }else{
                                                g.DrawString(LT("<0>位", HanbaiChart[HumanHanbai[zg]][1]), 141,ptr_y+10+4,2);
                                            }
                                        }
                                    }else{
                                        // A talent with neither a CD in production nor a sales
                                        // record gets the lesson prompt instead.
                                        g.SetColor(60,100,200);//水色
                                        g.DrawString(LT("レッスンをして"), 130,ptr_y+3, 1);
                                        g.DrawString(LT("新曲を作ろう"), 224,ptr_y+15, 4);
                                    }
                                    g.SetColor(30,30,30);
                                    // The last line shows HumanCDUriage[zg][0] with the unit from
                                    // LT.
                                    g.DrawString(UNI(LT("枚"), HumanCDUriage[zg][0]), 224,ptr_y+8+20, 4);
                                } else if(ArtistBosyuNow[InfoList[k]]==0){//スカウトできる
                                    // The highlight bar and blinking arrow appear only in mode 0
                                    // with no form or menu open. The arrow moves by 1 px every 6
                                    // ticks of KeyAnimeT.
                                    if(MainMode==0&&ModeForm==0&&ModeMenu==0){
                                        g.SetColor(255,179,207);
                                        g.FillRect(60,ptr_y+20-13+4, 120,14);
                                        g.DrawImage(imgMain, 178+KeyAnimeT/6%2,ptr_y+20-10+4,  66,0, 16,10);
                                    }
                                    // InfoBosyuFlag is set for any entry in this state, whether or
                                    // not it is currently scrolled into view.
                                    InfoBosyuFlag=1;
                                    g.SetColor(30,30,30);
                                    g.DrawString(LT("新人を募集出来ます"), 120,ptr_y+21-12+4, 2);
                                }
                                else{
                                    //オーディション出場

                                    tmpx=ptr_y;
                                    // tmpy is the visible height of the 31 px area between y 200
                                    // and 238. ptr_y 197 gives 28, and ptr_y 241 gives -3, so the
                                    // progress figure below is skipped.
                                    tmpy=31;
                                    if(ptr_y <= 200){
                                        tmpy=31-(200-ptr_y);
                                        tmpx=ptr_y+31-tmpy;
                                    }
                                    if(ptr_y+31 > 238){
                                        tmpy=238-ptr_y;
                                    }

                                    // This clip is removed by PopClip after the walkers and the
                                    // progress figure are drawn.
                                    g.ClipRect(6,ptr_y,132,40, true);
                                    g.DrawImage(imgScout, 6,ptr_y);

                                    tmp0=InfoList[k];
                                    // Passers-by walk right from x -100 (direction 0) or left from
                                    // x 232 (direction 1) by ArtistBosyuMobTime px. Their frame is
                                    // 3 or 6 plus WalkAnime[anime/4%4], and each pair of walkers
                                    // sits 1 px lower than the previous pair.
                                    for(int mob=0; mob<ArtistBosyuMobMax[tmp0]; mob++){
                                        j=3+WalkAnime[ArtistBosyuMobAnime[tmp0][mob]/4%4];
                                        tmpx0=-100+ArtistBosyuMobTime[tmp0][mob]*1;
                                        if(ArtistBosyuMobDirec[tmp0][mob]==1){
                                            tmpx0=232-ArtistBosyuMobTime[tmp0][mob]*1;
                                            j=6+WalkAnime[ArtistBosyuMobAnime[tmp0][mob]/4%4];
                                        }
                                        tmpy0=ptr_y+13+mob/2;
                                        DrawHuman(g, tmpx0,tmpy0, ArtistBosyuMobGraph[tmp0][mob],j,0);
                                    }                                    
                                    if(tmpy>=1){
                                        // The figure moves 60 px across the audition: x = 14 +
                                        // Now*60/Max, so 30 of 120 gives 15. Its pose advances
                                        // every 20 ticks through 11 steps, each mapped to one of
                                        // five sprite columns, and it bobs 1 px every 8 ticks.
                                        tmp=(ArtistBosyuNow[tmp0]*60)/ArtistBosyuMax[tmp0];

                                        j=FormTime3 / 20%11;
                                        if(j==0||j==5||j==6){
                                            g.DrawImage(imgYorokobi, 14+tmp,ptr_y+18+FormTime3/8%2,  0,0, 17,30);
                                        }
                                        else if(j==1||j==2){
                                            g.DrawImage(imgYorokobi, 14+tmp,ptr_y+18+FormTime3/8%2,  160,0, 18,30);
                                        }
                                        else if(j==3||j==4){
                                            g.DrawImage(imgYorokobi, 14+tmp,ptr_y+18+FormTime3/8%2,  178,0, 18,30);
                                        }
                                        else if(j==7||j==8){
                                            g.DrawImage(imgYorokobi, 14+tmp,ptr_y+18+FormTime3/8%2,  196,0, 18,30);
                                        }
                                        else if(j==9||j==10){
                                            g.DrawImage(imgYorokobi, 14+tmp,ptr_y+18+FormTime3/8%2,  214,0, 18,30);
                                        }

                                    }
                                    g.PopClip();
                                    
                                    // The label tab sits 8 px above the entry. Its clip extends
                                    // past the strip and is then restored to the strip's clip.
                                    int labelY=ptr_y-8;
                                    g.SetClip(1, labelY, 238,19);
                                    g.DrawImage(imgInterface,0,labelY, 22,157, 119,19);
                                    g.SetColor(30,30,30);
                                    // BosyuSyurui 0 uses the scout wording; any other value uses
                                    // the in-progress wording.
                                    if(BosyuSyurui[ArtistBosyuIndex[tmp0]]==0){
                                        g.DrawString(LT("<0>でｽｶｳﾄ", BosyuName[ArtistBosyuIndex[tmp0]]), 59,labelY+5, 2);
                                    }else{
                                        g.DrawString(LT("<0>中", BosyuName[ArtistBosyuIndex[tmp0]]), 59,labelY+5, 2);
                                    }
                                    g.SetClip(1, 194, 238,44);

                                    g.SetColor(30,30,30);
                                    g.DrawString(LT("あと"), 160,ptr_y+21-12+6);
                                    // Days left = (Max-Now)/(TimeDayWidth/7)+1. With 140 left and
                                    // TimeDayWidth 70 that is 140/10+1 = 15. The +1 keeps it at 1
                                    // or more until the audition ends.
                                    g.DrawString(LT("<0>日", ((ArtistBosyuMax[tmp0]-ArtistBosyuNow[tmp0])/(TimeDayWidth/7)+1)), 220,ptr_y+21-12+6, 4);
                                    DrawProcess(g, 160, ptr_y+24+6, 58, ArtistBosyuNow[tmp0],ArtistBosyuMax[tmp0], 1);
                                }
                            }
                            // Goods entries show the yearly amount from GoodsMatomeKingaku[2], the
                            // monthly count from GoodsMatomeHanbai[1] and the yearly count from
                            // GoodsMatomeHanbai[2].
                            if(InfoMode[k]==1){//商品お知らせ
                                g.SetClip(1, 194, 238, 44);

                                tmp=4;
                                g.SetColor(60,100,200);//水色
                                g.DrawString(LT("グッズの販売"), 10, ptr_y+15-12+tmp);
                                g.DrawString(LT("売上額"), 120, ptr_y+15-12+tmp);
                                g.DrawString(LT("今年"), 120, ptr_y+15+16-12+tmp);
                                g.DrawString(LT("今月"), 10, ptr_y+15+16-12+tmp);
                                g.SetColor(30,30,30);//濃い灰色
                                g.DrawString(LT("<0>万円", Unit(GoodsMatomeKingaku[2])), 222,ptr_y+15-12+tmp, 4);
                                g.DrawString(LT("<0>個", GoodsMatomeHanbai[1]), 108,ptr_y+15+16-12+tmp, 4);
                                g.DrawString(LT("<0>個", GoodsMatomeHanbai[2]), 222,ptr_y+15+16-12+tmp, 4);
                            }

                            // The font size is reset after each entry; the next entry sets its own
                            // size again before drawing.
                            fontP.SetSize(0);
                            g.SetFont(fontP);
                        }
                    }
                }
                g.SetOrigin(gx0,gy0);
                g.ClearClip();
                
            }

            //ライブ
            if(MainMode==3){
                // The live scene first blacks out the whole view, then centers a 275 px tall
                // region vertically: gy0 = (H-275)/2, so a 400 px view gives 62. gx0 keeps the x
                // origin saved earlier.
                g.SetOrigin(0,0);
                g.SetColor(30,30,30);
                g.FillRect(0,0, 240,view_.GetGameHeight());

                gy0=(view_.GetGameHeight()-25-250)/2;
                g.SetOrigin(gx0,gy0);
                g.SetColor(0,0,0);
                g.FillRect(0,0, 240,240);
                j=25;
                g.DrawImage(imgEvent, 0,j, 0,75, 240,225);

                g.DrawImage(imgInterface, 0,0+j-25, 0,63, 240,25);
                // The center performer bobs 1 px every 5 ticks of FormTime2, and the overlay
                // beneath switches between two frames on the same beat.
                DrawHuman(g, 112,j-50+80-8-FormTime2/5%2, ZyuminGraph[BandZyumin[1]],3);
                g.DrawImage(imgMain, 98,j+30, 197,101+27*(FormTime2/5%2),  43,27);
                // swayX and swayY are 26-step paths advanced every 4 ticks. The left performer is
                // at 30+swayX and the right one is mirrored at 192-swayX. Every 15 ticks both
                // switch between pose 3 and pose 28 with matching overlays.
                int[] swayX={0,1,2,3,4,5,6,7,8,9,9,9,9,9,8,7,6,5,4,3,2,1,0,0,0,0};
                int[] swayY={0,0,0,0,0,1,1,1,1,1,1,2,2,2,2,2,2,2,1,1,1,1,1,0,0,0};
                i=30+swayX[FormTime2/4%swayX.Length];
                tmpy=55-swayY[FormTime2/4%swayX.Length];
                if(FormTime2/15%2==0){
                    DrawHuman(g, i,tmpy, ZyuminGraph[BandZyumin[0]],3);
                    g.DrawImage(imgMain, i-2,tmpy+16-1, 131,196,  23,10);
                }else{
                    DrawHuman(g, i,tmpy, ZyuminGraph[BandZyumin[0]],28);
                    g.DrawImage(imgMain, i-2,tmpy+16, 131,206,  23,10);
                }
                i=192-(swayX[FormTime2/4%swayX.Length]);
                tmpy=55-(swayY[FormTime2/4%swayX.Length]);
                if(FormTime2/15%2==0){
                    DrawHuman(g, i,tmpy, ZyuminGraph[BandZyumin[2]],3);
                    g.DrawImage(imgMain, i-2,tmpy+16-1, 131,216,  23,10);
                }else{
                    DrawHuman(g, i,tmpy, ZyuminGraph[BandZyumin[2]],28);
                    g.DrawImage(imgMain, i-2,tmpy+16, 131,226,  23,10);
                }
                j=25;
                // tmpx and tmpy carry the right performer's x and the stage offset 25 into
                // liveHumanDraw.
                tmpx=i;
                tmpy=j;
                g.SetClip(0, 25+j-25, 240,120);
                // When ZyuminService[ArtistIndex][4] is 0, a helicopter enters from FormTime3 85
                // along a Bezier curve from (-30,-20) through (120,50) to (200,-20). Up to
                // FormTime3 100, performer 0 is pinned under the pilot, and LiveHumanX_ is set
                // equal to LiveHumanX so no flip is triggered.
                if(ZyuminService[ArtistIndex][4]==0 && FormTime3>=85){
                    int[] tmp01;
                    tmp01 = new int[2];
                    Graph.Bezier(-30,-20, 120,50, 200,-20, 81*(FormTime3-85), tmp01);
                    PosX=tmp01[0]; PosY=tmp01[1];
                    g.DrawImage(imgPilot, PosX+50,PosY+6,  0,0, 13,20);
                    g.DrawScaledImage(imgHeli, PosX-20, PosY-5, 97.0f,48.0f,  0,0,65,32);
                    if(FormTime3<=100){
                        LiveHumanX[0]=PosX+52;
                        LiveHumanX_[0]=LiveHumanX[0];
                        LiveHumanY[0]=PosY;
                    }
                } 
                for(i=0; i<LiveHumanMax; i++){
                    // A performer is mirrored when Fall is 2 and they moved right since the last
                    // position. Flip mode is reset right after each draw.
                    if(Fall[i]==2&&LiveHumanX[i]>LiveHumanX_[i]){
                        g.SetFlipMode(1);
                    }
                    int LiHuFire=0;
                    // Only performer 0 gets the fire effect, taken from HumanFire of that
                    // performer's human.
                    if(HumanFire[ZyuminHuman[LiveHumanZyumin[0]]]!=0 && i==0){
                        LiHuFire=HumanFire[ZyuminHuman[LiveHumanZyumin[i]]];
                    }
                    DrawHuman(g, LiveHumanX[i],LiveHumanY[i]+0, ZyuminGraph[LiveHumanZyumin[i]],LiveHumanAnime[i],LiHuFire,0,0,LiveHumanJump[i]);
                    g.SetFlipMode(0);
                    int fukiIndex=LiveHumanFukiIndex[i];
                    if(fukiIndex>=0 && LiveHumanFukiTime[i]>0){
                        DrawFuki2(g, LiveHumanX[i]+8, LiveHumanY[i]-20, fukiIndex);
                    }
                }
                g.ClearClip();
                // tmp drives the curtain. Before LiveOpenTime it is 0 and the full 75 px is drawn.
                // After opening it is LiveOpenTime-FormTime, so the curtain shows 75+tmp px
                // starting at source y -tmp: LiveOpenTime 10 and FormTime 40 draw 45 px from y 30.
                // After LiveCloseTime it climbs back from -75 to 0. During an encore FormTime
                // gains 3 extra per frame up to the listed limits.
                tmp=0;
                if(LiveOpenTime<=FormTime){
                    tmp=-FormTime+LiveOpenTime;
                    if(EncoreFlag==1&&FormTime<=95){FormTime+=3;}
                }
                if(LiveCloseTime>0){
                    tmp=-75+(FormTime-LiveCloseTime);
                    if(tmp>0){tmp=0;}
                    if(EncoreFlag==1&&FormTime<=345){FormTime+=3;}
                }
                if(75+tmp>0){
                    g.DrawImage(imgEvent, 0,j, 0,0-tmp, 240,75+tmp);
                }
                // The audience is insertion-sorted by HumanDexY, ascending, so people further back
                // are drawn first.
                int[] audienceOrder = new int[HumanDexX.Length];
                for(i=0; i<HumanDexMax; i++){
                    audienceOrder[i]=i;
                }
                for(i=0; i<HumanDexMax; i++){
                    for(j=i; j>0; j--){
                        if(HumanDexY[audienceOrder[j]]<HumanDexY[audienceOrder[j-1]]){
                            tmp=audienceOrder[j-1];
                            audienceOrder[j-1]=audienceOrder[j];
                            audienceOrder[j]=(short)tmp;
                        } else {break;}
                    }
                }
                int[] signStallOrder=TupDown(HumanDexStallX.Length, HumanDexStallY, HumanDexStallMax);
                int[] goodsStallOrder=TupDown(HumanGoodsStallX.Length, HumanGoodsStallY, HumanGoodsStallMax);
                for(i=0; i<HumanDexMax; i++){
                    liveHumanDraw(g,i,tmpx,tmpy,j,audienceOrder,0);
                }
                // The stall keepers and stalls are drawn; the sign stall appears only when
                // ZyuminService[ArtistIndex][2] is 0.
                DrawHuman(g,210,188+10, ZyuminGraph[0], 6);
                g.DrawScaledImage(imgGoodsStall, 170,180, 70,55,  0,0,70,55);
                if(ZyuminService[ArtistIndex][2]==0){
                    DrawHuman(g,145,188+10, ZyuminGraph[0], 6);
                    g.DrawScaledImage(imgSignStall, 100,180, 70,55,  0,0,70,55);
                }

                k=0;
                // k is the y of the bottom info bar. It is 250 when at least 25 px remain below
                // the 275 px region, otherwise 225. A 400 px view with gy0 62 leaves 63 px, so k =
                // 250.
                if(view_.GetGameHeight()-(275+gy0)>=25){
                    k=250;
                } else {
                    k=225;
                }
                // LiveKurai 1 draws this image with blend mode 1 at alpha 128.
                if(LiveKurai[LiveIndex]==1){
                    g.PushBlendMode(1, 0,0,0, 128);
                    g.DrawImage(imgPaul, 0,210,  0,0, 62,15);
                    g.PopBlendMode();
                }else{
                    g.DrawImage(imgPaul, 0,210,  0,0, 62,15);
                }
                // Stall queues are clipped to the band from y 160 down to k+5.
                g.SetClip(0, 160, 240,k-155);
                liveHumanStallDraw(g,HumanDexStallMax,HumanDexStallX,HumanDexStallY,HumanDexStallAnime,HumanDexStallAlpha,HumanDexStallGraph,signStallOrder,0);
                liveHumanStallDraw(g,HumanGoodsStallMax,HumanGoodsStallX,HumanGoodsStallY,HumanGoodsStallAnime,HumanGoodsStallAlpha,HumanGoodsStallGraph,goodsStallOrder,1);
                g.SetColor(255,255,255);
                g.ClearClip();
                
                // The out-of-stock bubble shows while ZaikogireTime counts down once per frame.
                // The frame after it reaches 0, ZaikogireTiming is cleared.
                if(ZaikogireTiming==1&&ZaikogireTime>0){
                    DrawFuki2(g,204,165,73);
                    ZaikogireTime--;
                } else if(ZaikogireTiming==1 && ZaikogireTime<=0){
                    ZaikogireTiming=0;
                }

                g.SetOrigin(gx0,gy0);
                g.SetColor(0,0,0);
                g.FillRect(0,k+25,  240,view_.GetGameHeight()-k);
                g.DrawImage(imgInterface, 0,k,  0,88, 240,25);
                if(FormUnload==1){
                    g.SetColor(255,255,255); 
                    g.DrawString(LT("ライブが終了しました"), 120,k+30,2);
                }
                
                g.SetColor(255,255,255); 
                // When admissions reach capacity the sold-out text is shown; otherwise the label
                // and the admitted/capacity count. The bar below shows the same ratio.
                if(LiveInHumanMax>=LiveSyuyoMax[LiveIndex]){
                    soldout=LT("SOLD OUT");
                    g.DrawString(soldout+"!!", 193, k+7, 4);
                } else {
                    g.DrawString(LT("入場者"), 31, k+7);
                    g.DrawString(LT("<0> / <1>人", (Unit(LiveInHumanMax)+"\t"+Unit(LiveSyuyoMax[LiveIndex]))), 209, k+7, 4);
                }
                DrawProcess(g, 120,k+20,92, LiveInHumanMax,LiveSyuyoMax[LiveIndex], 2);

                g.SetOrigin(gx0,gy0);
                tmp=FormTime;
                if(tmp>LiveTimeMax){tmp=LiveTimeMax;}

                g.SetColor(255,255,255);
                g.DrawString(LT("<0>公演", LiveName[LiveIndex]), 120, 8,2);
                // LIVE_SKIP is registered on every live frame.
                GameView.AddTouch((int)ViewTouch.LIVE_SKIP, TouchOption.Create(1));
                // Sign positions are stored in tenths of a pixel. Sign 0 steps its 19 px frames
                // forward (0, 19, 38) and sign 1 steps backward (38, 19, 0).
                for(i=0; i<SignMem; i++){
                    if(SignEnabled[i]==0){continue;}
                    if(i==0){
                    g.DrawImage(imgSign, SignX[i]/10,SignY[i]/10,  (FormTime%3)*19,0, 19,15);
                    }
                    if(i==1){
                    g.DrawImage(imgSign, SignX[i]/10,SignY[i]/10,  -(FormTime%3)*19+38,0, 19,15);
                    }
                }
            }else
            //お祭り
            if(MainMode==4){
                // The festival scene blacks out the view and draws the stage and header 25 px
                // lower than the live scene.
                g.SetOrigin(0,0);
                g.SetColor(0,0,0);
                g.FillRect(0,0, 240,view_.GetGameHeight());
                g.SetOrigin(gx0,gy0);
                g.DrawImage(imgEvent, 0,50, 0,75, 240,225);
                g.DrawImage(imgInterface, 0,25, 0,63, 240,25);

                g.SetClip(0, 50, 240,140);
                // DexSpotMode 1 is a swinging spotlight: 68 px long until DexSpotTime 100, then 1
                // px shorter per tick down to 0. Its x is 104 plus sintbl scaled by 20/100; the
                // table index maps degrees onto 240 entries (2/3 per degree), with +90 as a phase
                // shift and +360 keeping the index positive. Mode 2 grows 5 px per tick up to 68
                // over the winner slot, with slots 32 px apart from x 56.
                if(DexSpotMode==1||DexSpotMode==2){
                    tmpx=0;
                    if(DexSpotMode==1){
                        if(DexSpotTime<=100){tmpy=68;
                        }else{
                            tmpy=68-(DexSpotTime-100);
                            if(tmpy<=0){tmpy=0;}
                        }
                        tmpx=104+(sintbl[(DexSpotDegree+90+360)*2/3%240]*20/100);
                    } else {
                        tmpy=DexSpotTime*5;
                        if(tmpy>68){tmpy=68;}
                        tmpx=60+DexZyusyoIndex*32-4;
                    }
                    // ModeNoAlpha 0 draws the beam translucent and then restores the normal render
                    // mode; otherwise it is drawn opaque.
                    if(ModeNoAlpha==0){
                        g.SetRenderMode(1,200, 255-200);
                        g.DrawImage(imgSpot, tmpx,50,  0,0, 26,tmpy);
                        g.SetRenderMode(0, 255, 0);
                    }else{
                        g.DrawImage(imgSpot, tmpx,50,  0,0, 26,tmpy);
                    }
                }
                for(i=0; i<LiveHumanMax; i++){
                    j=LiveHumanFukiIndex[i];
                    if(j>=0 && LiveHumanFukiTime[i]>0){
                        DrawFuki2(g, LiveHumanX[i]+8, LiveHumanY[i]-20, j);
                    }
                    // A LiveHumanY of 0 means the slot is not drawn. LiveHumanZisya 1 uses
                    // ZyuminGraph; other values use ZyusyoKouhoGraph.
                    if(LiveHumanY[i]!=0){
                        if(LiveHumanZisya[i]==1){
                            DrawHuman(g, LiveHumanX[i],LiveHumanY[i]+0, ZyuminGraph[LiveHumanZyumin[i]],LiveHumanAnime[i],0,LiveHumanSmile[i]);
                        }else{
                            DrawHuman(g, LiveHumanX[i],LiveHumanY[i]+0, ZyusyoKouhoGraph[LiveHumanZyumin[i]],LiveHumanAnime[i],0,LiveHumanSmile[i]);
                        }
                    }
                }
                // The trophy drops up to 36 px over the winner slot. Its sprite comes from a grid
                // 6 cells wide, so graph 8 reads column 2, row 1, at (32,16).
                if(DexToroTime>0){
                    tmpy=DexToroTime;
                    if(tmpy>=36){tmpy=36;}
                    g.DrawImage(imgToro, 60+DexZyusyoIndex*32+2,62+tmpy,  0+16*(RecordToroGraph[RecordIndex]%6),0+16*(RecordToroGraph[RecordIndex]/6),  16,16);
                }
                // The audience is sorted by HumanDexY the same way as in the live scene.
                int[] audienceOrder=new int[HumanDexX.Length];
                for(i=0; i<HumanDexMax; i++){
                    audienceOrder[i]=i;
                }
                for(i=0; i<HumanDexMax; i++){
                    for(j=i; j>0; j--){
                        if(HumanDexY[audienceOrder[j]]<HumanDexY[audienceOrder[j-1]]){
                            tmp=audienceOrder[j-1];
                            audienceOrder[j-1]=audienceOrder[j];
                            audienceOrder[j]=(short)tmp;
                        } else {break;}
                    }
                }
                for(i=0; i<HumanDexMax; i++){
                    // Positions are stored in tenths of a pixel. The -9/-30 offset places a 16x30
                    // sprite by its feet.
                    tmpx=HumanDexX[audienceOrder[i]]/10;
                    tmpy=HumanDexY[audienceOrder[i]]/10;
                    tmpx-=9; tmpy-=30;
                    // Anime values below 12 map to frame anime%3 + anime/6*3, so 0 to 5 give
                    // frames 0 to 2 and 6 to 11 give 3 to 5, in a 3-column sheet. Anime 7 gives
                    // frame 4 at (16,30). Values 12 and 13 use wider 22 px frames at x 48, with a
                    // 2 px or -1 px jitter.
                    if(HumanDexAnime[audienceOrder[i]]<12){
                        j=HumanDexAnime[audienceOrder[i]]%3+HumanDexAnime[audienceOrder[i]]/6*3;
                        g.DrawImage(imgLiveHuman[HumanDexGraph[audienceOrder[i]]], tmpx,tmpy,  (j%3)*16,(j/3)*30,  16,30);
                    }else if(HumanDexAnime[audienceOrder[i]]==12||HumanDexAnime[audienceOrder[i]]==13){
                        if(HumanDexAnime[audienceOrder[i]]%2==0){
                            tmpx+=2;
                        }else{
                            tmpx-=1;
                        }
                        g.DrawImage(imgLiveHuman[HumanDexGraph[audienceOrder[i]]], tmpx-3,tmpy,  48,(HumanDexAnime[audienceOrder[i]]%2)*30,  22,30);
                    }
                    j=HumanDexFukiIndex[audienceOrder[i]];
                    if(j>=0 && HumanDexFukiTime[audienceOrder[i]]>0){
                        DrawFuki2(g, tmpx+8, tmpy-20, j);
                    }
                }

                g.ClearClip();
                g.DrawImage(imgInterface, 0,190, 0,88, 240,25);

                g.SetColor(255,255,255);
                // DexIndex 0 shows no title. RecordPoint 10 or 11 uses the plain "第 n 回" format
                // and other values append the award suffix; n is the current year.
                if(DexIndex==0){
                }else if(RecordPoint[RecordIndex]==10||RecordPoint[RecordIndex]==11){
                    g.DrawString(LT("第 <0>回 <1>", (TimeDay/48+1)+"\t"+RecordName[RecordIndex]), 120,33, 2);
                }else{
                    g.DrawString(LT("第 <0>回 <1>音楽賞", (TimeDay/48+1)+"\t"+RecordName[RecordIndex]), 120,33, 2);
                }

                tmp=0;
                g.SetColor(255,255,255);
                // The memo text fades in with brightness 60+20*FormTime, capped at 255, so it is
                // fully white from FormTime 10.
                tmp=60+(FormTime*20);
                if(tmp>255){tmp=255;}
                g.SetColor(tmp,tmp,tmp);
                g.DrawString(HardHappyouMemo, 120,197, 2);
                if(DexIndex==1&&HardHappyouMode==10){
                } else if(FormTime>=7&&ModeForm==0&&((FormTime-7)/8)%2==0){
                    g.DrawImage(imgMain, 224,230,  60,4,   6,3);
                }

                GameView.AddTouch((int)ViewTouch.END_FESTIVAL);
            }
            
            // The value counter is drawn in mode 1, and in mode 0 only when the top bar was drawn
            // this frame.
            if(MainMode==0&&kyu==1 || MainMode==1){
                gx0=g.GetOriginX();
                gy0=g.GetOriginY();
                g.SetOrigin(0,0);
                g.DrawImage(imgMain, 196,24, 80,68, 16,16);
                
                // This 12-step table is the counter's bounce. ConceptAnime advances only while no
                // form is open and returns to 0 once it passes 12. ConceptAnime 4 lifts the
                // counter by 4 px.
                int[] audienceOrder={1,2,3,4,4,3,3,2,2,1,1,0};
                sbyte[] plus=new sbyte[3];
                if(ConceptAnime>0){
                    j=ConceptAnime;
                    if(j>=audienceOrder.Length-1){j=audienceOrder.Length-1;}
                    if(j>=0){ plus[0]=(sbyte)audienceOrder[j]; }
                    if(ModeForm==0){ConceptAnime++;}
                    if(ConceptAnime>audienceOrder.Length){ConceptAnime=0;}
                }

                //企業理念の時の数値表示
                tmp=KaishaData;
                // With ModeForm 5 the counter shows ConceptPointNow; otherwise it shows
                // KaishaData.
                if(ModeForm==5){
                    tmp=ConceptPointNow;
                }else{
                    tmp=KaishaData;//会社の価値
                }
                DrawYen(g, 237, 28-plus[0], tmp, 0,1);

                g.SetOrigin(gx0,gy0);
            }
            gx0=g.GetOriginX();
            gy0=g.GetOriginY();
            g.SetOrigin(0,0);
            // Messages are clipped below the 22 px top bar.
            g.SetClip(0, 22, 240,218);
            int BBpY=38;
            // Message slots form a queue that is animated only in mode 0. Slot 0 counts down every
            // frame, and the other slots count down only while above 18. When slot 0 reaches 0,
            // every slot shifts up by one, null texts become empty and the last slot is cleared.
            // The loop stops at the first slot with nothing to show, so later slots are neither
            // drawn nor ticked.
            for(i=0; i<MessageTime.Length; i++){//メッセージ欄
                if(MessageTime[i]>0 && MainMode==0){
                    if(i>0 && MessageTime[i]>18){
                        MessageTime[i]-=1;
                    } else {
                        if(i==0){
                            MessageTime[i]-=1;
                        }
                        if(i==0 && MessageTime[i]==0){
                            for(j=0; j<MessageTime.Length-1; j++){
                                if(MessageText[j+1]==null){MessageText[j+1]=string.Empty;}
                                MessageText[j]=MessageText[j+1];
                                MessageTime[j]=MessageTime[j+1];
                                MessageGraph[j]=MessageGraph[j+1];
                            }
                            MessageText[MessageTime.Length-1]=string.Empty;
                            
                            MessageTime[MessageTime.Length-1]=0;
                            MessageGraph[MessageTime.Length-1]=0;
                        }
                    }

                    // The sound plays once, on the first frame after a message is posted, when
                    // MessageTime is one below MessageMaxTime.
                    if(MessageMaxTime[i]-MessageTime[i]==1){
                        SoundPlay(1, 7);
                    }
                }

                if(MessageTime[i]>0&&(MessageMaxTime[i]-MessageTime[i])>0 && MainMode==0){
                    // As slot 0 drops below 18 ticks, BBpY moves up 1 px per frame, sliding the
                    // whole stack by one 18 px row; MessageTime 10 gives BBpY 30.
                    if(i==0 && MessageTime[i]<18){
                        BBpY=38-(18-MessageTime[i]);
                    }

                    // The panel width is 15 + text width + 20. A row whose top would fall above y
                    // 23 is shortened by the overlap and clipped from y 23.
                    tmpx=0;
                    tmpx=15;
                    tmpx+=fontP.StringWidth(MessageText[i])+8+12;
                    tmpy=19;
                    j=BBpY+18*i-14;
                    if(j<23){
                        tmpy=19-(23-j);
                        j=23;
                    }
                    g.SetClip(2,j, 240,tmpy);
                    
                    if(ModeNoAlpha==0){
                        g.SetColor(241,238,230);
                        g.SetRenderMode(1,210, 255-210);
                        j=tmpx;
                        // The panel is cut from imgInterface. Widths up to 139 px use one piece;
                        // longer panels are joined with a second piece from source x 24 starting
                        // at x 141, and a 1 px end cap closes the right edge.
                        if(j<=139){
                            g.DrawImage(imgInterface, 2,BBpY+18*i-14,  0,157, j,19);
                        }else{
                            g.DrawImage(imgInterface, 2,BBpY+18*i-14,  0,157, 139,19);
                            g.DrawImage(imgInterface, 141,BBpY+18*i-14,  24,157,  j-139,19);
                        }
                        g.DrawImage(imgInterface, 2+tmpx,BBpY+18*i-14,  0,157, 1,19);
                        g.SetRenderMode(0, 255, 0);
                    }else{
                        g.SetColor(255,255,255);
                        g.FillRect(2,BBpY+18*i-14, fontP.StringWidth(MessageText[i])+tmpx+8,17);
                    }
                    g.SetColor(30,30,30);
                    g.DrawString(MessageText[i], tmpx-6,BBpY+18*i+1-12+1,4);

                    // MessageGraph values 0 to 99 draw that human's graphic; any other value draws
                    // the default icon.
                    if(MessageGraph[i]>=0 && MessageGraph[i]<100){
                        DrawHuman(g, 6,BBpY+18*i-16, MessageGraph[i],3);
                    } else {
                        g.DrawImage(imgMain, 10,BBpY+18*i-12, 141,0, 6,14);
                    }
                } else {
                    break;
                }
                g.ClearClip();
            }
            g.SetOrigin(gx0,gy0);
            g.ClearClip();

            //ユニット音符
            for(i=0; i<OnpuEnabled.Length; i++){
                if(OnpuEnabled[i]==1){
                    // Note positions and jump offsets are in tenths of a pixel, and OnpuSyurui
                    // picks the 12 px glyph.
                    g.DrawImage(imgMain, OnpuX[i]/10,OnpuY[i]/10+OnpuJump[i]/10,  12*OnpuSyurui[i],115, 12,14);
                }
            }

            // These are compared at the start of the next frame to decide whether the notes are
            // cleared.
            ModeFormZenkai=ModeForm;
            MainModeZenkai=MainMode;
        }
    }
}
