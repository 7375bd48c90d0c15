/*
 * Entity Framework context that reads its connection and model from the HMSEntities configuration
 * entry. It exposes two function imports that return the same row type. Both wrap the order key in
 * an ObjectParameter and send a typed string null when the key is null; they differ only in the
 * function name, and the controller calls FetchTestOrderResult.
 */
namespace WebProvider.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public class HMSEntities : DbContext
    {
        public HMSEntities()
            : base("name=HMSEntities")
        {
        }
    
        /// <summary>
        /// Throwing here stops Code First model building, so the model has to come from the mapping
        /// metadata named in the connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual ObjectResult<pr_FetchTestOrderResultWebService_Result> pr_FetchTestOrderResultWebService(string pKDocOrder)
        {
            var pKDocOrderParameter = pKDocOrder != null ?
                new ObjectParameter("PKDocOrder", pKDocOrder) :
                new ObjectParameter("PKDocOrder", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<pr_FetchTestOrderResultWebService_Result>("pr_FetchTestOrderResultWebService", pKDocOrderParameter);
        }
    
        public virtual ObjectResult<pr_FetchTestOrderResultWebService_Result> FetchTestOrderResult(string pKDocOrder)
        {
            var pKDocOrderParameter = pKDocOrder != null ?
                new ObjectParameter("PKDocOrder", pKDocOrder) :
                new ObjectParameter("PKDocOrder", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<pr_FetchTestOrderResultWebService_Result>("FetchTestOrderResult", pKDocOrderParameter);
        }
    }
}
