// Stand-in for the SapHanaServiceLayerClient library's IBusinessOneServiceLayer, written from its callers: a logged-in Service Layer session.
using System.Collections.Generic;
using SapHanaServiceLayerClient.Domain.B1;
using SapHanaServiceLayerClient.Domain.Response;

namespace SapHanaServiceLayerClient.Service
{
    public interface IBusinessOneServiceLayer
    {
        ServerToken ServerToken { get; }

        /// <summary>The collection's items matching the OData query (e.g. "?$select=DocEntry&amp;$top=1").</summary>
        List<T> Get<T>(ServiceLayerPathEntitiesEnum path, string odataQuery);

        /// <summary>The entity of that key, or the default of T when there is none.</summary>
        T GetByIdentity<T>(ServiceLayerPathEntitiesEnum path, int id);

        /// <summary>The same session sending a Prefer header (e.g. "return-no-content").</summary>
        IBusinessOneServiceLayer AddPrefer(string prefer);

        void Add<T>(ServiceLayerPathEntitiesEnum path, T entity);

        void Update<T>(ServiceLayerPathEntitiesEnum path, int id, T entity);

        /// <summary>The resource's answer read whole as T; a collection gives its first item.</summary>
        T ServiceLayerGet<T>(ServiceLayerPathEnum path, OData<T> odata = null);
    }
}
