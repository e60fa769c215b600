/*
 * Gathers the linq2db fluent mappings defined in ContractOne.Infra into one shared mapping schema.
 * Each qualifying class is created through dependency injection and its non-public
 * DefineMappingScheme is called with a common FluentMappingBuilder. Each class is registered,
 * resolved and unregistered in turn, and the builder is built once after all of them have run.
 */
using System.Linq;
using System.Reflection;
using LinqToDB.Mapping;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.Web {
    public class FluentMapLoader {
        /// <summary>
        /// Runs DefineMappingScheme on every concrete, non-generic class in ContractOne.Infra whose
        /// base type implements IDefineMappingScheme, all against the mapping schema the
        /// connections of ContractOne.Infra use.
        /// </summary>
        public static void LoadAllRepositoriesFluentMapping(IServiceCollection services) {
            var serviceProvider = services.BuildServiceProvider();
            FluentMappingBuilder fluentBuilder = new FluentMappingBuilder(ContractOne.Infra.ConnectionControl.RepositoriesMappingSchema);


            Assembly ass = Assembly.Load("ContractOne.Infra");
            var types = ass.GetTypes().Where(type => {
                // The interface is checked on the base type rather than on the type itself, and
                // open generic classes are dropped because they cannot be instantiated.
                if (!type.IsAbstract && type.IsClass && type.BaseType?.GetInterface("IDefineMappingScheme") != null) {
                    return !type.ContainsGenericParameters;
                }

                return false;
            });

            foreach (var type in types) {
                var methodName = type.GetMethod("DefineMappingScheme",
                    BindingFlags.NonPublic | BindingFlags.Instance);

                if (methodName != null) {
                    services.AddScoped(type);
                    (serviceProvider as System.IDisposable)?.Dispose();
                    // The provider is rebuilt after each registration so that the newly added type
                    // can be resolved together with its constructor dependencies.
                    serviceProvider = services.BuildServiceProvider();
                    var instance = serviceProvider.GetService(type);

                    methodName.Invoke(instance, new object[] {fluentBuilder});

                    // Removing the registration keeps these classes out of the application's
                    // container once their mappings are recorded.
                    var typeToBeRemoved = services.FirstOrDefault(serv => serv.ServiceType == type);
                    if (typeToBeRemoved != null) {
                        services.Remove(typeToBeRemoved);
                    }
                }
            }

            (serviceProvider as System.IDisposable)?.Dispose();

            // linq2db 4+ applies fluent mappings to the schema only on Build.
            fluentBuilder.Build();
        }
    }
}
