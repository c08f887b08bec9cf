/*
 * Builds an undoable connection between two parts on a DesignCanvas. It lays straight WireControl
 * segments along a point list and records the links on the net, on the wires and on both parts.
 * The constructor works out which terminal of each endpoint the point list touches. Execute asks
 * FindConnectionMode which endpoint already belongs to the net, creates one wire per consecutive
 * point pair numbered from WireIndex, and uses Setup_1stAnd2ndPart to attach the end segments to
 * the parts. Undo detaches the joining part, deletes the trailing segments and rewinds WireIndex,
 * so Redo, which just calls Execute again, reproduces the same wire IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace PellaRen {
	class AddConnection : IDiagramCommand  {
		/// <summary>
		/// Gets/sets the target DesignCanvas
		/// </summary>
		public DesignCanvas designCanvas { get; set; }

		/// <summary>
		/// リンク
		/// </summary>
		public NetConnection net { get; set; }

		/// <summary>
		/// Gets/sets the ID1 disconnected
		/// </summary>
		public string ID1 { get; set; }

		/// <summary>
		/// Gets/sets the ID2 disconnected
		/// </summary>
		public string ID2 { get; set; }

		/// <summary>
		/// 線を引く為のpints
		/// </summary>
		public List<Point> Ptlist { get; set; }

		/// <summary>
		/// Last wire number used. Execute increments it before naming each segment, so with
		/// WireIndex 5 and four points the new wires are Wire6, Wire7 and Wire8. Undo subtracts the
		/// segment count to bring it back to 5.
		/// </summary>
		public int WireIndex { get; set; }

		/// <summary>
		/// Gets/sets the ID1 Terminal disconnected
		/// </summary>
		public string ID1Terminal { get; set; }

		/// <summary>
		/// Gets/sets the ID2 Terminal disconnected
		/// </summary>
		public string ID2Terminal { get; set; }

		/// <summary>
		/// Caches the connection mode. "Null" means not decided yet, so FindConnectionMode scans
		/// the canvas. Execute stores whatever that scan returns, and from then on every call
		/// returns the stored value, including an empty string when neither part was found in the
		/// net.
		/// </summary>
		private string MODE = "Null";

		/// <summary> 
		/// Initializes a new instance of the AddConnection class
		/// </summary>
		public AddConnection(DesignCanvas canvas, NetConnection netConnection, 
			                 List<Point> ptlist, int wireIndex, string id1, string id2) 
		{
			// All five reference arguments must be non-null; wireIndex is taken as given.
			if (canvas == null) 
				throw new ArgumentNullException("canvas");

			if (netConnection == null) 
				throw new ArgumentNullException("net");

			if (ptlist == null) 
				throw new ArgumentNullException("Pointlist");

			if (id1 == null) 
				throw new ArgumentNullException("ID1");

			if (id2 == null) 
				throw new ArgumentNullException("ID2");

			// コンポーネントをフィールドにセーブする
			this.designCanvas = canvas;
			this.net = netConnection;
			// The point list is kept by reference, so later changes the caller makes to it are
			// seen by Execute and Undo.
			this.Ptlist = ptlist;
			this.WireIndex = wireIndex;

			// An endpoint's terminal is the one whose coordinate appears in the point list,
			// compared by exact Point equality. The In test runs before the Out test, so Out is
			// kept when both coordinates appear. IDs that match none of these type names, such as
			// Load, Power or wire IDs, leave the terminal null.
			if (id1.Contains("SingleControl")) {
				Single soorce = designCanvas.findSingleByID(id1);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID1Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID1Terminal = "Out";
			}

			// Uses the local id2 because the ID2 property is only assigned at the end of the
			// constructor.
			if (id2.Contains("SingleControl")) {
				Single soorce = designCanvas.findSingleByID(id2);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID2Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID2Terminal = "Out";
			}

			// Types are matched by substring of the ID and the blocks are independent. An ID
			// containing more than one type name runs several blocks, and the last match sets the
			// terminal.
			if (id1.Contains("Resistor")) {
				Resistor soorce = designCanvas.findResistorByID(id1);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID1Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID1Terminal = "Out";
			}

			if (id2.Contains("Resistor")) {
				Resistor soorce = designCanvas.findResistorByID(id2);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID2Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID2Terminal = "Out";
			}

			if (id1.Contains("LDO")) {
				LDO soorce = designCanvas.findLDOByID(id1);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID1Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID1Terminal = "Out";
			}

			if (id2.Contains("LDO")) {
				LDO soorce = designCanvas.findLDOByID(id2);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID2Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID2Terminal = "Out";
			}

			// A Dual has one input and two outputs, tested in the order In, Out1, Out2, so the
			// later output wins when several coordinates are present.
			if (id1.Contains("DualControl")) {
				Dual soorce = designCanvas.findDualByID(id1);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID1Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord1)) 
					this.ID1Terminal = "Out1";

				if (ptlist.Contains(soorce.OutputTerminalCoord2)) 
					this.ID1Terminal = "Out2";
			}

			if (id2.Contains("DualControl")) {
				Dual soorce = designCanvas.findDualByID(id2);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID2Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord1)) 
					this.ID2Terminal = "Out1";

				if (ptlist.Contains(soorce.OutputTerminalCoord2)) 
					this.ID2Terminal = "Out2";
			}

			// Capacitor endpoints follow the same two-terminal rule as Single, Resistor and LDO.
			if (id1.Contains("Capacitor")) {
				Capacitor soorce = designCanvas.findCapacitorByID(id1);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID1Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID1Terminal = "Out";
			}

			if (id2.Contains("Capacitor")) {
				Capacitor soorce = designCanvas.findCapacitorByID(id2);
				if (ptlist.Contains(soorce.InputTerminalCoord)) 
					this.ID2Terminal = "In";

				if (ptlist.Contains(soorce.OutputTerminalCoord)) 
					this.ID2Terminal = "Out";
			}

			// ID1とID2は画面上で選択したコンポローネントのID
			this.ID1 = id1;
			this.ID2 = id2;
		}

		/// <summary>
		/// コンポローネントを選択してIDを読み取って、コネクションを行う
		/// </summary>
		public void Execute() 
		{
			Load ld = new Load();
			Power pw = new Power();

			// Connections with an endpoint ID containing "Wire" are not built here; Execute then
			// changes nothing.
			if (!this.ID1.Contains("Wire") && !this.ID2.Contains("Wire")) {

				// The net control must still be a child of the canvas. If it has been removed,
				// nothing is drawn or recorded.
				if (this.net != null && this.designCanvas.Children.Contains(this.net)){

					// どう接続？
					string Connection_MODE = ""; 
					// The argument is only the default returned when neither part is found in the
					// net. In that case the mode is empty and no branch below runs.
					Connection_MODE = FindConnectionMode(Connection_MODE);
					// Caching the mode here makes Undo and Redo reuse this decision even after
					// Execute has rewritten the parts' net IDs.
					this.MODE = Connection_MODE;

					WireControl wire;

					// FirstInNet: ID1 is already a member of the net, so ID2 is the part being
					// added and is recorded in PartIDList.
					if (this.MODE == "FirstInNet") {

						#region MODE == FirstInNet
						// Fewer than two points cannot form a segment, so nothing is created.
						if (Ptlist.Count < 2) {

						} else if(Ptlist.Count == 2) {
							// Wireをリンクの接続点集合Ptlistに基づき直線formのWireを生成する
							wire = new WireControl();
							wire.ChildrenID = new List<string>();

							// Wireを識別するためにWireの番号をWire + WireIndex
							this.WireIndex ++;
							wire.ID = "Wire" + this.WireIndex;
							wire.NetId = this.net.ID;
							// A single segment lists both endpoints directly in its ChildrenID.
							if (!wire.ChildrenID.Contains(ID1))
								wire.ChildrenID.Add(ID1);

							if (!wire.ChildrenID.Contains(ID2))
								wire.ChildrenID.Add(ID2);

							Setup_1stAnd2ndPart(wire, this.Ptlist.Count);

							// WireのFpointとSpointを規定値に設定
							wire.FPoint = Ptlist[0];
							wire.SPoint = Ptlist[1];
							wire.DrawWire();
							// With two points Ptlist.Count - 2 is 0, so this one call takes both
							// branches of Setup_1stAnd2ndPart and links the wire to ID1 and to
							// ID2.
							Setup_1stAnd2ndPart(wire, 0);

							// 出来上がったWireをリンクの後部に持たれたWireリストに加える
							this.net.WireSeries.Add(wire);
							// WireSeries and WireSeriesID stay parallel, one ID per wire, and Undo
							// removes from both at the same index. This path adds to them without
							// creating them, so they must already exist.
							this.net.WireSeriesID.Add(wire.ID);

							// WireをDesignCanvasに加える
							this.designCanvas.Children.Add(wire);

							// Only the joining part is recorded; ID1 is not added because it was
							// found in the net already.
							if (!ID2.Contains("Wire"))
								this.net.PartIDList.Add(ID2);
						} else {
							// Multi-segment path: n points give n - 1 wires. Neighbour links rely
							// on consecutive numbering, so the next segment is referred to as
							// WireIndex + 1 and the previous one as WireIndex - 1 before either
							// exists or after it was made.
							for(int i = 0; i < this.Ptlist.Count - 1; i ++) 
							{
								// Wireをリンクの接続点集合Ptlistに基づき直線formのWireを生成する
								wire = new WireControl();
								wire.ChildrenID = new List<string>();

								// Wireを識別するためにWireの番号をWire + WireIndex
								this.WireIndex ++;
								wire.ID = "Wire" + this.WireIndex;
								wire.NetId = this.net.ID;

								// Example with WireIndex 5 and four points: Wire6 gets {ID1,
								// Wire7}, Wire7 gets {Wire6, Wire8} and Wire8 gets {Wire7, ID2}.
								if(i == 0){
									if (!wire.ChildrenID.Contains(ID1))
										wire.ChildrenID.Add(ID1);
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex + 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex + 1));
								}

								// Middle segments exist only with four or more points. With three,
								// i is either 0 or the last index.
								if (i > 0 && i < Ptlist.Count - 2) {
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex - 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex - 1));
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex + 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex + 1));
								}

								// Count is at least 3 here, so the last index Count - 2 is never 0
								// and the first and last rules never both apply to one segment.
								if (i == Ptlist.Count - 2) {
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex - 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex - 1));
									if (!wire.ChildrenID.Contains(ID2))
										wire.ChildrenID.Add(ID2);
								}

								// WireのFpointとSpointを規定値に設定
								wire.FPoint = Ptlist[i];
								wire.SPoint = Ptlist[i + 1];
								wire.DrawWire();

								// 出来上がったWireをリンクの後部に持たれたWireリストに加える
								if (net.WireSeries == null) {
									net.WireSeries = new List<WireControl>();
									net.WireSeriesID = new List<string>();
									net.PartIDList = new List<string>();
								}
								this.net.WireSeries.Add(wire);
								this.net.WireSeriesID.Add(wire.ID);
								// Acts only when i is 0 or Count - 2: the first segment is bound
								// to ID1 and the last to ID2, while middle segments touch no part.
								Setup_1stAnd2ndPart(wire, i);

								// WireをDesignCanvasに加える
								this.designCanvas.Children.Add(wire);
							}
							if (!ID2.Contains("Wire") &&!this.net.PartIDList.Contains(ID2))
								this.net.PartIDList.Add(ID2);

						}
						#endregion

					}else if (this.MODE == "SecondInNet") {

						#region MODE == SecondInNet
						// SecondInNet: ID2 is already in the net and ID1 is the joining part.
						// Segment 0 is still linked to ID1 and the last segment to ID2; only the
						// PartIDList entry and Undo's target change. Fewer than two points again
						// creates nothing.
						if (Ptlist.Count < 2) {

						} else if(Ptlist.Count == 2) {
							// Wireをリンクの接続点集合Ptlistに基づき直線formのWireを生成する
							wire = new WireControl();
							wire.ChildrenID = new List<string>();

							// Wireを識別するためにWireの番号をWire + WireIndex
							this.WireIndex ++;
							wire.ID = "Wire" + this.WireIndex;
							wire.NetId = this.net.ID;

							if (!wire.ChildrenID.Contains(ID1))
								wire.ChildrenID.Add(ID1);

							if (!wire.ChildrenID.Contains(ID2))
								wire.ChildrenID.Add(ID2);

							// With two points, index 0 already links the wire to both ends. The
							// repeat call after drawing finds the wire ID already present and only
							// reassigns the same net IDs.
							Setup_1stAnd2ndPart(wire, 0);

							// WireのFpointとSpointを規定値に設定
							wire.FPoint = Ptlist[0];
							wire.SPoint = Ptlist[1];
							wire.DrawWire();
							Setup_1stAnd2ndPart(wire, 0);

							// 出来上がったWireをリンクの後部に持たれたWireリストに加える
							this.net.WireSeries.Add(wire);
							this.net.WireSeriesID.Add(wire.ID);

							// WireをDesignCanvasに加える
							this.designCanvas.Children.Add(wire);

							// ID1 is recorded as the new member, without the duplicate check used
							// in the multi-segment branch.
							if (!ID1.Contains("Wire"))
								this.net.PartIDList.Add(ID1);

						} else {
							// Same segment construction and consecutive-number neighbour links as
							// in FirstInNet.
							for(int i = 0; i < this.Ptlist.Count - 1; i ++) 
							{
								// Wireをリンクの接続点集合Ptlistに基づき直線formのWireを生成する
								wire = new WireControl();
								wire.ChildrenID = new List<string>();

								// Wireを識別するためにWireの番号をWire + WireIndex
								this.WireIndex ++;
								wire.ID = "Wire" + this.WireIndex;
								wire.NetId = this.net.ID;

								if(i == 0){
									if (!wire.ChildrenID.Contains(ID1))
										wire.ChildrenID.Add(ID1);
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex + 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex + 1));
								}

								if (i > 0 && i < Ptlist.Count - 2) {
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex - 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex - 1));
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex + 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex + 1));
								}

								if (i == Ptlist.Count - 2) {
									if (!wire.ChildrenID.Contains("Wire" + Convert.ToString(this.WireIndex - 1)))
										wire.ChildrenID.Add("Wire" + Convert.ToString(this.WireIndex - 1));
									if (!wire.ChildrenID.Contains(ID2))
										wire.ChildrenID.Add(ID2);
								}

								// WireのFpointとSpointを規定値に設定
								wire.FPoint = Ptlist[i];
								wire.SPoint = Ptlist[i + 1];
								wire.DrawWire();

								// 出来上がったWireをリンクの後部に持たれたWireリストに加える
								if (net.WireSeries == null) {
									net.WireSeries = new List<WireControl>();
									net.WireSeriesID = new List<string>();
									net.PartIDList = new List<string>();
								}
								// Each collection is checked before adding, so a wire or wire ID
								// already present is not listed twice.
								if(!this.net.WireSeries.Contains(wire))
									this.net.WireSeries.Add(wire);
								if(!this.net.WireSeriesID.Contains(wire.ID))
									this.net.WireSeriesID.Add(wire.ID);
								Setup_1stAnd2ndPart(wire, i);

								// WireをDesignCanvasに加える
								if(!this.designCanvas.Children.Contains(wire))
									this.designCanvas.Children.Add(wire);
							}
							if (!ID1.Contains("Wire") && !this.net.PartIDList.Contains(ID1))
								this.net.PartIDList.Add(ID1);

						}
						#endregion
					}
				}	
			}


		}

		/// <summary>
		/// コンポーネントコネクションを消して！
		/// </summary>
		public void Undo()
		{
			Load ld = new Load();
			Power pw = new Power();
			Single sing = new Single();
			LDO ldo = new LDO();
			Resistor resi = new Resistor();
			Dual dualc = new Dual();
			Capacitor capac = new Capacitor();
			// Undo acts only while the net is still on the canvas. Otherwise neither the parts nor
			// WireIndex change.
			if (this.net != null && this.designCanvas.Children.Contains(this.net)){

				// どう接続？
				string Connection_MODE = ""; 
				// After an Execute, the cached MODE is returned, so Undo targets the part Execute
				// added rather than rescanning parts whose net IDs Execute has already set.
				Connection_MODE = FindConnectionMode(Connection_MODE);

				if (Connection_MODE == "FirstInNet") {

					#region MODE == FirstInNet
					// First pass: find ID2, the part this command joined to the net, and detach
					// it. Load and Power clear NetID and lose every ID of this net's wires from
					// their children, not only the wires this command made. Two-terminal and dual
					// parts clear only the net ID of the terminal recorded in ID2Terminal.
					foreach (FrameworkElement ui in this.designCanvas.Children) {

						if (ui.Name.Contains("LoadControl")) {
							Load lo = ui as Load;
							if (lo.ID == this.ID2) {
								ld = ui as Load;
								ld.NetID = null;
								ld.ChildrenID.RemoveAll(id => net.WireSeriesID.Contains(id));
								break;
							}
						}

						if (ui.Name.Contains("Power")) {
							Power po = ui as Power;
							if (po.ID == this.ID2) {
								pw = ui as Power;
								pw.NetID = null;
								pw.ChildrenID.RemoveAll(id => net.WireSeriesID.Contains(id));
								break;
							}
						}

						if (ui.Name.Contains("SingleControl")) {
							Single si = ui as Single;
							if (si.ID == this.ID2) {
								sing = ui as Single;
								if (ID2Terminal == "In") {
									sing.InputNetID = null;

								} else if(ID2Terminal == "Out") {
									sing.OutputNetID = null;
								}

								// Each child ID is looked up as a wire and removed when that wire
								// belongs to this net. The canvas scan continues afterwards,
								// whereas the Load and Power branches break.
								for (int j = 0; j < sing.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(sing.ChildrenID[j]).NetId == net.ID)
										sing.ChildrenID.Remove(sing.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("Resistor")) {
							Resistor re = ui as Resistor;
							if (re.ID == this.ID2) {
								resi = ui as Resistor;
								if (ID2Terminal == "In") {
									resi.InputNetID = null;

								} else if(ID2Terminal == "Out") {
									resi.OutputNetID = null;
								}

								for (int j = 0; j < resi.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(resi.ChildrenID[j]).NetId == net.ID)
										resi.ChildrenID.Remove(resi.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("LDO")) {
							LDO ld2 = ui as LDO;
							if (ld2.ID == this.ID2) {
								ldo = ui as LDO;
								if (ID2Terminal == "In") {
									ldo.InputNetID = null;

								} else if(ID2Terminal == "Out") {
									ldo.OutputNetID = null;
								}

								for (int j = 0; j < ldo.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(ldo.ChildrenID[j]).NetId == net.ID)
										ldo.ChildrenID.Remove(ldo.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("DualControl")) {
							Dual dual = ui as Dual;
							if (dual.ID == this.ID2) {
								dualc = ui as Dual;
								if (ID2Terminal == "In") {
									dualc.InputNetID = null;

								} else if(ID2Terminal == "Out1") {
									dualc.OutputNetID1 = null;

								} else if(ID2Terminal == "Out2") {
									dualc.OutputNetID2 = null;
								}

								for (int j = 0; j < dualc.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(dualc.ChildrenID[j]).NetId == net.ID)
										dualc.ChildrenID.Remove(dualc.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("Capacitor")) {
							Capacitor capa = ui as Capacitor;
							if (capa.ID == this.ID2) {
								capac = ui as Capacitor;
								if (ID2Terminal == "In") {
									capac.InputNetID = null;

								} else if(ID2Terminal == "Out") {
									capac.OutputNetID = null;
								}

								for (int j = 0; j < capac.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(capac.ChildrenID[j]).NetId == net.ID)
										capac.ChildrenID.Remove(capac.ChildrenID[j]);
								}

							}
						}
					}
					// The segments Execute appended are the last Ptlist.Count - 1 entries of
					// WireSeries. For example, a net with 4 wires and a three-point list holds 6
					// after Execute, giving index 4.
					int index = net.WireSeries.Count - (Ptlist.Count - 1);
					// The scan begins at index, so every new wire is checked here.
					// Only the ChildrenID of the part already in the net is pruned.
					for(int i = index; i < this.net.WireSeries.Count; i ++) {

						foreach(FrameworkElement ui in designCanvas.Children) {
							// The branch is chosen by ID1's type name. Each canvas element of that
							// type whose ID equals ID1 then has the segment's ID removed from its
							// ChildrenID.
							if (ID1.Contains("Load")) {
								if (ui.Name.Contains("LoadControl")) {
									Load lo = ui as Load;
									if(lo.ID == ID1)
										if (lo.ChildrenID.Contains(net.WireSeries[i].ID))
											lo.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("Power")) {
								if (ui.Name.Contains("Power")) {
									Power po = ui as Power;
									if(po.ID == ID1)
										if (po.ChildrenID.Contains(net.WireSeries[i].ID))
											po.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("SingleControl")) {
								if (ui.Name.Contains("SingleControl")) {
									Single si = ui as Single;
									if(si.ID == ID1)
										if (si.ChildrenID.Contains(net.WireSeries[i].ID))
											si.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("Resistor")) {
								if (ui.Name.Contains("Resistor")) {
									Resistor re = ui as Resistor;
									if(re.ID == ID1)
										if (re.ChildrenID.Contains(net.WireSeries[i].ID))
											re.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("LDO")) {
								if (ui.Name.Contains("LDO")) {
									LDO ld2 = ui as LDO;
									if(ld2.ID == ID1)
										if (ld2.ChildrenID.Contains(net.WireSeries[i].ID))
											ld2.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("DualControl")) {
								if (ui.Name.Contains("DualControl")) {
									Dual dua = ui as Dual;
									if(dua.ID == ID1)
										if (dua.ChildrenID.Contains(net.WireSeries[i].ID))
											dua.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID1.Contains("Capacitor")) {
								if (ui.Name.Contains("Capacitor")) {
									Capacitor ca = ui as Capacitor;
									if(ca.ID == ID1)
										if (ca.ChildrenID.Contains(net.WireSeries[i].ID))
											ca.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							}
						}

					}
					// Removing at the same index shifts the next appended wire into that slot. The
					// loop therefore deletes the tail from the canvas and from both parallel lists
					// until WireSeries is back to index entries.
					while(net.WireSeries.Count > index) {
						designCanvas.Children.Remove(net.WireSeries[index]);
						net.WireSeries.Remove(net.WireSeries[index]);
						net.WireSeriesID.Remove(net.WireSeriesID[index]);
					}
					// Drops ID2, the member this mode added, from the net's part list.
					net.PartIDList.Remove(ID2);
					#endregion


				} else if (Connection_MODE == "SecondInNet") {

					#region MODE == SecondInNet
					// Mirrors the FirstInNet pass with the roles swapped: ID1 is detached, and
					// ID2's children lose the segment IDs.
					foreach (FrameworkElement ui in this.designCanvas.Children) {

						if (ui.Name.Contains("LoadControl")) {
							Load lo = ui as Load;
							if (lo.ID == this.ID1) {
								ld = ui as Load;
								ld.NetID = null;
								// Load and Power clear NetID and drop their first ChildrenID
								// entry, whichever wire it names.
								ld.ChildrenID.Remove(ld.ChildrenID[0]);
								break;
							}
						}

						if (ui.Name.Contains("Power")) {
							Power po = ui as Power;
							if (po.ID == this.ID1) {
								pw = ui as Power;
								pw.NetID = null;
								pw.ChildrenID.Remove(pw.ChildrenID[0]);
								break;
							}
						}

						if (ui.Name.Contains("SingleControl")) {
							Single si = ui as Single;
							if (si.ID == this.ID1) {
								sing = ui as Single;
								if (ID1Terminal == "In") {
									sing.InputNetID = null;

								} else if(ID1Terminal == "Out") {
									sing.OutputNetID = null;
								}

								for (int j = 0; j < sing.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(sing.ChildrenID[j]).NetId == net.ID)
										sing.ChildrenID.Remove(sing.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("Resistor")) {
							Resistor re = ui as Resistor;
							if (re.ID == this.ID1) {
								resi = ui as Resistor;
								if (ID1Terminal == "In") {
									resi.InputNetID = null;
								} else if(ID1Terminal == "Out") {
									resi.OutputNetID = null;
								}

								for (int j = 0; j < resi.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(resi.ChildrenID[j]).NetId == net.ID)
										resi.ChildrenID.Remove(resi.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("LDO")) {
							LDO ld2 = ui as LDO;
							if (ld2.ID == ID1) {
								ldo = ui as LDO;
								if (ID1Terminal == "In") {
									ldo.InputNetID = null;

								} else if(ID1Terminal == "Out") {
									ldo.OutputNetID = null;
								}

								for (int j = 0; j < ldo.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(ldo.ChildrenID[j]).NetId == net.ID)
										ldo.ChildrenID.Remove(ldo.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("DualControl")) {
							Dual dual = ui as Dual;
							if (dual.ID == ID1) {
								dualc = ui as Dual;
								if (ID1Terminal == "In") {
									dualc.InputNetID = null;
								} else if(ID1Terminal == "Out1") {
									dualc.OutputNetID1 = null;

								} else if(ID1Terminal == "Out2") {
									dualc.OutputNetID2 = null;
								}

								for (int j = 0; j < dualc.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(dualc.ChildrenID[j]).NetId == net.ID)
										dualc.ChildrenID.Remove(dualc.ChildrenID[j]);
								}

							}
						}

						if (ui.Name.Contains("Capacitor")) {
							Capacitor capa = ui as Capacitor;
							if (capa.ID == ID1) {
								capac = ui as Capacitor;
								if (ID1Terminal == "In") {
									capac.InputNetID = null;
								} else if(ID1Terminal == "Out") {
									capac.OutputNetID = null;
								}

								for (int j = 0; j < capac.ChildrenID.Count; j ++) {
									if (designCanvas.findWireControlByID(capac.ChildrenID[j]).NetId == net.ID)
										capac.ChildrenID.Remove(capac.ChildrenID[j]);
								}

							}
						}
					}
					// Same tail calculation as in the FirstInNet branch.
					int index = net.WireSeries.Count - (Ptlist.Count - 1);
					for(int i = index; i < this.net.WireSeries.Count; i ++) {
						foreach(FrameworkElement ui in designCanvas.Children) {
							if (ID2.Contains("Load")) {
								if (ui.Name.Contains("LoadControl")) {
									Load lo = ui as Load;
									if(lo.ID == ID2)
										if (lo.ChildrenID.Contains(net.WireSeries[i].ID))
											lo.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("Power")) {
								if (ui.Name.Contains("Power")) {
									Power po = ui as Power;
									if(po.ID == ID2)
										if (po.ChildrenID.Contains(net.WireSeries[i].ID))
											po.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("SingleControl")) {
								if (ui.Name.Contains("SingleControl")) {
									Single si = ui as Single;
									if(si.ID == ID2)
										if (si.ChildrenID.Contains(net.WireSeries[i].ID))
											si.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("Resistor")) {
								if (ui.Name.Contains("Resistor")) {
									Resistor re = ui as Resistor;
									if(re.ID == ID2)
										if (re.ChildrenID.Contains(net.WireSeries[i].ID))
											re.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("LDO")) {
								if (ui.Name.Contains("LDO")) {
									LDO ld2 = ui as LDO;
									if(ld2.ID == ID2)
										if (ld2.ChildrenID.Contains(net.WireSeries[i].ID))
											ld2.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("DualControl")) {
								if (ui.Name.Contains("DualControl")) {
									Dual dua = ui as Dual;
									if(dua.ID == ID2)
										if (dua.ChildrenID.Contains(net.WireSeries[i].ID))
											dua.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							} else if (ID2.Contains("Capacitor")) {
								if (ui.Name.Contains("Capacitor")) {
									Capacitor ca = ui as Capacitor;
									if(ca.ID == ID2)
										if (ca.ChildrenID.Contains(net.WireSeries[i].ID))
											ca.ChildrenID.Remove(net.WireSeries[i].ID);
								}
							}
						}

					}
					while(net.WireSeries.Count > index) {
						designCanvas.Children.Remove(net.WireSeries[index]);
						net.WireSeries.Remove(net.WireSeries[index]);
						net.WireSeriesID.Remove(net.WireSeriesID[index]);
					}
					// Drops ID1, the member this mode added, from the net's part list.
					net.PartIDList.Remove(ID1);
					#endregion
				}
				// Rewinds the counter by the number of segments, whatever the mode. If WireIndex
				// was 8 after a four-point Execute, it returns to 5, and a Redo names the new
				// wires Wire6 to Wire8 again.
				this.WireIndex -= ((Ptlist.Count - 1));
			}
		}

		/// <summary>
		/// コンポーネントコネクションををまたやって！
		/// </summary>
		public void Redo() 
		{
			// Redo is a second Execute behind the same net-on-canvas test, reusing the cached MODE
			// and the rewound WireIndex.
			if(this.net != null && this.designCanvas.Children.Contains(this.net)){
				Execute();
			}
		}

		/// <summary>
		/// Returns FirstInNet when ID1 is in the net, SecondInNet when ID2 is, or the passed
		/// default when neither is. Type is taken from the element's Name and identity from its ID.
		/// Children are visited in order and the first match ends the scan, so if both parts are
		/// members, the one earlier in Children decides; within one element, ID1 is tested first.
		/// Once MODE is no longer "Null", it is returned without scanning.
		/// </summary>
		private string FindConnectionMode(string mode)
		{
			if (this.MODE == "Null") {
				// foreachによりDesignCanvasに新規すべきコンポローネントを抽出し、終了のbreakコマンドによってたった一つのコンポローネントが抽出される。
				foreach (FrameworkElement ui in this.designCanvas.Children) {
					if(ui.Name.Contains("LoadControl")){
						Load ld = ui as Load;
						if (ld.ID == this.ID1 && ld.NetID == this.net.ID) {
							mode = "FirstInNet";
							break;
						}
						if (ld.ID == this.ID2 && ld.NetID == this.net.ID) {
							mode = "SecondInNet";
							break;
						}
					}

					if(ui.Name.Contains("Power")){
						Power pw = ui as Power;
						if (pw.ID == this.ID1 && pw.NetID == this.net.ID) {
							mode = "FirstInNet";
							break;
						}
						if (pw.ID == this.ID2 && pw.NetID == this.net.ID) {
							mode = "SecondInNet";
							break;
						}
					}

					if(ui.Name.Contains("SingleControl")){
						Single sie = ui as Single;
						// Two-terminal parts count as members when either terminal's net ID equals
						// the net's ID.
						if (sie.ID == this.ID1 && (sie.InputNetID == this.net.ID || sie.OutputNetID == this.net.ID)) {
							mode = "FirstInNet";
							break;
						}
						if (sie.ID == this.ID2 && (sie.InputNetID == this.net.ID || sie.OutputNetID == this.net.ID)) {
							mode = "SecondInNet";
							break;
						}
					}

					if(ui.Name.Contains("Resistor")){
						Resistor re = ui as Resistor;
						if (re.ID == this.ID1 && (re.InputNetID == this.net.ID || re.OutputNetID == this.net.ID)) {
							mode = "FirstInNet";
							break;
						}
						if (re.ID == this.ID2 && (re.InputNetID == this.net.ID || re.OutputNetID == this.net.ID)) {
							mode = "SecondInNet";
							break;
						}
					}

					if(ui.Name.Contains("LDO")){
						LDO ldo = ui as LDO;
						if (ldo.ID == this.ID1 && (ldo.InputNetID == this.net.ID || ldo.OutputNetID == this.net.ID)) {
							mode = "FirstInNet";
							break;
						}
						if (ldo.ID == this.ID2 && (ldo.InputNetID == this.net.ID || ldo.OutputNetID == this.net.ID)) {
							mode = "SecondInNet";
							break;
						}
					}

					// Wire endpoints can match too. Execute never builds such commands, but Title
					// and Undo still see the mode found here.
					if(ui.Name.Contains("Wire")){
						WireControl wi = ui as WireControl;

						if (wi.ID == this.ID1 && wi.NetId == this.net.ID) {
							mode = "FirstInNet";
							break;
						}
						if (wi.ID == this.ID2 && wi.NetId == this.net.ID) {
							mode = "SecondInNet";
							break;
						}
					}
					if(ui.Name.Contains("DualControl")){
						Dual du = ui as Dual;
						// A dual part matches on its input or on either output.
						if (du.ID == this.ID1 && (du.InputNetID == this.net.ID || du.OutputNetID1 == this.net.ID || du.OutputNetID2 == this.net.ID)) {
							mode = "FirstInNet";
							break;
						}
						if (du.ID == this.ID2 && (du.InputNetID == this.net.ID || du.OutputNetID1 == this.net.ID || du.OutputNetID2 == this.net.ID)) {
							mode = "SecondInNet";
							break;
						}
					}

					if(ui.Name.Contains("Capacitor")){
						Capacitor ca = ui as Capacitor;
						if (ca.ID == this.ID1 && (ca.InputNetID == this.net.ID || ca.OutputNetID == this.net.ID)) {
							mode = "FirstInNet";
							break;
						}
						if (ca.ID == this.ID2 && (ca.InputNetID == this.net.ID || ca.OutputNetID == this.net.ID)) {
							mode = "SecondInNet";
							break;
						}
					}
				}
				return mode;
			}else {
				return this.MODE;
			}
		}

		/// <summary>
		/// Gets the title for the command
		/// </summary>
		public string Title 
		{
			// Before Execute, each FindConnectionMode call scans the canvas; afterwards both
			// return the cached MODE. The label names ID1 in FirstInNet and ID2 in SecondInNet,
			// and reads "Unexpected Mode" when neither part is in the net.
			get
			{
				string Connection_MODE = ""; 
				if(FindConnectionMode(Connection_MODE) == "FirstInNet") {
					return "Add " + ID1 + " To " + net.ID;
				}else if(FindConnectionMode(Connection_MODE) == "SecondInNet") {
					return "Add " + ID2 + " To " + net.ID;
				}else {
					return "Unexpected Mode";
				}
			}
			// Assignments are discarded; the title is always computed.
			set { }
		}

		/// <summary>
		/// Gets the value to combine commands by command
		/// </summary>
		public int Grouping 
		{
			// Always 0 and the setter discards values, so every instance reports the same
			// grouping.
			get { return 0; }
			set { }
		}

		/// <summary>
		/// Binds a segment to an endpoint part: a of 0 binds it to ID1, and a equal to Ptlist.Count
		/// - 2 binds it to ID2; with two points both hold. Binding adds the wire ID to the part's
		/// ChildrenID once and sets the net ID on the constructor's chosen terminal, or NetID for
		/// Load and Power. A null terminal, or any other value of a, changes nothing.
		/// </summary>
		private void Setup_1stAnd2ndPart(WireControl wire, int a) {
			if (a == 0) {
				if (ID1.Contains("Load")) {
					Load ld = designCanvas.findLoadByID(ID1);
					if (!ld.ChildrenID.Contains(wire.ID))
					ld.ChildrenID.Add(wire.ID);
					ld.NetID = this.net.ID;
				}
				if (ID1.Contains("Power")) {
					Power pw = designCanvas.findPowerByID(ID1);
					if (!pw.ChildrenID.Contains(wire.ID))
					pw.ChildrenID.Add(wire.ID);
					pw.NetID = this.net.ID;
				}
				// Two-terminal parts need a matching terminal name, so only one of the In and Out
				// blocks applies for a given ID1Terminal.
				if (ID1.Contains("SingleControl") && ID1Terminal == "In") {
					Single sing = designCanvas.findSingleByID(ID1);
					if (!sing.ChildrenID.Contains(wire.ID))
					sing.ChildrenID.Add(wire.ID);
					sing.InputNetID = this.net.ID;
				}
				if (ID1.Contains("SingleControl") && ID1Terminal == "Out") {
					Single sing = designCanvas.findSingleByID(ID1);
					if (!sing.ChildrenID.Contains(wire.ID))
					sing.ChildrenID.Add(wire.ID);
					sing.OutputNetID = this.net.ID;
				}
				if (ID1.Contains("Resistor") && ID1Terminal == "In") {
					Resistor resi = designCanvas.findResistorByID(ID1);
					if (!resi.ChildrenID.Contains(wire.ID))
					resi.ChildrenID.Add(wire.ID);
					resi.InputNetID = this.net.ID;
				}
				if (ID1.Contains("Resistor") && ID1Terminal == "Out") {
					Resistor resi = designCanvas.findResistorByID(ID1);
					if (!resi.ChildrenID.Contains(wire.ID))
					resi.ChildrenID.Add(wire.ID);
					resi.OutputNetID = this.net.ID;
				}
				if (ID1.Contains("LDO") && ID1Terminal == "In") {
					LDO ldo = designCanvas.findLDOByID(ID1);
					if (!ldo.ChildrenID.Contains(wire.ID))
					ldo.ChildrenID.Add(wire.ID);
					ldo.InputNetID = this.net.ID;
				}
				if (ID1.Contains("LDO") && ID1Terminal == "Out") {
					LDO ldo = designCanvas.findLDOByID(ID1);
					if (!ldo.ChildrenID.Contains(wire.ID))
					ldo.ChildrenID.Add(wire.ID);
					ldo.OutputNetID = this.net.ID;
				}
				// Dual parts have three terminals, each with its own net ID field.
				if (ID1.Contains("DualControl") && ID1Terminal == "In") {
					Dual du = designCanvas.findDualByID(ID1);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.InputNetID = this.net.ID;
				}
				if (ID1.Contains("DualControl") && ID1Terminal == "Out1") {
					Dual du = designCanvas.findDualByID(ID1);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.OutputNetID1 = this.net.ID;
				}
				if (ID1.Contains("DualControl") && ID1Terminal == "Out2") {
					Dual du = designCanvas.findDualByID(ID1);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.OutputNetID2 = this.net.ID;
				}
				if (ID1.Contains("Capacitor") && ID1Terminal == "In") {
					Capacitor capa = designCanvas.findCapacitorByID(ID1);
					if (!capa.ChildrenID.Contains(wire.ID))
					capa.ChildrenID.Add(wire.ID);
					capa.InputNetID = this.net.ID;
				}
				if (ID1.Contains("Capacitor") && ID1Terminal == "Out") {
					Capacitor capa = designCanvas.findCapacitorByID(ID1);
					if (!capa.ChildrenID.Contains(wire.ID))
					capa.ChildrenID.Add(wire.ID);
					capa.OutputNetID = this.net.ID;
				}
			}
			// This is not an else-if: with two points Count - 2 is 0, so the same call also binds
			// ID2.
			if (a == this.Ptlist.Count - 2) {
				if (ID2.Contains("Load")) {
					Load ld = designCanvas.findLoadByID(ID2);
					if (!ld.ChildrenID.Contains(wire.ID))
					ld.ChildrenID.Add(wire.ID);
					ld.NetID = this.net.ID;
				}
				if (ID2.Contains("Power")) {
					Power pw = designCanvas.findPowerByID(ID2);
					if (!pw.ChildrenID.Contains(wire.ID))
					pw.ChildrenID.Add(wire.ID);
					pw.NetID = this.net.ID;
				}
				if (ID2.Contains("SingleControl") && ID2Terminal == "In") {
					Single sing = designCanvas.findSingleByID(ID2);
					if (!sing.ChildrenID.Contains(wire.ID))
					sing.ChildrenID.Add(wire.ID);
					sing.InputNetID = this.net.ID;
				}
				if (ID2.Contains("SingleControl") && ID2Terminal == "Out") {
					Single sing = designCanvas.findSingleByID(ID2);
					if (!sing.ChildrenID.Contains(wire.ID))
					sing.ChildrenID.Add(wire.ID);
					sing.OutputNetID = this.net.ID;
				}
				if (ID2.Contains("Resistor") && ID2Terminal == "In") {
					Resistor resi = designCanvas.findResistorByID(ID2);
					if (!resi.ChildrenID.Contains(wire.ID))
					resi.ChildrenID.Add(wire.ID);
					resi.InputNetID = this.net.ID;
				}
				if (ID2.Contains("Resistor") && ID2Terminal == "Out") {
					Resistor resi = designCanvas.findResistorByID(ID2);
					if (!resi.ChildrenID.Contains(wire.ID))
					resi.ChildrenID.Add(wire.ID);
					resi.OutputNetID = this.net.ID;
				}
				if (ID2.Contains("LDO") && ID2Terminal == "In") {
					LDO ldo = designCanvas.findLDOByID(ID2);
					if (!ldo.ChildrenID.Contains(wire.ID))
					ldo.ChildrenID.Add(wire.ID);
					ldo.InputNetID = this.net.ID;
				}
				if (ID2.Contains("LDO") && ID2Terminal == "Out") {
					LDO ldo = designCanvas.findLDOByID(ID2);
					if (!ldo.ChildrenID.Contains(wire.ID))
					ldo.ChildrenID.Add(wire.ID);
					ldo.OutputNetID = this.net.ID;
				}
				if (ID2.Contains("DualControl") && ID2Terminal == "In") {
					Dual du = designCanvas.findDualByID(ID2);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.InputNetID = this.net.ID;
				}
				if (ID2.Contains("DualControl") && ID2Terminal == "Out1") {
					Dual du = designCanvas.findDualByID(ID2);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.OutputNetID1 = this.net.ID;
				}
				if (ID2.Contains("DualControl") && ID2Terminal == "Out2") {
					Dual du = designCanvas.findDualByID(ID2);
					if (!du.ChildrenID.Contains(wire.ID))
					du.ChildrenID.Add(wire.ID);
					du.OutputNetID2 = this.net.ID;
				}
				if (ID2.Contains("Capacitor") && ID2Terminal == "In") {
					Capacitor capa = designCanvas.findCapacitorByID(ID2);
					if (!capa.ChildrenID.Contains(wire.ID))
					capa.ChildrenID.Add(wire.ID);
					capa.InputNetID = this.net.ID;
				}
				if (ID2.Contains("Capacitor") && ID2Terminal == "Out") {
					Capacitor capa = designCanvas.findCapacitorByID(ID2);
					if (!capa.ChildrenID.Contains(wire.ID))
					capa.ChildrenID.Add(wire.ID);
					capa.OutputNetID = this.net.ID;
				}
			}
		}
	}
}
