namespace Eldalor.Framework.Helper
{
    public static class WebHelper
    {
        /// <summary>The layout a list page is given, else the site's shared layout.</summary>
        public static string SetLayout(string listLayout)
        {
            return string.IsNullOrEmpty(listLayout) ? "~/Views/Shared/_Layout.cshtml" : listLayout;
        }
    }
}
