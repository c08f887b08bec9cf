/*
 * Capacitor library window handlers each build a manufacturer search address by appending the
 * current text of AddPartNameTextBox unchanged, then await MainWindow.LaggyOpenAsync with it. A
 * small string extension cuts a string down to a maximum character count.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;

using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Security.Principal;

namespace GalroNia
{
    public partial class CapacitorLibraryWindow : Window
    {
        /// <summary>
        /// The part-name box is read when the button is clicked, so an empty box sends the bare
        /// search address with nothing after q=.
        /// </summary>
        private async void butSuncon_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("https://www.lelon.net/search?q=" + AddPartNameTextBox.Text);
        }

        private async void butMuRata_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("https://www.murata.com/en-us/search/productsearch#capacitors|cat-pname=" + AddPartNameTextBox.Text);
        }

        private async void butKemet_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("https://search.kemet.com/?q=" + AddPartNameTextBox.Text);
        }

        private async void butNipponChemiCon_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("https://www.chemi-con.co.jp/catalog/index.php?limit=&product=&btnpartno=&paramflg=1&sort=name%20asc&srchstr=" + AddPartNameTextBox.Text);
        }

        private async void butPanasonic_Click(object sender, RoutedEventArgs e)
        {
            // The part name goes in twice, once in the query string and again inside the fragment
            // after #, so both places must stay in step.
            await MainWindow.LaggyOpenAsync("https://industrial.panasonic.com/ww/search/store?q=" + AddPartNameTextBox.Text + "&s=false&sp=true#/store/product?q=" + AddPartNameTextBox.Text + "&lang=us");
        }

        private async void butAVX_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("http://www.avx.com/search/?q=" + AddPartNameTextBox.Text);
        }

        private async void butTaiyoYuden_Click(object sender, RoutedEventArgs e)
        {
            // Unlike most handlers, the part name sits between keyword= and further parameters
            // rather than at the end of the address.
            await MainWindow.LaggyOpenAsync("http://www.yuden.co.jp/us/search/?suchmodus=2&saechlng=en&produktStoreName=heos_us&keyword=" + AddPartNameTextBox.Text + "&Produktsuche=Search");
        }

        private async void butTDK_Click(object sender, RoutedEventArgs e)
        {
            await MainWindow.LaggyOpenAsync("https://product.tdk.com/search/en/capacitor/ceramic/mlcc/info?ref_ss=ps&ref_req=capacitor&part_no=" + AddPartNameTextBox.Text);
        }
    }

    public static class MyExtension                         //formats dropdown list widths(width is # characters)
    {
        /// <summary>
        /// Keeps up to maxLength characters from the start, so "Electrolytic".Truncate(5) gives
        /// "Elect". A shorter string comes back whole, a zero or negative maxLength gives an empty
        /// string, and a null value throws from Take.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            return new string(value.Take(maxLength).ToArray());
        }
    }

}
