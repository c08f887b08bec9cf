/*
 * Declares an empty WPF control type whose only member is a parameterless constructor that does
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// 輸出需求之簡式網路
    /// 元件輸出資料網路
    /// </summary>
    public class OutputRailDataDisplaySimpleCompNetwork : Control
    {
        public OutputRailDataDisplaySimpleCompNetwork()
        {
        }
    }
}
