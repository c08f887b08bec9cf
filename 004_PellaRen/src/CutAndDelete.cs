/*
 * Performs and reverses one delete on a circuit diagram canvas while keeping the nets' part and
 * wire lists consistent. Delete first drops each deleted part or wire from the nets it names. It
 * then removes the elements from the canvas, trims surviving neighbours' child lists and detaches
 * terminals that no longer touch a remaining wire, and may finally move one net's members onto a
 * freshly numbered net. UndoDelete re-adds the elements and their memberships, rebuilds neighbour
 * links and terminal nets from the deleted wires, and moves those members back before removing the
 * fresh net. Both passes share the four constructor lists and the createdNet field, so an Undo
 * depends on the Delete that ran before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace PellaRen
{
    /// <summary>
    /// Holds everything one delete needs to run and to be reversed. The lists are kept as the same
    /// objects the caller passed in, so changes the caller makes to them later show up in Execute
    /// and Undo.
    /// </summary>
    class CutAndDelete : IDiagramCommand
    {
        /// <summary>
        /// Canvas that every net lookup, removal and re-add in Delete and UndoDelete works against;
        /// the constructor rejects null for it.
        /// </summary>
        private DesignCanvas gg;
        public DesignCanvas designCanvas
        {
            get { return gg; }
            set { gg = value; }
        }
        /// <summary>
        /// Elements deleted outright: they leave the canvas and their IDs leave their nets.
        /// UndoDelete restores them and their memberships, but does not search this list when
        /// rebuilding neighbours' child links.
        /// </summary>
        private List<System.Windows.UIElement> gh;
        public List<System.Windows.UIElement> cleanDeleteList
        {
            get { return gh; }
            set { gh = value; }
        }
        /// <summary>
        /// Deleted like the clean list, but it is also the only list UndoDelete scans for wires and
        /// parts whose ChildrenID names a surviving neighbour. Links are therefore restored only
        /// through elements placed here.
        /// </summary>
        private List<System.Windows.UIElement> gi;
        public List<System.Windows.UIElement> deleteConnectedList
        {//this is where we store the "dependent" on delete stuff, eg. wire/net associated with net,cap,etc.
            get { return gi; }
            set { gi = value; }
        }
        /// <summary>
        /// Surviving elements. Delete trims their ChildrenID lists and may clear terminal net IDs
        /// on the parts among them; UndoDelete rebuilds both from deleteConnectedList.
        /// </summary>
        private List<System.Windows.UIElement> gj;
        public List<System.Windows.UIElement> childrenToUpdateList
        {//this is stuff that needs cut to update so we dont delete caps that are still connected tot he nets, this includes the "reverse" of the dependents... eg. wire and net associated with the net itself
            get { return gj; }
            set { gj = value; }
        }
        /// <summary>
        /// Mixed list holding one net plus wires and parts. The first element whose ToString text
        /// contains "NetConnection" is the source net, and listed members pointing at it are moved
        /// to a new net. A null or empty list skips that stage in both directions.
        /// </summary>
        private List<System.Windows.UIElement> gk;
        public List<System.Windows.UIElement> netToUpdateList
        {
            get { return gk; }
            set { gk = value; }
        }
        private string[] gl;
        public string[] strArray
        {
            get { return gl; }
            set { gl = value; }
        }
        private DesignCanvas gm;
        public DesignCanvas draftCanvas
        {
            get { return gm; }
            set { gm = value; }
        }
        /// <summary>
        /// Backing value for deleteGrouping, which Grouping exposes.
        /// </summary>
        private int gn;
        /// <summary>
        /// Net that the most recent Delete added to the canvas, or null when that Delete added
        /// none. UndoDelete reads it to find the net to empty and remove, and Delete clears it at
        /// the start of its net stage, so each Execute or Redo replaces it.
        /// </summary>
        private NetConnection createdNet;
        public int deleteGrouping
        {//this is the grouping number, this is index that indicates which command go together
            get { return gn; }
            set { gn = value; }
        }
        /// <summary>
        /// Only the canvas is checked. Any list may be null, except that Delete and UndoDelete
        /// iterate the union of cleanDelete and deleteConnected, so those two may not both be null.
        /// groupingNumber is stored as given and only read back through Grouping.
        /// </summary>
        public CutAndDelete(DesignCanvas canvas, List<System.Windows.UIElement> cleanDelete, List<System.Windows.UIElement> deleteConnected, List<System.Windows.UIElement> childrenToUpdate, List<System.Windows.UIElement> netToUpdate,int groupingNumber)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");

            // These assignments keep references, not copies; List is a reference type, so both
            // sides share the same list objects.
            cleanDeleteList = cleanDelete;
            deleteConnectedList = deleteConnected;
            childrenToUpdateList = childrenToUpdate;
            netToUpdateList = netToUpdate;
            designCanvas = canvas;
            draftCanvas = new DesignCanvas();
            deleteGrouping = groupingNumber;
        }

        /// <summary>
        /// Runs all four stages of Delete against the stored canvas. Redo calls this too, so every
        /// redo repeats the whole delete, including taking a new net number.
        /// </summary>
        public void Execute()
        {
             Delete(designCanvas);
        }
        /// <summary>
        /// Reverses the latest Delete. It relies on createdNet and on the net IDs Delete left set
        /// on the deleted parts, so it is meant to follow an Execute or Redo.
        /// </summary>
        public void Undo()
        {
            UndoDelete(designCanvas);
        }
        /// <summary>
        /// Example: Execute advances the counter from 7 to 8 and adds NetConnection8. Undo removes
        /// that net but leaves the counter at 8, so Redo then builds NetConnection9 rather than
        /// reusing the earlier ID.
        /// </summary>
        public void Redo()
        {
            Execute();
        }
        /// <summary>
        /// Fixed label for the command; the setter discards any value.
        /// </summary>
        public string Title
        {
            get { return "Delete"; }
            set { }
        }
        /// <summary>
        /// The setter discards its value, so the grouping number can only be changed through
        /// deleteGrouping.
        /// </summary>
        public int Grouping
        {
            get { return deleteGrouping; }
            set { }
        }
        /// <summary>
        /// Works in four stages whose order matters. First, the deleted elements' net memberships
        /// are dropped while their IDs are collected. Then the elements leave the canvas. Next,
        /// survivors are trimmed with the collected IDs. Finally a net may be split off. Deleted
        /// elements keep their own net IDs throughout, which is what lets UndoDelete rejoin them to
        /// the same nets.
        /// </summary>
        void Delete(DesignCanvas designCanvas)
        {
            // IDs of every recognised deleted element, as strings; stage three subtracts them from
            // each survivor's ChildrenID.
            List<string> listForReference = new List<string>();
            List<System.Windows.UIElement> deleteList = new List<System.Windows.UIElement>();
            // With only cleanDeleteList set, deleteList is that same list object. With both set,
            // Concat builds a new list with clean elements first and connected ones after. With
            // cleanDeleteList null the connected list is used as is, and if it is null too the
            // foreach below throws.
            if (cleanDeleteList != null)
            {
                deleteList = cleanDeleteList;
                if (deleteConnectedList != null)
                {
                    deleteList = cleanDeleteList.Concat(deleteConnectedList).ToList();
                }               
            }
            else
            {
                deleteList = deleteConnectedList;
            }
            #region get id of towhich we wnat to kill      //here we create a reference list of stuff we want to delete to fix caps/dual/wires
            // Elements are told apart by substring tests on their ToString text, tried in a fixed
            // order. A text containing two of the words, say both "Load" and "LDO", goes to the
            // earlier branch, and a text matching none adds no ID here but is still removed from
            // the canvas in the next stage.
            foreach (System.Windows.UIElement part in deleteList)
            { //remove from design canvas
                NetConnection foundNetConnection = new NetConnection();
                if (part.ToString().Contains("Capacitor"))
                {
                    Capacitor item = part as Capacitor;
                    // Each non-null terminal net loses this part's ID, while InputNetID and
                    // OutputNetID stay set on the part. The lookup result is used without a null
                    // check, so every non-null net ID must resolve to a net on the canvas.
                    listForReference.Add(item.ID.ToString());
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Dual"))
                {
                    // A Dual is dropped from up to three nets. List.Remove takes out one
                    // occurrence per call, and UndoDelete adds the ID once per terminal, so one
                    // Remove per terminal keeps the counts balanced even when two terminals share
                    // a net.
                    Dual item = part as Dual;
                    listForReference.Add(item.ID.ToString());
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID1 != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID1);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID2 != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID2);
                        if (foundNetConnection.PartIDList.Contains(item.ID))
                            foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("LDO"))
                {
                    // LDO, Resistor and Single follow the same two-terminal pattern as Capacitor.
                    LDO item = part as LDO;
                    listForReference.Add(item.ID.ToString());
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Load"))
                {
                    // Load and Power carry a single NetID, so at most one net loses the ID.
                    Load item = part as Load;
                    listForReference.Add(item.ID.ToString());
                    if (item.NetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Power"))
                {
                    // Power mirrors Load: one net, one Remove.
                    Power item = part as Power;
                    listForReference.Add(item.ID.ToString());
                    if (item.NetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Resistor"))
                {
                    Resistor item = part as Resistor;
                    listForReference.Add(item.ID.ToString());
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Single"))
                {
                    Single item = part as Single;
                    listForReference.Add(item.ID.ToString());
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Remove(item.ID);
                    }
                }
                else if (part.ToString().Contains("Wire"))
                {
                    // Wires are recorded for the child cleanup and taken off their net's wire
                    // lists.
                    WireControl item = part as WireControl;
                    listForReference.Add(item.ID.ToString());
                    if (item.NetId != null)
                    {
                        // Both the wire object and its ID are taken off the net, but NetId stays,
                        // and UndoDelete uses it to put the wire back on the same net.
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetId);
                        foundNetConnection.WireSeries.Remove(item);
                        foundNetConnection.WireSeriesID.Remove(item.ID);
                    }
                }
            }
            #endregion
            #region delete
            // Canvas removal starts only after the loop above has handled every deleted element,
            // so all of its net lookups ran with the deleted elements still on the canvas. The
            // Contains guard makes removing an element that is already gone a no-op.
            if (cleanDeleteList != null)
            {
                foreach (System.Windows.UIElement part in cleanDeleteList)
                {
                    System.Windows.UIElement deletePart = part;
                    if (designCanvas.Children.Contains(deletePart))
                    {
                        designCanvas.Children.Remove(deletePart);
                    }
                }
            }
            // Same removal for the dependents. An element listed in both lists is removed once and
            // then passed over by the Contains check.
            if (deleteConnectedList != null)
            {
                foreach (System.Windows.UIElement part in deleteConnectedList)
                {
                    System.Windows.UIElement deletePart = part;
                    if (designCanvas.Children.Contains(deletePart))
                    {
                        designCanvas.Children.Remove(deletePart);
                    }
                }
            }
            #endregion
            #region updating children
            // Stage three: each survivor loses from ChildrenID every ID collected above. Except
            // yields distinct elements, so duplicate IDs already in ChildrenID also collapse to
            // one.
            if (childrenToUpdateList != null)
            {
                foreach (System.Windows.UIElement part in childrenToUpdateList)
                {
                    System.Windows.UIElement updateItem = part;
                    // Endpoints of the survivor's remaining child wires, rebuilt from scratch for
                    // each survivor so that one survivor's wires never count for another.
                    List<System.Windows.Point> foundPointList = new List<System.Windows.Point>();
                    if (updateItem.ToString().Contains("Capacitor"))
                    {
                        Capacitor item = updateItem as Capacitor;
                        List<string> netIDList = new List<string>();
                        // Example: ChildrenID [W1, W2, W3] with W2 deleted becomes [W1, W3], and
                        // the loop then collects the FPoint and SPoint of W1 and W3, four points
                        // in all.
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        foreach (string ID in item.ChildrenID)
                        {
                            string currentID = ID;
                            // Each remaining child ID is looked up as a wire and used without a
                            // null check, so a part's ChildrenID must hold only IDs of wires still
                            // on the canvas after the removal stage.
                            WireControl wireControl = designCanvas.findWireControlByID(currentID);
                            netIDList.Add(wireControl.NetId);
                            foundPointList.Add(wireControl.FPoint);
                            foundPointList.Add(wireControl.SPoint);
                        }
                        // A terminal counts as still connected only if its coordinate equals an
                        // endpoint of one of the wires that remain. Each terminal is tested on its
                        // own, so a part that lost the wires on both terminals leaves both nets.
                        if (!foundPointList.Contains(item.InputTerminalCoord) && item.InputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.InputNetID = null;
                        }
                        // Example: input terminal at (100, 40), output at (140, 40), remaining
                        // endpoints (100, 40) and (100, 90). The input keeps its net, while the
                        // output is taken off its net and OutputNetID becomes null. Point equality
                        // compares X and Y exactly, so an endpoint off by a fraction counts as
                        // unconnected.
                        if (!foundPointList.Contains(item.OutputTerminalCoord) && item.OutputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID = null;
                        }

                    }
                    else if (updateItem.ToString().Contains("Dual"))
                    {
                        // A Dual gets the same endpoint test on all three terminals, each checked
                        // on its own, so any of them can be cleared independently.
                        Dual item = updateItem as Dual;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        foreach (string ID in item.ChildrenID)
                        {
                            string currentID = ID;
                            WireControl wireControl = designCanvas.findWireControlByID(currentID);
                            netIDList.Add(wireControl.NetId);
                            foundPointList.Add(wireControl.FPoint);
                            foundPointList.Add(wireControl.SPoint);
                        }
                        if (!foundPointList.Contains(item.InputTerminalCoord) && item.InputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.InputNetID = null;
                        }
                        if (!foundPointList.Contains(item.OutputTerminalCoord1) && item.OutputNetID1 != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID1);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID1 = null;
                        }
                        if (!foundPointList.Contains(item.OutputTerminalCoord2) && item.OutputNetID2 != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID2);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID2 = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("LDO"))
                    {
                        // LDO uses the two-terminal endpoint test exactly as Capacitor does.
                        LDO item = updateItem as LDO;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        foreach (string ID in item.ChildrenID)
                        {
                            string currentID = ID;
                            WireControl wireControl = designCanvas.findWireControlByID(currentID);
                            netIDList.Add(wireControl.NetId);
                            foundPointList.Add(wireControl.FPoint);
                            foundPointList.Add(wireControl.SPoint);
                        }
                        if (!foundPointList.Contains(item.InputTerminalCoord) && item.InputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.InputNetID = null;
                        }
                        if (!foundPointList.Contains(item.OutputTerminalCoord) && item.OutputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("Load"))
                    {
                        // Load and Power skip the endpoint test. With a single net ID, the part
                        // leaves its net only when no child wire remains at all.
                        Load item = updateItem as Load;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        // Example: ChildrenID [W4] with W4 deleted becomes empty, so the Load is
                        // taken off its net and NetID is cleared. With [W4, W5] and only W4
                        // deleted, it stays on its net.
                        if (item.ChildrenID.Count == 0&& item.NetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.NetID = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("Power"))
                    {
                        // Same rule as Load: the net is dropped only once the last child wire is
                        // gone.
                        Power item = updateItem as Power;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        if (item.ChildrenID.Count == 0 && item.NetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.NetID = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("Resistor"))
                    {
                        // Resistor and Single below repeat the two-terminal endpoint test.
                        Resistor item = updateItem as Resistor;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        foreach (string ID in item.ChildrenID)
                        {
                            string currentID = ID;
                            WireControl wireControl = designCanvas.findWireControlByID(currentID);
                            netIDList.Add(wireControl.NetId);
                            foundPointList.Add(wireControl.FPoint);
                            foundPointList.Add(wireControl.SPoint);
                        }
                        if (!foundPointList.Contains(item.InputTerminalCoord) && item.InputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.InputNetID = null;
                        }
                        if (!foundPointList.Contains(item.OutputTerminalCoord) && item.OutputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("Single"))
                    {
                        Single item = updateItem as Single;
                        List<string> netIDList = new List<string>();
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                        foreach (string ID in item.ChildrenID)
                        {
                            string currentID = ID;
                            WireControl wireControl = designCanvas.findWireControlByID(currentID);
                            netIDList.Add(wireControl.NetId);
                            foundPointList.Add(wireControl.FPoint);
                            foundPointList.Add(wireControl.SPoint);
                        }
                        if (!foundPointList.Contains(item.InputTerminalCoord) && item.InputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.InputNetID = null;
                        }
                        if (!foundPointList.Contains(item.OutputTerminalCoord) && item.OutputNetID != null)
                        {
                            NetConnection foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                            foundNetConnection.PartIDList.Remove(item.ID);
                            item.OutputNetID = null;
                        }
                    }
                    else if (updateItem.ToString().Contains("Wire"))
                    {
                        // A surviving wire only has its ChildrenID trimmed; its NetId and its
                        // place in its net's wire lists are left as they are.
                        WireControl item = updateItem as WireControl;
                        item.ChildrenID = item.ChildrenID.Except(listForReference).ToList();
                    }
                }
            }
            #endregion
            #region not very necessary
            // where we change id here.
            createdNet = null;
            // Net split stage, run only for a non-empty list. createdNet was cleared just above,
            // so a run that adds no net leaves UndoDelete nothing to remove.
            if (netToUpdateList != null)
            {
                if (netToUpdateList.Count > 0)
                {
                    NetConnection foundNet = new NetConnection();
                    // The net counter lives on the application's main window, outside this
                    // command, and is advanced before the new ID is built. Example: netIndex 7
                    // becomes 8 and the new ID is NetConnection8. The advance happens even when no
                    // source net is found below.
                    MainWindow win = (MainWindow)System.Windows.Application.Current.MainWindow;

                    win.netIndex++;
                    string newNetID = "NetConnection" + win.netIndex.ToString();
                    // The fresh net starts with empty part and wire lists and is bound to the same
                    // canvas. It is not placed on the canvas until every member has been moved.
                    NetConnection newNet = new NetConnection();
                    newNet.PartIDList = new List<string>();
                    newNet.WireSeries = new List<WireControl>();
                    newNet.WireSeriesID = new List<string>();
                    newNet.canvas = designCanvas;
                    newNet.ID = newNetID;

                    // The first element whose text contains "NetConnection" becomes the source;
                    // any later nets in the list are ignored.
                    foreach (System.Windows.UIElement part in netToUpdateList)
                    {
                        System.Windows.UIElement updateItem = part;
                        if (updateItem.ToString().Contains("NetConnection"))
                        {
                            foundNet = updateItem as NetConnection;
                            break;
                        }
                    }
                    // The move runs only when foundNet has a non-null ID. Otherwise the fresh net
                    // is never added to the canvas, createdNet stays null and UndoDelete skips its
                    // net stage.
                    if (foundNet.ID != null)
                    {
                        foreach (System.Windows.UIElement part in netToUpdateList)
                        {
                            System.Windows.UIElement updateItem = part;
                            // A wire moves only if it currently sits on the source net. It is then
                            // rewritten to the new ID and appended to the new net's object and ID
                            // lists.
                            if (updateItem.ToString().Contains("Wire"))
                            {
                                WireControl item = updateItem as WireControl;
                                if (item.NetId == foundNet.ID)
                                {
                                    item.NetId = newNet.ID;
                                    newNet.WireSeries.Add(item);
                                    newNet.WireSeriesID.Add(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Capacitor"))
                            {
                                // Only the first terminal on the source net moves, because the
                                // else-if stops after Input, so an Output on the same net keeps
                                // the old ID. Afterwards one occurrence of the part's ID is
                                // removed from the source net, whether or not a terminal matched.
                                Capacitor item = updateItem as Capacitor;
                                if (item.InputNetID == foundNet.ID)
                                {
                                    item.InputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID == foundNet.ID)
                                {
                                    item.OutputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Dual"))
                            {
                                // Same first-match rule across three terminals, checked in the
                                // order Input, Output1, Output2.
                                Dual item = updateItem as Dual;
                                if (item.InputNetID == foundNet.ID)
                                {
                                    item.InputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID1 == foundNet.ID)
                                {
                                    item.OutputNetID1 = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID2 == foundNet.ID)
                                {
                                    item.OutputNetID2 = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("LDO"))
                            {
                                // LDO, Resistor and Single use the two-terminal first-match rule
                                // of Capacitor.
                                LDO item = updateItem as LDO;
                                if (item.InputNetID == foundNet.ID)
                                {
                                    item.InputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID == foundNet.ID)
                                {
                                    item.OutputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Load"))
                            {
                                // Load and Power move when their single NetID matches the source
                                // net, and in either case lose one occurrence of their ID from the
                                // source net's part list.
                                Load item = updateItem as Load;
                                if (item.NetID == foundNet.ID)
                                {
                                    item.NetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Power"))
                            {
                                Power item = updateItem as Power;
                                if (item.NetID == foundNet.ID)
                                {
                                    item.NetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Resistor"))
                            {
                                Resistor item = updateItem as Resistor;
                                if (item.InputNetID == foundNet.ID)
                                {
                                    item.InputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID == foundNet.ID)
                                {
                                    item.OutputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                            else if (updateItem.ToString().Contains("Single"))
                            {
                                Single item = updateItem as Single;
                                if (item.InputNetID == foundNet.ID)
                                {
                                    item.InputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                else if (item.OutputNetID == foundNet.ID)
                                {
                                    item.OutputNetID = newNet.ID;
                                    newNet.PartIDList.Add(item.ID);
                                }
                                if (foundNet.PartIDList.Contains(item.ID))
                                {
                                    foundNet.PartIDList.Remove(item.ID);
                                }
                            }
                        }
                        // The new net is put on the canvas only after every member is reassigned.
                        // Undo later finds it through the recorded reference and removes it.
                        designCanvas.Children.Add(newNet);
                        createdNet = newNet;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Reverses Delete in three stages. Deleted elements go back on the canvas with their net
        /// memberships. Surviving neighbours then regain child links and terminal nets from the
        /// deleted wires. Finally, members moved to the fresh net return to the source net, and the
        /// fresh net is removed. Its results rely on the net IDs Delete left on deleted elements
        /// and on createdNet.
        /// </summary>
        void UndoDelete(DesignCanvas designCanvas)
        {
            List<System.Windows.UIElement> deleteList = new List<System.Windows.UIElement>();
            // deleteList is built exactly as in Delete, so the same elements are restored in the
            // same order; both lists null makes the loop below throw here too.
            if (cleanDeleteList != null)
            {
                deleteList = cleanDeleteList;
                if (deleteConnectedList != null)
                {
                    deleteList = cleanDeleteList.Concat(deleteConnectedList).ToList();
                }
            }
            else
            {
                deleteList = deleteConnectedList;
            }
            NetConnection foundNetConnection = new NetConnection();
            //0. add block back in 1st.
            #region delete add the connec block back
            foreach (System.Windows.UIElement part in deleteList)
            {
                System.Windows.UIElement deletePart = part;
                // An element goes back on the canvas only if absent, so a second Undo does not add
                // it twice to Children.
                if (!designCanvas.Children.Contains(deletePart))
                {
                    designCanvas.Children.Add(deletePart);
                }
                // Memberships come from the net IDs the element still carries. Delete took the
                // element off those nets without clearing the IDs, so each deleted part rejoins
                // the nets its terminals still name.
                if (deletePart.ToString().Contains("Capacitor"))
                {
                    Capacitor item = deletePart as Capacitor;
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Dual"))
                {
                    // Adds the ID once per non-null terminal, matching the one Remove per terminal
                    // made in Delete.
                    Dual item = deletePart as Dual;
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID1 != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID1);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID2 != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID2);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("LDO"))
                {
                    LDO item = deletePart as LDO;
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Load"))
                {
                    // Load and Power rejoin the single net named by NetID.
                    Load item = deletePart as Load;
                    if (item.NetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Power"))
                {
                    Power item = deletePart as Power;
                    if (item.NetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Resistor"))
                {
                    Resistor item = deletePart as Resistor;
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Single"))
                {
                    Single item = deletePart as Single;
                    if (item.InputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.InputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                    if (item.OutputNetID != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.OutputNetID);
                        foundNetConnection.PartIDList.Add(item.ID);
                    }
                }
                else if (deletePart.ToString().Contains("Wire"))
                {
                    // The wire returns to both the object list and the ID list of the net named by
                    // its NetId. List.Add appends, so its position in WireSeries may differ from
                    // before the delete.
                    WireControl item = deletePart as WireControl;
                    if (item.NetId != null)
                    {
                        foundNetConnection = designCanvas.findNetConnectionByID(item.NetId);
                        foundNetConnection.WireSeries.Add(item);
                        foundNetConnection.WireSeriesID.Add(item.ID);
                    }
                }
            }
            #endregion
            #region 2.add the child revert
            // Neighbour restore runs only when both lists are present, and it looks only at
            // deleteConnectedList, so wires deleted through cleanDeleteList bring no links back.
            if (childrenToUpdateList != null && deleteConnectedList != null)
            {
                foreach (System.Windows.UIElement part in childrenToUpdateList)
                {
                    System.Windows.UIElement updateItem = part;
                    if (updateItem.ToString().Contains("Capacitor"))
                    {
                        // A deleted wire counts as attached to this survivor when the wire's own
                        // ChildrenID names the survivor; the wire's ID then goes back into the
                        // survivor's ChildrenID.
                        Capacitor item = updateItem as Capacitor;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    // A terminal is assigned only if the wire's net is not already
                                    // on either terminal. With both terminals empty, the
                                    // coordinate test picks Input when the input terminal touches
                                    // a wire endpoint, otherwise Output. With only Output set,
                                    // Input takes the net, and with Input set, Output takes it
                                    // whether or not Output was already set.
                                    if (item1.NetId != item.InputNetID && item1.NetId != item.OutputNetID)
                                    {
                                        // Example: Delete cleared both terminals of a Capacitor
                                        // with its input at (100, 40). A restored wire from (100,
                                        // 40) to (100, 90) on NetConnection3 adds the part to
                                        // NetConnection3's part list, and InputNetID becomes
                                        // NetConnection3.
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        if (item.InputNetID == null)
                                        {
                                            if (item.OutputNetID == null)
                                            {
                                                System.Windows.Point pos1 = item1.FPoint;
                                                System.Windows.Point pos2 = item1.SPoint;
                                                if (item.InputTerminalCoord == pos1 || item.InputTerminalCoord == pos2)
                                                {
                                                    item.InputNetID = item1.NetId;
                                                }
                                                else
                                                {
                                                    item.OutputNetID = item1.NetId;
                                                }
                                            }
                                            else
                                            {
                                                item.InputNetID = item1.NetId;
                                            }
                                        }
                                        else
                                        {
                                            item.OutputNetID = item1.NetId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Dual"))
                    {
                        // A Dual assigns by coordinate alone. The wire's net goes to Input if the
                        // wire touches the input terminal, to Output1 if it touches that one, and
                        // to Output2 otherwise, even when it touches neither.
                        Dual item = updateItem as Dual;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item1.NetId != item.InputNetID && item1.NetId != item.OutputNetID1 && item1.NetId != item.OutputNetID2)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        System.Windows.Point pos1 = item1.FPoint;
                                        System.Windows.Point pos2 = item1.SPoint;
                                        if (item.InputTerminalCoord == pos1 || item.InputTerminalCoord == pos2)
                                        {
                                            item.InputNetID = item1.NetId;
                                        }
                                        else if (item.OutputTerminalCoord1 == pos1 || item.OutputTerminalCoord1 == pos2)
                                        {
                                            item.OutputNetID1 = item1.NetId;
                                        }
                                        else
                                        {
                                            item.OutputNetID2 = item1.NetId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("LDO"))
                    {
                        // LDO follows the Capacitor rule: skip nets already held, then fill Input
                        // or Output as described there.
                        LDO item = updateItem as LDO;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item1.NetId != item.InputNetID && item1.NetId != item.OutputNetID)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        if (item.InputNetID == null)
                                        {
                                            if (item.OutputNetID == null)
                                            {
                                                System.Windows.Point pos1 = item1.FPoint;
                                                System.Windows.Point pos2 = item1.SPoint;
                                                if (item.InputTerminalCoord == pos1 || item.InputTerminalCoord == pos2)
                                                {
                                                    item.InputNetID = item1.NetId;
                                                }
                                                else
                                                {
                                                    item.OutputNetID = item1.NetId;
                                                }
                                            }
                                            else
                                            {
                                                item.InputNetID = item1.NetId;
                                            }
                                        }
                                        else
                                        {
                                            item.OutputNetID = item1.NetId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Load"))
                    {
                        // Load and Power take the wire's net only while they have none. Example: a
                        // Load cleared by Delete regains NetID from the first restored wire that
                        // names it, and later wires only add to ChildrenID.
                        Load item = updateItem as Load;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item.NetID == null)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        item.NetID = item1.NetId;
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Power"))
                    {
                        // Power repeats the Load rule.
                        Power item = updateItem as Power;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item.NetID == null)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        item.NetID = item1.NetId;
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Resistor"))
                    {
                        // Resistor and Single repeat the Capacitor rule for choosing a terminal.
                        Resistor item = updateItem as Resistor;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item1.NetId != item.InputNetID && item1.NetId != item.OutputNetID)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        if (item.InputNetID == null)
                                        {
                                            if (item.OutputNetID == null)
                                            {
                                                System.Windows.Point pos1 = item1.FPoint;
                                                System.Windows.Point pos2 = item1.SPoint;
                                                if (item.InputTerminalCoord == pos1 || item.InputTerminalCoord == pos2)
                                                {
                                                    item.InputNetID = item1.NetId;
                                                }
                                                else
                                                {
                                                    item.OutputNetID = item1.NetId;
                                                }
                                            }
                                            else
                                            {
                                                item.InputNetID = item1.NetId;
                                            }
                                        }
                                        else
                                        {
                                            item.OutputNetID = item1.NetId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Single"))
                    {
                        Single item = updateItem as Single;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                    if (item1.NetId != item.InputNetID && item1.NetId != item.OutputNetID)
                                    {
                                        foundNetConnection = designCanvas.findNetConnectionByID(item1.NetId);
                                        foundNetConnection.PartIDList.Add(item.ID);
                                        if (item.InputNetID == null)
                                        {
                                            if (item.OutputNetID == null)
                                            {
                                                System.Windows.Point pos1 = item1.FPoint;
                                                System.Windows.Point pos2 = item1.SPoint;
                                                if (item.InputTerminalCoord == pos1 || item.InputTerminalCoord == pos2)
                                                {
                                                    item.InputNetID = item1.NetId;
                                                }
                                                else
                                                {
                                                    item.OutputNetID = item1.NetId;
                                                }
                                            }
                                            else
                                            {
                                                item.InputNetID = item1.NetId;
                                            }
                                        }
                                        else
                                        {
                                            item.OutputNetID = item1.NetId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (updateItem.ToString().Contains("Wire"))
                    {
                        // A surviving wire regains the IDs of every deleted element, of any kind,
                        // whose ChildrenID names it. Its NetId and net lists are not touched here.
                        WireControl item = updateItem as WireControl;
                        foreach (System.Windows.UIElement part1 in deleteConnectedList)
                        {
                            System.Windows.UIElement deleteItem1 = part1;
                            // The type checks follow the same order as elsewhere, so each deleted
                            // element is matched by the first word its ToString text contains.
                            if (deleteItem1.ToString().Contains("Capacitor"))
                            {
                                Capacitor item1 = deleteItem1 as Capacitor;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Dual"))
                            {
                                Dual item1 = deleteItem1 as Dual;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("LDO"))
                            {
                                LDO item1 = deleteItem1 as LDO;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Load"))
                            {
                                Load item1 = deleteItem1 as Load;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Power"))
                            {
                                Power item1 = deleteItem1 as Power;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Resistor"))
                            {
                                Resistor item1 = deleteItem1 as Resistor;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Single"))
                            {
                                Single item1 = deleteItem1 as Single;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                            else if (deleteItem1.ToString().Contains("Wire"))
                            {
                                WireControl item1 = deleteItem1 as WireControl;
                                if (item1.ChildrenID.Contains(item.ID.ToString()))
                                {
                                    item.ChildrenID.Add(item1.ID.ToString());
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region 3.revert net id stuff
            if (netToUpdateList != null)
            {
                // The original net is replaced by the lookup below. The fresh net is the one
                // Delete added to the canvas.
                NetConnection foundNet = new NetConnection();
                NetConnection newNet = createdNet;
                // With an empty list, or when Delete added no new net, no net work is done, which
                // mirrors Delete.
                if (netToUpdateList.Count > 0 && createdNet != null)
                {
                    // The source net is found again as the first NetConnection in the list, the
                    // same rule Delete used, so with the list unchanged this is the net Delete
                    // split from.
                    foreach (System.Windows.UIElement part in netToUpdateList)
                    {
                        if (part.ToString().Contains("NetConnection"))
                        {
                            foundNet = part as NetConnection;
                            break;
                        }
                    }
                    foreach (System.Windows.UIElement part in netToUpdateList)
                    {
                        System.Windows.UIElement updateItem = part;
                        if (updateItem.ToString().Contains("Wire"))
                        {
                            // Wires on the fresh net only get the source net's ID back. Delete
                            // never took them off the source net's wire lists, and the fresh net's
                            // own lists are dropped with it.
                            WireControl item = updateItem as WireControl;
                            if (item.NetId == newNet.ID)
                            {
                                item.NetId = foundNet.ID;
                            }
                        }
                        else if (updateItem.ToString().Contains("Capacitor"))
                        {
                            // Parts move back one terminal at a time in the same first-match order
                            // as Delete, and their ID is appended to the source net's part list,
                            // balancing the single Remove Delete made.
                            Capacitor item = updateItem as Capacitor;
                            if (item.InputNetID == newNet.ID)
                            {
                                item.InputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID == newNet.ID)
                            {
                                item.OutputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("Dual"))
                        {
                            Dual item = updateItem as Dual;
                            if (item.InputNetID == newNet.ID)
                            {
                                item.InputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID1 == newNet.ID)
                            {
                                item.OutputNetID1 = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID2 == newNet.ID)
                            {
                                item.OutputNetID2 = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("LDO"))
                        {
                            LDO item = updateItem as LDO;
                            if (item.InputNetID == newNet.ID)
                            {
                                item.InputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID == newNet.ID)
                            {
                                item.OutputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("Load"))
                        {
                            Load item = updateItem as Load;
                            if (item.NetID == newNet.ID)
                            {
                                item.NetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("Power"))
                        {
                            Power item = updateItem as Power;
                            if (item.NetID == newNet.ID)
                            {
                                item.NetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("Resistor"))
                        {
                            Resistor item = updateItem as Resistor;
                            if (item.InputNetID == newNet.ID)
                            {
                                item.InputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID == newNet.ID)
                            {
                                item.OutputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                        else if (updateItem.ToString().Contains("Single"))
                        {
                            Single item = updateItem as Single;
                            if (item.InputNetID == newNet.ID)
                            {
                                item.InputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                            else if (item.OutputNetID == newNet.ID)
                            {
                                item.OutputNetID = foundNet.ID;
                                foundNet.PartIDList.Add(item.ID);
                            }
                        }
                    }
                    // The fresh net leaves the canvas only after every member points back at the
                    // source net. createdNet keeps the reference until the next Delete clears it.
                    designCanvas.Children.Remove(newNet);
                }
            }
            #endregion
        }
    }
}
