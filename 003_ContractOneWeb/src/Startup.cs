/*
 * Configures the ASP.NET Core host. ConfigureServices registers the module's services, Swagger
 * with a Bearer scheme, and controllers with a global AuthTokenSetterFilter and Newtonsoft JSON.
 * It also adds JWT services and the repositories' fluent mappings, and wraps any startup exception
 * in ExceptionWithLog. Configure then builds the request pipeline in order: Swagger UI, default
 * and static files, routing, authentication before authorization, the problem-details handler and
 * the controller endpoints.
 */
using ContractOne.Shared.Web.Extensions;

namespace ContractOne.Web
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.OpenApi.Models;

    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }
        public void ConfigureServices(IServiceCollection services)
        {
            // A failure during registration is rethrown as ExceptionWithLog. Its message is the
            // full ex.ToString(), stack trace included, and its inner exception is
            // ex.InnerException rather than ex itself.
            try
            {
                ModuloWebAppInjections.Register(services, Configuration);
                ConfigureSwagger(services);
                // Scoped, so each request gets its own instance, which is the one AuthController
                // receives.
                services.AddScoped<LicenseCheckService>();
                services.AddControllersWithViews(options =>
                {
                    // Added globally, this filter runs for every controller action, not only those
                    // marked Authorize.
                    options.Filters.Add<AuthTokenSetterFilter>();
                });
                services.Configure<ApiBehaviorOptions>(options =>
                { 
                    // With the automatic 400 response suppressed, ApiController actions still run
                    // when model binding fails. Invalid or missing bodies reach controllers and
                    // services as they were bound.
                    options.SuppressModelStateInvalidFilter = true;
                });
                
                services.AddCors();
                // Null properties are left out of responses. DateTime values keep their kind, so
                // UTC stays marked with Z and local values keep their offset. Property names keep
                // their declared casing rather than camelCase, so clients see
                // RequestPurchaseApprovalPendingCount and Tile.icon exactly as written.
                services.AddControllers().AddNewtonsoftJson(options => 
                {
                    options.SerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
                    options.SerializerSettings.DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.RoundtripKind;
                    options.UseMemberCasing();
                } );
                
                services.AddJWTTokenServices();
                services.AddLogging();
                FluentMapLoader.LoadAllRepositoriesFluentMapping(services);  
            }
            catch (Exception ex)
            {
                throw new Shared.Web.Exceptions.ExceptionWithLog(ex.ToString(), ex.InnerException);
            }
        }

        private static void ConfigureSwagger(IServiceCollection services)
        {
            services.AddSwaggerGen(c =>
            {
                // The document name v1 must match the /swagger/v1/swagger.json path given to the
                // Swagger UI in Configure.
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "API do ContractWeb", Version = "v1", Description = "API REST do ContractOne" });
                // the domain names several types alike in different namespaces (e.g. two MeasurementLineItemSourceEnum)
                c.CustomSchemaIds(type => type.FullName);
                // An ApiKey scheme sends the typed text verbatim in the Authorization header. The
                // user must therefore enter the whole "Bearer <token>" value, not just the token.
                c.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
                {
                    Description = @"JWT Authorization header using the Bearer scheme. \r\n\r\n 
                      Enter 'Bearer' [space] and then your token in the text input below.
                      \r\n\r\nExample: 'Bearer 12345abcdef'",
                    Name = "Authorization",
                    In = ParameterLocation.Header,
                    Type = SecuritySchemeType.ApiKey,
                    Scheme = "Bearer"
                });

                // Applies the Bearer definition to every operation, so the Swagger UI sends the
                // header on each call, anonymous ones included.
                c.AddSecurityRequirement(new OpenApiSecurityRequirement
                {
                    {
                        new OpenApiSecurityScheme
                        {
                            Reference = new OpenApiReference
                            {
                                Type = ReferenceType.SecurityScheme,
                                Id = "Bearer"
                            },
                            Scheme = "oauth2",
                            Name = "Bearer",
                            In = ParameterLocation.Header,

                        },
                        new List<string>()
                    }
                });
            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // The detailed exception page is shown only in the Development environment.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            app.UseSwagger();
            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "API do ContractWeb");
            });
            // This only rewrites a folder request to its default file, such as / to /index.html.
            // It must come before UseStaticFiles, which then serves that file.
            app.UseDefaultFiles();

            app.UseRouting();

            var provider = new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider();
            // Files ending in .properties are served as application/x-msdownload. Other extensions
            // keep the provider's built-in mappings, and unknown ones are not served.
            provider.Mappings[".properties"] = "application/x-msdownload";
            app.UseStaticFiles(new StaticFileOptions()
            {
                ContentTypeProvider = provider
            });

            // Adds another default-files and static-files stage with default settings. Requests
            // already answered above never reach it.
            app.UseFileServer();
            // Authentication must run before authorization, and both must sit between UseRouting
            // and UseEndpoints so that endpoint Authorize metadata is seen.
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseProblemDetailsExceptionHandler();
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }
}
