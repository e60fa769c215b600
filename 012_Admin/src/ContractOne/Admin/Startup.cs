/*
 * Wires up the admin web app. It registers the validators, the database connection pieces and the
 * two Windows service repositories, and enables controllers with enum values serialized as
 * strings. It also adds JWT services and builds a request pipeline that serves static files before
 * routing, authentication and authorization.
 */
using ContractOne.Domain;
using ContractOne.Infra;
using ContractOne.Shared.Web;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using ContractOne.Shared.Web.Admin.Validations;
using ContractOne.Shared.Web.Extensions;
using FluentValidation;
using Microsoft.AspNetCore.Cors;
using System.Text.Json.Serialization;

namespace ContractOne.Admin;

public class Startup
{
    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        BindDependencyInjection(services);

        services.AddCors(options =>
            {
                // This named policy allows any origin, method and header. app.UseCors() below is
                // called without a name, so this policy takes effect only where an endpoint names
                // it.
                options.AddPolicy("desenvolvimento", policy =>
                {
                    policy.AllowAnyOrigin()
                    .AllowAnyMethod()
                    .AllowAnyHeader();
                });
            });

        services.AddControllers()
            .AddJsonOptions(options => options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter()));

        services.AddJWTTokenServices();
    }

    private void BindDependencyInjection(IServiceCollection services)
    {
        services
            .AddScoped<IValidator<ServiceConnection>, ServiceConnectionValidator>()
            .AddScoped<IValidator<Service>, ServiceValidator>()
            .AddSingleton<IDbConnectionString>(x => new DbConnectionString())
            .AddScoped<IConnectionControl, ConnectionControl>()
            .AddScoped<WindowServiceConnectionRepository>()
            .AddScoped<WindowServiceRepository>();

    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
    {
        if (env.IsDevelopment())
        {
            app.UseDeveloperExceptionPage();
        }

        app.UseCors();
        app.UseDefaultFiles();
        // The static file middleware does not serve extensions it cannot map, so this mapping is
        // what lets .properties files be downloaded.
        app.UseStaticFiles(new StaticFileOptions
        {
            ContentTypeProvider = new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider
            {
                Mappings = { [".properties"] = "application/x-msdownload" }
            }
        });
        app.UseFileServer();

        // Authentication and authorization sit between UseRouting and UseEndpoints, which is where
        // the [Authorize] attributes on the controllers get enforced.
        app.UseRouting();

        app.UseAuthentication();
        app.UseAuthorization();

        app.UseProblemDetailsExceptionHandler();

        app.UseEndpoints(endpoints =>
        {
            endpoints.MapControllers();
        });
    }
}
