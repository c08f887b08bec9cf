namespace GalroNia
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    
    /// <summary>
    /// Object context for the user capacitors, table CustCapacitor of UserLibraries\LTCustDataBase.sdf (connection string 'SolteZoEntities').
    /// </summary>
    public partial class SolteZoEntities : ObjectContext
    {
        /// <summary>
        /// Reads the 'SolteZoEntities' connection string from configuration; the second argument
        /// names the default entity container.
        /// </summary>
        public SolteZoEntities()
            : base("name=SolteZoEntities", "SolteZoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        private ObjectSet<CustCapacitor> _CustCapacitors;
    
        public ObjectSet<CustCapacitor> CustCapacitors
        {
            get
            {
                // Created on first use, then reused for the rest of this context's lifetime.
                if ((_CustCapacitors == null))
                {
                    _CustCapacitors = base.CreateObjectSet<CustCapacitor>("CustCapacitors");
                }
                return _CustCapacitors;
            }
        }
    }
}
