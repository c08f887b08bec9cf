/*
 * Records one drag or resize of a resistor on the design canvas as an undoable command that holds
 * the old and new left, top, height and width. Undo and Redo write the stored geometry back onto
 * the resistor and then call ResistorDragUpdate; Execute calls it directly on the resistor's
 * current position. ResistorDragUpdate recomputes both terminal points, finds the attached wires
 * through the resistor's ChildrenID list, and tells which end to move by comparing wire endpoints
 * with the terminal coordinates stored before the move. Depending on the wire's cursor type and
 * the offsets, an endpoint slides, a neighbouring wire is bent along, or a new wire segment is
 * created, registered with the net and added to the canvas. Execute and Undo do nothing once the
 * resistor is no longer a child of the canvas.
 */
namespace PellaRen
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// Undoable command that records a drag or resize of a Resistor
  /// </summary>
  internal class DragResistor : IDiagramCommand
  {
    /// <summary>
    /// Canvas whose Children are searched for wires and net connections, and to which new wire
    /// segments are added.
    /// </summary>
    private DesignCanvas m_designCanvas;
    private Resistor m_resistor;
    /// <summary>
    /// Geometry before the drag; Undo writes it back. The public Top, Left, height and width
    /// properties read and write these old values, not the new ones.
    /// </summary>
    private double m_oldTop;
    private double m_oldLeft;
    private double m_oldHeight;
    private double m_oldWidth;
    /// <summary>
    /// Geometry after the drag; Redo writes it back.
    /// </summary>
    private double m_newTop;
    private double m_newLeft;
    private double m_newHeight;
    private double m_newWidth;

    //Get Set Property
    #region

    /// <summary>
    /// Store design canvas
    /// </summary>
    public DesignCanvas designCanvas
    {
      get
      {
        return this.m_designCanvas;
      }

      set
      {
        this.m_designCanvas = value;
      }
    }

    /// <summary>
    /// Store resistor
    /// </summary>
    public Resistor resistor
    {
      get
      {
        return this.m_resistor;
      }

      set
      {
        this.m_resistor = value;
      }
    }

    /// <summary>
    /// Store Top
    /// </summary>
    public double Top
    {
      // Despite its plain name, this is the pre-drag top (m_oldTop); newTop holds the target.
      get
      {
        return this.m_oldTop;
      }

      set
      {
        this.m_oldTop = value;
      }
    }

    /// <summary>
    /// Store Left
    /// </summary>
    public double Left
    {
      get
      {
        return this.m_oldLeft;
      }

      set
      {
        this.m_oldLeft = value;
      }
    }

    /// <summary>
    /// Store Height
    /// </summary>
    public double height
    {
      get
      {
        return this.m_oldHeight;
      }

      set
      {
        this.m_oldHeight = value;
      }
    }

    /// <summary>
    /// Store Width
    /// </summary>
    public double width
    {
      get
      {
        return this.m_oldWidth;
      }

      set
      {
        this.m_oldWidth = value;
      }
    }
    /// <summary>
    /// Store Top
    /// </summary>
    public double newTop
    {
      get
      {
        return this.m_newTop;
      }

      set
      {
        this.m_newTop = value;
      }
    }

    /// <summary>
    /// Store Left
    /// </summary>
    public double newLeft
    {
      get
      {
        return this.m_newLeft;
      }

      set
      {
        this.m_newLeft = value;
      }
    }

    /// <summary>
    /// Store Height
    /// </summary>
    public double newHeight
    {
      get
      {
        return this.m_newHeight;
      }

      set
      {
        this.m_newHeight = value;
      }
    }

    /// <summary>
    /// Store Width
    /// </summary>
    public double newWidth
    {
      get
      {
        return this.m_newWidth;
      }

      set
      {
        this.m_newWidth = value;
      }
    }

    #endregion

    //Constructor
    #region

    /// <summary>
    /// Initializes a new instance of the DragResistor class.
    /// Store the parameters into the instance variables.
    /// </summary>
    /// <param name="canvas">Store design canvas</param>
    /// <param name="Resistor">store resistor</param>
    /// <param name="top">Store oldTop</param>
    /// <param name="left">store oldLeft</param>
    /// <param name="Height">store oldHeight</param>
    /// <param name="Width">store oldWidth</param>
    /// <param name="newtop">Store newTop</param>
    /// <param name="newleft">Store newLeft</param>
    /// <param name="newheight">Store newHeight</param>
    /// <param name="newwidth">Store newWidth</param>
    public DragResistor(DesignCanvas canvas, Resistor Resistor, double top, double left, double Height, double Width, double newtop, double newleft, double newheight, double newwidth)
    {
      // Both references are required because every command method dereferences them; the geometry
      // values are stored as given, with no range check.
      if (canvas == null) throw new System.ArgumentNullException("canvas");
      if (Resistor == null) throw new System.ArgumentNullException("resistor");
      this.designCanvas = canvas;
      this.resistor = Resistor;
      this.Top = top;
      this.Left = left;
      this.height = Height;
      this.width = Width;
      this.newTop = newtop;
      this.newLeft = newleft;
      this.newHeight = newheight;
      this.newWidth = newwidth;
    }
    #endregion

    /// <summary>
    /// Update the wires connected to the dragged Resistor.
    /// </summary>
    public void Execute()
    {
      // Execute does not move the resistor itself: it re-routes wires for wherever the resistor
      // currently sits, not for newLeft/newTop.
      if (this.resistor != null && this.designCanvas.Children.Contains(this.resistor))
      {
        ResistorDragUpdate(this.resistor, this.designCanvas);
      }
    }

    /// <summary>
    /// Undo the Resistor drag.
    /// </summary>
    public void Undo()
    {
      if (this.resistor != null && this.designCanvas.Children.Contains(this.resistor))
      {
        // Position is restored before ResistorDragUpdate so the terminal points it computes come
        // from the old geometry.
        Canvas.SetLeft(this.resistor, Left);
        Canvas.SetTop(this.resistor, Top);
        // Size is written only when the drag changed it, so a plain move never touches Height or
        // Width.
        if (this.height != this.newHeight) this.resistor.Height = this.height;
        if (this.width != this.newWidth) this.resistor.Width = this.width;
        ResistorDragUpdate(this.resistor, this.designCanvas);
        NetConnection connect;
        foreach (FrameworkElement item in this.designCanvas.Children)
        {
          if (this.resistor.InputNetID != null)
          {
            if (item.Name.Contains("NetConnection") && item.Name.Contains(this.resistor.InputNetID))
            {
              connect = new NetConnection();
              connect = item as NetConnection;
            }
          }
        }
      }
    }

    /// <summary>
    /// Redo method
    /// </summary>
    public void Redo()
    {
      // Unlike Undo, Redo does not check that the resistor is still on the canvas.
      Canvas.SetLeft(this.resistor, this.newLeft);
      Canvas.SetTop(this.resistor, this.newTop);
      // A negative target is clamped to the canvas edge, e.g. newLeft -12 places the resistor at
      // left 0; Undo applies no such clamp.
      if (Canvas.GetLeft(this.resistor) < 0) Canvas.SetLeft(this.resistor, 0);
      if (Canvas.GetTop(this.resistor) < 0) Canvas.SetTop(this.resistor, 0);
      if (this.height != this.newHeight) this.resistor.Height = this.newHeight;
      if (this.width != this.newWidth) this.resistor.Width = this.newWidth;
      ResistorDragUpdate(this.resistor, this.designCanvas);
    }

    /// <summary>
    /// Title method return resistor ID
    /// </summary>
    public string Title
    {
      get
      {
        // Built from the resistor's ID, e.g. ID "R3" gives "DragR3"; the setter discards any
        // assigned value.
        return "Drag" + resistor.ID;
      }

      set
      {
      }
    }

    /// <summary>
    /// Return grouping
    /// </summary>
    public int Grouping
    {
      get
      {
        // Always 0; assignments are ignored.
        return 0;
      }

      set
      {
      }
    }

    //Move the wires connected to the resistor and update its terminal coordinates
    void ResistorDragUpdate(Resistor resistor, DesignCanvas designCanvas)
    {
      // Terminal points are derived from the resistor box: the output sits 101 in from the right
      // edge, the input 101 in from the left, both at the same height. Example: left 50, width 300
      // gives output X 249 and input X 151.
      var x0 = Canvas.GetLeft(resistor) + resistor.Width - 1 - 100;
      var x1 = Canvas.GetLeft(resistor) + 1 + 100;
      // Vertical terminal position is the middle of the height minus 15. Example: top 20, height
      // 55 gives 20 + 40 / 2 = 40; y0 and y1 are always equal.
      var y1 = Canvas.GetTop(resistor) + (resistor.Height - 15) / 2;
      var y0 = y1;

      // Rounding to three decimals keeps the terminal coordinates stored at the end, and the
      // offsets below, at the same precision, so later exact Point comparisons with wire endpoints
      // can match.
      x0 = Math.Round(x0, 3);
      y1 = Math.Round(y1, 3);
      x1 = Math.Round(x1, 3);
      y0 = Math.Round(y0, 3);

      // Offsets are the distance each terminal moves from its stored old coordinate. Example: old
      // input (141, 40), new x1 151 and y0 60 give xoffset_input 10 and yoffset 20; one yoffset
      // serves both ends because both terminals share a Y.
      double xoffset_input = x1 - resistor.InputTerminalCoord.X;
      double xoffset_output = x0 - resistor.OutputTerminalCoord.X;
      double yoffset = y0 - resistor.InputTerminalCoord.Y;


      xoffset_input = Math.Round(xoffset_input, 3);
      xoffset_output = Math.Round(xoffset_output, 3);
      yoffset = Math.Round(yoffset, 3);

      // A resistor with no children has no wires to move and goes straight to storing its new
      // terminal coordinates.
      if (resistor.ChildrenID.Count != 0)
      {
        //Move the wire that connects to the Wire
        WireControl ResistorWire = new WireControl();
        List<WireControl> ListOfConnectedWires = new List<WireControl>();
        // Wires are found by Name containing "Wire" and then kept only if their ID is listed in
        // the resistor's ChildrenID.
        foreach (FrameworkElement item in designCanvas.Children)
        {
          if (item.Name.Contains("Wire"))
          {
            ResistorWire = item as WireControl;
            if (resistor.ChildrenID.Contains(ResistorWire.ID))
            {
              ListOfConnectedWires.Add(ResistorWire);
            }
          }
        }

        for (int i = 0; i < ListOfConnectedWires.Count; i++)
        {
          WireControl Wire = new WireControl();
          WireControl NewWire = new WireControl();
          Wire = ListOfConnectedWires[i];
          // A wire is treated as directly connected unless it has exactly two children and one of
          // them is another wire.
          bool WireNoDirectConnection = true;
          bool wirehasmorethan2children = false;

          if(Wire.ChildrenID.Count == 2)
          {
            for (int j = 0; j < Wire.ChildrenID.Count; j++)
            {
              if (Wire.ChildrenID[j].Contains("Wire"))
              {
                WireNoDirectConnection = false;
                break;
              }
            }
          }

          // A two-child wire joined to another wire is handed to
          // MoveWireAfterResistorDrag_NoDirectConnection; every other wire falls through to the
          // slide-or-insert logic below.
          if (Wire.ChildrenID.Count > 2)
            wirehasmorethan2children = true;
          else if (!WireNoDirectConnection)
          {
            MoveWireAfterResistorDrag_NoDirectConnection(designCanvas, Wire, resistor,
            xoffset_input, xoffset_output, yoffset);
          }

          // Reached for every connected wire except a two-child wire that has a wire child.
          if (WireNoDirectConnection || wirehasmorethan2children) //Two Wires are aligned, no interconnection Wire is added
          {
            // A wire may simply slide its end only when the move keeps it straight: a
            // vertical-cursor wire needs no vertical change, a horizontal-cursor wire needs no
            // change at the terminal it joins. Otherwise a new segment is inserted to keep the path
            // orthogonal.
            if ((Wire.cursortype == Cursors.SizeNS && yoffset == 0) || (Wire.cursortype == Cursors.SizeWE && ((Wire.FPoint == resistor.OutputTerminalCoord || Wire.SPoint == resistor.OutputTerminalCoord) ? xoffset_output : xoffset_input) == 0))
            {
              // Output-terminal matches are tested before input ones and only the first exact
              // match is moved, shifted by that terminal's x offset and the shared yoffset.
              if (Wire.FPoint == resistor.OutputTerminalCoord)
              {
                //moving the 1st point to the new position
                Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output,
                                        Wire.FPoint.Y + yoffset);
              }
              else if (Wire.SPoint == resistor.OutputTerminalCoord)
              {
                //moving the 2nd point to the new position
                Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output,
                                        Wire.SPoint.Y + yoffset);
              }
              else if (Wire.FPoint == resistor.InputTerminalCoord)
              {
                //moving the 1st point to the new position
                Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input,
                                        Wire.FPoint.Y + yoffset);
              }
              else if (Wire.SPoint == resistor.InputTerminalCoord)
              {
                //moving the 2nd point to the new position
                Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input,
                                         Wire.SPoint.Y + yoffset);
              }
              // Redrawn even when no endpoint equalled a terminal coordinate and nothing moved.
              Wire.DrawWire();
            }
            else
            {
              // The new segment joins the same net as the wire it extends.
              NetConnection NetConnect = designCanvas.findNetConnectionByID(Wire.NetId);
              NewWire.ChildrenID = new List<string>();
              int MaxwireIndex = 0;
              MainWindow _p = System.Windows.Application.Current.MainWindow as MainWindow;
              // The shared wire counter on the main window is read and advanced, and the ID uses
              // the old value plus one: a counter of 7 yields "Wire8" and leaves the counter at 8.
              MaxwireIndex = _p.wireIndex;
              _p.wireIndex = _p.wireIndex + 1;

              NewWire.ID = "Wire" + (MaxwireIndex + 1);
              if (!Wire.ChildrenID.Contains(NewWire.ID))
              {
                Wire.ChildrenID.Add(NewWire.ID);
              }
              NewWire.NetId = Wire.NetId;

              // The resistor's link moves from the old wire to the new segment, and the new
              // segment lists both the resistor and the old wire as children.
              resistor.ChildrenID.Remove(Wire.ID);
              resistor.ChildrenID.Add(NewWire.ID);

              if (!NewWire.ChildrenID.Contains(resistor.ID))  NewWire.ChildrenID.Add(resistor.ID);
              NewWire.ChildrenID.Add(Wire.ID);
              // Removes the resistor from the old wire's children as soon as a child not
              // containing the resistor ID is seen; with the new segment's ID just added, such a
              // child exists whenever that ID does not contain the resistor ID.
              for (int j = 0; j < Wire.ChildrenID.Count; j++)
              {
                if (!Wire.ChildrenID[j].Contains(resistor.ID))
                {
                  Wire.ChildrenID.Remove(resistor.ID);
                }
              }

              //create this extra wire
              if (Wire.cursortype == Cursors.SizeWE)
              {
                // An endpoint counts as on a terminal when it lies strictly within the terminal
                // rectangle's rendered width and height of the old terminal point in each
                // direction. The four tests are separate ifs, so a later match overwrites the new
                // segment's points from an earlier one.
                if ((Wire.FPoint.X < resistor.OutputTerminalCoord.X + resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.X > resistor.OutputTerminalCoord.X - resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.Y < resistor.OutputTerminalCoord.Y + resistor.OutputTerminalRect.ActualHeight) &&
                    (Wire.FPoint.Y > resistor.OutputTerminalCoord.Y - resistor.OutputTerminalRect.ActualHeight))
                {
                  // For SizeWE the old wire end keeps its X and takes the new terminal Y, and the
                  // new segment runs level at y1 to the new output X. Example: end (249, 40), new
                  // output (269, 60) gives old end (249, 60) and segment (249, 60) to (269, 60).
                  Wire.FPoint = new System.Windows.Point(Wire.FPoint.X, y1);
                  NewWire.FPoint = Wire.FPoint;
                  NewWire.SPoint = new Point(x0, y1);
                }
                if ((Wire.SPoint.X < resistor.OutputTerminalCoord.X + resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.X > resistor.OutputTerminalCoord.X - resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.Y < resistor.OutputTerminalCoord.Y + resistor.OutputTerminalRect.ActualHeight) &&
                    (Wire.SPoint.Y > resistor.OutputTerminalCoord.Y - resistor.OutputTerminalRect.ActualHeight))
                {
                  Wire.SPoint = new Point(Wire.SPoint.X, y1);
                  NewWire.FPoint = Wire.SPoint;
                  NewWire.SPoint = new Point(x0, y1);
                }
               
                // Same handling for the input terminal, using x1 and y0.
                if ((Wire.FPoint.X < resistor.InputTerminalCoord.X + resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.X > resistor.InputTerminalCoord.X - resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.Y < resistor.InputTerminalCoord.Y + resistor.InputTerminalRect.ActualHeight) &&
                    (Wire.FPoint.Y > resistor.InputTerminalCoord.Y - resistor.InputTerminalRect.ActualHeight))
                {
                  Wire.FPoint = new System.Windows.Point(Wire.FPoint.X, y0);
                  NewWire.FPoint = Wire.FPoint;
                  NewWire.SPoint = new Point(x1, y0);
                }
                if ((Wire.SPoint.X < resistor.InputTerminalCoord.X + resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.X > resistor.InputTerminalCoord.X - resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.Y < resistor.InputTerminalCoord.Y + resistor.InputTerminalRect.ActualHeight) &&
                    (Wire.SPoint.Y > resistor.InputTerminalCoord.Y - resistor.InputTerminalRect.ActualHeight))
                {
                  Wire.SPoint = new Point(Wire.SPoint.X, y0);
                  NewWire.FPoint = Wire.SPoint;
                  NewWire.SPoint = new Point(x1, y0);
                }
              }
              // SizeNS wires are adjusted on the other axis: the old end keeps its Y and takes the
              // new terminal X.
              if (Wire.cursortype == Cursors.SizeNS)
              {
                if ((Wire.FPoint.X < resistor.OutputTerminalCoord.X + resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.X > resistor.OutputTerminalCoord.X - resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.Y < resistor.OutputTerminalCoord.Y + resistor.OutputTerminalRect.ActualHeight) &&
                    (Wire.FPoint.Y > resistor.OutputTerminalCoord.Y - resistor.OutputTerminalRect.ActualHeight))
                {
                  // The new segment then runs at x0 from the old end's Y to the terminal's new Y.
                  // Example: end (249, 40), new output (269, 60) gives old end (269, 40) and
                  // segment (269, 40) to (269, 60).
                  Wire.FPoint = new System.Windows.Point(x0, Wire.FPoint.Y);
                  NewWire.FPoint = Wire.FPoint;
                  NewWire.SPoint = new Point(x0, y1);
                }
                if ((Wire.SPoint.X < resistor.OutputTerminalCoord.X + resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.X > resistor.OutputTerminalCoord.X - resistor.OutputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.Y < resistor.OutputTerminalCoord.Y + resistor.OutputTerminalRect.ActualHeight) &&
                    (Wire.SPoint.Y > resistor.OutputTerminalCoord.Y - resistor.OutputTerminalRect.ActualHeight))
                {
                  Wire.SPoint = new System.Windows.Point(x0, Wire.SPoint.Y);
                  NewWire.FPoint = Wire.SPoint;
                  NewWire.SPoint = new Point(x0, y1);
                }
                if ((Wire.FPoint.X < resistor.InputTerminalCoord.X + resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.X > resistor.InputTerminalCoord.X - resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.FPoint.Y < resistor.InputTerminalCoord.Y + resistor.InputTerminalRect.ActualHeight) &&
                    (Wire.FPoint.Y > resistor.InputTerminalCoord.Y - resistor.InputTerminalRect.ActualHeight))
                {
                  Wire.FPoint = new System.Windows.Point(x1, Wire.FPoint.Y);
                  NewWire.FPoint = Wire.FPoint;
                  NewWire.SPoint = new Point(x1, y0);
                }
                if ((Wire.SPoint.X < resistor.InputTerminalCoord.X + resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.X > resistor.InputTerminalCoord.X - resistor.InputTerminalRect.ActualWidth) &&
                    (Wire.SPoint.Y < resistor.InputTerminalCoord.Y + resistor.InputTerminalRect.ActualHeight) &&
                    (Wire.SPoint.Y > resistor.InputTerminalCoord.Y - resistor.InputTerminalRect.ActualHeight))
                {
                  Wire.SPoint = new System.Windows.Point(x1, Wire.SPoint.Y);
                  NewWire.FPoint = Wire.SPoint;
                  NewWire.SPoint = new Point(x1, y0);
                }
              }
              // Both wires are redrawn after their endpoints are final.
              NewWire.DrawWire();
              Wire.DrawWire();

              // The new segment is registered in the net's wire objects and wire IDs only if not
              // already present, and then added to the canvas.
              if (!NetConnect.WireSeries.Contains(NewWire)) NetConnect.WireSeries.Add(NewWire);
              if (!NetConnect.WireSeriesID.Contains(NewWire.ID)) NetConnect.WireSeriesID.Add(NewWire.ID);
              
              if (NewWire.ID != null) {
                if (!designCanvas.Children.Contains(NewWire)) designCanvas.Children.Add(NewWire);
              }
            }
          }
        }
      }

      // Terminal coordinates are overwritten only now, so every endpoint comparison above saw the
      // pre-move values; the next call measures its offsets from these.
      resistor.OutputTerminalCoord = new Point(x0, y1);
      resistor.InputTerminalCoord = new Point(x1, y0);
    }

    /// <summary>
    /// Linear scan of canvas children whose Name contains "NetConnection" for the first one whose
    /// ID equals netID.
    /// </summary>
    NetConnection FindNet(string netID, DesignCanvas designCanvas)
    {
      NetConnection NetConnect = new NetConnection();
      foreach (FrameworkElement item in designCanvas.Children)
      {
        if (item.Name.Contains("NetConnection"))
        {
          NetConnect = item as NetConnection;
          if (NetConnect.ID == netID)
            return NetConnect;
        }
      }
      // With no match this returns the last NetConnection seen, or a new empty NetConnection if
      // the canvas has none.
      return NetConnect;
    }

    /// <summary>
    /// Moves a two-child wire whose other end meets a neighbouring wire, dragging the shared corner
    /// along so both stay joined.
    /// </summary>
    void MoveWireAfterResistorDrag_NoDirectConnection(DesignCanvas designCanvas, WireControl Wire, Resistor resistor, double xoffset_input, double xoffset_output, double yoffset)
    {
      //move wires connected to two-way wires
      WireControl LeftWire = new WireControl();
      // Runs once per child ID containing "Wire"; each pass then handles every canvas wire listed
      // in this wire's children as the neighbour.
      for (int j = 0; j < Wire.ChildrenID.Count; j++)
      {
        if (Wire.ChildrenID[j].Contains("Wire"))
        {
          WireControl ResistorWire;
          foreach (FrameworkElement item in designCanvas.Children)
          {
            if (item.Name.Contains("Wire"))
            {
              ResistorWire = item as WireControl;
              if (Wire.ChildrenID.Contains(ResistorWire.ID))
              {
                LeftWire = ResistorWire;
                // For SizeNS the terminal end moves by the full offset, while the shared corner
                // takes the neighbour's far-end X and moves only by yoffset; the neighbour's near
                // end is set to that same point.
                if (Wire.cursortype == Cursors.SizeNS)
                {
                  if (Wire.FPoint == resistor.InputTerminalCoord)
                  {
                    Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input,
                                            Wire.FPoint.Y + yoffset);
                    if (Wire.SPoint == LeftWire.FPoint)
                    {
                      // Example: yoffset 20, shared corner (200, 40), neighbour far end (210, 90)
                      // gives corner (210, 60) for both wires, leaving the neighbour's far end
                      // fixed.
                      Wire.SPoint = new Point(LeftWire.SPoint.X, Wire.SPoint.Y + yoffset);
                      LeftWire.FPoint = Wire.SPoint;
                    }
                    else if (Wire.SPoint == LeftWire.SPoint)
                    {
                      Wire.SPoint = new Point(LeftWire.FPoint.X, Wire.SPoint.Y + yoffset);
                      LeftWire.SPoint = Wire.SPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  if (Wire.SPoint == resistor.InputTerminalCoord)
                  {
                    Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input,
                                            Wire.SPoint.Y + yoffset);
                    if (Wire.FPoint == LeftWire.FPoint)
                    {
                      Wire.FPoint = new Point(LeftWire.SPoint.X, Wire.FPoint.Y + yoffset);
                      LeftWire.FPoint = Wire.FPoint;
                    }
                    else if (Wire.FPoint == LeftWire.SPoint)
                    {
                      Wire.FPoint = new Point(LeftWire.FPoint.X, Wire.FPoint.Y + yoffset);
                      LeftWire.SPoint = Wire.FPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  // Output-terminal counterpart of the input cases above, shifting by
                  // xoffset_output.
                  if (Wire.FPoint == resistor.OutputTerminalCoord)
                  {
                    //moving the 1st point to the new position
                    Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output,
                                            Wire.FPoint.Y + yoffset);
                    if (Wire.SPoint == LeftWire.FPoint)
                    {
                      Wire.SPoint = new Point(LeftWire.SPoint.X, Wire.SPoint.Y + yoffset);
                      LeftWire.FPoint = Wire.SPoint;
                    }
                    else if (Wire.SPoint == LeftWire.SPoint)
                    {
                      Wire.SPoint = new Point(LeftWire.FPoint.X, Wire.SPoint.Y + yoffset);
                      LeftWire.SPoint = Wire.SPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  if (Wire.SPoint == resistor.OutputTerminalCoord)
                  {
                    Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output,
                                            Wire.SPoint.Y + yoffset);
                    if (Wire.FPoint == LeftWire.FPoint)
                    {
                      Wire.FPoint = new Point(LeftWire.SPoint.X, Wire.FPoint.Y + yoffset);
                      LeftWire.FPoint = Wire.FPoint;
                    }
                    else if (Wire.FPoint == LeftWire.SPoint)
                    {
                      Wire.FPoint = new Point(LeftWire.FPoint.X, Wire.FPoint.Y + yoffset);
                      LeftWire.SPoint = Wire.FPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  else
                  {
                  }
                }
                else if (Wire.cursortype == Cursors.SizeWE)
                {
                  // For SizeWE the shared corner moves by the x offset and takes the neighbour's
                  // far-end Y, so the neighbour keeps its far end and follows the corner.
                  if (Wire.FPoint == resistor.InputTerminalCoord)
                  {
                    Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input,
                                            Wire.FPoint.Y + yoffset);
                    if (Wire.SPoint == LeftWire.FPoint)
                    {
                      // Example: xoffset_input 10, shared corner (200, 40), neighbour far end
                      // (260, 80) gives corner (210, 80) for both wires.
                      Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, LeftWire.SPoint.Y);
                      LeftWire.FPoint = Wire.SPoint;
                    }
                    else if (Wire.SPoint == LeftWire.SPoint)
                    {
                      Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input, LeftWire.FPoint.Y);
                      LeftWire.SPoint = Wire.SPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  else if (Wire.SPoint == resistor.InputTerminalCoord)
                  {
                    Wire.SPoint = new Point(Wire.SPoint.X + xoffset_input,
                                            Wire.SPoint.Y + yoffset);
                    if (Wire.FPoint == LeftWire.FPoint)
                    {
                      Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, LeftWire.SPoint.Y);
                      LeftWire.FPoint = Wire.FPoint;
                    }
                    else if (Wire.FPoint == LeftWire.SPoint)
                    {
                      Wire.FPoint = new Point(Wire.FPoint.X + xoffset_input, LeftWire.FPoint.Y);
                      LeftWire.SPoint = Wire.FPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  // Output-terminal case, tested independently of the input pair above and
                  // shifting by xoffset_output.
                  if (Wire.FPoint == resistor.OutputTerminalCoord)
                  {
                    //moving the 1st point to the new position
                    Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output,
                                            Wire.FPoint.Y + yoffset);
                    if (Wire.SPoint == LeftWire.FPoint)
                    {
                      Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, LeftWire.SPoint.Y);
                      LeftWire.FPoint = Wire.SPoint;
                    }
                    else if (Wire.SPoint == LeftWire.SPoint)
                    {
                      Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output, LeftWire.FPoint.Y);
                      LeftWire.SPoint = Wire.SPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  else if (Wire.SPoint == resistor.OutputTerminalCoord)
                  {
                    Wire.SPoint = new Point(Wire.SPoint.X + xoffset_output,
                                            Wire.SPoint.Y + yoffset);
                    if (Wire.FPoint == LeftWire.FPoint)
                    {
                      Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, LeftWire.SPoint.Y);
                      LeftWire.FPoint = Wire.FPoint;
                    }
                    else if (Wire.FPoint == LeftWire.SPoint)
                    {
                      Wire.FPoint = new Point(Wire.FPoint.X + xoffset_output, LeftWire.FPoint.Y);
                      LeftWire.SPoint = Wire.FPoint;
                    }
                    Wire.DrawWire();
                    LeftWire.DrawWire();
                  }
                  else
                  {
                  }
                }
              }
            }
          }
        }
      }
    }
    // END FUNCTION

  }
}
