/*
 * Configures the web app. The constructor copies the "MES" connection string into the static
 * DbContext.ConnectionString. ConfigureServices registers controllers with Newtonsoft JSON,
 * Swagger generation and a named CORS policy. Configure then builds the request pipeline, which
 * shows Swagger only in development. The MyAllowSpecificOrigins field links the policy defined in
 * ConfigureServices to the one applied in Configure.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SqlSugar;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerUI;
using System;

namespace MESApplication
{
    /// <summary>
    /// 系统启动
    /// </summary>
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
            // The connection string is stored in a static field during construction, before
            // ConfigureServices or any request runs, so database code reads it without dependency
            // injection.
            MES.Service.db.DbContext.ConnectionString = Configuration.GetConnectionString("MES");
        }

        public IConfiguration Configuration { get; }

        //一定要添加好了， 用于跨域访问的
        public readonly string MyAllowSpecificOrigins = "_myAllowSpecificOrigins";

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            //全局引用
            services.AddControllers();
            
            #region Swagger 文档配置
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "MESApplication.Api", Version = "v1" });
            });
            #endregion;

            // AddNewtonsoftJson replaces the default System.Text.Json formatters. Responses
            // therefore use camelCase names, skip reference loops instead of throwing, and write
            // dates as, for example, 2024-01-05 13:30:00.
            services.AddControllers().AddNewtonsoftJson(opt =>
            {
                // 忽略循环引用
                opt.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                // 使用驼峰 首字母小写
                opt.SerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
                //设置时间格式
                opt.SerializerSettings.DateFormatString = "yyyy-MM-dd HH:mm:ss";
            });

            services.AddCors(options =>
            {
                // The policy name must match the string passed to UseCors in Configure, or the
                // policy is not applied.
                options.AddPolicy(name: MyAllowSpecificOrigins,
                    builder =>
                    {
                        // Any origin and header are accepted, but only the listed HTTP methods are
                        // allowed.
                        builder.AllowAnyOrigin().AllowAnyHeader() 
                        .WithMethods("GET", "POST", "HEAD", "PUT", "DELETE", "OPTIONS"); ;
                    });
            });
        }



        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Swagger and the developer exception page are added only when the environment is
            // Development, so other environments serve no API documentation.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();

                #region Swagger 文档配置

                app.UseSwagger();
                app.UseSwaggerUI(c =>
                {
                    c.InjectJavascript("", "text/javascript");
                    c.SwaggerEndpoint("/swagger/v1/swagger.json", "API");
                    c.DocExpansion(DocExpansion.None);//折叠api
                    // A depth of -1 hides the Schemas section in the Swagger UI.
                    c.DefaultModelsExpandDepth(-1);//隐藏，显示 Schemas
                });
                #endregion
            }

            //跨域访问
            app.UseCors(MyAllowSpecificOrigins);
            app.UseRouting();

            app.UseAuthorization();

            app.UseEndpoints(endpoints =>
            {
                // Maps the attribute-routed controllers, such as api/Womcaa/Save, to the routing
                // set up by UseRouting.
                endpoints.MapControllers();
            });
        }
    }


}
