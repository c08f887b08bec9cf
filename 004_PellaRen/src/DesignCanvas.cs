/*
 * A WPF canvas that finds its child elements by string ID. findByID searches the children that
 * implement IIdentifiable, and each typed finder narrows that one result with an "as" cast.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PellaRen
{
    public class DesignCanvas:Canvas
    {
        private string iD;
        private int cCounter;

        public DesignCanvas()
            : base()
        {
        }

        public string ID
        {
            get { return this.iD; }
            set { this.iD = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class changes it when children are added or removed.
        /// </summary>
        public int componentCount
        {
            get { return this.cCounter; }
            set { this.cCounter = value; }
        }
        /// <summary>
        /// IDs are compared with case-sensitive string equality. With duplicate IDs, the earliest
        /// child in Children order wins, and no match returns null.
        /// </summary>
        public IIdentifiable findByID(string ID)
        {
            var partsOnCanvas = this.Children.OfType<IIdentifiable>();
            if (partsOnCanvas.Any(part => part.ID == ID))
            {
                return partsOnCanvas.First(part => part.ID == ID);
            }
            else
                return null;


        }
        /// <summary>
        /// Returns null when no child has the ID, and also when the first match is another type; a
        /// later child of this type with the same ID is never reached.
        /// </summary>
        public Capacitor findCapacitorByID(string ID)
        {
            return findByID(ID) as Capacitor;
        }

        public Dual findDualByID(string ID)
        {
            return findByID(ID) as Dual;
        }

        public LDO findLDOByID(string ID)
        {
            return findByID(ID) as LDO;
        }

        public Load findLoadByID(string ID)
        {
            return findByID(ID) as Load;
        }

        public Power findPowerByID(string ID)
        {
            return findByID(ID) as Power;
        }

        public Resistor findResistorByID(string ID)
        {
            return findByID(ID) as Resistor;
        }

        public Single findSingleByID(string ID)
        {
            return findByID(ID) as Single;
        }

        public WireControl findWireControlByID(string ID)
        {
            return findByID(ID) as WireControl;
        }
        public NetConnection findNetConnectionByID(string ID)
        {
            return findByID(ID) as NetConnection;
        }
    }
}
