/*
 * Holds the game's saved settings and its per-stage level tables in one static class. Settings are
 * read from PlayerPrefs on first use and passed back to PlayerPrefs on every property set. The
 * static constructor loads them, then fills eight arrays with one slot per stage, sized by the
 * saved maximum stage. Level properties read the slot for curStage, so curStage must be a 1-based
 * stage first.
 */
using UnityEngine;


namespace ZombieTiktok
{
    public static class Base
    {
        /// <summary>
        /// Grid bounds: SetSize starts every table at MIN_ROW by MIN_COL and stops growing once it
        /// reaches MAX_ROW by MAX_COL.
        /// </summary>
        public const int MAX_HUMAN_STYLE = 11;
        public const int MAX_COP_STYLE = 4;
        public const int MAX_ZOMBIE_STYLE = 5;
        public const int MIN_ROW = 4;
        public const int MIN_COL = 4;
        public const int MAX_ROW = 9;
        public const int MAX_COL = 6;

        #region Data

        private static float volBGM;
        private static float volSFX;
        private static int maxStage;
        private static int lastStage;

        /// <summary>
        /// Each setter updates the cached value and passes it to PlayerPrefs under its own key.
        /// </summary>
        public static float VolBGM
        {
            get
            {
                return volBGM;
            }
            set
            {
                volBGM = value;
                PlayerPrefs.SetFloat("1001", volBGM);
            }
        }
        public static float VolSFX
        {
            get
            {
                return volSFX;
            }
            set
            {
                volSFX = value;
                PlayerPrefs.SetFloat("1002", volSFX);
            }
        }
        /// <summary>
        /// Changing MaxStage does not resize the level tables; they keep their length until Init
        /// runs again.
        /// </summary>
        public static int MaxStage
        {
            get { return maxStage; }
            set
            {
                maxStage = value;
                PlayerPrefs.SetInt("2001", maxStage);
            }
        }
        public static int LastStage
        {
            get
            {
                return lastStage;
            }
            set
            {
                lastStage = value;
                PlayerPrefs.SetInt("2002", lastStage);
            }
        }

        #endregion

        #region Level

        /// <summary>
        /// Level tables indexed by stage minus one, each as long as maxStage was when Init last
        /// ran.
        /// </summary>
        private static int[] count_time;
        private static int[] count_hide;
        private static int[] count_human_style;
        private static int[] count_cop;
        private static int[] count_zombie;
        private static int[] count_item;
        private static int[] row;
        private static int[] col;
        /// <summary>
        /// 1-based stage used by every level property; it starts at 0, so reading a property before
        /// setting it indexes -1 and throws.
        /// </summary>
        public static int curStage;

        /// <summary>
        /// Runs once, before the first access to any static field, property or method of Base;
        /// reading only the constants does not run it.
        /// </summary>
        static Base()
        {
            // 멀티터치 설정
            Input.multiTouchEnabled = false;

            // Data must come first, because Init sizes every table from the maxStage it loads.
            Data();
            Init();
        }

        public static int Count_time
        {
            get
            {
                return count_time[curStage - 1];
            }
        }
        public static int Count_hide
        {
            get
            {
                return count_hide[curStage - 1];
            }
        }
        public static int Count_human_style
        {
            get
            {
                return count_human_style[curStage - 1];
            }
        }
        public static int Count_cop
        {
            get
            {
                return count_cop[curStage - 1];
            }
        }
        public static int Count_zombie
        {
            get
            {
                return count_zombie[curStage - 1];
            }
        }
        public static int Count_item
        {
            get
            {
                return count_item[curStage - 1];
            }
        }
        public static int ROW
        {
            get
            {
                return row[curStage - 1];
            }
        }
        public static int COL
        {
            get
            {
                return col[curStage - 1];
            }
        }

        public static void Init()
        {
            SetSize();
            SetTime();
            SetHide();
            SetHumanStyle();
            SetCop();
            SetZombie();
            SetItem();
        }

        /// <summary>
        /// Missing keys fall back to 0.2 BGM volume, 1.0 SFX volume, 60 stages and stage 1.
        /// </summary>
        private static void Data()
        {
            volBGM = PlayerPrefs.GetFloat("1001", 0.2f);
            volSFX = PlayerPrefs.GetFloat("1002", 1.0f);
            maxStage = PlayerPrefs.GetInt("2001", 60);
            lastStage = PlayerPrefs.GetInt("2002", 1);
        }

        /// <summary>
        /// Grows the grid every fifth stage from 4x4: stage 5 gives 5x4, 10 gives 6x4, 15 gives
        /// 6x5, 20 gives 6x6, 25 gives 7x6, 30 gives 8x6, and 35 on stays 9x6.
        /// </summary>
        private static void SetSize()
        {
            row = new int[maxStage];
            col = new int[maxStage];

            int _row = MIN_ROW;
            int _col = MIN_COL;

            for (int i = 1; i <= maxStage; i++)
            {
                if (i % 5 == 0)
                {
                    if (_row != MAX_ROW || _col != MAX_COL)
                    {
                        // A square grid or one already MAX_COL wide gains a row; any other grid
                        // gains a column.
                        if (_row == _col)
                        {
                            _row++;
                        }
                        else if (_col == MAX_COL)
                        {
                            _row++;
                        }
                        else
                        {
                            _col++;
                        }

                        // An odd cell count is traded for one column less and one row more, so at
                        // stage 10 a 5x5 grid becomes 6x4.
                        if ((_row * _col) % 2 == 1)
                        {
                            _col--;
                            _row++;
                        }
                    }

                }
                row[i - 1] = _row;
                col[i - 1] = _col;
            }
        }

        /// <summary>
        /// Stages 1-4 get 30, 5-24 get 40, 25-29 get 50, 30-69 get 55 through the step 3 case, and
        /// 70 on get 70.
        /// </summary>
        private static void SetTime()
        {
            count_time = new int[maxStage];
            int[] index = { 5, 25, 30, 70 };

            int step = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                // Only the next threshold is compared, so thresholds must ascend; any above
                // maxStage are never reached.
                if (step < index.Length)
                    if (index[step] == i)
                        step++;

                if (step == 3)
                {
                    count_time[i - 1] = step * 10 + 25;
                    continue;
                }
                count_time[i - 1] = step * 10 + 30;
            }
        }

        /// <summary>
        /// Hidden count: 0 for stages 1-14, 1 for 15-29, 2 for 30-44, 3 for 45-49, 4 for 50-59, 5
        /// at 60.
        /// </summary>
        private static void SetHide()
        {
            count_hide = new int[maxStage];
            int[] index = { 15, 30, 45, 50, 60, 70, 80, 90, 100, 110 };

            int hide = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                if (hide < index.Length)
                    if (index[hide] == i)
                        hide++;
                count_hide[i - 1] = hide;
            }
        }

        private static void SetHumanStyle()
        {
            count_human_style = new int[maxStage];
            int[] index = { 5, 10, 25, 35, 50, 65, 80 };

            // The index walks the thresholds from the first; the count is 3 plus the thresholds
            // passed, so stages 1-4 get 3, 5-9 get 4, and 80 on get 10.
            int hum_style = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                if (hum_style < index.Length)
                    if (index[hum_style] == i)
                        hum_style++;
                count_human_style[i - 1] = hum_style + 3;
            }
        }

        /// <summary>
        /// Cops: 0 for stages 1-9, 1 for 10-34, 2 for 35-79, 3 for 80-109, 4 from 110.
        /// </summary>
        private static void SetCop()
        {
            count_cop = new int[maxStage];
            int[] index = { 10, 35, 80, 110 };

            int cop = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                if (cop < index.Length)
                    if (index[cop] == i)
                        cop++;
                count_cop[i - 1] = cop;
            }
        }

        /// <summary>
        /// Zombies: 0 for stages 1-4, 1 for 5-9, 2 for 10-24, 3 for 25-49, 4 for 50-64, then one
        /// more at each later threshold.
        /// </summary>
        private static void SetZombie()
        {
            count_zombie = new int[maxStage];
            int[] index = { 5, 10, 25, 50, 65, 80, 95, 110 };

            int zombie = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                if (zombie < index.Length)
                    if (index[zombie] == i)
                        zombie++;
                count_zombie[i - 1] = zombie;
            }
        }

        /// <summary>
        /// Items: 0 for stages 1-19, 1 for 20-34, 2 from 35.
        /// </summary>
        private static void SetItem()
        {
            count_item = new int[maxStage];
            int[] index = { 20, 35 };

            int item = 0;
            for (int i = 1; i <= maxStage; i++)
            {
                if (item < index.Length)
                    if (index[item] == i)
                        item++;
                count_item[i - 1] = item;
            }
        }

        #endregion


    }
}
