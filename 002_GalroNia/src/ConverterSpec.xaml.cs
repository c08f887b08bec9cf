/*
 * Builds a control that is its own data context and, given a part name, fills its nominal
 * switching frequency and type from a looked-up part; it also stores culture strings for files
 * last saved and loaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        public ConverterSpec()
        {
            this.DataContext = this;
        }

        public ConverterSpec(String PartName)
        {
            this.DataContext = this;
            var dc = new PrideDor();
            var q = this.GetPartList(dc, PartName);
            // First throws if no part matches the name.
            var item = q.First();
            // Scaled by 1e3, so a Freqnom of 500 gives 500000.
            this.NomSwitchingFreq = System.Convert.ToDouble(item.Freqnom) * 1e3;
            // Any other type string leaves Type unchanged.
            switch (item.Type)
            {
                case "Monolithic": this.Type = enumType.Monolithic; break;
                case "uModule": this.Type = enumType.uModule; break;
                case "Controller": this.Type = enumType.Controller; break;
            }
            dc.Dispose();
        }

		public void UpdateCultureInfoLastSaved(string cultureInfoLastSaved)
		{
			LastSavedFilesCultureInfo = cultureInfoLastSaved;
		}

		public void UpdateCultureInfoLastLoaded(string cultureInfoLastLoaded)
		{
			LastLoadedFilesCultureInfo = cultureInfoLastLoaded;
		}
	}

}
