/*
 * Entity Framework object context for the PlannerDataBaseEntities model container that exposes its
 * Solutions entity set. Each constructor takes a different connection source: the named connection
 * string, an explicit string or an open EntityConnection, and each turns on lazy loading.
 */
namespace PellaRen
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public class PlannerDataBaseEntities : ObjectContext
    {
        public PlannerDataBaseEntities()
            : base("name=PlannerDataBaseEntities", "PlannerDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public PlannerDataBaseEntities(string connectionString)
            : base(connectionString, "PlannerDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public PlannerDataBaseEntities(EntityConnection connection)
            : base(connection, "PlannerDataBaseEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        public ObjectSet<Solution> Solutions
        {
            get
            {
                // The object set is created on first access and cached, so later reads return the
                // same instance.
                if ((_Solutions == null))
                {
                    _Solutions = base.CreateObjectSet<Solution>("Solutions");
                }
                return _Solutions;
            }
        }
        private ObjectSet<Solution> _Solutions;
    
        /// <summary>
        /// Queues a Solution for insertion, and the row is written only when the context saves its
        /// changes.
        /// </summary>
        public void AddToSolutions(Solution solution)
        {
            base.AddObject("Solutions", solution);
        }
    }
}
