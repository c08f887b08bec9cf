/*
 * Runs the power calculation for the diagram on the system canvas. It sorts the canvas children
 * into wires, sources, loads, net parts, converters, LDOs and resistors, then merges terminals
 * joined by a wire net, or by net parts of the same name, into terminal groups that share one
 * voltage. The groups then go through TerminalGroupValidation, a loop check over converter and LDO
 * nets, and a voltage conflict check; a failure paints wires red, calls ResetCalculationVariables
 * and shows a warning. Otherwise one group is solved per pass, while pending parts turn their
 * settled outputs into required input power and input current, so upstream groups can settle in
 * turn. At the end the totals fill the summary report, and out-of-range parts are highlighted when
 * the warning box is ticked.
 */
namespace PellaRen
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Documents;
  using System.Windows.Media;
  using Xceed.Wpf.Toolkit;

  public partial class SystemTab : TabItem, System.Windows.Markup.IComponentConnector
  {
    /// <summary>
    /// Works on locals built from the canvas plus the fields totalPowerLoss, totalSolutionSize and
    /// totalPowerIn. Each warning path calls ResetCalculationVariables.
    /// </summary>
    public void Calculation()
    {
      // The elapsed time only matters after the user chooses to continue past a stall prompt; from
      // then on the timer is restarted and a prompt comes back after 10 seconds.
      Stopwatch stopwatch = Stopwatch.StartNew();

      this.ResetCalculationVariables();
      // Net ids of wires whose group holds two different known voltages; any entry leads to the
      // voltage conflict warning unless a loop is found first.
      List<int> errorNets = new List<int>();
      List<BasePart> errorParts = new List<BasePart>();
      // Terminal groups are terminals tied together by wires or net parts. Terminals with a known
      // voltage are inserted at the front, so index 0 holds a known voltage whenever the group has
      // one.
      List<List<Terminal>> groups = new List<List<Terminal>>();
      // Parts whose outputs are not settled yet. Converters and LDOs are inserted at the front and
      // resistors appended, so each settling pass visits converters and LDOs before resistors. The
      // solver can queue a part again when it sets a new voltage on that part's input.
      List<BasePart> pendingParts = new List<BasePart>();
      List<BasePart> excessElements = new List<BasePart>();

      List<BasePart> nets = new List<BasePart>();
      // Only Power and Load parts are added here, so its count minus numSources is the number of
      // loads.
      List<BasePart> sourcesAndLoads = new List<BasePart>();

      // Output terminals of every Power part; the sum of their voltage times current becomes the
      // total input power in the summary.
      List<Terminal> sourceOutputs = new List<Terminal>();

      // LDOs whose outputs reach a known voltage and current while settling; these are checked for
      // dropout at the end.
      List<BaseUIElement> LDOs = new List<BaseUIElement>();
      // Holds converters, LDOs and resistors; their input and output ranges are checked when the
      // warning box is ticked.
      List<BaseUIElement> converters = new List<BaseUIElement>();

      // wires is used up by the grouping below, while allWires keeps every wire for net lookups
      // and for painting wires red.
      List<Wire> wires = new List<Wire>();
      List<Wire> allWires = new List<Wire>();

      int numSources = 0;
      // Each entry is a set of wire net ids joined through net parts; the loop check treats these
      // ids as one node.
      List<List<int>> netgroups = new List<List<int>>();
      // Every input and output terminal of every part; after grouping, the ones in no group get
      // zero current.
      List<Terminal> terminals = new List<Terminal>();

      // Parts of other subtypes only add their terminals here and take no part in settling.
      foreach (BaseUIElement baseElem in this.systemCanvas.Children)
      {
        if (baseElem.Type == GeneralType.Wire)
        {
          Wire wire = baseElem as Wire;
          wires.Add(wire);
          allWires.Add(wire);
        }
        else if (baseElem.Type == GeneralType.BasePart)
        {
          BasePart basePart = baseElem as BasePart;

          foreach (Terminal term in basePart.InputTerminals.Children)
            terminals.Add(term);
          foreach (Terminal term in basePart.OutputTerminals.Children)
            terminals.Add(term);

          if (basePart.SubType == SubType.Converter || basePart.SubType == SubType.LDO)
          {
            pendingParts.Insert(0, basePart);
            converters.Add(basePart);
          }
          else if (basePart.SubType == SubType.Resistor)
          {
            pendingParts.Add(basePart);
            converters.Add(basePart);
            if (basePart.resistance == 0)
            {
              excessElements.Add(basePart);
            }
          }
          else if (basePart.SubType == SubType.Power)
          {
            sourcesAndLoads.Add(basePart);
            numSources++;
            foreach (Terminal term in basePart.OutputTerminals.Children)
              sourceOutputs.Add(term);
          }
          else if (basePart.SubType == SubType.Net)
          {
            nets.Add(basePart);
          }
          else if (basePart.SubType == SubType.Load)
          {
            sourcesAndLoads.Add(basePart);
          }
        }
      }

      if (wires.Count == 0)
      {
        // There are no wires => no calculation.
        return;
      }

      #region Grouping the terminals
      // If there are no sources (power Source) no calculation will be done.
      // Cant do any calculation => no calculation.
      if (numSources == 0 || sourcesAndLoads.Count - numSources == 0)
      {
        // Example: one source and no loads gives 1 - 1 = 0 and returns here, as does any diagram
        // with no Power part.
        return;
      }

      // Connecting all the terminals which are connected by wire or via net to form a single terminal group.
      List<string> temp = new List<string>();
      // temp holds the names of the net parts in the current cluster, and temp2 holds the wire net
      // ids touching their aux terminals. Both are replaced when a new cluster starts, so a list
      // stored in netgroups is never changed by a later cluster.
      List<int> temp2 = new List<int>();

      // A null currentNet marks the start of a new cluster of net parts.
      BasePart currentNet = null;
      while (nets.Count > 0)
      {
        if (currentNet == null)
        {
          currentNet = nets[0];
          temp = new List<string>();
          temp.Add(currentNet.name);
          temp2 = new List<int>();
        }
        else if (!temp.Contains(currentNet.name))
        {
          // A net part reached through a wire adds its name, so parts that share that name join
          // the cluster on the next search.
          temp.Add(currentNet.name);
        }
        // Removed before the searches below so they cannot pick the same part again; one part
        // leaves per iteration, so the loop ends once every net part has been visited.
        nets.Remove(currentNet);
        foreach (Wire wire in wires)
        {
          if (currentNet.SubType == SubType.Net)
          {
            // Collects, without duplicates, the net id of each wire whose start or end is the
            // first aux terminal of the net part.
            if ((wire.EndTerminal != null || wire.StartTerminal != null) &&
                (wire.StartTerminal != null && wire.StartTerminal == (currentNet.AuxTerminals.Children[0]) && !temp2.Contains(wire.Net)
                || wire.EndTerminal != null && wire.EndTerminal == (currentNet.AuxTerminals.Children[0]) && !temp2.Contains(wire.Net)))
            {
              temp2.Add(wire.Net);
            }
          }
        }

        // Net parts with the same name join the cluster first, so separate net symbols with one
        // name act as one connection.
        bool another = false;
        foreach (BasePart net in nets)
        {
          if (temp.Contains(net.name))
          {
            currentNet = net;
            another = true;
            break;
          }
        }

        // Failing that, a remaining net part whose aux terminal lies on a wire of a collected net
        // joins the cluster; if several qualify, the last one checked wins.
        if (!another)
        {
          foreach (BasePart net in nets)
          {
            foreach (Wire wire in wires)
            {
              if (temp2.Contains(wire.Net) && (wire.StartTerminal == (net.AuxTerminals.Children[0]) || wire.EndTerminal == (net.AuxTerminals.Children[0])))
              {
                currentNet = net;
                another = true;
              }
            }
          }
        }
        // No more net parts join, so every wire on a collected net id becomes part of one terminal
        // group.
        if (!another)
        {
          List<Terminal> grouping = new List<Terminal>();
          double groupVoltage = double.NaN;
          List<Wire> tempWire = new List<Wire>();

          foreach (Wire wire in wires)
          {
            if (temp2.Contains(wire.Net))
            {
              tempWire.Add(wire);
              if (wire.StartTerminal != null)
              {
                if (!grouping.Contains(wire.StartTerminal))
                {
                  // Aux terminals of net parts stay out of the group. A known-voltage terminal
                  // goes to the front and sets groupVoltage if none is set. A second, different
                  // known voltage, such as 3.3 V after 5 V, adds its wire net to errorNets and
                  // paints that wire red.
                  if (!double.IsNaN(wire.StartTerminal.voltage) && wire.StartTerminal.terminalType != Terminal.TerminalIO.Aux)
                  {
                    grouping.Insert(0, wire.StartTerminal);
                    if (!double.IsNaN(groupVoltage) && groupVoltage != wire.StartTerminal.voltage)
                    {
                      errorNets.Add(wire.Net);
                      wire.Polyline.Stroke = System.Windows.Media.Brushes.Red;
                    }
                    if (double.IsNaN(groupVoltage))
                      groupVoltage = wire.StartTerminal.voltage;
                  }
                  else if (wire.StartTerminal.terminalType != Terminal.TerminalIO.Aux)
                  {
                    grouping.Add(wire.StartTerminal);
                  }
                }
              }
              if (wire.EndTerminal != null)
              {
                if (!grouping.Contains(wire.EndTerminal))
                {
                  if (!double.IsNaN(wire.EndTerminal.voltage) && wire.EndTerminal.terminalType != Terminal.TerminalIO.Aux)
                  {
                    grouping.Insert(0, wire.EndTerminal);
                    if (!double.IsNaN(groupVoltage) && groupVoltage != wire.EndTerminal.voltage)
                    {
                      errorNets.Add(wire.Net);
                      wire.Polyline.Stroke = System.Windows.Media.Brushes.Red;
                    }
                    if (double.IsNaN(groupVoltage))
                      groupVoltage = wire.EndTerminal.voltage;
                  }
                  else if (wire.EndTerminal.terminalType != Terminal.TerminalIO.Aux)
                  {
                    grouping.Add(wire.EndTerminal);
                  }
                }
              }
            }
          }

          // A group with a single terminal has nothing to balance against, so it is dropped.
          if (grouping.Count > 1)
            groups.Add(grouping);

          // The claimed wires leave wires so the per-net pass below does not group them again.
          foreach (Wire wire in tempWire)
            wires.Remove(wire);
          currentNet = null;
        }
        // Contains compares list references, and temp2 stays the same list for the whole cluster,
        // so each cluster is stored once; a single net id needs no merging.
        if (!netgroups.Contains(temp2) && temp2.Count > 1)
        {
          netgroups.Add(temp2);
        }
      }

      // Wires not reached through any net part are grouped by their own net id. Unlike the cluster
      // pass, aux terminals are kept and groups of any size are added.
      while (wires.Count > 0)
      {
        List<Terminal> grouping = new List<Terminal>();
        double groupVoltage = double.NaN;
        // The first remaining wire picks the net and every wire on it is claimed, so each pass
        // removes at least that wire and the loop ends.
        int net = wires[0].Net;
        List<Wire> tempWire = new List<Wire>();

        foreach (Wire wire in wires)
        {
          if (wire.Net == net)
          {
            tempWire.Add(wire);
            if (wire.StartTerminal != null)
            {
              if (!grouping.Contains(wire.StartTerminal))
              {
                if (!double.IsNaN(wire.StartTerminal.voltage))
                {
                  grouping.Insert(0, wire.StartTerminal);
                  if (double.IsNaN(groupVoltage))
                    groupVoltage = wire.StartTerminal.voltage;
                  else if (groupVoltage != wire.StartTerminal.voltage)
                  {
                    errorNets.Add(wire.Net);
                    wire.Polyline.Stroke = System.Windows.Media.Brushes.Red;
                  }
                }
                else
                {
                  grouping.Add(wire.StartTerminal);
                }
              }
            }
            if (wire.EndTerminal != null)
            {
              if (!grouping.Contains(wire.EndTerminal))
              {
                if (!double.IsNaN(wire.EndTerminal.voltage))
                {
                  grouping.Insert(0, wire.EndTerminal);
                  if (double.IsNaN(groupVoltage))
                    groupVoltage = wire.EndTerminal.voltage;
                  else if (groupVoltage != wire.EndTerminal.voltage)
                  {
                    errorNets.Add(wire.Net);
                    wire.Polyline.Stroke = System.Windows.Media.Brushes.Red;
                  }
                }
                else
                {
                  grouping.Add(wire.EndTerminal);
                }
              }
            }
          }
        }
        groups.Add(grouping);
        foreach (Wire wire in tempWire)
          wires.Remove(wire);
      }
      #endregion

      // If TerminalGroupValidation returns false, the run stops with a warning about series
      // resistors or several resistor outputs on one node.
      if (!TerminalGroupValidation(groups))
      {
        this.ResetCalculationVariables();
        System.Windows.MessageBox.Show("This version of PrineVo doesn't support series resistors or connecting multiple resistor outputs to a node.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
      }
      else
      {
        #region New Loop validation
        // Edges from the input net of a converter or LDO to each of its output nets, stored as
        // Point(X = input net, Y = output net).
        List<Point> netPoints = new List<Point>();

        // Re assigning terminal voltages in the groups.
        foreach (List<Terminal> group in groups)
        {
          // The first known voltage in list order, which is index 0 when any voltage is known, is
          // copied to every terminal of the group. Groups with no known voltage are left as they
          // are.
          double terminalVoltage = double.NaN;
          foreach (Terminal term in group)
          {
            if (!double.IsNaN(term.voltage) && double.IsNaN(terminalVoltage))
            {
              terminalVoltage = term.voltage;
              break;
            }
          }

          if (!double.IsNaN(terminalVoltage))
          {
            foreach (Terminal term in group)
            {
              term.voltage = terminalVoltage;
              term.UpdateTerminalLabel();
            }
          }
        }

        // Builds the loop-check edges. net1 is looked up once per group, from the first converter
        // or LDO input found. It takes the net of the last wire in allWires that touches that
        // input and is reused for any other such input in the same group.
        foreach (List<Terminal> group in groups)
        {
          int net1 = 0;

          foreach (Terminal term in group)
          {
            if ((term.subType == SubType.Converter || term.subType == SubType.LDO) && term.terminalType == Terminal.TerminalIO.Input)
            {
              if (net1 == 0)
              {
                foreach (Wire wire in allWires)
                {
                  if (wire.StartTerminal != null)
                  {
                    if (wire.StartTerminal == term)
                    {
                      net1 = wire.Net;
                    }
                  }
                  if (wire.EndTerminal != null)
                  {
                    if (wire.EndTerminal == term)
                    {
                      net1 = wire.Net;
                    }
                  }
                }
              }
              // One edge is added for each wire on each output terminal of the part that owns this
              // input.
              BaseUIElement converter = this.FindPartByID(term.basePartID);
              if (converter != null)
              {
                BasePart c = converter as BasePart;

                foreach (Terminal term2 in c.OutputTerminals.Children)
                {
                  foreach (Wire wire in allWires)
                  {
                    if (wire.StartTerminal != null)
                    {
                      if (wire.StartTerminal == term2)
                      {
                        netPoints.Add(new Point(net1, wire.Net));
                      }
                    }
                    if (wire.EndTerminal != null)
                    {
                      if (wire.EndTerminal == term2)
                      {
                        netPoints.Add(new Point(net1, wire.Net));
                      }
                    }
                  }
                }
              }
            }
          }
        }

        // Replaces each net id that belongs to a net group with that group's smallest id, so nets
        // joined by net parts compare equal. Example: with the net group {4, 9}, the edge (9, 2)
        // becomes (4, 2).
        for (int i = 0; i < netPoints.Count; i++)
        {
          Point net = netPoints[i];
          foreach (List<int> netGroup in netgroups)
          {
            if (netGroup.Contains((int)net.X))
            {
              net = new Point(netGroup.Min(), net.Y);
            }
            if (netGroup.Contains((int)net.Y))
            {
              net = new Point(net.X, netGroup.Min());
            }
          }
          netPoints[i] = net;
        }

        // Repeatedly drops edges whose input net is not the output of any edge, or whose output
        // net is not the input of any edge, until a pass removes nothing. Example: of the edges
        // (1,2), (2,1) and (2,3), (2,3) goes because no edge starts at 3, and the remaining pair
        // is a loop.
        int counter = 0;
        while (netPoints.Count != counter)
        {
          counter = netPoints.Count;
          List<Point> remove = new List<Point>();
          foreach (Point p in netPoints)
          {
            if (netPoints.Where(p1 => p1.Y == p.X).Count() == 0 || netPoints.Where(p2 => p2.X == p.Y).Count() == 0)
              remove.Add(p);
          }
          foreach (Point p in remove)
          {
            netPoints.Remove(p);
          }
        }

        // Every edge left after pruning joins nets that both feed and are fed by converters or
        // LDOs, which is reported as a loop.
        if (netPoints.Count > 0)
        {
          List<int> loopNets = new List<int>();
          foreach (Point p in netPoints)
          {
            if (!loopNets.Contains((int)p.X))
              loopNets.Add((int)p.X);
            if (!loopNets.Contains((int)p.Y))
              loopNets.Add((int)p.Y);
          }
          // Widens the loop nets by every net group they touch, so the wires of those joined nets
          // are painted red too.
          foreach (List<int> netGroup in netgroups)
          {
            if (loopNets.Intersect(netGroup).Count() > 0)
            {
              loopNets = loopNets.Union(netGroup).ToList();
            }
          }
          foreach (Wire wire in allWires)
          {
            if (loopNets.Contains(wire.Net))
            {
              wire.Polyline.Stroke = System.Windows.Media.Brushes.Red;
            }
          }

          // A loop ends the run and nothing is solved.
          this.ResetCalculationVariables();
          System.Windows.MessageBox.Show("There is a loop in the system", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        else if (errorNets.Count > 0 || errorParts.Count > 0)
        {
          // Reached only when there is no loop; a voltage conflict found during grouping blocks
          // the solve.
          this.ResetCalculationVariables();
          System.Windows.MessageBox.Show("There is a voltage conflict", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        #endregion
        else
        {
          // Taking out every group's terminals leaves only the terminals with no wire.
          foreach (List<Terminal> group in groups)
          {
            terminals = terminals.Except(group).ToList();
          }

          foreach (Terminal term in terminals)
          {
            // Setting the current of all not connected terminals to 0A
            term.current = 0;
            term.UpdateTerminalLabel();

            // For an unwired input, every output of its part also gets zero current.
            if (term.terminalType == Terminal.TerminalIO.Input)
            {
              BasePart basePart = this.FindPartByID(term.basePartID) as BasePart;
              foreach (var t in basePart.OutputTerminals.Children)
              {
                Terminal terminal = t as Terminal;

                terminal.current = 0;
                term.UpdateTerminalLabel();
              }
            }
          }

          // A 0 ohm resistor cannot have two different known voltages at its ends. Example: 5 V in
          // and 3.3 V out paints every wire of that resistor red and ends the run.
          foreach (BasePart part in pendingParts)
          {
            if (part.SubType == SubType.Resistor)
            {
              if (part.resistance == 0)
              {
                Terminal resistorInput = part.InputTerminals.Children[0] as Terminal;
                Terminal resistorOutput = part.OutputTerminals.Children[0] as Terminal;

                if (!double.IsNaN(resistorInput.voltage) && !double.IsNaN(resistorOutput.voltage))
                {
                  if (resistorInput.voltage != resistorOutput.voltage)
                  {
                    foreach (Wire w in allWires)
                    {
                      if (w.StartTerminal != null)
                      {
                        if (w.StartTerminal.basePartID == part.ID)
                        {
                          w.Polyline.Stroke = Brushes.Red;
                        }
                      }
                      if (w.EndTerminal != null)
                      {
                        if (w.EndTerminal.basePartID == part.ID)
                        {
                          w.Polyline.Stroke = Brushes.Red;
                        }
                      }
                    }

                    this.ResetCalculationVariables();
                    System.Windows.MessageBox.Show("There is a voltage conflict across a 0Ohm Resistor", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                  }
                }
              }
            }
          }

          // Solving the groups that have a voltage value and a current value at the same time.
          this.totalPowerLoss = 0;
          // Solution area is added back as each part settles below.
          this.totalSolutionSize = 0;
          // Group and pending counts taken at the start of the previous pass. If neither changes
          // over a full pass, nothing was solved and the user is asked whether to stop.
          int groupCountAtPassStart = 0;
          int pendingCountAtPassStart = 0;
          bool timeoutOverrule = false;
          while (groups.Count > 0)
          {
            // TimeSpan.Compare returns -1 when 10 seconds is shorter than the elapsed time, so the
            // first clause only applies after the user has chosen to continue. The second clause
            // cannot fire on the first pass, because both counters start at 0 while groups is not
            // empty.
            if ((TimeSpan.Compare(new TimeSpan(0, 0, 10), stopwatch.Elapsed) == -1 && timeoutOverrule) ||
                (groupCountAtPassStart == groups.Count && pendingCountAtPassStart == pendingParts.Count))
            {
              if (System.Windows.MessageBox.Show("The power calculation may have timed out.  End process?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
              {
                this.ResetCalculationVariables();
                return;
              }
              else
              {
                // Continuing sets timeoutOverrule, which stops the counters from being refreshed.
                // With both counters at 0 and groups not empty, only the 10-second timer can
                // prompt again.
                stopwatch.Restart();
                timeoutOverrule = true;
                groupCountAtPassStart = 0;
                pendingCountAtPassStart = 0;
              }
            }
            if (!timeoutOverrule)
            {
              groupCountAtPassStart = groups.Count;
              pendingCountAtPassStart = pendingParts.Count;
            }
            // Looks for one group to solve. Removing a solved group and breaking at once stops the
            // enumeration from going on over a changed list, and the while loop then starts a
            // fresh pass.
            foreach (List<Terminal> tempGroup in groups)
            {
              bool modified = false;
              // Known-voltage terminals come first and the group voltage was copied to every
              // terminal, so NaN here means the node voltage is still unknown.
              double nodeVoltage = tempGroup[0].voltage;
              bool canSolveUnknown = true;
              bool overRuleCurrentCalc = true;
              double sumCurrent = 0;
              double sumPower = 0;
              List<Terminal> outTerms = new List<Terminal>();
              List<Terminal> resTerms = new List<Terminal>();

              // Input terminals draw current and output terminals supply it, so sumCurrent is the
              // known input current minus the known output current. An unknown input current
              // blocks the plain split, and its part's required input power goes into sumPower
              // instead.
              foreach (Terminal term in tempGroup)
              {
                if (term.terminalType == Terminal.TerminalIO.Input)
                {
                  if (double.IsNaN(term.current))
                  {
                    canSolveUnknown = false;
                    BasePart inputPart = this.FindPartByID(term.basePartID) as BasePart;
                    if (inputPart != null)
                    {
                      if (inputPart.SubType != SubType.Converter)
                        overRuleCurrentCalc = false;
                      if (inputPart.requiredInputPowerReady)
                        sumPower += inputPart.requiredInputPower;
                      else
                        overRuleCurrentCalc = false;
                    }
                  }
                  else
                  {
                    sumCurrent += term.current;
                  }
                }
                if (term.terminalType == Terminal.TerminalIO.Output)
                {
                  if (double.IsNaN(term.current))
                  {
                    outTerms.Add(term);
                    if (term.subType == SubType.Resistor)
                    {
                      resTerms.Add(term);
                    }
                  }
                  else
                  {
                    sumCurrent -= term.current;
                  }
                }
              }

              // When every input current is known and no resistor is among the unknown outputs,
              // the remaining current is split evenly. Example: inputs drawing 1 A and 0.5 A, one
              // output known at 0.3 A and two unknown outputs give 1.2 A, so 0.6 A each. With no
              // unknown outputs the group is still marked solved.
              if (canSolveUnknown && resTerms.Count == 0)
              {
                foreach (Terminal term in outTerms)
                {
                  term.current = (sumCurrent) / outTerms.Count;
                  term.UpdateTerminalLabel();
                }
                modified = true;
              }

              // Applies when exactly one unknown resistor output feeds the node and every
              // unknown-current input belongs to a converter whose required input power is ready.
              // The node is then solved as a resistor feeding constant-current and constant-power
              // loads.
              if (resTerms.Count == 1 && overRuleCurrentCalc)
              {
                foreach (Terminal term in outTerms)
                {
                  BasePart resistor = this.FindPartByID(term.basePartID) as BasePart;
                  if (resistor != null)
                  {
                    if (resistor.SubType == SubType.Resistor)
                    {
                      Terminal input = resistor.InputTerminals.Children[0] as Terminal;
                      Terminal output = resistor.OutputTerminals.Children[0] as Terminal;
                      if (!double.IsNaN(input.voltage))
                      {
                        modified = true;
                        if (double.IsNaN(nodeVoltage))
                        {
                          // The resistor current (Vin - V)/R must equal sumCurrent + sumPower/V,
                          // which gives V^2 - (Vin - R*sumCurrent)V + R*sumPower = 0, and the
                          // larger root is taken. Example: Vin = 12, R = 1, sumCurrent = 0 and
                          // sumPower = 20 give a discriminant of 64, V = 10 V and a resistor
                          // current of 2 A.
                          double discriminant = Math.Pow(input.voltage - (sumCurrent) * resistor.resistance, 2) - 4 * resistor.resistance * (sumPower);
                          if (discriminant >= 0)
                          {
                            nodeVoltage = (input.voltage - (sumCurrent) * resistor.resistance + Math.Sqrt(Math.Pow(input.voltage - sumCurrent * resistor.resistance, 2) - 4 * resistor.resistance * (sumPower))) / 2;
                            output.voltage = nodeVoltage;
                            input.current = (input.voltage - nodeVoltage) / resistor.resistance;
                            output.current = input.current;
                            foreach (Terminal t in tempGroup)
                            {
                              if (t.terminalType == Terminal.TerminalIO.Input)
                              {
                                t.voltage = nodeVoltage;
                                BaseUIElement fedElement = this.FindPartByID(t.basePartID);
                                if (fedElement != null)
                                {
                                  BasePart part = fedElement as BasePart;
                                  // Every input on the node now has a voltage, so its part is
                                  // queued again to recompute its input power. Its area is
                                  // subtracted first because settling adds it once more, which
                                  // leaves totalSolutionSize unchanged by the re-add.
                                  if (!pendingParts.Contains(part))
                                  {
                                    pendingParts.Add(part);
                                    this.totalSolutionSize -= part.solutionArea;
                                  }
                                }
                              }
                            }
                          }
                          else
                          {
                            // Largest resistance that still gives a real root. With no
                            // current-type load, discriminant=0 gives R=Vin^2/(4P). Example: Vin=12, P=20
                            // gives 1.8 ohm.
                            double maxRes = Math.Pow(input.voltage, 2) / (4 * sumPower);
                            // With a current-type load as well, the limit is the smaller root of
                            // (Vin - R*I)^2 = 4*R*P. Example: Vin = 12, I = 1 and P = 20 give
                            // about 1.4036, shown truncated as 1.403.
                            if (sumCurrent != 0)
                            {
                              maxRes = (input.voltage * (sumCurrent) + 2 * (sumPower) - 2 * Math.Sqrt(Math.Pow(sumPower, 2) + (sumPower) * input.voltage * (sumCurrent))) / Math.Pow(sumCurrent, 2);
                            }
                            System.Windows.MessageBox.Show("Cannot supply required power through resistor " + resistor.name + ". Enter a resistor value of " + (Math.Truncate(maxRes * 1000) / 1000) + " or less.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            this.ResetCalculationVariables();
                            return;
                          }
                        }
                      }
                    }
                  }
                }
              }

              // Modifying all the terminals in the group.
              // Setting the power pin if you know the current pin value or first pin if there is only 1 source.

              List<BasePart> removedThisPass = new List<BasePart>();
              // Runs for every group visited in a pass, not only for a solved one. A part counts
              // as settled when every output has a known voltage and, except for resistors, a
              // known current. Its required input power is rebuilt from zero each time.
              foreach (BasePart part in pendingParts)
              {
                bool outputsSettled = true;
                double total = 0;
                part.requiredInputPower = 0;
                part.requiredInputPowerReady = true;
                foreach (Terminal terminal in part.OutputTerminals.Children)
                {
                  if (double.IsNaN(terminal.voltage) || (double.IsNaN(terminal.current) && part.SubType != SubType.Resistor))
                  {
                    outputsSettled = false;
                    part.requiredInputPowerReady = false;
                  }
                  else
                  {
                    // effType selects peak efficiency over nominal, and efficiencies are
                    // percentages. Example: a 5 V, 2 A output at 80 gives 10 W out, adds 12.5 W to
                    // the required input power and counts 2.5 W of loss.
                    if (part.SubType == SubType.Converter)
                    {
                      if (!terminal.effType)
                      {
                        // Each output number's loss is added to totalPowerLoss only once, keyed on
                        // its "LossN=" text, because an unsettled part is revisited on every group
                        // of every pass.
                        if (!part.TextBlockPowerLoss.Text.Contains("Loss" + terminal.terminalNumber.ToString() + "="))
                        {
                          if (part.TextBlockPowerLoss.Text != "")
                          {
                            part.TextBlockPowerLoss.Text += "\r\n";
                          }
                          totalPowerLoss += Math.Abs(terminal.voltage * terminal.current * (100 - terminal.effNom) / (terminal.effNom));
                          part.TextBlockPowerLoss.Text += "Loss" + terminal.terminalNumber.ToString() + "=" + Math.Abs(Math.Round(terminal.voltage * terminal.current * (100 - terminal.effNom) / (terminal.effNom), 2)).ToString() + "W";
                        }
                        part.requiredInputPower += Math.Abs(terminal.voltage * terminal.current * 100 / terminal.effNom);
                      }
                      else
                      {
                        if (!part.TextBlockPowerLoss.Text.Contains("Loss" + terminal.terminalNumber.ToString() + "="))
                        {
                          if (part.TextBlockPowerLoss.Text != "")
                          {
                            part.TextBlockPowerLoss.Text += "\r\n";
                          }
                          totalPowerLoss += Math.Abs(terminal.voltage * terminal.current * (100 - terminal.effPeak) / (terminal.effPeak));
                          part.TextBlockPowerLoss.Text += "Loss" + terminal.terminalNumber.ToString() + "=" + Math.Abs(Math.Round(terminal.voltage * terminal.current * (100 - terminal.effPeak) / (terminal.effPeak), 2)).ToString() + "W";
                        }
                        part.requiredInputPower += Math.Abs(terminal.voltage * terminal.current * 100 / terminal.effPeak);
                      }
                    }
                    else if (part.SubType == SubType.LDO || part.SubType == SubType.Resistor || part.SubType == SubType.Capacitor)
                    {
                      // total sums the output currents; for an LDO it becomes the input current
                      // once the part settles.
                      total += terminal.current;
                      if (part.SubType == SubType.LDO)
                      {
                        if (!LDOs.Contains(part))
                          LDOs.Add(part);
                        // The required input power of an LDO is taken as output current times
                        // output voltage.
                        part.requiredInputPower = Math.Abs(terminal.current * terminal.voltage);
                      }
                      else if (part.SubType == SubType.Resistor)
                      {
                        Terminal linkedInput = part.InputTerminals.Children[0] as Terminal;
                        if (!double.IsNaN(linkedInput.voltage))
                        {
                          // When the output current is unknown and R is not 0, it comes from the
                          // voltage drop. Example: 12 V in, 10 V out and 1 ohm give 2 A.
                          if (!double.IsNaN(terminal.voltage) && double.IsNaN(terminal.current) && part.resistance != 0)
                          {
                            terminal.current = (linkedInput.voltage - terminal.voltage) / part.resistance;
                          }
                          else if (double.IsNaN(terminal.voltage) && !double.IsNaN(terminal.current))
                          {
                            terminal.voltage = linkedInput.voltage - (terminal.current * part.resistance);
                            foreach (List<Terminal> group in groups)
                            {
                              if (group.Contains(terminal))
                              {
                                foreach (Terminal term in group)
                                {
                                  if (double.IsNaN(term.voltage))
                                  {
                                    term.voltage = terminal.voltage;
                                  }
                                  else
                                  {
                                    System.Windows.MessageBox.Show("There is a voltage conflict", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    this.ResetCalculationVariables();
                                  }
                                }
                              }
                            }
                          }
                        }
                        // A resistor carries one current, so a known output current is copied to
                        // an unknown input current.
                        if (double.IsNaN(linkedInput.current) && !double.IsNaN(terminal.current))
                        {
                          linkedInput.current = terminal.current;
                          terminal.UpdateTerminalLabel();
                          linkedInput.UpdateTerminalLabel();
                        }
                        // A resistor settles only when both of its terminals have a voltage and a
                        // current; otherwise it stays pending.
                        if (!double.IsNaN(linkedInput.current) && !double.IsNaN(linkedInput.voltage) && !double.IsNaN(terminal.current) && !double.IsNaN(terminal.voltage))
                        {
                          linkedInput.UpdateTerminalLabel();
                          terminal.UpdateTerminalLabel();
                        }
                        else
                        {
                          outputsSettled = false;
                        }
                      }
                      else if (part.SubType == SubType.Capacitor)
                      {
                        // A capacitor's input current mirrors its output current.
                        Terminal linkedInput = part.InputTerminals.Children[0] as Terminal;
                        linkedInput.current = terminal.current;
                      }
                    }
                  }
                }
                // Settled parts are collected and removed after this loop, because pendingParts
                // cannot change while it is being enumerated.
                if (outputsSettled)
                {
                  removedThisPass.Add(part);
                  this.totalSolutionSize += part.solutionArea;
                  if (part.InputTerminals.Children.Count == 1)
                  {
                    Terminal term = part.InputTerminals.Children[0] as Terminal;

                    // Assigning the input current in case of length 1 elements.
                    if (part.SubType == SubType.Converter && !double.IsNaN(term.voltage))
                    {
                      // Converter input current is required power divided by input voltage.
                      // Example: 12.5 W at 12 V gives about 1.04 A.
                      term.current = part.requiredInputPower / term.voltage;
                    }
                    else if (part.SubType == SubType.LDO)
                    {
                      term.current = total;
                    }
                    else if (part.SubType == SubType.Resistor && !double.IsNaN(term.voltage))
                    {
                      // Resistor loss is current times voltage drop, and efficiency is Vout/Vin.
                      // Example: 2 A from 12 V to 10 V gives Loss=4W and Eff=83.33%, and the loss
                      // text turns red above pLossMax.
                      double vout = (part.OutputTerminals.Children[0] as Terminal).voltage;
                      this.totalPowerLoss += Math.Abs(term.current * (term.voltage - vout));
                      if (!double.IsNaN(totalPowerLoss))
                      {
                        part.TextBlockPowerLoss.Foreground = System.Windows.Media.Brushes.Black;
                        part.TextBlockPowerLoss.Text = "Loss=" + Math.Round(Math.Abs(term.current * (term.voltage - vout)), 2) + "W";
                        if (term.current * (term.voltage - vout) > part.pLossMax)
                        {
                          part.TextBlockPowerLoss.Foreground = System.Windows.Media.Brushes.Red;
                        }
                        part.TextBlockEfficiency.Text = "Eff=" + Math.Round(vout * 100 / term.voltage, 2) + "%";
                      }
                    }
                    term.UpdateTerminalLabel();
                  }
                }
              }

              // Rebuilds the per-output loss text of the parts settled in this pass and drops them
              // from pendingParts. Converter losses were already counted above, while LDO losses
              // are added to totalPowerLoss here.
              foreach (BasePart modifiedPart in removedThisPass)
              {
                modifiedPart.TextBlockPowerLoss.Text = "";
                if (modifiedPart.SubType == SubType.LDO)
                  modifiedPart.TextBlockEfficiency.Text = "";
                foreach (Terminal term in modifiedPart.OutputTerminals.Children)
                {
                  if (modifiedPart.TextBlockPowerLoss.Text != "")
                  {
                    modifiedPart.TextBlockPowerLoss.Text += "\r\n";
                  }
                  if (modifiedPart.SubType == SubType.Converter)
                  {
                    var eff = term.effType ? term.effPeak : term.effNom;
                    modifiedPart.TextBlockPowerLoss.Text += "Loss" + term.terminalNumber.ToString() + "=" + Math.Abs(Math.Round(term.voltage * term.current * (100 - eff) / (eff), 2)).ToString() + "W";
                  }
                  else if (modifiedPart.SubType == SubType.LDO)
                  {
                    if (modifiedPart.TextBlockEfficiency.Text != "")
                    {
                      modifiedPart.TextBlockEfficiency.Text += "\r\n";
                    }
                    // LDO loss is (Vin - Vout) times the output current. Example: 5 V in and 3.3 V
                    // out at 1 A give 1.7 W and Eff 66%.
                    double myVin = (modifiedPart.InputTerminals.Children[0] as Terminal).voltage;
                    if (!double.IsNaN(myVin))
                      totalPowerLoss += Math.Abs((myVin - term.voltage) * term.current);
                    modifiedPart.TextBlockPowerLoss.Text += "Loss" + term.terminalNumber.ToString() + "=" + Math.Abs(Math.Round((myVin - term.voltage) * term.current, 2)).ToString() + "W";
                    modifiedPart.TextBlockEfficiency.Text += "Eff" + term.terminalNumber.ToString() + "=" + Math.Round(term.voltage * 100 / myVin, 2) + "%";
                  }
                }
                if (pendingParts.Contains(modifiedPart))
                {
                  pendingParts.Remove(modifiedPart);
                }
              }

              // Only a solved group leaves the list; parts that settled during this pass have
              // already left pendingParts.
              if (modified)
              {
                groups.Remove(tempGroup);
                break;
              }
            }
          }
          // Input power is the sum of |V * I| over every source output.
          this.totalPowerIn = 0;
          foreach (Terminal terminal in sourceOutputs)
          {
            totalPowerIn += Math.Abs(terminal.voltage * terminal.current);
          }

          // Labels each source with its output power and each load with the sum of |V * I| over
          // those of its inputs whose values are known.
          foreach (BasePart part in sourcesAndLoads)
          {
            if (part.SubType == SubType.Power)
            {
              Terminal term = part.OutputTerminals.Children[0] as Terminal;
              if (!double.IsNaN(term.current) && !double.IsNaN(term.voltage))
              {
                part.TextBlockPowerLoss.Text = "P=" + Math.Abs(Math.Round(term.current * term.voltage, 2)) + "W";
              }
            }
            else if (part.SubType == SubType.Load)
            {
              double p = 0;
              foreach (Terminal term in part.InputTerminals.Children)
              {
                if (!double.IsNaN(term.current) && !double.IsNaN(term.voltage))
                {
                  p += Math.Abs(term.current * term.voltage);
                }
              }
              part.TextBlockPowerLoss.Text = "P=" + Math.Abs(Math.Round(p, 2)) + "W";
            }
          }
          this.ClearSelectedParts();

          // Output power is input power minus losses. Example: 20 W in with 4 W of loss gives Pout
          // 16 W and 80% efficiency.
          this.summaryReport.TextBlock.Text = "Summary Report\r\nTotal Pin = " + Math.Round(totalPowerIn, 2) + "W\r\nTotal Pout = " + Math.Round(totalPowerIn - totalPowerLoss, 2) + "W\r\nTotal Ploss = " + Math.Round(totalPowerLoss, 2) + "W\r\nTotal Efficiency = " + Math.Round(((totalPowerIn - totalPowerLoss) / totalPowerIn) * 100, 2) + "%\r\n" + "Total Size = " + Math.Round(totalSolutionSize, 2) + "Units²";
          this.systemCanvas.Children.Add(this.summaryReport);

          // Highlighting Power Issues
          PropertyStackPanel p1 = this.PropertiesExpander.Content as PropertyStackPanel;
          // Range highlighting runs only when the warning box in the properties panel is ticked.
          if (p1.CheckBoxWarning.IsChecked == true)
          {
            int ldoDropouts = 0;
            foreach (BasePart part in LDOs)
            {
              // An LDO that does not have exactly one input is checked against an input voltage of
              // 0.
              double vin = 0;
              if (part.InputTerminals.Children.Count == 1)
              {
                vin = (part.InputTerminals.Children[0] as Terminal).voltage;
              }
              foreach (Terminal t2 in part.OutputTerminals.Children)
              {
                // A positive output needs vin - vDropout >= vout, and a negative output needs the
                // mirror of that. Example: vin 3.3, vDropout 0.3 and vout 3.3 give 3.0 < 3.3, so
                // the LDO is flagged.
                if ((t2.vout > 0 && vin - t2.vDropout < t2.vout) || (t2.vout < 0 && vin + t2.vDropout > t2.vout))
                {
                  ldoDropouts++;
                  part.Rectangle.Stroke = Brushes.Red;
                  t2.Terminal_ButtonPath.Fill = Brushes.Red;
                }
              }
            }
            // One warning covers all dropouts, worded by their count.
            if (ldoDropouts == 1)
              System.Windows.MessageBox.Show("There is an LDO dropout issue", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else if (ldoDropouts > 1)
              System.Windows.MessageBox.Show("There are " + ldoDropouts + " LDO dropout issues", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);

            // The list also holds LDOs and resistors, and each subtype gets its own range checks.
            foreach (BasePart part in converters)
            {
              if (part.SubType == SubType.Converter)
              {
                Terminal input = part.InputTerminals.Children[0] as Terminal;
                if (input.voltage > input.vinMax ||
                    input.voltage < input.vinMin)
                {
                  input.Terminal_Label.Foreground = Brushes.Red;
                }
                foreach (Terminal t2 in part.OutputTerminals.Children)
                {
                  // For negative rails the comparisons flip, so voutMax is the more negative
                  // limit. Example: limits of -5.5 and -4.5 accept -5 V.
                  if (Math.Abs(t2.current) > Math.Abs(t2.ioutMax) ||
                      (t2.voltage > 0 && (t2.voltage > t2.voutMax || t2.voltage < t2.voutMin)) ||
                      (t2.voltage < 0 && (t2.voltage < t2.voutMax || t2.voltage > t2.voutMin)))
                  {
                    t2.Terminal_Label.Foreground = Brushes.Red;
                  }
                }
              }
              else if (part.SubType == SubType.LDO)
              {
                Terminal input = part.InputTerminals.Children[0] as Terminal;
                // LDO input limits are read the same way, so for a negative input vinMax is the
                // more negative bound.
                if ((input.voltage > 0 && (input.voltage > input.vinMax || input.voltage < input.vinMin)) ||
                    (input.voltage < 0 && (input.voltage < input.vinMax || input.voltage > input.vinMin)))
                {
                  input.Terminal_Label.Foreground = Brushes.Red;
                }
                foreach (Terminal t2 in part.OutputTerminals.Children)
                {
                  // LDO outputs are also flagged when the current magnitude falls below that of
                  // ioutMin.
                  if (Math.Abs(t2.current) > Math.Abs(t2.ioutMax) ||
                      Math.Abs(t2.current) < Math.Abs(t2.ioutMin) ||
                      (t2.voltage > 0 && (t2.voltage > t2.voutMax || t2.voltage < t2.voutMin)) ||
                      (t2.voltage < 0 && (t2.voltage < t2.voutMax || t2.voltage > t2.voutMin)))
                  {
                    t2.Terminal_Label.Foreground = Brushes.Red;
                  }
                }
              }
              else if (part.SubType == SubType.Resistor)
              {
                // Resistors are only checked for their input voltage range.
                Terminal input = part.InputTerminals.Children[0] as Terminal;

                if (input.voltage > input.vinMax ||
                    input.voltage < input.vinMin)
                {
                  input.Terminal_Label.Foreground = Brushes.Red;
                }
              }
            }
          }
        }
      }
    }
  }
}
