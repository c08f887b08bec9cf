namespace PellaRen
{
	using System.Data.Objects;
	using System.Data.Objects.DataClasses;
	using System.Data.EntityClient;
	
	/// <summary>
	/// There are no comments for PellaRen.PlannerCustSolutionDataBaseEntities in the schema.
	/// </summary>
	public partial class PlannerCustSolutionDataBaseEntities : ObjectContext
	{
		/// <summary>
		/// Initializes a new PlannerCustSolutionDataBaseEntities object using the connection string found in the 'PlannerCustSolutionDataBaseEntities' section of the application configuration file.
		/// </summary>
		public PlannerCustSolutionDataBaseEntities() : 
				base("name=PlannerCustSolutionDataBaseEntities", "PlannerCustSolutionDataBaseEntities")
		{
			// Related objects load on first access, so reading a navigation property after this
			// context is disposed throws instead of returning empty data.
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

		/// <summary>
		/// Initialize a new PlannerCustSolutionDataBaseEntities object.
		/// </summary>
		public PlannerCustSolutionDataBaseEntities(string connectionString) : 
				base(connectionString, "PlannerCustSolutionDataBaseEntities")
		{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

		/// <summary>
		/// Initialize a new PlannerCustSolutionDataBaseEntities object.
		/// </summary>
		public PlannerCustSolutionDataBaseEntities(EntityConnection connection) : 
				base(connection, "PlannerCustSolutionDataBaseEntities")
		{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

		/// <summary>
		/// Hook for a partial class to add setup; with no implementation the calls to it compile
		/// away.
		/// </summary>
		partial void OnContextCreated();

		#region ObjectSet Properties
		
		/// <summary>
		/// There are no comments for CustSolutions in the schema.
		/// </summary>
		public ObjectSet<CustSolution> CustSolutions
		{
			get
			{
				// The set is built on first read and reused for the lifetime of this context, so
				// every caller shares one instance.
				if ((_CustSolutions == null))
				{
					_CustSolutions = base.CreateObjectSet<CustSolution>("CustSolutions");
				}
				return _CustSolutions;
			}
		}
		private ObjectSet<CustSolution> _CustSolutions;
		#endregion

		#region AddTo Methods
		
		/// <summary>
		/// Deprecated Method for adding a new object to the CustSolutions EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
		/// </summary>
		public void AddToCustSolutions(CustSolution custSolution)
		{
			// "CustSolutions" must match the entity set name in the model, or the add fails when
			// it runs.
			base.AddObject("CustSolutions", custSolution);
		}
		#endregion

	}
}
