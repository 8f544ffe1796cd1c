/*
 * A small dialog for picking the city of a weather display window. The constructor fills the
 * drop-down with every city the WeatherServer lists. AttachToWindow links the dialog to a window
 * only when its renderer is a WeatherRenderer, then selects the city stored in that renderer's
 * current info. A new choice writes City, Province and strArea into that info and asks the
 * renderer for a preview.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class WeatherEditor : Form, ISimplePropertyEditor
    {
        SimpleDisplayWindow displayWindow;
        WeatherRenderer renderer;
        WeatherForecastInfo weatherInfo;

        /// <summary>
        /// Set while UpdateControls selects the stored city, so that selection is not handled as a
        /// user edit.
        /// </summary>
        bool updatingControls;

        WeatherServer server;

        public WeatherEditor()
        {
            InitializeComponent();
            server = new WeatherServer();
            server.Init();
            foreach (var city in server.GetAllCitys())
            {
                cboCity.Items.Add(city);
            }
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }
            if (!(window.Renderer is WeatherRenderer))
            {
                return;
            }
            displayWindow = window;
            renderer = window.Renderer as WeatherRenderer;
            weatherInfo = renderer.CurrentInfo as WeatherForecastInfo;
            UpdateControls();
        }

        void UpdateControls()
        {
            updatingControls = true;
            // FindString returns -1 when the stored city is not in the list, which leaves the
            // combo box with no selection.
            cboCity.SelectedIndex = cboCity.FindString(weatherInfo.City);
            updatingControls = false;
        }

        void OnChangeWindowInfo()
        {
            // Nothing is previewed until AttachToWindow has stored a WeatherRenderer.
            if (renderer == null)
            {
                return;
            }
            if (updatingControls)
            {
                return;
            }
            renderer.SimplePreview();
        }

        private void cboCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls)
            {
                return;
            }
            weatherInfo.City = cboCity.Text;
            weatherInfo.Province = server.GetProvinceByCity(weatherInfo.City);
            // For city "X" the area text becomes "X：".
            weatherInfo.strArea = weatherInfo.City + "：";
            OnChangeWindowInfo();
        }
    }
}
