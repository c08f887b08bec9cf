/*
 * Records a connection command between two clicked components on a design canvas. The constructor
 * rejects null canvas, connection, point list and IDs, then stores the inputs. For each clicked ID
 * it picks a component kind by substring, looks that component up on the canvas, and checks which
 * of its terminal coordinates appear in the wire's point list. The result goes into ID1Terminal
 * and ID2Terminal as "In", "Out", "Out1" or "Out2".
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;


namespace PellaRen
{
    internal partial class AddJunction : IDiagramCommand//添加连接线命令
    {

        public DesignCanvas designCanvas { get; set; }// 画布
        public NetConnection net { get; set; }//连线
        public string ID1 { get; set; }
        public string ID2 { get; set; }
        /// <summary>
        /// Wire path points; terminal detection matches entries here by exact Point equality, with
        /// no tolerance for nearby coordinates.
        /// </summary>
        public List<Point> Ptlist { get; set; }
        public int WireIndex { get; set; }
        /// <summary>
        /// Stays null when no terminal coordinate of the first component is in Ptlist, or when its
        /// ID matches none of the known kinds.
        /// </summary>
        public string ID1Terminal { get; set; }
        public string ID2Terminal { get; set; }
        public Point AdjPt { get; set; }
        
        

        /// <summary>
        /// Holds the text "Null", which is not a null reference.
        /// </summary>
        private string MODE = "Null";
        /// <summary>
        /// wireIndex and adjustpoint are value types, so they are stored without a null check.
        /// </summary>
        public AddJunction(DesignCanvas canvas, NetConnection netConnection, List<Point> ptlist,int wireIndex, string Click1_ID, string Click2_ID, Point adjustpoint)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (netConnection == null)
                throw new ArgumentNullException("net");
            if (ptlist == null)
                throw new ArgumentNullException("Pointlist");
            if (Click1_ID == null)
                throw new ArgumentNullException("ID1");
            if (Click2_ID == null)
                throw new ArgumentNullException("ID2");
            designCanvas = canvas;
            net = netConnection;
            Ptlist = ptlist;
            WireIndex = wireIndex;
            AdjPt = adjustpoint;


            //判断Click1是哪个端子
            if (Click1_ID.Contains("SingleControl"))
            {
                // The component is looked up with the raw Click1_ID parameter because ID1 is only
                // assigned at the end of the constructor.
                Single single0 = designCanvas.findSingleByID(Click1_ID);
                // List.Contains compares X and Y exactly. A terminal coordinate that differs from
                // the path point by any fraction does not match.
                if (ptlist.Contains(single0.InputTerminalCoord))
                {
                    ID1Terminal = "In";
                }
                if (ptlist.Contains(single0.OutputTerminalCoord))
                {
                    ID1Terminal = "Out";
                }
            }
            // The second click is resolved the same way, but into ID2Terminal.
            if (Click2_ID.Contains("SingleControl"))
            {
                Single single1 = designCanvas.findSingleByID(Click2_ID);
                if (ptlist.Contains(single1.InputTerminalCoord))
                {
                    ID2Terminal = "In";
                }
                if (ptlist.Contains(single1.OutputTerminalCoord))
                {
                    ID2Terminal = "Out";
                }
            }
            if (Click1_ID.Contains("Resistor"))
            {
                Resistor Resistor2 = designCanvas.findResistorByID(Click1_ID);
                if (ptlist.Contains(Resistor2.InputTerminalCoord))
                {
                    ID1Terminal = "In";
                }
                if (ptlist.Contains(Resistor2.OutputTerminalCoord))
                {
                    ID1Terminal = "Out";
                }
            }
            if (Click2_ID.Contains("Resistor"))
            {
                Resistor Resistor3 = designCanvas.findResistorByID(Click2_ID);
                if (ptlist.Contains(Resistor3.InputTerminalCoord))
                {
                    ID2Terminal = "In";
                }
                if (ptlist.Contains(Resistor3.OutputTerminalCoord))
                {
                    ID2Terminal = "Out";
                }
            }
            if (Click1_ID.Contains("LDO"))
            {
                LDO ldo0 = designCanvas.findLDOByID(Click1_ID);

                if (ptlist.Contains(ldo0.InputTerminalCoord))
                {
                    ID1Terminal = "In";
                }
                if (ptlist.Contains(ldo0.OutputTerminalCoord))
                {
                    ID1Terminal = "Out";
                }
            }
            if (Click2_ID.Contains("LDO"))
            {
                LDO ldo1 = designCanvas.findLDOByID(Click2_ID);

                if (ptlist.Contains(ldo1.InputTerminalCoord))
                {
                    ID2Terminal = "In";
                }
                if (ptlist.Contains(ldo1.OutputTerminalCoord))
                {
                    ID2Terminal = "Out";
                }
            }
            // A dual component has one input and two outputs, tested in the order In, Out1, Out2.
            // If a path passes both outputs, the result is "Out2".
            if (Click1_ID.Contains("DualControl"))
            {
                Dual dual0 = designCanvas.findDualByID(Click1_ID);

                if (ptlist.Contains(dual0.InputTerminalCoord))
                {
                    ID1Terminal = "In";
                }
                if (ptlist.Contains(dual0.OutputTerminalCoord1))
                {
                    ID1Terminal = "Out1";
                }
                if (ptlist.Contains(dual0.OutputTerminalCoord2))
                {
                    ID1Terminal = "Out2";
                }
            }
             if (Click2_ID.Contains("DualControl"))
            {
                Dual dual1 = designCanvas.findDualByID(Click2_ID);

                if (ptlist.Contains(dual1.InputTerminalCoord))
                {
                    ID2Terminal = "In";
                }
                if (ptlist.Contains(dual1.OutputTerminalCoord1))
                {
                    ID2Terminal = "Out1";
                }
                if (ptlist.Contains(dual1.OutputTerminalCoord2))
                {
                    ID2Terminal = "Out2";
                }
            }
             // Capacitor follows the same two-terminal pattern as Single, Resistor and LDO.
             if (Click1_ID.Contains("Capacitor"))
             {
                 Capacitor Capacitor0 = designCanvas.findCapacitorByID(Click1_ID);
                 if (ptlist.Contains(Capacitor0.InputTerminalCoord))
                 {
                     ID1Terminal = "In";
                 }
                 if (ptlist.Contains(Capacitor0.OutputTerminalCoord))
                 {
                     ID1Terminal = "Out";
                 }
             }
             if (Click2_ID.Contains("Capacitor"))
             {
                 Capacitor Capacitor1 = designCanvas.findCapacitorByID(Click2_ID);
                 if (ptlist.Contains(Capacitor1.InputTerminalCoord))
                 {
                     ID2Terminal = "In";
                 }
                 if (ptlist.Contains(Capacitor1.OutputTerminalCoord))
                 {
                     ID2Terminal = "Out";
                 }
             }

            // The IDs are stored only after both terminals have been resolved.
            ID1 = Click1_ID;
            ID2 = Click2_ID;
            





        }


       
    }
}
