namespace GalroNia
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    
    /// <summary>
    /// Object context for the user parts database, UserLibraries\LTCustDataBase.sdf (connection string 'LTCustDataBaseEntities').
    /// </summary>
    public partial class LTCustDataBaseEntities : ObjectContext
    {
        public LTCustDataBaseEntities()
            : base("name=LTCustDataBaseEntities", "LTCustDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public LTCustDataBaseEntities(string connectionString)
            : base(connectionString, "LTCustDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public LTCustDataBaseEntities(EntityConnection connection)
            : base(connection, "LTCustDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        private ObjectSet<CustInductor> _CustInductors;
    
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
    
        public void AddToCustInductors(CustInductor custInductor)
        {
            base.AddObject("CustInductors", custInductor);
        }
    
        public void AddToCustDiodes(CustDiode custDiode)
        {
            base.AddObject("CustDiodes", custDiode);
        }
    
        public void AddToCustSenseResistors(CustSenseResistor custSenseResistor)
        {
            base.AddObject("CustSenseResistors", custSenseResistor);
        }
    }
}
