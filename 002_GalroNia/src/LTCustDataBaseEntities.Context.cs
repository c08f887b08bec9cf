namespace GalroNia
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    
    /// <summary>
    /// Object context for the user parts database, UserLibraries\LTCustDataBase.sdf (connection string 'LTCustDataBaseEntities').
    /// </summary>
    public partial class LTCustDataBaseEntities : ObjectContext
    {
        /// <summary>
        /// Opens the store through the named connection string in the application config file, with
        /// LTCustDataBaseEntities as the default container name, so that entry must exist there.
        /// </summary>
        public LTCustDataBaseEntities()
            : base("name=LTCustDataBaseEntities", "LTCustDataBaseEntities")
        {
            // With lazy loading on, related entities are queried the first time their navigation
            // property is read, which needs this context to still be open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        private ObjectSet<CustInductor> _CustInductors;
    
        /// <summary>
        /// Each set is created on first read and cached, so every later read from the same context
        /// returns the same ObjectSet instance.
        /// </summary>
        public ObjectSet<CustInductor> CustInductors
        {
            get
            {
                if ((_CustInductors == null))
                {
                    _CustInductors = base.CreateObjectSet<CustInductor>("CustInductors");
                }
                return _CustInductors;
            }
        }
    
        private ObjectSet<CustDiode> _CustDiodes;
    
        public ObjectSet<CustDiode> CustDiodes
        {
            get
            {
                if ((_CustDiodes == null))
                {
                    _CustDiodes = base.CreateObjectSet<CustDiode>("CustDiodes");
                }
                return _CustDiodes;
            }
        }
    
        private ObjectSet<CustSenseResistor> _CustSenseResistors;
    
        public ObjectSet<CustSenseResistor> CustSenseResistors
        {
            get
            {
                if ((_CustSenseResistors == null))
                {
                    _CustSenseResistors = base.CreateObjectSet<CustSenseResistor>("CustSenseResistors");
                }
                return _CustSenseResistors;
            }
        }
    }
}
