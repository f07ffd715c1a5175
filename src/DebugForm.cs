/*
 * Provides a debug screen with one editable row, the funds value in save_.lngs[0], shown as
 * comma-separated yen. Init copies Shikin into that value, left and right repeat keys change it by
 * 10000, and Finish writes it back to Shikin. Update moves the selection with up and down,
 * wrapping around, and leaves through soft label 3. Draw lists the rows built by GetText, marks
 * the selected one, and shows ShowText's message for 20 draws.
 */
using java.lang;
using main;
using bririlin.unity.form;
using bririlin.unity.ui;
namespace form
{
    public class DebugForm : MyFormBase
    {
        private const int STATE_MAIN = 0;
        private AppData apdat_ = null;
        private Canvas canvas_ = null;
        private FormManager formMan_ = null;
        private int select_ = 0;
        private int state_ = 0;

        /// <summary>
        /// Counts down one step per Draw call; the message in text_ is shown only while it is above
        /// zero.
        /// </summary>
        public int wait_ = 0;
        public string text_ = string.Empty;

        internal static string name = "Name";


        public DebugForm()
            : base(5)
        {
        }
        /// <summary>
        /// Builds fresh rows for each Update and Draw call; each row holds a label and its
        /// formatted value, so the displayed funds always match the current value.
        /// </summary>
        internal string[][] GetText()
        {
            return new string[][]{
			new string[]{"資金",AppData.CommaSeparate(this.apdat_.save_.lngs[0])+" 円"},
				};
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override bool Init()
        {
            this.apdat_ = AppData.GetInstance();
            this.canvas_ = Canvas.GetInstance();
            this.formMan_ = FormManager.GetInstance();

            this.canvas_.DecideKeyState();
            // The edit starts from Shikin, so any earlier value in save_.lngs[0] is replaced.
            this.apdat_.save_.lngs[0] = Shikin;

            this.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);

            this.state_ = STATE_MAIN;

            return true;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override bool Update()
        {
            string[][] attr = this.GetText();

            if (this.state_ == STATE_MAIN)
            {
                // num is increased once for each row tested, so after the checks it equals the row
                // count that the wrap-around below uses.
                int num = 0;
                if (this.select_ == num++)
                {	// 資金
                    if (this.canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        // Nothing limits the change, so repeated left presses can make the funds
                        // negative.
                        this.apdat_.save_.lngs[0] -= 10000;
                    }
                    if (this.canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        this.apdat_.save_.lngs[0] += 10000;
                    }
                }

                if (this.canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    // Adding num before the modulo keeps the index from going negative; with one
                    // row, both directions leave select_ at 0.
                    this.select_ = ((this.select_ - 1) + num) % num;
                }
                if (this.canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    this.select_ = ((this.select_ + 1) + num) % num;
                }

                // Soft label 3 (the right label set in Init) pops this form, and Finish then
                // writes the value back.
                if (this.apdat_.IsPushSoftLabel(3))
                {
                    return this.formMan_.Pop();
                }
            }
            return true;
        }

        /// <summary>
        /// 描画
        /// </summary>
        public override void Draw(Graphics g)
        {
            string[][] attr = this.GetText();
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(0f, 0f, 240f, 240f);

            if (this.state_ == STATE_MAIN)
            {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < attr.Length; i++)
                {
                    // Each row sits 14 pixels below the previous one, with the label at x 20 and
                    // the value at x 120.
                    g.DrawString(attr[i][0], 20f, 10 + (i * 14));
                    g.DrawString(attr[i][1], 120f, 10 + (i * 14));

                    if (this.select_ == i)
                    {
                        g.DrawString("○", 5f, 10 + (i * 14));
                    }
                }

                // The post-decrement means a wait_ of 20 shows the message on the next 20 draws.
                if ((this.wait_--) > 0)
                {
                    g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
                    g.DrawString(this.text_, 2f, 226f);
                }
            }
        }

        /// <summary>
        /// 中断からの復帰
        /// </summary>
        public override bool Resume()
        {
            return true;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override bool Finish()
        {
            // Copies the edited funds back to Shikin, as an int.
            Shikin = (int)this.apdat_.save_.lngs[0];
            return true;
        }

        /// <summary>
        /// 強制終了可能なフォームかチェックします
        /// true:可、false:不可
        /// </summary>
        public override bool CheckMainWindow()
        {
            // Returns false, which the summary above defines as not force-closable.
            return false;
        }

        /// <summary>
        /// Shows a message at the bottom of the screen for the next 20 draws.
        /// </summary>
        private void ShowText(string str)
        {
            this.text_ = str;
            this.wait_ = 20;
        }
    }
}
