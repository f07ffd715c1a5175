/*
 * Keeps the game's shared static state up to date and draws parts of the screen: goods sales
 * counters, artist slot counts, news text, fan letter popularity tables, karaoke and media income,
 * the bottom bar's artist tabs, and small font and image helpers. Nearly every member reads or
 * writes static arrays indexed by goods, artist slot, human or ZyuminIndex, so order matters.
 * KaraokeSet overwrites ZyuminIndex, and NewsTextSet and GoodsCombiSet then read it. FontSize and
 * BackFontSize must be called as a pair, because they share one saved size.
 */
using System;

using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
    public partial class MyFormBase : FormBase
    {
        /// <summary>
        /// Caps val at the stock on hand, so stock 3 with val 5 sells 3, leaves stock 0 and raises
        /// the sold-out flag. Mode 0 adds to live goods and live sales, mode 1 goes through Calcu
        /// and GoodsExp, and any other mode changes only the shared counters. The per-item and
        /// summary counters each get the same amount in all three period slots [0..2].
        /// </summary>
        public static void GoodsBuy(int index, int val, int mode){
            if (GoodsZaiko[index]<val) val=GoodsZaiko[index];
            if (mode==0){
                GoodsLive[index]+=val;
                LiveGoodsSales+=GoodsRieki[index]*val;
            }else if(mode==1){
                Calcu(GoodsRieki[index]*val,4);
                GoodsExp[index]+=val;
            }
            GoodsMonthHanbai_[index]+=val;
            GoodsHanbai[index][0]+=val;
            GoodsHanbai[index][1]+=val;
            GoodsHanbai[index][2]+=val;
            GoodsUriage[index][0]+=GoodsRieki[index]*val;
            GoodsUriage[index][1]+=GoodsRieki[index]*val;
            GoodsUriage[index][2]+=GoodsRieki[index]*val;
            GoodsMatomeHanbai[0]+=val;
            GoodsMatomeHanbai[1]+=val;
            GoodsMatomeHanbai[2]+=val;
            GoodsZaiko[index]-=val;
            // The sold-out flag is only ever set to 1 here, never cleared, so a later restock
            // leaves it raised.
            if (GoodsZaiko[index]<=0 && GoodsUrikireFlag[index]==0){
                GoodsUrikireFlag[index]=1;
            }
            GoodsMatomeKingaku[0]+=(GoodsRieki[index]*val);
            GoodsMatomeKingaku[1]+=(GoodsRieki[index]*val);
            GoodsMatomeKingaku[2]+=(GoodsRieki[index]*val);
        }

        public static void ServiceReset(){
            for(int i=0;i<ArtistMax;i++){
                for(int j=0;j<ZyuminService[ArtistIndex].Length;j++){
                    ZyuminService[i][j]=1;
                }
            }
        }

        /// <summary>
        /// Counts artist slots holding a human, where -1 marks an empty slot.
        /// </summary>
        public static int ArtistVal(){
            int val=0;
            for(int i=0;i<ArtistHuman.Length;i++){
                if (ArtistHuman[i] !=-1) val++;
            }
            return val;
        }

        public static int ArtistVal2(){
            int val=0;
            for(int i=0;i<ArtistHuman.Length;i++){
                if (ArtistHuman[i] !=-1) val++;
                if (ArtistHuman[0]==-1 && val==1) val=3;
            }
            return val;
        }

        /// <summary>
        /// Joins fields with tabs for the news text. It reads the static HumanIndex, ZyuminIndex
        /// and EventSuzi, so the caller must set those first. Unlisted event values return just
        /// OfficeName.
        /// </summary>
        public static string NewsTextSet(int eventVal){
            string str=string.Empty;
            switch(eventVal){
                default:
                    str=OfficeName;
                    break;
                case 1:
                    str=OfficeName+"\t"+ZyuminName[HumanZyumin[HumanIndex]]+"\t"+ThemaName[HumanNewCDThemaIndex[HumanIndex]]; 
                    break;
                case 5:
                    str=OfficeName+"\t"+newsGoods+"\t"+SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]+"\t"+ZyuminName[ZyuminIndex]; 
                    break;
                case 7:
                    str=NewsText[EventSuzi]; 
                    break;
                case 9:
                case 13:
                case 14:
                case 15:
                case 21:
                    str=OfficeName+"\t"+ZyuminName[ZyuminIndex];
                    break;
                case 16:
                case 17:
                case 18:
                case 19:
                case 24:
                    str=ZyuminName[ZyuminIndex];
                    break;
            }
            return str;
        }

        //私信影響値
        public static void FanLetterNinkiSet(int val) {
            // Values 16 to 19 each pick one of the four rows (val-16) and set it to 6, its
            // neighbouring rows to 2 and the rest to 0; for example, 17 gives rows 2, 6, 2, 0. Any
            // other value leaves NinkiHenka as it was.
            switch(val){
                case 16:
                    NinkiHenka[0][0]=6;
                    NinkiHenka[0][1]=6;
                    NinkiHenka[1][0]=2;
                    NinkiHenka[1][1]=2;
                    NinkiHenka[2][0]=0;
                    NinkiHenka[2][1]=0;
                    NinkiHenka[3][0]=0;
                    NinkiHenka[3][1]=0;
                    break;
                case 17:
                    NinkiHenka[0][0]=2;
                    NinkiHenka[0][1]=2;
                    NinkiHenka[1][0]=6;
                    NinkiHenka[1][1]=6;
                    NinkiHenka[2][0]=2;
                    NinkiHenka[2][1]=2;
                    NinkiHenka[3][0]=0;
                    NinkiHenka[3][1]=0;
                    break;
                case 18:
                    NinkiHenka[0][0]=0;
                    NinkiHenka[0][1]=0;
                    NinkiHenka[1][0]=2;
                    NinkiHenka[1][1]=2;
                    NinkiHenka[2][0]=6;
                    NinkiHenka[2][1]=6;
                    NinkiHenka[3][0]=2;
                    NinkiHenka[3][1]=2;
                    break;
                case 19:
                    NinkiHenka[0][0]=0;
                    NinkiHenka[0][1]=0;
                    NinkiHenka[1][0]=0;
                    NinkiHenka[1][1]=0;
                    NinkiHenka[2][0]=2;
                    NinkiHenka[2][1]=2;
                    NinkiHenka[3][0]=6;
                    NinkiHenka[3][1]=6;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a score karao from popularity, CD count, four parameters and registered records,
        /// then maps it through a banded curve to hyouka and a karaoke value hyou. Finally it adds
        /// to RoyalMediaVal and RoyalKaraoke, scaled by the media power of human 0 or 1. It also
        /// leaves ZyuminIndex set to this human's zyumin.
        /// </summary>
        public void KaraokeSet(int human){
            int karao=0;
            int hyouka=0;
            ZyuminIndex=HumanZyumin[human];
            int plusninki=0;
            for(int i=0;i<8;i++){
                // Adds up all eight cells of the 4x2 popularity grid, with i%4 as the row and i/4
                // as the column.
                plusninki+=ZyuminNinki[ZyuminIndex][i%4][i/4]/NEWS_100MAN;
            }
            karao+=plusninki;
            // The 180 cap applies only to the popularity part; the bonuses added after it can push
            // karao higher.
            if (karao>180) karao=180;
            int pluscd=0;
            // The CD bonus is 3 per CD, but only when there are at most 5 CDs; with 6 or more it
            // is 0.
            if (ZyuminCDMax[ZyuminIndex]<=5){
                pluscd+=(ZyuminCDMax[ZyuminIndex]*3);
            }
            karao+=pluscd;
            int pluspara=0;
            pluspara+=CallZyuminParaNow(ZyuminIndex,0)/NEWS_SIGNNAGE;
            pluspara+=CallZyuminParaNow(ZyuminIndex,1)/NEWS_SIGNKAI;
            pluspara+=CallZyuminParaNow(ZyuminIndex,2)/NEWS_FAN2;
            pluspara+=CallZyuminParaNow(ZyuminIndex,3)/NEWS_500MAN;
            karao+=pluspara;
            int tourokoutenson=0;
            for (int j=0;j<RecordMax;j++){
                if (ZyuminToroRecord[ZyuminIndex][j]>0){
                    tourokoutenson+=8;
                }
            }
            // The record at RecordPointIndex[10] gets 10 on top of the 8 it already earned in the
            // loop above.
            if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[10]]>0){
                tourokoutenson+=10;
            }
            karao+=tourokoutenson;
            if (karao<NEWS_SERVICE){
                karao=NEWS_SERVICE;
            }
            if (karao<80){
                hyouka=karao;
            }else if (karao<120){
                // Between 80 and 120 the scale factor is 30/40, the same as the bands above 120,
                // so each band grows by 30 per 40 points.
                hyouka=80+((karao-80)*30/40);
            }else if (karao<160){
                hyouka=110+((karao-120)*30/40);
            }else if (karao<200){
                hyouka=140+((karao-160)*30/40);
            }else if (karao<240){
                hyouka=170+((karao-200)*30/40);
            }else{
                // Worked example: karao 100 falls in the second band, giving 80+20*30/40 = 95.
                hyouka=200+((karao-240)*40/FALL_TIME);
            }
            if (hyouka>300){
                hyouka=300;
            }
            if (hyouka<30){
                hyouka=30;
            }
            int hyou=0;
            if (hyouka>0){
                hyou=(hyouka*10)+(hyouka*hyouka/100);
                hyou=hyou*karao/100;
                if (hyou<10){
                    hyou=1+Rndm(10);
                }
                if ((hyou/10)>0){
                    hyou+=Rndm(hyou/10);
                }
            }
            hyou=hyou*50/100;
            int ypower=0;
            if (human==0){
                ypower=RoyalMedia1;
            }else if(human==1){
                ypower=RoyalMedia2;
            }
            double kouka=1D;
            // Integer media power is divided as a double, so a power of 6 gives 1.6. The factor is
            // capped at 2.3, and any human other than 0 or 1 gets 1.0.
            kouka=1D+(ypower/10D);
            if (kouka>2.3) kouka=2.3;
            RoyalMediaVal+=(int)((plusninki*4+(RoyalCDMoney/NEWS_100MAN))*kouka);
            // A factor of 1.6 or more (media power 6 or above) multiplies the karaoke gain by 1.3.
            // hyou*3000/2500 works out to hyou*6/5 in integer math.
            if (kouka>=1.6){
                RoyalKaraoke+=(int)((((hyou*3000/2500)+(RoyalCDMoney/8)))*1.3);
            }else{
                RoyalKaraoke+=(hyou*3000/2500)+(RoyalCDMoney/8);
            }
        }

        /// <summary>
        /// Returns the x position for item t in rows of max columns, each column 160 pixels further
        /// left from px, minus tx2. Mode 0 uses column t%max; other modes mirror it to max-1-t%max.
        /// For example, t=5 and max=4 gives column 1 or column 2.
        /// </summary>
        public int HumanStallRow(int t,int px,int max,int tx2,int Sswitch){
            int T=0;
            if (Sswitch==0){
                T=px+(t%max)*-160-tx2;
            }else{
                T=px+(Math.Abs(t-(max*((t/max)+1)-1))%max)*-160-tx2;
            }
            return T;
        }

        /// <summary>
        /// Draws a three-slice button: the middle strip is stretched to w, then 5-pixel caps from
        /// source columns 0 and 72 are drawn over both ends. flag picks the upper or lower source
        /// row.
        /// </summary>
        public void ButtonDraw(Graphics g,int x,int y,int w,int h,Boolean flag){
            int gy=flag?0:(NEWS_TROPHY3);
            //ボタン
            g.DrawScaledImage(imgButton,x,y,w,h,7,gy,65,NEWS_TROPHY3);
            g.DrawScaledImage(imgButton,x,y,5f,h,0,gy,7,NEWS_TROPHY3);
            g.DrawScaledImage(imgButton,x+w-5,y,5f,h,72,gy,7,NEWS_TROPHY3);
        }

        /// <summary>
        /// Searches with string value equality and turns the match position i into column i/6 and
        /// row i%6; for example, 13 gives FormX 2 and StatusY 1. With no match both stay as they
        /// were. Exceptions, such as a bad index, are logged and swallowed.
        /// </summary>
        public void SelectMusic(int index,String name){
            int i=0;
            try{
                for(i=0;i<HumanCDName[index].Length;i++){
                    if (HumanCDName[index][i]==name){
                        FormX=i/6;
                        StatusY=i%6;
                        return;
                    }
                }
            }catch(Exception e){
                bririlin.unity.util.Log.Info(e);
            }
        }

        /// <summary>
        /// Resets the list to hold 0 to EigyoMax-1, in order, with ListMax equal to EigyoMax.
        /// </summary>
        public void ListSet(int max,Boolean flag1,Boolean flag2){
            ListMax=0;
            for(int i=0;i<EigyoMax;i++){
                List[ListMax++]=i;
            }
        }

        public static void LogD(String s)
        {
            // Logs only when the PRINT configuration flag is set.
            if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info(s, null);
        }

        /// <summary>
        /// Turns the goods pairing value for the current zyumin's title into a label: 2, 1, 0, -1
        /// and -2 map to five labels, and any other value maps to the dash label. Showing any real
        /// label also marks that pairing in GoodsCombiHidden as revealed.
        /// </summary>
        public static string GoodsCombiSet(int index){
            string str=string.Empty;
            if (GoodsCombi[index][ZyuminSyogoIndex[ZyuminIndex]]==2){
                str=LT("最良");
            }else if (GoodsCombi[index][ZyuminSyogoIndex[ZyuminIndex]]==1){
                str=LT("良い");
            }else if (GoodsCombi[index][ZyuminSyogoIndex[ZyuminIndex]]==0){
                str=LT("普通");
            }else if (GoodsCombi[index][ZyuminSyogoIndex[ZyuminIndex]]==-1){
                str=LT("悪い");
            }else if (GoodsCombi[index][ZyuminSyogoIndex[ZyuminIndex]]==-2){
                str=LT("最悪");
            }else{
                str=LT("－");
            }
            if (str!=LT("－")){
                GoodsCombiHidden[index][ZyuminSyogoIndex[ZyuminIndex]]=1;
            }
            return str;
        }

        /// <summary>
        /// Mode 0 steps to the next tab; any other mode jumps to val. Below 0 clamps to 0, and
        /// reaching InfoMax wraps to 0. Example: InfoMax 3, index 2, mode 0 gives 3, which wraps to
        /// 0.
        /// </summary>
        public static void BottomBerScroll(int mode,int val){
            int val1=InfoIndex;
            if (mode==0){
                InfoIndex++;
            }else{
                InfoIndex=val;
            }
            if (InfoIndex<0){
                InfoIndex=0;
            }
            bool wrapped=InfoIndex>=InfoMax;
            if (wrapped){
                InfoIndex=0;
            }
            // Only a real change resets the key state and timer and moves the pointer to that
            // tab's artist object, and only if the entry is mode 0 and the slot is occupied.
            if (val1!=InfoIndex){
                InfoKeyFlag=3;
                InfoTime=10;
                PointerObjec=-1;
                if (InfoMode[InfoIndex]==0){
                    if (ArtistHuman[InfoList[InfoIndex]]>=0){
                        PointerObjec=HumanObjec[ArtistHuman[InfoList[InfoIndex]]];
                        PointerTime=FALL_TIME;
                    }
                }
            }
            // The wrap to 0 happens before InfoMode is read, so only the wrapped index is used.
            if (wrapped){
                InfoKeyFlag=1;
            }
        }

        /// <summary>
        /// Draws artist tab t5 at x = t5*120 on the bottom bar; the selected tab uses the lower
        /// source row. After that come the flash overlay, the portrait, name, energy gauge and
        /// new-song label for an occupied slot, or the recruit label for slot value -1.
        /// </summary>
        public static void ArtistBer(Graphics g,int t5){
            int art=ArtistHuman[t5];
            int zyu=-1;
            int dy=168;
            int x=t5*120;
            font=g.GetFont(null);
            int gy1=((InfoIndex==t5)?NEWS_ENCORE:0);
            g.DrawImage(imgTab,x,dy,0,gy1,120,NEWS_ENCORE);
            int flag=0;
            if (t5==0){
                flag=ButtonArtistFlag1;
            }
            if (t5==1){
                flag=ButtonArtistFlag2;
            }
            if (flag==1){
                // The flash counter goes up 2 per draw. rr is read before the reset, so the last
                // frame still draws, and the reset clears the flags of both tabs. Each Push is
                // matched by a Pop so later drawing is unaffected.
                ButtonArtistCount+=2;
                int rr=ButtonArtistCount;
				if (rr>=NEWS_SERVICE){
                    ButtonArtistCount=0;
                    ButtonArtistFlag1=0;
                    ButtonArtistFlag2=0;
                }
                g.PushBlendMode(1,255,255,255,200);
                g.PushRenderMode(1,255-(rr*10),(rr*10));
				float n1=(1f+(rr/100f));
				float m1=(1f+(rr/30f));
                g.PushMatrix(Matrix.ScaleTemporary(n1,m1,0f,0f));
                // The source row is NEWS_ENCORE for tab 0 and 0 for tab 1, the opposite of each
                // tab's own row.
                g.DrawImage(imgTab,x-(rr/3),dy-(rr/3),0,NEWS_ENCORE-(t5*NEWS_ENCORE),120,NEWS_ENCORE);
                g.PopMatrix();
                g.PopBlendMode();
                g.PopRenderMode();
            }else if (flag==2){
                g.PushBlendMode(1,255,255,255,200);
                g.DrawImage(imgTab,x,dy,0,NEWS_ENCORE-(t5*NEWS_ENCORE),120,NEWS_ENCORE);
                g.PopBlendMode();
            }
            if (art>=0){
                zyu=HumanZyumin[art];
                int gy2=3;
                if (HumanKiryokuNow[art]<TiredAll){
                    gy2=25;
                }
                // The selected tab gets a taller clip and its portrait is raised 7 pixels. Its
                // mouth frame alternates on ButtonCount%38, which overrides the tired frame chosen
                // just above.
                if (InfoIndex==t5){
                    g.SetClip(x+4,dy+1-(10),30f,42f);
                }else{
                    g.SetClip(x+4,dy+1,30f,22f);
                }
                int add=0;
                if (InfoIndex==t5){
                    if ((ButtonCount % 38)<=NEWS_FAN4){
                        gy2=NEWS_KUTIPAKU;
                    }else{
                        gy2=3;
                    }
                    add=7;
                }
                DrawHuman(g,x+8,dy+2-add,ZyuminGraph[zyu],gy2,0);
                g.ClearClip();
                font.SetSize(10,true);g.SetFont(font);
                g.SetColor(30,30,30);
                g.DrawString(ZyuminName[zyu],x+36,dy+8);
                DrawProcess(g,x+58,dy+NEWS_FAN4,(HumanKiryokuMax[art]*FALL_TIME/500),HumanKiryokuNow[art],HumanKiryokuMax[art],0);
                font.SetSize(NEWS_RANC5,true);g.SetFont(font);
                g.SetColor(255,120,30);
                font.SetSize(7,true);g.SetFont(font);
                // The new-song label is hidden while the new CD time is 1 to 3. Otherwise it shows
                // when there are no sales or the last CD is older than NewCDStopDay, energy is at
                // least TiredNewCD, and SinkyokuFlag is 0.
                if (HumanNewCDTime[art]>0 && HumanNewCDTime[art]<=3){
                    
                }else{
                    if (HumanHanbai[art]<0 || (TimeDay-HumanCDDay[art][0]>NewCDStopDay)){
                        if (HumanKiryokuNow[art]>=TiredNewCD){
                            if (SinkyokuFlag[art]==0){
                                string str=LT("新曲OK");
                                // Right-aligned at x+116 by subtracting the text width.
                                g.DrawString(str,x+116-g.StringWidth(str),dy+5);
                            }
                        }
                    }
                }
                g.SetColor(FALL_TIME,100,200);
                font.SetSize(NEWS_RANC5,true);g.SetFont(font);
            }else if (art==-1){
                g.SetColor(30,30,30);
                font.SetSize(10,true);g.SetFont(font);
                g.DrawString(LT("新人を募集"),x+74,dy+9,2);
                font.SetSize(NEWS_RANC5,true);g.SetFont(font);
            }
            // The touch area for this tab, id 33, is registered only on the main screen with no
            // form open.
            if (MainMode==0 && ModeForm==0){
                surface.GameView.AddTouch(g,33,x,156,120,36,t5);
            }
        }

        /// <summary>
        /// The cap is level*100, limited to 999: level 9 gives 900 and level 10 gives 999.
        /// </summary>
        public static int GoodsJougen(int index){
            int x=GoodsLevel[index]*100;
            if (x>=999){
                return 999;
            }
            return x;
        }

        /// <summary>
        /// Saves the current size in the shared fontSize_ for BackFontSize. A second call before
        /// restoring overwrites the saved size, so calls must not nest.
        /// </summary>
        public static void FontSize(Graphics g,int size){
            Font font2=g.GetFont(null);
            fontSize_=font2.GetSize();
            font2.SetSize(size,true);
            g.SetFont(font2);
        }

        public static void BackFontSize(Graphics g){
            Font font2=g.GetFont(null);
            font2.SetSize(fontSize_,true);
            g.SetFont(font2);
        }

        /// <summary>
        /// Chinese codes use the same source rectangle as the default. English uses a different
        /// rectangle and is drawn 2 pixels lower.
        /// </summary>
        public static void DrawKiwami(Graphics g,int x,int y){
            if (Language.GetLanguageCode() == "zh" || Language.GetLanguageCode() == "zh-CN"){
                g.DrawImage(imgMain,x,y,204,76,NEWS_RANC3,NEWS_RANC5);
            }else if (En()){
                g.DrawImage(imgMain,x,y+2,201,91,NEWS_500MAN,NEWS_RANC5);
            }else{
                g.DrawImage(imgMain,x,y,204,76,NEWS_RANC3,NEWS_RANC5);
            }
        }
    }
}
