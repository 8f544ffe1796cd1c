/*
 * Launches a local weather service under mono on a free loopback port and points the application's
 * shared weather-service setting at it through reflection. The tests then cover several things:
 * the SOAP proxy's per-city answers, WeatherServer's province and city lists, the asynchronous
 * weather callback and the thread it runs on, and a canvas window that renders one city's weather
 * into a label. The setting is process-wide state, so every test class instance sets it again
 * before running. Pump installs a WinForms synchronization context so that callbacks posted to it
 * run on the test thread while DoEvents is pumping.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Renriria.LedStudio;
using Renriria.LedStudio.Weather;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the stand-in weather service (bin/WeatherService.exe) on a free port of 127.0.0.1 and
    /// points the setting LedStudio_Weather_WeatherWebService at it.
    /// </summary>
    public class WeatherServiceFixture : IDisposable
    {
        public readonly string Url;
        readonly Process server;

        public WeatherServiceFixture()
        {
            // Binding to port 0 lets the OS choose an unused port; the probe is stopped so the
            // service can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "WeatherService.exe"));
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the service writes its first line of output, so the URL is set and
            // tests begin only after the process has produced output.
            server.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port + "/WeatherWebService.asmx";
            SetServiceUrl(Url);
        }

        public static void SetServiceUrl(string url)
        {
            // The Settings type is found by name in WeatherServer's assembly, and its static
            // Default instance is read; the indexer write changes the value in memory for this
            // process only.
            var settings = (ApplicationSettingsBase)typeof(WeatherServer).Assembly
                .GetType("Renriria.LedStudio.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["LedStudio_Weather_WeatherWebService"] = url;
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// The SOAP proxy and WeatherServer against the stand-in service.
    /// </summary>
    public class WeatherTests : IClassFixture<WeatherServiceFixture>
    {
        readonly WeatherServiceFixture service;

        public WeatherTests(WeatherServiceFixture service)
        {
            this.service = service;
            // One test points the setting at port 1, and xUnit builds a new class instance per
            // test, so this restores the working URL for each test.
            WeatherServiceFixture.SetServiceUrl(service.Url);
        }

        [Fact]
        public void ProxyAnswersEachCityAndNothingForAnUnknownOne()
        {
            var proxy = new WeatherWebService();
            // The proxy takes its default Url from the setting, so this checks that the
            // redirection reached it.
            Assert.Equal(service.Url, proxy.Url);
            string[] beijing = proxy.getWeatherbyCityName("北京");
            string[] shanghai = proxy.getWeatherbyCityName("上海");
            // Only indexes 0, 1 and 5 of each answer are compared.
            Assert.Equal(new[] { "直辖市", "北京", "-3℃/8℃" }, new[] { beijing[0], beijing[1], beijing[5] });
            Assert.Equal(new[] { "直辖市", "上海", "9℃/15℃" }, new[] { shanghai[0], shanghai[1], shanghai[5] });
            Assert.Empty(proxy.getWeatherbyCityName("火星"));
        }

        [Fact]
        public void ServerListsProvincesAndCitiesFromTheService()
        {
            var server = new WeatherServer();
            server.Init();
            var provinces = new ComboBox();
            server.GetProvince(provinces);
            var cities = new ComboBox();
            server.GetCity(cities, "广东");
            Assert.Equal("直辖市", provinces.Items[0]);
            Assert.Equal(new object[] { "广州", "深圳" }, cities.Items.Cast<object>());
            Assert.Contains("北京", server.GetAllCitys());
            Assert.Equal("广东", server.GetProvinceByCity("深圳"));
            Assert.Null(server.GetProvinceByCity("火星"));
        }

        /// <summary>
        /// Runs start on a thread with the WinForms context, as on the UI thread, and pumps messages
        /// until done() or 3 s have passed.
        /// </summary>
        static void Pump(Action start, Func<bool> done)
        {
            // The previous context is kept and restored at the end so later code on this thread
            // keeps its original context.
            var old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            start();
            var until = DateTime.Now.AddSeconds(3);
            // Gives up after 3 s even if done() never holds; Fetch then returns null.
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            SynchronizationContext.SetSynchronizationContext(old);
        }

        /// <summary>
        /// The callback's info (null when none came) and whether it ran on the calling thread.
        /// </summary>
        static WeatherInfo Fetch(string city, out bool onCallingThread)
        {
            // The id of the calling thread, compared inside the callback to show whether the
            // context marshalled it back.
            int thread = Thread.CurrentThread.ManagedThreadId;
            WeatherInfo result = null;
            bool same = false;
            Pump(() => new WeatherServer().GetWeatherAsync(city, info =>
            {
                result = info;
                same = Thread.CurrentThread.ManagedThreadId == thread;
            }), () => result != null);
            onCallingThread = same;
            return result;
        }

        [Fact]
        public void WeatherOfTwoCitiesComesBackOnTheCallingThread()
        {
            bool onThread;
            WeatherInfo beijing = Fetch("北京", out onThread);
            Assert.True(onThread);
            Assert.Equal(new[] { "晴", "-3℃/8℃", "北风3-4级", "中等", "5℃", "21%" },
                new[] { beijing.weatherCondition, beijing.temperature, beijing.windDirection, beijing.UVA, beijing.NowTemperature, beijing.Went });
            // A fresh WeatherServer is used for the second city, and the thread flag is not
            // asserted here.
            WeatherInfo hangzhou = Fetch("杭州", out onThread);
            Assert.Equal(new[] { "小雨", "7℃/16℃", "东北风2级", "最弱", "10℃", "85%" },
                new[] { hangzhou.weatherCondition, hangzhou.temperature, hangzhou.windDirection, hangzhou.UVA, hangzhou.NowTemperature, hangzhou.Went });
        }

        [Fact]
        public void UnknownCityOrStoppedServiceNeverCallsBack()
        {
            bool onThread;
            Assert.Null(Fetch("火星", out onThread));
            // Nothing listens on port 1, so the fetch times out with null, and Init below finds no
            // cities.
            WeatherServiceFixture.SetServiceUrl("http://127.0.0.1:1/WeatherWebService.asmx");
            Assert.Null(Fetch("北京", out onThread));
            var server = new WeatherServer();
            server.Init();
            Assert.Empty(server.GetAllCitys());
        }

        [Fact]
        public void WeatherWindowShowsItsCitysValues()
        {
            using (var canvas = new LedCanvas(1, "LED屏1"))
            {
                canvas.AddGroup(1);
                var window = canvas.AddWindow(1, 1, new Rectangle(0, 0, 300, 200));
                var info = WeatherForecastInfo.Create();
                info.City = "上海";
                info.strArea = "上海：";
                info.MultiLine = false;
                Control label = null;
                Pump(() =>
                {
                    Util.CreateRendererForWindow(window, info);
                    label = window.Panel.Controls[0];
                    window.Renderer.Play();
                }, () => !label.Text.Contains("--"));
                Assert.Equal("上海：多云；温度：9℃/15℃；风力：东风3级；紫外线：弱；当前温度：12℃；湿度：64%", label.Text);
                // The weather that comes in while playing leaves the text scrolling.
                int top = label.Top;
                // Nothing is started here; messages are only pumped until the label's Top changes
                // or 3 s pass.
                Pump(() => { }, () => label.Top != top);
                Assert.NotEqual(top, label.Top);
            }
        }
    }
}
