using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        /// <summary>
        /// Each member's numeric value equals the number of output rails it names.
        /// </summary>
        public enum enumOutputNum
        {
            One = 1, Two = 2, Three = 3, Four = 4
        }
        public enum enumTopology
        {
            /// <summary>
            /// Numbering starts at 1, so a zero or default value matches no member.
            /// </summary>
            All = 1, Buck, Boost, BuckBoost, Sepic, Cuk
        }
        public enum enumType
        {
            All = 1, Monolithic, uModule, Controller
        }
    }

}
