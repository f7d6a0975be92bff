/*
 * Holds which function each mouse input triggers. Buttons is indexed by BTs: three slots (ONLY,
 * SHIFT, DOUBLE) for each of the L, R and C groups, then WHEEL_UP, WHEEL_DOWN and both of those
 * with Shift, thirteen in all. By default L_ONLY is MOUSE_GESTURE, R_ONLY is CONTEXT_MENU, C_ONLY
 * is REGION_SELECT, and wheel up and down move to the next and previous file. Every other slot is
 * NONE. The array order must match the enum order.
 */
namespace FormsApplication
{
    /// <summary>
    /// マウスボタンごとの機能割り当て
    /// </summary>
    public class MFunc
    {
        /// <summary>
        /// Buttons の添字
        /// </summary>
        public enum BTs
        {
            L_ONLY = 0,
            L_SHIFT,
            L_DOUBLE,
            R_ONLY,
            R_SHIFT,
            R_DOUBLE,
            C_ONLY,
            C_SHIFT,
            C_DOUBLE,
            WHEEL_UP,
            WHEEL_DOWN,
            WHEEL_UP_WITH_SHIFT,
            WHEEL_DOWN_WITH_SHIFT,
        }

        public SettingsMain.MouseButtonFunction[] Buttons { get; set; } = new SettingsMain.MouseButtonFunction[]
        {
            SettingsMain.MouseButtonFunction.MOUSE_GESTURE, SettingsMain.MouseButtonFunction.NONE, SettingsMain.MouseButtonFunction.NONE,
            SettingsMain.MouseButtonFunction.CONTEXT_MENU,  SettingsMain.MouseButtonFunction.NONE, SettingsMain.MouseButtonFunction.NONE,
            SettingsMain.MouseButtonFunction.REGION_SELECT, SettingsMain.MouseButtonFunction.NONE, SettingsMain.MouseButtonFunction.NONE,
            SettingsMain.MouseButtonFunction.NEXT_FILE,     SettingsMain.MouseButtonFunction.PREV_FILE,
            SettingsMain.MouseButtonFunction.NONE,          SettingsMain.MouseButtonFunction.NONE,
        };
    }
}
