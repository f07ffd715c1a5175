/*
 * Draws the open menu in absolute screen coordinates. Each entry's background grows over its first
 * three frames, and each entry gets a touch area. The selected row's highlight is drawn over the
 * backgrounds, then every entry's icon and label on top, and a blinking cursor last. The caller's
 * origin is saved first and restored at the end, and TSubMenuX/TSubMenuY are left pointing at the
 * selected row.
 */
namespace form
{
    using bririlin.unity.surface;
    using bririlin.unity.ui;
    using main;
    using System.Runtime.CompilerServices;

    public partial class SubForm : MyFormBase
    {
        private void _draw2(Graphics g)
        {
            string str;
            int iX = 4;
            int iY = 30;
            int iWidth = 130;
            // The caller's origin is kept here and put back on the last line, so everything in
            // between can draw from 0,0.
            int originX = g.GetOriginX();
            int originY = g.GetOriginY();
            g.SetOrigin(0, 0);
            this.TSubMenuX = 0;
            this.TSubMenuY = 0;
            if (ModeMenu != 0)
            {
                // MenuTime[0] counts frames up to 3, and each background is scaled by
                // MenuTime[0]/3. At frame 1 a row is 23 px wide and 9 px high; from frame 3 on it
                // is 72 by 27.
                MenuTime[0]++;
                if (MenuTime[0] > 3)
                {
                    MenuTime[0] = 3;
                }
                GameView.AddTouch(4, 0x16, TouchOption.Create(2));
                this.canvas_.SetLinearFilterEnable(false);
                int row = 0;
                while (row < T_Menu.Length)
                {
                    // The touch id carries the entry index in its low bits, so a touch on row 2
                    // reports 0xc0002.
                    GameView.AddTouch(g, 8, iX + 1, iY + (0x1b * row), (0x38 * iWidth) / 100, 0x1b, 0xc0000 | row);
                    g.DrawScaledImage(imgInterface, iX + 1, (iY + 1) + (0x1b * row), ((0x38 * MenuTime[0]) / 3) * iWidth / 100, (0x1b * MenuTime[0]) / 3, 0, 0x87, (0x42 * MenuTime[0]) / 3, (0x16 * MenuTime[0]) / 3);
                    row++;
                }
                this.TSubMenuX = iX + ((0x38 * iWidth) / 100);
                // With the values above this is x 76, the entry's right edge, and 3 px below the
                // top of the selected row.
                this.TSubMenuY = (iY + (0x1b * MenuSubY)) + 3;
                g.SetColor(0xff, 0xb3, 0xcf);
                g.DrawScaledImage(imgInterface, iX + 1, (iY + 1) + (0x1b * MenuSubY), (0x38 * iWidth) / 100, (0x16 * iWidth) / 100, 0, 0x71, 0x42, 0x16);
                row = 0;
                while (row < T_Menu.Length)
                {
                    // When UnitFlag is 1, entry 1 takes the icon at source x 96 and later entries
                    // shift back one slot, so entry 2 uses x 16.
                    if (UnitFlag == 1)
                    {
                        if (row == 1)
                        {
                            g.DrawScaledImage(imgMain, ((iX + 1) + 3) + 2, (((iY + 1) + 3) + (0x1b * row)) + 4, 16f, 16f, 96, 0x44, 0x10, 0x10);
                        }
                        else if (row > 1)
                        {
                            g.DrawScaledImage(imgMain, ((iX + 1) + 3) + 2, (((iY + 1) + 3) + (0x1b * row)) + 4, 16f, 16f, 0 + (0x10 * (row - 1)), 0x44, 0x10, 0x10);
                        }
                        else
                        {
                            g.DrawScaledImage(imgMain, ((iX + 1) + 3) + 2, (((iY + 1) + 3) + (0x1b * row)) + 4, 16f, 16f, 0 + (0x10 * row), 0x44, 0x10, 0x10);
                        }
                    }
                    else
                    {
                        g.DrawScaledImage(imgMain, ((iX + 1) + 3) + 2, (((iY + 1) + 3) + (0x1b * row)) + 4, 16f, 16f, 0 + (0x10 * row), 0x44, 0x10, 0x10);
                    }
                    str = T_Menu[row];
                    g.SetColor(0x17, 0x28, 0x5b);
                    g.DrawText(str, (iX + 1) + 32, (iY + 10) + (0x1b * row), 35f, 0);
                    row++;
                }
                if (ModeForm == 0)
                {
                    // (KeyAnimeT / 6) % 2 moves the cursor by one pixel every six ticks, between x
                    // 69 and 70.
                    g.DrawImage(imgMain, iX + 1 + 40 + (KeyAnimeT / 6) % 2 + 0x18, iY + 7 + (0x1b * MenuSubY) + 3, 0x42, 0, 0x10, 10);
                }
                // Smoothing comes back on only when saved setting 3 equals 1.
                this.canvas_.SetLinearFilterEnable(this.apdat_.save_.ints[3] == 1);
            }
            g.SetOrigin(originX, originY);
        }
    }
}
