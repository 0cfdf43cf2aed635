// The app's resource ids, as aapt assigns them to Resources/ (drawable, layout, values).
namespace AreaCalc.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int icon = 2130837504;
            public const int marker = 2130837505;
            public const int marker_custom = 2130837506;
            public const int special_marker = 2130837507;
        }

        public partial class Layout
        {
            public const int Tabbar = 2130903040;
            public const int Toolbar = 2130903041;
        }

        public partial class Style
        {
            public const int MainTheme = 2130968576;
        }
    }
}
