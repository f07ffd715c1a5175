/*
 * Holds the game's shared state as static fields of the form base, together with the helpers every
 * form calls on that state. Rule helpers such as CallItemHiyou, CallSyogoThema and CallNinkiUp
 * read the fixed-size tables and either return a number or write a result table. CallArtist and
 * CallHikkosi set selection indices, lists and positions before a form is opened or the office is
 * redrawn. Drawing helpers blit cells from the sprite sheets held in the image fields at fixed
 * source offsets. Text goes through Language, and the two touch-value overrides map setting keys
 * onto slots of the game and system save arrays.
 */
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using java.util;
namespace form
{
  public partial class MyFormBase : FormBase
  {
    /// <summary>
    /// Works out a cost from KaishaData: a fifth of it, cut down to a multiple of 10, with 30 as
    /// the floor. An item whose ItemData entry is 0 costs nothing. KaishaData 437 gives 87, then
    /// 80. KaishaData 100 gives 20, which is lifted to 30.
    /// </summary>
    public static int CallItemData(int t)
    {
      // Multiplies before dividing, so small KaishaData values keep their share: 7 * 20 / 100 is
      // 1, where 7 / 100 * 20 would be 0. The assignment inside the else-if test below truncates
      // cost to tens before the floor is compared, so any nonzero result is a multiple of 10 and
      // at least 30, even for a negative KaishaData.
      int cost = MyFormBase.KaishaData * 20 / 100;
      if (MyFormBase.ItemData[t] == 0)
        cost = 0;
      else if ((cost = cost / 10 * 10) < 30)
        cost = 30;
      return cost;
    }
    /// <summary>
    /// Returns 0 when TGraph is one of the 17 graph indices listed below and 1 for every other
    /// value, negative ones included. TGraph 14 gives 0 and TGraph 13 gives 1.
    /// </summary>
    public static int CallGraphSeibetu(int TGraph)
    {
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
      // Linear scan that stops at the first match; a value not in the list leaves result at its
      // starting 1.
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
    /// <summary>
    /// Totals an item's cost from three parts: its base ItemHiyou entry, a surcharge that grows
    /// with how many ItemHeruka 0 items are already held, and a surcharge for the office level. For
    /// example, base 3000 with two such items held and KaishaOffice 1 gives 3000 + 2000 + 1500 =
    /// 6500.
    /// </summary>
    public static int CallItemHiyou(int t)
    {
      int cost = MyFormBase.ItemHiyou[t];
      if (MyFormBase.ItemHeruka[t] == 0)
      {
        // Counts every held item with ItemHeruka 0 among the first ItemMax entries, item t itself
        // included when it is held. ItemMax therefore must not exceed the 8-entry item arrays.
        int count = 0;
        for (int index = 0; index < MyFormBase.ItemMax; ++index)
        {
          if (MyFormBase.ItemHeruka[index] == 0 && MyFormBase.ItemHave[index] >= 1)
            ++count;
        }
        // Counts of 1 to 5 add 1000, 2000, 6000, 20000 or 48000. A count of 0, or of 6 and more,
        // adds nothing.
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
      // This step runs for every item, whatever its ItemHeruka value. Office 0, or any value other
      // than 1 and 2, adds no surcharge.
      if (MyFormBase.KaishaOffice == 1)
        cost += 1500;
      else if (MyFormBase.KaishaOffice == 2)
        cost += 5000;
      return cost;
    }
    /// <summary>
    /// Appends one balloon layout entry (CX, CY, WX) at index FukiMax and advances FukiMax, which
    /// is both the entry count and the next free slot. The three arrays hold 20 entries, so FukiMax
    /// must be below 20 on each call.
    /// </summary>
    public static void AddFuki(int TCX, int TCY, int TWX)
    {
      MyFormBase.FukiCX[MyFormBase.FukiMax] = TCX;
      MyFormBase.FukiCY[MyFormBase.FukiMax] = TCY;
      MyFormBase.FukiWX[MyFormBase.FukiMax] = TWX;
      ++MyFormBase.FukiMax;
    }
    /// <summary>
    /// Maps KaishaOffice 0, 1 or 2 straight to BGM index 0, 1 or 2; any other office value falls
    /// back to 0.
    /// </summary>
    public static int SoundMainBGM()
    {
      int bgm = 0;
      if (MyFormBase.KaishaOffice == 0)
        bgm = 0;
      else if (MyFormBase.KaishaOffice == 1)
        bgm = 1;
      else if (MyFormBase.KaishaOffice == 2)
        bgm = 2;
      return bgm;
    }
    /// <summary>
    /// Books one signed amount into row TMode of SyusiList and into Shikin. A non-negative amount
    /// is added to all three columns of sub-row 0; a negative one adds its magnitude to all three
    /// columns of sub-row 1, so both sub-rows only grow. Calcu(-300, 2) adds 300 to each
    /// SyusiList[2][1] column and takes 300 from Shikin. TMode must be 0..6, the first dimension of
    /// SyusiList.
    /// </summary>
    public static void Calcu(long TMoney, int TMode)
    {
      // Zero takes this branch and leaves sub-row 0 unchanged.
      if (TMoney >= 0L)
      {
        MyFormBase.SyusiList[TMode][0][0] += (int) TMoney;
        MyFormBase.SyusiList[TMode][0][1] += (int) TMoney;
        MyFormBase.SyusiList[TMode][0][2] += (int) TMoney;
      }
      else
      {
        // The long is cast to int first and then negated, so the magnitude stored is that of the
        // narrowed value.
        MyFormBase.SyusiList[TMode][1][0] += -(int) TMoney;
        MyFormBase.SyusiList[TMode][1][1] += -(int) TMoney;
        MyFormBase.SyusiList[TMode][1][2] += -(int) TMoney;
      }
      // Shikin moves by the signed amount, so positive amounts raise it and negative ones lower
      // it, whichever SyusiList sub-row was used.
      MyFormBase.Shikin += (int) TMoney;
    }
    /// <summary>
    /// Left-pads the decimal text of TNum with zeros to at least TKeta characters. AddZero(7, 3)
    /// gives "007". A number that already has TKeta characters or more comes back unchanged.
    /// </summary>
    public string AddZero(long TNum, int TKeta)
    {
      string str = JString.ValueOf(TNum);
      if (str.Length < TKeta)
      {
        // Only computed when the text is short, so pad is at least 1 inside this block.
        int pad = TKeta - str.Length;
        for (int index = 0; index < pad; ++index)
          str = "0" + str;
      }
      return str;
    }
    /// <summary>
    /// All three LT overloads pass through to Language.LT; this one passes no argument string.
    /// </summary>
    public static string LT(string text)
    {
      return Language.LT(text, null);
    }
    public static string LT(string text, string args)
    {
      return Language.LT(text, args);
    }
    /// <summary>
    /// The number is turned into text with ToString before the lookup, so it reaches the template
    /// without the comma grouping that Unit applies.
    /// </summary>
    public static string LT(string text, long args)
    {
      return Language.LT(text, args.ToString());
    }
    public static string LF(string TFormat)
    {
      // One comma-separated field per language: Japanese, English, then the others.
      string[] f = TFormat.Split(',');
      // A code that is neither Japanese nor English takes field 2. A format with fewer fields
      // yields an empty string: "a,b" gives "" for such a language.
      int i = MyFormBase.Jp() ? 0 : (MyFormBase.En() ? 1 : 2);
      return i < f.Length ? f[i] : string.Empty;
    }
    /// <summary>
    /// Returns exactly what LT(text, args) returns for the same two arguments.
    /// </summary>
    public static string Replace(string TText, string TArgs)
    {
      return Language.LT(TText, TArgs);
    }
    /// <summary>
    /// Formats a number through AppData.CommaSeparate; UNI builds on it by appending a unit text.
    /// </summary>
    public static string Unit(long TNum)
    {
      return main.AppData.CommaSeparate(TNum);
    }
    /// <summary>
    /// The unit text follows the formatted number directly, with nothing placed between them.
    /// </summary>
    public static string UNI(string TUnit, long TNum)
    {
      return MyFormBase.Unit(TNum) + TUnit;
    }
    /// <summary>
    /// Prefix tests on the language code, so regional codes such as ja-JP or en-US also match. LF
    /// relies on Jp and En to choose its field.
    /// </summary>
    public static bool Jp()
    {
      return Language.GetLanguageCode().StartsWith("ja");
    }
    public static bool En()
    {
      return Language.GetLanguageCode().StartsWith("en");
    }
    /// <summary>
    /// Any TMode other than 0 takes the sound-effect path. TIndex there goes through the SE table
    /// to pick the loaded sound, so it must be a valid SE index.
    /// </summary>
    public static void SoundPlay(int TMode, int TIndex)
    {
      main.AppData ap = main.AppData.GetInstance();
      // Mode 0 is the BGM (-1 stops it), mode 1 a sound effect from the SE table.
      if (TMode == 0)
        ap.PlayBgm(TIndex);
      else
        ap.resSound_.sound[main.AppData.SE[TIndex]].Play();
    }
    /// <summary>
    /// TPara indexes the 11 parameter columns of both tables. For example, 950 plus 80 sums to 1030
    /// and is returned as 999. A sum below zero is not raised.
    /// </summary>
    public static int CallZyuminParaNow(int TZyumin, int TPara)
    {
      // The shown value is the trained value plus what band and unit level-ups added, capped at 999.
      int para = MyFormBase.ZyuminParaNow[TZyumin][TPara] + MyFormBase.ZyuminParaTuika[TZyumin][TPara];
      return para > 999 ? 999 : para;
    }
    /// <summary>
    /// Handles a touch on artist slot TArtist. An empty slot leads to recruiting or a wait message.
    /// A filled slot sets the selected human and zyumin, builds the list of filled slots for
    /// paging, and opens form 3. ArtistIndex, HumanIndex, ZyuminIndex and FormX_ are all set before
    /// GotoForm, which comes last on each path that opens a form.
    /// </summary>
    public static void CallArtist(int TArtist)
    {
      // A touched human who holds no artist slot (-1) opens nothing.
      if (TArtist < 0)
        return;
      // Set before the empty-slot test, so ArtistIndex names TArtist on every path past the
      // negative check, including the recruiting form and the wait message.
      MyFormBase.ArtistIndex = TArtist;
      if (MyFormBase.ArtistHuman[TArtist] < 0)
      {
        // An empty slot opens the recruiting form, unless a search is already running there.
        if (MyFormBase.ArtistBosyuNow[TArtist] == 0)
          MyFormBase.GotoForm(12);
        else
          MyFormBase.AddKaiwa(MyFormBase.LT("ただいま新人を募集中です。|見つかるまでお待ち下さい。"), 0);
        return;
      }
      // Two lookups chain slot to human to zyumin. The human index is valid only because the test
      // above has returned for negative slot entries.
      MyFormBase.HumanIndex = MyFormBase.ArtistHuman[TArtist];
      MyFormBase.ZyuminIndex = MyFormBase.HumanZyumin[MyFormBase.HumanIndex];
      // The info form pages through the filled slots in ZyuminList, two columns per artist.
      MyFormBase.ZyuminListMax = 0;
      // Walks every slot in order and skips empty ones, so ZyuminList gets only the zyumin of
      // filled slots. With both slots filled and TArtist 1, FormX_ becomes 2 and ZyuminListMax 2.
      // With slot 0 empty and TArtist 1, FormX_ becomes 0 and ZyuminListMax 1.
      for (int i = 0; i < MyFormBase.ArtistMax; ++i)
      {
        if (MyFormBase.ArtistHuman[i] < 0)
          continue;
        if (i == TArtist)
          MyFormBase.FormX_ = (short) (MyFormBase.ZyuminListMax * 2);
        // The post-increment stores at the current count and then raises it, which keeps
        // ZyuminListMax equal to the number of entries written.
        MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = MyFormBase.HumanZyumin[MyFormBase.ArtistHuman[i]];
      }
      MyFormBase.GotoForm(3);
    }
    /// <summary>
    /// Starts a balloon on office object TObjec by filling its four ObjecFukidasi slots. TObjec
    /// must be 0..9, the size of those arrays.
    /// </summary>
    public static void CallFuki(int TMode, int TIndex, int TPlus, int TWait, int TObjec)
    {
      // Mode 0 shows balloon TIndex, mode 2 an amount (TPlus), mode 3 a chart rank (TPlus).
      // The balloon runs until its time reaches 50. A mode 2 balloon is a concept find: the points are added.
      if (TMode == 2)
        MyFormBase.KaishaData += TPlus;
      // All four slots are overwritten, so a balloon already running on this object restarts with
      // the new mode, index and amount at time 1.
      MyFormBase.ObjecFukidasiMode[TObjec] = TMode;
      MyFormBase.ObjecFukidasiIndex[TObjec] = TIndex;
      MyFormBase.ObjecFukidasiPlus[TObjec] = TPlus;
      MyFormBase.ObjecFukidasiTime[TObjec] = 1;
    }
    /// <summary>
    /// Works out the fan change for one human across eight fan groups without applying it. Results
    /// go to NinkiHenka, and ZyuminNinki is only read. Arguments arrive as two changes, then their
    /// two maxima (p0, p1, m0, m1, ...), and are regathered into two eight-entry arrays in group
    /// order. THuman is a human slot, mapped to its zyumin row through HumanZyumin.
    /// </summary>
    public static void CallNinkiUp(int THuman, int p0, int p1, int m0, int m1, int p2, int p3, int m2, int m3, int p4, int p5, int m4, int m5, int p6, int p7, int m6, int m7)
    {
      int[] plus = { p0, p1, p2, p3, p4, p5, p6, p7 };
      int[] max = { m0, m1, m2, m3, m4, m5, m6, m7 };
      // Pending change per fan group (age a % 4, sex a / 4). A max above 0 caps the group's fans
      // after the change; a group already at or over it gains nothing.
      for (int a = 0; a < 8; ++a)
      {
        int henka = plus[a];
        // Only a positive change with a positive max is trimmed. A max of 0 or below, or a change
        // of 0 or less, passes through unchanged, so losses are never limited here.
        if (max[a] > 0 && henka > 0)
        {
          int now = MyFormBase.ZyuminNinki[MyFormBase.HumanZyumin[THuman]][a % 4][a / 4];
          // Example: max 100, current 90 and change 20 give 10. At current 120, max - now is -20
          // and is clamped to 0.
          if (now + henka > max[a])
            henka = max[a] - now < 0 ? 0 : max[a] - now;
        }
        // Group a lands at [a % 4][a / 4]: a = 5 writes NinkiHenka[1][1] and a = 2 writes
        // NinkiHenka[2][0].
        MyFormBase.NinkiHenka[a % 4][a / 4] = henka;
      }
    }
    /// <summary>
    /// Rates how well theme TThema fits path TSyogo. A negative index on either side returns 0 at
    /// once, before any table is read.
    /// </summary>
    public static int CallSyogoThema(int TSyogo, int TThema)
    {
      // 0 normal, 1 good, 2 bad, 3 either way: the theme's needed concepts are compared with the
      // concepts the path asks most of at its top level; the theme's own path counts once more.
      if (TSyogo < 0 || TThema < 0)
        return 0;
      // The last level row of the path; with the table's six levels per path this is row 5.
      int top = MyFormBase.SyogoConcepPoint[TSyogo].Length - 1;
      int sum = 0;
      // sum is the path's total over all eight concepts at that level. If it is 0, no concept can
      // count as a hit, because 0 * 8 > 0 fails.
      for (int j = 0; j < 8; ++j)
        sum += MyFormBase.SyogoConcepPoint[TSyogo][top][j];
      int need = 0;
      int hit = 0;
      for (int j = 0; j < 3; ++j)
      {
        int c = MyFormBase.ThemaNeedConceptIndex[TThema][j];
        // Unused need slots hold negative values and are skipped, so need counts only real
        // requirements, 0 to 3.
        if (c < 0)
          continue;
        ++need;
        // A concept is a hit when it holds more than an eighth of the total, that is, more than an
        // even share. With sum 80, a point value of 15 (120 > 80) hits and a value of 10 (80 > 80)
        // does not.
        if (MyFormBase.SyogoConcepPoint[TSyogo][top][c] * 8 > sum)
          ++hit;
      }
      // miss is taken before the own-path bonus, so the bonus can add a hit but never cancels a
      // miss.
      int miss = need - hit;
      if (MyFormBase.ThemaSyogoIndex[TThema] == TSyogo)
        ++hit;
      // Traces: need 2 and hit 1 give miss 1 and return 3. Need 2 and hit 2 on the theme's own
      // path give hit 3, miss 0 and return 1. Need 0 on the own path gives hit 1, miss 0 and falls
      // through to 0. Need 2 and hit 0 on a foreign path return 2.
      if (hit > 0 && miss > 0)
        return 3;
      if (hit >= 2)
        return 1;
      if (hit == 0 && need > 0)
        return 2;
      return 0;
    }
    /// <summary>
    /// Builds a hint for zyumin ZyuminIndex and queues it with AddKaiwa, passing ModeForm along. A
    /// level below 1, including having no path at all, gives one message and a level above 5
    /// another. Levels 1 to 5 list each concept still short, with its shortfall.
    /// </summary>
    public static void CallSyogoHint()
    {
      int s = MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex];
      // A zyumin with no path (index below 0) is treated as level 0 without reading
      // ZyuminSyogoLevel, so the negative index never reaches the tables.
      int lv = s < 0 ? 0 : MyFormBase.ZyuminSyogoLevel[MyFormBase.ZyuminIndex][s];
      string str;
      if (lv < 1)
        str = MyFormBase.LT("まだ目指す道が決まっていません。");
      else if (lv > 5)
        str = MyFormBase.LT("『<0>』の道は極めました!!", MyFormBase.SyogoName[s][5]);
      else
      {
        // Lists the concepts still short of the next level's thresholds.
        str = MyFormBase.LT("『<0>』の次のレベルには、", MyFormBase.SyogoName[s][5]);
        int n = 0;
        for (int j = 0; j < 8; ++j)
        {
          // Level lv reads threshold row lv - 1 of SyogoConcepPoint. rest is how far the zyumin's
          // current total is below it: threshold 40 and total 25 give rest 15. A total at or over
          // the threshold gives 0 or less and adds nothing.
          int rest = MyFormBase.SyogoConcepPoint[s][lv - 1][j] - MyFormBase.ZyuminConceptAllNow[MyFormBase.ZyuminIndex][j];
          if (rest > 0)
          {
            // The concept name and the shortfall go to LT as one argument string joined by a tab,
            // for the template's two placeholders.
            str += MyFormBase.LT("|<0>があと<1>", MyFormBase.ConceptName[j] + "\t" + rest);
            ++n;
          }
        }
        // n stays 0 when every concept already meets its threshold, and then a different closing
        // line replaces the list ending.
        str += n == 0 ? MyFormBase.LT("|もう少しで届きそうです!!") : MyFormBase.LT("|必要です。");
      }
      MyFormBase.AddKaiwa(str, MyFormBase.ModeForm);
    }
    /// <summary>
    /// Takes the goods index straight into GoodsHiyou; for example, GoodsHiyou 120 gives 1200.
    /// </summary>
    public static int CallGoodsKaihatu(int TGoods)
    {
      // Developing goods costs ten months of their production cost.
      return MyFormBase.GoodsHiyou[TGoods] * 10;
    }
    /// <summary>
    /// Moves the office to layout TOffice: swaps in that floor image, rebuilds the 13 standing
    /// spots for the new size, and reassigns every enabled human to a spot. TMode 0 also sets each
    /// human's position onto the spot; any other mode changes only goals, points, mode and timer.
    /// ObjecRefresh is set to 1 once all of this is done.
    /// </summary>
    public static void CallHikkosi(int TOffice, int TMode)
    {
      main.AppData ap = main.AppData.GetInstance();
      // TOffice indexes the floor images directly, so it must be a valid index into resFloor_.img.
      MyFormBase.imgFloor = ap.resFloor_.img[TOffice];
      // Spots 0..12 on a grid around the floor's centre, wider in the larger offices.
      MyFormBase.TargetMax = 13;
      // Spacing between spots: 600 in office 0, 700 in office 1, 800 in office 2.
      int w = 600 + 100 * TOffice;
      for (int j = 0; j < MyFormBase.TargetMax; ++j)
      {
        // Column j % 4 and row j / 4 map to offsets of -3, -1, 1 and 3 half-widths around (4480,
        // 1920). With w 600, spot 0 sits at (3580, 1020), spot 5 at (4180, 1620), and spot 12, the
        // only one on the fourth row, at (3580, 2820).
        MyFormBase.TargetX[j] = 4480 + (j % 4 * 2 - 3) * w / 2;
        MyFormBase.TargetY[j] = 1920 + (j / 4 * 2 - 3) * w / 2;
      }
      // Everyone picks a new spot; mode 0 puts them there at once.
      for (int i = 0; i < MyFormBase.HumanMax; ++i)
      {
        if (MyFormBase.HumanEnabled[i] == 0)
          continue;
        // Taking the old goal modulo TargetMax keeps it inside the rebuilt spots: goal 17 becomes
        // 4. The current point, mode and timer are reset along with it.
        int g = MyFormBase.HumanGoalPoint[i] % MyFormBase.TargetMax;
        MyFormBase.HumanGoalPoint[i] = g;
        MyFormBase.HumanNowPoint[i] = g;
        MyFormBase.HumanMode[i] = 0;
        MyFormBase.HumanTime[i] = 0;
        if (TMode == 0)
        {
          // Both the position and the previous position (HumanPX, HumanPY) get the spot, so the
          // two agree after the move.
          MyFormBase.HumanX[i] = MyFormBase.HumanPX[i] = MyFormBase.TargetX[g];
          MyFormBase.HumanY[i] = MyFormBase.HumanPY[i] = MyFormBase.TargetY[g];
        }
      }
      MyFormBase.ObjecRefresh = 1;
    }
    /// <summary>
    /// Returns a value in 0..RndInt-1 from the shared Rnd. A bound of 0 or below is treated as 1,
    /// which always yields 0. Rnd must be assigned before the first call.
    /// </summary>
    public static int Rndm(int RndInt)
    {
      if (RndInt <= 0)
        RndInt = 1;
      // The remainder keeps the sign of NextInt, so Abs folds it into range: NextInt -17 with
      // RndInt 5 gives -2, returned as 2.
      int result = JMath.Abs(MyFormBase.Rnd.NextInt() % RndInt);
      return result;
    }
    /// <summary>
    /// Draws a titled window centred on a 240 x 240 screen and shifted down by GTop. It is built
    /// from a dark outer frame, a light inner frame, the body fill, a 17-pixel title strip from
    /// imgMain and the title text. For GWidth 100, GHeight 60 and GTop 0, the body fills (70, 90)
    /// at 100 x 59 and the outer frame (68, 88) at 105 x 64. The colour is left black on return.
    /// </summary>
    public static void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
    {
      int screenWidth = 240;
      int screenHeight = 240;
      g.SetColor(109, 58, 102);
      g.FillRect(screenWidth / 2 - GWidth / 2 - 2, screenHeight / 2 - GHeight / 2 - 2 + GTop, GWidth + 5, GHeight + 5 - 1);
      g.SetColor(202, 188, 229);
      g.FillRect(screenWidth / 2 - GWidth / 2 - 1, screenHeight / 2 - GHeight / 2 - 1 + GTop, GWidth + 2, GHeight + 2 - 1);
      g.SetColor(249, 242, 247);
      g.FillRect(screenWidth / 2 - GWidth / 2, screenHeight / 2 - GHeight / 2 + GTop, GWidth, GHeight - 1);
      // The first strip piece covers GWidth - 2 pixels from the left edge. A second copy starting
      // 120 pixels in is added for windows at least 121 pixels wide.
      g.DrawImage(MyFormBase.imgMain, screenWidth / 2 - GWidth / 2, screenHeight / 2 - GHeight / 2 + GTop, 0, 51, GWidth - 2, 17);
      if (GWidth - 1 >= 120)
        g.DrawImage(MyFormBase.imgMain, screenWidth / 2 - GWidth / 2 + 120, screenHeight / 2 - GHeight / 2 + GTop, 0, 51, GWidth - 120, 17);
      g.SetColor(0, 0, 100);
      // The title is drawn at the screen's centre x with anchor 2, three pixels below the body's
      // top edge.
      g.DrawString(T_S, screenWidth / 2, screenHeight / 2 - GHeight / 2 - 1 + GTop + 15 - 12 + 1, 2);
      g.SetColor(0, 0, 0);
    }
    /// <summary>
    /// Draws a three-layer box covering exactly x, y, GWidth, GHeight; the +2 and -2 terms cancel.
    /// The outer layer is the full rectangle, the middle one is inset 1 pixel and 3 smaller, and
    /// the inner one is inset 2 pixels and 5 smaller.
    /// </summary>
    public void DrawTargetBox(Graphics g, int x, int y, int GWidth, int GHeight)
    {
      g.SetColor(70, 84, 79);
      g.FillRect(x + 2 - 2, y + 2 - 2, GWidth - 5 + 5, GHeight - 5 + 5);
      g.SetColor(160, 177, 240);
      g.FillRect(x + 2 - 1, y + 2 - 1, GWidth - 5 + 2, GHeight - 5 + 2);
      g.SetColor(240, 242, 250);
      g.FillRect(x + 2, y + 2, GWidth - 5, GHeight - 5);
    }
    /// <summary>
    /// Draws a white box between two corner points, with an outline inset 1 pixel and drawn 3
    /// pixels smaller than the box. Each 4 x 4 corner is first painted in the background colour,
    /// then covered with a corner cell from imgMain: top-left (8, 0), top-right (12, 0),
    /// bottom-right (12, 4), bottom-left (8, 4). BoxX2 and BoxY2 are far edges, so (10, 10) to (50,
    /// 30) gives a 40 x 20 box.
    /// </summary>
    public static void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
    {
      g.SetColor(byte.MaxValue, byte.MaxValue, byte.MaxValue);
      g.FillRect(BoxX1, BoxY1, BoxX2 - BoxX1, BoxY2 - BoxY1);
      g.SetColor(224, 199, 229);
      g.DrawRect(BoxX1 + 1, BoxY1 + 1, BoxX2 - BoxX1 - 3, BoxY2 - BoxY1 - 3);
      g.SetColor(240, 242, 250);
      g.FillRect(BoxX1, BoxY1, 4f, 4f);
      g.FillRect(BoxX2 - 4, BoxY1, 4f, 4f);
      g.FillRect(BoxX2 - 4, BoxY2 - 4, 4f, 4f);
      g.FillRect(BoxX1, BoxY2 - 4, 4f, 4f);
      g.DrawImage(MyFormBase.imgMain, BoxX1, BoxY1, 8, 0, 4, 4);
      g.DrawImage(MyFormBase.imgMain, BoxX2 - 4, BoxY1, 12, 0, 4, 4);
      g.DrawImage(MyFormBase.imgMain, BoxX2 - 4, BoxY2 - 4, 12, 4, 4, 4);
      g.DrawImage(MyFormBase.imgMain, BoxX1, BoxY2 - 4, 8, 4, 4, 4);
    }
    /// <summary>
    /// Older balloon renderer that builds the balloon from two imgMain pieces sized to the text.
    /// TFuki selects fukidasiText[TFuki - 1] and must be at least 1 and below the text count. TFuki
    /// 999 shows HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]] instead, and any other
    /// out-of-range value draws nothing.
    /// </summary>
    public static void OldDrawFuki2(Graphics g, int tx, int ty, int TFuki)
    {
      if (TFuki >= MyFormBase.fukidasiText.Length || TFuki - 1 < 0)
      {
        if (TFuki != 999)
          return;
      }
      bririlin.unity.ui.Font font = g.GetFont(null);
      font.SetSize(10, true);
      g.SetFont(font);
      int width = 0;
      if (TFuki == 999)
        width = font.StringWidth2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]]);
      else
        width = font.StringWidth2(MyFormBase.fukidasiText[TFuki - 1]);
      // The balloon is width + 14 wide and centred on tx. It is split into a left piece read from
      // source x 0 and a right piece whose source ends at x 72. For a 40-pixel text, the left edge
      // is tx - 27 and the left piece is 29 wide; the right piece starts at tx with source x 45
      // and width 27.
      g.DrawImage(MyFormBase.imgMain, tx - (width + 14) / 2, ty, 0, 195, (width + 16) / 2 + 1, 18);
      g.DrawImage(MyFormBase.imgMain, tx - (width + 14) / 2 + (width + 14) - (width + 14) / 2, ty, 72 - (width + 14) / 2, 195, (width + 14) / 2, 18);
      // Each text is drawn twice: a grey copy one pixel lower, then the coloured copy on top of
      // it.
      if (TFuki == 999)
        g.DrawString2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]], tx - (width + 14) / 2 + 7, ty + 5, 1, Graphics.GetColorOfRGB(172, 172, 172));
      else
        g.DrawString2(MyFormBase.fukidasiText[TFuki - 1], tx - (width + 14) / 2 + 7, ty + 5, 1, Graphics.GetColorOfRGB(172, 172, 172));
      // Balloons 2, 28, 29 and 73 use the red text colour; every other balloon is blue.
      if (TFuki == 2 || TFuki == 28 || (TFuki == 29 || TFuki == 73))
        g.SetColor(byte.MaxValue, 56, 56);
      else
        g.SetColor(12, 69, 251);
      if (TFuki == 999)
        g.DrawString2(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.LiveSelectSong[MyFormBase.ArtistIndex]], tx - (width + 14) / 2 + 7, ty + 4);
      else
        g.DrawString2(MyFormBase.fukidasiText[TFuki - 1], tx - (width + 14) / 2 + 7, ty + 4);
      // Font size 0 is set back after the size-10 text, and the 5 x 5 tail cell goes 2 pixels left
      // of tx at ty + 16.
      font.SetSize(0, true);
      g.SetFont(font);
      g.DrawImage(MyFormBase.imgMain, tx - 2, ty + 16, 72, 195, 5, 5);
    }
    /// <summary>
    /// Resolves the balloon text, then lets Balloon lay it out and draw it 20 pixels below ty.
    /// TFuki 999 shows the CD name at LiveSelectSong[ArtistIndex] for HumanIndex. That case is
    /// handled before the range check, so it works although 999 exceeds the text count.
    /// </summary>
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
        // Texts are looked up through Language with an empty argument string and then trimmed, so
        // spaces around a translation are dropped.
        Text = Language.LT(MyFormBase.fukidasiText[TFuki - 1], string.Empty).Trim();
      }
      Balloon balloon = new Balloon(Text, -15972869);
      // Balloon 63, whose text carries a run of spaces, gets extra room on one side for the digits
      // of FukiRank, which the render callback draws there.
      if (TFuki == 63)
      {
        // Digit count of FukiRank, at least 1; Math.Max keeps Log10 away from 0. Rank 7 gives 1
        // digit and 18 pixels of room; rank 120 gives 3 digits and 34 pixels.
        int digits = (int) System.Math.Log10(System.Math.Max(1, System.Math.Abs(MyFormBase.FukiRank))) + 1;
        balloon.SetSpace(0, 10 + 8 * digits, 0, 0, new Balloon.BalloonRender((gra, fy, left, right) =>
        {
          // The rank is drawn 4 pixels right of right.left and at y -17 in the callback's
          // coordinates, left-aligned, with no symbol (DrawYen TKigou 0, TMode 0).
          int tx1 = (int) right.left + 4;
          int ty1 = -17;
          int rank = MyFormBase.FukiRank;
          MyFormBase.DrawYen(gra, tx1, ty1, rank, 0, 0);
        }));
      }
      // The same four balloons that OldDrawFuki2 draws in red switch to the alternate TextColor
      // here.
      if (TFuki == 2 || TFuki == 28 || (TFuki == 29 || TFuki == 73))
        balloon.TextColor = -51144;
      balloon.Draw(g, tx, ty + 20);
    }
    /// <summary>
    /// Two-piece balloon drawn at font size 9 that also prints FukiRank inside the text. It indexes
    /// fukidasiText[TFuki - 1] directly, with no 999 case and no range test, so TFuki must be a
    /// valid 1-based text number.
    /// </summary>
    public static void DrawFuki2_(Graphics g, int tx, int ty, int TFuki)
    {
      // Paired with the PopFont at the end of the method; every draw in between uses the pushed
      // size.
      g.PushFont(9);
      string text = Language.LT(MyFormBase.fukidasiText[TFuki - 1], string.Empty).Trim();
      int ux = g.GetFont(null).StringWidth2(text);
      int left = tx - (ux + 14) / 2;
      g.DrawImage(MyFormBase.imgMain, tx - (ux + 14) / 2, ty, 0, 195, (ux + 16) / 2 + 1, 18);
      g.DrawImage(MyFormBase.imgMain, tx - (ux + 14) / 2 + (ux + 14) - (ux + 14) / 2, ty, 72 - (ux + 14) / 2, 195, (ux + 14) / 2, 18);
      g.DrawString2(text, tx - (ux + 14) / 2 + 7, ty + 5, 1, Graphics.GetColorOfRGB(172, 172, 172));
      g.SetColor(12, 69, 251);
      g.DrawString2(text, tx - (ux + 14) / 2 + 7, ty + 4);
      g.DrawImage(MyFormBase.imgMain, tx - 2, ty + 16, 72, 195, 5, 5);
      // The rank's x is the balloon's left edge plus the measured widths of the translated label
      // and a spacer string, both taken at the pushed font size.
      int labelWidth = g.GetFont(null).StringWidth2(MyFormBase.LT("\u4ECA\u9031"));
      int offset = labelWidth + g.GetFont(null).StringWidth2("\u3000\u3000\u3000 ");
      // Exact comparisons: only the codes zh-CN, zh and ko get the extra shift of 11 or 7 pixels.
      // Other codes, zh-TW among them, get none.
      if (Language.GetLanguageCode() == "zh-CN" || Language.GetLanguageCode() == "zh")
        left += 11;
      else if (Language.GetLanguageCode() == "ko")
        left += 7;
      // Mode 1 right-aligns the digits so they end at the computed x; TKigou 0 draws no symbol.
      MyFormBase.DrawYen(g, left + offset, ty + 3, MyFormBase.FukiRank, 0, 1);
      g.PopFont();
    }
    /// <summary>
    /// This overload and the three after it fill missing arguments with defaults and forward to the
    /// full version: TFire -1 (none), TSmile 0, TMask 0 and TJump 0.
    /// </summary>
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
    /// <summary>
    /// Draws one character at (x, y). A non-negative TGraph picks a sheet in imgHuman, and TMode a
    /// cell on it, with an optional fire layer behind, a smile or mask overlay and an upward TJump
    /// offset. A negative TGraph draws a cell of imgIrai instead and ignores every other option.
    /// </summary>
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
      // Negative TGraph values index imgIrai: -TGraph % 12 is the column and -TGraph / 12 the row
      // of 20 x 28 cells, so TGraph -14 reads source (40, 28).
      if (TGraph >= 0)
      {
        int srcX = 0;
        int srcY = 0;
        int srcW = 16;
        int srcH = 30;
        int baseX = x;
        int baseY = y;
        // Modes 0..11 are 16 x 30 cells, three to a row: TMode 7 reads source (16, 60).
        if (TMode < 12)
        {
          srcX = 16 * (TMode % 3);
          srcY = 30 * (TMode / 3);
        }
        else if (TMode == 26)
        {
          // Modes 26 and 31 use shorter, 20-pixel-wide cells drawn lower. Shifting x by 2 centres
          // the 20-pixel cell where a 16-pixel one would sit.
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
          // Other modes below 50 are 20 x 30 cells, five to a row from x 48. TMode 17 gives 17 -
          // 12 = 5, which is column 0 of row 1, source (48, 30).
          srcX = 48 + 20 * ((TMode - 12) % 5);
          srcY = 30 * ((TMode - 12) / 5);
          srcW = 20;
        }
        else
        {
          x -= 2;
          srcX = 128;
          // Modes 50 and above alternate between two cells at x 128 by parity: even modes read y
          // 60 and odd ones y 90.
          srcY = 60 + 30 * (TMode % 2);
          srcW = 20;
        }
        // The fire layer is drawn first so the sprite covers it. It is placed from the unshifted
        // baseX and baseY, advances one frame every 3 KeyAnimeFire ticks over 6 frames, and TFire
        // picks the row, with TFire 1 on the top row.
        if (TFire >= 0)
          g.DrawImage(MyFormBase.imgFire, baseX - 2 - 6 - 1, baseY - 1 - 12 - 3 - TJump, 0 + 33 * (MyFormBase.KeyAnimeFire / 3 % 6), 50 * (TFire - 1), 33, 50);
        // Modes below 50 are lifted by TJump; modes 50 and above always draw at y with a fixed
        // 30-pixel height.
        if (TMode < 50)
        {
          // The 14 x 2 cell at baseY + 28 is drawn only while DebugVisKage is 1, and never for
          // modes 16, 26 and 31.
          if (TMode != 16 && TMode != 26 && (TMode != 31 && MyFormBase.DebugVisKage == 1))
            g.DrawImage(MyFormBase.imgMain, baseX + 1, baseY + 28, 101, 6, 14, 2);
          g.DrawImage(MyFormBase.imgHuman[TGraph], x, y - TJump, srcX, srcY, srcW, srcH);
        }
        else
          g.DrawImage(MyFormBase.imgHuman[TGraph], x, y, srcX, srcY, srcW, 30);
        // Overlay placement per mode: faceX and faceY offset it inside the sprite, and faceType 1
        // or 2 selects the 10-pixel column at source x 128 or 138. Modes not listed keep faceType
        // 0 and get no overlay.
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
        // Sheets 21 and 38 move the overlay down by 4 and 2 pixels respectively.
        if (TGraph == 21)
          faceY += 4;
        if (TGraph == 38)
          faceY += 2;
        // TSmile picks source row 99 + 4 * (TSmile - 1), so TSmile 1 reads y 99 and TSmile 2 reads
        // y 103; sheet 31 never gets the smile cell. The mask cell below is 5 high, read from row
        // 115, and drawn 2 pixels lower; it is drawn on sheet 31 too.
        if (faceType > 0 && TSmile > 0 && TGraph != 31)
          g.DrawImage(MyFormBase.imgHuman[TGraph], x + faceX - 2 + 0 * (faceType - 1), y + faceY - TJump, 128 + 10 * (faceType - 1), 99 + 4 * (TSmile - 1), 10, 4);
        if (faceType > 0 && TMask == 1)
          g.DrawImage(MyFormBase.imgHuman[TGraph], x + faceX - 2 + 0 * (faceType - 1), y + faceY + 2 - TJump, 128 + 10 * (faceType - 1), 115, 10, 5);
        // With DebugVisNumber 1, the mode number is printed centred below the character.
        if (MyFormBase.DebugVisNumber != 1)
          return;
        MyFormBase.DrawYen(g, baseX + 10, baseY + 18 + 6, TMode, 0, -1);
      }
      else
        g.DrawImage(MyFormBase.imgIrai, x, y, 20 * (-TGraph % 12), 28 * (-TGraph / 12), 20, 28);
    }
    /// <summary>
    /// Draws a 3-pixel-wide vertical scroll bar: a light track THeight - 1 high, and a thumb sized
    /// and placed by how far TMax exceeds the visible count TBarCountMax. With THeight 101, TMax
    /// 30, TBarCountMax 10 and TFormY 5, the range is 20. The thumb then starts 500 / 21 = 23
    /// pixels down and is 100 / 21 + 1 = 5 pixels long.
    /// </summary>
    public static void DrawScrollBarY(
      Graphics g,
      int TX,
      int TY,
      int THeight,
      int TBarCountMax,
      int TFormY,
      int TMax)
    {
      --THeight;
      // Clamped to at least 1, so the track is never drawn with zero or negative height.
      if (THeight <= 1)
        THeight = 1;
      g.SetColor(216, 230, 255);
      g.FillRect(TX, TY, 3f, THeight);
      int range = TMax - TBarCountMax;
      // When every row fits, range is 0 and the thumb spans the whole track plus one pixel.
      if (range < 0)
        range = 0;
      g.SetColor(221, 125, 166);
      g.FillRect(TX, TY + THeight * TFormY / (range + 1), 3f, THeight / (1 + range) + 1);
      // The thumb is made of three rects: the full-width body, then, in a darker colour, a
      // one-pixel centre line and a full-width copy shortened by one pixel at each end.
      g.SetColor(214, 98, 148);
      g.FillRect(TX + 1, TY + THeight * TFormY / (range + 1), 1f, THeight / (1 + range) + 1);
      g.FillRect(TX, TY + THeight * TFormY / (range + 1) + 1, 3f, THeight / (1 + range) + 1 - 2);
    }
    /// <summary>
    /// Draws a progress bar TWidth pixels wide in one of seven styles, TMode 0..6. Any other mode,
    /// or TMax of 0 or below, draws nothing. Each style draws the empty strip, a one-pixel end cap
    /// at x + TWidth, and a fill TNow * TWidth / TMax wide: TNow 3, TMax 8 and TWidth 40 give 15
    /// pixels.
    /// </summary>
    public static void DrawProcess(
      Graphics g,
      int x,
      int y,
      int TWidth,
      int TNow,
      int TMax,
      int TMode)
    {
      // Returning here also keeps the fill width from dividing by zero.
      if (TMax <= 0)
        return;
      if (TMode == 0)
      {
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 0, TWidth, 5);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 5, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 1)
      {
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 10, TWidth, 8);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 10, 1, 8);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 18, TNow * TWidth / TMax, 8);
      }
      else if (TMode == 2)
      {
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 26, TWidth, 4);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 26, 1, 4);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 30, TNow * TWidth / TMax, 4);
      }
      else if (TMode == 3)
      {
        // Styles 3 and 4 reuse style 0's empty strip and change only the fill row, to 33 or 37.
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 0, TWidth, 5);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 33, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 4)
      {
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 0, TWidth, 5);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 0, 1, 5);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 37, TNow * TWidth / TMax, 5);
      }
      else if (TMode == 5)
      {
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 42, TWidth, 3);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 42, 1, 3);
        // Style 5 uses a 3-pixel strip with a 1-pixel fill read from source row 31 and drawn one
        // row down.
        g.DrawImage(MyFormBase.imgProcess, x, y + 1, 0, 31, TNow * TWidth / TMax, 1);
      }
      else
      {
        if (TMode != 6)
          return;
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 46, TWidth, 8);
        g.DrawImage(MyFormBase.imgProcess, x + TWidth, y, 0, 46, 1, 8);
        g.DrawImage(MyFormBase.imgProcess, x, y, 0, 54, TNow * TWidth / TMax, 8);
      }
    }
    /// <summary>
    /// Draws TYen in small 5 x 8 digits from imgNum and returns the width used, 5 per character.
    /// Colour 0 reads digits from x 0 and colour 1 from x 62 on row 114; any other colour falls
    /// back to source (0, 0). TMode 1 right-aligns the number to end at x, -1 centres it with an
    /// extra 2-pixel shift left, and any other mode starts it at x.
    /// </summary>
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
      // Digits are drawn from the least significant one leftwards. For TYen 305 with TMode 1,
      // offsetX is -15, so the 5 lands at x - 5, the 0 at x - 10 and the 3 at x - 15.
      for (int index = 0; index < StringEx.Length(JISNum); ++index)
      {
        int digit = JInteger.ParseInt(StringEx.SubstringJ(JISNum, StringEx.Length(JISNum) - index - 1, StringEx.Length(JISNum) - index));
        g.DrawImage(MyFormBase.imgNum, x + offsetX + (StringEx.Length(JISNum) * 5 + width) - index * 5 - 5, y, srcX + 5 * digit, srcY, 5, 8);
      }
      width += StringEx.Length(JISNum) * 5;
      return width;
    }
    /// <summary>
    /// Shorthand for the full DrawYen with TColor 0.
    /// </summary>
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
    /// <summary>
    /// Draws TYen in 8 x 10 digits from imgNum, with a mark every three digits and an optional
    /// symbol chosen by TKigou, and returns the pixel width. That width is 8 per digit plus 10, 9
    /// or 19 for symbols 1, 2 and 3. Negative amounts are drawn as their magnitude in the negative
    /// digit row. TMode aligns the run as in DrawMiniYen: 1 right-aligned at x, -1 centred and 2
    /// further left, otherwise left-aligned.
    /// </summary>
    public static int DrawYen(
      Graphics g,
      int x,
      int y,
      int TYen,
      int TKigou,
      int TMode,
      int TColor)
    {
      int positive = 1;
      // The sign is kept in positive and the magnitude is drawn. Only int.MinValue stays negative
      // after negation; it takes the else branch and returns -1.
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
        // Symbol 1 reserves 10 pixels for the imgMain mark and symbol 2 reserves 9 for the imgNum
        // sign. Symbol 3 reserves 19, with the sign first and the mark 10 pixels after it. Symbols
        // 4 to 6 reserve nothing and draw outside the counted width.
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
        if (TMode == 1)
          offsetX = -(StringEx.Length(JISNum) * 8 + width);
        if (TMode == -1)
          offsetX = -(StringEx.Length(JISNum) * 8 + width) / 2 - 2;
        // With TColor 1, a positive amount uses the mark at (131, 123). Otherwise the mark is read
        // from row 65 for positive and row 75 for negative amounts.
        if (TKigou == 1 || TKigou == 3)
        {
          if (TColor == 1 && positive == 1)
            g.DrawImage(MyFormBase.imgMain, x + markX + offsetX, y, 131, 123, 9, 10);
          else
            g.DrawImage(MyFormBase.imgMain, x + markX + offsetX, y, 131, 65 + 10 * (1 - positive), 9, 10);
        }
        if (TKigou == 2 || TKigou == 3)
        {
          if (positive == 1)
            g.DrawImage(MyFormBase.imgNum, x + offsetX, y, 92, 34 + 10 * TColor, 8, 10);
          else
            g.DrawImage(MyFormBase.imgNum, x + offsetX, y, 92, 44, 8, 10);
        }
        // Symbol 4 sits 12 pixels left of the run start, and symbol 5 at x + 2 whatever the
        // alignment. Symbol 6 draws both a glyph 10 pixels before the run and the x + 2 glyph.
        if (TKigou == 4)
          g.DrawImage(MyFormBase.imgNum, x + offsetX - 12, y, 100, 34 + 10 * TColor, 9, 10);
        if (TKigou == 5)
          g.DrawImage(MyFormBase.imgNum, x + 2, y, 130, 34 + 10 * TColor, 8, 10);
        if (TKigou == 6)
        {
          g.DrawImage(MyFormBase.imgNum, x + offsetX - 10, y, 92, 34 + 10 * TColor, 8, 10);
          g.DrawImage(MyFormBase.imgNum, x + 2, y, 130, 34 + 10 * TColor, 8, 10);
        }
        // Digits run right to left from the end of the counted width, read from source x 9 + 8 *
        // digit. Positive digits use row 34 + 10 * TColor and negative ones row 44. Example: TYen
        // 1500 with TKigou 1 and TMode 0 puts the mark at x and the digits from x + 10 to x + 42,
        // and returns 42.
        for (int index = 0; index < StringEx.Length(JISNum); ++index)
        {
          int digit = JInteger.ParseInt(StringEx.SubstringJ(JISNum, StringEx.Length(JISNum) - index - 1, StringEx.Length(JISNum) - index));
          if (positive == 1)
          {
            g.DrawImage(MyFormBase.imgNum, x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8, y, 9 + 8 * digit, 34 + 10 * TColor, 8, 10);
            // A 3 x 4 mark is drawn 6 pixels into, and low in, the cell of every digit whose index
            // is a positive multiple of 3. So 1234567 gets marks right after the 1 and right after
            // the 4.
            if (index > 0 && index % 3 == 0)
              g.DrawImage(MyFormBase.imgNum, x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8 + 6, y + 5, 89, 40 + 10 * TColor, 3, 4);
          }
          else
          {
            g.DrawImage(MyFormBase.imgNum, x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8, y, 9 + 8 * digit, 44, 8, 10);
            if (index > 0 && index % 3 == 0)
              g.DrawImage(MyFormBase.imgNum, x + offsetX + (StringEx.Length(JISNum) * 8 + width) - index * 8 - 8 + 6, y + 5, 89, 50, 3, 4);
          }
        }
        width += StringEx.Length(JISNum) * 8;
      }
      else
        width = -1;
      return width;
    }

    /// <summary>
    /// Caches the game view singleton and the current application when the form is built; later
    /// code reaches them through view_ and app_.
    /// </summary>
    public MyFormBase(int id) : base(id) {
        view_ = global::surface.GameView.GetInstance();
        app_ = IApplication.GetCurrentApp();
    }

    internal global::surface.GameView view_;
    internal IApplication app_;

    // 設定変更の値 0x60000:画面 0x70000:ｽﾋﾟｰﾄﾞ (ゲームデータ) 0x80000:BGM 0x90000:効果音 (システムデータ)
    public override int GetTouchValue(int type, int index) {
        main.AppData apdat = main.AppData.GetInstance();
        // Only the high 16 bits choose the setting, so the low bits of type, and index, play no
        // part for these four keys. Every other key goes to the base form.
        switch (type & unchecked((int)0xFFFF0000)) {
            case 0x60000:
                // These slots mirror SetTouchValue: save_ ints 3 and 1, and sysSave_ ints 2 and 3,
                // so a value written there is what is read back here.
                return apdat.save_.ints[3];
            case 0x70000:
                return apdat.save_.ints[1];
            case 0x80000:
                return apdat.sysSave_.ints[2];
            case 0x90000:
                return apdat.sysSave_.ints[3];
        }
        return base.GetTouchValue(type, index);
    }

    /// <summary>
    /// Writes the setting chosen by the high 16 bits of type; keys not listed go to the base form.
    /// The two volume keys also apply the level to SoundPlayer at once, besides saving it.
    /// </summary>
    public override void SetTouchValue(int type, int value) {
        main.AppData apdat = main.AppData.GetInstance();
        int kind = type & unchecked((int)0xFFFF0000);
        switch (kind) {
            case 0x60000:
                apdat.save_.ints[3] = value;
                break;
            case 0x70000:
                apdat.save_.ints[1] = value;
                break;
            case 0x80000:
            case 0x90000:
                // 音量は 0～5 (×51)、0 で消音
                int ch = (kind == 0x80000) ? 0 : 1;
                // ch is 0 for BGM and 1 for sound effects, so the saved slot 2 + ch is 2 or 3, as
                // GetTouchValue reads. Level 3 sets volume 153 and level 5 sets 255.
                apdat.sysSave_.ints[2 + ch] = value;
                SoundPlayer.GetInstance().SetVolume(ch, value * 51);
                // SetMute gets true only for level 0, and false for any level above it.
                SoundPlayer.GetInstance().SetMute(ch, value == 0);
                break;
            default:
                base.SetTouchValue(type, value);
                break;
        }
    }

    // 定数 (news ids 11-27 double as plain numbers in the code)
    public const int NEWS_RANC3 = 11;
    public const int NEWS_RANC5 = 12;
    public const int NEWS_50MAN = 13;
    public const int NEWS_100MAN = 14;
    public const int NEWS_500MAN = 15;
    public const int NEWS_FAN1 = 16;
    public const int NEWS_FAN2 = 17;
    public const int NEWS_FAN3 = 18;
    public const int NEWS_FAN4 = 19;
    public const int NEWS_SERVICE = 20;
    public const int NEWS_SIGNNAGE = 21;
    public const int NEWS_SIGNKAI = 22;
    public const int NEWS_ENCORE = 23;
    public const int NEWS_KUTIPAKU = 24;
    /// <summary>
    /// No constant is defined for id 25; the two trophy ids follow at 26 and 27.
    /// </summary>
    public const int NEWS_TROPHY3 = 26;
    public const int NEWS_TROPHY5 = 27;
    public const int FALL_TIME = 60;
    public const int LIVE_MANZOKU_2 = 36;
    public const int WNDRET_BOX_TOP = 6;	// wBox: window top,right,bottom,left, 2 values, box top,right,bottom,left
    public const int WNDRET_BOX_RIGHT = 7;
    public const int WNDRET_BOX_BOTTOM = 8;
    public const int WNDRET_BOX_LEFT = 9;

    // 調整値
    public static int TimeDayWidth = 140;	// a week: 7 days of 20 hours (an office routine runs 110)
    public static int TimeWeekHanbai = 7;
    public static int GameEndYear = 20;
    public static int LessonKousinDay = 12;	// 4月1週
    public static int OngakusyoDay = 46;	// 12月3週
    public static int MillionDay = 47;	// 12月4週
    public static int NewCDStopDay = 4;
    public static int TiredAll = 80;
    public static int TiredLive = 80;
    public static int TiredNewCD = 80;
    public static int KaraokeNinkiVal = 6;
    public static int HumanRange = 20;
    public static int HumanWidthDistan = 15;
    public static int HumanWidthNearDistan = 30;
    /// <summary>
    /// CallHikkosi sets this to 13 and fills that many spots; TargetX and TargetY have room for 64.
    /// </summary>
    public static int TargetMax = 13;
    public static int LiveHumanMaxX = 14;
    public static int SignMem = 2;
    public static int FallRate = 500;
    public static int HumanDexHeartTiming = 30;
    public static int LiveHeartTiming = 10;
    public static int liveHeartProg = 3;
    public static int HumanGoodsBuyTime = 60;
    public static int DDBGM = 9;
    public static int DDSE = 13;
    /// <summary>
    /// Matches the 44 sheets imgHuman holds; DDLiveHumanMax below matches imgLiveHuman's 22.
    /// </summary>
    public static int DDHumanMax = 44;
    public static int DDLiveHumanMax = 22;

    // システム
    public static java.util.JRandom Rnd;
    public static int SaveVersion;
    public static int ResourceVersion;
    public static int KirokuLoad;
    public static int KidouKaisuu;
    public static int SaveNowLoad;
    public static int GameSpeed;
    public static int NetPage;
    public static int NetPageZibun;
    public static int DisplayX;
    public static int DisplayY;
    public static int soft;
    public static string SoftLabel1;
    public static string SoftLabel2;
    public static string SoftLabelTemp1;
    public static string SoftLabelTemp2;
    public static int SoundBGM;
    public static int SoundNextBGM;
    public static int KeyPress;
    public static int KeyNext107;
    public static int KeyAnimeT;
    /// <summary>
    /// DrawHuman shows fire frame KeyAnimeFire / 3 % 6, so the fire animation repeats every 18
    /// ticks.
    /// </summary>
    public static int KeyAnimeFire;
    public static int TitleTime;

    // 画面モード・カーソル
    public static int MainMode;
    public static int MainModeZenkai;
    public static int MainForm;
    public static int MainSubY;
    public static int MainSubArtistIndex;
    public static int ModeForm;
    public static int ModeFormBack;
    public static int ModeFormZenkai;
    public static int ModeMenu;
    public static int ModeCaption;
    public static int ModeNoAlpha;
    public static int PanelMode;
    public static int FormX;
    /// <summary>
    /// CallArtist stores here the selected slot's position in ZyuminList times 2, cast to short.
    /// </summary>
    public static int FormX_;
    public static int FormXBack;
    public static int FormY;
    public static int FormPageNow;
    public static int FormUnload;
    public static int FormTime;
    public static int FormTime2;
    public static int FormTime3;
    public static int StatusX;
    public static int StatusY;
    public static int TalentStatusY;
    public static int UnitStatusX;
    public static int UnitStatusFlag;
    public static int YesNoX;
    public static int MenuSubY;
    public static int MenuSubTime;
    public static int HelpX;
    public static int HelpaZenkaiX;
    public static int HelpaAboutGraph;
    public static int ListMax;
    public static int TListMax;
    public static int BestListMax;
    /// <summary>
    /// Entry count of ZyuminList as rebuilt by CallArtist.
    /// </summary>
    public static int ZyuminListMax;
    public static int ZyuminAllListMax;
    public static int SyogoListMax;
    public static int _page;
    public static int _pagesNum;
    public static int ButtonCount;
    public static int ButtonArtistCount;
    public static int ButtonArtistFlag1;
    public static int ButtonArtistFlag2;
    public static int selectFlag;
    public static bool nextFlag;
    public static int lvupFlag;
    public static int lvupDialogFlag;
    public static int PosX;
    public static int PosY;
    public static int PosYFlag;
    public static int tmp0;
    public static int tmpx0;
    public static int tmpy0;

    // 時間・事務所
    public static int TimeDay;
    public static int TimeHour;
    public static int TimeBarTime;
    public static int GameSeason = 3;	// the game starts in January
    public static string OfficeName = "";
    /// <summary>
    /// Calcu moves it by every booked amount, up or down.
    /// </summary>
    public static int Shikin = 1000;	// 万円
    /// <summary>
    /// CallItemHiyou and SoundMainBGM branch on this value and tell apart 0, 1 and 2.
    /// </summary>
    public static int KaishaOffice;
    public static int KaishaStar = 1;
    /// <summary>
    /// CallItemData takes its base cost from this value, and mode 2 balloons in CallFuki add to it.
    /// </summary>
    public static int KaishaData;
    public static int KaishaProjectMax;
    public static int KaishaBestCD;
    public static int UnitFlag;

    // 表の件数
    public static int ZyuminMax;
    public static int ZyuminRetirementMax;
    public static int ZyusyoKouhoMax;
    public static int SyogoMax;
    public static int ThemaMax;
    public static int LessonMax;
    public static int LessonKeiyakuMax;
    public static int EigyoMax;
    public static int LiveMax;
    public static int BonusMax;
    public static int RecordMax;
    /// <summary>
    /// Loop bound for CallItemHiyou; the item arrays hold 8 entries.
    /// </summary>
    public static int ItemMax;
    public static int ItemKounyuMax;
    public static int BosyuMax;
    public static int SendenMax;
    public static int GoodsMax;
    public static int ServiceMax;
    /// <summary>
    /// Loop bound for CallHikkosi; the human slot arrays hold 10 entries.
    /// </summary>
    public static int HumanMax;
    /// <summary>
    /// Loop bound for CallArtist; the artist slot arrays hold 2 entries.
    /// </summary>
    public static int ArtistMax;
    public static int ObjecMax;
    public static int EventMax;
    public static int InfoMax;
    public static int NewsMax;

    // 選択中
    public static int HumanIndex;
    /// <summary>
    /// CallArtist sets HumanIndex, ZyuminIndex and ArtistIndex together. CallSyogoHint reads
    /// ZyuminIndex, and balloon 999 reads HumanIndex and ArtistIndex.
    /// </summary>
    public static int ZyuminIndex;
    public static int ArtistIndex;
    public static int BandIndex;
    public static int GoodsIndex;
    public static int EigyoIndex;
    public static int ItemIndex;
    public static int LessonIndex;
    public static int LiveIndex;
    public static int RecordIndex;
    public static int SyogoIndex;
    public static int ThemaIndex;
    public static int SendenIndex;
    public static int HikkosiIndex;
    public static int HanbaiIndex;
    public static int InfoIndex;
    public static int InfoKeyFlag;
    public static int InfoTime;
    public static int InfoBosyuFlag;
    public static int ObjecIndex;
    public static int ObjecRefresh;
    public static int PointerObjec;
    public static int PointerTime;
    /// <summary>
    /// Count of filled FukiCX, FukiCY and FukiWX entries, advanced by AddFuki.
    /// </summary>
    public static int FukiMax;
    /// <summary>
    /// Number drawn inside balloon 63 by DrawFuki2 and DrawFuki2_.
    /// </summary>
    public static int FukiRank;
    public static int HumanSceneMax;

    // イベント・会話
    public static int EventTime;
    public static int EventSuzi;
    public static int EventSuzi2;
    public static int EventActionMode;
    public static int EventBonus;
    public static int EventGraphic;
    public static int EventHyouzyou;
    public static int EventModoriForm;
    public static int EventNextGraph;
    public static int EventNextLoad;
    public static int EventNextShikin;
    public static int EventNextShikinMode;
    public static int EventStringCenter;
    public static int EventTextTime;
    public static int EventYesNo = -1;
    public static int BonusConceptFlag;
    public static int BonusEigyo;
    public static int BonusEventFlag;
    public static int BonusStrFlag;
    public static int HenkaBackForm;
    public static int HenkaMode;
    public static int KaiwaFaceG;
    public static int KaiwaFlag;
    public static int KaiwaMax;
    public static int KaiwaMoforiForm;
    public static string KaiwaName;
    public static int KaiwaNextAction;
    public static int KaiwaNextNews;
    public static int KaiwaNextShikin;
    public static int KaiwaNextShikinMode;
    public static int KaiwaPage;
    public static int KaiwaTime;
    public static int NewsMode;
    public static int NewsNextMode;
    public static string NewsTitle_;
    public static string newsGoods;
    public static int ConceptAnime;
    public static int ConceptPointMax;
    public static int ConceptPointNow;
    public static int ConceptPointUp;

    // 授賞式
    public static int DexIndex;
    public static int DexPanelMode;
    public static int DexPanelTime;
    public static int DexSpotDegree;
    public static int DexSpotMode;
    public static int DexSpotTime;
    public static int DexTaisyoMode;
    public static int DexTime;
    public static int DexToroTime;
    public static int DexZyusyoIndex;
    public static int HardHappyouMode;
    public static string HardHappyouMemo;

    // 新曲・販売・ロイヤリティ
    public static string NewCDNameTemp;
    public static int OnpuMakeEnd;
    public static int OnpuMakeFireOnpu;
    public static int OnpuMakeFireTime;
    public static int OnpuMakeItemUse;
    public static int OnpuMakeNext;
    public static int OnpuMakeTime;
    public static int OnpuTime;
    public static int TEMPLiveOnpuX;
    public static int TEMPLiveOnpuY;
    public static int RecordToroHituyo;
    public static int RoyalCDMax;
    public static int RoyalCDMoney;
    public static int RoyalKaraoke;
    public static int RoyalMedia1;
    public static int RoyalMedia2;
    public static int RoyalMediaVal;
    public static int RoyalRecordAll;
    public static int RoyalRecordCDMax;
    public static int RoyalRecordCDMoney;
    public static int RoyalRecordKaraoke;
    public static int RoyalRecordMedia;
    public static int KaraokeNinkiFlag1;
    public static int KaraokeNinkiFlag2;

    // グッズ
    public static int GoodsInfoFlag;
    public static int GoodsInfoFlag2;
    public static int GoodsKenkyuIndex;
    public static int GoodsKenkyuMax;
    public static int GoodsKenkyuNow;
    public static int ChosenBomb;
    public static int ChosenData;
    public static int ChosenHiyou;
    public static int ChosenPoint;
    public static int ChosenSuccessOK;
    public static int ChosenSuccessPer;
    public static int ChosenTime;
    public static int ZaikogireTime;
    public static int ZaikogireTiming;
    public static int notHttyuFlag;
    public static int notHttyuFlag2;
    public static int notHttyuZiki;
    public static string soldout;

    // 営業・レッスン・シーン
    public static int BandUpParaMax;
    public static int BosyuSaiyoTime;
    public static int SceneBonusHousyu;
    public static int SceneCount;
    public static int SceneFukiIndex;
    public static int SceneFukiTime;
    public static int SceneGraph;
    public static int SceneHakkenConcept;
    public static int SceneHome;
    public static int SceneHousyu;
    public static int SceneKekka;
    public static int SceneMode;
    public static string SceneStringMemo;
    public static int SceneStringMode;
    public static int SceneStringTime;
    public static int SceneThemaIndex;
    public static int SceneTime;
    public static int SceneTimeMax;
    public static int SceneTimeNow;
    public static int AudiPointMax;
    public static int AudiPointNow;
    public static int AudiPointZenkaiTime;
    public static int serviceEffect;
    public static int serviceType;
    public static int serviceVal;
    public static int ServiceHiyouSum;
    public static string FanService;

    // ライブ
    public static int LiveCloseTime;
    public static int LiveDokyoMax;
    public static int LiveDoubt;
    public static int LiveDoubtFlag;
    public static int LiveEnsoMax;
    public static int LiveGoodsSales;
    public static int LiveHakkenConcept;
    public static int LiveHiyou_;
    public static int LiveHumanMax;
    public static int LiveHumanMaxY;
    public static int LiveInHumanMax;
    public static int LiveManzoku;
    public static int LiveNinkiLong;
    public static int LiveNinkiPoint;
    public static long ELiveNinkiLong;
    public static long ELiveNinkiPoint;
    public static int LiveOpenTime;
    public static int LiveTicketSales;
    public static int LiveTimeMax;
    public static int EncoreFlag;
    public static int FallFlag;
    public static int heliFlag;
    public static bool liveSelectCDFlag;
    public static int HumanDexMax;
    public static int HumanDexStallMax;
    public static int HumanGoodsBuyCount;
    public static int HumanGoodsFlag;
    public static int HumanGoodsStallMax;
    public static int HumanGoodsStallSorting1;
    public static int HumanGoodsStallSorting2;
    public static int HumanGoodsStallSorting3;
    public static int goodsStallSwitch1;
    public static int goodsStallSwitch2;
    public static int signStallSwitch;
    public static int SignFukiTime;
    public static int[] BeforeClearYear = new int[5];	// one per bonus of a live

    // デバッグ
    public static int DebugAddEigyoPoint;
    public static int DebugBackForm;
    public static int DebugCode;
    public static int DebugEventX;
    public static int DebugFormY;
    public static int DebugGraphIndex;
    public static int DebugHumanDirec;
    public static int DebugHumanMask;
    public static int DebugHumanSmile;
    public static int DebugModeFlag;
    public static int DebugNewsX;
    public static int DebugStatusY;
    public static int DebugTargetPaint;
    public static int DebugTargetX;
    public static int DebugTargetY;
    /// <summary>
    /// DrawHuman draws its 14 x 2 cell only when this is 1; DebugVisNumber 1 makes it print mode
    /// numbers as well.
    /// </summary>
    public static int DebugVisKage;
    public static int DebugVisNumber;
    public static int DebugZougakuX;
    public static int kiryokuDebug;

    // 画像・フォント
    public static Font font;
    public static Font font_;
    public static int fontSize_;
    public static Image imgBar;
    public static Image imgBririlin;
    public static Image imgButton;
    public static Image imgCursorNo;
    public static Image imgEvent;
    /// <summary>
    /// 33 x 50 frames, six to a row, with one row per TFire value starting at 1.
    /// </summary>
    public static Image imgFire;
    public static Image imgFloor;
    public static Image imgFuki;
    public static Image imgGauge;
    public static Image imgGoodsGraph;
    public static Image imgGoodsIcon;
    public static Image imgGoodsStall;
    public static Image imgHeart;
    public static Image imgHeli;
    public static Image imgInfomode;
    public static Image imgInterface;
    /// <summary>
    /// 20 x 28 cells, twelve to a row, drawn by DrawHuman for negative TGraph.
    /// </summary>
    public static Image imgIrai;
    public static Image imgKirakira;
    /// <summary>
    /// Shared sheet for window title strips, box corners, balloon pieces and the DrawYen mark.
    /// </summary>
    public static Image imgMain;
    public static Image imgMax;
    public static Image imgMotiBar;
    public static Image imgMotiIcon;
    /// <summary>
    /// Digits for DrawYen (8 x 10, rows 34 + 10 * TColor and 44) and for DrawMiniYen (5 x 8, row
    /// 114).
    /// </summary>
    public static Image imgNum;
    public static Image imgOff;
    public static Image imgPaul;
    public static Image imgPilot;
    /// <summary>
    /// Bar strips for DrawProcess; each style reads one empty row and one fill row.
    /// </summary>
    public static Image imgProcess;
    public static Image imgPushButton;
    public static Image imgScout;
    public static Image imgSign;
    public static Image imgSignStall;
    public static Image imgSpot;
    public static Image imgTab;
    public static Image imgToro;
    public static Image imgVoltage;
    public static Image imgYorokobi;

    // Table capacities (rows the loaders may add): zyumin 300, goods 50, thema 100, syogo 16, eigyo 50,
    // live 20, record 20, lesson 30, bosyu 12. Human slots 10, sales slots 10, artist slots 2.

    // 住民
    public static string[] ZyuminName = new string[300];
    public static sbyte[] ZyuminGraph = new sbyte[300]; // SubForm.17 reads it into an sbyte
    public static int[] ZyuminEnabled = new int[300];
    public static int[] ZyuminHuman = new int[300];
    /// <summary>
    /// [zyumin][parameter]. CallZyuminParaNow adds the matching ZyuminParaTuika entry and caps the
    /// sum at 999.
    /// </summary>
    public static int[][] ZyuminParaNow = JTool.MakeArray<int[][]>(300, 11);
    public static int[][] ZyuminParaTuika = JTool.MakeArray<int[][]>(300, 11);
    public static int[][] ZyuminParaMax = JTool.MakeArray<int[][]>(300, 11);
    /// <summary>
    /// [zyumin][a % 4][a / 4] for fan group a, the layout CallNinkiUp reads.
    /// </summary>
    public static int[][][] ZyuminNinki = JTool.MakeArray<int[][][]>(300, 4, 2);
    public static int[][] ZyuminGoods = JTool.MakeArray<int[][]>(300, 4); // jigger in GameForm.4 holds 4
    public static int[][] ZyuminSyogoLevel = JTool.MakeArray<int[][]>(300, 16);
    public static int[][] ZyuminToroRecord = JTool.MakeArray<int[][]>(300, 20);
    public static int[][] ZyuminConceptMoto = JTool.MakeArray<int[][]>(300, 8);
    /// <summary>
    /// CallSyogoHint subtracts these totals from the path thresholds to find each concept's
    /// shortfall.
    /// </summary>
    public static int[][] ZyuminConceptAllNow = JTool.MakeArray<int[][]>(300, 8);
    public static int[][] ZyuminService = { new int[] { 1, 1, 1, 1, 1, 1 }, new int[] { 1, 1, 1, 1, 1, 1 } }; // 0 = on; ServiceReset turns all off

    // バンド・コンセプト
    public static int[] BandZyumin = new int[3];
    public static string[] BandName = new string[] { "ギター", "ドラム", "ベース" };
    public static int[] BandUpParaNow = new int[4];
    /// <summary>
    /// Eight names, one per column of the 8-wide concept tables; CallSyogoHint prints them in its
    /// hint.
    /// </summary>
    public static string[] ConceptName = new string[] { "恋愛", "友情", "青春", "希望", "元気", "切なさ", "ｾｸｼｰ", "ｸｰﾙ" };
    public static int[] ConceptPoint = new int[8];
    public static int[] ConceptTuikaPoint = new int[8];
    public static string[] CDMakeName = new string[] { "作詞", "作曲", "ﾚｺｰﾃﾞｨﾝｸﾞ" };

    // 人
    public static int[] HumanEnabled = new int[10];
    public static int[] HumanDegree = new int[10];
    public static int[] HumanKakoNinki = new int[10];
    public static int[] HumanFire = new int[10];
    public static int[] HumanAnime = new int[10];
    public static int[] HumanDirec = new int[10];
    public static int[] HumanGraph = new int[10];
    public static int[] HumanObjec = new int[10];
    public static int[] HumanMode = new int[10];
    public static int[] HumanMeetMode = new int[10];
    public static int[] HumanNowPoint = new int[10];
    public static int[] HumanGoalPoint = new int[10];
    public static int[] HumanGoOn = new int[10];
    public static int[] HumanGoalX = new int[10];
    public static int[] HumanGoalY = new int[10];
    public static int[] HumanKiryokuNow = new int[10];
    public static int[] HumanKiryokuMax = new int[10];
    public static int[] HumanMuzukasiMax = new int[10];
    public static int[] HumanHanbai = new int[10];
    public static int[] HumanDataYoyaku = new int[10];
    public static int[] HumanCDMax = new int[10];
    public static int[][] HumanPara = JTool.MakeArray<int[][]>(10, 6);
    public static int[][] HumanAverageX = JTool.MakeArray<int[][]>(10, 4); // last few walk points
    public static int[][] HumanAverageY = JTool.MakeArray<int[][]>(10, 4);
    public static int[][] HumanLiveMax = JTool.MakeArray<int[][]>(10, 20);
    public static int[][] HumanEigyoMax = JTool.MakeArray<int[][]>(10, 50);
    public static int[][] HumanEigyoNew = JTool.MakeArray<int[][]>(10, 50);
    public static int[][] HumanEigyoWait = JTool.MakeArray<int[][]>(10, 50);
    /// <summary>
    /// Each row comes from its own array initialiser in the Select lambda, so rows never share
    /// storage.
    /// </summary>
    public static int[][] UnitZyumin = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 10), i => new int[] { -1, -1, -1, -1 })); // -1: no member

    // 新曲・CD履歴 (32 past CDs, as the sales graph's touch areas)
    public static int[] HumanNewCDTime = new int[10];
    public static int[] HumanNewCDNow = new int[10];
    public static int[] HumanNewCDMax = new int[10];
    public static int[] HumanNewCDKitai = new int[10];
    public static int[] HumanNewCDThemaIndex = new int[10];
    public static int[] HumanNewCDThemaLevel = new int[10];
    public static int[][] HumanNewCDZyumin = JTool.MakeArray<int[][]>(10, 3);
    public static int[][] HumanNewCDPara = JTool.MakeArray<int[][]>(10, 4);
    public static int[][] HumanNewCDConcept = JTool.MakeArray<int[][]>(10, 8);
    public static int[][] HumanNewCDZenkaiThema = JTool.MakeArray<int[][]>(10, 3);
    /// <summary>
    /// Balloon 999 shows HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]].
    /// </summary>
    public static string[][] HumanCDName = JTool.MakeArray<string[][]>(10, 32);
    public static int[][] HumanCDUriage = JTool.MakeArray<int[][]>(10, 32);
    public static int[][] HumanCDRieki = JTool.MakeArray<int[][]>(10, 32);
    public static int[][] HumanCDThemaIndex = JTool.MakeArray<int[][]>(10, 32);
    public static int[][] HumanCDThemaLevel = JTool.MakeArray<int[][]>(10, 32);
    public static int[][] HumanCDDay = JTool.MakeArray<int[][]>(10, 32);
    public static int[][] HumanCDTopChart = JTool.MakeArray<int[][]>(10, 32);
    public static int[][][] HumanCDPara = JTool.MakeArray<int[][][]>(10, 32, 4);

    // 販売 (10 weeks of history, as the graphs draw)
    public static int[] HanbaiHuman = new int[10];
    public static int[] HanbaiTime = new int[10];
    public static int[] HanbaiBonus = new int[10];
    public static int[] HanbaiLong = new int[10];
    public static int[] HanbaiNinkiLong = new int[10];
    public static int[] HanbaiMaxLong = new int[10];
    public static int[] HanbaiNinkiMax = new int[10];
    public static int[] HanbaiRieki = new int[10];
    public static int[] HanbaiProject = new int[10];
    public static int[][] HanbaiWeekly = JTool.MakeArray<int[][]>(10, 10);
    public static int[][] HanbaiChart = JTool.MakeArray<int[][]>(10, 10);
    public static int[][] HanbaiEvent = JTool.MakeArray<int[][]>(10, 10);

    // アーティスト・募集
    public static int[] ArtistHuman = new int[2];
    public static int[] ArtistBosyuIndex = new int[2];
    /// <summary>
    /// While this is nonzero, CallArtist shows a wait message for the empty slot instead of opening
    /// the recruiting form.
    /// </summary>
    public static int[] ArtistBosyuNow = new int[2];
    public static int[] ArtistBosyuMax = new int[2];
    public static int[] ArtistBosyuMobMax = new int[2];
    public static int[][] ArtistBosyuMobAnime = JTool.MakeArray<int[][]>(2, 14); // up to the largest BosyuHumanVal
    public static int[][] ArtistBosyuMobTime = JTool.MakeArray<int[][]>(2, 14);
    public static int[][] ArtistBosyuMobGraph = JTool.MakeArray<int[][]>(2, 14);
    public static int[][] ArtistBosyuMobDirec = JTool.MakeArray<int[][]>(2, 14);
    public static int[] BosyuEnabled = new int[12];
    public static string[] BosyuName = new string[12];
    public static string[] BosyuMemo = new string[12];
    public static int[] BosyuSyurui = new int[12];
    public static int[] BosyuStar = new int[12];
    public static int[] BosyuHiyou = new int[12];
    public static int[] BosyuHakkenMax = new int[12];
    public static int[] BosyuHakkenRank = new int[12];
    public static int[] BosyuHumanVal = new int[12];

    // 称号・テーマ
    public static string[][] SyogoName = JTool.MakeArray<string[][]>(16, 6);
    public static string[][][] SyogoTitleKouho = JTool.MakeArray<string[][][]>(16, 6, 2);
    public static int[][] SyogoNewSyogoP = JTool.MakeArray<int[][]>(16, 16);
    public static int[][] KumiSyogoThemaKako = JTool.MakeArray<int[][]>(16, 100);
    public static string[] ThemaName = new string[100];
    public static int[] ThemaEnabled = new int[100];
    public static int[] ThemaLevel = new int[100];
    public static int[] ThemaNinki = new int[100];
    public static string[][] ThemaTitleKouho = JTool.MakeArray<string[][]>(100, 2);
    public static int[][] ThemaHumanPop = JTool.MakeArray<int[][]>(8, 100); // 8 audience types

    // 営業
    public static int[] EigyoPointIndex = new int[50];
    public static int[] EigyoEnabled = new int[50];
    public static string[] EigyoName = new string[50];
    public static string[] EigyoMemo = new string[50];
    public static string[] EigyoClient = new string[50];
    public static int[] EigyoHousyu = new int[50];
    public static int[] EigyoKiryoku = new int[50];
    public static int[] EigyoTimeMax = new int[50];
    public static int[] EigyoInsideGraph = new int[50];
    public static int[] EigyoIraiGraph = new int[50];
    public static int[] EigyoHakkenCate = new int[50];
    public static int[][] EigyoFanPlus = JTool.MakeArray<int[][]>(50, 8);
    public static int[][] EigyoFanMax = JTool.MakeArray<int[][]>(50, 8);
    public static int[] EigyoZKakuritu = new int[50];
    public static int[] EigyoZBairitu = new int[50];
    public static int[] EigyoZWait = new int[50];
    public static int[] EigyoZChart = new int[50];
    public static int[] EigyoZFanIndex = new int[50];
    public static int[] EigyoZFanHuman = new int[50];
    public static int[] EigyoZCDMax = new int[50];
    public static int[] EigyoZSyozoku = new int[50];
    public static int[] EigyoZSyogoMax = new int[50];
    public static int[] EigyoZSyogoIndex = new int[50];
    public static int[] EigyoZSyogoLevel = new int[50];

    // グッズ
    public static string[] GoodsName = new string[50];
    public static string[] GoodsMemo = new string[50];
    public static int[] GoodsEnabled = new int[50];
    public static int[] GoodsStar = new int[50];
    public static int[] GoodsGraph = new int[50];
    /// <summary>
    /// CallGoodsKaihatu multiplies this entry by 10.
    /// </summary>
    public static int[] GoodsHiyou = new int[50];
    public static int[] GoodsRieki = new int[50];
    public static int[] GoodsRiekiDefa = new int[50];
    public static int[] GoodsProb = new int[50];
    public static int[] GoodsKouka = new int[50];
    public static int[] GoodsLevel = new int[50];
    public static int[] GoodsExp = new int[50];
    public static int[] GoodsZaiko = new int[50];
    public static int[] GoodsHatyu = new int[50];
    public static int[] GoodsLive = new int[50];
    public static int[] GoodsUrikireFlag = new int[50];
    public static int[] GoodsMonthHanbai_ = new int[50];
    public static int[] GoodsMonthHanbaiSave = new int[50 * 12]; // goods * 12 + month
    public static int[][] GoodsMonthHanbai = JTool.MakeArray<int[][]>(50, 12);
    public static int[][] GoodsHanbai = JTool.MakeArray<int[][]>(50, 3);
    public static int[][] GoodsUriage = JTool.MakeArray<int[][]>(50, 3);
    public static int[][] GoodsCombi = JTool.MakeArray<int[][]>(50, 16);
    public static int[][] GoodsCombiHidden = JTool.MakeArray<int[][]>(50, 16);
    public static int[][][] GoodsNinki = JTool.MakeArray<int[][][]>(50, 4, 2);
    public static int[][][] GoodsNinkiGrowth = JTool.MakeArray<int[][][]>(50, 4, 2);
    public static int[] GoodsMatomeKingaku = new int[3];
    public static int[] GoodsMatomeHanbai = new int[3];
    /// <summary>
    /// Output of CallNinkiUp, in the same [a % 4][a / 4] layout as ZyuminNinki.
    /// </summary>
    public static int[][] NinkiHenka = JTool.MakeArray<int[][]>(4, 2);

    // ライブ・ボーナス・レッスン・レコード
    public static string[][] LiveBonus = JTool.MakeArray<string[][]>(20, 5);
    public static string[][] LiveBonusStr = JTool.MakeArray<string[][]>(20, 5);
    public static int[][] LiveBonusType = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] LiveBonusVal1 = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] LiveBonusVal2 = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] LiveBonusClearYear = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] LiveBonusClearHuman = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] LiveBonusRewardCategory = JTool.MakeArray<int[][]>(20, 2);
    public static int[][] LiveBonusRewardType = JTool.MakeArray<int[][]>(20, 2);
    public static int[][] LessonParaUp = JTool.MakeArray<int[][]>(30, 6);
    public static int[][] LessonParaMax = JTool.MakeArray<int[][]>(30, 6);
    public static int[][] RecordZyusyoZyumin = JTool.MakeArray<int[][]>(20, 5);
    public static int[][] RecordZyusyoDay = JTool.MakeArray<int[][]>(20, 5);
    public static int[] Fall = new int[5];
    public static int[] FallCount = new int[5];
    public static int[] FallVar = new int[5];
    public static int[] DoubtFan1 = new int[] { -10, -10, -10, -10, -10, -10, -10, -10 };
    public static int[] DoubtFan2 = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

    // 観客 (14 x 6 spots; a quarter of them at the stalls)
    public static int[] HumanDexX = new int[84];
    public static int[] HumanDexY = new int[84];
    public static int[] HumanDexPX = new int[84];
    public static int[] HumanDexPY = new int[84];
    public static int[] HumanDexSpot = new int[84];
    public static int[] HumanDexTime = new int[84];
    public static int[] HumanDexMode = new int[84];
    public static int[] HumanDexType = new int[84];
    public static int[] HumanDexGraph = new int[84];
    public static int[] HumanDexAnime = new int[84];
    public static int[] HumanDexAlpha = new int[84];
    public static int[] HumanDexDegree = new int[84];
    public static int[] HumanDexWalk = new int[84];
    public static int[] HumanDexFukiIndex = new int[84];
    public static int[] HumanDexFukiTime = new int[84];
    public static int[] HumanDexHeartX = new int[84];
    public static int[] HumanDexHeartY = new int[84];
    public static int[] HumanDexHeartAlpha = new int[84];
    public static int[] HumanDexHeartTime = new int[84];
    public static int[] HumanDexHeartTime2 = new int[84];
    public static int[] HumanDexEffectEnable = new int[84];
    public static int[] HumanDexEffectFrame = new int[84];
    public static int[] HumanDexZyumin = new int[2];
    public static int[] HumanDexSmile = new int[2];
    public static int[] HumanDexStallX = new int[21];
    public static int[] HumanDexStallY = new int[21];
    public static int[] HumanDexStallPX = new int[21];
    public static int[] HumanDexStallPY = new int[21];
    public static int[] HumanDexStallSpot = new int[21];
    public static int[] HumanDexStallTime = new int[21];
    public static int[] HumanDexStallMode = new int[21];
    public static int[] HumanDexStallType = new int[21];
    public static int[] HumanDexStallGraph = new int[21];
    public static int[] HumanDexStallAnime = new int[21];
    public static int[] HumanDexStallAlpha = new int[21];
    public static int[] HumanDexStallDegree = new int[21];
    public static int[] HumanDexStallWalk = new int[21];
    public static int[] HumanGoodsStallX = new int[21];
    public static int[] HumanGoodsStallY = new int[21];
    public static int[] HumanGoodsStallPX = new int[21];
    public static int[] HumanGoodsStallPY = new int[21];
    public static int[] HumanGoodsStallSpot = new int[21];
    public static int[] HumanGoodsStallTime = new int[21];
    public static int[] HumanGoodsStallMode = new int[21];
    public static int[] HumanGoodsStallType = new int[21];
    public static int[] HumanGoodsStallGraph = new int[21];
    public static int[] HumanGoodsStallAnime = new int[21];
    public static int[] HumanGoodsStallAlpha = new int[21];
    public static int[] HumanGoodsStallDegree = new int[21];
    public static int[] HumanGoodsStallWalk = new int[21];
    public static int[] HumanGoodsStallSelect = new int[21];
    public static int[] HumanGoodsStallVar = new int[21];

    // 事務所・イベント・画面
    public static int[][] KaishaFan = JTool.MakeArray<int[][]>(4, 2);
    /// <summary>
    /// [TMode 0..6][sub-row][3 columns]. Calcu adds non-negative amounts to sub-row 0 and the
    /// magnitudes of negative ones to sub-row 1.
    /// </summary>
    public static int[][][] SyusiList = JTool.MakeArray<int[][][]>(7, 2, 3);
    public static int[] ClearPoint = new int[10]; // only cleared, at the game's end
    public static int[] ClearMax = new int[10];
    public static int[] HikkosiHiyou = new int[] { 0, 5000, 50000 };
    public static int[] HelpTalk = new int[21];
    public static int[] EventCall = new int[14];
    public static int[] EventMode = new int[20];
    public static int[] EventTemp = new int[20];
    public static int[] EventTemp2 = new int[20];
    public static int[] EventGraphAnime = new int[4];
    public static int[] EventJumpY = new int[5];
    public static int[] EventJumpPower = new int[5];
    public static int[][] TEv = new int[][] { new int[] { 53, 45, 37, 29, 22, 16, 11, 7, 4, 2, 1, 0 } };
    public static int[] HatoX = new int[10];
    public static int[] HatoY = new int[10];
    public static int[] HatoPowerY = new int[10];
    public static int[] HatoTime = new int[10];
    /// <summary>
    /// Filled by AddFuki, up to 20 entries.
    /// </summary>
    public static int[] FukiCX = new int[20];
    public static int[] FukiCY = new int[20];
    public static int[] FukiWX = new int[20];
    public static sbyte[] FormBackX = new sbyte[101]; // ModeForm 0..100
    public static sbyte[] FormBackY = new sbyte[101];
    public static sbyte[] FormPageBack = new sbyte[101];
    public static int[] DM_On = new int[5];
    /// <summary>
    /// Four-step frame cycle that returns to frame 0 between frames 1 and 2.
    /// </summary>
    public static int[] WalkAnime = new int[] { 0, 1, 0, 2 };
    // Arctangent of dy/dx in 1/4096 turns for dx, dy 0..NEWS_500MAN, the scale Atan2 brings them to.
    public static int[][] atantbl = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, NEWS_500MAN + 1),
      dy => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, NEWS_500MAN + 1),
        dx => (int)(System.Math.Atan2(dy, dx) * 2048 / System.Math.PI)))));
  

    // Same capacities as the other state: zyumin 300, thema 100, syogo 16, live 20, record 20, lesson 30,
    // human slots 10 (one office object each), artist slots 2.

    // 住民
    public static int[] ZyuminPointIndex = new int[300];
    public static int[] ZyuminSyurui = new int[300];
    public static int[] ZyuminRank = new int[300];
    public static int[] ZyuminAge = new int[300];
    public static int[] ZyuminKeiyaku = new int[300];
    public static int[] ZyuminSuperMax = new int[300];
    public static int[] ZyuminSlot = new int[300];
    public static int[] ZyuminSyogoIndex = new int[300];
    public static int[] ZyuminGoodsVal = new int[300];
    public static int[] ZyuminConceptUp = new int[300];
    public static string[] ZyuminFrom = new string[300];
    public static string[] ZyuminMemo = new string[300];
    public static int[] ZyuminCDMax = new int[300];
    public static long[] ZyuminCDAllHanbai = new long[300];
    public static long[] ZyuminLiveAll = new long[300];
    public static long[] ZyuminZisseki = new long[300];
    public static int[] ZyuminLiveYearAll = new int[300];
    public static int[] ZyuminSyozokuMonth = new int[300];
    public static int[] ZyuminTopRank = new int[300];
    public static int[] ZyuminRetirement = new int[300];
    /// <summary>
    /// Rebuilt by CallArtist with the zyumin of filled artist slots; only the first ZyuminListMax
    /// entries are current.
    /// </summary>
    public static int[] ZyuminList = new int[300];
    public static int[] ZyuminAllList = new int[300];
    /// <summary>
    /// Six names, matching the 6-column HumanPara and lesson tables.
    /// </summary>
    public static string[] ParaName = new string[] { "歌唱", "表現", "ﾀﾞﾝｽ", "感性", "作詞", "作曲" };
    public static int[] ParaUp = new int[6];
    public static int[] LevelUp = new int[] { 10, 20, 30, 45, 60, 0 }; // concept points per band level (cap 5)

    // 人 (HumanTime.Length is the slot count AddHuman searches)
    public static int[] HumanZyumin = new int[10];
    public static int[] HumanSyurui = new int[10];
    public static int[] HumanRecord = new int[10];
    public static int[] HumanX = new int[10];
    public static int[] HumanY = new int[10];
    public static int[] HumanPX = new int[10];
    public static int[] HumanPY = new int[10];
    public static int[] HumanPNow = new int[10];
    public static int[] HumanPMax = new int[10];
    public static int[] HumanTime = new int[10];
    public static int[] HumanStop = new int[10];
    public static int[] HumanWalkLong = new int[10];
    public static int[] HumanTempAnime = new int[10];
    public static int[] HumanZenkaiDirec = new int[10];
    public static int[] HumanPlayMode = new int[10];
    public static int[] HumanPlayTime = new int[10];
    public static int[] HumanPlayStop = new int[10];
    public static int[] HumanPlayNow = new int[10];
    public static int[] HumanYarukiNow = new int[10];
    public static int[] HumanYearUriage = new int[10];
    public static int[] HumanZenkaiLive = new int[10];
    public static int[] HumanZenkaiFireDay = new int[10];
    public static int[] HumanOnaziThema = new int[10];
    public static int[] SinkyokuFlag = new int[10];
    public static int[] SyogoLvFlag = new int[10];
    public static string[] UnitName = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat("", 10)); // every row is saved
    /// <summary>
    /// CallHikkosi fills only the first TargetMax entries of TargetX and TargetY.
    /// </summary>
    public static int[] TargetX = new int[64]; // jigger3 in GameForm.4 bounds the spots at 64
    public static int[] TargetY = new int[64];

    // 事務所のオブジェクト
    public static int[] ObjecEnabled = new int[10];
    public static int[] ObjecUpDown = new int[10];
    public static int[] ObjecHuman = new int[10];
    public static int[] ObjecSyurui = new int[10];
    public static int[] ObjecBill = new int[10];
    public static int[] ObjecX = new int[10];
    public static int[] ObjecY = new int[10];
    public static int[] ObjecCX = new int[10];
    public static int[] ObjecCY = new int[10];
    public static int[] ObjecTX = new int[10];
    public static int[] ObjecTY = new int[10];
    public static int[] ObjecWX = new int[10];
    public static int[] ObjecWY = new int[10];
    public static int[] ObjecSY = new int[10];
    public static int[] ObjecVisible = new int[10];
    /// <summary>
    /// CallFuki fills mode, index, plus and time for one object at a time.
    /// </summary>
    public static int[] ObjecFukidasiMode = new int[10];
    public static int[] ObjecFukidasiIndex = new int[10];
    public static int[] ObjecFukidasiTime = new int[10];
    public static int[] ObjecFukidasiPlus = new int[10];

    // シーン (4 performers)
    public static int[] HumanSceneX = new int[4];
    public static int[] HumanSceneY = new int[4];
    public static int[] HumanScenePX = new int[4];
    public static int[] HumanScenePY = new int[4];
    public static int[] HumanSceneHuman = new int[4];
    public static int[] HumanSceneGraph = new int[4];
    public static int[] HumanSceneMode = new int[4];
    public static int[] HumanSceneWalk = new int[4];
    public static int[] HumanSceneTime = new int[4];
    public static int[] HumanSceneSpeed = new int[4];
    public static int[] HumanSceneSpot = new int[4];
    public static int[] HumanSceneAnime = new int[4];
    public static int[] HumanSceneDegree = new int[4];
    public static int[] HumanSceneDirecAnime = new int[4];
    public static int[] HumanSceneFukiIndex = new int[4];
    public static int[] HumanSceneFukiTime = new int[4];
    public static int[] HumanSceneFukiMode = new int[4];
    public static int[] HumanSceneFukiPlus = new int[4];
    public static int[] HumanSceneFukiY = new int[4];

    // ライブの出演者 (the lead and up to four unit members)
    public static int[] LiveHumanZyumin = new int[5];
    public static int[] LiveHumanZisya = new int[5];
    public static int[] LiveHumanX = new int[5];
    public static int[] LiveHumanX_ = new int[5];
    public static int[] LiveHumanY = new int[5];
    public static int[] LiveHumanAnime = new int[5];
    public static int[] LiveHumanSmile = new int[5];
    public static int[] LiveHumanJump = new int[5];
    public static int[] LiveHumanActionMode = new int[5];
    public static int[] LiveHumanActionTime = new int[5];
    public static int[] LiveHumanFukiIndex = new int[5];
    public static int[] LiveHumanFukiTime = new int[5];
    public static int[] LiveHumanMode = new int[5];
    public static int[] LiveHumanTime = new int[5];
    public static int[] LiveSelectSong = new int[2];
    public static int[] SignEnabled = new int[2]; // SignMem
    public static int[] SignTime = new int[2];
    public static int[] SignX = new int[2];
    public static int[] SignY = new int[2];
    public static int[] SignSX = new int[2];
    public static int[] SignSY = new int[2];
    public static int[] SignPX = new int[2];
    public static int[] SignPY = new int[2];
    public static int[] SignGX = new int[2];
    public static int[] SignGY = new int[2];

    // ライブハウス
    public static int[] LivePointIndex = new int[20];
    public static int[] LivePoint = new int[20];
    public static string[] LiveName = new string[20];
    public static int[] LiveEnabled = new int[20];
    public static int[] LiveStar = new int[20];
    public static int[] LiveSyuyoMax = new int[20];
    public static int[] LiveHiyou = new int[20];
    public static int[] LiveTicket = new int[20];
    public static int[] LiveKurai = new int[20];
    public static int[] LiveInsideGraph = new int[20];
    public static int[] LiveBillGraph = new int[20];
    public static int[] LiveDance = new int[20];
    public static int[] LiveDokyo = new int[20];
    public static int[] LiveKankyakuMax = new int[20];
    public static int[] LiveGoodsOK = new int[20];
    public static int[] LiveTaibo = new int[20];
    public static string[] LiveHumanTypeMemo = new string[20];
    public static int[][] LiveHumanType = JTool.MakeArray<int[][]>(8, 20); // [audience type][venue]

    // レコード・受賞
    public static int[] RecordPointIndex = new int[20];
    public static int[] RecordPoint = new int[20];
    public static string[] RecordName = new string[20];
    public static int[] RecordEnabled = new int[20];
    public static int[] RecordStar = new int[20];
    public static int[] RecordHiyou = new int[20];
    public static int[] RecordMuzukasi = new int[20];
    public static int[] RecordGokakuPara = new int[20];
    public static int[] RecordGokakuMin = new int[20];
    public static int[] RecordNinki = new int[20];
    public static int[] RecordSenmuG = new int[20];
    public static int[] RecordSyokin = new int[20];
    public static int[] RecordZyusyoConcept = new int[20];
    public static int[] RecordToroGraph = new int[20];
    public static int[] RecordToroUriage = new int[20];
    public static int[] RecordToroLiveMax = new int[20];
    public static int[] RecordZyusyoMax = new int[20];
    public static string[] ZyusyoKouhoName = new string[13];
    public static int[] ZyusyoKouhoGraph = new int[13];

    // レッスン
    public static int[] LessonPointIndex = new int[30];
    public static string[] LessonName = new string[30];
    public static int[] LessonEnabled = new int[30];
    public static int[] LessonStar = new int[30];
    public static int[] LessonHiyou = new int[30];
    public static int[] LessonKiryoku = new int[30];
    public static int[] LessonTimeMax = new int[30];
    public static int[] LessonGraph = new int[30];
    public static int[] LessonAction = new int[30];
    public static int[] LessonKeiyaku = new int[30];

    // 称号・テーマ
    public static int[] SyogoPoint = new int[16];
    public static int[] SyogoPointIndex = new int[16];
    public static int[] SyogoEnabled = new int[16];
    public static int[] SyogoList = new int[16];
    public static int[][][] SyogoConcepPoint = JTool.MakeArray<int[][][]>(16, 6, 8); // [path][level][concept]
    public static int[] ThemaPointIndex = new int[100];
    public static int[] ThemaCate = new int[100];
    public static int[] ThemaHiyou = new int[100];
    /// <summary>
    /// A theme whose entry equals the path being rated gets one extra hit in CallSyogoThema.
    /// </summary>
    public static int[] ThemaSyogoIndex = new int[100];
    public static int[] ThemaSyogoLv = new int[100];
    public static int[] ThemaHave = new int[100];
    /// <summary>
    /// Up to three concept indices per theme; CallSyogoThema skips negative entries as unused.
    /// </summary>
    public static int[][] ThemaNeedConceptIndex = JTool.MakeArray<int[][]>(100, 3);
    public static int[] ThemaNextLevel = new int[] { 10, 30, 60, 100, 150 }; // ThemaHave per level / 10
    public static int[] KaishaNewCDMaxPara = new int[4];
    public static string[] NewCDName = new string[] { "歌詞", "ﾒﾛﾃﾞｨ", "ｲﾝﾊﾟｸﾄ", "歌唱" };
    public static int[] NewCDParaJump = new int[4];

    // アイテム・宣伝・サービス
    public static int[] ItemPointIndex = new int[8];
    public static int[] ItemPoint = new int[8];
    /// <summary>
    /// CallItemHiyou adds its stacking surcharge only for items with 0 here, and counts the held
    /// items that have 0 here.
    /// </summary>
    public static int[] ItemHeruka = new int[8];
    /// <summary>
    /// CallItemData gives a cost of 0 to an item whose entry is 0.
    /// </summary>
    public static int[] ItemData = new int[8];
    public static int[] ItemHiyou = new int[8];
    public static string[] ItemName = new string[8];
    public static string[] ItemMemo = new string[8];
    public static int[] ItemHave = new int[8];
    public static int[] SendenEnabled = new int[6];
    public static string[] SendenName = new string[6];
    public static int[] SendenHiyou = new int[6];
    public static string[] ServiceName = new string[6];
    public static int[] ServiceEnabled = new int[6];
    public static int[] ServiceHiyou = new int[6];
    public static string[] ServiceMemo = new string[6];
    public static string[] serviceTypeStr = new string[] { "グッズ売上", "ハート", "集客", "気力" };
    public static string[] serviceUpStr = new string[] { "小", "中", "大" };
    public static int[] nextExpTable_ = new int[11]; // goods levels 0..10, filled by EextExp

    // 事務所の記録・リスト
    public static string[] KaishaBestCDName = new string[10];
    public static string[] KaishaBestZyuminName = new string[10];
    public static int[] KaishaBestHonsu = new int[10];
    public static int[] KaishaBestProject = new int[10];
    public static string[] KirokuName = new string[] { "", "" };
    public static int[] KirokuSuzi = new int[2];
    public static int[] KirokuTouroku = new int[2];
    public static int[] KirokuSyogoEnabled = new int[16];
    public static int[] KirokuThemaLevel = new int[100];
    public static string[] StarName = new string[] { "駆け出し", "新進", "中堅", "一流", "超一流" };
    public static int[] List = new int[300];
    public static int[] TList = new int[1764]; // crowd spots weighted (6 - row) * 6 in StartLive
    public static int[] InfoMode = new int[3];
    public static int[] InfoList = new int[3];
    public static int[] NewsTalk = new int[29]; // news ids 0..28
    public static int[] NewsType;
    public static string[] NewsTitle;
    public static string[] NewsText;
    public static string[] THelpString;

    // メッセージ (MessageFlag's length also bounds the saved GoodsMonthHanbaiSave)
    public static bool[] MessageFlag = new bool[50 * 12];
    public static int[] MessageID = new int[50 * 12];
    public static int[] MessageVal = new int[50 * 12];
    public static string[] MessageText = new string[10];
    public static int[] MessageTime = new int[10];
    public static int[] MessageMaxTime = new int[10];
    public static int[] MessageGraph = new int[10];
    public static string[] KaiwaLine = new string[80];

    // 音符
    public static int[] OnpuEnabled = new int[30];
    public static int[] OnpuX = new int[30];
    public static int[] OnpuY = new int[30];
    public static int[] OnpuJump = new int[30];
    public static int[] OnpuPowerX = new int[30];
    public static int[] OnpuPowerY = new int[30];
    public static int[] OnpuSyurui = new int[30];
    public static int[] OnpuZyumyo = new int[30];
    public static int[] OnpuUp = new int[30];
    public static int[] OnpuMakeX = new int[20];
    public static int[] OnpuMakeY = new int[20];
    public static int[] OnpuMakeJump = new int[20];
    public static int[] OnpuMakeSyurui = new int[20];
    public static int[] OnpuLevelDegree = new int[20];
    public static int[] OnpuLevelSpeed = new int[20];
    public static int[] OnpuLevelKyori = new int[20];

    // 画面・システム
    public static string[] T_Menu;
    public static int[] MenuTime = new int[1];
    public static int[] MenuZenkaiY = new int[6];
    public static sbyte[] StatusBackX = new sbyte[101]; // ModeForm 0..100
    public static sbyte[] StatusBackY = new sbyte[101];
    public static int[] KeyDown = new int[6];
    public static int[] PaintMode = new int[2];
    public static int[] SoundVolume = new int[2];
    public static Image[] imgHuman = new Image[44]; // DDHumanMax
    public static Image[] imgLiveHuman = new Image[22]; // DDLiveHumanMax
    public static Image[] imgSukauto = new Image[23];
    public static Image[] imgTitle = new Image[5];
    public static Image[] imgCheckBox = new Image[2];
    // 240 steps a turn, amplitude 100 (GameForm.2 offsets 20 px with * 20 / 100)
    public static int[] sintbl = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 240), i => (int)System.Math.Round(System.Math.Sin(i * System.Math.PI / 120) * 100)));
    /// <summary>
    /// Same 240 steps and scale, with cosine: costbl[0] is 100, costbl[60] is 0 and costbl[120] is
    /// -100.
    /// </summary>
    public static int[] costbl = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 240), i => (int)System.Math.Round(System.Math.Cos(i * System.Math.PI / 120) * 100)));
    // Balloon texts; DrawFuki2 shows fukidasiText[TFuki - 1] for TFuki 1..79.
    public static string[] fukidasiText = new string[]
    {
      "♪", "疲れた…", "やったー!!", "完成!!", "燃えてきた!!", "楽しかった♪", "がんばります!!", "ふんふん♪", "発売日!!", "よし!",
      "レベルアップ!!", "道を極めた!!", "大成功!!", "販売終了…", "ふぅ…", "キャー!!", "こっち向いて!!", "最高!!", "待ってました!!", "もう終わり!?",
      "その曲大好き!!", "かっこいい!!", "わんこもサンキュー!!", "ちびっこ達もありがとう!!", "おまわりさんもどうも!!", "ワンちゃんもありがとう♪", "おめでとう!!", "口パク…?", "まずい…", "きれい!!",
      "なるほど", "うーん…", "きれいな花♪", "いい感じ!", "ふむふむ", "よいしょ", "よろしくお願いします!!", "おなかすいた～", "いただきます!", "勉強になる!",
      "ひと休み♪", "コーヒーおいしい", "眠い…", "今日もがんばろう!", "お仕事お仕事", "暑いなぁ…", "寒いなぁ…", "今年もおつかれさま!", "ふぁ～", "チョコほしいな",
      "あけましておめでとう!", "がんばるぞ!", "いい天気♪", "ちょっと休憩", "今日からよろしく!", "すごい!!", "お疲れさまです", "…zzz", "もっと上手くなりたい!", "ノってきた!",
      "残念…", "次がある!", "今週　　　 位", "ﾗﾝｸ外", "新しい事務所だ!", "次こそは!", "ありがとう!", "元気いっぱい!!", "ミリオン達成!!", "アンコール!!",
      "サインあげるね!", "ユニット活動中", "在庫切れ!!", "夏休み!", "芸術の秋!", "食欲の秋!", "紅葉がきれい", "もうすぐ春♪", "五月晴れ!", "♪♪"
    };
  
  }
}
