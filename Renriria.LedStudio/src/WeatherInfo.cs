namespace Renriria.LedStudio
{
    /// <summary>
    /// One city's weather as WeatherRenderer prints it; WeatherServer fills it from the web service.
    /// </summary>
    public class WeatherInfo
    {
        /// <summary>
        /// Today's condition, e.g. "晴".
        /// </summary>
        public string weatherCondition;
        /// <summary>
        /// Today's low and high, e.g. "-3℃/8℃".
        /// </summary>
        public string temperature;
        public string windDirection;
        public string UVA;
        public string NowTemperature;
        /// <summary>
        /// Humidity (湿度), e.g. "21%".
        /// </summary>
        public string Went;

        /// <summary>
        /// Every value is "--" until a fetch fills it, and stays so when the fetch fails.
        /// </summary>
        public static WeatherInfo Create()
        {
            WeatherInfo info = new WeatherInfo();
            info.weatherCondition = "--";
            info.temperature = "--";
            info.windDirection = "--";
            info.UVA = "--";
            info.NowTemperature = "--";
            info.Went = "--";
            return info;
        }
    }
}
