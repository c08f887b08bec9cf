using System.Windows.Controls;

namespace GalroNia
{
	public partial class CircuitPara : Control
	{
	}
}
