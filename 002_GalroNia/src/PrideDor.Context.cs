using System.Data.EntityClient;
using System.Data.Objects;

namespace GalroNia
{
    #region Contexts
    
    /// <summary>
    /// Object context for the parts database. Each entity set is exposed as a typed ObjectSet, and
    /// every set name passed below must match an entity set in the "PrideDor" container named in
    /// the constructors, or the first call that uses it throws.
    /// </summary>
    public class PrideDor : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Inicializa uma nova instância de PrideDor usando a cadeia de conexões 'PrideDor' encontrada no arquivo de configurações do aplicativo ou do web.config.
        /// </summary>
        public PrideDor() : base("name=PrideDor", "PrideDor")
        {
            // Lazy loading is switched on in every constructor so that navigation properties on
            // loaded parts fetch their related rows on first access; turning it off here would
            // leave those properties empty unless callers load them explicitly.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Inicializa uma nova instância de PrideDor.
        /// </summary>
        public PrideDor(string connectionString) : base(connectionString, "PrideDor")
        {
            // Kept the same as the default constructor, so a context built from an explicit
            // connection string resolves related parts the same way.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Inicializa uma nova instância de PrideDor.
        /// </summary>
        public PrideDor(EntityConnection connection) : base(connection, "PrideDor")
        {
            // Kept the same as the other constructors. The caller owns the connection passed in,
            // and the context works against that connection instead of building its own.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties

        public ObjectSet<InternalComponent> InternalComponents
        {
            get
            {
                // A context is not meant to be shared across threads, so this check-then-create
                // has no locking; two threads racing here could each create a set.
                if ((_InternalComponents == null))
                {
                    // The set is created only on first access and then cached, so every later read
                    // of this property returns the same ObjectSet instance for the lifetime of
                    // this context. The string must equal the entity set name in the model.
                    _InternalComponents = base.CreateObjectSet<InternalComponent>("InternalComponents");
                }
                return _InternalComponents;
            }
        }
        private ObjectSet<InternalComponent> _InternalComponents;

        public ObjectSet<IcParameter> IcParameters
        {
            get
            {
                if ((_IcParameters == null))
                {
                    _IcParameters = base.CreateObjectSet<IcParameter>("IcParameters");
                }
                return _IcParameters;
            }
        }
        private ObjectSet<IcParameter> _IcParameters;

        public ObjectSet<MOSFET> MOSFETs
        {
            get
            {
                if ((_MOSFETs == null))
                {
                    _MOSFETs = base.CreateObjectSet<MOSFET>("MOSFETs");
                }
                return _MOSFETs;
            }
        }
        private ObjectSet<MOSFET> _MOSFETs;

        public ObjectSet<Inductor> Inductors
        {
            get
            {
                if ((_Inductors == null))
                {
                    _Inductors = base.CreateObjectSet<Inductor>("Inductors");
                }
                return _Inductors;
            }
        }
        private ObjectSet<Inductor> _Inductors;

        public ObjectSet<Capacitor> Capacitors
        {
            get
            {
                if ((_Capacitors == null))
                {
                    _Capacitors = base.CreateObjectSet<Capacitor>("Capacitors");
                }
                return _Capacitors;
            }
        }
        private ObjectSet<Capacitor> _Capacitors;

        public ObjectSet<Warning> Warnings
        {
            get
            {
                if ((_Warnings == null))
                {
                    _Warnings = base.CreateObjectSet<Warning>("Warnings");
                }
                return _Warnings;
            }
        }
        private ObjectSet<Warning> _Warnings;

        public ObjectSet<PartList> PartLists
        {
            get
            {
                if ((_PartLists == null))
                {
                    _PartLists = base.CreateObjectSet<PartList>("PartLists");
                }
                return _PartLists;
            }
        }
        private ObjectSet<PartList> _PartLists;

        public ObjectSet<SlopeCompSlope> SlopeCompSlopes
        {
            get
            {
                if ((_SlopeCompSlopes == null))
                {
                    _SlopeCompSlopes = base.CreateObjectSet<SlopeCompSlope>("SlopeCompSlopes");
                }
                return _SlopeCompSlopes;
            }
        }
        private ObjectSet<SlopeCompSlope> _SlopeCompSlopes;

        public ObjectSet<Toolbox> Toolboxes
        {
            get
            {
                if ((_Toolboxes == null))
                {
                    _Toolboxes = base.CreateObjectSet<Toolbox>("Toolboxes");
                }
                return _Toolboxes;
            }
        }
        private ObjectSet<Toolbox> _Toolboxes;

        public ObjectSet<Solution> Solutions
        {
            get
            {
                if ((_Solutions == null))
                {
                    _Solutions = base.CreateObjectSet<Solution>("Solutions");
                }
                return _Solutions;
            }
        }
        private ObjectSet<Solution> _Solutions;

        public ObjectSet<Diode> Diodes
        {
            get
            {
                if ((_Diodes == null))
                {
                    _Diodes = base.CreateObjectSet<Diode>("Diodes");
                }
                return _Diodes;
            }
        }
        private ObjectSet<Diode> _Diodes;

        public ObjectSet<SenseResistor> SenseResistors
        {
            get
            {
                if ((_SenseResistors == null))
                {
                    _SenseResistors = base.CreateObjectSet<SenseResistor>("SenseResistors");
                }
                return _SenseResistors;
            }
        }
        private ObjectSet<SenseResistor> _SenseResistors;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet InternalComponents. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToInternalComponents(InternalComponent internalComponent)
        {
            // AddObject only marks the object as Added in this context; nothing reaches the
            // database until SaveChanges is called. The set name must match the one used by the
            // InternalComponents property, or the object lands in the wrong set or the call
            // throws.
            base.AddObject("InternalComponents", internalComponent);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet IcParameters. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToIcParameters(IcParameter icParameter)
        {
            // Same contract as the other AddTo methods: the record is pending until SaveChanges,
            // and adding an object already tracked by another context throws.
            base.AddObject("IcParameters", icParameter);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet MOSFETs. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToMOSFETs(MOSFET mOSFET)
        {
            base.AddObject("MOSFETs", mOSFET);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Inductors. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToInductors(Inductor inductor)
        {
            base.AddObject("Inductors", inductor);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Capacitors. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToCapacitors(Capacitor capacitor)
        {
            base.AddObject("Capacitors", capacitor);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Warnings. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToWarnings(Warning warning)
        {
            base.AddObject("Warnings", warning);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet PartLists. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToPartLists(PartList partList)
        {
            base.AddObject("PartLists", partList);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet SlopeCompSlopes. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToSlopeCompSlopes(SlopeCompSlope slopeCompSlope)
        {
            base.AddObject("SlopeCompSlopes", slopeCompSlope);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Toolboxes. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToToolboxes(Toolbox toolbox)
        {
            base.AddObject("Toolboxes", toolbox);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Solutions. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToSolutions(Solution solution)
        {
            // Saved solutions follow the same rule. Related objects reachable from the added one
            // are added along with it, so a graph added here is inserted as a whole on save.
            base.AddObject("Solutions", solution);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet Diodes. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToDiodes(Diode diode)
        {
            base.AddObject("Diodes", diode);
        }
    
        /// <summary>
        /// Método obsoleto para adicionar um novo objeto ao ObjectSet SenseResistors. Considere usar o método .Add do ObjectSet associado.
        /// </summary>
        public void AddToSenseResistors(SenseResistor senseResistor)
        {
            // Like the other AddTo methods, this does the same as calling Add on the
            // SenseResistors set. Both routes leave the context in the same state.
            base.AddObject("SenseResistors", senseResistor);
        }

        #endregion
    }

    #endregion
}
