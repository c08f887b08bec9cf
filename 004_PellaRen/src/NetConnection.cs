/*
 * Represents a net as a WPF control that holds lists of wires, nodes, junctions and ID strings,
 * plus the design canvas it belongs to. NetCon puts the wire list onto that canvas's children.
 * When the first wire is already on the canvas, NetCon adds only the wires that are not yet
 * placed. Every list and the canvas are plain settable properties, so callers must set WireSeries
 * and canvas before NetCon can add anything.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using PellaRen;
using System.Diagnostics.Eventing.Reader;

namespace PellaRen
{
    public class NetConnection: Control, IIdentifiable
    {
        /// <summary>
        /// Ordered wires of the net; NetCon reads them through WireSeries and uses index 0 to
        /// decide whether any are already placed.
        /// </summary>
        private List<WireControl> _wireSeries;
        private List<CommonNode> _junction;
        private List<String> _wireSeriesID;
        private List<String> _partIDList;
        private String _id           ;
        private List<CommonNode> _node              ;
        private DesignCanvas _canvas;
        public NetConnection()
        {
            // At construction _wireSeries is still null, so this call returns without touching any
            // canvas.
            NetCon(canvas);
            this.Name = "NetConnection";
            Node = new List<CommonNode>();
        }
        public void NetCon(DesignCanvas designCanvas)
        {           
            //add this netcon to designer
            List<WireControl> wireSeries = new List<WireControl>();
            // The list created on the line above is replaced, so wireSeries is the stored list
            // itself, or null if none was set.
            wireSeries = this.WireSeries;
            if (wireSeries != null)
            {
                // If the first wire is already a child, the leading wires are taken as placed and
                // only the rest are added.
                if (canvas.Children.Contains(wireSeries[0]))
                {
                    int indexRecord = 0;
                    int c = 0;
                    // Stops at the first wire missing from the children; with four wires where
                    // wires 0 and 1 are present, c ends at 2.
                    while (c < wireSeries.Count && canvas.Children.Contains(wireSeries[c]))
                    {
                        indexRecord = c;
                        c++;
                    }
                    indexRecord = c;
                    // Starts from c, so in that example wires 2 and 3 are added.
                    for (; indexRecord < wireSeries.Count; indexRecord++)
                    {
                        canvas.Children.Add(wireSeries[indexRecord]);
                    }
                }
                else
                {
                    // Nothing is placed yet, so every wire is added in list order.
                    for (int c = 0; c < wireSeries.Count; c++)
                    {
                        canvas.Children.Add(wireSeries[c]);
                    }
                }
            }
        }

        public List<WireControl> WireSeries
        {
            get
            {
                return _wireSeries;
            }
            set
            {
                this._wireSeries = value;
            }
        }

        public List<CommonNode> Junction
        {
            get
            {
                return _junction;
            }
            set
            {
                this._junction = value;
            }
        }

        public List<String> WireSeriesID
        {
            get
            {
                return _wireSeriesID;
            }
            set
            {
                this._wireSeriesID = value;
            }
        }

        public List<String> PartIDList
        {
            get
            {
                return _partIDList;
            }
            set
            {
                this._partIDList = value;
            }
        }

        public String ID
        {
            get
            {
                return _id;
            }
            set
            {
                this._id = value;
            }
        }
        public List<CommonNode> Node
        {
            get
            {
                return _node;
            }
            set
            {
                _node = value;
            }
        }

        /// <summary>
        /// NetCon adds the wires to this canvas, so it must be set before NetCon runs with a
        /// non-null WireSeries.
        /// </summary>
        public DesignCanvas canvas
        {
            get
            {
                return _canvas;
            }
            set
            {
                _canvas = value;
            }
        }
    }
}
