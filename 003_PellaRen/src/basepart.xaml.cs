/*
 * Defines the user control for one diagram part whose colour, symbol image, name and input, output
 * or aux terminals are chosen by the subtype passed to its constructor. Terminals are numbered as
 * they are added and laid out again by AdjustTerminals after each addition and each resize, and
 * TerminalLocation turns a terminal into a point in the part's own coordinates. Mouse handling on
 * MainThumb and ResizeThumb keeps press, drag and release state and raises bubbling routed events;
 * the part never changes its own position, so moving and launching are done by whatever handles
 * those events higher up. SwitchVisual and the ResistorType setter change the look after
 * construction, and AdjustSymbolLabel reapplies its size-dependent parts after a resize.
 */
using System;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PellaRen
{
	public partial class BasePart : UserControl, BaseUIElement
	{
		/// <summary>
		/// Each of these events bubbles, so a container higher in the visual tree can handle every
		/// part's events in one place. This one asks that container to open GalroNia for this
		/// part.
		/// </summary>
		public static readonly RoutedEvent LaunchGalroNia_Event = EventManager.RegisterRoutedEvent("BasePartGalroNia", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

        public static readonly RoutedEvent LaunchLTspice_Event = EventManager.RegisterRoutedEvent("BasePartLTspice", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

        /// <summary>
        /// Raised on mouse enter only while MainWindow.debugMode is set; otherwise the tooltip is
        /// cleared instead.
        /// </summary>
        public static readonly RoutedEvent MouseEnter_Event = EventManager.RegisterRoutedEvent("BasePartTooltip", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		public static readonly RoutedEvent DoubleClick_Event = EventManager.RegisterRoutedEvent("DoubleClick", RoutingStrategy.Bubble, typeof(System.Windows.Controls.Primitives.DragDeltaEventHandler), typeof(BasePart));

		/// <summary>
		/// Raised on every mouse move while the left button is held on MainThumb with no Shift or
		/// Ctrl key down, so handlers receive one event per move step.
		/// </summary>
		public static readonly RoutedEvent DragPart_Event = EventManager.RegisterRoutedEvent("DragPart", RoutingStrategy.Bubble, typeof(DragDeltaEventHandler), typeof(BasePart));

		/// <summary>
		/// Raised on left button release only when no drag happened between press and release.
		/// </summary>
		public static readonly RoutedEvent ClickPart_Event = EventManager.RegisterRoutedEvent("ClickPart", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		/// <summary>
		/// Raised on left button release only after at least one DragPart_Event was raised.
		/// </summary>
		public static readonly RoutedEvent MoveEnd_Event = EventManager.RegisterRoutedEvent("MoveEnd", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		/// <summary>
		/// Raised after every DragDelta step of ResizeThumb, once the new size and terminal layout
		/// are applied.
		/// </summary>
		public static readonly RoutedEvent Resize_Event = EventManager.RegisterRoutedEvent("ResizePart", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		public static readonly RoutedEvent ResizeEnd_Event = EventManager.RegisterRoutedEvent("ResizeEnd", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		public static readonly RoutedEvent ChangeLoadVisual_Event = EventManager.RegisterRoutedEvent("ChangeLoadVisual", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BasePart));

		private GeneralType _Type = GeneralType.BasePart;

		private SubType _SubType;

		private int _ID = 0;

		public double left = 0.0;

		public double top = 0.0;

		/// <summary>
		/// Set to Width and Height at the end of the subtype constructor, after any
		/// subtype-specific sizing.
		/// </summary>
		public double widthThumb;

		public double heightThumb;

		/// <summary>
		/// Pointer position relative to this part, recorded when the left button goes down on
		/// MainThumb.
		/// </summary>
		public Point mouseLocation;

		public string name;

		public System.Windows.Media.Brush color;

		/// <summary>
		/// isLeftMouseDown and isDragging together separate a click from a drag: a release with
		/// isDragging false is a click.
		/// </summary>
		private bool isLeftMouseDown = false;

		private bool isRightMouseDown = false;

		/// <summary>
		/// Shared by the move and resize handlers: MainThumb_MouseMove sets it, and
		/// ReizeThumb_PreviewMouseMove overwrites it with ResizeThumb.IsDragging.
		/// </summary>
		private bool isDragging = false;

		public string partNumber = "";

		public double fontSize = 20.0;

		public System.Windows.Media.Brush fontColor = Brushes.Black;

		/// <summary>
		/// Reset to zero by ResetBasePartCalculationVariables, which runs on every
		/// AddOutputTerminal call.
		/// </summary>
		public double requiredInputPower = 0.0;

		public bool requiredInputPowerReady = false;

		/// <summary>
		/// Left at 0.0 for every subtype except Converter and LDO, whose constructor branches set
		/// all three solution values to 1.0.
		/// </summary>
		public double solutionSizex = 0.0;

		public double solutionSizey = 0.0;

		public double solutionArea = 0.0;

		public int topology = 0;

		public int converterType = 0;

		public string powerCADPath = "";

		public string spicePath = "";

		public double resistance = 0.001;

		public double pLossMax = 2;

		/// <summary>
		/// Selects the resistor symbol image, 0 through 5; read by AdjustSymbolLabel to pick the
		/// symbol height and margin after a resize.
		/// </summary>
		private int _ResistorType = 0;

		/// <summary>
		/// Recorded by SwitchVisual as the last visual state it applied for a handled subtype.
		/// </summary>
		public int VisualType = 0;

		public string comments = "";

		/// <summary>
		/// When true, visual states that show free text put comments in the text box instead of
		/// leaving its current text.
		/// </summary>
		public bool commentAsLabel = false;

		public BasePart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// IDArg of -1 keeps the plain subtype name; any other value is appended, so SubType.Load
		/// with ID 3 is named "Load 3".
		/// </summary>
		public BasePart(SubType SubTypeArg, int IDArg)
		{
			this.InitializeComponent();

			SubType = SubTypeArg;
			ID = IDArg;

			// Hidden by default; the Converter, LDO, Resistor, Capacitor and Net branches show it
			// again.
			SymbolLabel.Visibility = Visibility.Hidden;
			if (SubType == SubType.Load)
			{
				name = "Load";
				
				this.Width = 80;
				// A Load has an input terminal but no output, so the 16-unit lowering of the
				// bottom margins that AddOutputTerminal applies is applied here by hand after the
				// input terminal is added.
				TextBlockPowerLoss.HorizontalAlignment = HorizontalAlignment.Center;
				TextBlockPowerLoss.Margin = new Thickness(0);
				AddInputTerminal();
				TextBlockPowerLoss.Margin = new Thickness(TextBlockPowerLoss.Margin.Left, TextBlockPowerLoss.Margin.Top,
					TextBlockPowerLoss.Margin.Right, TextBlockPowerLoss.Margin.Bottom - 16);
				TextBlockEfficiency.Margin = new Thickness(TextBlockEfficiency.Margin.Left, TextBlockEfficiency.Margin.Top,
					TextBlockEfficiency.Margin.Right, TextBlockEfficiency.Margin.Bottom - 16);
				StackPanelButtons.Visibility = Visibility.Hidden;

				ImageBrush LoadImage = new ImageBrush();
				LoadImage.ImageSource = (Application.Current.FindResource("LoadArrowImage") as BitmapImage);

				SymbolLabel.Background = LoadImage;
				SymbolLabel.HorizontalAlignment = HorizontalAlignment.Left;
				SymbolLabel.VerticalAlignment = VerticalAlignment.Center;
				SymbolLabel.Height = 30;
				SymbolLabel.Width = 80;

				// The saved settings colour is copied channel by channel into a WPF colour; the
				// same pattern is used for each subtype.
				System.Windows.Media.Brush LoadBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.LoadColor.A,
                    Properties.Settings.Default.LoadColor.R, Properties.Settings.Default.LoadColor.G, Properties.Settings.Default.LoadColor.B));
				Rectangle.Fill = LoadBrush;

				color = LoadBrush;
			}
			else if (SubType == SubType.Converter)
			{
				// Converter and LDO are the only subtypes that show the context menu simulation
				// buttons.
				ContextMenuSimButtons.Visibility = Visibility.Visible;

				solutionSizex = 1.0;
				solutionSizey = 1.0;
				solutionArea = 1.0;
				
				System.Windows.Media.Brush DCDCBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.ConverterColor.A,
                    Properties.Settings.Default.ConverterColor.R, Properties.Settings.Default.ConverterColor.G, Properties.Settings.Default.ConverterColor.B));
				Rectangle.Fill = DCDCBrush;
				color = DCDCBrush;
				name = "Converter";

				// AddOutputTerminal rebuilds TextBlockEfficiency through
				// ResetBasePartCalculationVariables, so the default efficiency text must be set
				// after it or it would be overwritten.
				AddInputTerminal();
				AddOutputTerminal();
				TextBlockEfficiency.Text = "Eff1=90%";

				SymbolLabel.Visibility = Visibility.Visible;

				// The two launch buttons are square, a quarter of the height but no wider than a
				// sixth of the width: Height 100 and Width 120 give 25 capped to 20.
				double buttonSize = Height / 4;
				if (buttonSize > Width / 6) buttonSize = Width / 6;

				ButtonGalroNia.Width = buttonSize;
				ButtonGalroNia.Height = buttonSize;
				ButtonLTSpice.Width = buttonSize;
				ButtonLTSpice.Height = buttonSize;
				SymbolLabel.HorizontalAlignment = HorizontalAlignment.Left;
				SymbolLabel.IsHitTestVisible = true;
			}
			else if (SubType == SubType.Power)
			{
				System.Windows.Media.Brush PowerBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.PowerColor.A,
                    Properties.Settings.Default.PowerColor.R, Properties.Settings.Default.PowerColor.G, Properties.Settings.Default.PowerColor.B));
				Rectangle.Fill = PowerBrush;
				color = PowerBrush;
				name = "Power";

				// Power gets only an output terminal, so its single AddOutputTerminal call
				// supplies the 16-unit margin shift that the Load branch applies by hand.
				this.Width = 80;
				TextBlockPowerLoss.HorizontalAlignment = HorizontalAlignment.Center;
				TextBlockPowerLoss.Margin = new Thickness(0);
				AddOutputTerminal();
				StackPanelButtons.Visibility = Visibility.Hidden;

				ImageBrush PowerImage = new ImageBrush();
				PowerImage.ImageSource = (Application.Current.FindResource("LoadArrowImage") as BitmapImage);

				SymbolLabel.Background = PowerImage;
				SymbolLabel.HorizontalAlignment = HorizontalAlignment.Right;
				SymbolLabel.VerticalAlignment = VerticalAlignment.Center;
				SymbolLabel.Height = 30;
				SymbolLabel.Width = 80;
			}
			else if (SubType == SubType.LDO)
			{
				ContextMenuSimButtons.Visibility = Visibility.Visible;

				solutionSizex = 1.0;
				solutionSizey = 1.0;
				solutionArea = 1.0;
				
				System.Windows.Media.Brush LDOBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.LDOColor.A,
                    Properties.Settings.Default.LDOColor.R, Properties.Settings.Default.LDOColor.G, Properties.Settings.Default.LDOColor.B));
				Rectangle.Fill = LDOBrush;
				color = LDOBrush;
				name = "LDO";

				AddInputTerminal();
				AddOutputTerminal();

				SymbolLabel.Visibility = Visibility.Visible;

				double buttonSize = Height / 4;
				if (buttonSize > Width / 6) buttonSize = Width / 6;

				ButtonGalroNia.Width = buttonSize;
				ButtonGalroNia.Height = buttonSize;
				ButtonLTSpice.Width = buttonSize;
				ButtonLTSpice.Height = buttonSize;
				SymbolLabel.HorizontalAlignment = HorizontalAlignment.Left;
				SymbolLabel.IsHitTestVisible = true;
			}
			else if (SubType == SubType.Resistor)
			{
				System.Windows.Media.Brush resistorBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.ResistorColor.A,
                    Properties.Settings.Default.ResistorColor.R, Properties.Settings.Default.ResistorColor.G, Properties.Settings.Default.ResistorColor.B));
				Rectangle.Fill = resistorBrush;
				color = resistorBrush;
				name = "Resistor";
				// SwitchVisual(1) replaces the fill just set with transparent and clears the
				// outline, so a new resistor starts in the symbol-only look with color
				// transparent.
				SwitchVisual(1);

				Rectangle.Stroke = Brushes.Transparent;

				this.Width = 80;
				TextBlockPowerLoss.HorizontalAlignment = HorizontalAlignment.Center;
				TextBlockPowerLoss.Margin = new Thickness(0);
				AddInputTerminal();
				AddOutputTerminal();

				SymbolLabel.Visibility = Visibility.Visible;
				StackPanelButtons.Visibility = Visibility.Hidden;

				ImageBrush resistorImage = new ImageBrush();
				resistorImage.ImageSource = (Application.Current.FindResource(
                    "Resistor1Image") as BitmapImage);

				SymbolLabel.Background = resistorImage;
				// Same size rule as ResistorType 0 in the setter and in AdjustSymbolLabel: a third
				// of the height across the full width.
				SymbolLabel.Height = Height / 3;
				SymbolLabel.Width = Width;
				SymbolLabel.VerticalAlignment = VerticalAlignment.Center;

				TextBlockEfficiency.Visibility = Visibility.Hidden;
			}
			else if (SubType == SubType.Capacitor)
			{
				System.Windows.Media.Brush resistorBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.CapacitorColor.A,
                    Properties.Settings.Default.CapacitorColor.R, Properties.Settings.Default.CapacitorColor.G, Properties.Settings.Default.CapacitorColor.B));
				
				Rectangle.Fill = resistorBrush;
				color = resistorBrush;

				TextBox.Background = Brushes.Transparent;
				TextBox.BorderBrush = Brushes.Transparent;

				// SolidColorBrush.ToString gives "#AARRGGBB", so "#00" occurs only when the alpha
				// byte is zero; a fully transparent settings colour also loses its outline.
				if (resistorBrush.ToString().Contains("#00"))
				{
					Rectangle.Stroke = Brushes.Transparent;
				}				

				name = "Capacitor";
				AddAuxTerminal();
				TextBox.VerticalAlignment = VerticalAlignment.Center;
				// Lifts the name above the vertically centred capacitor symbol.
				TextBox.Margin = new Thickness(0, -25, 0, 0);
				AuxTerminals.VerticalAlignment = VerticalAlignment.Center;
				SymbolLabel.Visibility = Visibility.Visible;
				StackPanelButtons.Visibility = Visibility.Hidden;

				ImageBrush capacitorImage = new ImageBrush();
				capacitorImage.ImageSource = (Application.Current.FindResource("CapacitorImage") as BitmapImage);

				SymbolLabel.Background = capacitorImage;
				SymbolLabel.Height = Height / 2;
				SymbolLabel.Width = Width / 2;
				// Caps the symbol width at a third of the height so the image stays narrow when
				// the part is made wide.
				SymbolLabel.MaxWidth = Height / 3;
			}
			else if (SubType == SubType.Net)
			{
				ImageBrush netImage = new ImageBrush();
				netImage.ImageSource = (Application.Current.FindResource("NetImage") as BitmapImage);

				SymbolLabel.Background = netImage;
				// UniformToFill keeps the image's aspect ratio and crops any overflow to fill the
				// label.
				netImage.Stretch = Stretch.UniformToFill;
				SymbolLabel.Height = Height / 3;
				SymbolLabel.Width = Width / 2;

				SymbolLabel.Visibility = Visibility.Visible;
				StackPanelButtons.Visibility = Visibility.Hidden;

				System.Windows.Media.Brush NetBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(Properties.Settings.Default.NetColor.A,
                    Properties.Settings.Default.NetColor.R, Properties.Settings.Default.NetColor.G, Properties.Settings.Default.NetColor.B));
				Rectangle.Fill = NetBrush;
				color = NetBrush;

				TextBox.Background = Brushes.Transparent;
				TextBox.BorderBrush = Brushes.Transparent;

				if (NetBrush.ToString().Contains("#00"))
				{
					Rectangle.Stroke = Brushes.Transparent;
				}


				// 60 by 40 matches the Net minimum that ResizeThumb_DragDelta enforces.
				this.Height = 40;
				this.Width = 60;
				
				name = "Net";
				AddAuxTerminal();
			}

			if (ID != -1)
			{
				name += " " + ID.ToString();
			}
			TextBox.Text = name;

			// Recorded after all subtype sizing, so these hold the final starting size.
			widthThumb = Width;
			heightThumb = Height;
		}

		public int ID
		{           
			get { return _ID; }
			set { _ID = value; }
		}

		public GeneralType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public SubType SubType
		{
			get { return _SubType; }
			set { _SubType = value;}
		}

		public int ResistorType
		{
			get { return _ResistorType;}
			// Setting the value immediately swaps the symbol image and applies its height and top
			// margin for the current Height; any value other than 0 to 5 leaves the new brush
			// without an image.
			set
			{
				_ResistorType = value;
				ImageBrush LoadImage = new ImageBrush();

				if (_ResistorType == 0)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("Resistor1Image") as BitmapImage);
					SymbolLabel.Margin = new Thickness(0, 0, 0, 0);
					SymbolLabel.Height = Height / 3;
				}
				else if (_ResistorType == 1)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("FETImage") as BitmapImage);
					// With Height 60 this gives a top margin of 22 and a symbol height of 30.
					SymbolLabel.Margin = new Thickness(0, Height * 11 / 30, 0, 0);
					SymbolLabel.Height = Height / 2;
				}
				else if (_ResistorType == 2)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("InductorImage") as BitmapImage);
					SymbolLabel.Margin = new Thickness(0, Height / 60, 0, 0);
					SymbolLabel.Height = Height / 2;
				}
				else if (_ResistorType == 3)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("SwitchImage") as BitmapImage);
					SymbolLabel.Margin = new Thickness(0, Height * 19 / 60, 0, 0);
					SymbolLabel.Height = Height / 2;
				}
				if (_ResistorType == 4)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("FuseImage") as BitmapImage);
					SymbolLabel.Margin = new Thickness(0, 0, 0, 0);
					SymbolLabel.Height = Height / 3;
				}
				if (_ResistorType == 5)
				{
					LoadImage.ImageSource = (Application.Current.FindResource("Resistor2Image") as BitmapImage);
					SymbolLabel.Margin = new Thickness(0, 0, 0, 0);
					SymbolLabel.Height = Height / 3;
				}

				SymbolLabel.Background = LoadImage;
			}
		}

		/// <summary>
		/// Returns the connection point in this part's coordinates: inputs sit on the left edge at
		/// x 0, outputs on the right edge at x Width, both at the terminal's vertical centre; aux
		/// terminals sit at the bottom edge, or halfway down for a Capacitor. A null terminal, or
		/// one not in the matching panel of this part, gives (0,0).
		/// </summary>
		public System.Windows.Point TerminalLocation(Terminal t)
		{
			if (t != null)
			{
				if (t.terminalType == Terminal.TerminalIO.Input && InputTerminals.Children.Contains(t))
					return new System.Windows.Point(0, t.Margin.Top + t.Height / 2);
				else if (t.terminalType == Terminal.TerminalIO.Output && OutputTerminals.Children.Contains(t))
					return new System.Windows.Point(Width, t.Margin.Top + t.Height / 2);
				else if (t.terminalType == Terminal.TerminalIO.Aux && AuxTerminals.Children.Contains(t))
				{
					if (SubType!=SubType.Capacitor)
						return new System.Windows.Point(t.Margin.Left + t.Width / 2, Height);
					else
						return new System.Windows.Point(t.Margin.Left + t.Width / 2, Height/2);
				}					
			}

			return new System.Windows.Point();
		}

		#region Launch GalroNia and LTspice, tooltip control
		protected void Click_ButtonGalroNia(object sender, EventArgs e)
		{
			LaunchGalroNia();
		}

		protected void Click_ButtonLTSpice(object sender, EventArgs e)
		{
			LaunchLTSpice();
		}

		public void LaunchGalroNia()
		{
			this.RaiseEvent(new RoutedEventArgs(LaunchGalroNia_Event, this));
		}

		public void LaunchLTSpice()
		{
			this.RaiseEvent(new RoutedEventArgs(LaunchLTspice_Event, this));
		}

		#endregion

		#region Add and Adjust Terminals
		/// <summary>
		/// New terminals are numbered from the current panel count plus one, so numbers are 1-based
		/// and follow insertion order; every terminal in all panels is then laid out again.
		/// </summary>
		public Terminal AddInputTerminal()
		{
			Terminal t = new Terminal(this, Terminal.TerminalIO.Input, InputTerminals.Children.Count + 1);
			InputTerminals.Children.Add(t);
			AdjustTerminals();

			return t;
		}

		/// <summary>
		/// Besides adding the terminal, each call lowers the bottom margins of both text blocks by
		/// 16 and resets the calculation values, which also rebuilds a Converter's efficiency list
		/// to include the new terminal.
		/// </summary>
		public Terminal AddOutputTerminal()
		{
			Terminal t = new Terminal(this, Terminal.TerminalIO.Output, OutputTerminals.Children.Count + 1);
			OutputTerminals.Children.Add(t);
			AdjustTerminals();

			TextBlockPowerLoss.Margin = new Thickness(TextBlockPowerLoss.Margin.Left, TextBlockPowerLoss.Margin.Top,
                TextBlockPowerLoss.Margin.Right, TextBlockPowerLoss.Margin.Bottom - 16);
			TextBlockEfficiency.Margin = new Thickness(TextBlockEfficiency.Margin.Left, TextBlockEfficiency.Margin.Top,
				TextBlockEfficiency.Margin.Right, TextBlockEfficiency.Margin.Bottom - 16);
			ResetBasePartCalculationVariables();

			return t;
		}

		public Terminal AddAuxTerminal()
		{
			Terminal t = new Terminal(this, Terminal.TerminalIO.Aux, AuxTerminals.Children.Count + 1);
			AuxTerminals.Children.Add(t);
			AdjustTerminals();

			return t;
		}

		/// <summary>
		/// Spreads the terminals of each panel symmetrically about the middle of the matching edge,
		/// with spacing equal to the edge length divided by the terminal count, snapped down to a
		/// multiple of 5.
		/// </summary>
		public void AdjustTerminals()
		{
			// The centre is the mean terminal number, so terminals with numbers below it are
			// placed above the middle and those above it below.
			double inCenter = (InputTerminals.Children.Count + 1) / 2.0;
			double outCenter = (OutputTerminals.Children.Count + 1) / 2.0;
			double auxCenter = (AuxTerminals.Children.Count + 1) / 2.0;
			double tSize = System.Math.Truncate(Height / InputTerminals.Children.Count / 5) * 5;

			foreach (UIElement u in InputTerminals.Children)
			{
				Terminal t = u as Terminal;

				// Height 60 with two inputs gives a spacing of 30 and a centre of 1.5; terminal 1
				// gets top -10 (30 - 15 - 25) and terminal 2 gets top 20.
				t.Margin = new Thickness(-75, Height / 2 + System.Math.Truncate((t.terminalNumber - inCenter) * tSize / 5) * 5 - 25, 0, 0);

				t.Terminal_Label.Margin = new Thickness(0, 23, 78, 0);
				t.Terminal_Label.VerticalAlignment = VerticalAlignment.Center;
				t.Terminal_Label.HorizontalAlignment = HorizontalAlignment.Right;
			}

			tSize = System.Math.Truncate(Height / OutputTerminals.Children.Count / 5) * 5;

			foreach (UIElement u in OutputTerminals.Children)
			{
				Terminal t = u as Terminal;
				t.Margin = new Thickness(0, Height / 2 + System.Math.Truncate((t.terminalNumber - outCenter) * tSize / 5) * 5 - 25, -75, 0);
				t.Terminal_Label.Margin = new Thickness(78, -23, 0, 0);
				t.Terminal_Label.VerticalAlignment = VerticalAlignment.Center;
				t.Terminal_Label.HorizontalAlignment = HorizontalAlignment.Left;
			}

			// Aux terminals spread along the width rather than the height.
			tSize = System.Math.Truncate(Width / AuxTerminals.Children.Count / 5) * 5;

			foreach (UIElement u in AuxTerminals.Children)
			{
				// Aux terminals overhang the bottom edge by 20 units, except on a Capacitor, where
				// they sit 5 units above it.
				double bottomMargin = -20;
				if (SubType == SubType.Capacitor)
				{
					bottomMargin = 5;
				}

				Terminal t = u as Terminal;
				t.Margin = new Thickness(Width / 2 + System.Math.Truncate((t.terminalNumber - auxCenter) * tSize / 5) * 5 - 80, 0, 0, bottomMargin);
				t.Terminal_Label.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Clears the power and text results; for a Converter it then writes one "EffN=x%" line per
		/// output terminal, joined by CRLF, using effPeak when the terminal's effType is true and
		/// effNom otherwise, rounded to two decimals.
		/// </summary>
		public void ResetBasePartCalculationVariables()
		{
			requiredInputPower = 0.0;

			TextBlockPowerLoss.Text = "";
			TextBlockEfficiency.Text = "";

			if (SubType == SubType.Converter)
			{
				foreach (Terminal t in OutputTerminals.Children)
				{
					if (TextBlockEfficiency.Text.ToString() != "") TextBlockEfficiency.Text += "\r\n";

					if (!t.effType)
					{
						TextBlockEfficiency.Text += "Eff" + t.terminalNumber + "=" + (System.Math.Round(t.effNom, 2)) + "%";
					}
					else
					{
						TextBlockEfficiency.Text += "Eff" + t.terminalNumber + "=" + (System.Math.Round(t.effPeak, 2)) + "%";
					}
				}
			}
		}
		#endregion

		#region BasePart Event Handlers
		protected void MainThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			if (MainWindow.mode == Mode.Select)
			{
				Cursor = System.Windows.Input.Cursors.Hand;
			}

			// In debug mode the tooltip is left to the handler of MouseEnter_Event; otherwise it
			// is removed so no tooltip appears.
			if (MainWindow.debugMode)
			{
				this.RaiseEvent(new RoutedEventArgs(MouseEnter_Event, this));
			}
			else
			{
				ToolTip = null;
			}
		}

		protected void MainThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			Cursor = null;
		}

		protected void MainThumb_PreviewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.RaiseEvent(new RoutedEventArgs(DoubleClick_Event, this));
			
			// Marking the double click handled stops it from also reaching the thumb's own mouse
			// handlers.
			e.Handled = true;
		}

		protected void MainThumb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Capturing the mouse keeps move and release events coming to the thumb even when the
			// pointer leaves the part during a drag.
			MainThumb.CaptureMouse();

			isLeftMouseDown = true;
			mouseLocation = Mouse.GetPosition(this);
			e.Handled = true;
		}

		protected void MainThumb_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// A release counts as a click only if it follows a press on this thumb and no drag
			// step occurred in between.
			if (isLeftMouseDown && !isDragging) this.RaiseEvent(new RoutedEventArgs(ClickPart_Event, this));

			isLeftMouseDown = false;

			if (isDragging)
			{
				this.RaiseEvent(new RoutedEventArgs(MoveEnd_Event, this));
			}

			// Both flags are cleared on every release, so the next press starts a new
			// click-or-drag decision.
			isDragging = false;

			MainThumb.ReleaseMouseCapture();
			e.Handled = true;
		}

		protected void MainThumb_MouseMove(object sender, MouseEventArgs e)
		{
			// Holding Shift or Ctrl suppresses dragging, so such a press and release is still
			// reported as a click.
			if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift) &&
				!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl) &&
				isLeftMouseDown)
			{
				isDragging = true;
				this.RaiseEvent(new RoutedEventArgs(DragPart_Event, this));
			}
		}
		#endregion

		#region BaseContainer Event Handlers
		protected void ResizeThumb_MouseEnter(object sender, MouseEventArgs e)
		{
			if (MainWindow.mode == Mode.Select)
			{
				Cursor = System.Windows.Input.Cursors.SizeNWSE;
			}
		}

		protected void ResizeThumb_MouseLeave(object sender, MouseEventArgs e)
		{
			Cursor = null;
		}

		/// <summary>
		/// Sets the global mode to ResizePart, snaps each change to a multiple of 10 and clamps the
		/// size to at least 80 by 60, or 60 by 40 for a Net.
		/// </summary>
		protected void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
		{
			MainWindow.mode = Mode.ResizePart;

			double minW = 80;
			double minH = 60;

			if (SubType == SubType.Net)
			{
				minW = 60;
				minH = 40;
			}

			// Math.Round rounds halves to even: a change of 14 adds 10, 15 adds 20 and 25 adds 20.
			// With Width 100 a change of -37 rounds to -40, giving 60, which is below 80, so Width
			// becomes 80.
			if (Width + System.Math.Round(e.HorizontalChange / 10) * 10 > minW)
			{
				Width += System.Math.Round(e.HorizontalChange / 10) * 10;
			}
			else
			{
				Width = minW;
			}

			if (Height + System.Math.Round(e.VerticalChange / 10) * 10 > minH)
			{
				Height += System.Math.Round(e.VerticalChange / 10) * 10;
			}
			else
			{
				Height = minH;
			}

			// The symbol is resized before the terminals are laid out again, and both happen
			// before Resize_Event so its handlers see the final size.
			AdjustSymbolLabel();
			AdjustTerminals();

			this.RaiseEvent(new RoutedEventArgs(Resize_Event, this));
		}

		/// <summary>
		/// Reapplies the size-dependent symbol and button measurements for the current Width and
		/// Height; subtypes other than Capacitor, Resistor, Converter and LDO are left unchanged.
		/// </summary>
		public void AdjustSymbolLabel()
		{
			if (SubType == SubType.Capacitor)
			{
				SymbolLabel.Height = Height / 2;
				SymbolLabel.Width = Width / 2;
				SymbolLabel.MaxWidth = Height / 3;
			}
			else if (SubType == SubType.Resistor)
			{
				SymbolLabel.Height = Height / 3;
				SymbolLabel.Width = Width;

				// Resistor types 0, 4 and 5 keep a third of the height and the zero margin the
				// setter gave them; types 1 to 3 use half the height and their own top margins,
				// the same as in the ResistorType setter.
				if (_ResistorType != 0 && _ResistorType != 4 && _ResistorType != 5)
				{
					SymbolLabel.Height = Height / 2;

					if (_ResistorType == 1)
					{
						SymbolLabel.Margin = new Thickness(0, Height * 11 / 30, 0, 0);
					}
					else if (_ResistorType == 2)
					{
						SymbolLabel.Margin = new Thickness(0, Height / 60, 0, 0);
					}
					else if (_ResistorType == 3)
					{
						SymbolLabel.Margin = new Thickness(0, Height * 19 / 60, 0, 0);
					}
				}
			}
			else if (SubType == SubType.Converter || SubType == SubType.LDO)
			{
				double buttonSize = Height / 4;
				if (buttonSize > Width / 6) buttonSize = Width / 6;

				ButtonGalroNia.Width = buttonSize;
				ButtonGalroNia.Height = buttonSize;
				ButtonLTSpice.Width = buttonSize;
				ButtonLTSpice.Height = buttonSize;
			}
		}

		protected void ResizeThumb_PreviewMouseLeftButtonUp(object sender, MouseEventArgs e)
		{
			// isDragging is kept in step with ResizeThumb.IsDragging by
			// ReizeThumb_PreviewMouseMove, so ResizeEnd is raised only if the pointer moved while
			// the resize thumb was dragging.
			if (isDragging)
			{
				this.RaiseEvent(new RoutedEventArgs(ResizeEnd_Event, this));
			}
		}

		protected void ReizeThumb_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			isDragging = ResizeThumb.IsDragging;
		}
		#endregion

		protected void AdjustFont()
		{
		}

		/// <summary>
		/// visualState 0 is the boxed look with a header text box. 1 is the symbol-only transparent
		/// look. 2, for Power and Load only, is a free text box sized to its content. Values not
		/// listed for a subtype change nothing.
		/// </summary>
		public void SwitchVisual(int visualState)
		{
			// Power and Load support all three states, showing the name text in states 0 and 1.
			if (SubType == SubType.Power || SubType == SubType.Load)
			{
				if (visualState == 0)
				{
					TextBox.Background = Brushes.White;
					TextBox.BorderBrush = Brushes.Black;
					TextBox.VerticalAlignment = VerticalAlignment.Top;
					TextBox.Margin = new Thickness(7, 4, 7, 0);
					TextBlockPowerLoss.VerticalAlignment = VerticalAlignment.Bottom;
					TextBlockPowerLoss.Margin = new Thickness(-5, 0, 0, -16);
					SymbolLabel.Visibility = Visibility.Hidden;
					TextBox.TextWrapping = TextWrapping.NoWrap;
					TextBox.FontSize = 14;
					TextBox.Height = 18;
					VisualType = 0;
					TextBox.Text = name;
				}
				else if (visualState == 1)
				{
					// States 1 and 2 set the fill and color to transparent; state 0 does not
					// change the fill back.
					Rectangle.Fill = Brushes.Transparent;
					color = Brushes.Transparent;
					TextBox.Background = Brushes.Transparent;
					TextBox.BorderBrush = Brushes.Transparent;
					TextBox.VerticalAlignment = VerticalAlignment.Top;
					TextBox.Margin = new Thickness(0, 0, 0, 0);
					TextBlockPowerLoss.VerticalAlignment = VerticalAlignment.Bottom;
					TextBlockPowerLoss.Margin = new Thickness(0, -10, 0, 0);
					SymbolLabel.Visibility = Visibility.Visible;
					TextBox.TextWrapping = TextWrapping.NoWrap;
					TextBox.FontSize = 14;
					TextBox.Height = 18;
					VisualType = 1;
					TextBox.Text = name;
				}
				else if (visualState == 2)
				{
					Rectangle.Fill = Brushes.Transparent;
					color = Brushes.Transparent;
					TextBox.Background = Brushes.Transparent;
					TextBox.BorderBrush = Brushes.Transparent;
					TextBox.VerticalAlignment = VerticalAlignment.Center;
					TextBox.Margin = new Thickness(7, 0, 7, 0);
					TextBlockPowerLoss.VerticalAlignment = VerticalAlignment.Bottom;
					TextBlockPowerLoss.Margin = new Thickness(-5, 0, 0, -16);
					SymbolLabel.Visibility = Visibility.Hidden;
					TextBox.TextWrapping = TextWrapping.Wrap;
					TextBox.FontSize = fontSize;
					// NaN height lets the wrapping text box grow to fit its text at the part's
					// fontSize.
					TextBox.Height = double.NaN;
					if (commentAsLabel)
					{
						TextBox.Text = comments;
					}
					VisualType = 2;
				}
			}
			else if (SubType == SubType.Resistor)
			{
				// Resistor states only change the text box frame, fill and power-loss placement;
				// the symbol stays visible in both.
				if (visualState == 0)
				{
					TextBox.Background = Brushes.White;
					TextBox.BorderBrush = Brushes.Black;
					TextBlockPowerLoss.Margin = new Thickness(-5, 0, 0, -16);
					VisualType = 0;
				}
				else if (visualState == 1)
				{
					Rectangle.Fill = Brushes.Transparent;
					Rectangle.Stroke = Brushes.Transparent;
					color = Brushes.Transparent;
					TextBox.Background = Brushes.Transparent;
					TextBox.BorderBrush = Brushes.Transparent;
					TextBlockPowerLoss.Margin = new Thickness(35, -10, 0, 0);
					VisualType = 1;
				}
			}
			else if (SubType == SubType.Converter || SubType == SubType.LDO)
			{
				// Converter and LDO state 0 shows the launch buttons with a fixed single-line
				// header; state 1 hides them, shows ImageLTSymbol and turns the text box into
				// auto-sized wrapping text.
				if (visualState == 0)
				{
					TextBox.Background = Brushes.White;
					TextBox.BorderBrush = Brushes.Black;
					TextBox.VerticalAlignment = VerticalAlignment.Top;
					TextBox.Margin = new Thickness(7, 4, 7, 0);
					TextBox.Height = 18;
					TextBox.TextWrapping = TextWrapping.NoWrap;
					TextBox.FontSize = 14;
					SymbolLabel.IsHitTestVisible = true;
					ImageLTSymbol.Visibility = Visibility.Hidden;
					ButtonGalroNia.Visibility = Visibility.Visible;
					ButtonLTSpice.Visibility = Visibility.Visible;
					VisualType = 0;
					TextBox.Text = name;
				}
				else if (visualState == 1)
				{
					TextBox.Background = Brushes.Transparent;
					TextBox.BorderBrush = Brushes.Transparent;
					TextBox.VerticalAlignment = VerticalAlignment.Center;
					TextBox.Margin = new Thickness(7, 0, 7, 0);
					TextBox.Height = double.NaN;
					TextBox.TextWrapping = TextWrapping.Wrap;
					TextBox.FontSize = fontSize;
					// Turning off hit testing on the symbol lets clicks pass through it while the
					// symbol-only look is active.
					SymbolLabel.IsHitTestVisible = false;
					ImageLTSymbol.Visibility = Visibility.Visible;
					ButtonGalroNia.Visibility = Visibility.Hidden;
					ButtonLTSpice.Visibility = Visibility.Hidden;
					VisualType = 1;
					if (commentAsLabel)
					{
						TextBox.Text = comments;
					}
				}
			}
		}
	}
}
