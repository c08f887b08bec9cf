/*
 * Works out, for a part about to be removed from the focused design canvas, which neighbouring
 * wires and parts are kept, deleted or reconnected; redraws the junction nodes where wires meet;
 * and passes a converter's ratings to an external program through an XML file. getDeleteParts
 * follows the ChildrenID links from the part to its wires and along wire chains. When a deleted
 * wire splits a net, it calls getNewNetParts to walk one side of it. Each method looks up the
 * focused DesignCanvas afresh through FindFocusDesignCanvas(designTabs). ConverterCADButtonClick
 * builds a ConverterSpec and saves it through SaveBasicConverterSpecToFile,
 * SerializeBasicConverterSpec and mtdSaveBasicConverterSpecToFile before it starts the process
 * that reads the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Diagnostics;
using System.Data;
using System.Media;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using System.Xml.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Net.Mail;
using System.Windows.Documents.Serialization;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Resources;
using System.Security.AccessControl;

namespace PellaRen
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Sorts the neighbourhood of deletePart into four lists returned in a fixed order: [0]
        /// NewComponents, [1] Deletecomponents, [2] newNetParts, [3] secondNetParts. Connections
        /// come only from ChildrenID string lists, matched against the ID values of canvas
        /// elements, and the canvas itself is not changed here. The part kind is picked by
        /// substring tests on deletePart.ToString(), so when a string contains more than one kind
        /// name, the order of the else-if tests decides which branch runs.
        /// </summary>
        public List<List<UIElement>> getDeleteParts(UIElement deletePart)
        {
            // Every lookup below goes through this canvas. The scanning loops cast each child to
            // FrameworkElement and recognise a wire by a Name containing "Wire".
            DesignCanvas focusCanvas = FindFocusDesignCanvas(designTabs);
            List<UIElement> NewComponents = new List<UIElement>();
            List<UIElement> Deletecomponents = new List<UIElement>();
            List<UIElement> newNetParts = new List<UIElement>();
            List<UIElement> secondNetParts = new List<UIElement>();
            List<WireControl> newNetWires = new List<WireControl>();
            List<WireControl> oldWires = new List<WireControl>();
            // Scratch variable reused by several of the search loops below.
            WireControl tempWire = null;
            // Holds the deleted part's ID. Later checks compare IDs against it so the deleted part
            // is never followed or kept, and its containing "Wire" marks the case where a wire is
            // being deleted.
            string deleteWireString = "";
            // Size of the deleted part's ChildrenID list. It is later compared with the number of
            // wires still left in newNetWires to decide whether the part goes to NewComponents or
            // to Deletecomponents.
            int wirePartCount = 0;
            // Each component branch does the same thing for its own type. It takes the ChildrenID
            // count and the ID, then, for each child ID naming a wire, scans the canvas and adds
            // the first WireControl with that ID to newNetWires. Non-wire children are skipped, so
            // they count in wirePartCount but never reach newNetWires.
            if (deletePart.ToString().Contains("Capacitor"))
            {
                Capacitor tempCapacitor = deletePart as Capacitor;
                wirePartCount = tempCapacitor.ChildrenID.Count;
                deleteWireString = tempCapacitor.ID.ToString();
                foreach (string childrenID in tempCapacitor.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        // Linear scan of the canvas children. The break stops at the first match,
                        // so each wire child entry adds at most one wire.
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Dual"))
            {
                Dual temp = deletePart as Dual;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("LDO"))
            {
                LDO temp = deletePart as LDO;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Load"))
            {
                Load temp = deletePart as Load;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Power"))
            {
                Power temp = deletePart as Power;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Resistor"))
            {
                Resistor temp = deletePart as Resistor;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Single"))
            {
                Single temp = deletePart as Single;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID) // find connected wires
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWire = element as WireControl;
                                if (tempWire.ID.ToString() == id) // found corresponding wire
                                {
                                    newNetWires.Add(element as WireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (deletePart.ToString().Contains("Wire"))
            {
                WireControl temp = deletePart as WireControl;
                wirePartCount = temp.ChildrenID.Count;
                deleteWireString = temp.ID.ToString();
                foreach (string childrenID in temp.ChildrenID)
                {
                    string id = childrenID;
                    if (id.Contains("Wire"))
                    {
                        // Uses the canvas helper instead of the manual scan used in the component
                        // branches.
                        WireControl tempWireControl = focusCanvas.findWireControlByID(id);
                        newNetWires.Add(tempWireControl);
                    }
                    else if (id.Contains("Capacitor"))
                    {
                        newNetParts.Add(focusCanvas.findCapacitorByID(id));
                        // The Contains guard keeps deletePart in Deletecomponents only once, even
                        // when the wire touches several components.
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("Dual"))
                    {
                        newNetParts.Add(focusCanvas.findDualByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("LDO"))
                    {
                        newNetParts.Add(focusCanvas.findLDOByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("Load"))
                    {
                        newNetParts.Add(focusCanvas.findLoadByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("Power"))
                    {
                        newNetParts.Add(focusCanvas.findPowerByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("Resistor"))
                    {
                        newNetParts.Add(focusCanvas.findResistorByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                    else if (id.Contains("Single"))
                    {
                        newNetParts.Add(focusCanvas.findSingleByID(id));
                        if (!Deletecomponents.Contains(deletePart))
                        {
                            Deletecomponents.Add(deletePart);
                        }
                    }
                }
            }

            // Collects the wires that are children of the wires just found, skipping the deleted
            // part's own ID and duplicates. A wire that is in both this list and newNetWires
            // directly links two of the deleted part's wires.
            List<UIElement> newWireNetWires = new List<UIElement>();
            foreach (WireControl wire in newNetWires) 
            {
                foreach (String childrenID in wire.ChildrenID) // search for second wire net
                {
                    string id = childrenID;
                    if (id.ToString().Contains("Wire"))
                    {
                        WireControl tempWireControl = null;
                        foreach (Object child in focusCanvas.Children)
                        {
                            FrameworkElement element = (FrameworkElement)child;
                            if (element.Name.Contains("Wire")) // if found wire
                            {
                                tempWireControl = element as WireControl;
                                // A match must have the child's ID, must not be the deleted part,
                                // and must not be collected already.
                                if (id.ToString() == tempWireControl.ID.ToString() && id.ToString() != deleteWireString && !newWireNetWires.Contains(tempWireControl))
                                {
                                    newWireNetWires.Add(tempWireControl);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Set when a later wire turns out not to belong to the side already walked by
            // getNewNetParts. Only then is secondNetParts returned non-empty.
            bool found2NetWires = false;
            foreach (UIElement element in newWireNetWires)
            {
                // Example: a Resistor with children Wire1 and Wire2, where Wire1 lists Wire2 but
                // not the other way round. Wire2 is in both lists, so it moves from newNetWires to
                // newNetParts and only Wire1 stays in newNetWires.
                if (newNetWires.Contains(element as WireControl))
                {
                    newNetParts.Add(element);
                    newNetWires.Remove(element as WireControl);
                    // Only when a wire is being deleted. The first such wire is walked by
                    // getNewNetParts with the deleted wire excluded, which gives one side of the
                    // net. Any later such wire missing from that side means the net falls apart in
                    // two.
                    if (deleteWireString.Contains("Wire"))
                    {
                        if (secondNetParts.Count == 0) { secondNetParts = getNewNetParts(element as WireControl, deletePart as WireControl); }
                        else
                        {
                            if (!secondNetParts.Contains(element)) { found2NetWires = true; }
                        }
                    }
                }
            }
    
            // A part not already marked for deletion goes to NewComponents only if every
            // ChildrenID entry ended up as a wire still in newNetWires. A non-wire child, an
            // unfound wire or a wire moved out above makes the counts differ and sends the part to
            // Deletecomponents. In the Resistor example, 1 remaining wire against 2 children puts
            // it in Deletecomponents.
            if (!Deletecomponents.Contains(deletePart))
            {
                if (newNetWires.Count == wirePartCount)
                {
                    NewComponents.Add(deletePart);
                }
                else
                {
                    Deletecomponents.Add(deletePart);
                }
            }
            // checkedOldWires holds the IDs of wires put in Deletecomponents by the branching case
            // below. checkedOldWireControls holds wires reached at the end of another walk, so no
            // walk is started from them.
            List<string> checkedOldWires = new List<string>();
            List<WireControl> checkedOldWireControls = new List<WireControl>();
            foreach (WireControl wire in newNetWires)
            {
                if (!checkedOldWireControls.Contains(wire))
                {
                    WireControl tempWire1 = wire;
                    bool followChain = true;
                    // Walks from each remaining wire along wires with exactly two effective
                    // children. It stops on reaching another wire of newNetWires, a non-wire part,
                    // or a wire with some other number of children.
                    while (followChain)
                    {
                        // Reaching another of the deleted part's wires closes the chain: that wire
                        // goes to NewComponents and is marked so the outer loop skips it. The
                        // first pass never enters here, because tempWire1 still equals wire.
                        if (tempWire1 != wire && newNetWires.Contains(tempWire1))
                        {
                            followChain = false;
                            checkedOldWireControls.Add(tempWire1);
                            if(!NewComponents.Contains(tempWire1)) NewComponents.Add(tempWire1);
                            break;
                        }
                        else
                        {
                            foreach (string childrenID in tempWire1.ChildrenID)
                            {
                                // Children already recorded in checkedOldWires are not counted. A
                                // wire with three children, one of them an already handled wire,
                                // counts 3 - 1 = 2 and is treated as a simple link.
                                int oldwireController = 0;
                                foreach (string oldWireID in checkedOldWires)
                                {
                                    if (tempWire1.ChildrenID.Contains(oldWireID)) oldwireController++;
                                }
                                if (tempWire1.ChildrenID.Count - oldwireController == 2) // if the parent children has 2 children, just connect to other wire
                                {
                                    // A wire child extends the chain, while a non-wire child other
                                    // than the deleted part ends it.
                                    if (childrenID.Contains("Wire"))
                                    {
                                        WireControl tempWire2 = null;
                                        foreach (Object child in focusCanvas.Children)
                                        {
                                            FrameworkElement element = (FrameworkElement)child;
                                            if (element.Name.Contains("Wire")) // if found wire
                                            {
                                                tempWire = element as WireControl;
                                                if (tempWire.ID.ToString() == childrenID) // found corresponding wire
                                                {
                                                    tempWire2 = element as WireControl;
                                                    break;
                                                }
                                            }
                                        }
                                        // tempWire2 stays null when no canvas wire has that ID,
                                        // and the child is then ignored.
                                        if (tempWire2 != null)
                                        {
                                            // The walk advances only to a wire that is not yet
                                            // classified and is not the deleted part, which keeps
                                            // it from turning back. The foreach keeps enumerating
                                            // the child list it started with, while later
                                            // iterations of it read the reassigned tempWire1.
                                            if (!NewComponents.Contains(tempWire2) && !Deletecomponents.Contains(tempWire2) && tempWire2.ID.ToString() != deleteWireString)
                                            {
                                                // A wire taken into the chain leaves newNetParts so
                                                // it is not listed in two results.
                                                if (newNetParts.Contains(tempWire2)) newNetParts.Remove(tempWire2);
                                                NewComponents.Add(tempWire1);
                                                tempWire1 = tempWire2;
                                            }
                                        }
                                    }
                                    else if (childrenID != deleteWireString)
                                    {
                                        Deletecomponents.Add(tempWire1);
                                        FrameworkElement foundElement = GetFrameworkElementByID(childrenID);
                                        newNetParts.Add(foundElement);
                                        followChain = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A wire with more or fewer than two effective children is a
                                    // branch point or a dead end. It is marked for deletion, its
                                    // ID is remembered so later walks discount it, and its
                                    // children that are not yet classified become newNetParts.
                                    Deletecomponents.Add(tempWire1);
                                    checkedOldWires.Add(tempWire1.ID);

                                    foreach (string id in tempWire1.ChildrenID)
                                    {
                                        FrameworkElement foundElement = GetFrameworkElementByID(id);
                                        UIElement tempElement = foundElement;
                                        // Checks by reference against a snapshot of both result
                                        // lists taken with Concat(...).ToList().
                                        foreach (UIElement element in NewComponents.Concat(Deletecomponents).ToList())
                                        {
                                            if (tempElement == element)
                                            {
                                                tempElement = null;
                                                break;
                                            }
                                        }
                                        if (tempElement != null)
                                        {
                                            newNetParts.Add(tempElement);
                                            // A wire among them gets the same split test as above,
                                            // walking from it with tempWire1 excluded.
                                            if (tempElement.ToString().Contains("Wire"))
                                            {
                                                if (secondNetParts.Count == 0) { secondNetParts = getNewNetParts(tempElement as WireControl, tempWire1); }
                                                else
                                                {
                                                    if (!secondNetParts.Contains(tempElement)) { found2NetWires = true; }
                                                }
                                            }

                                        }
                                    }
                                    // A walk always ends at a branch point, so the while loop
                                    // exits here.
                                    followChain = false;
                                    break;

                                }
                            }
                        }
                    }
                }
            }

            // Callers rely on this slot order: kept, deleted, new net parts, second net parts.
            List<List<UIElement>> returnList = new List<List<UIElement>>();
            returnList.Add(NewComponents);
            returnList.Add(Deletecomponents);
            returnList.Add(newNetParts);
            // Slot 3 is emptied unless a split was seen, even when getNewNetParts was called.
            if (!found2NetWires) 
            { 
                secondNetParts = new List<UIElement>(); 
            }
            returnList.Add(secondNetParts);
            return returnList;
        }

        /// <summary>
        /// Returns each element reachable from wireFromDesiredNet through wire ChildrenID links
        /// without passing through excludedWire. Index 0 holds what findNetConnectionByID returns
        /// for wireFromDesiredNet.NetId. excludedWire's ID is read, so it must not be null.
        /// </summary>
        public List<UIElement> getNewNetParts(WireControl wireFromDesiredNet, WireControl excludedWire)
        {
            DesignCanvas focusCanvas = FindFocusDesignCanvas(designTabs);
            List<WireControl> checkWires = new List<WireControl>();
            List<UIElement> partsToBeConnected = new List<UIElement>();
            // Seeds the walk with wireFromDesiredNet's wire neighbours other than excludedWire,
            // compared by ID, and then with the wire itself.
            foreach(string childrenID in wireFromDesiredNet.ChildrenID)
            {
                if (childrenID.Contains("Wire"))
                {
                    if (childrenID != excludedWire.ID)
                    {
                        checkWires.Add(focusCanvas.findWireControlByID(childrenID));
                    }
                }
            }
            checkWires.Add(wireFromDesiredNet);
            // checkWires grows during the loop and its Count is re-read on each pass, so this is a
            // breadth-first walk. The Contains check stops wires from being revisited, so the walk
            // ends once no new wires turn up.
            for (int i = 0; checkWires.Count > i; i++)
            {
                foreach (String childrenID in checkWires[i].ChildrenID)
                {
                    // Looked up for each child, wire or not; this is the object that gets added to
                    // the result.
                    UIElement addElement = focusCanvas.findByID(childrenID) as UIElement;
                    if (childrenID.Contains("Wire"))
                    {
                        WireControl tempWireControl = focusCanvas.findWireControlByID(childrenID);
                        // Wire children are queued unless they are already queued or are the
                        // excluded wire, which is compared by reference here.
                        if (!checkWires.Contains(tempWireControl) && tempWireControl != excludedWire)
                        {
                            checkWires.Add(tempWireControl);
                        }
                        // The excluded wire is neither walked nor returned. Components are always
                        // added, with duplicates dropped.
                        if (tempWireControl != excludedWire)
                        {
                            if (!partsToBeConnected.Contains(addElement))
                            {
                                partsToBeConnected.Add(addElement);
                            }
                        }
                    }
                    else
                    {
                        if (!partsToBeConnected.Contains(addElement))
                        {
                            partsToBeConnected.Add(addElement);
                        }
                    }
                }
            }
            // Inserted last, at index 0, so the net connection comes before the parts.
            partsToBeConnected.Insert(0, focusCanvas.findNetConnectionByID(wireFromDesiredNet.NetId) as UIElement);
            return partsToBeConnected;
        }

        /// <summary>
        /// Drops every junction node on the focused canvas and places new ones where three or more
        /// wires meet, judged from wire endpoints and ChildrenID links. Nothing happens when no
        /// canvas has focus.
        /// </summary>
        public void updateNodes()
        {
            DesignCanvas focusCanvas = FindFocusDesignCanvas(designTabs);
            if (focusCanvas != null)
            {
                
                if (focusCanvas.Children.Count > 0)
                {
                    // Nodes are gathered first and removed afterwards, so Children is not changed
                    // while it is being enumerated.
                    List<CommonNode> removeNodes = new List<CommonNode>();
                    foreach (Object child in focusCanvas.Children)
                    {
                        FrameworkElement element = (FrameworkElement)child;
                        if (element.Name.Contains("Node"))
                        {
                            CommonNode removeNode = element as CommonNode;
                            removeNodes.Add(removeNode);
                        }
                    }

                    for (int i = 0; i < removeNodes.Count; i++)
                    {
                        if (focusCanvas.Children.Contains(removeNodes[i])) focusCanvas.Children.Remove(removeNodes[i]);
                    }
                }

                // Candidate junction points, kept unique so that a junction found from several
                // wires gets one node.
                List<Point> nodepoints = new List<Point>();
                foreach (Object child in focusCanvas.Children) // find the points to display a node
                {
                    FrameworkElement element = (FrameworkElement)child;
                    if (element.Name.Contains("Wire"))
                    {
                        WireControl tempWire = element as WireControl;
                        // Zero-length wires are skipped.
                        if (tempWire.FPoint != tempWire.SPoint)
                        {
                            // Only wire neighbours count here; component connections never make a
                            // node.
                            List<string> childrenids = new List<string>();
                            for (int i = 0; i < tempWire.ChildrenID.Count; i++)
                            {
                                if (tempWire.ChildrenID[i].Contains("Wire"))
                                {
                                    childrenids.Add(tempWire.ChildrenID[i]);
                                }
                            }
                            // Two wire neighbours form a junction only if both meet this wire at
                            // the same end. Example: a wire from (0,0) to (10,0), with one
                            // neighbour ending at (10,0) and the other starting there, gives a
                            // node at (10,0). With one neighbour at each end it is a plain chain
                            // and gets no node. FPoint is tested first, so this case adds at most
                            // one node per wire.
                            if (childrenids.Count == 2)
                            {
                                
                                WireControl wire1 = focusCanvas.findWireControlByID(childrenids[0]);
                                WireControl wire2 = focusCanvas.findWireControlByID(childrenids[1]);
                                if ((
                                        (tempWire.FPoint == wire1.FPoint)
                                        && (tempWire.FPoint == wire2.FPoint)
                                        ) ||
                                    (
                                        (tempWire.FPoint == wire1.FPoint)
                                        && (tempWire.FPoint == wire2.SPoint)
                                    ) ||
                                    (
                                        (tempWire.FPoint == wire1.SPoint)
                                        && (tempWire.FPoint == wire2.FPoint)
                                    ) ||
                                    (
                                        (tempWire.FPoint == wire1.SPoint)
                                        && (tempWire.FPoint == wire2.SPoint)
                                    )
                                )
                                {
                                    if (!nodepoints.Contains(tempWire.FPoint)) nodepoints.Add(tempWire.FPoint);
                                }
                                else if (
                                        (
                                            (tempWire.SPoint == wire1.FPoint)
                                            && (tempWire.SPoint == wire2.FPoint)
                                        ) ||
                                        (
                                            (tempWire.SPoint == wire1.FPoint)
                                            && (tempWire.SPoint == wire2.SPoint)
                                        ) ||
                                        (
                                            (tempWire.SPoint == wire1.SPoint)
                                            && (tempWire.SPoint == wire2.FPoint)
                                        ) ||
                                        (
                                            (tempWire.SPoint == wire1.SPoint)
                                            && (tempWire.SPoint == wire2.SPoint)
                                        )
                                    )
                                {
                                    if (!nodepoints.Contains(tempWire.SPoint)) nodepoints.Add(tempWire.SPoint);
                                }
                            }
                            else if(childrenids.Count > 2)
                            {
                                int count1 = 0;
                                int count2 = 0;
                                for (int i = 0; i < childrenids.Count; i++)
                                {
                                    WireControl compareWire = focusCanvas.findWireControlByID(childrenids[i]);
                                    if (compareWire.FPoint == tempWire.FPoint || compareWire.SPoint == tempWire.FPoint)
                                    {
                                        count1++;
                                    }
                                    else if(compareWire.FPoint == tempWire.SPoint || compareWire.SPoint == tempWire.SPoint)
                                    {
                                        count2++;
                                    }
                                }
                                if (count1 >= 2)
                                {
                                    if (!nodepoints.Contains(tempWire.FPoint)) nodepoints.Add(tempWire.FPoint);
                                }
                                if(count2 >= 2)
                                {
                                    if (!nodepoints.Contains(tempWire.SPoint)) nodepoints.Add(tempWire.SPoint);
                                }
                            }
                        }
                    }
                }
                // Each node is centred on its point by offsetting it by half its Height and half
                // its Width.
                for (int i = 0; i < nodepoints.Count; i++)
                {
                    CommonNode node = new CommonNode();
                    double newTop = nodepoints[i].Y - node.Height / 2;
                    double newLeft = nodepoints[i].X - node.Width / 2;
                    Canvas.SetTop(node, newTop);
                    Canvas.SetLeft(node, newLeft);
                    focusCanvas.Children.Add(node);
                }
                
            }
        }

        /// <summary>
        /// Builds a converter spec from a clicked Single, Dual or LDO, writes it to
        /// Temp\Search.ltpc, and launches the design program with the argument "PrineVo", under which it reads that file.
        /// </summary>
        public void ConverterCADButtonClick(Object sender, RoutedEventArgs args)
        {
            // The part is chosen by the exact runtime type name of args.OriginalSource. If it
            // matches none of the three names, the spec is still saved with ConverterSpec's own
            // defaults.
            ConverterSpec newConverterSpec = new ConverterSpec();
            var originalSourceType = args.OriginalSource.GetType();
            if (originalSourceType.Name == "Single")
            {
                var select = args.OriginalSource as Single;
                // Records the current culture name along with the values.
                newConverterSpec.LastSavedFilesCultureInfo = CultureInfo.CurrentCulture.Name;
                newConverterSpec.OutputNum = ConverterSpec.enumOutputNum.One;
                newConverterSpec.MinVin = select.Vinmin;
                // Nominal input is the midpoint of the range: Vinmin 4 and Vinmax 12 give NomVin
                // 8.
                newConverterSpec.NomVin = (select.Vinmin + select.Vinmax) / 2;
                newConverterSpec.MaxVin = select.Vinmax;
                newConverterSpec.OutputVol1 = select.Vo;
                newConverterSpec.OutputCur1 = select.Iomax;
                // A single-output part leaves outputs 2 and 3 at zero, and NPara is fixed at 1 in
                // every branch.
                newConverterSpec.OutputVol2 = 0;
                newConverterSpec.OutputCur2 = 0;
                newConverterSpec.OutputVol3 = 0;
                newConverterSpec.OutputCur3 = 0;
                newConverterSpec.NPara = 1;
                // Any topology string not listed falls back to All, the same result as an exact
                // "All".
                switch (select.Topology)
                {
                    case "All":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.All;
                        break;
                    case "Buck":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.Buck;
                        break;
                    case "Boost":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.Boost;
                        break;
                    case "Buck-Boost":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.BuckBoost;
                        break;
                    default:
                        newConverterSpec.Topology = ConverterSpec.enumTopology.All;
                        break;
                }
                // Same mapping for the controller type. "µModule" only matches when it is written
                // with the µ character.
                switch (select.CType)
                {
                    case "All":
                        newConverterSpec.Type = ConverterSpec.enumType.All;
                        break;
                    case "Controller":
                        newConverterSpec.Type = ConverterSpec.enumType.Controller;
                        break;
                    case "Monolithic":
                        newConverterSpec.Type = ConverterSpec.enumType.Monolithic;
                        break;
                    case "µModule":
                        newConverterSpec.Type = ConverterSpec.enumType.uModule;
                        break;
                    default:
                        newConverterSpec.Type = ConverterSpec.enumType.All;
                        break;
                }
            }
            // A Dual fills output 1 from Vo1/Io1max and output 2 from Vo2/Io2max, and output 3
            // stays zero.
            if (originalSourceType.Name == "Dual")
            {
                var select = args.OriginalSource as Dual;
                newConverterSpec.LastSavedFilesCultureInfo = CultureInfo.CurrentCulture.Name;
                newConverterSpec.OutputNum = ConverterSpec.enumOutputNum.Two;
                newConverterSpec.MinVin = select.Vinmin;
                newConverterSpec.NomVin = (select.Vinmin + select.Vinmax) / 2;
                newConverterSpec.MaxVin = select.Vinmax;
                newConverterSpec.OutputVol1 = select.Vo1;
                newConverterSpec.OutputCur1 = select.Io1max;
                newConverterSpec.OutputVol2 = select.Vo2;
                newConverterSpec.OutputCur2 = select.Io2max;
                newConverterSpec.OutputVol3 = 0;
                newConverterSpec.OutputCur3 = 0;
                newConverterSpec.NPara = 1;
                switch (select.Topology)
                {
                    case "All":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.All;
                        break;
                    case "Buck":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.Buck;
                        break;
                    case "Boost":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.Boost;
                        break;
                    case "Buck-Boost":
                        newConverterSpec.Topology = ConverterSpec.enumTopology.BuckBoost;
                        break;
                    default:
                        newConverterSpec.Topology = ConverterSpec.enumTopology.All;
                        break;
                }
                switch (select.CType)
                {
                    case "All":
                        newConverterSpec.Type = ConverterSpec.enumType.All;
                        break;
                    case "Controller":
                        newConverterSpec.Type = ConverterSpec.enumType.Controller;
                        break;
                    case "Monolithic":
                        newConverterSpec.Type = ConverterSpec.enumType.Monolithic;
                        break;
                    case "µModule":
                        newConverterSpec.Type = ConverterSpec.enumType.uModule;
                        break;
                    default:
                        newConverterSpec.Type = ConverterSpec.enumType.All;
                        break;
                }
            }
            // The LDO branch sets no Topology or Type, so those keep ConverterSpec's defaults; its
            // current comes from Ioutmax.
            if (originalSourceType.Name == "LDO")
            {
                var select = args.OriginalSource as LDO;
                newConverterSpec.LastSavedFilesCultureInfo = CultureInfo.CurrentCulture.Name;
                newConverterSpec.OutputNum = ConverterSpec.enumOutputNum.One;
                newConverterSpec.MinVin = select.Vinmin;
                newConverterSpec.NomVin = (select.Vinmin + select.Vinmax) / 2;
                newConverterSpec.MaxVin = select.Vinmax;
                newConverterSpec.OutputVol1 = select.Vo;
                newConverterSpec.OutputCur1 = select.Ioutmax;
                newConverterSpec.OutputVol2 = 0;
                newConverterSpec.OutputCur2 = 0;
                newConverterSpec.OutputVol3 = 0;
                newConverterSpec.OutputCur3 = 0;
                newConverterSpec.NPara = 1;
            }
            // The spec file is written before the process starts. A failed save shows its own
            // message box, and the launch still goes ahead.
            SaveBasicConverterSpecToFile(newConverterSpec);
            // Derives the executable path from the spec path. When the base directory ends in
            // Program Resources\Toolbox\PrineVo II\, replacing that tail together with
            // Temp\Search.ltpc leaves the root folder followed by GalroNia.exe. Otherwise the
            // replacement finds nothing, and the spec file path itself is passed to Process.Start.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Temp\\Search.ltpc";
            string path2 = "Program Resources\\Toolbox\\PrineVo II\\Temp\\Search.ltpc";
            path = path.Replace(path2, "GalroNia.exe");
            // Any exception from starting the process is caught and shown with the attempted path
            // and the full exception text; nothing is rethrown.
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = path,
                    Arguments = "PrineVo"
                });
            }
            catch (Exception exc)
            {
                string Message_ = exc.Message.ToString();
                MessageBox.Show(path + " : " + "\n\n" + exc.ToString(), "Error opening GalroNia Instance");
            }
        }
        /// <summary>
        /// Wraps one spec in a Root element and passes it on for saving, which gives the layout
        /// Root, then ConverterSpecs, then ConverterSpec.
        /// </summary>
        private void SaveBasicConverterSpecToFile(ConverterSpec converterSpecToSave)
        {
            XElement tempProjectXelement = new XElement("Root");
            List<ConverterSpec> converterSpecListAtProjectFile = new List<ConverterSpec>();
            converterSpecListAtProjectFile.Add(converterSpecToSave);
            XElement childConverterSpecXelement = SerializeBasicConverterSpec(converterSpecListAtProjectFile);
            tempProjectXelement.Add(childConverterSpecXelement);
            mtdSaveBasicConverterSpecToFile(tempProjectXelement);
        }
        private void mtdSaveBasicConverterSpecToFile(XElement xElement)
        {
            // Target file is Temp\Search.ltpc under the application base directory, the same file
            // ConverterCADButtonClick builds its launch path from.
            string path = AppDomain.CurrentDomain.BaseDirectory + "\\Temp\\Search.ltpc";
            try
            {
                if (File.Exists(path))
                {
                    // The old file is deleted first, so a failed save leaves no stale spec behind.
                    // A delete that fails, as when the file is still held open, is reported like
                    // a failed save and the old file stays.
                    System.IO.File.Delete(path);
                }
                // Creates the Temp folder when it is missing; Directory.Create does nothing if it
                // already exists.
                FileInfo tempFileInfo = new FileInfo(path);
                tempFileInfo.Directory.Create();
                xElement.Save(path);
            }
            catch (Exception swe)
            {
                // The stack trace is shown as the message and the exception message as the
                // caption. Nothing is rethrown, so the caller cannot tell that the save failed.
                MessageBox.Show(swe.StackTrace, swe.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private XElement SerializeBasicConverterSpec(List<ConverterSpec> projectConverterSpecList)
        {
            // Writes one ConverterSpec element per list item, with its children in a fixed order.
            // Enum values appear by name, such as BuckBoost, and OutputVol4/OutputCur4 carry the
            // output 1 values.
            XElement Source =
                new XElement("ConverterSpecs",
                    projectConverterSpecList.Select(item => new XElement("ConverterSpec",
                    new XElement("LastSavedFilesCultureInfo", item.LastSavedFilesCultureInfo),
                    new XElement("OutputNum", item.OutputNum),
                    new XElement("MinVin", item.MinVin),
                    new XElement("NomVin", item.NomVin),
                    new XElement("MaxVin", item.MaxVin),
                    new XElement("OutputVol1", item.OutputVol1),
                    new XElement("OutputCur1", item.OutputCur1),
                    new XElement("OutputVol2", item.OutputVol2),
                    new XElement("OutputCur2", item.OutputCur2),
                    new XElement("OutputVol3", item.OutputVol3),
                    new XElement("OutputCur3", item.OutputCur3),
                    new XElement("OutputVol4", item.OutputVol1),
                    new XElement("OutputCur4", item.OutputCur1),
                    new XElement("NPara", item.NPara),
                    new XElement("Topology", item.Topology),
                    new XElement("Type", item.Type)
                    )
                    )
                );
            return Source;
        }
    }
}
