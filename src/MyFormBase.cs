using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using java.util;
namespace form
{
  public partial class MyFormBase : FormBase
  {
    public static int CallItemData(int t)
    {
      // Cost is 20% of KaishaData, rounded down to a multiple of 10, with a floor of 30. For
      // example, 1234 gives 246, then 240; 100 gives 20, which is raised to 30. An entry of 0 in
      // ItemData makes the cost 0 regardless.
      int cost = MyFormBase.KaishaData * 20 / 100;
      if (MyFormBase.ItemData[t] == 0)
        cost = 0;
      else if ((cost = cost / 10 * 10) < 30)
        cost = 30;
      return cost;
    }
    public static int CallGraphSeibetu(int TGraph)
    {
      // The result is 0 when TGraph is in the list and 1 otherwise.
      int result = 1;
      int[] graphList = new int[17]
      {
        0,
        6,
        7,
        8,
        9,
        14,
        15,
        16,
        17,
        22,
        25,
        30,
        31,
        32,
        34,
        42,
        43
      };
      for (int index = 0; index < graphList.Length; ++index)
      {
        if (graphList[index] == TGraph)
        {
          result = 0;
          break;
        }
      }
      return result;
    }
    public static int CallItemHiyou(int t)
    {
      int cost = MyFormBase.ItemHiyou[t];
      if (MyFormBase.ItemHeruka[t] == 0)
      {
        int count = 0;
        // This counts every item with ItemHeruka 0 that is held, including t itself. The surcharge
        // grows steeply with the count, and any count outside 1..5 adds nothing.
        for (int index = 0; index < MyFormBase.ItemMax; ++index)
        {
          if (MyFormBase.ItemHeruka[index] == 0 && MyFormBase.ItemHave[index] >= 1)
            ++count;
        }
        if (count == 1)
          cost += 1000;
        else if (count == 2)
          cost += 2000;
        else if (count == 3)
          cost += 6000;
        else if (count == 4)
          cost += 20000;
        else if (count == 5)
          cost += 48000;
      }
      // The office surcharge is added on top, whatever the ItemHeruka branch did.
      if (MyFormBase.KaishaOffice == 1)
        cost += 1500;
      else if (MyFormBase.KaishaOffice == 2)
        cost += 5000;
      return cost;
    }
    public static void AddFuki(int TCX, int TCY, int TWX)
    {
      // FukiMax is both the count and the next free slot in the parallel FukiCX/FukiCY/FukiWX
      // arrays.
      MyFormBase.FukiCX[MyFormBase.FukiMax] = TCX;
      MyFormBase.FukiCY[MyFormBase.FukiMax] = TCY;
      MyFormBase.FukiWX[MyFormBase.FukiMax] = TWX;
      ++MyFormBase.FukiMax;
    }
    public static int SoundMainBGM()
    {
      int bgm = 0;
      // Office values 0..2 map to the same BGM number. Any other value falls back to 0.
      if (MyFormBase.KaishaOffice == 0)
        bgm = 0;
      else if (MyFormBase.KaishaOffice == 1)
        bgm = 1;
      else if (MyFormBase.KaishaOffice == 2)
        bgm = 2;
      return bgm;
    }
    public static void Calcu(long TMoney, int TMode)
    {
      if (TMoney >= 0L)
      {
        // The sign picks the row: row 0 collects amounts of 0 or more and row 1 collects the
        // magnitude of negative ones. All three columns of that row get the same amount. The long
        // is truncated to int before it is added.
        MyFormBase.SyusiList[TMode][0][0] += (int) TMoney;
        MyFormBase.SyusiList[TMode][0][1] += (int) TMoney;
        MyFormBase.SyusiList[TMode][0][2] += (int) TMoney;
      }
      else
      {
        MyFormBase.SyusiList[TMode][1][0] += -(int) TMoney;
        MyFormBase.SyusiList[TMode][1][1] += -(int) TMoney;
        MyFormBase.SyusiList[TMode][1][2] += -(int) TMoney;
      }
      // Shikin moves by the signed amount, so income raises it and expense lowers it.
      MyFormBase.Shikin += (int) TMoney;
    }
    public string AddZero(long TNum, int TKeta)
    {
      string str = JString.ValueOf(TNum);
      // Strings already TKeta long or longer come back unchanged.
      if (str.Length < TKeta)
      {
        int pad = TKeta - str.Length;
        for (int index = 0; index < pad; ++index)
          str = "0" + str;
      }
      return str;
    }
    public static int Rndm(int RndInt)
    {
      if (RndInt <= 0)
        RndInt = 1;
      // The remainder can be negative, so Abs maps it into 0..RndInt-1. A bound of 0 or less is
      // treated as 1, which makes the result always 0.
      int result = JMath.Abs(MyFormBase.Rnd.NextInt() % RndInt);
      return result;
    }
    public static void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
    {
      int screenWidth = 240;
      int screenHeight = 240;
      g.SetColor(109, 58, 102);
      // Three filled rects, each 1 px smaller than the last, give the two-tone border. All of them
      // are centred on a fixed 240x240 area and shifted down by GTop.
      g.FillRect((float) (screenWidth / 2 - GWidth / 2 - 2), (float) (screenHeight / 2 - GHeight / 2 - 2 + GTop), (float) (GWidth + 5), (float) (GHeight + 5 - 1));
      g.SetColor(202, 188, 229);
      g.FillRect((float) (screenWidth / 2 - GWidth / 2 - 1), (float) (screenHeight / 2 - GHeight / 2 - 1 + GTop), (float) (GWidth + 2), (float) (GHeight + 2 - 1));
      g.SetColor(249, 242, 247);
      g.FillRect((float) (screenWidth / 2 - GWidth / 2), (float) (screenHeight / 2 - GHeight / 2 + GTop), (float) GWidth, (float) (GHeight - 1));
      g.DrawImage(MyFormBase.imgMain, (float) (screenWidth / 2 - GWidth / 2), (float) (screenHeight / 2 - GHeight / 2 + GTop), 0, 51, GWidth - 2, 17);
      // The header strip is copied in two pieces when the window is wide enough. The second piece
      // starts 120 px in.
      if (GWidth - 1 >= 120)
        g.DrawImage(MyFormBase.imgMain, (float) (screenWidth / 2 - GWidth / 2 + 120), (float) (screenHeight / 2 - GHeight / 2 + GTop), 0, 51, GWidth - 120, 17);
      g.SetColor(0, 0, 100);
      // The title is drawn centred on the horizontal midpoint of the window.
      g.DrawString(T_S, (float) (screenWidth / 2), (float) (screenHeight / 2 - GHeight / 2 - 1 + GTop + 15 - 12 + 1), 2);
      g.SetColor(0, 0, 0);
    }
    public void DrawTargetBox(Graphics g, int x, int y, int GWidth, int GHeight)
    {
      g.SetColor(70, 84, 79);
      // The three rects shrink by 1 px per side, giving a dark outline, a mid border and a light
      // fill.
      g.FillRect((float) (x + 2 - 2), (float) (y + 2 - 2), (float) (GWidth - 5 + 5), (float) (GHeight - 5 + 5));
      g.SetColor(160, 177, 240);
      g.FillRect((float) (x + 2 - 1), (float) (y + 2 - 1), (float) (GWidth - 5 + 2), (float) (GHeight - 5 + 2));
      g.SetColor(240, 242, 250);
      g.FillRect((float) (x + 2), (float) (y + 2), (float) (GWidth - 5), (float) (GHeight - 5));
    }
    public static void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
    {
      g.SetColor(byte.MaxValue, byte.MaxValue, byte.MaxValue);
      g.FillRect((float) BoxX1, (float) BoxY1, (float) (BoxX2 - BoxX1), (float) (BoxY2 - BoxY1));
      g.SetColor(224, 199, 229);
      g.DrawRect((float) (BoxX1 + 1), (float) (BoxY1 + 1), (float) (BoxX2 - BoxX1 - 3), (float) (BoxY2 - BoxY1 - 3));
      g.SetColor(240, 242, 250);
      // Corner squares are first blanked with the background colour, then covered with 4x4
      // rounded-corner tiles from imgMain.
      g.FillRect((float) BoxX1, (float) BoxY1, 4f, 4f);
      g.FillRect((float) (BoxX2 - 4), (float) BoxY1, 4f, 4f);
      g.FillRect((float) (BoxX2 - 4), (float) (BoxY2 - 4), 4f, 4f);
      g.FillRect((float) BoxX1, (float) (BoxY2 - 4), 4f, 4f);
      g.DrawImage(MyFormBase.imgMain, (float) BoxX1, (float) BoxY1, 8, 0, 4, 4);
      g.DrawImage(MyFormBase.imgMain, (float) (BoxX2 - 4), (float) BoxY1, 12, 0, 4, 4);
      g.DrawImage(MyFormBase.imgMain, (float) (BoxX2 - 4), (float) (BoxY2 - 4), 12, 4, 4, 4);
      g.DrawImage(MyFormBase.imgMain, (float) BoxX1, (float) (BoxY2 - 4), 8, 4, 4, 4);
    }
    public static void OldDrawFuki2(Graphics g, int tx, int ty, int TFuki)
    {
      // TFuki is 1-based into fukidasiText, and only 1..Length-1 is accepted. The value 999
      // bypasses the check because it shows the selected song's name instead.
      if (TFuki >= MyFormBase.fukidasiText.Length || TFuki - 1 < 0)
      {
        if (TFuki != 999)
          return;
      }
      bririlin.unity.ui.Font font = g.GetFont((bririlin.unity.ui.Font) null);
      font.SetSize(10, true);
      g.SetFont(font);
      int width = 0;
      if (TFuki == 999)
        width = font.StringWidth2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]]);
      else
        width = font.StringWidth2(MyFormBase.fukidasiText[TFuki - 1]);
      // The balloon is built from the left and right halves of a 72 px wide strip. Each half is
      // about (width+14)/2 wide, so the two meet in the middle around the text.
      g.DrawImage(MyFormBase.imgMain, (float) (tx - (width + 14) / 2), (float) ty, 0, 195, (width + 16) / 2 + 1, 18);
      g.DrawImage(MyFormBase.imgMain, (float) (tx - (width + 14) / 2 + (width + 14) - (width + 14) / 2), (float) ty, 72 - (width + 14) / 2, 195, (width + 14) / 2, 18);
      // The text is drawn twice: a grey copy 1 px lower acts as a shadow, then the coloured copy
      // on top.
      if (TFuki == 999)
        g.DrawString2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]], (float) (tx - (width + 14) / 2 + 7), (float) (ty + 5), 1, Graphics.GetColorOfRGB(172, 172, 172));
      else
        g.DrawString2(MyFormBase.fukidasiText[TFuki - 1], (float) (tx - (width + 14) / 2 + 7), (float) (ty + 5), 1, Graphics.GetColorOfRGB(172, 172, 172));
      // Balloons 2, 28, 29 and 73 use a red text colour, and all others use blue. DrawFuki2
      // applies the same rule.
      if (TFuki == 2 || TFuki == 28 || (TFuki == 29 || TFuki == 73))
        g.SetColor(byte.MaxValue, (byte) 56, (byte) 56);
      else
        g.SetColor((byte) 12, (byte) 69, (byte) 251);
      if (TFuki == 999)
        g.DrawString2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]], (float) (tx - (width + 14) / 2 + 7), (float) (ty + 4));
      else
        g.DrawString2(MyFormBase.fukidasiText[TFuki - 1], (float) (tx - (width + 14) / 2 + 7), (float) (ty + 4));
      // The font size is reset so later drawing is not left at size 10.
      font.SetSize(0, true);
      g.SetFont(font);
      // The 5x5 tail is drawn just under the balloon, centred on tx.
      g.DrawImage(MyFormBase.imgMain, (float) (tx - 2), (float) (ty + 16), 72, 195, 5, 5);
    }
    public static void DrawFuki2(Graphics g, int tx, int ty, int TFuki)
    {
      string Text;
      if (TFuki == 999)
      {
        Text = MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]];
      }
      else
      {
        if (TFuki >= MyFormBase.fukidasiText.Length || TFuki - 1 < 0)
          return;
        Text = Language.LT(MyFormBase.fukidasiText[TFuki - 1], string.Empty).Trim();
      }
      Balloon balloon = new Balloon(Text, -15972869);
      if (TFuki == 63)
      {
        // Balloon 63 reserves 8 px per digit of FukiRank plus 10 px, so the rank can be drawn with
        // DrawYen to the right of the text. For example, a rank of 1234 has 4 digits and reserves
        // 42 px.
        int digits = (int) System.Math.Log10((double) System.Math.Abs(MyFormBase.FukiRank)) + 1;
        balloon.SetSpace(0, 10 + 8 * digits, 0, 0, new Balloon.BalloonRender((gra, fy, left, right) =>
        {
          int tx1 = (int) right.left + 4;
          int ty1 = -17;
          int rank = MyFormBase.FukiRank;
          MyFormBase.DrawYen(gra, tx1, ty1, rank, 0, 0);
        }));
      }
      if (TFuki == 2 || TFuki == 28 || (TFuki == 29 || TFuki == 73))
        balloon.TextColor = -51144;
      balloon.Draw(g, (float) tx, (float) (ty + 20));
    }
    public static void DrawFuki2_(Graphics g, int tx, int ty, int TFuki)
    {
      g.PushFont(9);
      // TFuki is used without a range check here, unlike DrawFuki2.
      string text = Language.LT(MyFormBase.fukidasiText[TFuki - 1], string.Empty).Trim();
      int ux = g.GetFont((Font) null).StringWidth2(text);
      int left = tx - (ux + 14) / 2;
      g.DrawImage(MyFormBase.imgMain, (float) (tx - (ux + 14) / 2), (float) ty, 0, 195, (ux + 16) / 2 + 1, 18);
      g.DrawImage(MyFormBase.imgMain, (float) (tx - (ux + 14) / 2 + (ux + 14) - (ux + 14) / 2), (float) ty, 72 - (ux + 14) / 2, 195, (ux + 14) / 2, 18);
      g.DrawString2(text, (float) (tx - (ux + 14) / 2 + 7), (float) (ty + 5), 1, Graphics.GetColorOfRGB(172, 172, 172));
      g.SetColor((byte) 12, (byte) 69, (byte) 251);
      g.DrawString2(text, (float) (tx - (ux + 14) / 2 + 7), (float) (ty + 4));
      g.DrawImage(MyFormBase.imgMain, (float) (tx - 2), (float) (ty + 16), 72, 195, 5, 5);
      int labelWidth = g.GetFont((Font) null).StringWidth2(MyFormBase.LT("\u4ECA\u9031"));
      int offset = labelWidth + g.GetFont((Font) null).StringWidth2("\u3000\u3000\u3000 ");
      // The figure's x is nudged per language so it lines up after the translated label.
      if (Language.GetLanguageCode() == "zh-CN" || Language.GetLanguageCode() == "zh")
        left += 11;
      else if (Language.GetLanguageCode() == "ko")
        left += 7;
      MyFormBase.DrawYen(g, left + offset, ty + 3, MyFormBase.FukiRank, 0, 1);
      g.PopFont();
    }
    public static void DrawHuman(Graphics g, int x, int y, int TGraph, int TMode)
    {
      MyFormBase.DrawHuman(g, x, y, TGraph, TMode, -1);
    }
    public static void DrawHuman(
      Graphics g,
      int x,
      int y,
      int TGraph,
      int TMode,
      int TFire)
    {
      MyFormBase.DrawHuman(g, x, y, TGraph, TMode, TFire, 0, 0);
    }
    public static void DrawHuman(
      Graphics g,
      int x,
      int y,
      int TGraph,
      int TMode,
      int TFire,
      int TSmile)
    {
      MyFormBase.DrawHuman(g, x, y, TGraph, TMode, TFire, TSmile, 0);
    }
    public static void DrawHuman(
      Graphics g,
      int x,
      int y,
      int TGraph,
      int TMode,
      int TFire,
      int TSmile,
      int TMask)
    {
      MyFormBase.DrawHuman(g, x, y, TGraph, TMode, TFire, TSmile, TMask, 0);
    }
    public static void DrawHuman(
      Graphics g,
      int x,
      int y,
      int TGraph,
      int TMode,
      int TFire,
      int TSmile,
      int TMask,
      int TJump)
    {
      if (TGraph >= 0)
      {
        int srcX = 0;
        int srcY = 0;
        int srcW = 16;
        int srcH = 30;
        int baseX = x;
        int baseY = y;
        // Modes 0..11 use a 3-column grid of 16x30 frames. For example, TMode 7 gives srcX 16 and
        // srcY 60.
        if (TMode < 12)
        {
          srcX = 16 * (TMode % 3);
          srcY = 30 * (TMode / 3);
        }
        else if (TMode == 26)
        {
          x -= 2;
          y += 11;
          srcX = 128;
          srcY = 60;
          srcW = 20;
          srcH = 19;
        }
        else if (TMode == 31)
        {
          x -= 2;
          y += 10;
          srcX = 128;
          srcY = 79;
          srcW = 20;
          srcH = 20;
        }
        else if (TMode < 50)
        {
          x -= 2;
          // Modes 12..49 use a 5-column grid of 20 px wide frames. For example, TMode 18 gives
          // srcX 68 and srcY 30.
          srcX = 48 + 20 * ((TMode - 12) % 5);
          srcY = 30 * ((TMode - 12) / 5);
          srcW = 20;
        }
        else
        {
          x -= 2;
          srcX = 128;
          // Modes of 50 and above alternate between two rows by parity.
          srcY = 60 + 30 * (TMode % 2);
          srcW = 20;
        }
        if (TFire >= 0)
          g.DrawImage(MyFormBase.imgFire, (float) (baseX - 2 - 6 - 1), (float) (baseY - 1 - 12 - 3 - TJump), 0 + 33 * (MyFormBase.KeyAnimeFire / 3 % 6), 50 * (TFire - 1), 33, 50);
        if (TMode < 50)
        {
          // The shadow is skipped for the frames that are not standing poses (16, 26, 31). It is
          // drawn only when DebugVisKage is 1.
          if (TMode != 16 && TMode != 26 && (TMode != 31 && MyFormBase.DebugVisKage == 1))
            g.DrawImage(MyFormBase.imgMain, (float) (baseX + 1), (float) (baseY + 28), 101, 6, 14, 2);
          g.DrawImage(MyFormBase.imgHuman[TGraph], (float) x, (float) (y - TJump), srcX, srcY, srcW, srcH);
        }
        else
          g.DrawImage(MyFormBase.imgHuman[TGraph], (float) x, (float) y, srcX, srcY, srcW, 30);
        // This table gives each pose the face offset and face type used by the smile and mask
        // overlays. Poses not listed get type 0, which means no overlay.
        int faceType = 0;
        int faceX = 0;
        int faceY = 0;
        if (TMode == 3)
        {
          faceX = 6;
          faceY = 8;
          faceType = 2;
        }
        if (TMode == 4)
        {
          faceX = 6;
          faceY = 9;
          faceType = 2;
        }
        if (TMode == 5)
        {
          faceX = 6;
          faceY = 9;
          faceType = 2;
        }
        if (TMode == 6)
        {
          faceX = 4;
          faceY = 8;
          faceType = 1;
        }
        if (TMode == 7)
        {
          faceX = 4;
          faceY = 9;
          faceType = 1;
        }
        if (TMode == 8)
        {
          faceX = 4;
          faceY = 9;
          faceType = 1;
        }
        if (TMode == 12)
        {
          faceX = 6;
          faceY = 7;
          faceType = 1;
        }
        if (TMode == 13)
        {
          faceX = 6;
          faceY = 9;
          faceType = 1;
        }
        if (TMode == 14)
        {
          faceX = 6;
          faceY = 7;
          faceType = 1;
        }
        if (TMode == 15)
        {
          faceX = 8;
          faceY = 7;
          faceType = 2;
        }
        if (TMode == 16)
        {
          faceX = 6;
          faceY = 9;
          faceType = 1;
        }
        if (TMode == 17)
        {
          faceX = 6;
          faceY = 8;
          faceType = 1;
        }
        if (TMode == 18)
        {
          faceX = 6;
          faceY = 9;
          faceType = 1;
        }
        if (TMode == 20)
        {
          faceX = 8;
          faceY = 7;
          faceType = 2;
        }
        if (TMode == 21)
        {
          faceX = 8;
          faceY = 8;
          faceType = 2;
        }
        if (TMode == 22)
        {
          faceX = 8;
          faceY = 7;
          faceType = 2;
        }
        if (TMode == 23)
        {
          faceX = 8;
          faceY = 9;
          faceType = 2;
        }
        if (TMode == 24)
        {
          faceX = 8;
          faceY = 7;
          faceType = 2;
        }
        if (TMode == 27)
        {
          faceX = 8;
          faceY = 8;
          faceType = 2;
        }
        if (TMode == 28)
        {
          faceX = 8;
          faceY = 9;
          faceType = 2;
        }
        if (TMode == 30)
        {
          faceX = 8;
          faceY = 9;
          faceType = 2;
        }
        if (TMode == 31)
        {
          faceX = 11;
          faceY = 7;
          faceType = 2;
        }
        // These graphics have their face placed lower, so the overlays are shifted to match.
        if (TGraph == 21)
          faceY += 4;
        if (TGraph == 38)
          faceY += 2;
        if (faceType > 0 && TSmile > 0 && TGraph != 31)
          g.DrawImage(MyFormBase.imgHuman[TGraph], (float) (x + faceX - 2 + 0 * (faceType - 1)), (float) (y + faceY - TJump), 128 + 10 * (faceType - 1), 99 + 4 * (TSmile - 1), 10, 4);
        if (faceType > 0 && TMask == 1)
          g.DrawImage(MyFormBase.imgHuman[TGraph], (float) (x + faceX - 2 + 0 * (faceType - 1)), (float) (y + faceY + 2 - TJump), 128 + 10 * (faceType - 1), 115, 10, 5);
        // Debug mode prints the pose number under the figure.
        if (MyFormBase.DebugVisNumber != 1)
          return;
        MyFormBase.DrawYen(g, baseX + 10, baseY + 18 + 6, TMode, 0, -1);
      }
      else
        g.DrawImage(MyFormBase.imgIrai, (float) x, (float) y, 20 * (-TGraph % 12), 28 * (-TGraph / 12), 20, 28);
    }
    public static void DrawScrollBarY(
      Graphics g,
      int TX,
      int TY,
      int THeight,
      int TBarCountMax,
      int TFormY,
      int TMax)
    {
      // The height is reduced by 1 and kept at least 1.
      --THeight;
      if (THeight <= 1)
        THeight = 1;
      g.SetColor(216, 230, 255);
      g.FillRect((float) TX, (float) TY, 3f, (float) THeight);
      // There are range+1 scroll positions. The thumb height is THeight/(range+1)+1 and its offset
      // is THeight*TFormY/(range+1). For example, a height of 99 with range 9 gives a 10 px thumb,
      // and TFormY 5 puts it 49 px down. A negative range is clamped to 0, giving a full-height
      // thumb.
      int range = TMax - TBarCountMax;
      if (range < 0)
        range = 0;
      g.SetColor(221, 125, 166);
      g.FillRect((float) TX, (float) (TY + THeight * TFormY / (range + 1)), 3f, (float) (THeight / (1 + range) + 1));
      g.SetColor(214, 98, 148);
      g.FillRect((float) (TX + 1), (float) (TY + THeight * TFormY / (range + 1)), 1f, (float) (THeight / (1 + range) + 1));
      g.FillRect((float) TX, (float) (TY + THeight * TFormY / (range + 1) + 1), 3f, (float) (THeight / (1 + range) + 1 - 2));
    }
    public static void DrawProcess(
      Graphics g,
      int x,
      int y,
      int TWidth,
      int TNow,
      int TMax,
      int TMode)
    {
      // Returning here avoids dividing by zero. The fill is TNow*TWidth/TMax px wide; for example,
      // 30 of 100 on a 60 px bar fills 18 px.
      if (TMax <= 0)
        return;
      if (TMode == 0)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 0, TWidth, 5);
        // The 1 px column at x+TWidth closes the right end of the frame.
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 5, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 1)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 10, TWidth, 8);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 10, 1, 8);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 18, TNow * TWidth / TMax, 8);
      }
      else if (TMode == 2)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 26, TWidth, 4);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 26, 1, 4);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 30, TNow * TWidth / TMax, 4);
      }
      else if (TMode == 3)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 0, TWidth, 5);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 33, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 4)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 0, TWidth, 5);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 37, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 5)
      {
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 42, TWidth, 3);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 42, 1, 3);
        // Mode 5 draws a 1 px fill line inside the 3 px frame.
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) (y + 1), 0, 31, TNow * TWidth / TMax, 1);
      }
      else
      {
        if (TMode != 6)
          return;
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 46, TWidth, 8);
        g.DrawImage(MyFormBase.imgProcess, (float) (x + TWidth), (float) y, 0, 46, 1, 8);
        g.DrawImage(MyFormBase.imgProcess, (float) x, (float) y, 0, 54, TNow * TWidth / TMax, 8);
      }
    }
    public int DrawMiniYen(Graphics g, int x, int y, int TYen, int TMode, int TColor)
    {
      int width = 0;
      int srcX = 0;
      int srcY = 0;
      string JISNum = JInteger.ToString(TYen);
      if (TColor == 0)
      {
        srcX = 0;
        srcY = 114;
      }
      else if (TColor == 1)
      {
        srcX = 62;
        srcY = 114;
      }
      int offsetX = 0;
      if (TMode == 1)
        offsetX = -(StringEx.Length(JISNum) * 5 + width);
      if (TMode == -1)
        offsetX = -(StringEx.Length(JISNum) * 5 + width) / 2 - 2;
      for (int index = 0; index < StringEx.Length(JISNum); ++index)
      {
        int digit = JInteger.ParseInt(StringEx.SubstringJ(JISNum, StringEx.Length(JISNum) - index - 1, StringEx.Length(JISNum) - index));
        // Digits are read from the last one, so each is placed by its distance from the right
        // edge.
        g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX + (StringEx.Length(JISNum) * 5 + width) - index * 5 - 5), (float) y, srcX + 5 * digit, srcY, 5, 8);
      }
      width += StringEx.Length(JISNum) * 5;
      return width;
    }
    public static int DrawYen(
      Graphics g,
      int x,
      int y,
      int TYen,
      int TKigou,
      int TMode)
    {
      return MyFormBase.DrawYen(g, x, y, TYen, TKigou, TMode, 0);
    }
    public static int DrawYen(
      Graphics g,
      int x,
      int y,
      int TYen,
      int TKigou,
      int TMode,
      int TColor)
    {
      // The sign is split off so that negative amounts use the alternate colour row and sign mark,
      // while the digits are drawn from the magnitude.
      int positive = 1;
      if (TYen < 0)
      {
        positive = 0;
        TYen = -TYen;
      }
      int width = 0;
      int markX = 0;
      if (TYen >= 0)
      {
        string JISNum = JInteger.ToString(TYen);
        // The symbol choice reserves width before the digits: 10 px for 1, 9 px for 2, and 19 px
        // for 3, where the mark sits 10 px in. Symbols 4, 5 and 6 are drawn outside this width.
        if (TKigou == 1)
          width = 10;
        if (TKigou == 2)
          width = 9;
        if (TKigou == 3)
        {
          markX = 10;
          width = 19;
        }
        int offsetX = 0;
        // Mode 1 right-aligns at x, mode -1 centres, and other values left-align.
        if (TMode == 1)
          offsetX = -(StringEx.Length(JISNum) * 8 + width);
        if (TMode == -1)
          offsetX = -(StringEx.Length(JISNum) * 8 + width) / 2 - 2;
        if (TKigou == 1 || TKigou == 3)
        {
          if (TColor == 1 && positive == 1)
            g.DrawImage(MyFormBase.imgMain, (float) (x + markX + offsetX), (float) y, 131, 123, 9, 10);
          else
            g.DrawImage(MyFormBase.imgMain, (float) (x + markX + offsetX), (float) y, 131, 65 + 10 * (1 - positive), 9, 10);
        }
        if (TKigou == 2 || TKigou == 3)
        {
          if (positive == 1)
            g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX), (float) y, 92, 34 + 10 * TColor, 8, 10);
          else
            g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX), (float) y, 92, 44, 8, 10);
        }
        if (TKigou == 4)
          g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX - 12), (float) y, 100, 34 + 10 * TColor, 9, 10);
        if (TKigou == 5)
          g.DrawImage(MyFormBase.imgNum, (float) (x + 2), (float) y, 130, 34 + 10 * TColor, 8, 10);
        if (TKigou == 6)
        {
          g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX - 10), (float) y, 92, 34 + 10 * TColor, 8, 10);
          g.DrawImage(MyFormBase.imgNum, (float) (x + 2), (float) y, 130, 34 + 10 * TColor, 8, 10);
        }
        for (int index = 0; index < StringEx.Length(JISNum); ++index)
        {
          int digit = JInteger.ParseInt(StringEx.SubstringJ(JISNum, StringEx.Length(JISNum) - index - 1, StringEx.Length(JISNum) - index));
          if (positive == 1)
          {
            g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8), (float) y, 9 + 8 * digit, 34 + 10 * TColor, 8, 10);
            // A separator is drawn after every third digit counted from the right, placed 6 px
            // into that digit's cell. For example, 1234567 gets separators before its digits 4 and
            // 1.
            if (index > 0 && index % 3 == 0)
              g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8 + 6), (float) (y + 5), 89, 40 + 10 * TColor, 3, 4);
          }
          else
          {
            g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8), (float) y, 9 + 8 * digit, 44, 8, 10);
            if (index > 0 && index % 3 == 0)
              g.DrawImage(MyFormBase.imgNum, (float) (x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8 + 6), (float) (y + 5), 89, 50, 3, 4);
          }
        }
        // The return value is the reserved symbol width plus 8 px per digit, so callers can chain
        // further drawing after it.
        width += StringEx.Length(JISNum) * 8;
      }
      else
        width = -1;
      return width;
    }
  }
}
