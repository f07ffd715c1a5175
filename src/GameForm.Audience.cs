/*
 * Moves and draws the concert audience figures, whose state lives in shared static arrays on
 * MyFormBase and is indexed by figure number. The update methods (liveHuman, liveHumanSignStall,
 * liveHumanGoodsStall) each advance one figure per call. Mode 0 picks a target point, mode 1 walks
 * toward it, and arriving within 40 units snaps the figure onto it and switches to mode 2, where
 * idle, sway and cheer poses run. Positions are stored at ten times pixel scale and divided by 10
 * only when drawn. TupDown returns figure indices sorted by ascending y, and both draw methods
 * walk that order so figures lower on screen are painted over those behind them.
 */
using bririlin.unity.ui;
using model;
using bririlin.unity.graph;


namespace form
{
	public partial class GameForm: MyFormBase
	{
		/// <summary>
		/// Draws the figure at sorted slot t; TUpDown[t] gives the real figure index, so callers
		/// pass the order built by TupDown. The tx, ty and t2 arguments are overwritten before use,
		/// so their incoming values never matter. Animation values below 12 are standing or walking
		/// cells, 12 and 13 a two-frame sway, and anything higher a cheer pose with a small overlay
		/// sprite.
		/// </summary>
		private void liveHumanDraw(bririlin.unity.ui.Graphics g, int t, int tx, int ty, int t2, int[] TUpDown, int mode)
		{
			// Converts the tenfold coordinate to pixels and shifts so the 16x30 sprite stands on
			// its point: HumanDexX 1200 gives 120 - 9 = 111, and HumanDexY 2000 gives 200 - 55 =
			// 145.
			tx = MyFormBase.HumanDexX[TUpDown[t]] / 10 - 9;
			ty = MyFormBase.HumanDexY[TUpDown[t]] / 10 - 30 - 25;
			if (MyFormBase.HumanDexAnime[TUpDown[t]] < 12)
			{
				// Maps anime 0..11 to a sheet cell as column anime % 3 and row block anime / 6 *
				// 3; anime 7 gives 1 + 3 = 4, so the source is x 16, y 30, plus a 60-pixel band
				// chosen by LiveKurai[LiveIndex].
				t2 = MyFormBase.HumanDexAnime[TUpDown[t]] % 3 + MyFormBase.HumanDexAnime[TUpDown[t]] / 6 * 3;
				// Fades the sprite in by HumanDexAlpha; each PushRenderMode here is matched by the
				// PopRenderMode after the draw.
				g.PushRenderMode(1, MyFormBase.HumanDexAlpha[TUpDown[t]], 255 - MyFormBase.HumanDexAlpha[TUpDown[t]]);
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx, ty, t2 % 3 * 16, t2 / 3 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 16, 30);
				g.PopRenderMode();
			}
			else if (MyFormBase.HumanDexAnime[TUpDown[t]] == 12 || MyFormBase.HumanDexAnime[TUpDown[t]] == 13)
			{
				// Even frame 12 nudges right by 2 and odd frame 13 left by 1, so alternating the
				// two gives a side-to-side wiggle drawn from the 22-pixel-wide column at x 48.
				if (MyFormBase.HumanDexAnime[TUpDown[t]] % 2 == 0)
				{
					tx += 2;
				}
				else
				{
					tx -= 1;
				}
				g.PushRenderMode(1, MyFormBase.HumanDexAlpha[TUpDown[t]], 255 - MyFormBase.HumanDexAlpha[TUpDown[t]]);
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx - 3, ty, 48, MyFormBase.HumanDexAnime[TUpDown[t]] % 2 * 30 + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 22, 30);
				g.PopRenderMode();
			}
			else {
				// i and j offset the small 8x9 imgMain overlay along a looping path keyed by anime
				// % 20; residues 14 to 19 leave both at 0.
				int i = 0;
				int j = 0;
				if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 0)
				{
					i = 8;
					j = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 1)
				{
					i = 4;
					j = -3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 2)
				{
					i = 0;
					j = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 3)
				{
					i = -4;
					j = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 4)
				{
					i = -7;
					j = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 5)
				{
					i = -8;
					j = 6;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 6)
				{
					i = -7;
					j = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 7)
				{
					i = -4;
					j = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 8)
				{
					i = 0;
					j = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 9)
				{
					i = 4;
					j = -3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 10)
				{
					i = 8;
					j = -2;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 11)
				{
					i = 12;
					j = 1;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 12)
				{
					i = 13;
					j = 3;
				}
				else if (MyFormBase.HumanDexAnime[TUpDown[t]] % 20 == 13)
				{
					i = 12;
					j = 1;
				}
				// Below PINCH_SACLE_PADDING the horizontal offset is mirrored around 4, so i = 8
				// becomes 0 and i = -8 becomes 16.
				if (MyFormBase.HumanDexAnime[TUpDown[t]] < PINCH_SACLE_PADDING)
				{
					i = -i + 8;
				}
				g.DrawImage(MyFormBase.imgMain, tx + i, ty + j, 73, 10, 8, 9);
				// The same threshold shifts the body sprite 2 right on one side and 1 left on the
				// other, matching the mirrored overlay.
				if (MyFormBase.HumanDexAnime[TUpDown[t]] < PINCH_SACLE_PADDING)
				{
					tx += 2;
				}
				else
				{
					tx -= 1;
				}
				t2 = MyFormBase.HumanDexAnime[TUpDown[t]];
				int k = 0;
				int l = 0;
				// k picks the cheer body column from x 70: residues 3 to 7 step through 22, 44,
				// 66, 44, 22, so residue 5 reads from x 136, and every other residue stays at 70.
				if (t2 % 20 == 0 || t2 % 20 == 1 || t2 % 20 == 2 || t2 % 20 == 8 || t2 % 20 == 9 || t2 % 20 == 10 || t2 % 20 == 11 || t2 % 20 == 12)
				{
					k = 0;
				}
				else if (t2 % 20 == 3)
				{
					k = 22;
				}
				else if (t2 % 20 == 4)
				{
					k = 44;
				}
				else if (t2 % 20 == 5)
				{
					k = 66;
				}
				else if (t2 % 20 == 6)
				{
					k = 44;
				}
				else if (t2 % 20 == 7)
				{
					k = 22;
				}
				// Poses at or above PINCH_SACLE_PADDING read the second 30-pixel row of the cheer
				// cells.
				if (t2 >= PINCH_SACLE_PADDING)
				{
					l += 30;
				}
				g.DrawImage(MyFormBase.imgLiveHuman[MyFormBase.HumanDexGraph[TUpDown[t]]], tx - 3, ty, 70 + k, l + MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60, 22, 30);
			}
			g.SetColor(255, 255, 255);
			// A speech bubble is drawn only while its index is non-negative and its timer is still
			// positive.
			int fukiIndex = MyFormBase.HumanDexFukiIndex[TUpDown[t]];
			if (fukiIndex >= 0 && MyFormBase.HumanDexFukiTime[TUpDown[t]] > 0)
			{
				MyFormBase.DrawFuki2(g, tx + 8, ty - 20, fukiIndex);
			}
			if (MyFormBase.HumanDexHeartTime[TUpDown[t]] > 0)
			{
				// A zero HeartX means not yet latched; storing the current x once keeps the heart
				// rising straight up instead of following the figure.
				if (MyFormBase.HumanDexHeartX[TUpDown[t]] == 0)
				{
					MyFormBase.HumanDexHeartX[TUpDown[t]] = tx;
				}
				// The heart's height comes from Graph.Easing driven by HumanDexHeartTime and is
				// stored, because the effect below reuses the last value.
				MyFormBase.HumanDexHeartY[TUpDown[t]] = Graph.Easing(0, 20, 10, MyFormBase.HumanDexHeartTime[TUpDown[t]], -100);
				g.PushRenderMode(1, MyFormBase.HumanDexHeartAlpha[TUpDown[t]], 255 - MyFormBase.HumanDexHeartAlpha[TUpDown[t]]);
				g.DrawImage(MyFormBase.imgHeart, MyFormBase.HumanDexHeartX[TUpDown[t]], ty + MyFormBase.HumanDexHeartY[TUpDown[t]] - 26, 0, 0, 15, 14);
				g.PopRenderMode();
				// Heart alpha rises by 30 per drawn frame until it is 255 or more.
				if (MyFormBase.HumanDexHeartAlpha[TUpDown[t]] < 255)
				{
					MyFormBase.HumanDexHeartAlpha[TUpDown[t]] += 30;
				}
			}
			// The effect plays only while no heart is showing; its counter wraps before int
			// overflow, and dividing by 2 holds each effect frame for two draws.
			if (MyFormBase.HumanDexEffectEnable[TUpDown[t]] >= 1 && MyFormBase.HumanDexHeartTime[TUpDown[t]] == 0)
			{
				MyFormBase.HumanDexEffectFrame[TUpDown[t]] = (MyFormBase.HumanDexEffectFrame[TUpDown[t]] + 1) % 2147483647; 
				apdat_.resEffect_.seb[0].DrawFrame(g, tx + 8, ty + MyFormBase.HumanDexHeartY[TUpDown[t]] - 22, apdat_.resEffect_.img, MyFormBase.HumanDexEffectFrame[TUpDown[t]] / 2, -1); 
			}
		}

		/// <summary>
		/// Insertion-sorts indices 0..max-1 by ascending y and returns the order. A swap happens
		/// only when y is strictly smaller, so equal y keeps index order. Slots from max to
		/// length-1 stay 0, and y must hold at least max entries. Example: y = {50, 20, 30} with
		/// max 3 returns {1, 2, 0}.
		/// </summary>
		private int[] TupDown(int length, int[] y, int max)
		{
			int i = 0;
			int j = 0;
			int[] TUpDown = new int[length];
			for (i = 0; i < max; i++)
			{
				TUpDown[i] = i;
			}
			for (i = 0; i < max; i++)
			{
				for (int k = i; k > 0; k--)
				{
					if (y[TUpDown[k]] < y[TUpDown[k - 1]])
					{
						j = TUpDown[k - 1];
						TUpDown[k - 1] = TUpDown[k];
						TUpDown[k] = j;
					}
					else
					{
						break;
					}
				}
			}
			return TUpDown;
		}
		/// <summary>
		/// Draws queued stall figures back to front, handling only standing poses (below 12) and
		/// the 12/13 sway; other animation values draw nothing. With mode 1 the front buyer also
		/// shows the bought item and its price.
		/// </summary>
		private void liveHumanStallDraw(bririlin.unity.ui.Graphics g, int max, int[] tx, int[] ty, int[] anime, int[] alpha, int[] graph, int[] TUpDown, int mode)
		{
			for (int index = 0; index < max; index++)
			{
				int drawX = tx[TUpDown[index]] / 10 - 9;
				int drawY = ty[TUpDown[index]] / 10 - 30 - 25;
				int frame = 0;
				if (anime[TUpDown[index]] < 12)
				{
					frame = anime[TUpDown[index]] % 3 + (anime[TUpDown[index]] / 6) * 3;
					// A fully opaque figure is drawn without pushing a blend mode.
					if (alpha[TUpDown[index]] < 0xff)
					{
						g.PushRenderMode(1, alpha[TUpDown[index]], 0xff - alpha[TUpDown[index]]);
					}
					g.DrawImage(MyFormBase.imgLiveHuman[graph[TUpDown[index]]], drawX, drawY, (frame % 3) * 0x10, ((frame / 3) * 30) + (MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60), 0x10, 0x1e);
					g.SetColor(0xff, 0xff, 0xff);
					// The purchase popup shows during the second half of the buy time: with
					// HumanGoodsBuyTime 60 it appears while the stall time is 30 to 60, rising as
					// time passes beyond the halfway point.
					if (((mode == 1) && (MyFormBase.HumanGoodsStallTime[TUpDown[index]] >= (MyFormBase.HumanGoodsBuyTime / 2))) && (MyFormBase.HumanGoodsStallTime[TUpDown[index]] <= MyFormBase.HumanGoodsBuyTime))
					{
						g.ClearClip();
						int rise = Graph.Easing(0, 10, 10, MyFormBase.HumanGoodsStallTime[TUpDown[index]] - (MyFormBase.HumanGoodsBuyTime / 2), 100);
						// Item icons are 40x40 cells six to a row, drawn at 20x20; GoodsGraph
						// value 8 reads column 2, row 1, from source (80, 40). A selection of -1
						// sets the Zaikogire fields instead of drawing an item.
						if (MyFormBase.HumanGoodsStallSelect[TUpDown[index]] != -1)
						{
							g.DrawScaledImage(MyFormBase.imgGoodsGraph, 188f, 165 - rise, 20f, 20f, 40 * (MyFormBase.GoodsGraph[MyFormBase.HumanGoodsStallSelect[TUpDown[index]]] % 6), 40 * (MyFormBase.GoodsGraph[MyFormBase.HumanGoodsStallSelect[TUpDown[index]]] / 6), 40, 40);
							MyFormBase.DrawYen(g, 0xd3, 0xb0 - rise, MyFormBase.HumanGoodsStallVar[TUpDown[index]], 4, 0);
						}
						else
						{
							MyFormBase.ZaikogireTiming = 1;
							MyFormBase.ZaikogireTime = 10;
						}
					}
					if (alpha[TUpDown[index]] < 0xff)
					{
						g.PopRenderMode();
					}
				}
				else if ((anime[TUpDown[index]] == 12) || (anime[TUpDown[index]] == 13))
				{
					if (anime[TUpDown[index]] % 2 == 0)
					{
						drawX += 2;
					}
					else
					{
						drawX--;
					}
					g.PushRenderMode(1, alpha[TUpDown[index]], 0xff - alpha[TUpDown[index]]);
					g.DrawImage(MyFormBase.imgLiveHuman[graph[TUpDown[index]]], drawX - 3, drawY, 0x30, (anime[TUpDown[index]] % 2) * 30 + (MyFormBase.LiveKurai[MyFormBase.LiveIndex] * 60), 0x16, 30);
					g.PopRenderMode();
				}
			}
		}
		/// <summary>
		/// Advances audience figure t by one frame. TKansei raises the idle sway chance, and Mode 1
		/// holds the figure in pose 9 once it stops.
		/// </summary>
		private void liveHuman(int t, int TKansei, int Mode)
		{
			int chance = 0;
			if (MyFormBase.HumanDexAlpha[t] < 0xff)
			{
				MyFormBase.HumanDexAlpha[t] += 20;
			}
			// In mode 0 the target is the spot's point scaled by 10, or a random point from
			// Rndm(240) and 180 + Rndm(0x17) when there is no spot.
			if (MyFormBase.HumanDexMode[t] == 0)
			{
				MyFormBase.HumanDexMode[t] = 1;
				if (MyFormBase.HumanDexSpot[t] >= 0)
				{
					MyFormBase.HumanDexPX[t] = MyFormBase.LiveHumanDexX(MyFormBase.HumanDexSpot[t]) * 10;
					MyFormBase.HumanDexPY[t] = MyFormBase.LiveHumanDexY(MyFormBase.HumanDexSpot[t]) * 10;
				}
				else
				{
					MyFormBase.HumanDexPX[t] = 0 + (MyFormBase.Rndm(240) * 10);
					MyFormBase.HumanDexPY[t] = (180 + MyFormBase.Rndm(0x17)) * 10;
					MyFormBase.HumanDexSpot[t] = -1;
				}
			}
			if (MyFormBase.HumanDexMode[t] == 2)
			{
				// cheerStart is the FormTime + LiveOpenTime threshold after which everyone cheers;
				// it depends on ZyuminService[ArtistIndex][3] and, when that is 0, on EncoreFlag.
				int cheerStart = 0;
				if (MyFormBase.ZyuminService[MyFormBase.ArtistIndex][3] == 0)
				{
					if (MyFormBase.EncoreFlag == 0)
					{
						cheerStart = 0x3e8;
					}
					else
					{
						cheerStart = 340;
					}
				}
				else
				{
					cheerStart = 490;
				}
				if ((MyFormBase.FormTime + MyFormBase.LiveOpenTime) > cheerStart)
				{
					int[] cheerFront = new int[] { 20, 0x15, 0x16, 0x17, 0x18, 0x19, 0x19, 0x1a, 0x1b, 0x1c, 0x1d, 0x1e, 0x1f, 0x20, 0x20, 0x21 };
					int[] cheerBack = new int[] { 0x2f, 0x30, 0x31, 0x32, 0x33, 0x34, 0x34, 0x35, 0x28, 0x29, 0x2a, 0x2b, 0x2c, 0x2d, 0x2d, 0x2e };
					// Spot % 14 / 7 is 0 for spots 0 to 6 (front table) and 1 for spots 7 to 13
					// (back table). The pose advances every 5 ticks: FormTime2 47 gives entry 9.
					// Both tables have 16 entries.
					MyFormBase.HumanDexAnime[t] = (((MyFormBase.HumanDexSpot[t] % 14) / 7) == 0) ? cheerFront[(MyFormBase.FormTime2 / 5) % cheerFront.Length] : cheerBack[(MyFormBase.FormTime2 / 5) % cheerFront.Length];
				}
				else if (MyFormBase.HumanDexTime[t] == 0)
				{
					// Before cheering, an idle figure starts a sway when Rndm(chance) returns 0;
					// TKansei 1 lowers chance from 120 to 20.
					chance = 120;
					if (TKansei == 1)
					{
						chance = 20;
					}
					if (MyFormBase.Rndm(chance) == 0)
					{
						MyFormBase.HumanDexTime[t] = 1;
					}
				}
				// The sway timer counts up to 30 and then resets. At 2 it sets pose 12 or 13 by
				// row, and at 0x12 it restores rest pose 0 or 6. Once cheering starts, the timer
				// stops advancing.
				if ((MyFormBase.HumanDexTime[t] > 0) && ((MyFormBase.FormTime + MyFormBase.LiveOpenTime) < cheerStart))
				{
					MyFormBase.HumanDexTime[t]++;
					if (MyFormBase.HumanDexTime[t] > 30)
					{
						MyFormBase.HumanDexTime[t] = 0;
					}
					if (MyFormBase.HumanDexTime[t] == 2)
					{
						MyFormBase.HumanDexAnime[t] = 12 + ((MyFormBase.HumanDexSpot[t] % 14) / 7);
					}
					else if (MyFormBase.HumanDexTime[t] == 0x12)
					{
						MyFormBase.HumanDexAnime[t] = ((MyFormBase.HumanDexSpot[t] % 14) / 7) * 6;
					}
				}
				// A heart can start only when none is showing, HumanDexHeartTime2 is a multiple of
				// HumanDexHeartTiming, liveSelectCDFlag is set and more than 60 frames remain
				// before LiveTimeMax.
				if ((((MyFormBase.HumanDexHeartTime[t] <= 0) && ((MyFormBase.HumanDexHeartTime2[t] % MyFormBase.HumanDexHeartTiming) == 0)) && MyFormBase.liveSelectCDFlag) && (MyFormBase.FormTime < (MyFormBase.LiveTimeMax - 60)))
				{
					int heartRange = 200;
					if ((MyFormBase.ZyuminService[MyFormBase.ArtistIndex][0] == 0) && (MyFormBase.serviceType == 1))
					{
						heartRange -= MyFormBase.serviceVal * 2;
					}
					// The roll succeeds when Rndm(heartRange) + 1 is below twice the figure type's
					// popularity for the selected song; serviceVal 20 shrinks the range from 200
					// to 160.
					if ((MyFormBase.Rndm(heartRange) + 1) < (MyFormBase.ThemaHumanPop[MyFormBase.HumanDexType[t]][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]] * 2))
					{
						MyFormBase.HeartSet(t);
					}
				}
				MyFormBase.HumanDexHeartTime2[t]++;
			}
			int moving = 0;
			// 40 tenfold units is 4 pixels; arriving in mode 1 snaps exactly onto the target so
			// later equality checks hold.
			if (MyFormBase.Distan(MyFormBase.HumanDexX[t], MyFormBase.HumanDexY[t], MyFormBase.HumanDexPX[t], MyFormBase.HumanDexPY[t]) <= 40)
			{
				if (MyFormBase.HumanDexMode[t] == 1)
				{
					MyFormBase.HumanDexX[t] = MyFormBase.HumanDexPX[t];
					MyFormBase.HumanDexY[t] = MyFormBase.HumanDexPY[t];
					MyFormBase.HumanDexMode[t] = 2;
					// Facing from degree: 0 gives (360 + 90) % 360 / 90 * 3 = 3, 90 gives 0, and
					// 180 gives 9. A spot overrides this with its row's rest pose, and Mode 1
					// forces 9.
					MyFormBase.HumanDexAnime[t] = ((360 - MyFormBase.HumanDexDegree[t]) + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanDexSpot[t] >= 0)
					{
						MyFormBase.HumanDexAnime[t] = ((MyFormBase.HumanDexSpot[t] % 14) / 7) * 6;
					}
					if (Mode == 1)
					{
						MyFormBase.HumanDexAnime[t] = 9;
					}
				}
			}
			else
			{
				moving = 1;
			}
			if (moving == 1)
			{
				int targetDegree = MyFormBase.Atan2(MyFormBase.HumanDexX[t], MyFormBase.HumanDexY[t], MyFormBase.HumanDexPX[t], MyFormBase.HumanDexPY[t]);
				int current = (MyFormBase.HumanDexDegree[t] + 360) % 360;
				int target = (targetDegree + 360) % 360;
				int diff = 0;
				if (current < target)
				{
					current += 360;
					diff = current - target;
				}
				if (current > target)
				{
					target += 360;
					diff = target - current;
				}
				int step = 0;
				int humanDexDegree = MyFormBase.HumanDexDegree[t];
				int turn = 0;
				if (diff < 180)
				{
					step = diff / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
					humanDexDegree += step;
				}
				else
				{
					step = (360 - diff) / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
				turn = -step;
				}
				humanDexDegree += turn;
				if (humanDexDegree < -90)
				{
					humanDexDegree += 360;
				}
				else if (humanDexDegree >= 270)
				{
					humanDexDegree -= 360;
				}
				// The stored heading is set directly to the bearing toward the target, normalised
				// to 0..359.
				MyFormBase.HumanDexDegree[t] = targetDegree;
				MyFormBase.HumanDexDegree[t] = (MyFormBase.HumanDexDegree[t] + 360) % 360;
				// The walk counter cycles 0..15; dividing by 4 picks one of four WalkAnime steps,
				// to which the facing block (0, 3, 6 or 9) is added.
				MyFormBase.HumanDexWalk[t]++;
				if (MyFormBase.HumanDexWalk[t] >= 0x10)
				{
					MyFormBase.HumanDexWalk[t] = 0;
				}
				MyFormBase.HumanDexAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanDexWalk[t] / 4] + ((((360 - MyFormBase.HumanDexDegree[t]) + 90) % 360) / 90) * 3;
				// The degree is mapped onto the 240-entry tables as (deg + 450) * 2 / 3 % 240, so
				// 0 gives 60. The table value times 8 / 100 is the per-frame step in tenfold
				// units.
				MyFormBase.HumanDexX[t] += (MyFormBase.sintbl[(((MyFormBase.HumanDexDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
				MyFormBase.HumanDexY[t] += (MyFormBase.costbl[(((MyFormBase.HumanDexDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
			}
			if ((Mode == 1) && (moving == 0))
			{
				MyFormBase.HumanDexAnime[t] = 9;
			}
		}
		/// <summary>
		/// Moves sign-stall queue figure t toward a slot five to a row. pY feeds the x target and
		/// pX the y target, and the same values are reused unchanged in the walk code below.
		/// </summary>
		private void liveHumanSignStall(int t, int TKansei, int Mode)
		{
			int chance = 0;
			int pY = 0x4e2;
			int pX = 0xa28;
			if (MyFormBase.HumanDexStallAlpha[t] < 0xff)
			{
				MyFormBase.HumanDexStallAlpha[t] += 20;
			}
			if (MyFormBase.HumanDexStallMode[t] == 0)
			{
				MyFormBase.HumanDexStallMode[t] = 1;
				int rowOffset = (t / 5) * 50;
				// t % 10 == 0 already implies t % 5 == 0, so signStallSwitch flips once at the
				// start of each row of five, giving alternate rows different HumanStallRow
				// layouts.
				if (((t % 5) == 0) || ((t % 10) == 0))
				{
					MyFormBase.signStallSwitch = (MyFormBase.signStallSwitch + 1) % 2;
				}
				MyFormBase.HumanDexStallPX[t] = this.HumanStallRow(t, pY, 5, rowOffset, MyFormBase.signStallSwitch);
				// Each row of five sits 100 tenfold units (10 px) further down: t = 7 is row 1, so
				// its y is pX + 100.
				MyFormBase.HumanDexStallPY[t] = pX + ((t / 5) * 100);
			}
			if (MyFormBase.HumanDexStallMode[t] == 2)
			{
				// Sign-stall figures use a fixed threshold of 490, and their cheer frame follows
				// FormTime rather than FormTime2.
				if ((MyFormBase.FormTime + MyFormBase.LiveOpenTime) > 490)
				{
					int[] cheer;
					int[] cheerFront = new int[] { 20, 0x15, 0x16, 0x17, 0x18, 0x19, 0x19, 0x1a, 0x1b, 0x1c, 0x1d, 0x1e, 0x1f, 0x20, 0x20, 0x21 };
					int[] cheerBack = new int[] { 0x2f, 0x30, 0x31, 0x32, 0x33, 0x34, 0x34, 0x35, 0x28, 0x29, 0x2a, 0x2b, 0x2c, 0x2d, 0x2d, 0x2e };
					if (((MyFormBase.HumanDexStallSpot[t] % 14) / 7) == 0)
					{
						cheer = cheerFront;
					}
					else
					{
						cheer = cheerBack;
					}
					MyFormBase.HumanDexStallAnime[t] = cheer[(MyFormBase.FormTime / 5) % cheer.Length];
				}
				else if (MyFormBase.HumanDexStallTime[t] == 0)
				{
					chance = 120;
					if (TKansei == 1)
					{
						chance = 20;
					}
					if (MyFormBase.Rndm(chance) == 0)
					{
						MyFormBase.HumanDexStallTime[t] = 1;
					}
				}
				// Unlike liveHuman, the sway timer here keeps running after cheering begins.
				if (MyFormBase.HumanDexStallTime[t] > 0)
				{
					MyFormBase.HumanDexStallTime[t]++;
					if (MyFormBase.HumanDexStallTime[t] > 30)
					{
						MyFormBase.HumanDexStallTime[t] = 0;
					}
					if (MyFormBase.HumanDexStallTime[t] == 2)
					{
						MyFormBase.HumanDexStallAnime[t] = 12 + ((MyFormBase.HumanDexStallSpot[t] % 14) / 7);
					}
					else if (MyFormBase.HumanDexStallTime[t] == 0x12)
					{
						MyFormBase.HumanDexStallAnime[t] = ((MyFormBase.HumanDexStallSpot[t] % 14) / 7) * 6;
					}
				}
			}
			int moving = 0;
			if (MyFormBase.Distan(MyFormBase.HumanDexStallX[t], MyFormBase.HumanDexStallY[t], MyFormBase.HumanDexStallPX[t], MyFormBase.HumanDexStallPY[t]) <= 40)
			{
				if (MyFormBase.HumanDexStallMode[t] == 1)
				{
					MyFormBase.HumanDexStallX[t] = MyFormBase.HumanDexStallPX[t];
					MyFormBase.HumanDexStallY[t] = MyFormBase.HumanDexStallPY[t];
					MyFormBase.HumanDexStallMode[t] = 2;
					MyFormBase.HumanDexStallAnime[t] = ((360 - MyFormBase.HumanDexStallDegree[t]) + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanDexStallSpot[t] >= 0)
					{
						MyFormBase.HumanDexStallAnime[t] = ((MyFormBase.HumanDexStallSpot[t] % 14) / 7) * 6;
					}
					if (Mode == 1)
					{
						MyFormBase.HumanDexStallAnime[t] = 9;
					}
				}
			}
			else
			{
				moving = 1;
			}
			if (moving == 1)
			{
				int targetDegree = MyFormBase.Atan2(MyFormBase.HumanDexStallX[t], MyFormBase.HumanDexStallY[t], MyFormBase.HumanDexStallPX[t], MyFormBase.HumanDexStallPY[t]);
				int current = (MyFormBase.HumanDexStallDegree[t] + 360) % 360;
				int target = (targetDegree + 360) % 360;
				int diff = 0;
				if (current < target)
				{
					current += 360;
					diff = current - target;
				}
				if (current > target)
				{
					target += 360;
					diff = target - current;
				}
				int step = 0;
				int humanDexStallDegree = MyFormBase.HumanDexStallDegree[t];
				int turn = 0;
				if (diff < 180)
				{
					step = diff / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
					humanDexStallDegree += step;
				}
				else
				{
					step = (360 - diff) / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
					turn = -step;
				}
				humanDexStallDegree += turn;
				if (humanDexStallDegree < -90)
				{
					humanDexStallDegree += 360;
				}
				else if (humanDexStallDegree >= 270)
				{
					humanDexStallDegree -= 360;
				}
				MyFormBase.HumanDexStallDegree[t] = targetDegree;
				MyFormBase.HumanDexStallDegree[t] = (MyFormBase.HumanDexStallDegree[t] + 360) % 360;
				MyFormBase.HumanDexStallWalk[t]++;
				if (MyFormBase.HumanDexStallWalk[t] >= 0x10)
				{
					MyFormBase.HumanDexStallWalk[t] = 0;
				}
				MyFormBase.HumanDexStallAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanDexStallWalk[t] / 4] + ((((360 - MyFormBase.HumanDexStallDegree[t]) + 90) % 360) / 90) * 3;
				MyFormBase.HumanDexStallX[t] += (MyFormBase.sintbl[(((MyFormBase.HumanDexStallDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
				MyFormBase.HumanDexStallY[t] += (MyFormBase.costbl[(((MyFormBase.HumanDexStallDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
			}
			// A stopped sign-stall figure in Mode 1 rests on frame 0, not pose 9.
			if ((Mode == 1) && (moving == 0))
			{
				MyFormBase.HumanDexStallAnime[t] = 0;
			}
		}
		/// <summary>
		/// Moves goods-stall queue figure t, four to a row. The figure at the counter point counts
		/// up HumanGoodsStallTime; on reaching HumanGoodsBuyTime it adds to HumanGoodsBuyCount, the
		/// queue targets shift forward and the buyer walks off.
		/// </summary>
		private void liveHumanGoodsStall(int t, int TKansei)
		{
			int pY = 0x816;
			int pX = 0xa28;
			int perRow = 4;
			int rowOffset = (t / perRow) * 50;
			if (MyFormBase.HumanGoodsStallAlpha[t] < 0xff)
			{
				MyFormBase.HumanGoodsStallAlpha[t] += 20;
			}
			if (MyFormBase.HumanGoodsStallMode[t] == 0)
			{
				MyFormBase.HumanGoodsStallMode[t] = 1;
				if (((t % perRow) == 0) || ((t % (perRow * 2)) == 0))
				{
					MyFormBase.goodsStallSwitch1 = (MyFormBase.goodsStallSwitch1 + 1) % 2;
				}
				MyFormBase.HumanGoodsStallPX[t] = this.HumanStallRow(t, pY, perRow, rowOffset, MyFormBase.goodsStallSwitch1);
				MyFormBase.HumanGoodsStallPY[t] = pX + ((t / perRow) * 100);
			}
			int moving = 0;
			if (MyFormBase.Distan(MyFormBase.HumanGoodsStallX[t], MyFormBase.HumanGoodsStallY[t], MyFormBase.HumanGoodsStallPX[t], MyFormBase.HumanGoodsStallPY[t]) <= 40)
			{
				if (MyFormBase.HumanGoodsStallMode[t] == 1)
				{
					MyFormBase.HumanGoodsStallX[t] = MyFormBase.HumanGoodsStallPX[t];
					MyFormBase.HumanGoodsStallY[t] = MyFormBase.HumanGoodsStallPY[t];
					MyFormBase.HumanGoodsStallMode[t] = 2;
					MyFormBase.HumanGoodsStallAnime[t] = ((360 - MyFormBase.HumanGoodsStallDegree[t]) + 90) % 360 / 90 * 3;
					if (MyFormBase.HumanGoodsStallSpot[t] >= 0)
					{
						MyFormBase.HumanGoodsStallAnime[t] = ((MyFormBase.HumanGoodsStallSpot[t] % 14) / 7) * 6;
					}
					MyFormBase.HumanGoodsStallAnime[t] = 9;
				}
			}
			else
			{
				moving = 1;
			}
			if (moving == 1)
			{
				int targetDegree = MyFormBase.Atan2(MyFormBase.HumanGoodsStallX[t], MyFormBase.HumanGoodsStallY[t], MyFormBase.HumanGoodsStallPX[t], MyFormBase.HumanGoodsStallPY[t]);
				int current = (MyFormBase.HumanGoodsStallDegree[t] + 360) % 360;
				int target = (targetDegree + 360) % 360;
				int diff = 0;
				if (current < target)
				{
					current += 360;
					diff = current - target;
				}
				if (current > target)
				{
					target += 360;
					diff = target - current;
				}
				int step = 0;
				int humanGoodsStallDegree = MyFormBase.HumanGoodsStallDegree[t];
				int turn = 0;
				if (diff < 180)
				{
					step = diff / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
					humanGoodsStallDegree += step;
				}
				else
				{
					step = (360 - diff) / 3;
					if (step >= MyFormBase.HumanRange)
					{
						step = MyFormBase.HumanRange;
					}
					turn = -step;
				}
				humanGoodsStallDegree += turn;
				if (humanGoodsStallDegree < -90)
				{
					humanGoodsStallDegree += 360;
				}
				else if (humanGoodsStallDegree >= 270)
				{
					humanGoodsStallDegree -= 360;
				}
				MyFormBase.HumanGoodsStallDegree[t] = targetDegree;
				MyFormBase.HumanGoodsStallDegree[t] = (MyFormBase.HumanGoodsStallDegree[t] + 360) % 360;
				MyFormBase.HumanGoodsStallWalk[t]++;
				if (MyFormBase.HumanGoodsStallWalk[t] >= 0x10)
				{
					MyFormBase.HumanGoodsStallWalk[t] = 0;
				}
				MyFormBase.HumanGoodsStallAnime[t] = MyFormBase.WalkAnime[MyFormBase.HumanGoodsStallWalk[t] / 4] + ((((360 - MyFormBase.HumanGoodsStallDegree[t]) + 90) % 360) / 90) * 3;
				MyFormBase.HumanGoodsStallX[t] += (MyFormBase.sintbl[(((MyFormBase.HumanGoodsStallDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
				MyFormBase.HumanGoodsStallY[t] += (MyFormBase.costbl[(((MyFormBase.HumanGoodsStallDegree[t] + 90) + 360) * 2) / 3 % 240] * 8) / 100;
			}
			if (moving == 0)
			{
				MyFormBase.HumanGoodsStallAnime[t] = 0;
				// Only a figure standing exactly at the counter point, which the arrival snap
				// guarantees, advances its purchase timer.
				if ((MyFormBase.HumanGoodsStallX[t] == pY) && (MyFormBase.HumanGoodsStallY[t] == pX))
				{
					MyFormBase.HumanGoodsStallTime[t]++;
					// Testing for equality raises HumanGoodsBuyCount once per buyer, even though
					// the timer keeps running afterwards.
					if (MyFormBase.HumanGoodsStallTime[t] == MyFormBase.HumanGoodsBuyTime)
					{
						MyFormBase.HumanGoodsBuyCount++;
					}
					if (MyFormBase.HumanGoodsStallTime[t] >= MyFormBase.HumanGoodsBuyTime)
					{
						// From the last slot down to HumanGoodsBuyCount, each figure takes its
						// predecessor's target and returns to mode 1, so the whole queue steps
						// forward one place.
						for (int i = MyFormBase.HumanGoodsStallPX.Length - 1; i >= MyFormBase.HumanGoodsBuyCount; i--)
						{
							MyFormBase.HumanGoodsStallSpot[i] = 0;
							MyFormBase.HumanGoodsStallMode[i] = 1;
							int rank = i - MyFormBase.HumanGoodsBuyCount;
							rowOffset = (rank / perRow) * 50;
							MyFormBase.HumanGoodsStallPX[i] = MyFormBase.HumanGoodsStallPX[i - 1];
							MyFormBase.HumanGoodsStallPY[i] = MyFormBase.HumanGoodsStallPY[i - 1];
						}
						// The buyer is sent toward x 0xfa0 on the counter row. From the next frame
						// it is moving, so this block does not repeat for it.
						MyFormBase.HumanGoodsStallPX[t] = 0xfa0;
						MyFormBase.HumanGoodsStallPY[t] = pX;
					}
				}
			}
			// After purchase the timer keeps counting every frame, even while walking away, so the
			// popup window checked in liveHumanStallDraw is passed and stays closed.
			if (MyFormBase.HumanGoodsStallTime[t] >= MyFormBase.HumanGoodsBuyTime)
			{
				MyFormBase.HumanGoodsStallTime[t]++;
			}
		}
	}

}
