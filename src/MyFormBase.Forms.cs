/*
 * Draws panels for a form-based game screen and moves its shared static state between screens.
 * DrawEvent paints a 180x80 event panel from imgEvent. Each call it also advances counters kept in
 * static fields (EventTime, EventJumpY/EventJumpPower, EventGraphAnime), so calling it once per
 * frame is what drives its animation. DrawNinki and DrawGoodsNinki draw an eight-cell popularity
 * grid built from ZyuminNinki or GoodsNinki plus NinkiHenka, and roll changed digits in as
 * FormTime advances; GoodsNinkiSum returns the same goods total without drawing. EventGChange
 * picks the imgEvent that DrawEvent reads. GotoForm, SaveForm, LoadForm, StartChangeSyogo and
 * StartZyusyo reset, store or prepare form and scene state before switching ModeForm or MainMode.
 */
using bririlin.unity.ui;

namespace form {

public partial class MyFormBase : bririlin.unity.form.FormBase {

	/// <summary>
	/// イベント画像を映す
	/// </summary>
public static void DrawEvent(Graphics g,int x,int y,int TGraph){
	// The clip confines every TGraph branch to the 180x80 panel, and the ClearClip at the end
	// lifts it again.
	g.SetClip(x, y, 180, 80);
	g.DrawImage(imgEvent, x, y, 0, 0, 180, 80);
	// EventTime rises on every call whatever TGraph is, so the jump schedule below follows the
	// number of calls, not time.
	EventTime++;
	if (TGraph == 0){
		// Inside each 50-tick cycle the four figures relaunch at different offsets (10, 30, 40 and
		// NEWS_SERVICE), which staggers their jumps.
		if (EventTime % 50 == 10){
			EventJumpPower[0] = -50;
			EventJumpY[0]=0;
		}
		if (EventTime % 50 == NEWS_SERVICE)
		{
			EventJumpPower[2] = -50;
			EventJumpY[2] = 0;
		}
		if (EventTime % 50 == 30)
		{
			EventJumpPower[1] = -50;
			EventJumpY[1] = 0;
		}
		if (EventTime % 50 == 40)
		{
			EventJumpPower[3] = -50;
			EventJumpY[3] = 0;
		}
		// This is simple gravity: while Y is at or above ground (<= 0), velocity is added and then
		// grows by 3. From Y 0 and Power -50 it goes -50, -97, … and turns positive after 35
		// steps, where updates stop until the next relaunch 50 ticks later.
		for (int i = 0; i < 4; i++)
		{
			if (EventJumpY[i] <= 0)
			{
				EventJumpY[i] = EventJumpY[i] + EventJumpPower[i];
				EventJumpPower[i] = EventJumpPower[i] + 3;
			}
		}
		// The fifth value has weaker gravity (+2) and relaunches every 40 ticks with -30. It only
		// feeds the DrawHuman lift offsets below.
		if (EventJumpY[4] <= 0)
		{
			EventJumpY[4] = EventJumpY[4] + EventJumpPower[4];
			EventJumpPower[4] = EventJumpPower[4] + 2;
		}
		// Because the relaunch comes after the update, Y is reset to 0 on that tick and starts
		// moving on the next call.
		if (EventTime % 40 == 0)
		{
			EventJumpPower[4] = -30;
			EventJumpY[4] = 0;
		}
		// A figure is drawn only while airborne (Y <= 0) and unlocked: KaishaOffice >= 2 for the
		// first, and ZyuminEnabled of fixed ZyuminPointIndex entries >= 3 for the others.
		if (EventJumpY[0] <= 0 && KaishaOffice >= 2)
		{
			g.DrawImage(imgEvent,x + 4, y + 42 + EventJumpY[0] / NEWS_RANC3, 87, 80, NEWS_FAN3, NEWS_KUTIPAKU);
		}
		if (EventJumpY[1] <= 0 && ZyuminEnabled[ZyuminPointIndex[100]] >= 3)
		{
			g.DrawImage(imgEvent,x + NEWS_KUTIPAKU, y + 42 + EventJumpY[1] / NEWS_RANC3, 105, 80, NEWS_FAN3, NEWS_KUTIPAKU);
		}
		if (EventJumpY[2] <= 0 && ZyuminEnabled[ZyuminPointIndex[99]] >= 3)
		{
			g.DrawImage(imgEvent,x + 139, y + 42 + EventJumpY[2] / NEWS_RANC3, 123, 80, NEWS_FAN3, NEWS_KUTIPAKU);
		}
		if (EventJumpY[3] <= 0 && ZyuminEnabled[ZyuminPointIndex[98]] >= 3)
		{
			g.DrawImage(imgEvent,x + 159, y + 42 + EventJumpY[3] / NEWS_RANC3, 141, 80, NEWS_FAN3, NEWS_KUTIPAKU);
		}
		int UGraph = 0;
		int Udoki = 0;
		UGraph = NEWS_SIGNKAI;
		// The pose depends on how high the shared bounce is: quotient above -4 picks pose 3,
		// higher up sets Udoki instead. The negated Y gives DrawHuman a positive lift, and the two
		// divisors make paired figures bounce by different amounts.
		if (EventJumpY[4] / NEWS_SERVICE > -4)
		{
			UGraph = 3;
		}
		else
		{
			Udoki = 2;
		}
		DrawHuman(g,x + 5, y + 44, 5, UGraph, 0, Udoki, 0, -EventJumpY[4] / NEWS_SERVICE);
		DrawHuman(g,x + NEWS_KUTIPAKU, y + 44, 2, UGraph, 0, Udoki, 0, -EventJumpY[4] / NEWS_SIGNKAI);
		UGraph = NEWS_RANC5;
		if (EventJumpY[4] / NEWS_SERVICE > -4)
		{
			UGraph = 6;
		}
		DrawHuman(g,x + 139, y + 44, 8, UGraph, 0, Udoki, 0, -EventJumpY[4] / NEWS_SIGNKAI);
		DrawHuman(g,x + 159, y + 44, 6, UGraph, 0, Udoki, 0, -EventJumpY[4] / NEWS_SERVICE);
		// tanfuY samples curve TEv[0] at EventGraphAnime*30/100 (counter 50 gives index 15). It
		// clamps to the last entry past the end and to the first while the counter is negative.
		// Shifting the image down by tanfuY while cutting the source height by the same amount
		// keeps its bottom edge fixed.
		for (int i = 0; i < 4; i++)
		{
			int tanfuY = 0;
			if (EventGraphAnime[i] >= 0)
			{
				if (TEv[0].Length > EventGraphAnime[i] * 30 / 100)
				{
					tanfuY = TEv[0][EventGraphAnime[i] * 30 / 100];
				}
				else
				{
					tanfuY = TEv[0][TEv[0].Length - 1];
				}
			}
			else
			{
				tanfuY = TEv[0][0];
			}
			if (i == 0)
			{
				g.DrawImage(imgEvent,x + 42, y-62 + 142 - 45 + tanfuY, 0, 80, 43, 53 - tanfuY);
			}
			if (i == 1)
			{
				g.DrawImage(imgEvent,x + 91, y-62 + 142 - 45 + tanfuY, 43, 80, 44, 53 - tanfuY);
			}
			// The counter grows without limit; the clamp above keeps the index inside TEv[0].
			EventGraphAnime[i]++;
		}
	}
	else if (TGraph == 1){
		for (int i = 0; i < 4; i++)
		{
			int tanfuY = 0;
			if (EventGraphAnime[i] >= 0)
			{
				if (TEv[0].Length > EventGraphAnime[i] * 30 / 100)
				{
					tanfuY = TEv[0][EventGraphAnime[i] * 30 / 100];
				}
				else
				{
					tanfuY = TEv[0][TEv[0].Length - 1];
				}
			}
			else
			{
				tanfuY = TEv[0][0];
			}
			if (i == 0)
			{
				g.DrawImage(imgEvent,x + 45, 134 + y - 62 + NEWS_RANC5 - 45 + tanfuY, 0, 80, 39, 50 - tanfuY);
			}
			if (i == 1)
			{
				g.DrawImage(imgEvent,x + 99, 134 + y - 62 + NEWS_RANC5 - 45 + tanfuY, 39, 80, NEWS_TROPHY3, 50 - tanfuY);
			}
			EventGraphAnime[i]++;
		}
		// In this mode EventJumpY[0] is just a per-frame counter.
		EventJumpY[0]++;
	}else if (TGraph == 9)
	{
		// Mode 9 draws at fixed screen positions and ignores x and y except for the clip.
		g.DrawImage(imgMain, 151, 138, 101, 6, NEWS_100MAN, 2);
		g.DrawImage(imgYorokobi, 150, 112, NEWS_FAN1, 0, NEWS_FAN1, 29);
		g.DrawImage(imgMain, 171, 140, 101, 6, NEWS_100MAN, 2);
		g.DrawImage(imgYorokobi, 170, 114, NEWS_FAN1, 29, NEWS_FAN1, 29);
		int UGraph = 0;
		// UGraph alternates between 3 and 3 + NEWS_TROPHY5 as FormTime / NEWS_RANC5 changes
		// parity.
		UGraph = 3 + NEWS_TROPHY5 * (FormTime / NEWS_RANC5 % 2);
		int Udoki = 0;
		if (KeyAnimeT / 2 % NEWS_SIGNNAGE == 0)
		{
			Udoki = 3;
		}
		DrawHuman(g,72, 112, ZyuminGraph[ZyuminIndex], UGraph, HumanFire[HumanIndex], Udoki);
	}else if (TGraph == 10){

		int i2 = 0;
		// i2 counts only artists actually drawn (ArtistHuman >= 0), so empty slots leave no gap.
		// Each next figure sits NEWS_SERVICE further left and 2 pixels lower.
		for(int i = 0; i < ArtistMax; i++)
		{
			if (ArtistHuman[i] >= 0)
			{
				int G = ZyuminGraph[HumanZyumin[ArtistHuman[i]]];
				int UGraph = 0;
				UGraph = 3 + NEWS_TROPHY5 * (FormTime / NEWS_RANC5 % 2);
				int Udoki = 0;
				if (KeyAnimeT / 2 % NEWS_SIGNNAGE == 0)
				{
					Udoki = 3;
				}
				DrawHuman(g,110 - NEWS_SERVICE * i2, 102 + i2 * 2, G, UGraph, HumanFire[ArtistHuman[i]], Udoki);
				i2++;
			}
		}
	}
	g.ClearClip();
}
/// <summary>住民の人気グラフを表示
/// </summary>
public static void DrawNinki(Graphics g,int TMode,int TZyumin){
	DrawBox(g, NEWS_FAN2, 85, 219, 195);
	g.SetColor(60, 100, 200);
	if (TMode == 0){
		g.DrawString(LT("<0>のﾌｧﾝ", ZyuminName[TZyumin]), 32, 71);
	}
	else{
		g.DrawString(LT("<0>のﾌｧﾝ", ZyuminName[TZyumin]), 32, 71);
	}
	g.DrawString(LT("合計"), 148, 71);
	int sum = 0;
	int Sum2 = 0;
	int SumH = 0;
	// Cells are indexed n1%4 for the row (the four age labels) and n1/4 for the column (male,
	// female). Sum2 totals the changes. sum includes them only when FormUnload is 1 in mode 1.
	for (int n1 = 0;n1 < 8; n1++){
		Sum2 += NinkiHenka[n1%4][n1/4];

		if (FormUnload == 1 && TMode == 1){
			sum += ZyuminNinki[TZyumin][n1%4][n1/4] + NinkiHenka[n1%4][n1/4];
		}
		else{
			sum += ZyuminNinki[TZyumin][n1%4][n1/4];
		}
	}
	DrawYen(g,208, 72, sum, 0, 1);

	// The growth line appears only for residents whose ZyuminEnabled is exactly 3.
	if (ZyuminEnabled[TZyumin] == 3){
		int Ukazu = ZyuminHuman[TZyumin];
		if (TMode == 0){
			g.SetColor(60, 100, 200);
			g.DrawString(LT("昨年からの全体の伸び"), 32, 199);
			SumH = 0;
			// Growth is a percentage of HumanKakoNinki; e.g. sum 150 against 120 gives
			// 150*100/120-100 = 25. The > 0 guard prevents division by zero; when the past value
			// is 0, SumH stays 0 and the raw sum is shown instead of "同じ".
			if (HumanKakoNinki[Ukazu] > 0){
				SumH = sum * 100 / HumanKakoNinki[Ukazu] - 100;
			}
			if (SumH > 0 && HumanKakoNinki[Ukazu] > 0){
				DrawYen(g,198, 200, sum * 100 / HumanKakoNinki[Ukazu] - 100, 2, 1, 2);
				g.DrawImage(imgNum, 199, 201, 109, 55, 9, 9);
			}
			else if (SumH < 0 && HumanKakoNinki[Ukazu] > 0){
				DrawYen(g,198, 200, sum * 100 / HumanKakoNinki[Ukazu] - 100, 2, 1, 1);
				g.DrawImage(imgNum, 199, 201, 109, 45, 9, 9);
			}
			else if (SumH == 0){
				if (HumanKakoNinki[Ukazu] == 0){
					DrawYen(g,208, 200, sum, 2, 1, 0);
				}
				else{
					g.DrawString(LT("同じ"), 204, 199, 4);
				}
			}
		}
		else{
			g.SetColor(60, 100, 200);
			g.DrawString(LT("合計の変化"), 92, 199);
		
            // After frame 40 the total change rolls into a 12-pixel clip, one pixel per frame.
            // Positive values start NEWS_FAN3 below and rise; negative ones start 18 above and
            // fall. Both stop at offset 0.
            if (FormTime > 40)
            {
			int tUY = 0;
			g.SetClip(0, 200, 240, 12);
			if (Sum2 > 0){
				tUY = NEWS_FAN3 - (FormTime - 40);
				if (tUY < 0){
					tUY = 0;
				}
				DrawYen(g,198, 200 + tUY, Sum2, 2, 1, 2);
			}
			else if (Sum2 < 0){
				tUY = -18 + (FormTime - 40);
				if (tUY > 0){
					tUY = 0;
				}
				DrawYen(g,198, 200 + tUY, -Sum2, 2, 1, 1);
			}
			else{
				DrawYen(g,198, 200 + tUY, Sum2, 2, 1, 0);
			}
			g.ClearClip();
            }
		}
	}

	g.SetClip(0, 90, 240, 19);
	g.DrawImage(imgIrai, 80, 90, 160, 30, NEWS_SERVICE, NEWS_FAN4);
	g.DrawImage(imgIrai, 148, 90, 180, 30, NEWS_SERVICE, NEWS_FAN4);
	g.ClearClip();
	g.SetColor(60, 100, 200);
	g.DrawString(LT("男性"), 109, 96);
	g.SetColor(255, 100, 100);
	g.DrawString(LT("女性"), 177, 96);
	g.SetColor(60, 100, 200);
	g.DrawString(LT("子供"), 32, 117);
	g.DrawString(LT("若者"), 32, 135);
	g.DrawString(LT("中年"), 32, 153);
	g.DrawString(LT("年配"), 32, 171);

	for (int n = 0;n < 8; n++){
		int SumNinki = 0;
		// For the first 40 frames in mode 1, each nonzero change flashes in two time windows.
		// After that the new cell value rolls in the same way as the total.
		if (FormTime <= 40 && TMode == 1){
			if (NinkiHenka[n%4][n/4] != 0){
				if (FormTime >= 6 && FormTime <= NEWS_100MAN || FormTime >= NEWS_SIGNNAGE && FormTime <= 40){
					if (NinkiHenka[n%4][n/4] > 0){
						DrawYen(g,98 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 10, NinkiHenka[n%4][n/4], 2, 1, 2);
					}
					else if (NinkiHenka[n%4][n/4] < 0){
						DrawYen(g,98 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 10, NinkiHenka[n%4][n/4], 2, 1, 1);
					}
				}
			}
		}
		else{
			int tFY = 0;
			g.SetClip(0, 128 + NEWS_FAN3 * (n%4) - 10, 240, 12);
			if (NinkiHenka[n%4][n/4] > 0){
				tFY = NEWS_FAN3 - (FormTime - 40);
				if (tFY < 0){
					tFY = 0;
				}
				DrawYen(g,98 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, ZyuminNinki[TZyumin][n%4][n/4] + NinkiHenka[n%4][n/4], 0, 1, 2);
			}
			else if (NinkiHenka[n%4][n/4] < 0){
				tFY = -18 + (FormTime - 40);
				if (tFY > 0){
					tFY = 0;
				}
				DrawYen(g,98 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, -(ZyuminNinki[TZyumin][n%4][n/4] + NinkiHenka[n%4][n/4]), 0, 1, 1);
			}
			else{
				DrawYen(g,98 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, ZyuminNinki[TZyumin][n%4][n/4] + NinkiHenka[n%4][n/4], 0, 1, 0);
			}
			g.ClearClip();
		}
		if (FormUnload == 1 && TMode == 1){
			SumNinki = ZyuminNinki[TZyumin][n%4][n/4] + NinkiHenka[n%4][n/4];
		}
		else{
			SumNinki = ZyuminNinki[TZyumin][n%4][n/4];
		}
		// Bar length is piecewise. Below 300 it scales to NEWS_KUTIPAKU; 300–499 adds up to 6
		// more; from 500 it starts at 30 and adds 8 per 499. E.g. 400 gives NEWS_KUTIPAKU + 3. Any
		// positive value gets at least 1 pixel.
		int Ubar = 0;
		if (SumNinki < 300){
			Ubar = NEWS_KUTIPAKU * SumNinki / 300;
		}
		else if (SumNinki < 500){
			Ubar = NEWS_KUTIPAKU + 6 * (SumNinki - 300) / 200;
		}
		else{
			Ubar = 30 + 8 * (SumNinki - 500) / 499;
		}
		if (Ubar == 0 && SumNinki > 0){
			Ubar = 1;
		}
		if (Ubar > 0){
			// The bar is two layers at the same spot plus a 1-pixel cap drawn at its end.
			g.DrawImage(imgProcess, 101 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 8, 0, 10, Ubar, 8);
			g.DrawImage(imgProcess, 101 + n/4 * 68, 128 + NEWS_FAN3 * (n%4) - 8, 0, NEWS_FAN3, Ubar, 8);
			g.DrawImage(imgProcess, 101 + n/4 * 68 + Ubar, 128 + NEWS_FAN3 * (n%4) - 8, 0, 10, 1, 8);
		}
		if (TMode == 1){
			// Once the rolling offset is more than 5 past zero, a marker blinks, its height
			// switching between 0 and 3 every 8 frames.
			if (NEWS_FAN3 - (FormTime - 40) < -5){
				g.DrawImage(imgMain, 212, 206, FALL_TIME, 0, 6, 3 * (FormTime / 8 % 2));
			}
		}
	}
}

	/// <summary>
	/// Repeats DrawGoodsNinki's sum loop without drawing; mode 2 returns only the total of
	/// NinkiHenka.
	/// </summary>
	public static int GoodsNinkiSum(int TMode,int TGoods){
		int sum = 0;
		int Sum2 = 0;
		for (int n1 = 0;n1 < 8; n1++){
			Sum2 += NinkiHenka[n1%4][n1/4];

			if (FormUnload == 1 && TMode == 1){
				sum += GoodsNinki[TGoods][n1%4][n1/4] + NinkiHenka[n1%4][n1/4];
			}
			else{
				sum += GoodsNinki[TGoods][n1%4][n1/4];
			}
		}
		if (TMode == 2){
			sum = Sum2;
		}
		return sum;
	}

	/// <summary>
	/// Only mode 1 draws the frame and the total-change line; other modes put the header at y 64
	/// instead of 71.
	/// </summary>
	public static void DrawGoodsNinki(Graphics g,int TMode,int TGoods){
		if (TMode == 1){
			DrawBox(g, NEWS_FAN2, 85, 219, 195);
		}
		g.SetColor(60, 100, 200);
		int TiY = 0;
		if (TMode == 1){
			TiY = 71;
		}
		else{
			TiY = 64;
		}
		g.DrawString(LT("人気合計"), 128, TiY);
		int sum = 0;
		int Sum2 = 0;
		for (int n1 = 0;n1 < 8; n1++){
			Sum2 += NinkiHenka[n1%4][n1/4];

			if (FormUnload == 1 && TMode == 1){
				sum += GoodsNinki[TGoods][n1%4][n1/4] + NinkiHenka[n1%4][n1/4];
			}
			else{
				sum += GoodsNinki[TGoods][n1%4][n1/4];
			}
		}
		DrawYen(g,208, TiY + 1, sum, 0, 1);
		if (TMode == 1){
			g.SetColor(60, 100, 200);
			g.DrawString(LT("合計の変化"), 92, 199);
			g.SetClip(0, 200, 240, 12);
			int tFY = 0;
			tFY = NEWS_FAN3 - (FormTime - 40);
			if (tFY < 0){
				tFY = 0;
			}
			// Unlike DrawNinki, the total change here always uses style 0 and the upward slide,
			// whatever its sign.
			DrawYen(g,198, 200 + tFY, Sum2, 2, 1, 0);
			g.ClearClip();
		}

		g.SetClip(0, 90, 240, 19);
		g.DrawImage(imgIrai, 80, 90, 160, 30, NEWS_SERVICE, NEWS_FAN4);
		g.DrawImage(imgIrai, 148, 90, 180, 30, NEWS_SERVICE, NEWS_FAN4);
		g.ClearClip();
		g.SetColor(60, 100, 200);
		g.DrawString(LT("男性"), 109, 96);
		g.SetColor(255, 100, 100);
		g.DrawString(LT("女性"), 177, 96);
		g.SetColor(60, 100, 200);
		g.DrawString(LT("子供"), 32, 117);
		g.DrawString(LT("若者"), 32, 135);
		g.DrawString(LT("中年"), 32, 153);
		g.DrawString(LT("年配"), 32, 171);
		for (int n = 0;n < 8; n++){
			int SumNinki = 0;
			// tST shifts both grid columns right to make room for the DrawProcess bar drawn first.
			int tST = NEWS_FAN4;
			if (FormUnload == 1 && TMode == 1){
				SumNinki = GoodsNinki[TGoods][n%4][n/4] + NinkiHenka[n%4][n/4];
			}
			else{
				SumNinki = GoodsNinki[TGoods][n%4][n/4];
			}
			DrawProcess(g,65 + n/4 * 68 + tST, 120 + NEWS_FAN3 * (n%4), 50, SumNinki, 100, 6);
			if (FormTime <= 40 && TMode == 1){
				if (NinkiHenka[n%4][n/4] != 0){
					if (FormTime >= 6 && FormTime <= NEWS_100MAN || FormTime >= NEWS_SIGNNAGE && FormTime <= 40){
						if (NinkiHenka[n%4][n/4] > 0){
							DrawYen(g,98 + n/4 * 68 + tST, 128 + NEWS_FAN3 * (n%4) - 10, NinkiHenka[n%4][n/4], 2, 1, 2);
						}
						else if (NinkiHenka[n%4][n/4] < 0){
							DrawYen(g,98 + n/4 * 68 + tST, 128 + NEWS_FAN3 * (n%4) - 10, NinkiHenka[n%4][n/4], 2, 1, 1);
						}
					}
				}
			}
			else{
				int tFY = 0;
				g.SetClip(0, 128 + NEWS_FAN3 * (n%4) - 10, 240, 12);
				if (NinkiHenka[n%4][n/4] > 0){
					tFY = NEWS_FAN3 - (FormTime - 40);
					if (tFY < 0){
						tFY = 0;
					}
					DrawYen(g,98 + n/4 * 68 + tST, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, GoodsNinki[TGoods][n%4][n/4] + NinkiHenka[n%4][n/4], 0, 1, 2);
				}
				else if (NinkiHenka[n%4][n/4] < 0){
					tFY = -18 + (FormTime - 40);
					if (tFY > 0){
						tFY = 0;
					}
					DrawYen(g,98 + n/4 * 68 + tST, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, -(GoodsNinki[TGoods][n%4][n/4] + NinkiHenka[n%4][n/4]), 0, 1, 1);
				}
				else{
					DrawYen(g,98 + n/4 * 68 + tST, 128 + NEWS_FAN3 * (n%4) - 10 + tFY, GoodsNinki[TGoods][n%4][n/4] + NinkiHenka[n%4][n/4], 0, 1, 0);
				}
				g.ClearClip();
			}

			if (TMode == 1){
				if (NEWS_FAN3 - (FormTime - 40) < -5){
					g.DrawImage(imgMain, 212, 206, FALL_TIME, 0, 6, 3 * (FormTime / 8 % 2));
				}
			}
		}
	}

	/// <summary>
	/// イベント画像切り替え
	/// </summary>
public static void EventGChange(int TMode,int TGraph){
	// The mode picks the picture set: 1 live hall, 2 event scenes, 4 inside views, 5 halls.
	main.AppData ap = main.AppData.GetInstance();
	// Any other mode leaves imgEvent as it was.
	if (TMode == 1){
		imgEvent = ap.resLiveHall_.img[TGraph];
	} else if (TMode == 2){
		imgEvent = ap.resEvent_.img[TGraph];
	} else if (TMode == 4){
		imgEvent = ap.resInside_.img[TGraph];
	} else if (TMode == 5){
		imgEvent = ap.resHall_.img[TGraph];
	}
}
	/// <summary>
	/// ページ切り替え
	/// </summary>
public static void GotoForm(int TModeForm){
	// Switching forms resets the cursor, page and both timers, so each new form starts its
	// animations from frame 0.
	FormX = 0;
	FormY = 0;
	FormPageNow = 0;
	FormTime = 0;
	FormTime2 = 0;
	StatusX = 0;
	StatusY = 0;
	ModeForm = TModeForm;
}
/// <summary>
/// 座標保存
/// </summary>
public static void SaveForm(int TModeForm){
	// Values are cast to sbyte, so stored cursor values must lie in -128..127; larger ones wrap.
	FormBackX[TModeForm] = (sbyte)FormX;
	FormBackY[TModeForm] = (sbyte)FormY;
	StatusBackX[TModeForm] = (sbyte)StatusX;
	StatusBackY[TModeForm] = (sbyte)StatusY;
	FormPageBack[TModeForm] = (sbyte)FormPageNow;
}
/// <summary>
/// 座標戻す
/// </summary>
public static void LoadForm(int TModeForm){
	// Reads back what SaveForm stored for the same mode, so SaveForm should run first for that
	// mode.
	FormX = FormBackX[TModeForm];
	FormY = FormBackY[TModeForm];
	StatusX = StatusBackX[TModeForm];
	StatusY = StatusBackY[TModeForm];
	FormPageNow = FormPageBack[TModeForm];
}
	/// <summary>
	/// 表示する題名生成
	/// </summary>
public static string MakeSongTitle(int TSyogo,int TLevel,int TThema){
	string Ans = string.Empty;
	// A template is chosen from SyogoTitleKouho by title, by a Rndm(TLevel) index and by one of
	// two variants. Replace then fills it with one of two theme phrases.
	Ans = SyogoTitleKouho[TSyogo][Rndm(TLevel)][Rndm(2)];
	Ans = Replace(Ans, ThemaTitleKouho[TThema][Rndm(2)]);
	return Ans;
}
	/// <summary>
	/// 称号リストへ
	/// </summary>
public static void StartChangeSyogo(){
	StatusX = 0;
	StatusY = 0;
	FormX = 0;
	FormY = 0;
	ListMax = 0;
	// Fills List with titles whose SyogoEnabled is at least 2, and puts the cursor on the current
	// resident's title.
	for (int n = 0;n < SyogoMax; n++){
		if (SyogoEnabled[n] >= 2){
			if (ZyuminSyogoIndex[ZyuminIndex] == n){
				StatusY = ListMax;
			}
			List[ListMax++] = n;
		}
	}
	// Keeps the cursor within a five-row window; e.g. a title at position 7 gives FormY 3 and
	// StatusY 4.
	if (StatusY > 4){
		FormY = StatusY - 4;
		StatusY = 4;
	}
	ModeForm = 28;
}

	/// <summary>
	/// パーティ開始
	/// </summary>
public void StartZyusyo(int TIndex){
	RecordIndex = TIndex;
	FormTime = 0;
	HardHappyouMode = 0;
	DexPanelMode = 0;
	DexPanelTime = 0;
	HardHappyouMemo = LT("みなさん、こんにちは");
	DexSpotDegree = 0;
	DexSpotTime = 0;
	DexSpotMode = 0;
	DexToroTime = 0;
	DexIndex = 1;
	int i = 0;
	LiveHumanMax = 0;
	for (i = 0; i < LiveHumanX.Length; i++)
	{
		LiveHumanX[i] = 0;
		LiveHumanY[i] = 0;
		LiveHumanAnime[i] = 0;
		LiveHumanSmile[i] = 0;
		LiveHumanJump[i] = 0;
		LiveHumanActionMode[i] = 0;
		LiveHumanActionTime[i] = 0;
		LiveHumanFukiIndex[i] = 0;
		LiveHumanFukiTime[i] = 0;
		LiveHumanMode[i] = 0;
		LiveHumanTime[i] = 0;
	}
	// LiveHumanMax ends at 4, since it was reset to 0 above.
	for (i = 0; i < 4; i++)
	{
		LiveHumanMax++;
	}
	HumanDexMax = 56;
	for (i = 0; i < HumanDexTime.Length; i++)
	{
		HumanDexMode[i] = 0;
		HumanDexTime[i] = 0;
	}
	for (i = 0; i < HumanDexX.Length; i++)
	{
		HumanDexSpot[i] = -1;
	}
	for (i = 0; i < HumanDexTime.Length; i++)
	{
		HumanDexSpot[i] = i;
	}
	for (i = 0; i < HumanDexX.Length; i++)
	{
		// Positions are stored multiplied by 10, and PX/PY start equal to them.
		HumanDexX[i] = LiveHumanDexX(HumanDexSpot[i]) * 10;
		HumanDexY[i] = LiveHumanDexY(HumanDexSpot[i]) * 10;
		HumanDexPX[i] = HumanDexX[i];
		HumanDexPY[i] = HumanDexY[i];
		HumanDexAnime[i] = HumanDexSpot[i] % NEWS_100MAN / 7 * 6;
		HumanDexGraph[i] = NEWS_SIGNNAGE;
	}
	// The music starts and live hall image 5 is loaded into imgEvent before MainMode switches to
	// 4.
	SoundBGM = 8;
	SoundPlay(0, SoundBGM);
	EventGChange(1, 5);
	MainMode = 4;
}
}
}
