/*
 * Defines a weather window's settings on top of WindowInfo: font and colors, scrolling options,
 * location, which weather items to show and the label text printed before each item. Create
 * returns an instance with those defaults filled in.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renriria.LedStudio
{
    public class WeatherForecastInfo : WindowInfo
    {
        public string backImage;
        public string FontName;
        public float FontSize;
        public Color FontColor;
        public Color BackColor;
        public bool Transparent;
        public bool Bold;
        public bool Italic;
        public bool Underline;
        public bool Strikeout;
        public bool MultiLine;
        public bool UseBackImage;
        public int Speed;
        public bool TopLeft;
        public bool Loop;
        /// <summary>
        /// These label prefixes keep their initializer values because Create does not touch them,
        /// so the area label stays as set here even if City is changed.
        /// </summary>
        public string strArea = "北京：";
        public string strTem = "温度：";
        public string strWin = "风力：";
        public string strUV = "紫外线：";
        public string strTemN = "当前温度：";
        public string strWent = "湿度：";
        public string Province;
        public string City;
        public bool bweatherCondition;
        public bool btemperature;
        public bool bwindDirection;
        public bool bUVA;
        public bool bNowTemperature;
        public bool bWent;
        public int UpdateTime;
        /// <summary>
        /// Font comes from SystemFonts.DefaultFont. UseBackImage is not set and stays false while
        /// backImage is an empty string, and every b* item flag starts on.
        /// </summary>
        public static WeatherForecastInfo Create()
        {
            WeatherForecastInfo CWeather = new WeatherForecastInfo();
            Font testfont = SystemFonts.DefaultFont;
            CWeather.Title = "天气预报";
            CWeather.FontName = testfont.Name;
            CWeather.FontSize = testfont.Size;
            CWeather.FontColor = Color.White;
            CWeather.BackColor = Color.Black;
            CWeather.Transparent = false;
            CWeather.Bold = false;
            CWeather.Italic = false;
            CWeather.Underline = false;
            CWeather.Strikeout = false;
            CWeather.Speed = -50;
            CWeather.TopLeft = true;
            CWeather.Loop = true;
            CWeather.MultiLine = true;
            // backImage starts as an empty string rather than null, so code that reads it always
            // gets a string.
            CWeather.backImage = "";
            CWeather.Province = "直辖市";
            CWeather.City = "北京";
            CWeather.UpdateTime = 4;
            CWeather.bweatherCondition = true;
            CWeather.btemperature = true;
            CWeather.bwindDirection = true;
            CWeather.bUVA = true;
            CWeather.bNowTemperature = true;
            CWeather.bWent = true;
            return CWeather;
        }
    }
}
