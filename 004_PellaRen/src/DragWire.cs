/*
 * Records one wire drag on the design canvas as an undoable command, and reverses or replays it by
 * shifting wire coordinates. Undo and Redo both look up the dragged wire by ID and pick the axis
 * from its cursor type: SizeNS moves along Y and SizeWE along X. SimilarWireList then gathers
 * every wire chained to it through ChildrenID that has the same cursor type, and those wires move
 * whole. Child wires with a different cursor type only have the endpoint lying on the dragged line
 * moved, so the joints stay attached. Execute does nothing, so the command changes the canvas only
 * through Undo and Redo, and wires are looked up on the canvas again at each call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using PellaRen;
using System.Windows.Documents;


namespace PellaRen
{
  /// <summary>
  /// Command for dragging a wire together with its connected wires.
  /// </summary>
  internal class DragWire : IDiagramCommand
  {
    /// <summary>
    /// Canvas that owns the wires; every wire lookup in Undo, Redo and SimilarWireList goes through
    /// it.
    /// </summary>
    private DesignCanvas _designCanvas;
    /// <summary>
    /// A property for getting or setting the designcanvas
    ///</summary>
    public DesignCanvas designCanvas
    {
      get { return _designCanvas; }
      set { _designCanvas = value; }
    }

    /// <summary>
    /// ID of the wire the user grabbed; Undo and Redo start from this wire, and Title is built from
    /// it.
    /// </summary>
    private string _wireID;
    /// <summary>
    /// A property for getting or setting the wireid
    ///</summary>
    public string wireID
    {
      get { return _wireID; }
      set { _wireID = value; }
    }

    /// <summary>
    /// Reference point of the drag; Undo measures the offset to reverse as the distance from this
    /// point to mouselocation.
    /// </summary>
    private Point _fpoint1;
    /// <summary>
    /// A property for getting or setting the fpoint1
    ///</summary>
    public Point fpoint1
    {
      get { return _fpoint1; }
      set { _fpoint1 = value; }
    }

    private Point _fpoint2;
    /// <summary>
    /// A property for getting or setting the fpoint2
    ///</summary>
    public Point fpoint2
    {
      get { return _fpoint2; }
      set { _fpoint2 = value; }
    }

    private Point _spoint1;
    /// <summary>
    /// A property for getting or setting the spoint1
    ///</summary>
    public Point spoint1
    {
      get { return _spoint1; }
      set { _spoint1 = value; }
    }

    private Point _spoint2;
    /// <summary>
    /// A property for getting or setting the spoint2
    ///</summary>
    public Point spoint2
    {
      get { return _spoint2; }
      set { _spoint2 = value; }
    }

    /// <summary>
    /// Point where the drag ended; Undo compares it with fpoint1, while Redo compares it with the
    /// wire's current FPoint.
    /// </summary>
    private Point _mouselocation;
    /// <summary>
    /// A property for getting or setting the mouselocation
    ///</summary>
    public Point mouselocation
    {
      get { return _mouselocation; }
      set { _mouselocation = value; }
    }

    /// <summary>
    /// A constructor for the dragwire command
    ///</summary>
    public DragWire(DesignCanvas canvas, string WireID, Point FPoint1, Point SPoint1, Point FPoint2, Point SPoint2, Point Mouselocation)
    {
      // Only the canvas and the ID are checked, because the Point arguments are structs and cannot
      // be null.
      if (canvas == null)
        throw new ArgumentNullException("canvas");

      if (WireID == null)
        throw new ArgumentNullException("wireID");

      designCanvas = canvas;
      wireID = WireID;
      fpoint1 = FPoint1;
      fpoint2 = FPoint2;
      spoint1 = SPoint1;
      spoint2 = SPoint2;
      mouselocation = Mouselocation;
    }
    /// <summary>
    /// Method to execute when drag exection.
    /// </summary>
    public void Execute()
    {
    }
    /// <summary>
    /// Method to perform when undo execution.
    /// </summary>
    public void Undo()
    {
      // The lookup result is used without a null check, so the wire must still exist on the canvas
      // when Undo runs.
      WireControl tempwire = designCanvas.findWireControlByID(wireID);
      List<string> IDlist=new List<string>();
      List<string> NodeList=new List<string>();
      // SizeNS marks a wire that is dragged up or down, so this branch changes only Y coordinates.
      if (tempwire.cursortype == Cursors.SizeNS)
      {
        double temp;
        // The sign is flipped so the wires move back by the drag distance; for example, fpoint1.Y
        // = 100 and mouselocation.Y = 140 give temp = -40, which moves everything up 40.
        temp = (mouselocation.Y - fpoint1.Y) * -1;
        // IDlist receives the dragged wire plus every connected wire with the same cursor type;
        // these are moved as whole segments below.
        IDlist = SimilarWireList(tempwire, IDlist, designCanvas);
        foreach (string wireid in IDlist)
        {
          WireControl wire = designCanvas.findWireControlByID(wireid);
          foreach (string ID in wire.ChildrenID)
          {
            // Only children whose ID contains "Wire" are treated as wires, and wires already in
            // IDlist are skipped so they are not counted twice.
            if (ID.Contains("Wire") && !IDlist.Contains(ID))
            {
              WireControl tempwire2 = designCanvas.findWireControlByID(ID);
              if (tempwire2.cursortype != tempwire.cursortype)
              {
                // The endpoint that lies on the dragged line is found by comparing it with the
                // dragged wire's FPoint before anything moves. The endpoint is stored as the wire
                // ID plus "FPoint" or "SPoint", and FPoint is checked first.
                if (tempwire2.FPoint.Y == tempwire.FPoint.Y)
                {
                  string tempstr = tempwire2.ID + "FPoint";
                  if (!NodeList.Contains(tempstr)) NodeList.Add(tempstr);
                }
                else if (tempwire2.SPoint.Y == tempwire.FPoint.Y)
                {
                  string tempstr = tempwire2.ID + "SPoint";
                  if (!NodeList.Contains(tempstr)) NodeList.Add(tempstr);
                }
              }
            }
          }
        }
        // Both endpoints of each same-type wire shift by temp, and each wire is redrawn right
        // after it moves.
        foreach (string wireid in IDlist)
        {
          string ID = wireid;
          WireControl wire = designCanvas.findWireControlByID(ID);
          wire.FPoint = new Point(wire.FPoint.X, wire.FPoint.Y + temp);
          wire.SPoint = new Point(wire.SPoint.X, wire.SPoint.Y + temp);
          wire.DrawWire();
        }
        // Perpendicular wires have only the recorded endpoint moved, so they stretch or shrink to
        // stay joined to the moved line.
        foreach (string wireid in NodeList)
        {
          string ID = wireid;
          if (ID.Contains("FPoint"))
          {
            // The endpoint suffix is removed to get back the wire ID recorded above.
            string tempwireid = ID.Replace("FPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.FPoint = new Point(wire.FPoint.X, wire.FPoint.Y + temp);
            wire.DrawWire();
          }

          if (ID.Contains("SPoint"))
          {
            string tempwireid = ID.Replace("SPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.SPoint = new Point(wire.SPoint.X, wire.SPoint.Y + temp);
            wire.DrawWire();
          }
        }
      }
      // The SizeWE branch repeats the SizeNS logic on X. Here NodeList holds the same-type wires
      // and IDlist holds the endpoint tags, which is the reverse of the SizeNS branch.
      if (tempwire.cursortype == Cursors.SizeWE)
      {
        double temp;
        temp = (mouselocation.X - fpoint1.X) * -1;
        // NodeList starts empty, so it ends up holding only the dragged wire's same-type chain.
        NodeList = SimilarWireList(tempwire, NodeList, designCanvas);
        foreach (string wireid in NodeList)
        {
          WireControl wire = designCanvas.findWireControlByID(wireid);
          foreach (string ID in wire.ChildrenID)
          {
            if (ID.Contains("Wire") && !NodeList.Contains(ID))
            {
              WireControl tempwire2 = designCanvas.findWireControlByID(ID);
              if (tempwire2.cursortype != tempwire.cursortype)
              {
                // X positions are compared here because a SizeWE wire is moved left or right.
                if (tempwire2.FPoint.X == tempwire.FPoint.X)
                {
                  string tempstr = tempwire2.ID + "FPoint";
                  if (!IDlist.Contains(tempstr)) IDlist.Add(tempstr);
                }
                else if (tempwire2.SPoint.X == tempwire.FPoint.X)
                {
                  string tempstr = tempwire2.ID + "SPoint";
                  if (!IDlist.Contains(tempstr)) IDlist.Add(tempstr);
                }
              }
            }
          }
        }
        // Whole wires shift horizontally by temp; Y coordinates are left unchanged.
        foreach (string wireid in NodeList)
        {
          string ID = wireid;
          WireControl wire = designCanvas.findWireControlByID(ID);
          wire.FPoint = new Point(wire.FPoint.X+temp,wire.FPoint.Y);
          wire.SPoint = new Point(wire.SPoint.X + temp, wire.SPoint.Y);
          wire.DrawWire();
        }
        // Each tag moves only the named endpoint of a perpendicular wire.
        foreach (string wireid in IDlist)
        {
          string ID = wireid;
          if (ID.Contains("FPoint"))
          {
            string tempwireid = ID.Replace("FPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.FPoint = new Point(wire.FPoint.X + temp, wire.FPoint.Y);
            wire.DrawWire();
          }

          if (ID.Contains("SPoint"))
          {
            string tempwireid = ID.Replace("SPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.SPoint = new Point(wire.SPoint.X + temp, wire.SPoint.Y);
            wire.DrawWire();
          }
        }
      }
    }
    /// <summary>
    /// Method to perform when redo execution.
    /// </summary>
    public void Redo()
    {
      // Redo rebuilds both lists from scratch, so it follows the connections on the canvas as they
      // are now rather than as they were at drag time.
      WireControl tempwire = designCanvas.findWireControlByID(wireID);
      if (tempwire.cursortype == Cursors.SizeNS)
      {
        List<string> IDlist=new List<string>();
        List<string> NodeList=new List<string>();
        double temp;
        // Unlike Undo, the offset is measured from the wire's current position, which puts its
        // FPoint.Y back at the mouse Y. For example, FPoint.Y = 100 and mouselocation.Y = 140 give
        // temp = 40.
        temp = mouselocation.Y - tempwire.FPoint.Y;
        // The same-type chain is collected before any coordinate changes, so the endpoint
        // comparisons below use positions from before the move.
        IDlist = SimilarWireList(tempwire, IDlist, designCanvas);
        foreach (string wireid in IDlist)
        {
          WireControl wire = designCanvas.findWireControlByID(wireid);
          foreach (string ID in wire.ChildrenID)
          {
            // Children outside the chain whose ID contains "Wire" are the candidates for
            // single-endpoint moves.
            if (ID.Contains("Wire") && !IDlist.Contains(ID))
            {
              WireControl tempwire2 = designCanvas.findWireControlByID(ID);
              if (tempwire2.cursortype != tempwire.cursortype)
              {
                if (tempwire2.FPoint.Y == tempwire.FPoint.Y)
                {
                  string tempstr = tempwire2.ID + "FPoint";
                  if (!NodeList.Contains(tempstr)) NodeList.Add(tempstr);
                }
                else if (tempwire2.SPoint.Y == tempwire.FPoint.Y)
                {
                  string tempstr = tempwire2.ID + "SPoint";
                  if (!NodeList.Contains(tempstr)) NodeList.Add(tempstr);
                }
              }
            }
          }
        }
        // Whole same-type wires shift vertically and are redrawn.
        foreach (string wireid in IDlist)
        {
          string ID = wireid;
          WireControl wire = designCanvas.findWireControlByID(ID);
          wire.FPoint = new Point(wire.FPoint.X, wire.FPoint.Y + temp);
          wire.SPoint = new Point(wire.SPoint.X, wire.SPoint.Y + temp);
          wire.DrawWire();
        }
        foreach (string wireid in NodeList)
        {
          string ID = wireid;
          if (ID.Contains("FPoint"))
          {
            string tempwireid = ID.Replace("FPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.FPoint = new Point(wire.FPoint.X, wire.FPoint.Y + temp);
            wire.DrawWire();
          }

          if (ID.Contains("SPoint"))
          {
            string tempwireid = ID.Replace("SPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.SPoint = new Point(wire.SPoint.X, wire.SPoint.Y + temp);
            wire.DrawWire();
          }
        }
      }
      // Horizontal replay: the offset brings the dragged wire's FPoint.X to the mouse X.
      if (tempwire.cursortype == Cursors.SizeWE)
      {
        List<string> IDlist = new List<string>();
        List<string> NodeList = new List<string>();
        double temp;
        temp = mouselocation.X - tempwire.FPoint.X;
        // As in Undo's SizeWE branch, NodeList holds whole wires and IDlist holds endpoint tags.
        NodeList = SimilarWireList(tempwire, NodeList, designCanvas);
        foreach (string wireid in NodeList)
        {
          WireControl wire = designCanvas.findWireControlByID(wireid);
          foreach (string ID in wire.ChildrenID)
          {
            if (ID.Contains("Wire") && !NodeList.Contains(ID))
            {
              WireControl tempwire2 = designCanvas.findWireControlByID(ID);
              if (tempwire2.cursortype != tempwire.cursortype)
              {
                if (tempwire2.FPoint.X == tempwire.FPoint.X)
                {
                  string tempstr = tempwire2.ID + "FPoint";
                  if (!IDlist.Contains(tempstr)) IDlist.Add(tempstr);
                }
                else if (tempwire2.SPoint.X == tempwire.FPoint.X)
                {
                  string tempstr = tempwire2.ID + "SPoint";
                  if (!IDlist.Contains(tempstr)) IDlist.Add(tempstr);
                }
              }
            }
          }
        }
        foreach (string wireid in NodeList)
        {
          string ID = wireid;
          WireControl wire = designCanvas.findWireControlByID(ID);
          wire.FPoint = new Point(wire.FPoint.X + temp, wire.FPoint.Y);
          wire.SPoint = new Point(wire.SPoint.X + temp, wire.SPoint.Y);
          wire.DrawWire();
        }
        foreach (string wireid in IDlist)
        {
          string ID = wireid;
          if (ID.Contains("FPoint"))
          {
            string tempwireid = ID.Replace("FPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.FPoint = new Point(wire.FPoint.X + temp, wire.FPoint.Y);
            wire.DrawWire();
          }

          if (ID.Contains("SPoint"))
          {
            string tempwireid = ID.Replace("SPoint", "").Trim();
            WireControl wire = designCanvas.findWireControlByID(tempwireid);
            wire.SPoint = new Point(wire.SPoint.X + temp, wire.SPoint.Y);
            wire.DrawWire();
          }
        }
      }
    }
    #region IDiagramCommand Members
    /// <summary>
    /// A property for getting or setting the title
    /// </summary>
    public string Title
    {
      // The undo history label is "Drag" followed by the wire ID; the setter ignores assigned
      // values.
      get { return "Drag" + wireID; }
      set { }
    }
    /// <summary>
    /// A property for getting or setting the grouping
    /// </summary>
    public int Grouping
    {
      // Always 0, and assignments are ignored.
      get { return 0; }
      set { }
    }
    #endregion

    /// <summary>
    /// Method to find list of wires with has similar ID.
    /// </summary>
    private List<string> SimilarWireList(WireControl wire, List<string> IDlist, DesignCanvas designCanvas)
    {
      // The list passed in is changed in place and also returned; the Contains check keeps a wire
      // from being added twice.
      if (!IDlist.Contains(wire.ID)) IDlist.Add(wire.ID);
      // Depth-first walk over child IDs; only children whose ID contains "Wire" and that are not
      // yet listed are looked up.
      for(int i=0;i<wire.ChildrenID.Count;i++)
        if (wire.ChildrenID[i].Contains("Wire") && !IDlist.Contains(wire.ChildrenID[i]))
        {
          WireControl wire2 = designCanvas.findWireControlByID(wire.ChildrenID[i]);
          // Only wires with the same cursor type, meaning wires that move on the same axis, join
          // the chain. Wires on the other axis are left for the endpoint handling in Undo and
          // Redo.
          if (wire2.cursortype == wire.cursortype)
          {
            IDlist.Add(wire2.ID);
            // The recursion ends because each wire is added before its children are visited, so
            // loops in ChildrenID do not revisit it.
            IDlist = SimilarWireList(wire2, IDlist, designCanvas);
          }
        }
      // Returns the same list object it received, now holding the start wire and every same-type
      // wire reachable from it.
      return IDlist;
    }
  }
}
