namespace GalroNia
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    
    /// <summary>
    /// Object context for the user capacitors, table CustCapacitor of UserLibraries\LTCustDataBase.sdf (connection string 'SolteZoEntities').
    /// </summary>
    public partial class SolteZoEntities : ObjectContext
    {
        public SolteZoEntities()
            : base("name=SolteZoEntities", "SolteZoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public SolteZoEntities(string connectionString)
            : base(connectionString, "SolteZoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public SolteZoEntities(EntityConnection connection)
            : base(connection, "SolteZoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        private ObjectSet<CustCapacitor> _CustCapacitors;
    
        public ObjectSet<CustCapacitor> CustCapacitors
        {
            get
            {
                if ((_CustCapacitors == null))
                {
                    _CustCapacitors = base.CreateObjectSet<CustCapacitor>("CustCapacitors");
                }
                return _CustCapacitors;
            }
        }
    
        public void AddToCustCapacitors(CustCapacitor custCapacitor)
        {
            base.AddObject("CustCapacitors", custCapacitor);
        }
    }
}
