// The backend replacement (see README): the GALDALIN mobile API and the Auth0 sign-in stand-in on 127.0.0.1.
namespace LORVINOR.Server;

public static class ServerHost
{
    /// <summary>Builds the server; tests pass "--urls http://127.0.0.1:0" and start it in-process.</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Services.AddSingleton(Store.Load(Path.Combine(AppContext.BaseDirectory, builder.Configuration["Seed"] ?? "seed.json")));
        builder.Services.AddSingleton<Tokens>();
        var app = builder.Build();
        Auth.Map(app);
        MobileApi.Map(app);
        Fitbit.Map(app);
        app.MapGet("/media/share-placeholder.png", () => Results.File(Path.Combine(AppContext.BaseDirectory, "share-placeholder.png"), "image/png"));
        return app;
    }

    public static void Main(string[] args) => Build(args).Run();
}
